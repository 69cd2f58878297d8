/*
 * Registers the DOTween class for Lua under its full namespace name, with object as the base type.
 * Only GetClassType does useful work: New raises a Lua error, and no fields or other methods are
 * listed.
 */
using System;
using LuaInterface;

public class DOTweenWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreateDOTween),
		new LuaMethod("GetClassType", GetClassType),
	};

	static LuaField[] fields = new LuaField[]
	{
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateDOTween(IntPtr L)
	{
		LuaDLL.luaL_error(L, "DOTween class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(DG.Tweening.DOTween));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "DG.Tweening.DOTween", typeof(DG.Tweening.DOTween), regs, fields, typeof(object));
	}
}
