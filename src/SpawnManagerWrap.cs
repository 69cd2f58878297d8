/// <summary>
/// Binds PrinoTor.Obnonex.MJ.SpawnManager to Lua under its full namespace name, with MJBehaviour
/// passed as the base type. Lua gets OnSpwan, OnRecycle and an overloaded Fetch, plus a readable
/// and writable caches field whose getter and setter check the receiver first. Callbacks take the
/// manager from stack slot 1, call the C# member and return the number of values pushed.
/// </summary>
public class SpawnManagerWrap
{
    public SpawnManagerWrap()
    {
    }

    public static LuaMethod[] regs = new LuaMethod[] {
		new LuaMethod("OnSpwan", OnSpwan),
		new LuaMethod("OnRecycle", OnRecycle),
		new LuaMethod("Fetch", Fetch),
		new LuaMethod("New", _CreateSpawnManager),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__eq", Lua_Eq),
	};

    /// <summary>
    /// Both a getter and a setter are given, so Lua can replace the whole caches array as well as
    /// read it.
    /// </summary>
    private static LuaField[] fields = new LuaField[] { new LuaField("caches", get_caches, set_caches) };

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int _CreateSpawnManager(System.IntPtr L)
    {
        // Calling New from Lua always raises an error, so scripts cannot construct a SpawnManager.
        LuaInterface.LuaDLL.luaL_error(L, "SpawnManager class does not have a constructor function");
        return 0;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int GetClassType(System.IntPtr L)
    {
        LuaScriptMgr.Push(L, typeof(PrinoTor.Obnonex.MJ.SpawnManager));
        return 1;
    }

    public static void Register(System.IntPtr L)
    {
        LuaScriptMgr.RegisterLib(L, "PrinoTor.Obnonex.MJ.SpawnManager", typeof(PrinoTor.Obnonex.MJ.SpawnManager), regs, fields, typeof(MJBehaviour));
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int get_caches(System.IntPtr L)
    {
        // The receiver in slot 1 is cast to SpawnManager; a null result leads to one of the two
        // Lua errors below.
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        PrinoTor.Obnonex.MJ.SpawnManager obj = (PrinoTor.Obnonex.MJ.SpawnManager)o;

        if (obj == null)
        {
            // The error text depends on what slot 1 holds: a table means the name is not a known
            // member, anything else is reported as indexing a nil value.
            LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

            if (types == LuaInterface.LuaTypes.LUA_TTABLE)
            {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name caches");
            }
            else
            {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index caches on a nil value");
            }
        }

        LuaScriptMgr.PushArray(L, obj.caches);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int set_caches(System.IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        PrinoTor.Obnonex.MJ.SpawnManager obj = (PrinoTor.Obnonex.MJ.SpawnManager)o;

        if (obj == null)
        {
            LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

            if (types == LuaInterface.LuaTypes.LUA_TTABLE)
            {
                LuaInterface.LuaDLL.luaL_error(L, "unknown member name caches");
            }
            else
            {
                LuaInterface.LuaDLL.luaL_error(L, "attempt to index caches on a nil value");
            }
        }

        // Slot 3 holds the assigned value; slots 1 and 2 are the receiver and the field name, as
        // in a Lua field assignment.
        obj.caches = LuaScriptMgr.GetNetObject<PrinoTor.Obnonex.MJ.CacheObject[]>(L, 3);
        return 0;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int OnSpwan(System.IntPtr L)
    {
        // Only the manager is expected, since OnSpwan takes no arguments.
        LuaScriptMgr.CheckArgsCount(L, 1);
        PrinoTor.Obnonex.MJ.SpawnManager obj = LuaScriptMgr.GetUnityObject<PrinoTor.Obnonex.MJ.SpawnManager>(L, 1);
        obj.OnSpwan();
        return 0;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int OnRecycle(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        PrinoTor.Obnonex.MJ.SpawnManager obj = LuaScriptMgr.GetUnityObject<PrinoTor.Obnonex.MJ.SpawnManager>(L, 1);
        UnityEngine.GameObject arg0 = LuaScriptMgr.GetUnityObject<UnityEngine.GameObject>(L, 2);
        obj.OnRecycle(arg0);
        return 0;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int Fetch(System.IntPtr L)
    {
        // The overload is chosen by stack size: obj:Fetch("fx") gives 2 and calls Fetch(name),
        // obj:Fetch("fx", parent) gives 3 and also passes a Transform; any other count falls
        // through to the error.
        int count = LuaInterface.LuaDLL.lua_gettop(L);

        if (count == 2)
        {
            PrinoTor.Obnonex.MJ.SpawnManager obj = LuaScriptMgr.GetUnityObject<PrinoTor.Obnonex.MJ.SpawnManager>(L, 1);
            string arg0 = LuaScriptMgr.GetLuaString(L, 2);
            UnityEngine.GameObject o = obj.Fetch(arg0);
            LuaScriptMgr.Push(L, o);
            return 1;
        }
        else if (count == 3)
        {
            PrinoTor.Obnonex.MJ.SpawnManager obj = LuaScriptMgr.GetUnityObject<PrinoTor.Obnonex.MJ.SpawnManager>(L, 1);
            string arg0 = LuaScriptMgr.GetLuaString(L, 2);
            UnityEngine.Transform arg1 = LuaScriptMgr.GetUnityObject<UnityEngine.Transform>(L, 3);
            UnityEngine.GameObject o = obj.Fetch(arg0, arg1);
            LuaScriptMgr.Push(L, o);
            return 1;
        }

        // Reached only when neither argument count matched.
        LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: SpawnManager.Fetch");
        return 0;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int Lua_Eq(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        // Same comparison as in SpawnEffectManagerWrap: non-Unity values become null via as, and
        // Unity's == treats destroyed objects as null.
        UnityEngine.Object obj1 = LuaScriptMgr.GetVarObject(L, 1) as UnityEngine.Object;
        UnityEngine.Object obj2 = LuaScriptMgr.GetVarObject(L, 2) as UnityEngine.Object;
        bool o = obj1 == obj2;
        LuaScriptMgr.Push(L, o);
        return 1;
    }
}
