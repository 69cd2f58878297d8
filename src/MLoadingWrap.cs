/*
 * Exposes the MLoading component to Lua under the name MLoading, with MonoBehaviour as the base
 * type. It offers three properties, GameObjects, duration and mode, each with a getter and a
 * setter, plus a Load method and an __eq metamethod. Accessors take the component from stack slot
 * 1 and raise a Lua error when it is missing; setters read the new value from slot 3. New always
 * raises an error, so Lua cannot create the component through this table.
 */
using System;
using LuaInterface;

public class MLoadingWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("Load", Load),
		new LuaMethod("New", _CreateMLoading),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__eq", Lua_Eq),
	};

	static LuaField[] fields = new LuaField[]
	{
		new LuaField("GameObjects", get_GameObjects, set_GameObjects),
		new LuaField("duration", get_duration, set_duration),
		new LuaField("mode", get_mode, set_mode),
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateMLoading(IntPtr L)
	{
		LuaDLL.luaL_error(L, "MLoading class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(MLoading));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "MLoading", typeof(MLoading), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GameObjects(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MLoading obj = (MLoading)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// The error wording depends on whether slot 1 is a table without this member or some
			// other value, such as nil.
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name GameObjects");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index GameObjects on a nil value");
			}
		}

		// The array goes through PushArray rather than Push, and Lua receives the GameObject array
		// as the single return value.
		LuaScriptMgr.PushArray(L, obj.GameObjects);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_duration(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MLoading obj = (MLoading)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name duration");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index duration on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.duration);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mode(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MLoading obj = (MLoading)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mode");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mode on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.mode);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_GameObjects(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MLoading obj = (MLoading)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name GameObjects");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index GameObjects on a nil value");
			}
		}

		// The replacement array is taken whole from slot 3 as a .NET GameObject[].
		obj.GameObjects = LuaScriptMgr.GetNetObject<UnityEngine.GameObject[]>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_duration(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MLoading obj = (MLoading)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name duration");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index duration on a nil value");
			}
		}

		// The Lua double is narrowed to float, so 1.5 is kept exactly while 0.1 becomes the
		// nearest float.
		obj.duration = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_mode(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		MLoading obj = (MLoading)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mode");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mode on a nil value");
			}
		}

		// mode is read with GetNetObject as an MLoading.Mode value, unlike duration, which goes
		// through GetNumber.
		obj.mode = LuaScriptMgr.GetNetObject<MLoading.Mode>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Load(IntPtr L)
	{
		// Load takes no arguments, so the only stack value checked for is the component in slot 1.
		LuaScriptMgr.CheckArgsCount(L, 1);
		MLoading obj = LuaScriptMgr.GetUnityObject<MLoading>(L, 1);
		obj.Load();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object arg0 = LuaScriptMgr.GetVarObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetVarObject(L, 2) as UnityEngine.Object;
		// Unity's overloaded == treats a destroyed component as equal to null. Arguments that are
		// not UnityEngine.Object become null through the as casts, so two of them compare true.
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
