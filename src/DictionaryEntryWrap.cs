/*
 * Lets Lua create empty DictionaryEntry values and fetch the DictionaryEntry type. New accepts no
 * arguments and raises an error otherwise.
 */
using System;
using LuaInterface;

public class DictionaryEntryWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreateDictionaryEntry),
		new LuaMethod("GetClassType", GetClassType),
	};

	static LuaField[] fields = new LuaField[]
	{
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateDictionaryEntry(IntPtr L)
	{
		if (LuaDLL.lua_gettop(L) == 0)
		{
			System.Collections.DictionaryEntry obj = new System.Collections.DictionaryEntry();
			// A default DictionaryEntry has a null Key and Value. Being a struct, it is pushed
			// with Push, whereas the other wrappers' New callbacks use PushObject.
			LuaScriptMgr.Push(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: DictionaryEntry.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(System.Collections.DictionaryEntry));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "System.Collections.DictionaryEntry", typeof(System.Collections.DictionaryEntry), regs, fields, typeof(object));
	}
}
