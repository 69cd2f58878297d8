/*
 * Exposes AnimationEventUtil to Lua. Register installs a library whose entries in regs map Lua
 * names to the static callbacks below. Each callback reads its arguments from the Lua stack by
 * position, passes them to the matching AnimationEventUtil method or constructor, and returns how
 * many values it pushed. Register must run on a state before Lua can call these entries.
 */
using System;
using LuaInterface;
using UnityEngine;

public class AnimationEventUtilWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("AddEventNativeFunc", new LuaCSFunction(AnimationEventUtilWrap.AddEventNativeFunc)),
		new LuaMethod("RemoveEventNativeFunc", new LuaCSFunction(AnimationEventUtilWrap.RemoveEventNativeFunc)),
		new LuaMethod("NativeAnimationEvent", new LuaCSFunction(AnimationEventUtilWrap.NativeAnimationEvent)),
		new LuaMethod("New", new LuaCSFunction(AnimationEventUtilWrap._CreateAnimationEventUtil)),
		new LuaMethod("GetClassType", new LuaCSFunction(AnimationEventUtilWrap.GetClassType))
	};

	/// <summary>
	/// The library has no fields or properties, only the methods in regs.
	/// </summary>
	private static LuaField[] fields = new LuaField[0];

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateAnimationEventUtil(IntPtr L)
	{
		int num = LuaDLL.lua_gettop(L);
		// New accepts no arguments. Any other argument count raises a Lua error instead of
		// creating an instance.
		if (num == 0)
		{
			AnimationEventUtil animationEventUtil = new AnimationEventUtil();
			LuaScriptMgr.PushObject(L, animationEventUtil);
			return 1;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: AnimationEventUtil.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(AnimationEventUtil));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "AnimationEventUtil", typeof(AnimationEventUtil), AnimationEventUtilWrap.regs, AnimationEventUtilWrap.fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddEventNativeFunc(IntPtr L)
	{
		int num = LuaDLL.lua_gettop(L);
		GameObject unityObject = LuaScriptMgr.GetUnityObject<GameObject>(L, 1);
		LuaFunction luaFunction = LuaScriptMgr.GetLuaFunction(L, 2);
		// Arguments after the GameObject and the function become extras. With 4 arguments,
		// positions 3 and 4 form a two-element array.
		object[] paramsObject = LuaScriptMgr.GetParamsObject(L, 3, num - 2);
		AnimationEventUtil.AddEventNativeFunc(unityObject, luaFunction, paramsObject);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RemoveEventNativeFunc(IntPtr L)
	{
		// Unlike the add call, removal takes exactly two arguments and no extras.
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameObject unityObject = LuaScriptMgr.GetUnityObject<GameObject>(L, 1);
		LuaFunction luaFunction = LuaScriptMgr.GetLuaFunction(L, 2);
		AnimationEventUtil.RemoveEventNativeFunc(unityObject, luaFunction);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int NativeAnimationEvent(IntPtr L)
	{
		int num = LuaDLL.lua_gettop(L);
		GameObject unityObject = LuaScriptMgr.GetUnityObject<GameObject>(L, 1);
		// Every argument after the GameObject, from position 2 on, goes into the parameter array.
		object[] paramsObject = LuaScriptMgr.GetParamsObject(L, 2, num - 1);
		AnimationEventUtil.NativeAnimationEvent(unityObject, paramsObject);
		return 0;
	}
}
