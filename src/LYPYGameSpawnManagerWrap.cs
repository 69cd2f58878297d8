/*
 * Exposes the static spawn calls of LYPYGameSpawnManager to Lua. Register hands the method table
 * and the read-only Instance field to LuaScriptMgr.RegisterLib, with SpawnManager as the base
 * type. Each callback then checks the Lua argument count, reads arguments by stack index, calls
 * the C# method and pushes the GameObject it returns.
 */
using LuaInterface;
using System;
using PrinoTor.Obnonex.LKPY;


public class LYPYGameSpawnManagerWrap
{
	/// <summary>
	/// The names on the left are the keys Lua code calls; "__eq" makes Lua's == operator use
	/// Lua_Eq.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("OnSpawnEffectByName", OnSpawnEffectByName),
		new LuaMethod("OnSpwanCoin", OnSpwanCoin),
		new LuaMethod("OnSpwanPresent", OnSpwanPresent),
		new LuaMethod("New", _CreateLYPYGameSpawnManager),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__eq", Lua_Eq),
	};

	/// <summary>
	/// Only a getter is given, so Instance is read-only from Lua.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("Instance", get_Instance, null),
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateLYPYGameSpawnManager(IntPtr L)
	{
		// Lua code calling New gets an error instead of an object; this return exists only to
		// satisfy the delegate signature.
		LuaDLL.luaL_error(L, "LYPYGameSpawnManager class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(LYPYGameSpawnManager));
		return 1;
	}
	
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "PrinoTor.Obnonex.LKPY.LYPYGameSpawnManager", typeof(LYPYGameSpawnManager), regs, fields, typeof(PrinoTor.Obnonex.MJ.SpawnManager));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		LuaScriptMgr.Push(L, LYPYGameSpawnManager.Instance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnSpawnEffectByName(IntPtr L)
	{
        // The single argument at stack index 1 is read as the effect name.
        LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		UnityEngine.GameObject o = LYPYGameSpawnManager.OnSpawnEffectByName(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnSpwanCoin(IntPtr L)
	{
        LuaScriptMgr.CheckArgsCount(L, 0);
		UnityEngine.GameObject o = LYPYGameSpawnManager.OnSpwanCoin();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnSpwanPresent(IntPtr L)
	{
        LuaScriptMgr.CheckArgsCount(L, 0);
		UnityEngine.GameObject o = LYPYGameSpawnManager.OnSpwanPresent();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        UnityEngine.Object obj1 = LuaScriptMgr.GetVarObject(L, 1) as UnityEngine.Object;
        UnityEngine.Object obj2 = LuaScriptMgr.GetVarObject(L, 2) as UnityEngine.Object;
        bool o = obj1 == obj2;
        LuaScriptMgr.Push(L, o);
        return 1;
    }
}
