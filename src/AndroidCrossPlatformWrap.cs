/*
 * Exposes AndroidCrossPlatform to Lua as a library named after the class. New builds an instance
 * and GetClassType returns the .NET type. Register must run against a Lua state before any script
 * can reach the name.
 */
using System;
using LuaInterface;

public class AndroidCrossPlatformWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreateAndroidCrossPlatform),
		new LuaMethod("GetClassType", GetClassType),
	};

	static LuaField[] fields = new LuaField[]
	{
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateAndroidCrossPlatform(IntPtr L)
	{
		// lua_gettop counts the arguments Lua passed, so New() with nothing builds an object,
		// while New(x) or any other count raises a Lua error instead.
		if (LuaDLL.lua_gettop(L) == 0)
		{
			AndroidCrossPlatform obj = new AndroidCrossPlatform();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: AndroidCrossPlatform.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(AndroidCrossPlatform));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		// CrossPlatform is named as the base type, which links this library to the CrossPlatform
		// class it derives from.
		LuaScriptMgr.RegisterLib(L, "AndroidCrossPlatform", typeof(AndroidCrossPlatform), regs, fields, typeof(CrossPlatform));
	}
}
