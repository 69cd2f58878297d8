using System;
using LuaInterface;

public class ShortcutExtensionsWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreateShortcutExtensions),
		new LuaMethod("GetClassType", GetClassType),
	};

	static LuaField[] fields = new LuaField[]
	{
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateShortcutExtensions(IntPtr L)
	{
		LuaDLL.luaL_error(L, "ShortcutExtensions class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(DG.Tweening.ShortcutExtensions));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "DG.Tweening.ShortcutExtensions", typeof(DG.Tweening.ShortcutExtensions), regs, fields, typeof(object));
	}
}
