// Replaces uLua's LuaInterface basics (LuaDLL, LuaTypes, LuaCSFunction, registration records), forwarding to KeraLua.
using System;
using KeraLua;

namespace LuaInterface
{
	public delegate int LuaCSFunction(IntPtr L);

	public enum LuaTypes
	{
		LUA_TNONE = -1, LUA_TNIL = 0, LUA_TBOOLEAN = 1, LUA_TLIGHTUSERDATA = 2, LUA_TNUMBER = 3,
		LUA_TSTRING = 4, LUA_TTABLE = 5, LUA_TFUNCTION = 6, LUA_TUSERDATA = 7, LUA_TTHREAD = 8
	}

	[AttributeUsage(AttributeTargets.Method)]
	public class MonoPInvokeCallbackAttribute : Attribute
	{
		public MonoPInvokeCallbackAttribute(Type type) { }
	}

	/// <summary>A Lua error seen from C#: a failed chunk or call, or luaL_error inside a wrap.</summary>
	public class LuaException : Exception
	{
		public LuaException(string message) : base(message) { }
	}

	public class LuaState
	{
		public IntPtr L;
	}

	public static class LuaDLL
	{
		/// <summary>Raises a Lua error: throws, and the trampoline that called the wrap hands it to Lua.</summary>
		public static int luaL_error(IntPtr L, string message) { throw new LuaException(message); }
		public static LuaTypes lua_type(IntPtr L, int index) { return (LuaTypes)Lua.FromIntPtr(L).Type(index); }
		public static int lua_gettop(IntPtr L) { return Lua.FromIntPtr(L).GetTop(); }
		public static void lua_settop(IntPtr L, int top) { Lua.FromIntPtr(L).SetTop(top); }
		public static bool lua_isnil(IntPtr L, int index) { return Lua.FromIntPtr(L).IsNil(index); }
		public static double lua_tonumber(IntPtr L, int index) { return Lua.FromIntPtr(L).ToNumber(index); }
		public static void lua_pushnumber(IntPtr L, double number) { LuaScriptMgr.PushNumber(Lua.FromIntPtr(L), number); }
		public static void lua_pushstring(IntPtr L, string s) { LuaScriptMgr.PushString(Lua.FromIntPtr(L), s); }
		public static void lua_pushlstring(IntPtr L, byte[] bytes, int length)
		{
			byte[] b = bytes.Length == length ? bytes : new byte[length];
			if (b != bytes) Array.Copy(bytes, b, length);
			Lua.FromIntPtr(L).PushBuffer(b);
		}
	}
}

public class LuaMethod
{
	public string name;
	public LuaInterface.LuaCSFunction func;
	public LuaMethod(string name, LuaInterface.LuaCSFunction func) { this.name = name; this.func = func; }
}

public class LuaField
{
	public string name;
	public LuaInterface.LuaCSFunction getter, setter;
	public LuaField(string name, LuaInterface.LuaCSFunction getter, LuaInterface.LuaCSFunction setter) { this.name = name; this.getter = getter; this.setter = setter; }
}

/// <summary>A Lua string taken or given as raw bytes (no text decoding).</summary>
public class LuaStringBuffer
{
	public byte[] buffer;
	public LuaStringBuffer(byte[] buffer) { this.buffer = buffer; }
}

[AttributeUsage(AttributeTargets.All)]
public class NoToLuaAttribute : Attribute
{
}
