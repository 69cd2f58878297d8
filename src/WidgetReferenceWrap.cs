/*
 * Exposes the WidgetReference MonoBehaviour to Lua scripts through LuaInterface. Register passes
 * two tables to LuaScriptMgr.RegisterLib: regs, which maps Lua method names to static callbacks,
 * and fields, which pairs each property name with a getter and a setter. Each callback reads its
 * arguments from the Lua stack of L, calls the matching WidgetReference member and pushes any
 * result. Its return value tells Lua how many results were pushed. Argument and lookup errors are
 * raised with luaL_error, which aborts the callback instead of returning to it.
 */
using LuaInterface;

public class WidgetReferenceWrap
{
	/// <summary>
	/// Lua-visible method table; "New" is bound to a callback that always raises an error, so
	/// scripts cannot construct instances, and "__eq" supplies the equality metamethod.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("GetGameObjectByName", GetGameObjectByName),
		new LuaMethod("GetGameObjectByIndex", GetGameObjectByIndex),
		new LuaMethod("GetComponentByIndex", GetComponentByIndex),
		new LuaMethod("GetComponentByName", GetComponentByName),
		new LuaMethod("GetChildReferenceByName", GetChildReferenceByName),
		new LuaMethod("GetChildReferenceByIndex", GetChildReferenceByIndex),
		new LuaMethod("DoFind", DoFind),
		new LuaMethod("Find", Find),
		new LuaMethod("GetGameObjListCount", GetGameObjListCount),
		new LuaMethod("GetCompListCount", GetCompListCount),
		new LuaMethod("GetReferenceListCount", GetReferenceListCount),
		new LuaMethod("New", _CreateWidgetReference),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__eq", Lua_Eq),
	};

	/// <summary>
	/// Property table: each entry names a WidgetReference member and the callbacks used when Lua
	/// reads or assigns it.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("gameObjList", get_gameObjList, set_gameObjList),
		new LuaField("cache", get_cache, set_cache),
		new LuaField("AssetPath", get_AssetPath, set_AssetPath),
	};

	/// <summary>
	/// Raises a Lua error on every call; the return statement only satisfies the compiler because
	/// luaL_error does not return normally.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateWidgetReference(System.IntPtr L)
	{
		LuaDLL.luaL_error(L, "WidgetReference class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		// Pushes the System.Type itself, so Lua code gets a type object rather than an instance.
		LuaScriptMgr.Push(L, typeof(WidgetReference));
		return 1;
	}

	public static void Register(System.IntPtr L)
	{
		// The last argument names MonoBehaviour as the base type registered for WidgetReference.
		LuaScriptMgr.RegisterLib(L, "WidgetReference", typeof(WidgetReference), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_gameObjList(System.IntPtr L)
	{
		// Stack slot 1 holds the indexed object; a failed lookup gives null, which the checks
		// below turn into a Lua error.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		WidgetReference v = (WidgetReference)o;
		if (v == null)
		{
			// Separates two failures: a Lua table that is not a WidgetReference gets "unknown
			// member", while nil or another value gets the nil-index message.
			LuaTypes t = LuaDLL.lua_type(L, 1);
			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name gameObjList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index gameObjList on a nil value");
			}
		}

		// Reached only with a non-null v, because luaL_error above leaves the function without
		// returning.
		LuaScriptMgr.PushObject(L, v.gameObjList);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_cache(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		WidgetReference v = (WidgetReference)o;
		if (v == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);
			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name cache");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index cache on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, v.cache);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AssetPath(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		WidgetReference v = (WidgetReference)o;
		// Same null handling as the other getters; only the member name in the messages differs.
		if (v == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);
			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AssetPath");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AssetPath on a nil value");
			}
		}

		LuaScriptMgr.Push(L, v.AssetPath);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_gameObjList(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		WidgetReference v = (WidgetReference)o;
		if (v == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);
			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name gameObjList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index gameObjList on a nil value");
			}
		}

		// Assignment arrives as (object, key, value), so the new value is read from slot 3 and
		// slot 2 holds the property name.
		v.gameObjList = LuaScriptMgr.GetNetObject<System.Collections.Generic.List<UnityEngine.GameObject>>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_cache(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		WidgetReference v = (WidgetReference)o;
		if (v == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);
			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name cache");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index cache on a nil value");
			}
		}

		// Replaces the whole list reference with the value in slot 3.
		v.cache = LuaScriptMgr.GetNetObject<System.Collections.Generic.List<Path2Component>>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AssetPath(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		WidgetReference v = (WidgetReference)o;
		if (v == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);
			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AssetPath");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AssetPath on a nil value");
			}
		}

		// Takes the string in slot 3 as the new asset path.
		v.AssetPath = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetGameObjectByName(System.IntPtr L)
	{
		// Two arguments are required: slot 1 is the WidgetReference, called with colon syntax, and
		// slot 2 is the name.
		LuaScriptMgr.CheckArgsCount(L, 2);
		WidgetReference obj = LuaScriptMgr.GetUnityObject<WidgetReference>(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		UnityEngine.GameObject o = obj.GetGameObjectByName(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetGameObjectByIndex(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WidgetReference obj = LuaScriptMgr.GetUnityObject<WidgetReference>(L, 1);
		// The Lua number is cast to int, which truncates toward zero, so 2.9 becomes index 2 and
		// -0.5 becomes 0.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		UnityEngine.GameObject o = obj.GetGameObjectByIndex(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetComponentByIndex(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WidgetReference obj = LuaScriptMgr.GetUnityObject<WidgetReference>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		UnityEngine.Component o = obj.GetComponentByIndex(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetComponentByName(System.IntPtr L)
	{
		// Needs three values: the object plus two strings passed in order to GetComponentByName.
		LuaScriptMgr.CheckArgsCount(L, 3);
		WidgetReference obj = LuaScriptMgr.GetUnityObject<WidgetReference>(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		UnityEngine.Component o = obj.GetComponentByName(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetChildReferenceByName(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WidgetReference obj = LuaScriptMgr.GetUnityObject<WidgetReference>(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		WidgetReference o = obj.GetChildReferenceByName(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetChildReferenceByIndex(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		WidgetReference obj = LuaScriptMgr.GetUnityObject<WidgetReference>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		WidgetReference o = obj.GetChildReferenceByIndex(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DoFind(System.IntPtr L)
	{
		// Five values: the object, then string, int, string and int taken from slots 2 to 5;
		// nothing is pushed back, so the call returns 0 results.
		LuaScriptMgr.CheckArgsCount(L, 5);
		WidgetReference obj = LuaScriptMgr.GetUnityObject<WidgetReference>(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		string arg2 = LuaScriptMgr.GetLuaString(L, 4);
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
		obj.DoFind(arg0, arg1, arg2, arg3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Find(System.IntPtr L)
	{
		// Find has several overloads, so the stack size and argument types choose which one is
		// called.
		int count = LuaDLL.lua_gettop(L);

		// With two values no types are checked; slot 2 is read as a string and a GameObject is
		// returned.
		if (count == 2)
		{
			WidgetReference obj = LuaScriptMgr.GetUnityObject<WidgetReference>(L, 1);
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			UnityEngine.GameObject o = obj.Find(arg0);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(WidgetReference), typeof(string), typeof(int)))
		{
			WidgetReference obj = LuaScriptMgr.GetUnityObject<WidgetReference>(L, 1);
			string arg0 = LuaScriptMgr.GetString(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			UnityEngine.GameObject o = obj.Find(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3 && LuaScriptMgr.CheckTypes(L, 1, typeof(WidgetReference), typeof(string), typeof(string)))
		{
			WidgetReference obj = LuaScriptMgr.GetUnityObject<WidgetReference>(L, 1);
			string arg0 = LuaScriptMgr.GetString(L, 2);
			string arg1 = LuaScriptMgr.GetString(L, 3);
			UnityEngine.Component o = obj.Find(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 4)
		{
			WidgetReference obj = LuaScriptMgr.GetUnityObject<WidgetReference>(L, 1);
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			string arg2 = LuaScriptMgr.GetLuaString(L, 4);
			UnityEngine.Component o = obj.Find(arg0, arg1, arg2);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		// Reached by any other argument count, or by three values whose types match neither form.
		LuaDLL.luaL_error(L, "invalid arguments to method: WidgetReference.Find");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetGameObjListCount(System.IntPtr L)
	{
		// Takes only the object itself; a call with any other number of values is rejected.
		LuaScriptMgr.CheckArgsCount(L, 1);
		WidgetReference obj = LuaScriptMgr.GetUnityObject<WidgetReference>(L, 1);
		int o = obj.GetGameObjListCount();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCompListCount(System.IntPtr L)
	{
		// Same single-argument form as GetGameObjListCount, returning the int from
		// GetCompListCount.
		LuaScriptMgr.CheckArgsCount(L, 1);
		WidgetReference obj = LuaScriptMgr.GetUnityObject<WidgetReference>(L, 1);
		int o = obj.GetCompListCount();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetReferenceListCount(System.IntPtr L)
	{
		// Same single-argument form again, here for the reference list count.
		LuaScriptMgr.CheckArgsCount(L, 1);
		WidgetReference obj = LuaScriptMgr.GetUnityObject<WidgetReference>(L, 1);
		int o = obj.GetReferenceListCount();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The "as" cast turns any value that is not a UnityEngine.Object into null.
		UnityEngine.Object obj1 = LuaScriptMgr.GetVarObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetVarObject(L, 2) as UnityEngine.Object;
		// Because both variables are typed UnityEngine.Object, Unity's overloaded == is used, so a
		// destroyed object compares equal to null, and two non-Unity values, both cast to null,
		// compare equal.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
