/*
 * Exposes the QConsole class to Lua under the name "QConsole" so that scripts can create consoles
 * and read or replace their two callback delegates, onUpdateCallback and onGUICallback. Register
 * must run on a Lua state first, because it binds the method table and the field table below. Each
 * accessor finds the target console in stack slot 1, raises a Lua error when there is none, and
 * otherwise reads the field or writes it. Unlike the component wrapper, this class has a working
 * constructor.
 */
using System;
using LuaInterface;

public class QConsoleWrap
{
    /// <summary>
    /// Only construction and type lookup are callable as methods; everything else reaches Lua
    /// through the field table.
    /// </summary>
    public static LuaMethod[] regs = new LuaMethod[]
    {
        new LuaMethod("New", new LuaCSFunction(_CreateQConsole)),
        new LuaMethod("GetClassType", new LuaCSFunction(GetClassType)),
    };

    /// <summary>
    /// Getter and setter pairs for the two delegate fields, so Lua can read and replace either
    /// callback.
    /// </summary>
    static LuaField[] fields = new LuaField[]
    {
        new LuaField("onUpdateCallback", new LuaCSFunction(get_onUpdateCallback), new LuaCSFunction(set_onUpdateCallback)),
        new LuaField("onGUICallback", new LuaCSFunction(get_onGUICallback), new LuaCSFunction(set_onGUICallback)),
    };

    public static void Register(IntPtr L)
    {
        // The base type is object, since QConsole is registered as a plain C# class.
        LuaScriptMgr.RegisterLib(L, "QConsole", typeof(QConsole), regs, fields, typeof(object));
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateQConsole(IntPtr L)
    {
        // New accepts only an empty argument list: QConsole.New() returns a fresh console, and any
        // argument at all raises an error instead.
        int argCount = LuaDLL.lua_gettop(L);

        if (argCount == 0)
        {
            QConsole console = new QConsole();
            LuaScriptMgr.PushObject(L, console);
            return 1;
        }

        LuaDLL.luaL_error(L, "invalid arguments to method: QConsole.New");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, typeof(QConsole));
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_onUpdateCallback(IntPtr L)
    {
        // Slot 1 holds the console; a nil or a bare table gives null here, and the error path
        // below never returns.
        object target = LuaScriptMgr.GetLuaObject(L, 1);
        QConsole console = (QConsole)target;

        if (console == null)
        {
            LuaTypes luaType = LuaDLL.lua_type(L, 1);

            // The error text tells a table lacking this member apart from indexing a nil value.
            if (luaType == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name onUpdateCallback");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index onUpdateCallback on a nil value");
            }
        }

        // The cast to Delegate makes Push treat the callback as a delegate value rather than as an
        // arbitrary object.
        LuaScriptMgr.Push(L, (Delegate)console.onUpdateCallback);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_onGUICallback(IntPtr L)
    {
        object target = LuaScriptMgr.GetLuaObject(L, 1);
        QConsole console = (QConsole)target;

        if (console == null)
        {
            LuaTypes luaType = LuaDLL.lua_type(L, 1);

            if (luaType == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name onGUICallback");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index onGUICallback on a nil value");
            }
        }

        // Same delegate push as for onUpdateCallback.
        LuaScriptMgr.Push(L, (Delegate)console.onGUICallback);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_onUpdateCallback(IntPtr L)
    {
        object target = LuaScriptMgr.GetLuaObject(L, 1);
        QConsole console = (QConsole)target;

        if (console == null)
        {
            LuaTypes luaType = LuaDLL.lua_type(L, 1);

            if (luaType == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name onUpdateCallback");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index onUpdateCallback on a nil value");
            }
        }

        // The new value sits in slot 3, after the object and the key, and is converted to
        // QConsole.OnUpdateCallback before it is stored.
        console.onUpdateCallback = LuaScriptMgr.GetNetObject<QConsole.OnUpdateCallback>(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_onGUICallback(IntPtr L)
    {
        object target = LuaScriptMgr.GetLuaObject(L, 1);
        QConsole console = (QConsole)target;

        if (console == null)
        {
            LuaTypes luaType = LuaDLL.lua_type(L, 1);

            if (luaType == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name onGUICallback");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index onGUICallback on a nil value");
            }
        }

        // As with onUpdateCallback, the value comes from slot 3, this time as a
        // QConsole.OnGUICallback, and replaces the console's existing callback.
        console.onGUICallback = LuaScriptMgr.GetNetObject<QConsole.OnGUICallback>(L, 3);
        return 0;
    }
}
