/*
 * Binds the TargetContainer MonoBehaviour to Lua: three instance methods, an equality metamethod
 * and six member fields, each with a getter and a setter. Lua scripts cannot create instances,
 * because New always raises an error, so they work on containers obtained elsewhere. Every getter
 * and setter first resolves the object in stack slot 1. When that fails, it reports an error whose
 * wording depends on whether slot 1 held a Lua table or something else, such as nil. Instance
 * methods take the container in slot 1 with their arguments after it, so each argument count
 * includes the container.
 */
using System;
using LuaInterface;
using UnityEngine;

public class TargetContainerWrap
{
	/// <summary>
	/// __eq is the Lua equality metamethod, so == between two wrapped containers in a script is
	/// routed to Lua_Eq.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("Init3DModeTarget", Init3DModeTarget),
		new LuaMethod("OnShowPresent", OnShowPresent),
		new LuaMethod("ChangeAnimationSpeed", ChangeAnimationSpeed),
		new LuaMethod("New", _CreateTargetContainer),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__eq", Lua_Eq),
	};


	/// <summary>
	/// Each field has both a getter and a setter, so all six members are readable and writable from
	/// Lua.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("targetKind", get_targetKind, set_targetKind),
		new LuaField("targetID", get_targetID, set_targetID),
		new LuaField("gameTarget", get_gameTarget, set_gameTarget),
		new LuaField("targetActive", get_targetActive, set_targetActive),
		new LuaField("bulletCollider", get_bulletCollider, set_bulletCollider),
		new LuaField("ani", get_ani, set_ani),
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateTargetContainer(IntPtr L)
	{
		LuaDLL.luaL_error(L, "TargetContainer class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
		LuaScriptMgr.Push(L, typeof(TargetContainer));
		return 1;
    }

	public static void Register(IntPtr L)
	{
        // Registers under the plain global name TargetContainer, passing MonoBehaviour as the
        // final type argument alongside the method and field tables.
        LuaScriptMgr.RegisterLib(L, "TargetContainer", typeof(TargetContainer), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_targetKind(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TargetContainer obj = (TargetContainer)o;

		// A null here means slot 1 did not resolve to a TargetContainer; a table gets the
		// unknown-member message and anything else gets the nil-index message. luaL_error raises a
		// Lua error rather than returning normally, which keeps the push below from running on a
		// null object.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name targetKind");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index targetKind on a nil value");
			}
		}

		// Reached only with a resolved container; the current field value is pushed as the single
		// result.
		LuaScriptMgr.Push(L, obj.targetKind);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_targetID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TargetContainer obj = (TargetContainer)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name targetID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index targetID on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.targetID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_gameTarget(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TargetContainer obj = (TargetContainer)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name gameTarget");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index gameTarget on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.gameTarget);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_targetActive(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TargetContainer obj = (TargetContainer)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name targetActive");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index targetActive on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.targetActive);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_bulletCollider(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TargetContainer obj = (TargetContainer)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name bulletCollider");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index bulletCollider on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.bulletCollider);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ani(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TargetContainer obj = (TargetContainer)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ani");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ani on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ani);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_targetKind(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TargetContainer obj = (TargetContainer)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name targetKind");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index targetKind on a nil value");
			}
		}

		// Slot 1 is the object and slot 2 the member name, so the assigned value sits in slot 3.
		// The int cast drops any fraction, so 7.8 is stored as 7.
		obj.targetKind = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_targetID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TargetContainer obj = (TargetContainer)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name targetID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index targetID on a nil value");
			}
		}

		obj.targetID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_gameTarget(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TargetContainer obj = (TargetContainer)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name gameTarget");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index gameTarget on a nil value");
			}
		}

		obj.gameTarget = LuaScriptMgr.GetUnityObject<GameObject>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_targetActive(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TargetContainer obj = (TargetContainer)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name targetActive");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index targetActive on a nil value");
			}
		}

		obj.targetActive = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_bulletCollider(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TargetContainer obj = (TargetContainer)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name bulletCollider");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index bulletCollider on a nil value");
			}
		}

		obj.bulletCollider = LuaScriptMgr.GetUnityObject<GameObject>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ani(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		TargetContainer obj = (TargetContainer)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ani");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ani on a nil value");
			}
		}

		// The assigned value is read as an Animation component with GetUnityObject, the same way
		// the two GameObject members are read.
		obj.ani = LuaScriptMgr.GetUnityObject<Animation>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Init3DModeTarget(IntPtr L)
	{
		// Five slots: the container plus four arguments, as a colon call such as
		// c:Init3DModeTarget(a, b, x, d) lays them out. The fourth slot is narrowed to float, and
		// the other three arguments are truncated to int.
		LuaScriptMgr.CheckArgsCount(L, 5);
		TargetContainer obj = LuaScriptMgr.GetUnityObject<TargetContainer>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 4);
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
		obj.Init3DModeTarget(arg0, arg1, arg2, arg3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnShowPresent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		TargetContainer obj = LuaScriptMgr.GetUnityObject<TargetContainer>(L, 1);
		// The first argument arrives as a Lua number and is truncated to ulong; the second is read
		// as a Vector3.
		ulong arg0 = (ulong)LuaScriptMgr.GetNumber(L, 2);
		UnityEngine.Vector3 arg1 = LuaScriptMgr.GetVector3(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
		obj.OnShowPresent(arg0, arg1, arg2, arg3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ChangeAnimationSpeed(IntPtr L)
	{
		// Three slots: the container, a string passed through unchanged and a value narrowed to
		// float.
		LuaScriptMgr.CheckArgsCount(L, 3);
		TargetContainer obj = LuaScriptMgr.GetUnityObject<TargetContainer>(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		float arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		obj.ChangeAnimationSpeed(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Lua_Eq(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        // Any value that is not a UnityEngine.Object becomes null under the as cast, so two such
        // values compare equal. The comparison uses UnityEngine.Object's == operator, which also
        // treats a destroyed object as equal to null.
        UnityEngine.Object arg0 = LuaScriptMgr.GetVarObject(L, 1) as UnityEngine.Object;
        UnityEngine.Object arg1 = LuaScriptMgr.GetVarObject(L, 2) as UnityEngine.Object;
        bool o = arg0 == arg1;
        LuaScriptMgr.Push(L, o);
        return 1;
    }
}
