using System;
using LuaInterface;

public class HallProtocolWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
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
}
