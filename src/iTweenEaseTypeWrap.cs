/*
 * Exposes the iTween.EaseType enum to Lua under the library name iTween.EaseType. Each getter in
 * the table pushes one member (the quad, cubic and linear eases), and IntToEnum converts a Lua
 * number to the enum. Members not listed in the table are reachable from Lua only through
 * IntToEnum with their numeric value.
 */
using System;
using LuaInterface;

public class iTweenEaseTypeWrap
{
	static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("easeInQuad", GeteaseInQuad),
		new LuaMethod("easeOutQuad", GeteaseOutQuad),
		new LuaMethod("easeInOutQuad", GeteaseInOutQuad),
		new LuaMethod("easeInCubic", GeteaseInCubic),
		new LuaMethod("easeOutCubic", GeteaseOutCubic),
		new LuaMethod("easeInOutCubic", GeteaseInOutCubic),
		new LuaMethod("linear", Getlinear),
		new LuaMethod("IntToEnum", IntToEnum),
	};

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "iTween.EaseType", typeof(iTween.EaseType), enums);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GeteaseInQuad(IntPtr L)
	{
		LuaScriptMgr.Push(L, iTween.EaseType.easeInQuad);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GeteaseOutQuad(IntPtr L)
	{
		LuaScriptMgr.Push(L, iTween.EaseType.easeOutQuad);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GeteaseInOutQuad(IntPtr L)
	{
		LuaScriptMgr.Push(L, iTween.EaseType.easeInOutQuad);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GeteaseInCubic(IntPtr L)
	{
		LuaScriptMgr.Push(L, iTween.EaseType.easeInCubic);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GeteaseOutCubic(IntPtr L)
	{
		LuaScriptMgr.Push(L, iTween.EaseType.easeOutCubic);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GeteaseInOutCubic(IntPtr L)
	{
		LuaScriptMgr.Push(L, iTween.EaseType.easeInOutCubic);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Getlinear(IntPtr L)
	{
		LuaScriptMgr.Push(L, iTween.EaseType.linear);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// The Lua number is truncated toward zero and cast without checking that it names a
		// member, so 3.6 becomes 3; which ease that is depends on the order of iTween.EaseType.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		iTween.EaseType o = (iTween.EaseType)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
