/*
 * Registers DG.Tweening.Sequence with Lua, naming Tween as its base type and exposing only the
 * type lookup; New raises a Lua error, so scripts cannot build a Sequence through this binding.
 */
using System;
using LuaInterface;

public class SequenceWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreateSequence),
		new LuaMethod("GetClassType", GetClassType),
	};

	static LuaField[] fields = new LuaField[]
	{
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateSequence(IntPtr L)
	{
		LuaDLL.luaL_error(L, "Sequence class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(DG.Tweening.Sequence));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "DG.Tweening.Sequence", typeof(DG.Tweening.Sequence), regs, fields, typeof(DG.Tweening.Tween));
	}
}
