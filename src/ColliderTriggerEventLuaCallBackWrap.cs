/*
 * Exposes ColliderTriggerEventLuaCallBack to Lua scripts through LuaInterface. Register installs
 * the method table and the field table under the class name, with MonoBehaviour as the base type.
 * Each field getter and setter reads the target instance from Lua stack index 1. Getters push one
 * value; setters take the new value from index 3 and push nothing. New always raises an error, and
 * __eq compares both operands as UnityEngine.Object.
 */
using System;
using LuaInterface;

public class ColliderTriggerEventLuaCallBackWrap
{
	/// <summary>
	/// Script-callable functions on the class table. The "__eq" entry makes Lua's == operator on
	/// two wrapped instances run Lua_Eq.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreateColliderTriggerEventLuaCallBack),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__eq", Lua_Eq),
	};

	/// <summary>
	/// Each entry binds a Lua-visible member name to a getter and setter pair. Reading or assigning
	/// that name from Lua calls the paired function with the instance at stack index 1.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("TriggerEnterCallback", get_TriggerEnterCallback, set_TriggerEnterCallback),
		new LuaField("TriggerExitCallback", get_TriggerExitCallback, set_TriggerExitCallback),
		new LuaField("TriggerStayCallback", get_TriggerStayCallback, set_TriggerStayCallback),
		new LuaField("TriggerController", get_TriggerController, set_TriggerController),
	};

	/// <summary>
	/// Always raises a Lua error, so scripts cannot create instances through New. The 0 return
	/// means no results are pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateColliderTriggerEventLuaCallBack(IntPtr L)
	{
		LuaDLL.luaL_error(L, "ColliderTriggerEventLuaCallBack class does not have a constructor function");
		return 0;
	}

	/// <summary>
	/// Pushes the C# Type object, giving Lua one result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(ColliderTriggerEventLuaCallBack));
		return 1;
	}

	/// <summary>
	/// Passing MonoBehaviour as the base type links this class to that registered parent.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "ColliderTriggerEventLuaCallBack", typeof(ColliderTriggerEventLuaCallBack), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TriggerEnterCallback(IntPtr L)
	{
		// Index 1 holds the instance being indexed. The explicit cast throws InvalidCastException
		// if the object there is some other C# type.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ColliderTriggerEventLuaCallBack obj = (ColliderTriggerEventLuaCallBack)o;

		// A null instance ends in a Lua error. The message depends on the Lua type at index 1: a
		// table there, such as the class table itself, is reported as an unknown member; anything
		// else is reported as indexing nil.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TriggerEnterCallback");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TriggerEnterCallback on a nil value");
			}
		}

		// One return value, the stored callback, is left on the stack.
		LuaScriptMgr.Push(L, obj.TriggerEnterCallback);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TriggerExitCallback(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ColliderTriggerEventLuaCallBack obj = (ColliderTriggerEventLuaCallBack)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TriggerExitCallback");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TriggerExitCallback on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.TriggerExitCallback);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TriggerStayCallback(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ColliderTriggerEventLuaCallBack obj = (ColliderTriggerEventLuaCallBack)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TriggerStayCallback");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TriggerStayCallback on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.TriggerStayCallback);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TriggerController(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ColliderTriggerEventLuaCallBack obj = (ColliderTriggerEventLuaCallBack)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TriggerController");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TriggerController on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.TriggerController);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TriggerEnterCallback(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ColliderTriggerEventLuaCallBack obj = (ColliderTriggerEventLuaCallBack)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TriggerEnterCallback");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TriggerEnterCallback on a nil value");
			}
		}

		// Index 3 holds the assigned value, so in obj.TriggerEnterCallback = f the function f is
		// read from there.
		obj.TriggerEnterCallback = LuaScriptMgr.GetLuaFunction(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TriggerExitCallback(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ColliderTriggerEventLuaCallBack obj = (ColliderTriggerEventLuaCallBack)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TriggerExitCallback");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TriggerExitCallback on a nil value");
			}
		}

		obj.TriggerExitCallback = LuaScriptMgr.GetLuaFunction(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TriggerStayCallback(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ColliderTriggerEventLuaCallBack obj = (ColliderTriggerEventLuaCallBack)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TriggerStayCallback");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TriggerStayCallback on a nil value");
			}
		}

		obj.TriggerStayCallback = LuaScriptMgr.GetLuaFunction(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TriggerController(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ColliderTriggerEventLuaCallBack obj = (ColliderTriggerEventLuaCallBack)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name TriggerController");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index TriggerController on a nil value");
			}
		}

		// The assigned Lua value is converted to a C# bool before storing.
		obj.TriggerController = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// With as, any argument that is not a UnityEngine.Object becomes null. Two such arguments
		// therefore compare equal.
		UnityEngine.Object obj1 = LuaScriptMgr.GetVarObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetVarObject(L, 2) as UnityEngine.Object;
		// This uses UnityEngine.Object's overloaded ==. Under Unity's rule, a destroyed object
		// compares equal to null.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
