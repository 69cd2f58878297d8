/*
 * Binds prinotor.net.RoomProtocol to Lua under its full dotted name. Lua cannot construct it;
 * scripts get the object from GetInstance and pass it back as the first argument of each instance
 * call, so every instance wrapper reads the object from stack slot 1 and its own arguments from
 * slot 2 onward. DidReceiveMessage picks between two C# overloads by stack size, while the other
 * method wrappers check a fixed argument count before reading.
 */
using System;
using LuaInterface;

public class RoomProtocolWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("GetInstance", GetInstance),
		new LuaMethod("CloseRoomConnect", CloseRoomConnect),
		new LuaMethod("ConnectToRoom", ConnectToRoom),
		new LuaMethod("_ConnectToRoom", _ConnectToRoom),
		new LuaMethod("RoomConnectSuccess", RoomConnectSuccess),
		new LuaMethod("RoomDidLoseConnect", RoomDidLoseConnect),
		new LuaMethod("DidReceiveMessage", DidReceiveMessage),
		new LuaMethod("sendMessageToRoom", sendMessageToRoom),
		new LuaMethod("New", _CreateRoomProtocol),
		new LuaMethod("GetClassType", GetClassType),
	};

	/// <summary>
	/// The table is empty, so no properties are exposed; only the methods in regs are reachable
	/// from Lua.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateRoomProtocol(IntPtr L)
	{
		// luaL_error raises a Lua error, so New fails for this type, and the return 0 after it
		// only gives the callback a result count.
		LuaDLL.luaL_error(L, "RoomProtocol class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(prinotor.net.RoomProtocol));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "prinotor.net.RoomProtocol", typeof(prinotor.net.RoomProtocol), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetInstance(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		prinotor.net.RoomProtocol o = prinotor.net.RoomProtocol.GetInstance();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CloseRoomConnect(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		prinotor.net.RoomProtocol obj = LuaScriptMgr.GetNetObject<prinotor.net.RoomProtocol>(L, 1);
		obj.CloseRoomConnect();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ConnectToRoom(IntPtr L)
	{
		// Three slots are the object plus two arguments; with Lua's colon syntax,
		// obj:ConnectToRoom(a, b) supplies the object in slot 1.
		LuaScriptMgr.CheckArgsCount(L, 3);
		prinotor.net.RoomProtocol obj = LuaScriptMgr.GetNetObject<prinotor.net.RoomProtocol>(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.ConnectToRoom(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _ConnectToRoom(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		prinotor.net.RoomProtocol obj = LuaScriptMgr.GetNetObject<prinotor.net.RoomProtocol>(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
		obj._ConnectToRoom(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RoomConnectSuccess(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		prinotor.net.RoomProtocol obj = LuaScriptMgr.GetNetObject<prinotor.net.RoomProtocol>(L, 1);
		obj.RoomConnectSuccess();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RoomDidLoseConnect(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		prinotor.net.RoomProtocol obj = LuaScriptMgr.GetNetObject<prinotor.net.RoomProtocol>(L, 1);
		obj.RoomDidLoseConnect();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DidReceiveMessage(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Four slots mean the object plus three arguments and select the overload taking a uint
		// first; five slots select the one taking two ints, e.g. obj:DidReceiveMessage(1, 2,
		// bytes, n) fills five.
		if (count == 4)
		{
			prinotor.net.RoomProtocol obj = LuaScriptMgr.GetNetObject<prinotor.net.RoomProtocol>(L, 1);
			uint arg0 = (uint)LuaScriptMgr.GetNumber(L, 2);
			// The byte array is built from a Lua array of numbers at slot 3.
			byte[] arg1 = LuaScriptMgr.GetArrayNumber<byte>(L, 3);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
			bool o = obj.DidReceiveMessage(arg0, arg1, arg2);
			// The bool result is pushed, and returning 1 tells Lua one value came back.
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 5)
		{
			prinotor.net.RoomProtocol obj = LuaScriptMgr.GetNetObject<prinotor.net.RoomProtocol>(L, 1);
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			byte[] arg2 = LuaScriptMgr.GetArrayNumber<byte>(L, 4);
			int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
			bool o = obj.DidReceiveMessage(arg0, arg1, arg2, arg3);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: RoomProtocol.DidReceiveMessage");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int sendMessageToRoom(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		prinotor.net.RoomProtocol obj = LuaScriptMgr.GetNetObject<prinotor.net.RoomProtocol>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Slot 3 is read through GetStringBuffer into a LuaStringBuffer, the type
		// sendMessageToRoom takes as its second parameter.
		LuaStringBuffer arg1 = LuaScriptMgr.GetStringBuffer(L, 3);
		obj.sendMessageToRoom(arg0, arg1);
		return 0;
	}
}
