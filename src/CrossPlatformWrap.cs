/*
 * Exposes a CrossPlatform object to Lua scripts through the LuaInterface binding. Register
 * installs a library named CrossPlatform whose entries, listed in regs, map Lua-visible names to
 * the static adapter functions below. A script first calls New to get an instance, then calls
 * methods on it with colon syntax, so the instance sits at stack index 1 and real arguments start
 * at index 2. Each adapter converts the Lua values to C# types, forwards the call to the instance
 * and pushes any return value back, then returns how many results it left on the Lua stack. The
 * adapters keep no state of their own.
 */
using System;
using UnityEngine;
using LuaInterface;

public class CrossPlatformWrap
{
	/// <summary>
	/// Name-to-adapter table handed to RegisterLib. The string is the name Lua scripts call, so
	/// renaming a string breaks any script that uses the old name, while renaming an adapter only
	/// needs its reference here updated. "New" maps to _CreateCrossPlatform, and it and
	/// GetClassType are the two entries that do not act on an instance. Several names have unusual
	/// spellings and must stay exactly as written to match their callers.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("OnSetReciverName", OnSetReciverName),
		new LuaMethod("OnSetSpliteTag", OnSetSpliteTag),
		new LuaMethod("OnInitUnitedPlatform", OnInitUnitedPlatform),
		new LuaMethod("OnAchivePlatformUDID", OnAchivePlatformUDID),
		new LuaMethod("OnSetNativePlatformInfo", OnSetNativePlatformInfo),
		new LuaMethod("OnInAppleReview", OnInAppleReview),
		new LuaMethod("OnAchivePlatformUMengKey", OnAchivePlatformUMengKey),
		new LuaMethod("OnAchivePlatformSource", OnAchivePlatformSource),
		new LuaMethod("OnAchivePlatformDeviceType", OnAchivePlatformDeviceType),
		new LuaMethod("OnPlatFormReview", OnPlatFormReview),
		new LuaMethod("OnAchivePlatformVersion", OnAchivePlatformVersion),
		new LuaMethod("OnAchivePlatformFileDir", OnAchivePlatformFileDir),
		new LuaMethod("OnInitCmmmPay", OnInitCmmmPay),
		new LuaMethod("OnInitEGamePay", OnInitEGamePay),
		new LuaMethod("OnRequestPlatformOnLineSetting", OnRequestPlatformOnLineSetting),
		new LuaMethod("OnApplicationExit", OnApplicationExit),
		new LuaMethod("FreeCounter", FreeCounter),
		new LuaMethod("OnExchange", OnExchange),
		new LuaMethod("OnUserFeedBack", OnUserFeedBack),
		new LuaMethod("OnGotoPlatformActivity", OnGotoPlatformActivity),
		new LuaMethod("OnSavePhotoToPhone", OnSavePhotoToPhone),
		new LuaMethod("OnAllowGuest", OnAllowGuest),
		new LuaMethod("OnLoginAccount", OnLoginAccount),
		new LuaMethod("OnLoginAcountByUserID", OnLoginAcountByUserID),
		new LuaMethod("OnLoginGuest", OnLoginGuest),
		new LuaMethod("OnThirdSdkLogin", OnThirdSdkLogin),
		new LuaMethod("OnLoginAuto", OnLoginAuto),
		new LuaMethod("OnLoginQQ", OnLoginQQ),
		new LuaMethod("OnLoginWX", OnLoginWX),
		new LuaMethod("OnFindPasswordPhoneAuth", OnFindPasswordPhoneAuth),
		new LuaMethod("OnLoginPhoneAuth", OnLoginPhoneAuth),
		new LuaMethod("OnLoginPhone", OnLoginPhone),
		new LuaMethod("OnDeleteAccount", OnDeleteAccount),
		new LuaMethod("GetAccountCount", GetAccountCount),
		new LuaMethod("GetAccountBeanByIndex", GetAccountBeanByIndex),
		new LuaMethod("OnRegisteAccount", OnRegisteAccount),
		new LuaMethod("OnModifyPassword", OnModifyPassword),
		new LuaMethod("OnBindPhoneAuth", OnBindPhoneAuth),
		new LuaMethod("OnBingPhone", OnBingPhone),
		new LuaMethod("OnFindPasswordSmsAuth", OnFindPasswordSmsAuth),
		new LuaMethod("OnFindPasswordSms", OnFindPasswordSms),
		new LuaMethod("OnFindPasswwordEmail", OnFindPasswwordEmail),
		new LuaMethod("OnCheckUserName", OnCheckUserName),
		new LuaMethod("OnResetAccount", OnResetAccount),
		new LuaMethod("OnChangePassward", OnChangePassward),
		new LuaMethod("OnGetPlatformAccountList", OnGetPlatformAccountList),
		new LuaMethod("OnPurchaseCount", OnPurchaseCount),
		new LuaMethod("OnPurchaseOther", OnPurchaseOther),
		new LuaMethod("OnPurchaseMobileMarket", OnPurchaseMobileMarket),
		new LuaMethod("OnPurchasePacketID", OnPurchasePacketID),
		new LuaMethod("OnPurchaseApplePacketID", OnPurchaseApplePacketID),
		new LuaMethod("OnPurchaseMobileEgameStand", OnPurchaseMobileEgameStand),
		new LuaMethod("OnPurchaseMakesUpByIndex", OnPurchaseMakesUpByIndex),
		new LuaMethod("OnPurchaseMakesUp", OnPurchaseMakesUp),
		new LuaMethod("OnAchivePurchaseMakesUpList", OnAchivePurchaseMakesUpList),
		new LuaMethod("GetCustImage", GetCustImage),
		new LuaMethod("OnDecodeGB18030", OnDecodeGB18030),
		new LuaMethod("OnEncodeGB18030", OnEncodeGB18030),
		new LuaMethod("OnSavePhotoToNaviteDevice", OnSavePhotoToNaviteDevice),
		new LuaMethod("OnAppUpdate", OnAppUpdate),
		new LuaMethod("OnUpZipFile", OnUpZipFile),
		new LuaMethod("OnCheckNetConnect", OnCheckNetConnect),
		new LuaMethod("OnEnterGame", OnEnterGame),
		new LuaMethod("OnExitGame", OnExitGame),
		new LuaMethod("OnSpeakChatStart", OnSpeakChatStart),
		new LuaMethod("OnSpeakChatStop", OnSpeakChatStop),
		new LuaMethod("OnPlayChatSpeak", OnPlayChatSpeak),
		new LuaMethod("SetPlaySpeakVolume", SetPlaySpeakVolume),
		new LuaMethod("OnChooseAvatarFromPhotoAlbum", OnChooseAvatarFromPhotoAlbum),
		new LuaMethod("OnChooseAvatarFromTakePhoto", OnChooseAvatarFromTakePhoto),
		new LuaMethod("OnImagePathWithUidAndMd5", OnImagePathWithUidAndMd5),
		new LuaMethod("OnShowPortraitWebview", OnShowPortraitWebview),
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
		new LuaMethod("New", _CreateCrossPlatform),
		new LuaMethod("GetClassType", GetClassType),
	};

	/// <summary>
	/// Empty, so RegisterLib exposes no properties or fields of CrossPlatform to Lua and all access
	/// goes through the methods in regs.
	/// </summary>
	static LuaField[] fields = new LuaField[0];

	/// <summary>
	/// MonoPInvokeCallback marks the method as a LuaCSFunction callable from native code, which
	/// ahead-of-time compiled platforms need in order to generate the reverse call. Each adapter
	/// registered in regs carries it for the same reason.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateCrossPlatform(IntPtr L)
	{
		// lua_gettop gives how many values the caller passed. Only a call with none is accepted:
		// CrossPlatform.New() gives 0, while CrossPlatform:New() passes the library table as a
		// first argument and falls into the error branch.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			// A fresh instance on every New call, because nothing in this adapter caches it; two
			// calls give two separate C# objects.
			CrossPlatform obj = new CrossPlatform();
			// PushObject wraps the instance for Lua so that later colon calls can retrieve it with
			// GetNetObject. Returning 1 tells Lua that one result is on the stack.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error with this message, so the calling script sees New fail
			// instead of receiving an object.
			LuaDLL.luaL_error(L, "invalid arguments to method: CrossPlatform.New");
			return 0;
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the System.Type of CrossPlatform, not an instance. No argument count is checked
		// here, so any arguments passed are ignored.
		LuaScriptMgr.Push(L, typeof(CrossPlatform));
		return 1;
	}

	/// <summary>
	/// Must run against a live Lua state before any script uses CrossPlatform. It builds the
	/// CrossPlatform library from regs and fields and names System.Object as the base type.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "CrossPlatform", typeof(CrossPlatform), regs, fields, typeof(System.Object));
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnSetReciverName(IntPtr L)
	{
		// Most adapters check the count first. The expected count is one more than the C#
		// parameter count because the receiver is included: obj:OnSetReciverName("x") puts obj at
		// index 1 and "x" at index 2, giving 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Fetches the CrossPlatform object that New returned. Index 1 is the receiver of a colon
		// call.
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.OnSetReciverName(arg0);
		// Returns 0 because the C# method is void, so Lua receives no results.
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnSetSpliteTag(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.OnSetSpliteTag(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnInitUnitedPlatform(IntPtr L)
	{
		// The count is 1 because only the receiver is passed. A dot call made without the object
		// leaves the stack empty and fails this check.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		obj.OnInitUnitedPlatform();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnAchivePlatformUDID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		// This is the shape of the getters: the C# result is read here, pushed onto the Lua stack,
		// and the adapter returns 1, which is the number of results the script receives.
		System.String o = obj.OnAchivePlatformUDID();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnSetNativePlatformInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		// Lua numbers reach C# as doubles, and the int cast drops the fraction toward zero, so 2.9
		// becomes 2 and -2.9 becomes -2. Both integers are read in argument order before the call.
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.OnSetNativePlatformInfo(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnInAppleReview(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		// GetBoolean reads the flag from index 2, and the value goes straight through to the
		// instance with no result coming back.
		System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.OnInAppleReview(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnAchivePlatformUMengKey(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		System.String o = obj.OnAchivePlatformUMengKey();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnAchivePlatformSource(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		System.String o = obj.OnAchivePlatformSource();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnAchivePlatformDeviceType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		System.String o = obj.OnAchivePlatformDeviceType();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnPlatFormReview(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		// The boolean result is pushed as a Lua boolean, so a script can test it directly in an
		// if.
		System.Boolean o = obj.OnPlatFormReview();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnAchivePlatformVersion(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		System.String o = obj.OnAchivePlatformVersion();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnAchivePlatformFileDir(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		System.String o = obj.OnAchivePlatformFileDir();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnInitCmmmPay(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		obj.OnInitCmmmPay();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnInitEGamePay(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		obj.OnInitEGamePay();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnRequestPlatformOnLineSetting(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		obj.OnRequestPlatformOnLineSetting();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnApplicationExit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		obj.OnApplicationExit();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int FreeCounter(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		// The ulong cast drops the fraction of the double, so 42.7 becomes 42. A double holds
		// integers exactly only up to 2^53, so larger values cannot pass through this path
		// unchanged.
		System.UInt64 arg0 = (ulong)LuaScriptMgr.GetNumber(L, 2);
		obj.FreeCounter(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnExchange(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		// Same conversion as FreeCounter: one ulong is taken from index 2 with its fraction
		// dropped.
		System.UInt64 arg0 = (ulong)LuaScriptMgr.GetNumber(L, 2);
		obj.OnExchange(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnUserFeedBack(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		obj.OnUserFeedBack();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnGotoPlatformActivity(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		obj.OnGotoPlatformActivity();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnSavePhotoToPhone(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		// GetArrayNumber<Byte> turns the Lua value at index 2 into a C# byte array before the int
		// at index 3 is read. The two values are then passed together, bytes first.
		System.Byte[] arg0 = LuaScriptMgr.GetArrayNumber<System.Byte>(L, 2);
		System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.OnSavePhotoToPhone(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnAllowGuest(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.OnAllowGuest(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnLoginAccount(IntPtr L)
	{
		// Three values are expected: the receiver, then two strings read from indexes 2 and 3 and
		// passed in that order. Swapping them in the Lua call swaps them in C#.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.OnLoginAccount(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnLoginAcountByUserID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		// The number is cast to int with the fraction discarded, so a script passing 1001.0 or
		// 1001.5 reaches C# as 1001.
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.OnLoginAcountByUserID(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnLoginGuest(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		obj.OnLoginGuest();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnThirdSdkLogin(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		obj.OnThirdSdkLogin();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnLoginAuto(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.OnLoginAuto(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnLoginQQ(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		obj.OnLoginQQ();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnLoginWX(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		obj.OnLoginWX();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnFindPasswordPhoneAuth(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.OnFindPasswordPhoneAuth(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnLoginPhoneAuth(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.OnLoginPhoneAuth(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnLoginPhone(IntPtr L)
	{
		// Four values are expected: the receiver, a string, a number and a string. The middle
		// value is cast to int, so the Lua call must supply the mixed types in exactly this order.
		LuaScriptMgr.CheckArgsCount(L, 4);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		System.String arg2 = LuaScriptMgr.GetLuaString(L, 4);
		obj.OnLoginPhone(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnDeleteAccount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.OnDeleteAccount(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetAccountCount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		// The count is pushed as a Lua number. It is the only information this adapter gives about
		// how many stored entries exist.
		System.Int32 o = obj.GetAccountCount();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetAccountBeanByIndex(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// This adapter applies no range check of its own to the index, so which indexes are valid
		// is decided by CrossPlatform. The AccountBean result is pushed with PushObject, so Lua
		// gets the C# object wrapped as userdata.
		AccountBean o = obj.GetAccountBeanByIndex(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnRegisteAccount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.OnRegisteAccount(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnModifyPassword(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.OnModifyPassword(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnBindPhoneAuth(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.OnBindPhoneAuth(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnBingPhone(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.OnBingPhone(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnFindPasswordSmsAuth(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.OnFindPasswordSmsAuth(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnFindPasswordSms(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		System.String arg2 = LuaScriptMgr.GetLuaString(L, 4);
		obj.OnFindPasswordSms(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnFindPasswwordEmail(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.OnFindPasswwordEmail(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnCheckUserName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.OnCheckUserName(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnResetAccount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.OnResetAccount(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnChangePassward(IntPtr L)
	{
		// Three strings are read from indexes 2, 3 and 4 and passed in that order. The count check
		// of 4 rejects any call that leaves one out.
		LuaScriptMgr.CheckArgsCount(L, 4);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 3);
		System.String arg2 = LuaScriptMgr.GetLuaString(L, 4);
		obj.OnChangePassward(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnGetPlatformAccountList(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		// The result comes back to Lua as a single string, not a table, and any splitting into
		// entries is left to the script.
		System.String o = obj.OnGetPlatformAccountList();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnPurchaseCount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		// The one argument is truncated to int, so 6.0 and 6.7 both become 6. Nothing is returned
		// to Lua.
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.OnPurchaseCount(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnPurchaseOther(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		obj.OnPurchaseOther();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnPurchaseMobileMarket(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.OnPurchaseMobileMarket(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnPurchasePacketID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		// Both numbers are truncated to int separately, in argument order, before the call.
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.OnPurchasePacketID(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnPurchaseApplePacketID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.OnPurchaseApplePacketID(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnPurchaseMobileEgameStand(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.OnPurchaseMobileEgameStand(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnPurchaseMakesUpByIndex(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.OnPurchaseMakesUpByIndex(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnPurchaseMakesUp(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		obj.OnPurchaseMakesUp();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnAchivePurchaseMakesUpList(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		System.String o = obj.OnAchivePurchaseMakesUpList();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetCustImage(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The argument is truncated to int first, and the Texture2D result is then handed to Push,
		// which wraps the Unity object for Lua.
		UnityEngine.Texture2D o = obj.GetCustImage(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnDecodeGB18030(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		// The byte array is built from the Lua value at index 2 before the call, and the decoded
		// string is pushed back as a Lua string.
		System.Byte[] arg0 = LuaScriptMgr.GetArrayNumber<System.Byte>(L, 2);
		System.String o = obj.OnDecodeGB18030(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnEncodeGB18030(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// The byte[] result is returned with PushArray rather than Push because the value is an
		// array, and the adapter reports one result.
		System.Byte[] o = obj.OnEncodeGB18030(arg0);
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnSavePhotoToNaviteDevice(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.OnSavePhotoToNaviteDevice(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnAppUpdate(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.OnAppUpdate(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnUpZipFile(IntPtr L)
	{
		// Two strings are taken in order from indexes 2 and 3, and the count check requires both.
		LuaScriptMgr.CheckArgsCount(L, 3);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.OnUpZipFile(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnCheckNetConnect(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		// The boolean result is the single value returned to Lua.
		System.Boolean o = obj.OnCheckNetConnect();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnEnterGame(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		obj.OnEnterGame();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnExitGame(IntPtr L)
	{
		// Only the receiver is passed, so any extra argument makes the count check fail.
		LuaScriptMgr.CheckArgsCount(L, 1);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		obj.OnExitGame();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnSpeakChatStart(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		obj.OnSpeakChatStart();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnSpeakChatStop(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		obj.OnSpeakChatStop();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnPlayChatSpeak(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.OnPlayChatSpeak(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetPlaySpeakVolume(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		// The double from Lua is narrowed to float, so a value such as 0.1 reaches C# as the
		// nearest single-precision number.
		System.Single arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.SetPlaySpeakVolume(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnChooseAvatarFromPhotoAlbum(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		obj.OnChooseAvatarFromPhotoAlbum();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnChooseAvatarFromTakePhoto(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		obj.OnChooseAvatarFromTakePhoto();
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnImagePathWithUidAndMd5(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		// Mixed argument types: an int from index 2 with its fraction dropped and a string from
		// index 3. The string result is the one value returned to Lua.
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 3);
		System.String o = obj.OnImagePathWithUidAndMd5(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnShowPortraitWebview(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.OnShowPortraitWebview(arg0);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnSupportFunction(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// Takes one string and returns one boolean, which a script can branch on directly.
		System.Boolean o = obj.OnSupportFunction(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnAchiveUserInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		System.String o = obj.OnAchiveUserInfo();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnAchivePhoneNumber(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		System.String o = obj.OnAchivePhoneNumber();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnIsBindPhoneNumber(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		System.Boolean o = obj.OnIsBindPhoneNumber();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnIsGuestAccount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		System.Boolean o = obj.OnIsGuestAccount();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnAchiveCurrentDeviceModel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		System.String o = obj.OnAchiveCurrentDeviceModel();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnPlatformSelectRecommond(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.OnPlatformSelectRecommond(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnPurchaseSurpport(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The int argument is truncated before the call, and the boolean answer is pushed as the
		// only result.
		System.Boolean o = obj.OnPurchaseSurpport(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnPurchasePackage(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		// Two ints are truncated separately, then the string at index 4 is read. All three are
		// forwarded with no result.
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.Int32 arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		System.String arg2 = LuaScriptMgr.GetLuaString(L, 4);
		obj.OnPurchasePackage(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnShared(IntPtr L)
	{
		// Unlike most adapters, this one does not check a fixed count. It reads the stack height
		// and treats every value after the first two as a variable argument list.
		int count = LuaDLL.lua_gettop(L);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// GetParamsObject collects count - 2 values starting at index 3 into an object array. For
		// obj:OnShared(1, "a", 7) the count is 4, arg0 is 1 and arg1 holds two items. For
		// obj:OnShared(1) the count is 2 and arg1 is built from zero values.
		System.Object[] arg1 = LuaScriptMgr.GetParamsObject(L, 3, count - 2);
		obj.OnShared(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnPlatformCanOpenApplication(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// The string at index 2 is checked by the instance, and the boolean answer is pushed as
		// the one result.
		System.Boolean o = obj.OnPlatformCanOpenApplication(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnPlatformOpenApplication(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 3);
		// Two strings are forwarded in order, and nothing is returned to Lua.
		obj.OnPlatformOpenApplication(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetIPAddressType(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 3);
		// Two string arguments go in and one string comes out. The result is pushed, and the
		// adapter reports one result.
		System.String o = obj.GetIPAddressType(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ChangedIconAddrs(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CrossPlatform obj = LuaScriptMgr.GetNetObject<CrossPlatform>(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 3);
		// The last entry in regs. Like the other void adapters, it returns 0, so the script
		// receives nothing.
		obj.ChangedIconAddrs(arg0, arg1);
		return 0;
	}
}
