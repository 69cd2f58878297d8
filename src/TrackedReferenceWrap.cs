using System;
using LuaInterface;

public class TrackedReferenceWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreateTrackedReference),
		new LuaMethod("GetClassType", GetClassType),
	};

	static LuaField[] fields = new LuaField[]
	{
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateTrackedReference(IntPtr L)
	{
		if (LuaDLL.lua_gettop(L) == 0)
		{
			UnityEngine.TrackedReference obj = new UnityEngine.TrackedReference();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		// This is reached when any argument was passed. luaL_error raises a Lua error and does not
		// return, so the return 0 only satisfies the compiler.
		LuaDLL.luaL_error(L, "invalid arguments to method: TrackedReference.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(UnityEngine.TrackedReference));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.TrackedReference", typeof(UnityEngine.TrackedReference), regs, fields, typeof(object));
	}
}
