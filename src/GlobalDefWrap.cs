/*
 * Binds the static members of GlobalDef for Lua. It exposes two version fields with getters and
 * setters, and two static functions, INTERFACE_VERSION and PROCESS_VERSION, that take integers and
 * return one integer. New builds an instance from the parameterless constructor, and object is the
 * base type.
 */
using System;
using LuaInterface;

public class GlobalDefWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("INTERFACE_VERSION", INTERFACE_VERSION),
		new LuaMethod("PROCESS_VERSION", PROCESS_VERSION),
		new LuaMethod("New", _CreateGlobalDef),
		new LuaMethod("GetClassType", GetClassType),
	};

	static LuaField[] fields = new LuaField[]
	{
		new LuaField("BULID_VER", get_BULID_VER, set_BULID_VER),
		new LuaField("PRODUCT_VER", get_PRODUCT_VER, set_PRODUCT_VER),
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateGlobalDef(IntPtr L)
	{
		if (LuaDLL.lua_gettop(L) == 0)
		{
			prinotor.definition.GlobalDef obj = new prinotor.definition.GlobalDef();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: GlobalDef.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(prinotor.definition.GlobalDef));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "prinotor.definition.GlobalDef", typeof(prinotor.definition.GlobalDef), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BULID_VER(IntPtr L)
	{
		// This is a static field, so no receiver is read from the stack.
		LuaScriptMgr.Push(L, prinotor.definition.GlobalDef.BULID_VER);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PRODUCT_VER(IntPtr L)
	{
		LuaScriptMgr.Push(L, prinotor.definition.GlobalDef.PRODUCT_VER);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_BULID_VER(IntPtr L)
	{
		// The assigned value is read from slot 3, after the two slots ahead of it, and then
		// truncated, so assigning 7.8 stores 7.
		prinotor.definition.GlobalDef.BULID_VER = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_PRODUCT_VER(IntPtr L)
	{
		prinotor.definition.GlobalDef.PRODUCT_VER = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int INTERFACE_VERSION(IntPtr L)
	{
		// Both arguments are read as numbers and truncated to int, so INTERFACE_VERSION(2.5, 1)
		// passes 2 and 1.
		LuaScriptMgr.CheckArgsCount(L, 2);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = prinotor.definition.GlobalDef.INTERFACE_VERSION(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PROCESS_VERSION(IntPtr L)
	{
		// This follows the same pattern with three integer arguments. The single int result is
		// pushed back as the only return value.
		LuaScriptMgr.CheckArgsCount(L, 3);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
		int o = prinotor.definition.GlobalDef.PROCESS_VERSION(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
