/*
 * Registers NGUITools for Lua with object as its base, exposing only GetClassType. New raises a
 * Lua error, so scripts receive the type handle but no instance.
 */
using System;
using LuaInterface;

public class NGUIToolsWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreateNGUITools),
		new LuaMethod("GetClassType", GetClassType),
	};

	static LuaField[] fields = new LuaField[]
	{
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateNGUITools(IntPtr L)
	{
		LuaDLL.luaL_error(L, "NGUITools class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(NGUITools));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "NGUITools", typeof(NGUITools), regs, fields, typeof(object));
	}
}
