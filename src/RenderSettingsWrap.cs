/*
 * Exposes UnityEngine.RenderSettings to Lua with a New that only raises an error and a
 * GetClassType that pushes the type.
 */
using System;
using LuaInterface;

public class RenderSettingsWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreateRenderSettings),
		new LuaMethod("GetClassType", GetClassType),
	};

	static LuaField[] fields = new LuaField[]
	{
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateRenderSettings(IntPtr L)
	{
		LuaDLL.luaL_error(L, "RenderSettings class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(UnityEngine.RenderSettings));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		// No fields are given, and object is passed as the last argument, so this wrap adds no
		// properties of its own.
		LuaScriptMgr.RegisterLib(L, "UnityEngine.RenderSettings", typeof(UnityEngine.RenderSettings), regs, fields, typeof(object));
	}
}
