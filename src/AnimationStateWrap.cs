/*
 * Exposes UnityEngine.AnimationState to Lua through New and GetClassType, registered under its
 * Unity name. New takes no arguments and raises a Lua error for any other count.
 */
using System;
using LuaInterface;

public class AnimationStateWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreateAnimationState),
		new LuaMethod("GetClassType", GetClassType),
	};

	static LuaField[] fields = new LuaField[]
	{
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateAnimationState(IntPtr L)
	{
		if (LuaDLL.lua_gettop(L) == 0)
		{
			UnityEngine.AnimationState obj = new UnityEngine.AnimationState();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: AnimationState.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(UnityEngine.AnimationState));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		// TrackedReference is named as the base type rather than UnityEngine.Object, which matches
		// the class AnimationState derives from, and so no __eq is listed here.
		LuaScriptMgr.RegisterLib(L, "UnityEngine.AnimationState", typeof(UnityEngine.AnimationState), regs, fields, typeof(UnityEngine.TrackedReference));
	}
}
