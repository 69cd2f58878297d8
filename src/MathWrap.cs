/*
 * Registers System.Math as a Lua library with object as its base and exposes only GetClassType.
 * New raises a Lua error, so scripts get the type handle and nothing more from here.
 */
using System;
using LuaInterface;

public class MathWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreateMath),
		new LuaMethod("GetClassType", GetClassType),
	};

	static LuaField[] fields = new LuaField[]
	{
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateMath(IntPtr L)
	{
		LuaDLL.luaL_error(L, "Math class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(System.Math));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "System.Math", typeof(System.Math), regs, fields, typeof(object));
	}
}
