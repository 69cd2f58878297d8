/*
 * Exposes UnityEngine.AnimationEvent to Lua with a no-argument New and a type getter. Its base is
 * plain object, so it carries no __eq entry and is not tied to the Unity object chain.
 */
using System;
using LuaInterface;

public class AnimationEventWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreateAnimationEvent),
		new LuaMethod("GetClassType", GetClassType),
	};

	static LuaField[] fields = new LuaField[]
	{
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateAnimationEvent(IntPtr L)
	{
		// Any arguments at all make New raise a Lua error; a bare New() pushes one new event and
		// reports one result.
		if (LuaDLL.lua_gettop(L) == 0)
		{
			UnityEngine.AnimationEvent obj = new UnityEngine.AnimationEvent();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: AnimationEvent.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(UnityEngine.AnimationEvent));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.AnimationEvent", typeof(UnityEngine.AnimationEvent), regs, fields, typeof(object));
	}
}
