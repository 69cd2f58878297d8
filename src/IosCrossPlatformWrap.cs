/*
 * Exposes the IosCrossPlatform type to Lua scripts. Register installs a library named
 * IosCrossPlatform whose method table (regs) and field table (fields) point at the static
 * functions below, passing CrossPlatform as the base type. Every bridge function works the same
 * way. Lua calls it with the receiver in stack slot 1 and the arguments after it. The function
 * converts those slots to C# values, forwards them to the IosCrossPlatform member of the same
 * name, pushes any result, and returns how many values it pushed. Register must run on a Lua state
 * before scripts can use any of these names.
 */
using System;
using LuaInterface;

/// <summary>
/// Holds only the two static registration tables. All per-call data comes from the Lua stack or
/// from IosCrossPlatform itself, so the functions can be called in any order once registration is
/// done.
/// </summary>
public class IosCrossPlatformWrap 
{
	/// <summary>
	/// Binds each Lua-visible name to its static bridge function, and RegisterLib receives this
	/// table. The string is what scripts call, and the bridge function of the same name forwards to
	/// the IosCrossPlatform member with that name, so renaming either side means updating the
	/// other. Two entries do not forward to an instance: "New" runs _CreateIosCrossPlatform and
	/// "GetClassType" returns the Type object.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("FreeCounter", FreeCounter),
		new LuaMethod("OnExchange", OnExchange),
		new LuaMethod("OnUserFeedBack", OnUserFeedBack),
		new LuaMethod("OnSetReciverName", OnSetReciverName),
		new LuaMethod("OnSetSpliteTag", OnSetSpliteTag),
		new LuaMethod("OnInitUnitedPlatform", OnInitUnitedPlatform),
		new LuaMethod("OnAchivePlatformUDID", OnAchivePlatformUDID),
		new LuaMethod("OnSetNativePlatformInfo", OnSetNativePlatformInfo),
		new LuaMethod("OnInAppleReview", OnInAppleReview),
		new LuaMethod("OnAchivePlatformUMengKey", OnAchivePlatformUMengKey),
		new LuaMethod("OnAchivePlatformSource", OnAchivePlatformSource),
		new LuaMethod("OnAchivePlatformDeviceType", OnAchivePlatformDeviceType),
		new LuaMethod("OnAchivePlatformFileDir", OnAchivePlatformFileDir),
		new LuaMethod("OnRequestPlatformOnLineSetting", OnRequestPlatformOnLineSetting),
		new LuaMethod("OnPlatFormReview", OnPlatFormReview),
		new LuaMethod("OnAchivePlatformVersion", OnAchivePlatformVersion),
		new LuaMethod("OnLoginAccount", OnLoginAccount),
		new LuaMethod("OnLoginAcountByUserID", OnLoginAcountByUserID),
		new LuaMethod("OnLoginGuest", OnLoginGuest),
		new LuaMethod("OnLoginQQ", OnLoginQQ),
		new LuaMethod("OnLoginAuto", OnLoginAuto),
		new LuaMethod("OnLoginPhone", OnLoginPhone),
		new LuaMethod("OnLoginPhoneAuth", OnLoginPhoneAuth),
		new LuaMethod("GetAccountCount", GetAccountCount),
		new LuaMethod("OnFindPasswordSmsAuth", OnFindPasswordSmsAuth),
		new LuaMethod("OnFindPasswordSms", OnFindPasswordSms),
		new LuaMethod("OnBindPhoneAuth", OnBindPhoneAuth),
		new LuaMethod("OnBingPhone", OnBingPhone),
		new LuaMethod("OnCheckUserName", OnCheckUserName),
		new LuaMethod("OnResetAccount", OnResetAccount),
		new LuaMethod("OnChangePassward", OnChangePassward),
		new LuaMethod("OnGetPlatformAccountList", OnGetPlatformAccountList),
		new LuaMethod("OnPurchaseCount", OnPurchaseCount),
		new LuaMethod("OnPurchaseOther", OnPurchaseOther),
		new LuaMethod("OnAppUpdate", OnAppUpdate),
		new LuaMethod("OnPurchasePacketID", OnPurchasePacketID),
		new LuaMethod("OnPurchaseApplePacketID", OnPurchaseApplePacketID),
		new LuaMethod("OnPurchaseMakesUpByIndex", OnPurchaseMakesUpByIndex),
		new LuaMethod("OnPurchaseMakesUp", OnPurchaseMakesUp),
		new LuaMethod("OnAchivePurchaseMakesUpList", OnAchivePurchaseMakesUpList),
		new LuaMethod("OnDecodeGB18030", OnDecodeGB18030),
		new LuaMethod("OnEncodeGB18030", OnEncodeGB18030),
		new LuaMethod("OnSavePhotoToNaviteDevice", OnSavePhotoToNaviteDevice),
		new LuaMethod("OnEnterGame", OnEnterGame),
		new LuaMethod("OnExitGame", OnExitGame),
		new LuaMethod("OnSpeakChatStart", OnSpeakChatStart),
		new LuaMethod("OnSpeakChatStop", OnSpeakChatStop),
		new LuaMethod("OnPlayChatSpeak", OnPlayChatSpeak),
		new LuaMethod("SetPlaySpeakVolume", SetPlaySpeakVolume),
		new LuaMethod("OnSavePhotoToPhone", OnSavePhotoToPhone),
		new LuaMethod("OnChooseAvatarFromPhotoAlbum", OnChooseAvatarFromPhotoAlbum),
		new LuaMethod("OnChooseAvatarFromTakePhoto", OnChooseAvatarFromTakePhoto),
		new LuaMethod("OnImagePathWithUidAndMd5", OnImagePathWithUidAndMd5),
		new LuaMethod("OnShowPortraitWebview", OnShowPortraitWebview),
		new LuaMethod("OnGotoPlatformActivity", OnGotoPlatformActivity),
		new LuaMethod("OnSupportFunction", OnSupportFunction),
		new LuaMethod("OnAchiveUserInfo", OnAchiveUserInfo),
		new LuaMethod("OnAchivePhoneNumber", OnAchivePhoneNumber),
		new LuaMethod("OnIsBindPhoneNumber", OnIsBindPhoneNumber),
		new LuaMethod("OnIsGuestAccount", OnIsGuestAccount),
		new LuaMethod("OnAchiveCurrentDeviceModel", OnAchiveCurrentDeviceModel),
		new LuaMethod("OnPlatformSelectRecommond", OnPlatformSelectRecommond),
		new LuaMethod("OnPurchaseSurpport", OnPurchaseSurpport),
		new LuaMethod("OnPurchasePackage", OnPurchasePackage),
		new LuaMethod("OnShared", OnShared),
		new LuaMethod("OnPlatformCanOpenApplication", OnPlatformCanOpenApplication),
		new LuaMethod("OnPlatformOpenApplication", OnPlatformOpenApplication),
		new LuaMethod("GetIPAddressType", GetIPAddressType),
		new LuaMethod("ChangedIconAddrs", ChangedIconAddrs),
		new LuaMethod("New", _CreateIosCrossPlatform),
		new LuaMethod("GetClassType", GetClassType),
	};

	/// <summary>
	/// Lists the properties Lua can read and write on the library. Its one entry is the static
	/// IosCrossPlatform.auto string, reached through get_auto and set_auto.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("auto", get_auto, set_auto),
	};

	/// <summary>
	/// The MonoPInvokeCallback attribute lets native Lua code call this static method through a
	/// LuaCSFunction delegate, which ahead-of-time compiled platforms such as iOS need. Every
	/// bridge function below carries the same attribute for the same reason.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateIosCrossPlatform(IntPtr L)
	{
		// Gets the number of values Lua passed. A plain IosCrossPlatform.New() call leaves the
		// stack empty.
		int count = LuaDLL.lua_gettop(L);

		// Only the argument-free form is accepted. For example, New(1) gives count 1 and takes the
		// error branch, while New() gives count 0 and builds an instance.
		if (count == 0)
		{
			IosCrossPlatform obj = new IosCrossPlatform();
			// Pushes the new object as userdata so Lua can invoke the methods in regs on it. The 1
			// returned below tells Lua that one result was pushed.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error carrying this message, so the caller sees a script
			// error instead of a nil result.
			LuaDLL.luaL_error(L, "invalid arguments to method: IosCrossPlatform.New");
		}

		return 0;
	}

	/// <summary>
	/// Pushes the System.Type of IosCrossPlatform, not an instance, so scripts can pass the type to
	/// reflection-style helpers. It ignores any arguments.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(IosCrossPlatform));
		return 1;
	}

	/// <summary>
	/// Call this once per Lua state during startup. Until it runs, none of the names in regs or
	/// fields exist on the Lua side.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "IosCrossPlatform", typeof(IosCrossPlatform), regs, fields, typeof(CrossPlatform));
	}
	/// <summary>
	/// Reads the static auto string, which is shared by every IosCrossPlatform instance, and pushes
	/// it as the field's single value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_auto(IntPtr L)
	{
		LuaScriptMgr.Push(L, IosCrossPlatform.auto);
		return 1;
	}

	/// <summary>
	/// Field setters receive the new value in stack slot 3, after the target and the field name,
	/// which is why slot 3 is read here. The value is stored into the static, so it changes what
	/// every instance sees.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_auto(IntPtr L)
	{
		IosCrossPlatform.auto = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FreeCounter(IntPtr L)
	{
		// Requires exactly two stack values: the instance from the colon call and the counter
		// argument. A Lua call with a missing or extra argument fails here, before the instance is
		// used.
		LuaScriptMgr.CheckArgsCount(L, 2);
		IosCrossPlatform obj = LuaScriptMgr.GetNetObject<IosCrossPlatform>(L, 1);
		// Lua numbers arrive as double and are cast to ulong, which drops any fractional part. For
		// example, 42.9 is passed on as 42.
		ulong arg0 = (ulong)LuaScriptMgr.GetNumber(L, 2);
		obj.FreeCounter(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnExchange(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		IosCrossPlatform obj = LuaScriptMgr.GetNetObject<IosCrossPlatform>(L, 1);
		// Uses the same conversion as FreeCounter: the double is truncated into a ulong before it
		// is forwarded.
		ulong arg0 = (ulong)LuaScriptMgr.GetNumber(L, 2);
		obj.OnExchange(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnUserFeedBack(IntPtr L)
	{
		// Zero-argument wrappers like this one require only the instance in slot 1 and push
		// nothing, so they return 0.
		LuaScriptMgr.CheckArgsCount(L, 1);
		IosCrossPlatform obj = LuaScriptMgr.GetNetObject<IosCrossPlatform>(L, 1);
		obj.OnUserFeedBack();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnSetReciverName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		IosCrossPlatform obj = LuaScriptMgr.GetNetObject<IosCrossPlatform>(L, 1);
		// Reads slot 2 as a C# string for the receiver name. The same GetLuaString read is used
		// for every string argument in this class.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.OnSetReciverName(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnSetSpliteTag(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		IosCrossPlatform obj = LuaScriptMgr.GetNetObject<IosCrossPlatform>(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.OnSetSpliteTag(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnInitUnitedPlatform(IntPtr L)
	{
		// Takes no parameters apart from the instance. Any setup that IosCrossPlatform needs
		// before the other calls is done inside OnInitUnitedPlatform itself.
		LuaScriptMgr.CheckArgsCount(L, 1);
		IosCrossPlatform obj = LuaScriptMgr.GetNetObject<IosCrossPlatform>(L, 1);
		obj.OnInitUnitedPlatform();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnAchivePlatformUDID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		IosCrossPlatform obj = LuaScriptMgr.GetNetObject<IosCrossPlatform>(L, 1);
		// Value-returning wrappers push the member's result and return 1, so Lua receives exactly
		// one value, here a string.
		string o = obj.OnAchivePlatformUDID();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnSetNativePlatformInfo(IntPtr L)
	{
		// Requires three stack values: the instance plus two numbers. Both numbers are truncated
		// to int in slot order, so slot 2 becomes the first parameter and slot 3 the second.
		LuaScriptMgr.CheckArgsCount(L, 3);
		IosCrossPlatform obj = LuaScriptMgr.GetNetObject<IosCrossPlatform>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.OnSetNativePlatformInfo(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnInAppleReview(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		IosCrossPlatform obj = LuaScriptMgr.GetNetObject<IosCrossPlatform>(L, 1);
		// Converts slot 2 to a C# bool before forwarding it to OnInAppleReview.
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.OnInAppleReview(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnAchivePlatformUMengKey(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		IosCrossPlatform obj = LuaScriptMgr.GetNetObject<IosCrossPlatform>(L, 1);
		string o = obj.OnAchivePlatformUMengKey();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnAchivePlatformSource(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		IosCrossPlatform obj = LuaScriptMgr.GetNetObject<IosCrossPlatform>(L, 1);
		string o = obj.OnAchivePlatformSource();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnAchivePlatformDeviceType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		IosCrossPlatform obj = LuaScriptMgr.GetNetObject<IosCrossPlatform>(L, 1);
		string o = obj.OnAchivePlatformDeviceType();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnAchivePlatformFileDir(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		IosCrossPlatform obj = LuaScriptMgr.GetNetObject<IosCrossPlatform>(L, 1);
		string o = obj.OnAchivePlatformFileDir();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnRequestPlatformOnLineSetting(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		IosCrossPlatform obj = LuaScriptMgr.GetNetObject<IosCrossPlatform>(L, 1);
		obj.OnRequestPlatformOnLineSetting();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnPlatFormReview(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		IosCrossPlatform obj = LuaScriptMgr.GetNetObject<IosCrossPlatform>(L, 1);
		// Returns a bool to Lua. Callers get true or false, not a number.
		bool o = obj.OnPlatFormReview();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnAchivePlatformVersion(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		IosCrossPlatform obj = LuaScriptMgr.GetNetObject<IosCrossPlatform>(L, 1);
		string o = obj.OnAchivePlatformVersion();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnLoginAccount(IntPtr L)
	{
		// Takes two string arguments, which are forwarded in the order Lua passed them: slot 2
		// first, slot 3 second.
		LuaScriptMgr.CheckArgsCount(L, 3);
		IosCrossPlatform obj = LuaScriptMgr.GetNetObject<IosCrossPlatform>(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.OnLoginAccount(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnLoginAcountByUserID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		IosCrossPlatform obj = LuaScriptMgr.GetNetObject<IosCrossPlatform>(L, 1);
		// The user id is truncated to int. For example, 1001.7 is passed as 1001.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.OnLoginAcountByUserID(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnLoginGuest(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		IosCrossPlatform obj = LuaScriptMgr.GetNetObject<IosCrossPlatform>(L, 1);
		obj.OnLoginGuest();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnLoginQQ(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		IosCrossPlatform obj = LuaScriptMgr.GetNetObject<IosCrossPlatform>(L, 1);
		obj.OnLoginQQ();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnLoginAuto(IntPtr L)
	{
		// Takes a single boolean flag in slot 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		IosCrossPlatform obj = LuaScriptMgr.GetNetObject<IosCrossPlatform>(L, 1);
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.OnLoginAuto(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnLoginPhone(IntPtr L)
	{
		// Requires four stack values, and the argument order is string, number, string. The middle
		// argument is truncated to int, so a string given in slot 3 will not convert the way a
		// text argument would.
		LuaScriptMgr.CheckArgsCount(L, 4);
		IosCrossPlatform obj = LuaScriptMgr.GetNetObject<IosCrossPlatform>(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		string arg2 = LuaScriptMgr.GetLuaString(L, 4);
		obj.OnLoginPhone(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnLoginPhoneAuth(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		IosCrossPlatform obj = LuaScriptMgr.GetNetObject<IosCrossPlatform>(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.OnLoginPhoneAuth(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAccountCount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		IosCrossPlatform obj = LuaScriptMgr.GetNetObject<IosCrossPlatform>(L, 1);
		// Pushes the int returned by GetAccountCount as a Lua number.
		int o = obj.GetAccountCount();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnFindPasswordSmsAuth(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		IosCrossPlatform obj = LuaScriptMgr.GetNetObject<IosCrossPlatform>(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.OnFindPasswordSmsAuth(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnFindPasswordSms(IntPtr L)
	{
		// Uses the same four-slot string, int, string layout as OnLoginPhone.
		LuaScriptMgr.CheckArgsCount(L, 4);
		IosCrossPlatform obj = LuaScriptMgr.GetNetObject<IosCrossPlatform>(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		string arg2 = LuaScriptMgr.GetLuaString(L, 4);
		obj.OnFindPasswordSms(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnBindPhoneAuth(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		IosCrossPlatform obj = LuaScriptMgr.GetNetObject<IosCrossPlatform>(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.OnBindPhoneAuth(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnBingPhone(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		IosCrossPlatform obj = LuaScriptMgr.GetNetObject<IosCrossPlatform>(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.OnBingPhone(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnCheckUserName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		IosCrossPlatform obj = LuaScriptMgr.GetNetObject<IosCrossPlatform>(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.OnCheckUserName(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnResetAccount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		IosCrossPlatform obj = LuaScriptMgr.GetNetObject<IosCrossPlatform>(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.OnResetAccount(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnChangePassward(IntPtr L)
	{
		// Requires four stack values: the instance and three strings, forwarded in slot order 2,
		// 3, 4.
		LuaScriptMgr.CheckArgsCount(L, 4);
		IosCrossPlatform obj = LuaScriptMgr.GetNetObject<IosCrossPlatform>(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		string arg2 = LuaScriptMgr.GetLuaString(L, 4);
		obj.OnChangePassward(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnGetPlatformAccountList(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		IosCrossPlatform obj = LuaScriptMgr.GetNetObject<IosCrossPlatform>(L, 1);
		// The account list comes back as a single string, not a Lua table. Any splitting into
		// separate accounts is left to the script.
		string o = obj.OnGetPlatformAccountList();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnPurchaseCount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		IosCrossPlatform obj = LuaScriptMgr.GetNetObject<IosCrossPlatform>(L, 1);
		// The count argument is truncated to int before the purchase call.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.OnPurchaseCount(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnPurchaseOther(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		IosCrossPlatform obj = LuaScriptMgr.GetNetObject<IosCrossPlatform>(L, 1);
		obj.OnPurchaseOther();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnAppUpdate(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		IosCrossPlatform obj = LuaScriptMgr.GetNetObject<IosCrossPlatform>(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.OnAppUpdate(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnPurchasePacketID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		IosCrossPlatform obj = LuaScriptMgr.GetNetObject<IosCrossPlatform>(L, 1);
		// Takes two numeric arguments, each truncated to int and passed in slot order.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.OnPurchasePacketID(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnPurchaseApplePacketID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		IosCrossPlatform obj = LuaScriptMgr.GetNetObject<IosCrossPlatform>(L, 1);
		// The Apple variant takes both arguments as strings, unlike OnPurchasePacketID, which
		// takes ints.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.OnPurchaseApplePacketID(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnPurchaseMakesUpByIndex(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		IosCrossPlatform obj = LuaScriptMgr.GetNetObject<IosCrossPlatform>(L, 1);
		// The index is truncated to int. For example, 2.5 selects index 2.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.OnPurchaseMakesUpByIndex(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnPurchaseMakesUp(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		IosCrossPlatform obj = LuaScriptMgr.GetNetObject<IosCrossPlatform>(L, 1);
		obj.OnPurchaseMakesUp();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnAchivePurchaseMakesUpList(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		IosCrossPlatform obj = LuaScriptMgr.GetNetObject<IosCrossPlatform>(L, 1);
		// Like the account list, the pending list is returned as one string.
		string o = obj.OnAchivePurchaseMakesUpList();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnDecodeGB18030(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		IosCrossPlatform obj = LuaScriptMgr.GetNetObject<IosCrossPlatform>(L, 1);
		// Slot 2 must be a Lua array of numbers, which GetArrayNumber<byte> copies into a byte[].
		// The decoded text is then pushed back as a Lua string.
		byte[] arg0 = LuaScriptMgr.GetArrayNumber<byte>(L, 2);
		string o = obj.OnDecodeGB18030(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnEncodeGB18030(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		IosCrossPlatform obj = LuaScriptMgr.GetNetObject<IosCrossPlatform>(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// Returns the encoded bytes as a Lua array through PushArray, the reverse of
		// OnDecodeGB18030, so both calls exchange bytes as arrays and text as strings.
		byte[] o = obj.OnEncodeGB18030(arg0);
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnSavePhotoToNaviteDevice(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		IosCrossPlatform obj = LuaScriptMgr.GetNetObject<IosCrossPlatform>(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.OnSavePhotoToNaviteDevice(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnEnterGame(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		IosCrossPlatform obj = LuaScriptMgr.GetNetObject<IosCrossPlatform>(L, 1);
		// OnEnterGame and OnExitGame take no arguments beyond the instance and return nothing to
		// Lua.
		obj.OnEnterGame();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnExitGame(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		IosCrossPlatform obj = LuaScriptMgr.GetNetObject<IosCrossPlatform>(L, 1);
		obj.OnExitGame();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnSpeakChatStart(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		IosCrossPlatform obj = LuaScriptMgr.GetNetObject<IosCrossPlatform>(L, 1);
		// OnSpeakChatStart and OnSpeakChatStop are separate zero-argument calls, so the script
		// decides when recording begins and ends.
		obj.OnSpeakChatStart();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnSpeakChatStop(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		IosCrossPlatform obj = LuaScriptMgr.GetNetObject<IosCrossPlatform>(L, 1);
		obj.OnSpeakChatStop();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnPlayChatSpeak(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		IosCrossPlatform obj = LuaScriptMgr.GetNetObject<IosCrossPlatform>(L, 1);
		// The clip to play is identified by the string in slot 2.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.OnPlayChatSpeak(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetPlaySpeakVolume(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		IosCrossPlatform obj = LuaScriptMgr.GetNetObject<IosCrossPlatform>(L, 1);
		// The double from Lua is narrowed to float, so very small differences in the volume value
		// can be lost.
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.SetPlaySpeakVolume(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnSavePhotoToPhone(IntPtr L)
	{
		// Requires three stack values: a byte array in slot 2, read the same way as in
		// OnDecodeGB18030, and a number in slot 3 truncated to int.
		LuaScriptMgr.CheckArgsCount(L, 3);
		IosCrossPlatform obj = LuaScriptMgr.GetNetObject<IosCrossPlatform>(L, 1);
		byte[] arg0 = LuaScriptMgr.GetArrayNumber<byte>(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.OnSavePhotoToPhone(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnChooseAvatarFromPhotoAlbum(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		IosCrossPlatform obj = LuaScriptMgr.GetNetObject<IosCrossPlatform>(L, 1);
		// OnChooseAvatarFromPhotoAlbum and OnChooseAvatarFromTakePhoto take only the instance and
		// return nothing directly to Lua.
		obj.OnChooseAvatarFromPhotoAlbum();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnChooseAvatarFromTakePhoto(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		IosCrossPlatform obj = LuaScriptMgr.GetNetObject<IosCrossPlatform>(L, 1);
		obj.OnChooseAvatarFromTakePhoto();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnImagePathWithUidAndMd5(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		IosCrossPlatform obj = LuaScriptMgr.GetNetObject<IosCrossPlatform>(L, 1);
		// Reads an int from slot 2 and a string from slot 3, then pushes the single string the
		// member returns.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		string o = obj.OnImagePathWithUidAndMd5(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnShowPortraitWebview(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		IosCrossPlatform obj = LuaScriptMgr.GetNetObject<IosCrossPlatform>(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.OnShowPortraitWebview(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnGotoPlatformActivity(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		IosCrossPlatform obj = LuaScriptMgr.GetNetObject<IosCrossPlatform>(L, 1);
		obj.OnGotoPlatformActivity();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnSupportFunction(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		IosCrossPlatform obj = LuaScriptMgr.GetNetObject<IosCrossPlatform>(L, 1);
		// Pushes a bool answer for the named feature, which lets scripts check whether a call is
		// available before making it.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		bool o = obj.OnSupportFunction(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnAchiveUserInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		IosCrossPlatform obj = LuaScriptMgr.GetNetObject<IosCrossPlatform>(L, 1);
		string o = obj.OnAchiveUserInfo();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnAchivePhoneNumber(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		IosCrossPlatform obj = LuaScriptMgr.GetNetObject<IosCrossPlatform>(L, 1);
		string o = obj.OnAchivePhoneNumber();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnIsBindPhoneNumber(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		IosCrossPlatform obj = LuaScriptMgr.GetNetObject<IosCrossPlatform>(L, 1);
		// OnIsBindPhoneNumber and OnIsGuestAccount each push a single bool.
		bool o = obj.OnIsBindPhoneNumber();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnIsGuestAccount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		IosCrossPlatform obj = LuaScriptMgr.GetNetObject<IosCrossPlatform>(L, 1);
		bool o = obj.OnIsGuestAccount();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnAchiveCurrentDeviceModel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		IosCrossPlatform obj = LuaScriptMgr.GetNetObject<IosCrossPlatform>(L, 1);
		string o = obj.OnAchiveCurrentDeviceModel();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnPlatformSelectRecommond(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		IosCrossPlatform obj = LuaScriptMgr.GetNetObject<IosCrossPlatform>(L, 1);
		// Takes two strings, forwarded in slot order.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.OnPlatformSelectRecommond(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnPurchaseSurpport(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		IosCrossPlatform obj = LuaScriptMgr.GetNetObject<IosCrossPlatform>(L, 1);
		// Converts slot 2 to an int, then pushes the bool answer for that value.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.OnPurchaseSurpport(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnPurchasePackage(IntPtr L)
	{
		// Requires four stack values with the layout int, int, string. The two numbers are
		// truncated to int.
		LuaScriptMgr.CheckArgsCount(L, 4);
		IosCrossPlatform obj = LuaScriptMgr.GetNetObject<IosCrossPlatform>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		string arg2 = LuaScriptMgr.GetLuaString(L, 4);
		obj.OnPurchasePackage(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnShared(IntPtr L)
	{
		// This is the only bridge function here besides New that skips the fixed count check,
		// because it accepts a variable number of arguments.
		int count = LuaDLL.lua_gettop(L);
		IosCrossPlatform obj = LuaScriptMgr.GetNetObject<IosCrossPlatform>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Gathers everything after the int into an object array. For example, obj:OnShared(3, "a",
		// "b") leaves four values on the stack, so count is 4, and count - 2 = 2 objects are read
		// starting at slot 3.
		object[] arg1 = LuaScriptMgr.GetParamsObject(L, 3, count - 2);
		obj.OnShared(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnPlatformCanOpenApplication(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		IosCrossPlatform obj = LuaScriptMgr.GetNetObject<IosCrossPlatform>(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// Pushes a bool that tells the script whether the application named by the string in slot
		// 2 can be opened.
		bool o = obj.OnPlatformCanOpenApplication(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnPlatformOpenApplication(IntPtr L)
	{
		// Takes two strings, forwarded in slot order to OnPlatformOpenApplication.
		LuaScriptMgr.CheckArgsCount(L, 3);
		IosCrossPlatform obj = LuaScriptMgr.GetNetObject<IosCrossPlatform>(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.OnPlatformOpenApplication(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetIPAddressType(IntPtr L)
	{
		// Takes two string arguments and returns a single string to Lua.
		LuaScriptMgr.CheckArgsCount(L, 3);
		IosCrossPlatform obj = LuaScriptMgr.GetNetObject<IosCrossPlatform>(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		string o = obj.GetIPAddressType(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ChangedIconAddrs(IntPtr L)
	{
		// Takes two strings, forwarded in slot order, and returns no values to Lua.
		LuaScriptMgr.CheckArgsCount(L, 3);
		IosCrossPlatform obj = LuaScriptMgr.GetNetObject<IosCrossPlatform>(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.ChangedIconAddrs(arg0, arg1);
		return 0;
	}
}
