/*
 * Exposes CoroutineComponent to Lua through LuaInterface. Register hands the method table and the
 * field table to LuaScriptMgr.RegisterLib, with MonoBehaviour as the base type. Each callback
 * reads its arguments from the Lua stack, calls the matching member on the component found at
 * stack slot 1, and pushes any result back. The number each callback returns is how many values it
 * left on the stack for Lua.
 */
using System;
using LuaInterface;

public class CoroutineComponentWrap
{
	/// <summary>
	/// Maps each Lua-visible name to its static callback; "New" goes to a callback that only raises
	/// an error, and "__eq" gives Lua equality for these objects.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("PushLuaFunctionCallRunInDelay", PushLuaFunctionCallRunInDelay),
		new LuaMethod("PushLuaFunctionCallRunInFrame", PushLuaFunctionCallRunInFrame),
		new LuaMethod("RemoveCall", RemoveCall),
		new LuaMethod("PopLuaFunctionCallRunInDelay", PopLuaFunctionCallRunInDelay),
		new LuaMethod("PopAllLuaFunctionRunInDelay", PopAllLuaFunctionRunInDelay),
		new LuaMethod("New", _CreateCoroutineComponent),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__eq", Lua_Eq),
	};

	/// <summary>
	/// Property accessors for the two integer members; each has a getter and a setter, so Lua can
	/// both read and assign them.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("coroutId", get_coroutId, set_coroutId),
		new LuaField("activeCount", get_activeCount, set_activeCount),
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateCoroutineComponent(IntPtr L)
	{
		// Lua cannot create the component this way, so any call to New raises a Lua error instead
		// of returning an object.
		LuaDLL.luaL_error(L, "CoroutineComponent class does not have a constructor function");
		return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, typeof(CoroutineComponent));
        return 1;
    }

    public static void Register(IntPtr L)
	{
		// Registration must run before Lua scripts can use the CoroutineComponent name.
		LuaScriptMgr.RegisterLib(L, "CoroutineComponent", typeof(CoroutineComponent), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_coroutId(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CoroutineComponent obj = (CoroutineComponent)o;

        // A null object gets one of two error messages: a table at slot 1 means the member name
        // was not found, and anything else means Lua indexed a nil value. luaL_error does not
        // return, so the push below runs only when an object was found.
        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name coroutId");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index coroutId on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.coroutId);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_activeCount(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CoroutineComponent obj = (CoroutineComponent)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name activeCount");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index activeCount on a nil value");
            }
        }

        LuaScriptMgr.Push(L, obj.activeCount);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_coroutId(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CoroutineComponent obj = (CoroutineComponent)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name coroutId");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index coroutId on a nil value");
            }
        }

        // The value comes from stack slot 3, after the object and the key, and the cast to Int32
        // truncates any fraction, so 2.9 is stored as 2.
        obj.coroutId = (Int32)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_activeCount(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        CoroutineComponent obj = (CoroutineComponent)o;

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name activeCount");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index activeCount on a nil value");
            }
        }

        obj.activeCount = (Int32)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int PushLuaFunctionCallRunInDelay(IntPtr L)
    {
        // The stack size sets how many trailing arguments go into the params array.
        int count = LuaDLL.lua_gettop(L);

        CoroutineComponent obj = LuaScriptMgr.GetUnityObject<CoroutineComponent>(L, 1);
        LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 2);
        Int32 arg1 = (Int32)LuaScriptMgr.GetNumber(L, 3);
        Single arg2 = (Single)LuaScriptMgr.GetNumber(L, 4);
        // Slots 1 to 4 hold the component, the function, the integer and the delay, so the extra
        // arguments start at slot 5 and there are count - 4 of them. With 6 arguments, slots 5 and
        // 6 become a two-element array; with exactly 4, the array is empty.
        Object[] arg3 = LuaScriptMgr.GetParamsObject(L, 5, count - 4);
        int o = obj.PushLuaFunctionCallRunInDelay(arg0, arg1, arg2, arg3);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int PushLuaFunctionCallRunInFrame(IntPtr L)
    {
        int count = LuaDLL.lua_gettop(L);

        CoroutineComponent obj = LuaScriptMgr.GetUnityObject<CoroutineComponent>(L, 1);
        LuaFunction arg0 = LuaScriptMgr.GetLuaFunction(L, 2);
        Int32 arg1 = (Int32)LuaScriptMgr.GetNumber(L, 3);
        // In this variant there is no float argument, so the extras start at slot 4 and there are
        // count - 3 of them.
        Object[] arg2 = LuaScriptMgr.GetParamsObject(L, 4, count - 3);
        int o = obj.PushLuaFunctionCallRunInFrame(arg0, arg1, arg2);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int RemoveCall(IntPtr L)
    {
        // The call must have exactly the component and one integer, and the result is the boolean
        // that RemoveCall returns.
        LuaScriptMgr.CheckArgsCount(L, 2);
        CoroutineComponent obj = LuaScriptMgr.GetUnityObject<CoroutineComponent>(L, 1);
        Int32 arg0 = (Int32)LuaScriptMgr.GetNumber(L, 2);
        bool o = obj.RemoveCall(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int PopLuaFunctionCallRunInDelay(IntPtr L)
    {
        // Only the component may be passed, and nothing is returned to Lua.
        LuaScriptMgr.CheckArgsCount(L, 1);
        CoroutineComponent obj = LuaScriptMgr.GetUnityObject<CoroutineComponent>(L, 1);
        obj.PopLuaFunctionCallRunInDelay();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int PopAllLuaFunctionRunInDelay(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        CoroutineComponent obj = LuaScriptMgr.GetUnityObject<CoroutineComponent>(L, 1);
        obj.PopAllLuaFunctionRunInDelay();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Lua_Eq(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        // Each operand is cast with as, so any value that is not a UnityEngine.Object becomes
        // null; two such values therefore compare equal. Because both variables are typed as
        // UnityEngine.Object, Unity's overloaded == is used, and it treats a destroyed object as
        // equal to null.
        UnityEngine.Object arg0 = LuaScriptMgr.GetVarObject(L, 1) as UnityEngine.Object;
        UnityEngine.Object arg1 = LuaScriptMgr.GetVarObject(L, 2) as UnityEngine.Object;
        bool o = arg0 == arg1;
        LuaScriptMgr.Push(L, o);
        return 1;
    }

}
