/*
 * Bridges a byte buffer type to Lua so scripts can build and parse binary data. New makes an empty
 * buffer or one seeded from a Lua array of bytes, typed Write calls append values taken from Lua
 * numbers or strings, and typed Read calls push values back. ToBytes and ReadBytes return byte
 * arrays. Every method expects the buffer itself as its first argument, as a Lua colon call
 * supplies it.
 */
using System;
using LuaInterface;

public class ByteBufferWrap
{
	/// <summary>
	/// Only the names listed here are passed to RegisterLib below, so a ByteBuffer method absent
	/// from this table cannot be called from Lua.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("Close", Close),
		new LuaMethod("WriteByte", WriteByte),
		new LuaMethod("WriteInt", WriteInt),
		new LuaMethod("WriteShort", WriteShort),
		new LuaMethod("WriteLong", WriteLong),
		new LuaMethod("WriteFloat", WriteFloat),
		new LuaMethod("WriteDouble", WriteDouble),
		new LuaMethod("WriteString", WriteString),
		new LuaMethod("WriteBytes", WriteBytes),
		new LuaMethod("ReadByte", ReadByte),
		new LuaMethod("ReadInt", ReadInt),
		new LuaMethod("ReadShort", ReadShort),
		new LuaMethod("ReadLong", ReadLong),
		new LuaMethod("ReadFloat", ReadFloat),
		new LuaMethod("ReadDouble", ReadDouble),
		new LuaMethod("ReadString", ReadString),
		new LuaMethod("ReadBytes", ReadBytes),
		new LuaMethod("ToBytes", ToBytes),
		new LuaMethod("Flush", Flush),
		new LuaMethod("New", _CreateByteBuffer),
		new LuaMethod("GetClassType", GetClassType),
	};

	static LuaField[] fields = new LuaField[]
	{
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateByteBuffer(IntPtr L)
	{
		// The constructor is chosen by argument count: 0 gives an empty buffer, 1 gives a buffer
		// seeded with bytes, and 2 or more raises a Lua error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			System.Collections.ByteBuffer.ByteBuffer obj = new System.Collections.ByteBuffer.ByteBuffer();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1)
		{
			// The single argument is read as an array of numbers converted to byte and handed to
			// the seeding constructor.
			byte[] objs0 = LuaScriptMgr.GetArrayNumber<byte>(L, 1);
			System.Collections.ByteBuffer.ByteBuffer obj = new System.Collections.ByteBuffer.ByteBuffer(objs0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: ByteBuffer.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(System.Collections.ByteBuffer.ByteBuffer));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		// The library is registered under the full namespace-qualified name with plain object as
		// its base, so Lua scripts must use that dotted name.
		LuaScriptMgr.RegisterLib(L, "System.Collections.ByteBuffer.ByteBuffer", typeof(System.Collections.ByteBuffer.ByteBuffer), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Close(IntPtr L)
	{
		// Close takes only the buffer; returning 0 tells Lua that nothing was pushed.
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Collections.ByteBuffer.ByteBuffer obj = LuaScriptMgr.GetNetObject<System.Collections.ByteBuffer.ByteBuffer>(L, 1);
		obj.Close();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WriteByte(IntPtr L)
	{
		// Two arguments are required: the buffer in slot 1 and the value in slot 2. So
		// buf:WriteByte(65) passes the check, while buf.WriteByte(65) supplies one argument and
		// fails.
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Collections.ByteBuffer.ByteBuffer obj = LuaScriptMgr.GetNetObject<System.Collections.ByteBuffer.ByteBuffer>(L, 1);
		// GetNumber yields a double, and the cast truncates toward zero, so 3.9 is written as 3
		// and -3.9 as -3.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.WriteByte(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WriteInt(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Collections.ByteBuffer.ByteBuffer obj = LuaScriptMgr.GetNetObject<System.Collections.ByteBuffer.ByteBuffer>(L, 1);
		// The same truncation applies before WriteInt, so 7.5 is written as the int 7.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.WriteInt(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WriteShort(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Collections.ByteBuffer.ByteBuffer obj = LuaScriptMgr.GetNetObject<System.Collections.ByteBuffer.ByteBuffer>(L, 1);
		// The value is narrowed to ushort, so 300.5 becomes 300. A negative value or one above
		// 65535 lies outside ushort, and C# leaves such an unchecked conversion's result
		// unspecified.
		ushort arg0 = (ushort)LuaScriptMgr.GetNumber(L, 2);
		obj.WriteShort(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WriteLong(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Collections.ByteBuffer.ByteBuffer obj = LuaScriptMgr.GetNetObject<System.Collections.ByteBuffer.ByteBuffer>(L, 1);
		// Lua numbers arrive as doubles, which hold integers exactly only up to 2^53, so a larger
		// value such as 2^53 + 1 is already rounded to 2^53 before WriteLong sees it.
		long arg0 = (long)LuaScriptMgr.GetNumber(L, 2);
		obj.WriteLong(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WriteFloat(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Collections.ByteBuffer.ByteBuffer obj = LuaScriptMgr.GetNetObject<System.Collections.ByteBuffer.ByteBuffer>(L, 1);
		// Narrowing to float keeps about seven significant digits, so 0.1 is written as the
		// nearest float and not as the double Lua held.
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.WriteFloat(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WriteDouble(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Collections.ByteBuffer.ByteBuffer obj = LuaScriptMgr.GetNetObject<System.Collections.ByteBuffer.ByteBuffer>(L, 1);
		// No cast is needed here; the double from Lua goes to WriteDouble unchanged.
		double arg0 = LuaScriptMgr.GetNumber(L, 2);
		obj.WriteDouble(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WriteString(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Collections.ByteBuffer.ByteBuffer obj = LuaScriptMgr.GetNetObject<System.Collections.ByteBuffer.ByteBuffer>(L, 1);
		// Slot 2 is read as a Lua string and passed to WriteString.
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.WriteString(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int WriteBytes(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		System.Collections.ByteBuffer.ByteBuffer obj = LuaScriptMgr.GetNetObject<System.Collections.ByteBuffer.ByteBuffer>(L, 1);
		// Slot 2 is read as an array of numbers converted to byte, as the one-argument constructor
		// does.
		byte[] objs0 = LuaScriptMgr.GetArrayNumber<byte>(L, 2);
		obj.WriteBytes(objs0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReadByte(IntPtr L)
	{
		// Each Read method takes only the buffer, so any count but one fails. The value it returns
		// is pushed as the single result.
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Collections.ByteBuffer.ByteBuffer obj = LuaScriptMgr.GetNetObject<System.Collections.ByteBuffer.ByteBuffer>(L, 1);
		// ReadByte returns an int, so Lua receives a plain number.
		int o = obj.ReadByte();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReadInt(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Collections.ByteBuffer.ByteBuffer obj = LuaScriptMgr.GetNetObject<System.Collections.ByteBuffer.ByteBuffer>(L, 1);
		int o = obj.ReadInt();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReadShort(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Collections.ByteBuffer.ByteBuffer obj = LuaScriptMgr.GetNetObject<System.Collections.ByteBuffer.ByteBuffer>(L, 1);
		// ReadShort returns a ushort, so the number Lua receives is never negative.
		ushort o = obj.ReadShort();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReadLong(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Collections.ByteBuffer.ByteBuffer obj = LuaScriptMgr.GetNetObject<System.Collections.ByteBuffer.ByteBuffer>(L, 1);
		long o = obj.ReadLong();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReadFloat(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Collections.ByteBuffer.ByteBuffer obj = LuaScriptMgr.GetNetObject<System.Collections.ByteBuffer.ByteBuffer>(L, 1);
		float o = obj.ReadFloat();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReadDouble(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Collections.ByteBuffer.ByteBuffer obj = LuaScriptMgr.GetNetObject<System.Collections.ByteBuffer.ByteBuffer>(L, 1);
		double o = obj.ReadDouble();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReadString(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Collections.ByteBuffer.ByteBuffer obj = LuaScriptMgr.GetNetObject<System.Collections.ByteBuffer.ByteBuffer>(L, 1);
		string o = obj.ReadString();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ReadBytes(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Collections.ByteBuffer.ByteBuffer obj = LuaScriptMgr.GetNetObject<System.Collections.ByteBuffer.ByteBuffer>(L, 1);
		byte[] o = obj.ReadBytes();
		// The byte array is handed back through PushArray rather than Push, as ToBytes below is.
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToBytes(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Collections.ByteBuffer.ByteBuffer obj = LuaScriptMgr.GetNetObject<System.Collections.ByteBuffer.ByteBuffer>(L, 1);
		// ToBytes returns the buffer's content as a byte array, pushed as one result; the buffer
		// stays open for further use by Lua.
		byte[] o = obj.ToBytes();
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Flush(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		System.Collections.ByteBuffer.ByteBuffer obj = LuaScriptMgr.GetNetObject<System.Collections.ByteBuffer.ByteBuffer>(L, 1);
		// Flush, like Close, pushes nothing, so it reports zero results to Lua.
		obj.Flush();
		return 0;
	}
}
