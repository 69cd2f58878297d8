using System;
using LuaInterface;

public class TweenSettingsExtensionsWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreateTweenSettingsExtensions),
		new LuaMethod("GetClassType", GetClassType),
	};

	static LuaField[] fields = new LuaField[]
	{
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateTweenSettingsExtensions(IntPtr L)
	{
		LuaDLL.luaL_error(L, "TweenSettingsExtensions class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(DG.Tweening.TweenSettingsExtensions));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		// The dotted string is the name scripts use to reach this library.
		LuaScriptMgr.RegisterLib(L, "DG.Tweening.TweenSettingsExtensions", typeof(DG.Tweening.TweenSettingsExtensions), regs, fields, typeof(object));
	}
}
