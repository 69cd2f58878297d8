/// <summary>
/// Binds SpawnEffectManager to Lua by registering a method table and a field table, with
/// SpawnManager passed as its base type. Each callback reads its arguments from the Lua stack by
/// position, the manager first, calls the matching C# member, pushes any result and returns how
/// many values it pushed.
/// </summary>
public class SpawnEffectManagerWrap
{
    public SpawnEffectManagerWrap()
    {
    }

    public static LuaMethod[] regs = new LuaMethod[] {
		new LuaMethod("OnSpawnEffectByName", OnSpawnEffectByName),
		new LuaMethod("OnRecycleEffect", OnRecycleEffect),
		new LuaMethod("New", _CreateSpawnEffectManager),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__eq", Lua_Eq),
	};

    /// <summary>
    /// The setter is null, so Lua can read Instance but has no way to assign it.
    /// </summary>
    private static LuaField[] fields = new LuaField[] { new LuaField("Instance", get_Instance, null) };

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int _CreateSpawnEffectManager(System.IntPtr L)
    {
        // Calling New from Lua always raises an error, so scripts must get a manager some other
        // way, such as the Instance field.
        LuaInterface.LuaDLL.luaL_error(L, "SpawnEffectManager class does not have a constructor function");
        return 0;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int GetClassType(System.IntPtr L)
    {
        LuaScriptMgr.Push(L, typeof(SpawnEffectManager));
        return 1;
    }

    public static void Register(System.IntPtr L)
    {
        LuaScriptMgr.RegisterLib(L, "SpawnEffectManager", typeof(SpawnEffectManager), regs, fields, typeof(PrinoTor.Obnonex.MJ.SpawnManager));
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int get_Instance(System.IntPtr L)
    {
        LuaScriptMgr.Push(L, SpawnEffectManager.Instance);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int OnSpawnEffectByName(System.IntPtr L)
    {
        // Exactly two stack values are required: the manager, then the effect name.
        LuaScriptMgr.CheckArgsCount(L, 2);
        SpawnEffectManager obj = LuaScriptMgr.GetUnityObject<SpawnEffectManager>(L, 1);
        string arg0 = LuaScriptMgr.GetLuaString(L, 2);
        UnityEngine.GameObject o = obj.OnSpawnEffectByName(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int OnRecycleEffect(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        SpawnEffectManager obj = LuaScriptMgr.GetUnityObject<SpawnEffectManager>(L, 1);
        UnityEngine.GameObject arg0 = LuaScriptMgr.GetUnityObject<UnityEngine.GameObject>(L, 2);
        obj.OnRecycleEffect(arg0);
        // Nothing is pushed for the void call, hence zero results.
        return 0;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int Lua_Eq(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        // The as cast gives null for any value that is not a UnityEngine.Object, so two such
        // values compare equal; Unity's overloaded == also treats a destroyed object as equal to
        // null.
        UnityEngine.Object obj1 = LuaScriptMgr.GetVarObject(L, 1) as UnityEngine.Object;
        UnityEngine.Object obj2 = LuaScriptMgr.GetVarObject(L, 2) as UnityEngine.Object;
        bool o = obj1 == obj2;
        LuaScriptMgr.Push(L, o);
        return 1;
    }
}
