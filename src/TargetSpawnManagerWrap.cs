/*
 * Exposes the TargetSpawnManager to Lua through an Instance field with no setter, a static OnSpwan
 * call and an equality metamethod. It is registered under its full dotted name, with SpawnManager
 * passed as the final type argument. New always raises an error, so scripts reach the manager
 * through Instance.
 */
using System;
using LuaInterface;
using UnityEngine;

public class TargetSpawnManagerWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("OnSpwan", OnSpwan),
		new LuaMethod("New", _CreateTargetSpawnManager),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__eq", Lua_Eq),
	};


	static LuaField[] fields = new LuaField[]
	{
		new LuaField("Instance", get_Instance, null),
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateTargetSpawnManager(IntPtr L)
	{
		LuaDLL.luaL_error(L, "TargetSpawnManager class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
		LuaScriptMgr.Push(L, typeof(PrinoTor.Obnonex.LKPY.TargetSpawnManager));
		return 1;
    }

	public static void Register(IntPtr L)
	{
        LuaScriptMgr.RegisterLib(L, "PrinoTor.Obnonex.LKPY.TargetSpawnManager", typeof(PrinoTor.Obnonex.LKPY.TargetSpawnManager), regs, fields, typeof(PrinoTor.Obnonex.MJ.SpawnManager));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		LuaScriptMgr.Push(L, PrinoTor.Obnonex.LKPY.TargetSpawnManager.Instance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnSpwan(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// OnSpwan is static, so unlike instance wrappers, slot 1 holds the string argument itself;
		// the returned GameObject is pushed as the single result.
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		UnityEngine.GameObject o = PrinoTor.Obnonex.LKPY.TargetSpawnManager.OnSpwan(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Lua_Eq(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        // Values that are not UnityEngine.Object become null under the as cast, so two such values
        // compare equal.
        UnityEngine.Object arg0 = LuaScriptMgr.GetVarObject(L, 1) as UnityEngine.Object;
        UnityEngine.Object arg1 = LuaScriptMgr.GetVarObject(L, 2) as UnityEngine.Object;
        bool o = arg0 == arg1;
        LuaScriptMgr.Push(L, o);
        return 1;
    }
}
