/*
 * Exposes UnityEngine.AssetBundle to Lua under its Unity name with UnityEngine.Object as base. New
 * with no arguments calls the AssetBundle constructor directly, GetClassType pushes the type, and
 * __eq compares two bundles by Unity's equality.
 */
using System;
using LuaInterface;

public class AssetBundleWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreateAssetBundle),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__eq", Lua_Eq),
	};

	static LuaField[] fields = new LuaField[]
	{
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateAssetBundle(IntPtr L)
	{
		// An empty argument list is the only accepted form; it yields one pushed bundle, and every
		// other count raises a Lua error.
		if (LuaDLL.lua_gettop(L) == 0)
		{
			UnityEngine.AssetBundle obj = new UnityEngine.AssetBundle();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: AssetBundle.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(UnityEngine.AssetBundle));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.AssetBundle", typeof(UnityEngine.AssetBundle), regs, fields, typeof(UnityEngine.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		// The operands are read as Unity objects, so a non-Unity value compares as null. Unity's
		// == then treats a destroyed bundle as equal to null.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
