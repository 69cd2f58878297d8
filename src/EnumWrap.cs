/*
 * Registers System.Enum for Lua as a type handle only. GetClassType pushes the Type, New always
 * fails with a Lua error, and object is passed as the base type.
 */
using System;
using LuaInterface;

public class EnumWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreateEnum),
		new LuaMethod("GetClassType", GetClassType),
	};

	static LuaField[] fields = new LuaField[]
	{
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateEnum(IntPtr L)
	{
		LuaDLL.luaL_error(L, "Enum class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(System.Enum));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "System.Enum", typeof(System.Enum), regs, fields, typeof(object));
	}
}
