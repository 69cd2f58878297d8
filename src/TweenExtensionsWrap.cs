using System;
using LuaInterface;

public class TweenExtensionsWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreateTweenExtensions),
		new LuaMethod("GetClassType", GetClassType),
	};

	static LuaField[] fields = new LuaField[]
	{
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateTweenExtensions(IntPtr L)
	{
		// luaL_error does not return, and the return 0 after it only satisfies the compiler.
		LuaDLL.luaL_error(L, "TweenExtensions class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(DG.Tweening.TweenExtensions));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "DG.Tweening.TweenExtensions", typeof(DG.Tweening.TweenExtensions), regs, fields, typeof(object));
	}
}
