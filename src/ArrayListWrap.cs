/*
 * Exposes System.Collections.ArrayList to Lua with a no-argument constructor, a type getter and
 * Add. Add is the only instance method listed, so other ArrayList members are not registered
 * through this table.
 */
using System;
using LuaInterface;

public class ArrayListWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("Add", Add),
		new LuaMethod("New", _CreateArrayList),
		new LuaMethod("GetClassType", GetClassType),
	};

	static LuaField[] fields = new LuaField[]
	{
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateArrayList(IntPtr L)
	{
		if (LuaDLL.lua_gettop(L) == 0)
		{
			System.Collections.ArrayList obj = new System.Collections.ArrayList();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: ArrayList.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(System.Collections.ArrayList));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "System.Collections.ArrayList", typeof(System.Collections.ArrayList), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Add(IntPtr L)
	{
		// Slot 1 is the list itself, as a colon call such as list:Add(v) supplies it, and slot 2
		// is the value; any other count fails the check.
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Collections.ArrayList obj = LuaScriptMgr.GetNetObject<System.Collections.ArrayList>(L, 1);
		// GetVarObject takes the Lua value in whatever form it has, so numbers, strings and
		// wrapped objects can all be stored.
		object arg0 = LuaScriptMgr.GetVarObject(L, 2);
		// ArrayList.Add returns the index of the new element. On a list holding two items, the
		// call returns 2, and that index is pushed back to Lua.
		int o = obj.Add(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
