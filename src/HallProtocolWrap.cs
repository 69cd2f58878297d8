/*
 * Gives Lua the HallProtocol object returned by GetInstance and a way to call sendMessageToHall on
 * it with an integer and a string buffer. New always errors, so scripts must go through
 * GetInstance.
 */
using System;
using LuaInterface;

public class HallProtocolWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("GetInstance", GetInstance),
		new LuaMethod("sendMessageToHall", sendMessageToHall),
		new LuaMethod("New", _CreateHallProtocol),
		new LuaMethod("GetClassType", GetClassType),
	};

	static LuaField[] fields = new LuaField[]
	{
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateHallProtocol(IntPtr L)
	{
		LuaDLL.luaL_error(L, "HallProtocol class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(prinotor.net.HallProtocol));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "prinotor.net.HallProtocol", typeof(prinotor.net.HallProtocol), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetInstance(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		// GetInstance takes no Lua arguments, and the object it returns is pushed with PushObject.
		prinotor.net.HallProtocol o = prinotor.net.HallProtocol.GetInstance();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int sendMessageToHall(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		// Slot 1 holds the HallProtocol receiver, which is read with GetNetObject.
		prinotor.net.HallProtocol obj = LuaScriptMgr.GetNetObject<prinotor.net.HallProtocol>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The third argument arrives as a LuaStringBuffer and is passed on together with the
		// truncated integer from slot 2.
		LuaStringBuffer arg1 = LuaScriptMgr.GetStringBuffer(L, 3);
		obj.sendMessageToHall(arg0, arg1);
		return 0;
	}
}
