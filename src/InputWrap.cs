/*
 * Registers UnityEngine.Input for Lua with no fields or methods besides GetClassType, which pushes
 * the Type. New raises an error, and object is passed as the base type.
 */
using System;
using LuaInterface;

public class InputWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreateInput),
		new LuaMethod("GetClassType", GetClassType),
	};

	static LuaField[] fields = new LuaField[]
	{
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateInput(IntPtr L)
	{
		LuaDLL.luaL_error(L, "Input class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(UnityEngine.Input));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.Input", typeof(UnityEngine.Input), regs, fields, typeof(object));
	}
}
