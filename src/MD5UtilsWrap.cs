/*
 * Exposes the static helpers of prinotor.lib.utils.MD5Utils to Lua under that dotted name, with
 * System.Object as the base type and no properties. GetMd5Hash and VerifyMd5Hash are called
 * without an instance; each reads its string arguments from the stack by position and pushes a
 * single result.
 */
using System;
using LuaInterface;

public class MD5UtilsWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("GetMd5Hash", GetMd5Hash),
		new LuaMethod("VerifyMd5Hash", VerifyMd5Hash),
		new LuaMethod("New", _CreateMD5Utils),
		new LuaMethod("GetClassType", GetClassType),
	};

	static LuaField[] fields = new LuaField[]
	{
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateMD5Utils(IntPtr L)
	{
		// New accepts only zero arguments; with any argument it raises a Lua error instead of
		// building an instance.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			prinotor.lib.utils.MD5Utils obj = new prinotor.lib.utils.MD5Utils();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: MD5Utils.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(prinotor.lib.utils.MD5Utils));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "prinotor.lib.utils.MD5Utils", typeof(prinotor.lib.utils.MD5Utils), regs, fields, typeof(System.Object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMd5Hash(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		System.String o = prinotor.lib.utils.MD5Utils.GetMd5Hash(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int VerifyMd5Hash(IntPtr L)
	{
		// Both strings are passed to VerifyMd5Hash in stack order, and its bool result is pushed.
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
		System.String arg1 = LuaScriptMgr.GetLuaString(L, 2);
		bool o = prinotor.lib.utils.MD5Utils.VerifyMd5Hash(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
