/*
 * Registers Localization for Lua with object as its base, so scripts can fetch its System.Type
 * through GetClassType. New raises a Lua error, so scripts cannot construct one.
 */
using System;
using LuaInterface;

public class LocalizationWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreateLocalization),
		new LuaMethod("GetClassType", GetClassType),
	};

	static LuaField[] fields = new LuaField[]
	{
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateLocalization(IntPtr L)
	{
		LuaDLL.luaL_error(L, "Localization class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(Localization));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "Localization", typeof(Localization), regs, fields, typeof(object));
	}
}
