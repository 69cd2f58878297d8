/*
 * Lets Lua create an empty UnityEngine.RaycastHit and get its type, registered under
 * UnityEngine.RaycastHit with no fields.
 */
using System;
using LuaInterface;

public class RaycastHitWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreateRaycastHit),
		new LuaMethod("GetClassType", GetClassType),
	};

	static LuaField[] fields = new LuaField[]
	{
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateRaycastHit(IntPtr L)
	{
		// Only the argument-free form exists: it pushes a default hit with zero point, normal and
		// distance, and a call with any arguments errors.
		if (LuaDLL.lua_gettop(L) == 0)
		{
			UnityEngine.RaycastHit obj = new UnityEngine.RaycastHit();
			LuaScriptMgr.Push(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: RaycastHit.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(UnityEngine.RaycastHit));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.RaycastHit", typeof(UnityEngine.RaycastHit), regs, fields, typeof(object));
	}
}
