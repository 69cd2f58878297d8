using System;
using LuaInterface;

public class ByteBufferWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreateByteBuffer),
		new LuaMethod("GetClassType", GetClassType),
	};

	static LuaField[] fields = new LuaField[]
	{
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateByteBuffer(IntPtr L)
	{
		if (LuaDLL.lua_gettop(L) == 0)
		{
			System.Collections.ByteBuffer.ByteBuffer obj = new System.Collections.ByteBuffer.ByteBuffer();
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
		LuaScriptMgr.RegisterLib(L, "System.Collections.ByteBuffer.ByteBuffer", typeof(System.Collections.ByteBuffer.ByteBuffer), regs, fields, typeof(object));
	}
}
