/*
 * Exposes UnityEngine.QualitySettings to Lua as a library whose New raises an error and whose
 * GetClassType pushes the QualitySettings type.
 */
using System;
using LuaInterface;

public class QualitySettingsWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreateQualitySettings),
		new LuaMethod("GetClassType", GetClassType),
	};

	static LuaField[] fields = new LuaField[]
	{
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateQualitySettings(IntPtr L)
	{
		LuaDLL.luaL_error(L, "QualitySettings class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(UnityEngine.QualitySettings));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		// Registered with the empty fields table and object as the last argument, so this wrap
		// adds no properties.
		LuaScriptMgr.RegisterLib(L, "UnityEngine.QualitySettings", typeof(UnityEngine.QualitySettings), regs, fields, typeof(object));
	}
}
