/*
 * Registers UnityEngine.Application for Lua under its full name. New raises a Lua error, and
 * GetClassType pushes the type, which lets scripts name the class without creating it.
 */
using System;
using LuaInterface;

public class ApplicationWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreateApplication),
		new LuaMethod("GetClassType", GetClassType),
	};

	static LuaField[] fields = new LuaField[]
	{
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateApplication(IntPtr L)
	{
		// Application has no instances to make here, so Lua's New is turned into an error with a
		// fixed message.
		LuaDLL.luaL_error(L, "Application class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(UnityEngine.Application));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.Application", typeof(UnityEngine.Application), regs, fields, typeof(object));
	}
}
