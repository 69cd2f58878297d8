/*
 * Exposes UnityEngine.PolygonCollider2D to Lua with no constructor, a GetClassType function and an
 * __eq handler. It is registered with Collider2D, its Unity base class, as the last RegisterLib
 * argument.
 */
using System;
using LuaInterface;

public class PolygonCollider2DWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreatePolygonCollider2D),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__eq", Lua_Eq),
	};

	static LuaField[] fields = new LuaField[]
	{
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreatePolygonCollider2D(IntPtr L)
	{
		LuaDLL.luaL_error(L, "PolygonCollider2D class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(UnityEngine.PolygonCollider2D));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.PolygonCollider2D", typeof(UnityEngine.PolygonCollider2D), regs, fields, typeof(UnityEngine.Collider2D));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		// Lua hands __eq two operands. A value that is not a UnityEngine.Object becomes null, and
		// Unity's overloaded == then counts a destroyed object as equal to null.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
