/*
 * Exposes CoinZhuGroup to Lua. Register installs the regs callbacks and the coinZhuUnUseList
 * accessor pair under the name CoinZhuGroup, inheriting from the MJUIWidget binding. Each callback
 * reads its arguments from the Lua stack with the object itself at slot 1, forwards them to the C#
 * instance, and returns how many values it pushed back.
 */
using System;
using LuaInterface;
using System.Collections.Generic;

public class CoinZhuGroupWrap
{
	/// <summary>
	/// Maps each Lua-visible name to its callback; New points at a stub that only raises an error,
	/// so Lua scripts cannot construct this component.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("OnStart", OnStart),
		new LuaMethod("ShowCoinZhu", ShowCoinZhu),
		new LuaMethod("UnUseFishCoinZhu", UnUseFishCoinZhu),
		new LuaMethod("ClearCoinZhu", ClearCoinZhu),
		new LuaMethod("New", _CreateCoinZhuGroup),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__eq", Lua_Eq),
	};

	static LuaField[] fields = new LuaField[]
	{
		new LuaField("coinZhuUnUseList", get_coinZhuUnUseList, set_coinZhuUnUseList),
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateCoinZhuGroup(IntPtr L)
	{
		LuaDLL.luaL_error(L, "CoinZhuGroup class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(CoinZhuGroup));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "CoinZhuGroup", typeof(CoinZhuGroup), regs, fields, typeof(MJUIWidget));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_coinZhuUnUseList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CoinZhuGroup obj = (CoinZhuGroup)o;

		// A null target raises one of two Lua errors: a table at slot 1 reports an unknown member,
		// anything else reports a nil receiver. luaL_error does not return, so obj is never
		// dereferenced after this.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name coinZhuUnUseList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index coinZhuUnUseList on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.coinZhuUnUseList);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_coinZhuUnUseList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CoinZhuGroup obj = (CoinZhuGroup)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name coinZhuUnUseList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index coinZhuUnUseList on a nil value");
			}
		}

		// The new value is read from stack slot 3, not slot 2.
		obj.coinZhuUnUseList = LuaScriptMgr.GetNetObject<List<CoinZhu>>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnStart(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CoinZhuGroup obj = LuaScriptMgr.GetUnityObject<CoinZhuGroup>(L, 1);
		obj.OnStart();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowCoinZhu(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		CoinZhuGroup obj = LuaScriptMgr.GetUnityObject<CoinZhuGroup>(L, 1);
		// Lua numbers arrive as doubles, and the casts truncate toward zero, so 12.7 becomes 12
		// for both arguments.
		ulong arg0 = (ulong)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.ShowCoinZhu(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnUseFishCoinZhu(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		CoinZhuGroup obj = LuaScriptMgr.GetUnityObject<CoinZhuGroup>(L, 1);
		CoinZhu arg0 = LuaScriptMgr.GetUnityObject<CoinZhu>(L, 2);
		obj.UnUseFishCoinZhu(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearCoinZhu(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		CoinZhuGroup obj = LuaScriptMgr.GetUnityObject<CoinZhuGroup>(L, 1);
		obj.ClearCoinZhu();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Both operands are compared as UnityEngine.Object through Unity's overloaded ==, so a
		// destroyed component equals nil; any non-Unity value becomes null after the as cast.
		UnityEngine.Object obj1 = LuaScriptMgr.GetVarObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetVarObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
