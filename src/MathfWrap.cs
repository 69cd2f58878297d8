/*
 * Registers UnityEngine.Mathf for Lua with object as its base, exposing only GetClassType. New
 * raises a Lua error, so the type handle is all that scripts obtain here.
 */
using System;
using LuaInterface;

public class MathfWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreateMathf),
		new LuaMethod("GetClassType", GetClassType),
	};

	static LuaField[] fields = new LuaField[]
	{
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateMathf(IntPtr L)
	{
		LuaDLL.luaL_error(L, "Mathf class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(UnityEngine.Mathf));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.Mathf", typeof(UnityEngine.Mathf), regs, fields, typeof(object));
	}
}
