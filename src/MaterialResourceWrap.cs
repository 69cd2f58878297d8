/*
 * Exposes the MaterialResource component to Lua through LuaInterface. Register passes the method
 * and field tables to LuaScriptMgr.RegisterLib under the name "MaterialResource", with
 * MonoBehaviour as the base type. Each callback reads its arguments from the Lua stack, works on
 * the C# object, pushes any result and returns how many values it pushed. Lua cannot construct the
 * type, so scripts reach it through Instance or an existing reference.
 */
using System;
using LuaInterface;

public class MaterialResourceWrap
{
	/// <summary>
	/// Maps each Lua name to its callback; the "__eq" entry makes Lua's == operator on these
	/// objects go through Lua_Eq.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("GetMaterialBullet", GetMaterialBullet),
		new LuaMethod("New", _CreateMaterialResource),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__eq", Lua_Eq)
	};

	private static LuaField[] fields = new LuaField[]
	{
		new LuaField("BulletMaterialList", get_BulletMaterialList, set_BulletMaterialList),
		new LuaField("Instance", get_Instance, null)
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateMaterialResource(IntPtr L)
	{
		// Raises a Lua error, so calling New from a script fails instead of creating an object.
		LuaDLL.luaL_error(L, "MaterialResource class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(MaterialResource));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "MaterialResource", typeof(MaterialResource), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_BulletMaterialList(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		MaterialResource materialResource = (MaterialResource)luaObject;

		// Slot 1 holds the object being indexed; the error text tells a table with no such member
		// apart from a nil value.
		if (materialResource == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);

			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BulletMaterialList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BulletMaterialList on a nil value");
			}
		}

		LuaScriptMgr.PushArray(L, materialResource.BulletMaterialList);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Instance(IntPtr L)
	{
		LuaScriptMgr.Push(L, (UnityEngine.Object)MaterialResource.Instance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_BulletMaterialList(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		MaterialResource materialResource = (MaterialResource)luaObject;

		if (materialResource == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);

			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name BulletMaterialList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index BulletMaterialList on a nil value");
			}
		}

		// A field assignment arrives as object, key, value, so the new array is in slot 3.
		materialResource.BulletMaterialList = LuaScriptMgr.GetNetObject<UnityEngine.Material[]>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetMaterialBullet(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		MaterialResource obj = LuaScriptMgr.GetUnityObject<MaterialResource>(L, 1);
		// GetNumber yields a double that the cast truncates toward zero, so 2.7 becomes 2.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		UnityEngine.Material o = obj.GetMaterialBullet(arg0, arg1);
		LuaScriptMgr.Push(L, (UnityEngine.Object)o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object obj1 = LuaScriptMgr.GetVarObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetVarObject(L, 2) as UnityEngine.Object;
		// This uses UnityEngine.Object's overloaded ==, under which a destroyed object also equals
		// null.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
