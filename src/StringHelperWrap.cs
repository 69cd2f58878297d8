/*
 * Exposes StringHelper's static string and score helpers to Lua scripts through LuaInterface.
 * Register passes the regs method table and the fields table to LuaScriptMgr.RegisterLib under a
 * dotted Lua name. Each wrapper then reads its arguments off the Lua stack, calls the StringHelper
 * member of the same name and pushes the result back. Every wrapper returns the number of values
 * it left on the stack, as the Lua C-function convention requires.
 */
using System;
using prinotor.lib.utils;
using LuaInterface;

public class StringHelperWrap
{
	/// <summary>
	/// Pairs each Lua-visible name with its wrapper; New and GetClassType are the only entries that
	/// do not forward to a StringHelper method of the same name.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("Strint2DefaultByteArray", Strint2DefaultByteArray),
		new LuaMethod("ByteArray2DefaultString", ByteArray2DefaultString),
		new LuaMethod("Strint2UTF8ByteArray", Strint2UTF8ByteArray),
		new LuaMethod("ByteArray2UTF8String", ByteArray2UTF8String),
		new LuaMethod("Strint2GBKByteArray", Strint2GBKByteArray),
		new LuaMethod("ByteArray2GBKString", ByteArray2GBKString),
		new LuaMethod("FormatNickname", FormatNickname),
		new LuaMethod("FormatScore", FormatScore),
		new LuaMethod("FormatIntegerScore", FormatIntegerScore),
		new LuaMethod("New", _CreateStringHelper),
		new LuaMethod("GetClassType", GetClassType)
	};


	/// <summary>
	/// Only a getter is given for Encoding_GB18030; the setter slot is null, so Lua gets no wrapper
	/// to assign it.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("Encoding_GB18030", get_Encoding_GB18030, null),
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateStringHelper(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Only a call with no arguments builds an instance: New() pushes one object and returns 1,
		// while New(x) reports an error and pushes nothing.
		if (count == 0)
		{
			StringHelper obj = new StringHelper();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: StringHelper.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
		LuaScriptMgr.Push(L, typeof(StringHelper));
		return 1;
    }

	public static void Register(IntPtr L)
	{
        LuaScriptMgr.RegisterLib(L, "prinotor.lib.utils.StringHelper", typeof(StringHelper), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Encoding_GB18030(IntPtr L)
	{
		LuaScriptMgr.Push(L, StringHelper.Encoding_GB18030);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Strint2DefaultByteArray(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		byte[] o = StringHelper.Strint2DefaultByteArray(arg0);
		// The encoded bytes go back to Lua through PushArray as an array object, not as a Lua
		// string.
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ByteArray2DefaultString(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Lua passes the bytes as a table of numbers, which GetArrayNumber turns into a byte array
		// before decoding.
		byte[] arg0 = LuaScriptMgr.GetArrayNumber<byte>(L, 1);
		string o = StringHelper.ByteArray2DefaultString(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Strint2UTF8ByteArray(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		byte[] o = StringHelper.Strint2UTF8ByteArray(arg0);
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ByteArray2UTF8String(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		byte[] arg0 = LuaScriptMgr.GetArrayNumber<byte>(L, 1);
		string o = StringHelper.ByteArray2UTF8String(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Strint2GBKByteArray(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		byte[] o = StringHelper.Strint2GBKByteArray(arg0);
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ByteArray2GBKString(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		byte[] arg0 = LuaScriptMgr.GetArrayNumber<byte>(L, 1);
		string o = StringHelper.ByteArray2GBKString(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FormatNickname(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		string o = StringHelper.FormatNickname(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FormatScore(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Lua numbers arrive as floating point, and the ulong cast drops any fraction, so 1234.9
		// is formatted as 1234.
		ulong arg0 = (ulong)LuaScriptMgr.GetNumber(L, 1);
		string o = StringHelper.FormatScore(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FormatIntegerScore(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		ulong arg0 = (ulong)LuaScriptMgr.GetNumber(L, 1);
		string o = StringHelper.FormatIntegerScore(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
