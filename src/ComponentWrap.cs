/*
 * Exposes Component to Lua with gameObject and transform as read-only fields, an equality
 * metamethod and a New entry that always errors. Object is passed as the base type.
 */
using System;
using LuaInterface;

public class ComponentWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreateComponent),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__eq", Lua_Eq),
	};

	/// <summary>
	/// Each field pairs a getter with a null setter, so these properties have no write path from
	/// Lua through this table.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("gameObject", get_gameObject, null),
		new LuaField("transform", get_transform, null),
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateComponent(IntPtr L)
	{
		LuaDLL.luaL_error(L, "Component class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(UnityEngine.Component));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.Component", typeof(UnityEngine.Component), regs, fields, typeof(UnityEngine.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_gameObject(IntPtr L)
	{
		// The receiver is read from stack slot 1. A nil, or any value that isn't a Component,
		// becomes null here and triggers a Lua error naming the field.
		UnityEngine.Component obj = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Component;
		if (obj == null) LuaDLL.luaL_error(L, "attempt to index gameObject on a nil value");
		LuaScriptMgr.Push(L, obj.gameObject);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_transform(IntPtr L)
	{
		// This is the same receiver check as in get_gameObject, here for the transform property.
		UnityEngine.Component obj = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Component;
		if (obj == null) LuaDLL.luaL_error(L, "attempt to index transform on a nil value");
		LuaScriptMgr.Push(L, obj.transform);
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
