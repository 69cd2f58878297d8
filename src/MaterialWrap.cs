/*
 * Exposes UnityEngine.Material to Lua with Object as its base, adding GetFloat to read a named
 * float property. Construction from Lua is refused, and equality follows Unity's object
 * comparison.
 */
using System;
using LuaInterface;

public class MaterialWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("GetFloat", GetFloat),
		new LuaMethod("New", _CreateMaterial),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__eq", Lua_Eq),
	};

	static LuaField[] fields = new LuaField[]
	{
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateMaterial(IntPtr L)
	{
		LuaDLL.luaL_error(L, "Material class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(UnityEngine.Material));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.Material", typeof(UnityEngine.Material), regs, fields, typeof(UnityEngine.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetFloat(IntPtr L)
	{
		// Takes exactly two arguments: the material first, which Lua's colon call supplies, and
		// the property name second.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Material obj = LuaScriptMgr.GetUnityObject<UnityEngine.Material>(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// Unity does the lookup by name, and the float is pushed as the single result.
		float o = obj.GetFloat(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		// 'as' maps non-Unity values to null, and Unity's == counts destroyed objects as null, so
		// either of those compares equal to another null.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
