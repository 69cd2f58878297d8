/*
 * Lets Lua construct Global objects with a zero-argument New, which raises an error if given
 * arguments, and get the Global type from GetClassType. Object is the base type.
 */
using System;
using LuaInterface;

public class GlobalWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreateGlobal),
		new LuaMethod("GetClassType", GetClassType),
	};

	static LuaField[] fields = new LuaField[]
	{
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateGlobal(IntPtr L)
	{
		if (LuaDLL.lua_gettop(L) == 0)
		{
			// The object is created with the parameterless constructor and handed to Lua with
			// PushObject.
			Global obj = new Global();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: Global.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(Global));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "Global", typeof(Global), regs, fields, typeof(object));
	}
}
