/*
 * Binds iTweenOnCompleteLuaCallBack to Lua with one read-write field, OnCompleteLuaCallBack, that
 * holds a Lua function on the component. New raises a Lua error, so instances come from C#. The
 * getter and setter both take the component from slot 1; the setter reads the new function from
 * slot 3.
 */
using System;
using LuaInterface;

public class iTweenOnCompleteLuaCallBackWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreateiTweenOnCompleteLuaCallBack),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__eq", Lua_Eq),
	};

	static LuaField[] fields = new LuaField[]
	{
		new LuaField("OnCompleteLuaCallBack", get_OnCompleteLuaCallBack, set_OnCompleteLuaCallBack),
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateiTweenOnCompleteLuaCallBack(IntPtr L)
	{
		LuaDLL.luaL_error(L, "iTweenOnCompleteLuaCallBack class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(iTweenOnCompleteLuaCallBack));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "iTweenOnCompleteLuaCallBack", typeof(iTweenOnCompleteLuaCallBack), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OnCompleteLuaCallBack(IntPtr L)
	{
		// The direct cast throws InvalidCastException for a pushed object of another type; only a
		// null result reaches the check, and luaL_error does not return, so the field is never
		// read on null.
		iTweenOnCompleteLuaCallBack obj = (iTweenOnCompleteLuaCallBack)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaDLL.luaL_error(L, "attempt to index OnCompleteLuaCallBack on a nil value");
		}

		LuaScriptMgr.Push(L, obj.OnCompleteLuaCallBack);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OnCompleteLuaCallBack(IntPtr L)
	{
		iTweenOnCompleteLuaCallBack obj = (iTweenOnCompleteLuaCallBack)LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaDLL.luaL_error(L, "attempt to index OnCompleteLuaCallBack on a nil value");
		}

		// The new Lua function replaces any previous one on the component; nothing is pushed back,
		// so the setter returns 0.
		obj.OnCompleteLuaCallBack = LuaScriptMgr.GetLuaFunction(L, 3);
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
