/*
 * Registers UnityEngine.Object for Lua with plain object as its base. New creates a bare Object
 * only when it is called with no arguments, and equality uses Unity's overloaded comparison.
 */
using System;
using LuaInterface;

public class ObjectWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreateObject),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__eq", Lua_Eq),
	};

	static LuaField[] fields = new LuaField[]
	{
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateObject(IntPtr L)
	{
		// lua_gettop is the argument count, so a call such as New(nil) has one argument and
		// reaches the error.
		if (LuaDLL.lua_gettop(L) == 0)
		{
			UnityEngine.Object obj = new UnityEngine.Object();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: Object.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(UnityEngine.Object));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.Object", typeof(UnityEngine.Object), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		// Two operands are required. 'as' turns non-Unity values into null, and Unity's == treats
		// destroyed objects as null, so two such values compare equal.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
