/*
 * Lets Lua scripts queue requests through LuaHttpMediator's static methods. Each wrapper reads a
 * string, a callback and any extra arguments off the Lua stack and forwards them as they are. The
 * type is registered with MonoBehaviour as its base, cannot be constructed from Lua, and supplies
 * Unity-object equality.
 */
using System;
using LuaInterface;

public class LuaHttpMediatorWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("AddRequest", AddRequest),
		new LuaMethod("AddTexture2DRequest", AddTexture2DRequest),
		new LuaMethod("AddFormRequest", AddFormRequest),
		new LuaMethod("New", _CreateLuaHttpMediator),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__eq", Lua_Eq),
	};

	static LuaField[] fields = new LuaField[]
	{
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateLuaHttpMediator(IntPtr L)
	{
		LuaDLL.luaL_error(L, "LuaHttpMediator class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(LuaHttpMediator));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "LuaHttpMediator", typeof(LuaHttpMediator), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddRequest(IntPtr L)
	{
		// count is the total number of arguments. Everything after the callback is gathered as
		// extra parameters, so a call with five arguments forwards the three values at positions 3
		// to 5.
		int count = LuaDLL.lua_gettop(L);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		object[] objs2 = LuaScriptMgr.GetParamsObject(L, 3, count - 2);
		LuaHttpMediator.AddRequest(arg0, arg1, objs2);
		// Nothing is pushed, so the Lua call yields no results.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddTexture2DRequest(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		object[] objs2 = LuaScriptMgr.GetParamsObject(L, 3, count - 2);
		LuaHttpMediator.AddTexture2DRequest(arg0, arg1, objs2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddFormRequest(IntPtr L)
	{
		// Same shape as AddRequest with a table inserted at position 2, so the extras start at 4
		// and number count - 3; with four arguments, one extra value is forwarded.
		int count = LuaDLL.lua_gettop(L);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 2);
		LuaFunction arg2 = LuaScriptMgr.GetLuaFunction(L, 3);
		object[] objs3 = LuaScriptMgr.GetParamsObject(L, 4, count - 3);
		LuaHttpMediator.AddFormRequest(arg0, arg1, arg2, objs3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		// Two operands are required. Values that are not Unity objects become null through 'as',
		// and Unity's == also treats destroyed objects as null.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
