/*
 * Lets Lua make a UnityEngine.Quaternion with New and fetch its type with GetClassType, both
 * published under UnityEngine.Quaternion.
 */
using System;
using LuaInterface;

public class QuaternionWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreateQuaternion),
		new LuaMethod("GetClassType", GetClassType),
	};

	static LuaField[] fields = new LuaField[]
	{
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateQuaternion(IntPtr L)
	{
		// A bare call gives the default struct with all four components 0, which is not the
		// identity rotation; any argument leads to the error instead.
		if (LuaDLL.lua_gettop(L) == 0)
		{
			UnityEngine.Quaternion obj = new UnityEngine.Quaternion();
			LuaScriptMgr.Push(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: Quaternion.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(UnityEngine.Quaternion));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.Quaternion", typeof(UnityEngine.Quaternion), regs, fields, typeof(object));
	}
}
