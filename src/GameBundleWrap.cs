/*
 * Exposes GameBundle to Lua: Register hands the regs method table and the fields property table to
 * LuaScriptMgr.RegisterLib under the global name "GameBundle". Lua calls New, UnLoad and
 * GetClassType through regs, and reading or assigning one of the eight fields routes to the
 * matching get_ or set_ callback. Every callback receives the Lua state L, reads its arguments
 * from the Lua stack by 1-based slot, and returns how many results it pushed back. All field
 * callbacks take the target object from slot 1 and raise a Lua error when that slot yields no
 * GameBundle.
 */
using System;
using LuaInterface;

public class GameBundleWrap
{
	/// <summary>
	/// Maps Lua-visible method names to callbacks; the name Lua uses can differ from the C# one, as
	/// "New" calls _CreateGameBundle.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("UnLoad", UnLoad),
		new LuaMethod("New", _CreateGameBundle),
		new LuaMethod("GetClassType", GetClassType),
	};

	/// <summary>
	/// Each entry pairs a Lua field name with its getter and setter, so every field listed here is
	/// both readable and assignable from Lua.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("isUnLoad", get_isUnLoad, set_isUnLoad),
		new LuaField("bundle", get_bundle, set_bundle),
		new LuaField("instantiate", get_instantiate, set_instantiate),
		new LuaField("type", get_type, set_type),
		new LuaField("path", get_path, set_path),
		new LuaField("belong", get_belong, set_belong),
		new LuaField("bundleName", get_bundleName, set_bundleName),
		new LuaField("panelName", get_panelName, set_panelName),
	};

	/// <summary>
	/// The attribute marks the static method as a callback that native Lua code may invoke, which
	/// Mono needs under ahead-of-time compilation.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateGameBundle(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Only a call with no arguments constructs an object; GameBundle.New(x) with any argument
		// goes to the error branch instead of ignoring the extra value.
		if (count == 0)
		{
			GameBundle obj = new GameBundle();
			LuaScriptMgr.PushObject(L, obj);
			// Returns one result, the new object just pushed on the stack.
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: GameBundle.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the System.Type itself rather than an instance, so Lua can hand the type on to
		// other bridged calls.
		LuaScriptMgr.Push(L, typeof(GameBundle));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		// Must run on a Lua state before any script there uses GameBundle; typeof(object) is
		// passed as the base type.
		LuaScriptMgr.RegisterLib(L, "GameBundle", typeof(GameBundle), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isUnLoad(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GameBundle v = (GameBundle)obj;

		// A null here means slot 1 held no GameBundle. The two messages separate the cases: a Lua
		// table lacking the member reads as "unknown member name", anything else as indexing a nil
		// value.
		if (v == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isUnLoad");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isUnLoad on a nil value");
			}
		}
		// Pushes the current value and returns 1 so Lua receives exactly one result.
		LuaScriptMgr.Push(L, v.isUnLoad);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_bundle(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GameBundle v = (GameBundle)obj;

		if (v == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name bundle");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index bundle on a nil value");
			}
		}
		// Like the other getters, the value goes back as a single result; bundle is a Unity
		// AssetBundle reference, as its setter shows.
		LuaScriptMgr.Push(L, v.bundle);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_instantiate(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GameBundle v = (GameBundle)obj;

		if (v == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name instantiate");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index instantiate on a nil value");
			}
		}
		LuaScriptMgr.Push(L, v.instantiate);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_type(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GameBundle v = (GameBundle)obj;

		if (v == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name type");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index type on a nil value");
			}
		}
		LuaScriptMgr.Push(L, v.type);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_path(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GameBundle v = (GameBundle)obj;

		if (v == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name path");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index path on a nil value");
			}
		}
		LuaScriptMgr.Push(L, v.path);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_belong(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GameBundle v = (GameBundle)obj;

		if (v == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name belong");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index belong on a nil value");
			}
		}
		LuaScriptMgr.Push(L, v.belong);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_bundleName(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GameBundle v = (GameBundle)obj;

		if (v == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name bundleName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index bundleName on a nil value");
			}
		}
		LuaScriptMgr.Push(L, v.bundleName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_panelName(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GameBundle v = (GameBundle)obj;

		if (v == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name panelName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index panelName on a nil value");
			}
		}
		LuaScriptMgr.Push(L, v.panelName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isUnLoad(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GameBundle v = (GameBundle)obj;

		if (v == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isUnLoad");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isUnLoad on a nil value");
			}
		}
		// Setters take the assigned value from slot 3; slot 1 is the object and slot 2 is not
		// read. Returning 0 pushes nothing back to Lua.
		v.isUnLoad = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_bundle(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GameBundle v = (GameBundle)obj;

		if (v == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name bundle");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index bundle on a nil value");
			}
		}
		// Read as a Unity AssetBundle from slot 3, unlike the string fields below, which use
		// GetString.
		v.bundle = LuaScriptMgr.GetUnityObject<UnityEngine.AssetBundle>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_instantiate(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GameBundle v = (GameBundle)obj;

		if (v == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name instantiate");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index instantiate on a nil value");
			}
		}
		// Read as a Unity GameObject from slot 3.
		v.instantiate = LuaScriptMgr.GetUnityObject<UnityEngine.GameObject>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_type(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GameBundle v = (GameBundle)obj;

		if (v == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name type");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index type on a nil value");
			}
		}
		// The string fields type, path, belong, bundleName and panelName all take their new value
		// through GetString on slot 3.
		v.type = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_path(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GameBundle v = (GameBundle)obj;

		if (v == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name path");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index path on a nil value");
			}
		}
		v.path = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_belong(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GameBundle v = (GameBundle)obj;

		if (v == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name belong");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index belong on a nil value");
			}
		}
		v.belong = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_bundleName(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GameBundle v = (GameBundle)obj;

		if (v == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name bundleName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index bundleName on a nil value");
			}
		}
		v.bundleName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_panelName(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		GameBundle v = (GameBundle)obj;

		if (v == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name panelName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index panelName on a nil value");
			}
		}
		v.panelName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnLoad(IntPtr L)
	{
		// Exactly two stack values are required: the GameBundle in slot 1 and the boolean argument
		// in slot 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameBundle obj = LuaScriptMgr.GetNetObject<GameBundle>(L, 1);
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		bool o = obj.UnLoad(arg0);
		// The boolean returned by GameBundle.UnLoad becomes the single Lua return value.
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
