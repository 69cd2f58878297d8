/*
 * Registers MsgPacket for Lua with object as its base. New builds an instance and pushes it as a
 * userdata object, but only when it is called with no arguments.
 */
using System;
using LuaInterface;

public class MsgPacketWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreateMsgPacket),
		new LuaMethod("GetClassType", GetClassType),
	};

	static LuaField[] fields = new LuaField[]
	{
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateMsgPacket(IntPtr L)
	{
		// Any argument, even an explicit nil, raises lua_gettop above zero and leads to the error
		// below.
		if (LuaDLL.lua_gettop(L) == 0)
		{
			MsgPacket obj = new MsgPacket();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: MsgPacket.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(MsgPacket));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "MsgPacket", typeof(MsgPacket), regs, fields, typeof(object));
	}
}
