/*
 * Exposes UnityEngine.SphereCollider to Lua as a library with New, GetClassType and an __eq
 * metamethod, and passes Collider as the base type at registration. New only raises a Lua error,
 * so scripts cannot construct one through it.
 */
using System;
using LuaInterface;

public class SphereColliderWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreateSphereCollider),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__eq", Lua_Eq),
	};

	static LuaField[] fields = new LuaField[]
	{
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateSphereCollider(IntPtr L)
	{
		LuaDLL.luaL_error(L, "SphereCollider class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(UnityEngine.SphereCollider));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.SphereCollider", typeof(UnityEngine.SphereCollider), regs, fields, typeof(UnityEngine.Collider));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		// Both sides are cast with as, so non-Unity values become null, and Unity's overloaded ==
		// also treats a destroyed object as equal to null.
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
