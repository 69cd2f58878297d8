/*
 * Exposes CrossPlatformInterface to Lua, with System.Object as its base type. Lua gets a
 * zero-argument constructor and three read-only properties: one read from an instance, and two
 * static ones read without any object.
 */
using System;
using LuaInterface;

public class CrossPlatformInterfaceWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreateCrossPlatformInterface),
		new LuaMethod("GetClassType", GetClassType),
	};

	static LuaField[] fields = new LuaField[]
	{
		new LuaField("CrossPlatFormInstance", get_CrossPlatFormInstance, null),
		new LuaField("platform", get_platform, null),
		new LuaField("Instance", get_Instance, null),
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateCrossPlatformInterface(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// A new object is made only when New is called with no arguments; any argument count
		// raises a Lua error.
		if (count == 0)
		{
			CrossPlatformInterface obj = new CrossPlatformInterface();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: CrossPlatformInterface.New");
		return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, typeof(CrossPlatformInterface));
        return 1;
    }

    public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "CrossPlatformInterface", typeof(CrossPlatformInterface), regs, fields, typeof(System.Object));
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_CrossPlatFormInstance(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CrossPlatformInterface obj = (CrossPlatformInterface)o;

        // A null target leads to a Lua error, which does not return. A table at slot 1 means the
        // member name was not found, and any other value means Lua indexed nil.
        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name CrossPlatFormInstance");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index CrossPlatFormInstance on a nil value");
            }
        }

        LuaScriptMgr.PushObject(L, obj.CrossPlatFormInstance);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_platform(IntPtr L)
    {
        // Platform is static, so the getter does not read or check stack slot 1.
        LuaScriptMgr.PushObject(L, CrossPlatformInterface.platform);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_Instance(IntPtr L)
    {
        LuaScriptMgr.PushObject(L, CrossPlatformInterface.Instance);
        return 1;
    }

}
