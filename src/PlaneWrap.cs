/*
 * Lets Lua build a UnityEngine.Plane and get its type. New accepts only an empty call, and
 * Register publishes both functions under UnityEngine.Plane with no fields.
 */
using System;
using LuaInterface;

public class PlaneWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreatePlane),
		new LuaMethod("GetClassType", GetClassType),
	};

	static LuaField[] fields = new LuaField[]
	{
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreatePlane(IntPtr L)
	{
		// Only a call with no arguments builds a plane, giving one with a zero normal and zero
		// distance; Plane.New(n, d) falls through to the error.
		if (LuaDLL.lua_gettop(L) == 0)
		{
			UnityEngine.Plane obj = new UnityEngine.Plane();
			LuaScriptMgr.Push(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: Plane.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(UnityEngine.Plane));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.Plane", typeof(UnityEngine.Plane), regs, fields, typeof(object));
	}
}
