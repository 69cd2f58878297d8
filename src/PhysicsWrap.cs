/*
 * Exposes UnityEngine.Physics to Lua under that name. Register builds the library from regs and
 * the empty fields table, New refuses to construct anything, and GetClassType returns the Physics
 * type.
 */
using System;
using LuaInterface;

public class PhysicsWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreatePhysics),
		new LuaMethod("GetClassType", GetClassType),
	};

	static LuaField[] fields = new LuaField[]
	{
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreatePhysics(IntPtr L)
	{
		LuaDLL.luaL_error(L, "Physics class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(UnityEngine.Physics));
		// One value was pushed, so one result goes back to Lua.
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.Physics", typeof(UnityEngine.Physics), regs, fields, typeof(object));
	}
}
