/*
 * Lets Lua create empty Hashtable instances through a zero-argument New and fetch the Hashtable
 * type. No Hashtable methods or fields are listed in this wrapper.
 */
using System;
using LuaInterface;

public class HashtableWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreateHashtable),
		new LuaMethod("GetClassType", GetClassType),
	};

	static LuaField[] fields = new LuaField[]
	{
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateHashtable(IntPtr L)
	{
		// Any argument at all makes New raise an error, so a capacity or a source dictionary
		// cannot be passed.
		if (LuaDLL.lua_gettop(L) == 0)
		{
			System.Collections.Hashtable obj = new System.Collections.Hashtable();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: Hashtable.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(System.Collections.Hashtable));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "System.Collections.Hashtable", typeof(System.Collections.Hashtable), regs, fields, typeof(object));
	}
}
