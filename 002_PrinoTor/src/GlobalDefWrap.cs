using System;
using LuaInterface;

public class GlobalDefWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreateGlobalDef),
		new LuaMethod("GetClassType", GetClassType),
	};

	static LuaField[] fields = new LuaField[]
	{
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateGlobalDef(IntPtr L)
	{
		if (LuaDLL.lua_gettop(L) == 0)
		{
			prinotor.definition.GlobalDef obj = new prinotor.definition.GlobalDef();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: GlobalDef.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(prinotor.definition.GlobalDef));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "prinotor.definition.GlobalDef", typeof(prinotor.definition.GlobalDef), regs, fields, typeof(object));
	}
}
