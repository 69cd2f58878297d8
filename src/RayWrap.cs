/*
 * Lets Lua create a UnityEngine.Ray and get its type, published under UnityEngine.Ray with no
 * fields.
 */
using System;
using LuaInterface;

public class RayWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreateRay),
		new LuaMethod("GetClassType", GetClassType),
	};

	static LuaField[] fields = new LuaField[]
	{
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateRay(IntPtr L)
	{
		// With no arguments, New pushes a ray whose origin and direction are both zero vectors;
		// passing an origin and a direction raises the error.
		if (LuaDLL.lua_gettop(L) == 0)
		{
			UnityEngine.Ray obj = new UnityEngine.Ray();
			LuaScriptMgr.Push(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: Ray.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(UnityEngine.Ray));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.Ray", typeof(UnityEngine.Ray), regs, fields, typeof(object));
	}
}
