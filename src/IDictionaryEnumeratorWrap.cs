/*
 * Registers IDictionaryEnumerator for Lua with an empty field table, a GetClassType callback and a
 * New entry that always raises an error. Being an interface, it is given null as its base type.
 */
using System;
using LuaInterface;

public class IDictionaryEnumeratorWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreateIDictionaryEnumerator),
		new LuaMethod("GetClassType", GetClassType),
	};

	static LuaField[] fields = new LuaField[]
	{
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateIDictionaryEnumerator(IntPtr L)
	{
		LuaDLL.luaL_error(L, "IDictionaryEnumerator class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(System.Collections.IDictionaryEnumerator));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "System.Collections.IDictionaryEnumerator", typeof(System.Collections.IDictionaryEnumerator), regs, fields, null);
	}
}
