/*
 * Exposes GameDebug to Lua through LuaInterface: Register hands LuaScriptMgr.RegisterLib a method
 * table and a field-accessor table under the name "GameDebug". Each callback reads its arguments
 * from the Lua stack L and returns how many values it pushed back. The IsLog, IsLogWarning and
 * IsLogError accessors look up a GameDebug instance in stack slot 1 and call luaL_error when none
 * is found. Filter and IsDebug read and write static members instead. The three log functions pass
 * a message and a tag on to the matching GameDebug method.
 */
using System;
using LuaInterface;

public class GameDebugWrap
{
	/// <summary>
	/// "__eq" is the metamethod Lua calls for == between two wrapped values, so equality goes
	/// through Lua_Eq.
	/// </summary>
	public static LuaMethod[] regs =
	{
		new LuaMethod("Log", Log),
		new LuaMethod("LogWarning", LogWarning),
		new LuaMethod("LogError", LogError),
		new LuaMethod("New", _CreateGameDebug),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__eq", Lua_Eq),
	};

	/// <summary>
	/// Each entry pairs a Lua-visible name with its getter and setter; Filter and IsDebug act on
	/// statics and never read the object slot.
	/// </summary>
	static LuaField[] fields =
	{
		new LuaField("IsLog", get_IsLog, set_IsLog),
		new LuaField("IsLogWarning", get_IsLogWarning, set_IsLogWarning),
		new LuaField("IsLogError", get_IsLogError, set_IsLogError),
		new LuaField("Filter", get_Filter, set_Filter),
		new LuaField("IsDebug", get_IsDebug, set_IsDebug),
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateGameDebug(IntPtr L)
	{
		// Calling GameDebug.New from Lua ends in this error; no instance is ever created here.
		LuaDLL.luaL_error(L, "GameDebug class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Returns 1 because exactly one value, the Type, was pushed.
		LuaScriptMgr.Push(L, typeof(GameDebug));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		// MonoBehaviour is given as the base type for the registered GameDebug library.
		LuaScriptMgr.RegisterLib(L, "GameDebug", typeof(GameDebug), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsLog(IntPtr L)
	{
		// For an index access, slot 1 holds the value being indexed and slot 2 the member name.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GameDebug o = (GameDebug)obj;
		if (o == null)
		{
			// With no instance found, a table in slot 1 means the name was read through the class
			// table, not an instance, so the error text differs from the nil case.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsLog");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsLog on a nil value");
			}
		}
		// Returns 1 for the single boolean pushed.
		LuaScriptMgr.Push(L, o.IsLog);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsLogWarning(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GameDebug o = (GameDebug)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsLogWarning");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsLogWarning on a nil value");
			}
		}
		LuaScriptMgr.Push(L, o.IsLogWarning);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsLogError(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GameDebug o = (GameDebug)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsLogError");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsLogError on a nil value");
			}
		}
		LuaScriptMgr.Push(L, o.IsLogError);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Filter(IntPtr L)
	{
		// Works without an instance, so GameDebug.Filter can be read from the class table itself.
		LuaScriptMgr.Push(L, GameDebug.Filter);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsDebug(IntPtr L)
	{
		LuaScriptMgr.Push(L, GameDebug.IsDebug);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsLog(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GameDebug o = (GameDebug)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsLog");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsLog on a nil value");
			}
		}
		// In a setter, slot 1 is the object, slot 2 the name and slot 3 the new value, hence index
		// 3; nothing is pushed, so 0 is returned.
		o.IsLog = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsLogWarning(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GameDebug o = (GameDebug)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsLogWarning");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsLogWarning on a nil value");
			}
		}
		o.IsLogWarning = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsLogError(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GameDebug o = (GameDebug)obj;
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsLogError");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsLogError on a nil value");
			}
		}
		o.IsLogError = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Filter(IntPtr L)
	{
		// Static, so no object check is needed before reading the value from slot 3.
		GameDebug.Filter = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsDebug(IntPtr L)
	{
		GameDebug.IsDebug = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Log(IntPtr L)
	{
		// Checks that two arguments, the message and the tag, were passed before reading them.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The message may be any Lua value; only the tag is read as a string.
		object message = LuaScriptMgr.GetVarObject(L, 1);
		string filter = LuaScriptMgr.GetLuaString(L, 2);
		GameDebug.Log(message, filter);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LogWarning(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		object message = LuaScriptMgr.GetVarObject(L, 1);
		string filter = LuaScriptMgr.GetLuaString(L, 2);
		GameDebug.LogWarning(message, filter);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LogError(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		object message = LuaScriptMgr.GetVarObject(L, 1);
		string filter = LuaScriptMgr.GetLuaString(L, 2);
		GameDebug.LogError(message, filter);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The "as" cast turns any value that is not a UnityEngine.Object into null, so comparing
		// two such values, for example two plain strings, yields true; otherwise
		// UnityEngine.Object's own == operator decides.
		UnityEngine.Object obj1 = LuaScriptMgr.GetVarObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetVarObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
