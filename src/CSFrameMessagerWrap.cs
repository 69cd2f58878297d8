/*
 * Exposes CSFrameMessager's static members to Lua scripts. Register passes the regs method table
 * and the fields table to LuaScriptMgr.RegisterLib under the global name CSFrameMessager, with
 * MonoBehaviour as the base type. Each callback reads its arguments from the Lua stack, calls into
 * CSFrameMessager, and returns how many values it pushed back. Adding and removing a listener each
 * accept either a Lua function or a string as the listener, and Notify forwards any number of
 * trailing arguments.
 */
using LuaInterface;
using System;

public class CSFrameMessagerWrap
{
	/// <summary>
	/// Maps Lua-visible method names to their callbacks. New is listed only so that calling it from
	/// Lua raises a clear error instead of finding nothing.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("RegisterLuaMessageListener", RegisterLuaMessageListener),
		new LuaMethod("RemoveLuaMessageListener", RemoveLuaMessageListener),
		new LuaMethod("Notify", Notify),
		new LuaMethod("New", _CreateCSFrameMessager),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__eq", Lua_Eq),
	};

	/// <summary>
	/// Both fields have a null setter, so Lua can read Obj and Instance but has no callback for
	/// assigning them.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("Obj", get_Obj, null),
		new LuaField("Instance", get_Instance, null),
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateCSFrameMessager(IntPtr L)
	{
		LuaDLL.luaL_error(L, "CSFrameMessager class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(CSFrameMessager));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "CSFrameMessager", typeof(CSFrameMessager), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Obj(IntPtr L)
	{
		LuaScriptMgr.Push(L, CSFrameMessager.Obj);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		LuaScriptMgr.Push(L, CSFrameMessager.Instance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RegisterLuaMessageListener(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// The function overload is tested before the string overload. Any other argument count or
		// type pair falls through to the Lua error below.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.String), typeof(LuaInterface.LuaFunction)))
		{
			System.String arg0 = LuaScriptMgr.GetString(L, 1);
			LuaInterface.LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
			CSFrameMessager.RegisterLuaMessageListener(arg0, arg1);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.String), typeof(System.String)))
		{
			System.String arg0 = LuaScriptMgr.GetString(L, 1);
			System.String arg1 = LuaScriptMgr.GetString(L, 2);
			CSFrameMessager.RegisterLuaMessageListener(arg0, arg1);
			return 0;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: CSFrameMessager.RegisterLuaMessageListener");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveLuaMessageListener(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Uses the same overload order as registration: a function listener first, then a string
		// listener, otherwise an error.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.String), typeof(LuaInterface.LuaFunction)))
		{
			System.String arg0 = LuaScriptMgr.GetString(L, 1);
			LuaInterface.LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
			CSFrameMessager.RemoveLuaMessageListener(arg0, arg1);
			return 0;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, 1, typeof(System.String), typeof(System.String)))
		{
			System.String arg0 = LuaScriptMgr.GetString(L, 1);
			System.String arg1 = LuaScriptMgr.GetString(L, 2);
			CSFrameMessager.RemoveLuaMessageListener(arg0, arg1);
			return 0;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: CSFrameMessager.RemoveLuaMessageListener");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Notify(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// Everything after the message name is packed into one array. For example, Notify("evt",
		// 1, true) gives count 3, so two objects are read starting at slot 2.
		object[] objs1 = LuaScriptMgr.GetParamsObject(L, 2, count - 1);
		CSFrameMessager.Notify(arg0, objs1);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Both operands are cast with as, so only UnityEngine.Object values reach Unity's
		// overloaded equality. The boolean result is pushed as the single return value.
		UnityEngine.Object obj = LuaScriptMgr.GetVarObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetVarObject(L, 2) as UnityEngine.Object;
		bool o = obj == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
