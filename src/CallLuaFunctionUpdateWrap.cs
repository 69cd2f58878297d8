/*
 * Gives Lua access to the CallLuaFunctionUpdate component through its updateCallBack field, which
 * stores a Lua function that can be read and replaced. Register publishes the tables under the
 * global name CallLuaFunctionUpdate, inheriting from MonoBehaviour. Calling New from Lua only
 * produces an error, so the component has to be created in C#. Both field callbacks first turn
 * slot 1 into the component and stop with a Lua error if it is missing.
 */
using LuaInterface;
using System;

public class CallLuaFunctionUpdateWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreateCallLuaFunctionUpdate),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__eq", Lua_Eq),
	};

	static LuaField[] fields = new LuaField[]
	{
		new LuaField("updateCallBack", get_updateCallBack, set_updateCallBack),
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateCallLuaFunctionUpdate(IntPtr L)
	{
		LuaDLL.luaL_error(L, "CallLuaFunctionUpdate class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(CallLuaFunctionUpdate));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "CallLuaFunctionUpdate", typeof(CallLuaFunctionUpdate), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_updateCallBack(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CallLuaFunctionUpdate obj = (CallLuaFunctionUpdate)o;

		// The error text depends on slot 1: a table gets an unknown-member message, any other
		// value the nil-index message. Because luaL_error does not return, obj is never
		// dereferenced while null.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name updateCallBack");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index updateCallBack on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.updateCallBack);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_updateCallBack(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CallLuaFunctionUpdate obj = (CallLuaFunctionUpdate)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name updateCallBack");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index updateCallBack on a nil value");
			}
		}

		// Assigns the Lua function found in slot 3, leaving slot 2 unread.
		obj.updateCallBack = LuaScriptMgr.GetLuaFunction(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		// Exactly two operands are required. The comparison result is returned to Lua as one
		// boolean.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object obj = LuaScriptMgr.GetVarObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetVarObject(L, 2) as UnityEngine.Object;
		bool o = obj == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
