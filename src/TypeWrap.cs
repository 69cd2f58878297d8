using System;
using LuaInterface;

public class TypeWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreateType),
		new LuaMethod("GetClassType", GetClassType),
	};

	static LuaField[] fields = new LuaField[]
	{
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateType(IntPtr L)
	{
		LuaDLL.luaL_error(L, "Type class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Lua receives the Type object for System.Type, as one result.
		LuaScriptMgr.Push(L, typeof(System.Type));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "System.Type", typeof(System.Type), regs, fields, typeof(object));
	}
}
