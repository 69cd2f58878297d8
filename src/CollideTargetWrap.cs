/*
 * Exposes CollideTarget to Lua under that name, inheriting from the MonoBehaviour binding. It has
 * a constructor stub that only raises an error, a type query, Unity-aware equality, and a get/set
 * pair for targetContainer whose object sits at stack slot 1.
 */
using System;
using LuaInterface;

public class CollideTargetWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreateCollideTarget),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__eq", Lua_Eq),
	};

	static LuaField[] fields = new LuaField[]
	{
		new LuaField("targetContainer", get_targetContainer, set_targetContainer),
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateCollideTarget(IntPtr L)
	{
		LuaDLL.luaL_error(L, "CollideTarget class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(CollideTarget));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "CollideTarget", typeof(CollideTarget), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_targetContainer(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CollideTarget obj = (CollideTarget)o;

		// If slot 1 holds no CollideTarget, the error text tells a plain table apart from nil;
		// luaL_error does not return, so the push below is skipped.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name targetContainer");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index targetContainer on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.targetContainer);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_targetContainer(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CollideTarget obj = (CollideTarget)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name targetContainer");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index targetContainer on a nil value");
			}
		}

		// The value sits at slot 3 and is fetched as a Unity object of type TargetContainer.
		obj.targetContainer = LuaScriptMgr.GetUnityObject<TargetContainer>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object obj1 = LuaScriptMgr.GetVarObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetVarObject(L, 2) as UnityEngine.Object;
		// Unity's == is used here, so a destroyed object compares equal to nil.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
