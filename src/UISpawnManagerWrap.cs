/*
 * Binds UISpawnManager to Lua with two instance calls, OnSpwanUI and OnRecycleUI, plus
 * GetClassType and __eq. New raises a Lua error, so Lua only reaches instances that C# pushes.
 * Register passes PrinoTor.Obnonex.MJ.SpawnManager as the base type. Each bound call reads the
 * manager from stack slot 1 and its arguments from the slots after it.
 */
using System;
using LuaInterface;

public class UISpawnManagerWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreateUISpawnManager),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("OnSpwanUI", OnSpwanUI),
		new LuaMethod("OnRecycleUI", OnRecycleUI),
		new LuaMethod("__eq", Lua_Eq),
	};

	static LuaField[] fields = new LuaField[]
	{
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUISpawnManager(IntPtr L)
	{
		LuaDLL.luaL_error(L, "UISpawnManager class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(UISpawnManager));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UISpawnManager", typeof(UISpawnManager), regs, fields, typeof(PrinoTor.Obnonex.MJ.SpawnManager));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnSpwanUI(IntPtr L)
	{
		// Dispatch is by stack count including the manager: 2 means (self, name) and 3 means
		// (self, name, parent Transform), so mgr:OnSpwanUI("a", t) gives 3; any other count falls
		// through to the Lua error below.
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			UISpawnManager obj = LuaScriptMgr.GetUnityObject<UISpawnManager>(L, 1);
			UnityEngine.GameObject o = obj.OnSpwanUI(LuaScriptMgr.GetLuaString(L, 2));
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3)
		{
			UISpawnManager obj = LuaScriptMgr.GetUnityObject<UISpawnManager>(L, 1);
			// The parent is read from slot 3 before the name in slot 2, but both reach OnSpwanUI
			// in (name, parent) order.
			UnityEngine.Transform arg1 = LuaScriptMgr.GetUnityObject<UnityEngine.Transform>(L, 3);
			UnityEngine.GameObject o = obj.OnSpwanUI(LuaScriptMgr.GetLuaString(L, 2), arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: UISpawnManager.OnSpwanUI");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnRecycleUI(IntPtr L)
	{
		// Exactly two values are required, the manager and the GameObject handed back to it;
		// nothing is pushed to Lua, so the call returns 0.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UISpawnManager obj = LuaScriptMgr.GetUnityObject<UISpawnManager>(L, 1);
		obj.OnRecycleUI(LuaScriptMgr.GetUnityObject<UnityEngine.GameObject>(L, 2));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
