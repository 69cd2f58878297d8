/*
 * Registers System.Array for Lua so scripts can refer to the type through GetClassType. New only
 * raises a Lua error, because no array is built here.
 */
using System;
using LuaInterface;

public class ArrayWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreateArray),
		new LuaMethod("GetClassType", GetClassType),
	};

	static LuaField[] fields = new LuaField[]
	{
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateArray(IntPtr L)
	{
		// Calling New from Lua stops with this message instead of creating an array.
		LuaDLL.luaL_error(L, "Array class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(System.Array));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "System.Array", typeof(System.Array), regs, fields, typeof(object));
	}
}
