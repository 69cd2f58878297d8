/*
 * Exposes UnityEngine.PlayerPrefs to Lua under its own name with only GetClassType usable; New
 * raises a Lua error because the wrap offers no constructor.
 */
using System;
using LuaInterface;

public class PlayerPrefsWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreatePlayerPrefs),
		new LuaMethod("GetClassType", GetClassType),
	};

	static LuaField[] fields = new LuaField[]
	{
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreatePlayerPrefs(IntPtr L)
	{
		LuaDLL.luaL_error(L, "PlayerPrefs class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(UnityEngine.PlayerPrefs));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		// No fields are registered, and the last argument passed is object.
		LuaScriptMgr.RegisterLib(L, "UnityEngine.PlayerPrefs", typeof(UnityEngine.PlayerPrefs), regs, fields, typeof(object));
	}
}
