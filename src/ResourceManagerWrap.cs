/*
 * Exposes the ResourceManager class to Lua with LoadBundle as its one instance method, plus
 * GetClassType and __eq. New errors, and MonoBehaviour is passed as the last RegisterLib argument.
 */
using System;
using LuaInterface;

public class ResourceManagerWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreateResourceManager),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("LoadBundle", LoadBundle),
		new LuaMethod("__eq", Lua_Eq),
	};

	static LuaField[] fields = new LuaField[]
	{
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateResourceManager(IntPtr L)
	{
		LuaDLL.luaL_error(L, "ResourceManager class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(ResourceManager));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "ResourceManager", typeof(ResourceManager), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadBundle(IntPtr L)
	{
		// Called as manager:LoadBundle(name), so index 1 is the manager and index 2 is the bundle
		// name string; the AssetBundle that ResourceManager.LoadBundle returns is pushed as the
		// single result.
		LuaScriptMgr.CheckArgsCount(L, 2);
		ResourceManager obj = LuaScriptMgr.GetUnityObject<ResourceManager>(L, 1);
		UnityEngine.AssetBundle o = obj.LoadBundle(LuaScriptMgr.GetLuaString(L, 2));
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Equality goes through UnityEngine.Object's ==, so a destroyed manager equals nil.
		UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
