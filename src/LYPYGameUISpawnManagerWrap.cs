/*
 * Uses the same wrapper pattern for LYPYGameUISpawnManager. Register passes the method table and
 * the read-only Instance field to LuaScriptMgr.RegisterLib under the full namespace name, with
 * SpawnManager as the base type. After that, Lua can call the six static spawn methods. Each spawn
 * callback checks the argument count, calls the static method, pushes the returned GameObject and
 * returns 1, which is the number of values left on the Lua stack.
 */
using LuaInterface;
using System;
using PrinoTor.Obnonex.LKPY;


public class LYPYGameUISpawnManagerWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("OnSpwan", OnSpwan),
		new LuaMethod("OnSpwanScore", OnSpwanScore),
		new LuaMethod("OnSpwanCoinZhu", OnSpwanCoinZhu),
		new LuaMethod("OnSpwanZhuanQuan", OnSpwanZhuanQuan),
		new LuaMethod("OnSpwanCril", OnSpwanCril),
		new LuaMethod("OnSpwanBoxCoin", OnSpwanBoxCoin),
		new LuaMethod("New", _CreateLYPYGameUISpawnManager),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__eq", Lua_Eq),
	};

	/// <summary>
	/// The setter is null, so Lua can read Instance but this wrapper gives no way to assign it.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("Instance", get_Instance, null),
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateLYPYGameUISpawnManager(IntPtr L)
	{
		// New raises a Lua error, so Lua code reaches the manager through Instance or the static
		// methods rather than constructing it.
		LuaDLL.luaL_error(L, "LYPYGameUISpawnManager class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(LYPYGameUISpawnManager));
		return 1;
	}
	
	public static void Register(IntPtr L)
	{
		// The dotted string is the name Lua code uses for this class; the last argument registers
		// SpawnManager as its base type.
		LuaScriptMgr.RegisterLib(L, "PrinoTor.Obnonex.LKPY.LYPYGameUISpawnManager", typeof(LYPYGameUISpawnManager), regs, fields, typeof(PrinoTor.Obnonex.MJ.SpawnManager));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		LuaScriptMgr.Push(L, LYPYGameUISpawnManager.Instance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnSpwan(IntPtr L)
	{
        // OnSpwan is the only UI spawn call here that takes an argument, a string at stack index
        // 1; the other five are checked for zero arguments.
        LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		UnityEngine.GameObject o = LYPYGameUISpawnManager.OnSpwan(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnSpwanScore(IntPtr L)
	{
        LuaScriptMgr.CheckArgsCount(L, 0);
		UnityEngine.GameObject o = LYPYGameUISpawnManager.OnSpwanScore();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnSpwanCoinZhu(IntPtr L)
	{
        LuaScriptMgr.CheckArgsCount(L, 0);
		UnityEngine.GameObject o = LYPYGameUISpawnManager.OnSpwanCoinZhu();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnSpwanZhuanQuan(IntPtr L)
	{
        LuaScriptMgr.CheckArgsCount(L, 0);
		UnityEngine.GameObject o = LYPYGameUISpawnManager.OnSpwanZhuanQuan();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnSpwanCril(IntPtr L)
	{
        LuaScriptMgr.CheckArgsCount(L, 0);
		UnityEngine.GameObject o = LYPYGameUISpawnManager.OnSpwanCril();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnSpwanBoxCoin(IntPtr L)
	{
        LuaScriptMgr.CheckArgsCount(L, 0);
		UnityEngine.GameObject o = LYPYGameUISpawnManager.OnSpwanBoxCoin();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        UnityEngine.Object obj1 = LuaScriptMgr.GetVarObject(L, 1) as UnityEngine.Object;
        UnityEngine.Object obj2 = LuaScriptMgr.GetVarObject(L, 2) as UnityEngine.Object;
        // Both sides are cast to UnityEngine.Object so that Unity's overloaded == is used, which
        // treats a destroyed object as equal to null.
        bool o = obj1 == obj2;
        LuaScriptMgr.Push(L, o);
        return 1;
    }
}
