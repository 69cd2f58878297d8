/*
 * Binds iTween to Lua with two static calls, Hash and MoveTo, besides GetClassType and __eq; New
 * raises a Lua error. Hash builds a Hashtable from Lua arguments, and MoveTo takes a GameObject
 * and such a table.
 */
using System;
using LuaInterface;

public class iTweenWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreateiTween),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("Hash", Hash),
		new LuaMethod("MoveTo", MoveTo),
		new LuaMethod("__eq", Lua_Eq),
	};

	static LuaField[] fields = new LuaField[]
	{
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateiTween(IntPtr L)
	{
		LuaDLL.luaL_error(L, "iTween class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(iTween));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "iTween", typeof(iTween), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Hash(IntPtr L)
	{
		// Every stack value from slot 1 to the top goes into one object array in order, so
		// Hash("x", 3, "time", 1) passes a four-element array to iTween.Hash.
		int count = LuaDLL.lua_gettop(L);
		object[] objs0 = LuaScriptMgr.GetParamsObject(L, 1, count);
		System.Collections.Hashtable o = iTween.Hash(objs0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MoveTo(IntPtr L)
	{
		// Exactly two values are required, the GameObject to move and a Hashtable such as the one
		// Hash pushed; nothing is returned to Lua.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = LuaScriptMgr.GetUnityObject<UnityEngine.GameObject>(L, 1);
		System.Collections.Hashtable arg1 = LuaScriptMgr.GetNetObject<System.Collections.Hashtable>(L, 2);
		iTween.MoveTo(arg0, arg1);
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
