/*
 * Exposes a Unity component, PresentController, to Lua scripts by registering a table of static
 * callbacks under the Lua name "PresentController". Each callback reads its arguments from the Lua
 * stack of the state L, calls the matching member on the component, and pushes any result back.
 * The int a callback returns is the number of values it left on the stack for Lua. Register must
 * run on a Lua state before scripts use the name, because it is what binds the method and field
 * tables below.
 */
using System;
using UnityEngine;
using LuaInterface;

public class PresentControllerWrap
{
    /// <summary>
    /// Method table handed to RegisterLib: each entry pairs the name Lua scripts call with the C#
    /// callback that serves it, including the "New" constructor slot and the "__eq" comparison
    /// metamethod.
    /// </summary>
    public static LuaMethod[] regs = new LuaMethod[]
    {
        new LuaMethod("InitControllerData", new LuaCSFunction(InitControllerData)),
        new LuaMethod("MoveToCoinEndPosition", new LuaCSFunction(MoveToCoinEndPosition)),
        new LuaMethod("New", new LuaCSFunction(_CreatePresentController)),
        new LuaMethod("GetClassType", new LuaCSFunction(GetClassType)),
        new LuaMethod("__eq", new LuaCSFunction(Lua_Eq)),
    };

    /// <summary>
    /// The one property Lua can read and write; the getter serves reads of coinAnimation and the
    /// setter serves assignments to it.
    /// </summary>
    static LuaField[] fields = new LuaField[]
    {
        new LuaField("coinAnimation", new LuaCSFunction(get_coinAnimation), new LuaCSFunction(set_coinAnimation)),
    };

    public static void Register(IntPtr L)
    {
        // Passes MonoBehaviour as the base type alongside the PresentController type.
        LuaScriptMgr.RegisterLib(L, "PresentController", typeof(PresentController), regs, fields, typeof(MonoBehaviour));
    }

    /// <summary>
    /// Lua cannot construct this component: calling PresentController.New always raises a Lua
    /// error.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreatePresentController(IntPtr L)
    {
        LuaDLL.luaL_error(L, "PresentController class does not have a constructor function");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, typeof(PresentController));
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_coinAnimation(IntPtr L)
    {
        // Slot 1 holds the object being indexed; the cast yields null when Lua passed nil or a
        // table with no C# object behind it.
        object target = LuaScriptMgr.GetLuaObject(L, 1);
        PresentController controller = (PresentController)target;

        if (controller == null)
        {
            LuaTypes luaType = LuaDLL.lua_type(L, 1);

            // A plain Lua table means the member name was not found on it; anything else is
            // reported as indexing a nil value. luaL_error does not return, so the Push below runs
            // only for a live controller.
            if (luaType == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name coinAnimation");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index coinAnimation on a nil value");
            }
        }

        LuaScriptMgr.Push(L, controller.coinAnimation);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_coinAnimation(IntPtr L)
    {
        object target = LuaScriptMgr.GetLuaObject(L, 1);
        PresentController controller = (PresentController)target;

        if (controller == null)
        {
            LuaTypes luaType = LuaDLL.lua_type(L, 1);

            if (luaType == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name coinAnimation");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index coinAnimation on a nil value");
            }
        }

        // For an assignment Lua passes object, key, value, so the new Animation is read from slot
        // 3, not slot 2.
        controller.coinAnimation = LuaScriptMgr.GetUnityObject<Animation>(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int InitControllerData(IntPtr L)
    {
        // Four slots because the call is made as controller:InitControllerData(gold, iconIndex,
        // coinIndex), with the controller as slot 1.
        LuaScriptMgr.CheckArgsCount(L, 4);
        PresentController controller = LuaScriptMgr.GetUnityObject<PresentController>(L, 1);
        // Lua numbers are doubles, so the casts truncate: a gold value of 12.7 arrives as 12.
        ulong gold = (ulong)LuaScriptMgr.GetNumber(L, 2);
        int iconIndex = (int)LuaScriptMgr.GetNumber(L, 3);
        int coinIndex = (int)LuaScriptMgr.GetNumber(L, 4);
        controller.InitControllerData(gold, iconIndex, coinIndex);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int MoveToCoinEndPosition(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        PresentController controller = LuaScriptMgr.GetUnityObject<PresentController>(L, 1);
        Vector3 position = LuaScriptMgr.GetVector3(L, 2);
        // belongTo is read as a number and truncated to int, as with the indices above.
        int belongTo = (int)LuaScriptMgr.GetNumber(L, 3);
        controller.MoveToCoinEndPosition(position, belongTo);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Lua_Eq(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        // Arguments that are not UnityEngine.Object values turn into null through the as cast.
        UnityEngine.Object left = LuaScriptMgr.GetVarObject(L, 1) as UnityEngine.Object;
        UnityEngine.Object right = LuaScriptMgr.GetVarObject(L, 2) as UnityEngine.Object;
        // Uses UnityEngine.Object's == operator, so a destroyed object compares equal to null.
        bool isEqual = left == right;
        LuaScriptMgr.Push(L, isEqual);
        return 1;
    }
}
