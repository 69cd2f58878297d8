/// <summary>
/// Exposes the UnityEngine.Space enum to Lua as a library named UnityEngine.Space: World and Self
/// each push that enum value, and IntToEnum turns a Lua number into a Space value. Register has to
/// run on a Lua state before scripts can read these entries.
/// </summary>
public class SpaceWrap
{
    public SpaceWrap()
    {
    }

    private static LuaMethod[] enums = new LuaMethod[] { new LuaMethod("World", GetWorld), new LuaMethod("Self", GetSelf), new LuaMethod("IntToEnum", IntToEnum) };

    public static void Register(System.IntPtr L)
    {
        LuaScriptMgr.RegisterLib(L, "UnityEngine.Space", typeof(UnityEngine.Space), enums);
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int GetWorld(System.IntPtr L)
    {
        LuaScriptMgr.Push(L, UnityEngine.Space.World);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int GetSelf(System.IntPtr L)
    {
        LuaScriptMgr.Push(L, UnityEngine.Space.Self);
        return 1;
    }

    [LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
    private static int IntToEnum(System.IntPtr L)
    {
        // lua_tonumber yields a double, and the int cast truncates toward zero, so 1.9 becomes 1
        // before being cast to Space.
        int arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 1);
        UnityEngine.Space o = (UnityEngine.Space)arg0;
        LuaScriptMgr.Push(L, o);
        return 1;
    }
}
