/*
 * Exposes the MaterialResourceManager component to Lua, with MonoBehaviour as the base type. Its
 * only property is ResourceMaterialList, a Material array that is read and replaced whole. Apart
 * from New, which always raises an error, the only callables are GetClassType and __eq.
 */
using System;
using LuaInterface;

public class MaterialResourceManagerWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreateMaterialResourceManager),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__eq", Lua_Eq),
	};

	static LuaField[] fields = new LuaField[]
	{
		new LuaField("ResourceMaterialList", get_ResourceMaterialList, set_ResourceMaterialList),
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateMaterialResourceManager(IntPtr L)
	{
		LuaDLL.luaL_error(L, "MaterialResourceManager class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(MaterialResourceManager));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "MaterialResourceManager", typeof(MaterialResourceManager), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ResourceMaterialList(IntPtr L)
	{
		// Slot 1 must hold the component; a null result raises a Lua error whose wording depends
		// on whether slot 1 was a table.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MaterialResourceManager obj = (MaterialResourceManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ResourceMaterialList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ResourceMaterialList on a nil value");
			}
		}

		// PushArray sends the Material array to Lua as the single return value.
		LuaScriptMgr.PushArray(L, obj.ResourceMaterialList);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ResourceMaterialList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MaterialResourceManager obj = (MaterialResourceManager)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ResourceMaterialList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ResourceMaterialList on a nil value");
			}
		}

		// The whole array is replaced with the one read from slot 3; slot 2 is skipped.
		obj.ResourceMaterialList = LuaScriptMgr.GetNetObject<UnityEngine.Material[]>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object arg0 = LuaScriptMgr.GetVarObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetVarObject(L, 2) as UnityEngine.Object;
		// Unity's overloaded == makes a destroyed component equal to null, and arguments that are
		// not UnityEngine.Object both become null and compare true.
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
