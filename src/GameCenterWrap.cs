/*
 * Exposes GameCenter's connection and messaging calls to Lua under the global name "GameCenter",
 * with no fields and no usable constructor. Scripts obtain the object through GetInstance and then
 * call methods on it, so the GameCenter sits in slot 1 of each call. Each wrapper checks the
 * argument count, converts Lua strings, numbers and number arrays to C# types, and forwards the
 * call. Methods backed by two C# overloads pick one at runtime, either by argument count alone or,
 * for sendMessageToHall, by count and then type order. Only GetInstance, GetClassType and
 * didReceiveMessage push results.
 */
using System;
using LuaInterface;

public class GameCenterWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("GetInstance", GetInstance),
		new LuaMethod("connectHallServer", connectHallServer),
		new LuaMethod("connectRoomServer", connectRoomServer),
		new LuaMethod("ConnectRoomServer", ConnectRoomServer),
		new LuaMethod("ClosecRoomConnect", ClosecRoomConnect),
		new LuaMethod("CloseHallConnect", CloseHallConnect),
		new LuaMethod("sendMessageToHall", sendMessageToHall),
		new LuaMethod("sendMessageToRoom", sendMessageToRoom),
		new LuaMethod("OnSocketConnectSuccess", OnSocketConnectSuccess),
		new LuaMethod("OnSocketDisConnect", OnSocketDisConnect),
		new LuaMethod("OnSocketConnectTimout", OnSocketConnectTimout),
		new LuaMethod("didReceiveMessage", didReceiveMessage),
		new LuaMethod("recvLastHeartDate", recvLastHeartDate),
		new LuaMethod("New", _CreateGameCenter),
		new LuaMethod("GetClassType", GetClassType),
	};

	/// <summary>
	/// Empty, so GameCenter offers Lua no readable or assignable properties.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateGameCenter(IntPtr L)
	{
		// New always raises a Lua error; GetInstance is the way to get an object.
		LuaDLL.luaL_error(L, "GameCenter class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(GameCenter));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "GameCenter", typeof(GameCenter), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetInstance(IntPtr L)
	{
		// Takes no arguments, so Lua calls it as GameCenter.GetInstance() with a dot rather than a
		// colon.
		LuaScriptMgr.CheckArgsCount(L, 0);
		GameCenter obj = GameCenter.GetInstance();
		LuaScriptMgr.PushObject(L, obj);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int connectHallServer(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		GameCenter obj = LuaScriptMgr.GetNetObject<GameCenter>(L, 1);
		// Slot 2 is read as a string, slot 3 as a number cast to int and slot 4 as a boolean; the
		// int cast drops any fraction, so 7.9 becomes 7.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
		obj.connectHallServer(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int connectRoomServer(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		GameCenter obj = LuaScriptMgr.GetNetObject<GameCenter>(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.connectRoomServer(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ConnectRoomServer(IntPtr L)
	{
		// Lua names are case-sensitive, so ConnectRoomServer and connectRoomServer stay separate
		// entries, the capitalized one taking an extra boolean in slot 4.
		LuaScriptMgr.CheckArgsCount(L, 4);
		GameCenter obj = LuaScriptMgr.GetNetObject<GameCenter>(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
		obj.ConnectRoomServer(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClosecRoomConnect(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameCenter obj = LuaScriptMgr.GetNetObject<GameCenter>(L, 1);
		obj.ClosecRoomConnect();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CloseHallConnect(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameCenter obj = LuaScriptMgr.GetNetObject<GameCenter>(L, 1);
		obj.CloseHallConnect();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int sendMessageToHall(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Both overloads take four stack values, so the count alone cannot choose; CheckTypes
		// tries (int, byte[], int) first and only then (int, int, byte[]). A call such as
		// center:sendMessageToHall(1, bytes, 10) matches the first.
		if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(GameCenter), typeof(int), typeof(byte[]), typeof(int)))
		{
			GameCenter obj = LuaScriptMgr.GetNetObject<GameCenter>(L, 1);
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			// GetArrayNumber<byte> converts the Lua value in slot 3 into the byte[] payload.
			byte[] arg1 = LuaScriptMgr.GetArrayNumber<byte>(L, 3);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
			obj.sendMessageToHall(arg0, arg1, arg2);
			return 0;
		}
		else if (count == 4 && LuaScriptMgr.CheckTypes(L, 1, typeof(GameCenter), typeof(int), typeof(int), typeof(byte[])))
		{
			GameCenter obj = LuaScriptMgr.GetNetObject<GameCenter>(L, 1);
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			byte[] arg2 = LuaScriptMgr.GetArrayNumber<byte>(L, 4);
			obj.sendMessageToHall(arg0, arg1, arg2);
			return 0;
		}
		else
		{
			// Any other count or type mix raises a Lua error.
			LuaDLL.luaL_error(L, "invalid arguments to method: GameCenter.sendMessageToHall");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int sendMessageToRoom(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Overloads are chosen by count alone, with no type check: four values (the object plus
		// three) select (int, byte[], int), five select (ushort, ushort, byte[], int).
		if (count == 4)
		{
			GameCenter obj = LuaScriptMgr.GetNetObject<GameCenter>(L, 1);
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
			byte[] arg1 = LuaScriptMgr.GetArrayNumber<byte>(L, 3);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
			obj.sendMessageToRoom(arg0, arg1, arg2);
			return 0;
		}
		else if (count == 5)
		{
			GameCenter obj = LuaScriptMgr.GetNetObject<GameCenter>(L, 1);
			// The ushort casts drop fractions, so 300.5 becomes 300; values are meant to fit 0 to
			// 65535.
			ushort arg0 = (ushort)LuaScriptMgr.GetNumber(L, 2);
			ushort arg1 = (ushort)LuaScriptMgr.GetNumber(L, 3);
			byte[] arg2 = LuaScriptMgr.GetArrayNumber<byte>(L, 4);
			int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
			obj.sendMessageToRoom(arg0, arg1, arg2, arg3);
			return 0;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: GameCenter.sendMessageToRoom");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnSocketConnectSuccess(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameCenter obj = LuaScriptMgr.GetNetObject<GameCenter>(L, 1);
		// The socket in slot 2 must be a bridged NetSocket object; this callback and the two after
		// it forward it unchanged.
		prinotor.net.NetSocket arg0 = LuaScriptMgr.GetNetObject<prinotor.net.NetSocket>(L, 2);
		obj.OnSocketConnectSuccess(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnSocketDisConnect(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameCenter obj = LuaScriptMgr.GetNetObject<GameCenter>(L, 1);
		prinotor.net.NetSocket arg0 = LuaScriptMgr.GetNetObject<prinotor.net.NetSocket>(L, 2);
		obj.OnSocketDisConnect(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnSocketConnectTimout(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameCenter obj = LuaScriptMgr.GetNetObject<GameCenter>(L, 1);
		prinotor.net.NetSocket arg0 = LuaScriptMgr.GetNetObject<prinotor.net.NetSocket>(L, 2);
		obj.OnSocketConnectTimout(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int didReceiveMessage(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Five values select the (NetSocket, uint, byte[], int) overload and six the (NetSocket,
		// int, int, byte[], int) one; in both cases the boolean result is pushed and 1 returned.
		if (count == 5)
		{
			GameCenter obj = LuaScriptMgr.GetNetObject<GameCenter>(L, 1);
			prinotor.net.NetSocket arg0 = LuaScriptMgr.GetNetObject<prinotor.net.NetSocket>(L, 2);
			uint arg1 = (uint)LuaScriptMgr.GetNumber(L, 3);
			byte[] arg2 = LuaScriptMgr.GetArrayNumber<byte>(L, 4);
			int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
			bool o = obj.didReceiveMessage(arg0, arg1, arg2, arg3);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 6)
		{
			GameCenter obj = LuaScriptMgr.GetNetObject<GameCenter>(L, 1);
			prinotor.net.NetSocket arg0 = LuaScriptMgr.GetNetObject<prinotor.net.NetSocket>(L, 2);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
			int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
			byte[] arg3 = LuaScriptMgr.GetArrayNumber<byte>(L, 5);
			int arg4 = (int)LuaScriptMgr.GetNumber(L, 6);
			bool o = obj.didReceiveMessage(arg0, arg1, arg2, arg3, arg4);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			// Any other count raises a Lua error and pushes nothing.
			LuaDLL.luaL_error(L, "invalid arguments to method: GameCenter.didReceiveMessage");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int recvLastHeartDate(IntPtr L)
	{
		// Requires the GameCenter and a NetSocket, and passes only the socket on to
		// recvLastHeartDate.
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameCenter obj = LuaScriptMgr.GetNetObject<GameCenter>(L, 1);
		prinotor.net.NetSocket arg0 = LuaScriptMgr.GetNetObject<prinotor.net.NetSocket>(L, 2);
		obj.recvLastHeartDate(arg0);
		return 0;
	}
}
