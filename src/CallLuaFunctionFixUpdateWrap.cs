/*
 * Exposes the CallLuaFunctionFixUpdate component to Lua, with one read-write field,
 * fixupdateCallBack, that holds a Lua function. Register installs the method and field tables
 * under the global name CallLuaFunctionFixUpdate with MonoBehaviour as the base. New only raises
 * an error, so instances must come from the C# side. The getter and setter both resolve slot 1 to
 * the component and raise a Lua error when that fails, before touching the field.
 */
using LuaInterface;
using System;

public class CallLuaFunctionFixUpdateWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreateCallLuaFunctionFixUpdate),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__eq", Lua_Eq),
	};

	static LuaField[] fields = new LuaField[]
	{
		new LuaField("fixupdateCallBack", get_fixupdateCallBack, set_fixupdateCallBack),
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateCallLuaFunctionFixUpdate(IntPtr L)
	{
		LuaDLL.luaL_error(L, "CallLuaFunctionFixUpdate class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(CallLuaFunctionFixUpdate));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "CallLuaFunctionFixUpdate", typeof(CallLuaFunctionFixUpdate), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_fixupdateCallBack(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CallLuaFunctionFixUpdate obj = (CallLuaFunctionFixUpdate)o;

		// A table in slot 1 means the field was looked up on the class table rather than on an
		// instance. Anything else is reported as indexing nil. luaL_error raises the error instead
		// of returning, so the push below is not reached with a null obj.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name fixupdateCallBack");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index fixupdateCallBack on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.fixupdateCallBack);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_fixupdateCallBack(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CallLuaFunctionFixUpdate obj = (CallLuaFunctionFixUpdate)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name fixupdateCallBack");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index fixupdateCallBack on a nil value");
			}
		}

		// The new value is read from slot 3, past the object in slot 1. Slot 2 is not read.
		obj.fixupdateCallBack = LuaScriptMgr.GetLuaFunction(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Values that are not UnityEngine.Object become null through the as cast before Unity's
		// equality operator compares them.
		UnityEngine.Object obj = LuaScriptMgr.GetVarObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetVarObject(L, 2) as UnityEngine.Object;
		bool o = obj == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
