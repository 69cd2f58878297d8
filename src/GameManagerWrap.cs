/*
 * Exposes the GameManager component to Lua scripts by giving the Lua runtime a table of callable
 * methods and a table of readable and writable fields. Register passes both tables to
 * LuaScriptMgr.RegisterLib under the name "GameManager", with MonoBehaviour as the base type. Each
 * callback follows the Lua C function convention: it reads its arguments from the Lua stack
 * through L and returns how many values it pushed back. The field accessors find the GameManager
 * instance in stack slot 1; the setters take the new value from slot 3. The method wrappers first
 * check the argument count, then read the instance from slot 1 and forward the call.
 */
using System;
using LuaInterface;

public class GameManagerWrap
{
	/// <summary>
	/// Maps each Lua-visible name to the static callback that serves it. "New" maps to a callback
	/// that only raises an error, and "__eq" is the Lua equality metamethod, used when Lua compares
	/// two wrapped GameManager values with ==.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("InitGUI", InitGUI),
		new LuaMethod("LoadPlatformConfig", LoadPlatformConfig),
		new LuaMethod("CheckUnpackResouce", CheckUnpackResouce),
		new LuaMethod("OnCheckUpdate", OnCheckUpdate),
		new LuaMethod("ResourceNoUpdade", ResourceNoUpdade),
		new LuaMethod("ResourceUpdadeSuccess", ResourceUpdadeSuccess),
		new LuaMethod("OnStartLuaVM", OnStartLuaVM),
		new LuaMethod("OnResourceInited", OnResourceInited),
		new LuaMethod("OnInstallChildGame", OnInstallChildGame),
		new LuaMethod("GetLuaScriptMgr", GetLuaScriptMgr),
		new LuaMethod("New", _CreateGameManager),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__eq", Lua_Eq),
	};

	/// <summary>
	/// Pairs each field name with a getter and a setter; a null setter, as for Parent, leaves no
	/// write path from Lua. The names must match the GameManager members that the accessors below
	/// read and write.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("uluaMgr", get_uluaMgr, set_uluaMgr),
		new LuaField("apple_review", get_apple_review, set_apple_review),
		new LuaField("isRealTurbine", get_isRealTurbine, set_isRealTurbine),
		new LuaField("isClearFlist", get_isClearFlist, set_isClearFlist),
		new LuaField("isShowLog", get_isShowLog, set_isShowLog),
		new LuaField("Materail", get_Materail, set_Materail),
		new LuaField("isRequire", get_isRequire, set_isRequire),
		new LuaField("currLoad", get_currLoad, set_currLoad),
		new LuaField("loadTip", get_loadTip, set_loadTip),
		new LuaField("onUpdate", get_onUpdate, set_onUpdate),
		new LuaField("onGUI", get_onGUI, set_onGUI),
		new LuaField("audioMgr", get_audioMgr, set_audioMgr),
		new LuaField("Parent", get_Parent, null),
	};

	/// <summary>
	/// The attribute marks the method as a native-to-managed callback, which ahead-of-time compiled
	/// Unity builds need so that a Lua C function pointer can be made from it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateGameManager(IntPtr L)
	{
		// GameManager is a MonoBehaviour, and Unity does not create those with a constructor, so
		// calling GameManager.New from Lua ends in a Lua error instead of producing an instance.
		LuaDLL.luaL_error(L, "GameManager class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the System.Type object itself, so Lua code can pass it to other bound APIs that
		// take a type.
		LuaScriptMgr.Push(L, typeof(GameManager));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		// Must run against the same Lua state L that will later call these callbacks; it installs
		// regs and fields under that state's "GameManager" table.
		LuaScriptMgr.RegisterLib(L, "GameManager", typeof(GameManager), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_uluaMgr(IntPtr L)
	{
		// In a field access, slot 1 holds the object being indexed. GetLuaObject maps it back to
		// the managed object, and that object is then cast to GameManager.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameManager obj = (GameManager)o;

		// A null obj means slot 1 did not resolve to a live managed GameManager. In the Lua C API
		// luaL_error does not return, which is what keeps the dereference below from running in
		// that case.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// A table in slot 1 means the access went through a class table rather than an
			// instance, so the name is reported as an unknown member; any other value is reported
			// as indexing nil.
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name uluaMgr");
			else
				LuaDLL.luaL_error(L, "attempt to index uluaMgr on a nil value");
		}

		// uluaMgr is pushed with PushObject as a plain managed reference, where the other getters
		// use typed Push overloads.
		LuaScriptMgr.PushObject(L, obj.uluaMgr);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_apple_review(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameManager obj = (GameManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name apple_review");
			else
				LuaDLL.luaL_error(L, "attempt to index apple_review on a nil value");
		}

		// Boolean fields go through the bool overload of Push, so Lua receives a real boolean
		// rather than a wrapped object.
		LuaScriptMgr.Push(L, obj.apple_review);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isRealTurbine(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameManager obj = (GameManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name isRealTurbine");
			else
				LuaDLL.luaL_error(L, "attempt to index isRealTurbine on a nil value");
		}

		LuaScriptMgr.Push(L, obj.isRealTurbine);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isClearFlist(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameManager obj = (GameManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name isClearFlist");
			else
				LuaDLL.luaL_error(L, "attempt to index isClearFlist on a nil value");
		}

		LuaScriptMgr.Push(L, obj.isClearFlist);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isShowLog(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameManager obj = (GameManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name isShowLog");
			else
				LuaDLL.luaL_error(L, "attempt to index isShowLog on a nil value");
		}

		LuaScriptMgr.Push(L, obj.isShowLog);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Materail(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameManager obj = (GameManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Materail");
			else
				LuaDLL.luaL_error(L, "attempt to index Materail on a nil value");
		}

		// The cast to UnityEngine.Object selects the Push overload for Unity objects, so the
		// Material reaches Lua as a Unity object reference.
		LuaScriptMgr.Push(L, (UnityEngine.Object)obj.Materail);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isRequire(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameManager obj = (GameManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name isRequire");
			else
				LuaDLL.luaL_error(L, "attempt to index isRequire on a nil value");
		}

		LuaScriptMgr.Push(L, obj.isRequire);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_currLoad(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameManager obj = (GameManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name currLoad");
			else
				LuaDLL.luaL_error(L, "attempt to index currLoad on a nil value");
		}

		// Casting currLoad to Enum selects the enum overload of Push, so Lua receives the value as
		// an enum of type CurrentLoadType.
		LuaScriptMgr.Push(L, (Enum)obj.currLoad);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_loadTip(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameManager obj = (GameManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name loadTip");
			else
				LuaDLL.luaL_error(L, "attempt to index loadTip on a nil value");
		}

		// The cast to Delegate selects the delegate overload of Push, so the loadTip delegate
		// itself is handed to Lua.
		LuaScriptMgr.Push(L, (Delegate)obj.loadTip);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_onUpdate(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameManager obj = (GameManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name onUpdate");
			else
				LuaDLL.luaL_error(L, "attempt to index onUpdate on a nil value");
		}

		LuaScriptMgr.Push(L, (Delegate)obj.onUpdate);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_onGUI(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameManager obj = (GameManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name onGUI");
			else
				LuaDLL.luaL_error(L, "attempt to index onGUI on a nil value");
		}

		LuaScriptMgr.Push(L, (Delegate)obj.onGUI);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_audioMgr(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameManager obj = (GameManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name audioMgr");
			else
				LuaDLL.luaL_error(L, "attempt to index audioMgr on a nil value");
		}

		LuaScriptMgr.Push(L, (UnityEngine.Object)obj.audioMgr);
		return 1;
	}

	/// <summary>
	/// Parent has only this getter; its entry in fields passes null as the setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Parent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameManager obj = (GameManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Parent");
			else
				LuaDLL.luaL_error(L, "attempt to index Parent on a nil value");
		}

		LuaScriptMgr.Push(L, (UnityEngine.Object)obj.Parent);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_uluaMgr(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameManager obj = (GameManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name uluaMgr");
			else
				LuaDLL.luaL_error(L, "attempt to index uluaMgr on a nil value");
		}

		// A Lua field assignment calls __newindex with the object, the key and the value, so the
		// new value sits in slot 3. GetNetObject converts it to LuaScriptMgr.
		obj.uluaMgr = LuaScriptMgr.GetNetObject<LuaScriptMgr>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_apple_review(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameManager obj = (GameManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name apple_review");
			else
				LuaDLL.luaL_error(L, "attempt to index apple_review on a nil value");
		}

		// GetBoolean reads slot 3 as a Lua boolean; the same conversion serves every bool field
		// setter below.
		obj.apple_review = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isRealTurbine(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameManager obj = (GameManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name isRealTurbine");
			else
				LuaDLL.luaL_error(L, "attempt to index isRealTurbine on a nil value");
		}

		obj.isRealTurbine = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isClearFlist(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameManager obj = (GameManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name isClearFlist");
			else
				LuaDLL.luaL_error(L, "attempt to index isClearFlist on a nil value");
		}

		obj.isClearFlist = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isShowLog(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameManager obj = (GameManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name isShowLog");
			else
				LuaDLL.luaL_error(L, "attempt to index isShowLog on a nil value");
		}

		obj.isShowLog = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Materail(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameManager obj = (GameManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name Materail");
			else
				LuaDLL.luaL_error(L, "attempt to index Materail on a nil value");
		}

		// GetUnityObject converts slot 3 to a Material, so the value must be a Unity object that
		// Lua already holds.
		obj.Materail = LuaScriptMgr.GetUnityObject<UnityEngine.Material>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isRequire(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameManager obj = (GameManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name isRequire");
			else
				LuaDLL.luaL_error(L, "attempt to index isRequire on a nil value");
		}

		obj.isRequire = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_currLoad(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameManager obj = (GameManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name currLoad");
			else
				LuaDLL.luaL_error(L, "attempt to index currLoad on a nil value");
		}

		// The enum is read back as a wrapped managed object of type CurrentLoadType through
		// GetNetObject, which matches how the getter pushes it as an Enum.
		obj.currLoad = LuaScriptMgr.GetNetObject<CurrentLoadType>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_loadTip(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameManager obj = (GameManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name loadTip");
			else
				LuaDLL.luaL_error(L, "attempt to index loadTip on a nil value");
		}

		// GetNetObject reads slot 3 as a GameManager.LoadTip delegate. onUpdate and onGUI are set
		// the same way with their own delegate types.
		obj.loadTip = LuaScriptMgr.GetNetObject<GameManager.LoadTip>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_onUpdate(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameManager obj = (GameManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name onUpdate");
			else
				LuaDLL.luaL_error(L, "attempt to index onUpdate on a nil value");
		}

		obj.onUpdate = LuaScriptMgr.GetNetObject<GameManager.UpdateDelegate>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_onGUI(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameManager obj = (GameManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name onGUI");
			else
				LuaDLL.luaL_error(L, "attempt to index onGUI on a nil value");
		}

		obj.onGUI = LuaScriptMgr.GetNetObject<GameManager.GUIDelegate>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_audioMgr(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GameManager obj = (GameManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name audioMgr");
			else
				LuaDLL.luaL_error(L, "attempt to index audioMgr on a nil value");
		}

		// GetUnityObject converts slot 3 to the AudioManager component that the field holds.
		obj.audioMgr = LuaScriptMgr.GetUnityObject<AudioManager>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitGUI(IntPtr L)
	{
		// A method call written with a colon in Lua passes the instance as the first argument, so
		// a count of 1 means the call carries self and nothing else.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Method wrappers fetch self with GetUnityObject<GameManager>, whereas the field accessors
		// above use GetLuaObject with their own nil error messages.
		GameManager obj = LuaScriptMgr.GetUnityObject<GameManager>(L, 1);
		// Returning 0 after the call tells Lua that this void method pushed no results.
		obj.InitGUI();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadPlatformConfig(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameManager obj = LuaScriptMgr.GetUnityObject<GameManager>(L, 1);
		obj.LoadPlatformConfig();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckUnpackResouce(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameManager obj = LuaScriptMgr.GetUnityObject<GameManager>(L, 1);
		obj.CheckUnpackResouce();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnCheckUpdate(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameManager obj = LuaScriptMgr.GetUnityObject<GameManager>(L, 1);
		obj.OnCheckUpdate();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResourceNoUpdade(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameManager obj = LuaScriptMgr.GetUnityObject<GameManager>(L, 1);
		obj.ResourceNoUpdade();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResourceUpdadeSuccess(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameManager obj = LuaScriptMgr.GetUnityObject<GameManager>(L, 1);
		obj.ResourceUpdadeSuccess();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnStartLuaVM(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameManager obj = LuaScriptMgr.GetUnityObject<GameManager>(L, 1);
		obj.OnStartLuaVM();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnResourceInited(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameManager obj = LuaScriptMgr.GetUnityObject<GameManager>(L, 1);
		obj.OnResourceInited();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnInstallChildGame(IntPtr L)
	{
		// This method needs two arguments: self and one string.
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameManager obj = LuaScriptMgr.GetUnityObject<GameManager>(L, 1);
		// Slot 2 is read as a Lua string and passed unchanged to GameManager.OnInstallChildGame.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.OnInstallChildGame(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLuaScriptMgr(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameManager obj = LuaScriptMgr.GetUnityObject<GameManager>(L, 1);
		// The LuaScriptMgr returned by the instance is pushed with PushObject, the same way the
		// uluaMgr getter pushes its value.
		LuaScriptMgr o = obj.GetLuaScriptMgr();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		// As the __eq metamethod, this receives the two compared values in slots 1 and 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as cast gives null for any value that is not a UnityEngine.Object.
		UnityEngine.Object obj1 = LuaScriptMgr.GetVarObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetVarObject(L, 2) as UnityEngine.Object;
		// This uses UnityEngine.Object's == operator rather than plain reference comparison. If
		// neither argument is a UnityEngine.Object, both casts yield null and the result is true.
		bool o = obj1 == obj2;
		// The single boolean pushed here becomes the result of the Lua == expression, which is why
		// the method returns 1.
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
