/*
 * Binds ioo to Lua with New, GetClassType and a read-only gameManager field; Register passes
 * object as the base type.
 */
using System;
using LuaInterface;

public class iooWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _Createioo),
		new LuaMethod("GetClassType", GetClassType),
	};

	static LuaField[] fields = new LuaField[]
	{
		new LuaField("gameManager", get_gameManager, null),
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _Createioo(IntPtr L)
	{
		// New works only with no arguments; any argument raises a Lua error.
		if (LuaDLL.lua_gettop(L) == 0)
		{
			ioo obj = new ioo();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: ioo.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(ioo));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "ioo", typeof(ioo), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_gameManager(IntPtr L)
	{
		// No instance is read from the stack: the static ioo.gameManager is pushed, which looks up
		// the scene's GameManager on first use and caches it.
		LuaScriptMgr.Push(L, ioo.gameManager);
		return 1;
	}
}
