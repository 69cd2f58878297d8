/*
 * Registers the ICollection interface for Lua as a type handle. GetClassType pushes its Type, New
 * always raises an error, and the base type passed to RegisterLib is null rather than object.
 */
using System;
using LuaInterface;

public class ICollectionWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreateICollection),
		new LuaMethod("GetClassType", GetClassType),
	};

	static LuaField[] fields = new LuaField[]
	{
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateICollection(IntPtr L)
	{
		LuaDLL.luaL_error(L, "ICollection class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(System.Collections.ICollection));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "System.Collections.ICollection", typeof(System.Collections.ICollection), regs, fields, null);
	}
}
