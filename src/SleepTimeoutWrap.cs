/*
 * Exposes UnityEngine.SleepTimeout to Lua under its own name, with New raising an error and
 * GetClassType pushing the type.
 */
using System;
using LuaInterface;

public class SleepTimeoutWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreateSleepTimeout),
		new LuaMethod("GetClassType", GetClassType),
	};

	static LuaField[] fields = new LuaField[]
	{
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateSleepTimeout(IntPtr L)
	{
		LuaDLL.luaL_error(L, "SleepTimeout class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(UnityEngine.SleepTimeout));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		// The regs and the empty fields table go to RegisterLib with object as the last argument.
		LuaScriptMgr.RegisterLib(L, "UnityEngine.SleepTimeout", typeof(UnityEngine.SleepTimeout), regs, fields, typeof(object));
	}
}
