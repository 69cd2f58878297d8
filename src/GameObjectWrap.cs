/*
 * Exposes GameObject to Lua. New creates an empty object, Find looks one up by name, GetComponent
 * fetches a component by type name, and __eq compares through Unity's == operator. Object is the
 * registered base type.
 */
using System;
using LuaInterface;

public class GameObjectWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreateGameObject),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("GetComponent", GetComponent),
		new LuaMethod("Find", Find),
		new LuaMethod("__eq", Lua_Eq),
	};

	static LuaField[] fields = new LuaField[]
	{
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateGameObject(IntPtr L)
	{
		// Only the argument-free form is bound, and new GameObject() also places the object in the
		// active scene.
		if (LuaDLL.lua_gettop(L) == 0)
		{
			UnityEngine.GameObject obj = new UnityEngine.GameObject();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: GameObject.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(UnityEngine.GameObject));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.GameObject", typeof(UnityEngine.GameObject), regs, fields, typeof(UnityEngine.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetComponent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// After CheckArgsCount has demanded exactly two arguments, slot 1 holds the receiver and
		// slot 2 holds the component type name as a string.
		UnityEngine.GameObject obj = LuaScriptMgr.GetUnityObject<UnityEngine.GameObject>(L, 1);
		UnityEngine.Component o = obj.GetComponent(LuaScriptMgr.GetLuaString(L, 2));
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Find(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Unity's GameObject.Find returns null when no active object has the given name, and that
		// null is what gets pushed.
		UnityEngine.GameObject o = UnityEngine.GameObject.Find(LuaScriptMgr.GetLuaString(L, 1));
		LuaScriptMgr.Push(L, o);
		return 1;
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
