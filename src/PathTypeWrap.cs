/*
 * Gives Lua the DG.Tweening PathType enum the same way: Register binds the table
 * DG.Tweening.PathType to enums, whose getters each push one value and report one result.
 */
using System;
using LuaInterface;

public class PathTypeWrap
{
	private static LuaMethod[] enums = new LuaMethod[]
	{
		new LuaMethod("Linear", GetLinear),
		new LuaMethod("CatmullRom", GetCatmullRom),
		new LuaMethod("IntToEnum", IntToEnum),		
	};

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "DG.Tweening.PathType", typeof(DG.Tweening.PathType), enums);
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetLinear(IntPtr L)
	{
		LuaScriptMgr.Push(L, DG.Tweening.PathType.Linear);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetCatmullRom(IntPtr L)
	{
		LuaScriptMgr.Push(L, DG.Tweening.PathType.CatmullRom);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// Reads stack slot 1 as a number and casts it to PathType, so a Lua 1.0 becomes the
		// PathType whose underlying integer is 1.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		DG.Tweening.PathType o = (DG.Tweening.PathType)arg0;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
