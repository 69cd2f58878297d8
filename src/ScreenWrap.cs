/*
 * Exposes UnityEngine.Screen to Lua under its own name: GetClassType pushes the type and New
 * raises an error, with no fields registered.
 */
using System;
using LuaInterface;

public class ScreenWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreateScreen),
		new LuaMethod("GetClassType", GetClassType),
	};

	static LuaField[] fields = new LuaField[]
	{
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateScreen(IntPtr L)
	{
		// The raised Lua error ends the script's call, so a script cannot make a Screen through
		// this wrap.
		LuaDLL.luaL_error(L, "Screen class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(UnityEngine.Screen));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.Screen", typeof(UnityEngine.Screen), regs, fields, typeof(object));
	}
}
