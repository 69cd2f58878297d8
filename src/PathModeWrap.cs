/*
 * Exposes the DG.Tweening PathMode enum to Lua. Register installs a library table under the name
 * DG.Tweening.PathMode whose functions are the entries of enums. Each getter pushes one enum value
 * onto the Lua stack and returns 1, the number of results Lua receives, and IntToEnum turns a
 * number from Lua into a PathMode.
 */
using System;
using LuaInterface;

public class PathModeWrap
{
	private static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("Ignore", GetIgnore),
		new LuaMethod("Full3D", GetFull3D),
		new LuaMethod("TopDown2D", GetTopDown2D),
		new LuaMethod("Sidescroller2D", GetSidescroller2D),
		new LuaMethod("IntToEnum", IntToEnum),		
	};

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "DG.Tweening.PathMode", typeof(DG.Tweening.PathMode), enums);
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetIgnore(IntPtr L)
	{
		LuaScriptMgr.Push(L, DG.Tweening.PathMode.Ignore);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetFull3D(IntPtr L)
	{
		LuaScriptMgr.Push(L, DG.Tweening.PathMode.Full3D);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetTopDown2D(IntPtr L)
	{
		LuaScriptMgr.Push(L, DG.Tweening.PathMode.TopDown2D);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetSidescroller2D(IntPtr L)
	{
		LuaScriptMgr.Push(L, DG.Tweening.PathMode.Sidescroller2D);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// lua_tonumber yields a double, so the int cast truncates toward zero: 2.7 becomes 2
		// before it is cast to PathMode.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		DG.Tweening.PathMode o = (DG.Tweening.PathMode)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
