/*
 * Exposes UnityEngine.AnimationClip to Lua under its full Unity name, with UnityEngine.Object as
 * its base. It offers a no-argument constructor, a type getter and an __eq metamethod, so that two
 * Lua references to clips compare by Unity's rules.
 */
using System;
using LuaInterface;

public class AnimationClipWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreateAnimationClip),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__eq", Lua_Eq),
	};

	static LuaField[] fields = new LuaField[]
	{
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateAnimationClip(IntPtr L)
	{
		// Only the empty argument list is accepted; the Unity constructor is called directly and
		// the new clip is pushed as the single result.
		if (LuaDLL.lua_gettop(L) == 0)
		{
			UnityEngine.AnimationClip obj = new UnityEngine.AnimationClip();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: AnimationClip.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(UnityEngine.AnimationClip));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.AnimationClip", typeof(UnityEngine.AnimationClip), regs, fields, typeof(UnityEngine.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		// Both operands go through `as`, so a value that is not a UnityEngine.Object becomes null.
		// The comparison uses Unity's overloaded ==, under which a destroyed object equals null.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object arg0 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
