/*
 * Exposes UnityEngine.AsyncOperation to Lua through New and GetClassType. The base is plain
 * object, so the library carries no Unity equality metamethod.
 */
using System;
using LuaInterface;

public class AsyncOperationWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreateAsyncOperation),
		new LuaMethod("GetClassType", GetClassType),
	};

	static LuaField[] fields = new LuaField[]
	{
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateAsyncOperation(IntPtr L)
	{
		// New builds an operation only when called without arguments, pushing it as one result;
		// any argument makes it raise a Lua error.
		if (LuaDLL.lua_gettop(L) == 0)
		{
			UnityEngine.AsyncOperation obj = new UnityEngine.AsyncOperation();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: AsyncOperation.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(UnityEngine.AsyncOperation));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "UnityEngine.AsyncOperation", typeof(UnityEngine.AsyncOperation), regs, fields, typeof(object));
	}
}
