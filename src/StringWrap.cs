using System;
using LuaInterface;

/// <summary>
/// Lua binding registered as System.String with an object base. New always raises a Lua error.
/// </summary>
public class StringWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreateString),
		new LuaMethod("GetClassType", GetClassType),
	};

	static LuaField[] fields = new LuaField[]
	{
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateString(IntPtr L)
	{
		LuaDLL.luaL_error(L, "String class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(string));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "System.String", typeof(string), regs, fields, typeof(object));
	}
}
