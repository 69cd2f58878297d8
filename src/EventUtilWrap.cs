/*
 * Exposes the static EventUtil API to Lua scripts as a table of named callbacks. Register passes
 * the regs table, the empty fields table and the EventUtil type to LuaScriptMgr.RegisterLib under
 * the Lua name "EventUtil", so it must run on a Lua state before scripts call any of these names.
 * Each Add wrapper reads a GameObject from stack slot 1, a Lua function from slot 2 and the
 * remaining slots as an object array, then forwards them to the EventUtil method of the same name.
 * Each Remove wrapper except RemoveScorllEnd first checks the argument count against 2 and
 * forwards only the object and the function. The wrappers keep no state of their own; any handler
 * bookkeeping lives in EventUtil.
 */
using System;
using LuaInterface;

public class EventUtilWrap
{
	/// <summary>
	/// Maps each Lua-visible name to the C# callback that runs when a script calls it. Scripts use
	/// the string, not the C# method name, so renaming a string breaks existing Lua callers even
	/// though the C# side still compiles. "New" maps to _CreateEventUtil, and "GetClassType"
	/// returns the reflected type.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("AddToolTipHandler", AddToolTipHandler),
		new LuaMethod("RemoveToolTipHandler", RemoveToolTipHandler),
		new LuaMethod("AddkeyHandler", AddkeyHandler),
		new LuaMethod("RemoveKeyHandler", RemoveKeyHandler),
		new LuaMethod("AddDropHandler", AddDropHandler),
		new LuaMethod("RemoveDropHandler", RemoveDropHandler),
		new LuaMethod("AddDragEndHandler", AddDragEndHandler),
		new LuaMethod("RemoveDragEndHandler", RemoveDragEndHandler),
		new LuaMethod("AddDragOutHandler", AddDragOutHandler),
		new LuaMethod("RemoveDragOutHandler", RemoveDragOutHandler),
		new LuaMethod("AddDragOverHandler", AddDragOverHandler),
		new LuaMethod("RemoveDragOverHandler", RemoveDragOverHandler),
		new LuaMethod("AddDragHandler", AddDragHandler),
		new LuaMethod("RemoveDragHandler", RemoveDragHandler),
		new LuaMethod("AddDragStartHandler", AddDragStartHandler),
		new LuaMethod("RemoveDragStartHandler", RemoveDragStartHandler),
		new LuaMethod("AddScrollHandler", AddScrollHandler),
		new LuaMethod("RemoveScrollHandler", RemoveScrollHandler),
		new LuaMethod("AddPressHandler", AddPressHandler),
		new LuaMethod("RemovePressHandler", RemovePressHandler),
		new LuaMethod("AddHoverHandler", AddHoverHandler),
		new LuaMethod("RemoveHoverHandler", RemoveHoverHandler),
		new LuaMethod("AddDoubleClickHandler", AddDoubleClickHandler),
		new LuaMethod("RemoveDoubleClickHandler", RemoveDoubleClickHandler),
		new LuaMethod("AddClickHandler", AddClickHandler),
		new LuaMethod("RemoveClickHandler", RemoveClickHandler),
		new LuaMethod("AddOnTweenHandler", AddOnTweenHandler),
		new LuaMethod("RemoveTweenHandler", RemoveTweenHandler),
		new LuaMethod("AddOnTweenPositionHandler", AddOnTweenPositionHandler),
		new LuaMethod("RemoveTweenPositionHandler", RemoveTweenPositionHandler),
		new LuaMethod("AddOnTweenScaleHandler", AddOnTweenScaleHandler),
		new LuaMethod("RemoveTweenScaleHandler", RemoveTweenScaleHandler),
		new LuaMethod("AddOnSelectHandler", AddOnSelectHandler),
		new LuaMethod("RemovenSelectHandler", RemovenSelectHandler),
		new LuaMethod("AddInputSubmitHandler", AddInputSubmitHandler),
		new LuaMethod("RemovenInputSubmitHandler", RemovenInputSubmitHandler),
		new LuaMethod("AddToggleChangeHandler", AddToggleChangeHandler),
		new LuaMethod("RemovenToggleChangeHandler", RemovenToggleChangeHandler),
		new LuaMethod("AddSliderChangeHandler", AddSliderChangeHandler),
		new LuaMethod("RemovenSliderChangeHandler", RemovenSliderChangeHandler),
		new LuaMethod("AddITweenCompleteHandler", AddITweenCompleteHandler),
		new LuaMethod("RemoveITweenCompleteHandler", RemoveITweenCompleteHandler),
		new LuaMethod("AddITweenUpdateHandler", AddITweenUpdateHandler),
		new LuaMethod("RemoveITweenUpdateHandler", RemoveITweenUpdateHandler),
		new LuaMethod("AddITweenTurnHandler", AddITweenTurnHandler),
		new LuaMethod("RemoveITweenTurnHandler", RemoveITweenTurnHandler),
		new LuaMethod("AddScorllEnd", AddScorllEnd),
		new LuaMethod("RemoveScorllEnd", RemoveScorllEnd),
		new LuaMethod("AddDestoryHandler", AddDestoryHandler),
		new LuaMethod("RemoveDestoryHandler", RemoveDestoryHandler),
		new LuaMethod("New", _CreateEventUtil),
		new LuaMethod("GetClassType", GetClassType),
	};

	/// <summary>
	/// Empty, so RegisterLib publishes no fields or properties for EventUtil, and scripts see only
	/// the methods listed in regs.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
	};

	/// <summary>
	/// Lua constructor for EventUtil, reached from scripts as EventUtil.New(). The attribute marks
	/// the method as a callback the native Lua runtime can invoke, which ahead-of-time compiled
	/// builds require.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateEventUtil(IntPtr L)
	{
		// lua_gettop returns the number of arguments on the stack. For EventUtil.New() that number
		// is 0, which is the only case this constructor accepts.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			EventUtil obj = new EventUtil();
			// Pushing the new instance leaves one value on the stack, which matches the return of
			// 1 that tells Lua how many results to take.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		// Any argument makes the call fail: EventUtil.New(1) has a count of 1 and raises a Lua
		// error with this message. The return 0 below only satisfies the int signature.
		LuaDLL.luaL_error(L, "invalid arguments to method: EventUtil.New");
		return 0;
	}

	/// <summary>
	/// Pushes the System.Type of EventUtil as a single result and ignores any arguments passed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(EventUtil));
		return 1;
	}

	/// <summary>
	/// Binds regs and fields to the Lua name "EventUtil", with System.Object as the base type. Call
	/// this once per Lua state before any script runs, because none of the callbacks can be reached
	/// until it has run.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "EventUtil", typeof(EventUtil), regs, fields, typeof(System.Object));
	}

	/// <summary>
	/// Forwards to EventUtil.AddToolTipHandler. Like every wrapper below, it pushes nothing and
	/// returns 0, so the Lua call yields no value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddToolTipHandler(IntPtr L)
	{
		// No count check happens here; the stack size is read only to size the trailing argument
		// array.
		int count = LuaDLL.lua_gettop(L);
		UnityEngine.GameObject arg0 = LuaScriptMgr.GetUnityObject<UnityEngine.GameObject>(L, 1);
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		// Slots from 3 onward become extra arguments. A call with (go, fn, 7, "a") has count 4, so
		// count - 2 = 2 values are gathered starting at slot 3. A call with only (go, fn) asks for
		// 0 values.
		System.Object[] arg2 = LuaScriptMgr.GetParamsObject(L, 3, count - 2);
		EventUtil.AddToolTipHandler(arg0, arg1, arg2);
		return 0;
	}

	/// <summary>
	/// Removal takes only the GameObject and the function. Any trailing values that were given when
	/// the handler was added are not part of this call.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveToolTipHandler(IntPtr L)
	{
		// Checks the argument count against 2 before any stack slot is read.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = LuaScriptMgr.GetUnityObject<UnityEngine.GameObject>(L, 1);
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		EventUtil.RemoveToolTipHandler(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Has the same shape as the tooltip wrapper and forwards to EventUtil.AddkeyHandler. Its Lua
	/// name keeps the lowercase k, while its removal counterpart is registered as RemoveKeyHandler.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddkeyHandler(IntPtr L)
	{
		// The count includes the GameObject and the function, which is why 2 is subtracted when
		// sizing the extra values.
		int count = LuaDLL.lua_gettop(L);
		UnityEngine.GameObject arg0 = LuaScriptMgr.GetUnityObject<UnityEngine.GameObject>(L, 1);
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		System.Object[] arg2 = LuaScriptMgr.GetParamsObject(L, 3, count - 2);
		EventUtil.AddkeyHandler(arg0, arg1, arg2);
		return 0;
	}

	/// <summary>
	/// Forwards to EventUtil.RemoveKeyHandler. Scripts pair it with AddkeyHandler even though the
	/// two names differ in case.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveKeyHandler(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = LuaScriptMgr.GetUnityObject<UnityEngine.GameObject>(L, 1);
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		EventUtil.RemoveKeyHandler(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Forwards to EventUtil.AddDropHandler, reading the object, function and trailing values
	/// exactly as AddToolTipHandler does.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddDropHandler(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		UnityEngine.GameObject arg0 = LuaScriptMgr.GetUnityObject<UnityEngine.GameObject>(L, 1);
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		System.Object[] arg2 = LuaScriptMgr.GetParamsObject(L, 3, count - 2);
		EventUtil.AddDropHandler(arg0, arg1, arg2);
		return 0;
	}

	/// <summary>
	/// Two-argument counterpart that forwards to EventUtil.RemoveDropHandler.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveDropHandler(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = LuaScriptMgr.GetUnityObject<UnityEngine.GameObject>(L, 1);
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		EventUtil.RemoveDropHandler(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Forwards to EventUtil.AddDragEndHandler. With only (go, fn) the count is 2, so no extra
	/// values are collected.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddDragEndHandler(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		UnityEngine.GameObject arg0 = LuaScriptMgr.GetUnityObject<UnityEngine.GameObject>(L, 1);
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		System.Object[] arg2 = LuaScriptMgr.GetParamsObject(L, 3, count - 2);
		EventUtil.AddDragEndHandler(arg0, arg1, arg2);
		return 0;
	}

	/// <summary>
	/// Forwards to EventUtil.RemoveDragEndHandler after the two-argument check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveDragEndHandler(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = LuaScriptMgr.GetUnityObject<UnityEngine.GameObject>(L, 1);
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		EventUtil.RemoveDragEndHandler(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Forwards to EventUtil.AddDragOutHandler with slot 1 as the target object and slot 2 as the
	/// callback.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddDragOutHandler(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		UnityEngine.GameObject arg0 = LuaScriptMgr.GetUnityObject<UnityEngine.GameObject>(L, 1);
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		// For (go, fn, true) the count is 3, so a one-element array holding the boolean is
		// gathered from slot 3.
		System.Object[] arg2 = LuaScriptMgr.GetParamsObject(L, 3, count - 2);
		EventUtil.AddDragOutHandler(arg0, arg1, arg2);
		return 0;
	}

	/// <summary>
	/// Forwards to EventUtil.RemoveDragOutHandler using the same object and function layout as the
	/// add call.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveDragOutHandler(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = LuaScriptMgr.GetUnityObject<UnityEngine.GameObject>(L, 1);
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		EventUtil.RemoveDragOutHandler(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Forwards to EventUtil.AddDragOverHandler, collecting trailing values the same way as the
	/// other Add wrappers.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddDragOverHandler(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		UnityEngine.GameObject arg0 = LuaScriptMgr.GetUnityObject<UnityEngine.GameObject>(L, 1);
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		System.Object[] arg2 = LuaScriptMgr.GetParamsObject(L, 3, count - 2);
		EventUtil.AddDragOverHandler(arg0, arg1, arg2);
		return 0;
	}

	/// <summary>
	/// Forwards to EventUtil.RemoveDragOverHandler after checking the count against 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveDragOverHandler(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = LuaScriptMgr.GetUnityObject<UnityEngine.GameObject>(L, 1);
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		EventUtil.RemoveDragOverHandler(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Forwards to EventUtil.AddDragHandler. Its Lua name differs from AddDragStartHandler and
	/// AddDragEndHandler only by the missing qualifier, so the exact string matters to callers.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddDragHandler(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		UnityEngine.GameObject arg0 = LuaScriptMgr.GetUnityObject<UnityEngine.GameObject>(L, 1);
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		System.Object[] arg2 = LuaScriptMgr.GetParamsObject(L, 3, count - 2);
		EventUtil.AddDragHandler(arg0, arg1, arg2);
		return 0;
	}

	/// <summary>
	/// Forwards to EventUtil.RemoveDragHandler after the two-argument check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveDragHandler(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = LuaScriptMgr.GetUnityObject<UnityEngine.GameObject>(L, 1);
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		EventUtil.RemoveDragHandler(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Forwards to EventUtil.AddDragStartHandler with slot 1, slot 2 and the trailing values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddDragStartHandler(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		UnityEngine.GameObject arg0 = LuaScriptMgr.GetUnityObject<UnityEngine.GameObject>(L, 1);
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		System.Object[] arg2 = LuaScriptMgr.GetParamsObject(L, 3, count - 2);
		EventUtil.AddDragStartHandler(arg0, arg1, arg2);
		return 0;
	}

	/// <summary>
	/// Forwards to EventUtil.RemoveDragStartHandler after the two-argument check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveDragStartHandler(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = LuaScriptMgr.GetUnityObject<UnityEngine.GameObject>(L, 1);
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		EventUtil.RemoveDragStartHandler(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Forwards to EventUtil.AddScrollHandler. A call with (go, fn, a, b, c) has count 5 and passes
	/// three trailing values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddScrollHandler(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		UnityEngine.GameObject arg0 = LuaScriptMgr.GetUnityObject<UnityEngine.GameObject>(L, 1);
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		System.Object[] arg2 = LuaScriptMgr.GetParamsObject(L, 3, count - 2);
		EventUtil.AddScrollHandler(arg0, arg1, arg2);
		return 0;
	}

	/// <summary>
	/// Forwards to EventUtil.RemoveScrollHandler after the two-argument check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveScrollHandler(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = LuaScriptMgr.GetUnityObject<UnityEngine.GameObject>(L, 1);
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		EventUtil.RemoveScrollHandler(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Forwards to EventUtil.AddPressHandler with the usual object, function and trailing values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddPressHandler(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		UnityEngine.GameObject arg0 = LuaScriptMgr.GetUnityObject<UnityEngine.GameObject>(L, 1);
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		System.Object[] arg2 = LuaScriptMgr.GetParamsObject(L, 3, count - 2);
		EventUtil.AddPressHandler(arg0, arg1, arg2);
		return 0;
	}

	/// <summary>
	/// Forwards to EventUtil.RemovePressHandler after the two-argument check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemovePressHandler(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = LuaScriptMgr.GetUnityObject<UnityEngine.GameObject>(L, 1);
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		EventUtil.RemovePressHandler(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Forwards to EventUtil.AddHoverHandler with the usual object, function and trailing values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddHoverHandler(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		UnityEngine.GameObject arg0 = LuaScriptMgr.GetUnityObject<UnityEngine.GameObject>(L, 1);
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		System.Object[] arg2 = LuaScriptMgr.GetParamsObject(L, 3, count - 2);
		EventUtil.AddHoverHandler(arg0, arg1, arg2);
		return 0;
	}

	/// <summary>
	/// Forwards to EventUtil.RemoveHoverHandler after the two-argument check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveHoverHandler(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = LuaScriptMgr.GetUnityObject<UnityEngine.GameObject>(L, 1);
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		EventUtil.RemoveHoverHandler(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Forwards to EventUtil.AddDoubleClickHandler. This name and AddClickHandler are registered
	/// separately, each with its own EventUtil target.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddDoubleClickHandler(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		UnityEngine.GameObject arg0 = LuaScriptMgr.GetUnityObject<UnityEngine.GameObject>(L, 1);
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		System.Object[] arg2 = LuaScriptMgr.GetParamsObject(L, 3, count - 2);
		EventUtil.AddDoubleClickHandler(arg0, arg1, arg2);
		return 0;
	}

	/// <summary>
	/// Forwards to EventUtil.RemoveDoubleClickHandler after the two-argument check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveDoubleClickHandler(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = LuaScriptMgr.GetUnityObject<UnityEngine.GameObject>(L, 1);
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		EventUtil.RemoveDoubleClickHandler(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Forwards to EventUtil.AddClickHandler. For (go, fn, id) the value id arrives as the single
	/// element of the trailing array.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddClickHandler(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		UnityEngine.GameObject arg0 = LuaScriptMgr.GetUnityObject<UnityEngine.GameObject>(L, 1);
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		System.Object[] arg2 = LuaScriptMgr.GetParamsObject(L, 3, count - 2);
		EventUtil.AddClickHandler(arg0, arg1, arg2);
		return 0;
	}

	/// <summary>
	/// Forwards to EventUtil.RemoveClickHandler after the two-argument check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveClickHandler(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = LuaScriptMgr.GetUnityObject<UnityEngine.GameObject>(L, 1);
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		EventUtil.RemoveClickHandler(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Forwards to EventUtil.AddOnTweenHandler. Its removal counterpart is registered as
	/// RemoveTweenHandler, without the On.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddOnTweenHandler(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		UnityEngine.GameObject arg0 = LuaScriptMgr.GetUnityObject<UnityEngine.GameObject>(L, 1);
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		System.Object[] arg2 = LuaScriptMgr.GetParamsObject(L, 3, count - 2);
		EventUtil.AddOnTweenHandler(arg0, arg1, arg2);
		return 0;
	}

	/// <summary>
	/// Forwards to EventUtil.RemoveTweenHandler after the two-argument check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveTweenHandler(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = LuaScriptMgr.GetUnityObject<UnityEngine.GameObject>(L, 1);
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		EventUtil.RemoveTweenHandler(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Forwards to EventUtil.AddOnTweenPositionHandler. Its removal counterpart is
	/// RemoveTweenPositionHandler.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddOnTweenPositionHandler(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		UnityEngine.GameObject arg0 = LuaScriptMgr.GetUnityObject<UnityEngine.GameObject>(L, 1);
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		System.Object[] arg2 = LuaScriptMgr.GetParamsObject(L, 3, count - 2);
		EventUtil.AddOnTweenPositionHandler(arg0, arg1, arg2);
		return 0;
	}

	/// <summary>
	/// Forwards to EventUtil.RemoveTweenPositionHandler after the two-argument check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveTweenPositionHandler(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = LuaScriptMgr.GetUnityObject<UnityEngine.GameObject>(L, 1);
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		EventUtil.RemoveTweenPositionHandler(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Forwards to EventUtil.AddOnTweenScaleHandler. Its removal counterpart is
	/// RemoveTweenScaleHandler.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddOnTweenScaleHandler(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		UnityEngine.GameObject arg0 = LuaScriptMgr.GetUnityObject<UnityEngine.GameObject>(L, 1);
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		System.Object[] arg2 = LuaScriptMgr.GetParamsObject(L, 3, count - 2);
		EventUtil.AddOnTweenScaleHandler(arg0, arg1, arg2);
		return 0;
	}

	/// <summary>
	/// Forwards to EventUtil.RemoveTweenScaleHandler after the two-argument check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveTweenScaleHandler(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = LuaScriptMgr.GetUnityObject<UnityEngine.GameObject>(L, 1);
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		EventUtil.RemoveTweenScaleHandler(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Forwards to EventUtil.AddOnSelectHandler. Scripts remove the handler through the name
	/// RemovenSelectHandler, spelled exactly as registered.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddOnSelectHandler(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		UnityEngine.GameObject arg0 = LuaScriptMgr.GetUnityObject<UnityEngine.GameObject>(L, 1);
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		System.Object[] arg2 = LuaScriptMgr.GetParamsObject(L, 3, count - 2);
		EventUtil.AddOnSelectHandler(arg0, arg1, arg2);
		return 0;
	}

	/// <summary>
	/// Forwards to EventUtil.RemovenSelectHandler after the two-argument check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemovenSelectHandler(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = LuaScriptMgr.GetUnityObject<UnityEngine.GameObject>(L, 1);
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		EventUtil.RemovenSelectHandler(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Forwards to EventUtil.AddInputSubmitHandler. Its removal counterpart is registered as
	/// RemovenInputSubmitHandler.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddInputSubmitHandler(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		UnityEngine.GameObject arg0 = LuaScriptMgr.GetUnityObject<UnityEngine.GameObject>(L, 1);
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		System.Object[] arg2 = LuaScriptMgr.GetParamsObject(L, 3, count - 2);
		EventUtil.AddInputSubmitHandler(arg0, arg1, arg2);
		return 0;
	}

	/// <summary>
	/// Forwards to EventUtil.RemovenInputSubmitHandler after the two-argument check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemovenInputSubmitHandler(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = LuaScriptMgr.GetUnityObject<UnityEngine.GameObject>(L, 1);
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		EventUtil.RemovenInputSubmitHandler(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Forwards to EventUtil.AddToggleChangeHandler. Its removal counterpart is
	/// RemovenToggleChangeHandler.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddToggleChangeHandler(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		UnityEngine.GameObject arg0 = LuaScriptMgr.GetUnityObject<UnityEngine.GameObject>(L, 1);
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		System.Object[] arg2 = LuaScriptMgr.GetParamsObject(L, 3, count - 2);
		EventUtil.AddToggleChangeHandler(arg0, arg1, arg2);
		return 0;
	}

	/// <summary>
	/// Forwards to EventUtil.RemovenToggleChangeHandler after the two-argument check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemovenToggleChangeHandler(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = LuaScriptMgr.GetUnityObject<UnityEngine.GameObject>(L, 1);
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		EventUtil.RemovenToggleChangeHandler(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Forwards to EventUtil.AddSliderChangeHandler. Its removal counterpart is
	/// RemovenSliderChangeHandler.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddSliderChangeHandler(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		UnityEngine.GameObject arg0 = LuaScriptMgr.GetUnityObject<UnityEngine.GameObject>(L, 1);
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		System.Object[] arg2 = LuaScriptMgr.GetParamsObject(L, 3, count - 2);
		EventUtil.AddSliderChangeHandler(arg0, arg1, arg2);
		return 0;
	}

	/// <summary>
	/// Forwards to EventUtil.RemovenSliderChangeHandler after the two-argument check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemovenSliderChangeHandler(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = LuaScriptMgr.GetUnityObject<UnityEngine.GameObject>(L, 1);
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		EventUtil.RemovenSliderChangeHandler(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Forwards to EventUtil.AddITweenCompleteHandler with the object, function and trailing
	/// values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddITweenCompleteHandler(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		UnityEngine.GameObject arg0 = LuaScriptMgr.GetUnityObject<UnityEngine.GameObject>(L, 1);
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		System.Object[] arg2 = LuaScriptMgr.GetParamsObject(L, 3, count - 2);
		EventUtil.AddITweenCompleteHandler(arg0, arg1, arg2);
		return 0;
	}

	/// <summary>
	/// Forwards to EventUtil.RemoveITweenCompleteHandler after the two-argument check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveITweenCompleteHandler(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = LuaScriptMgr.GetUnityObject<UnityEngine.GameObject>(L, 1);
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		EventUtil.RemoveITweenCompleteHandler(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Forwards to EventUtil.AddITweenUpdateHandler with the object, function and trailing values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddITweenUpdateHandler(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		UnityEngine.GameObject arg0 = LuaScriptMgr.GetUnityObject<UnityEngine.GameObject>(L, 1);
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		System.Object[] arg2 = LuaScriptMgr.GetParamsObject(L, 3, count - 2);
		EventUtil.AddITweenUpdateHandler(arg0, arg1, arg2);
		return 0;
	}

	/// <summary>
	/// Forwards to EventUtil.RemoveITweenUpdateHandler after the two-argument check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveITweenUpdateHandler(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = LuaScriptMgr.GetUnityObject<UnityEngine.GameObject>(L, 1);
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		EventUtil.RemoveITweenUpdateHandler(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Forwards to EventUtil.AddITweenTurnHandler with the object, function and trailing values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddITweenTurnHandler(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		UnityEngine.GameObject arg0 = LuaScriptMgr.GetUnityObject<UnityEngine.GameObject>(L, 1);
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		System.Object[] arg2 = LuaScriptMgr.GetParamsObject(L, 3, count - 2);
		EventUtil.AddITweenTurnHandler(arg0, arg1, arg2);
		return 0;
	}

	/// <summary>
	/// Forwards to EventUtil.RemoveITweenTurnHandler after the two-argument check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveITweenTurnHandler(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = LuaScriptMgr.GetUnityObject<UnityEngine.GameObject>(L, 1);
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		EventUtil.RemoveITweenTurnHandler(arg0, arg1);
		return 0;
	}

	/// <summary>
	/// Forwards to EventUtil.AddScorllEnd. The Lua name is spelled exactly as registered, so
	/// scripts must use that spelling.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddScorllEnd(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		UnityEngine.GameObject arg0 = LuaScriptMgr.GetUnityObject<UnityEngine.GameObject>(L, 1);
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		System.Object[] arg2 = LuaScriptMgr.GetParamsObject(L, 3, count - 2);
		EventUtil.AddScorllEnd(arg0, arg1, arg2);
		return 0;
	}

	/// <summary>
	/// Unlike the other Remove wrappers, this one reads its arguments the way the Add wrappers do.
	/// It makes no count check and passes slots from 3 onward as a third argument to
	/// EventUtil.RemoveScorllEnd.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveScorllEnd(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		UnityEngine.GameObject arg0 = LuaScriptMgr.GetUnityObject<UnityEngine.GameObject>(L, 1);
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		// A call with (go, fn, x) has count 3, so a one-element array holding x is forwarded. A
		// call with (go, fn) forwards a request for 0 values.
		System.Object[] arg2 = LuaScriptMgr.GetParamsObject(L, 3, count - 2);
		EventUtil.RemoveScorllEnd(arg0, arg1, arg2);
		return 0;
	}

	/// <summary>
	/// Forwards to EventUtil.AddDestoryHandler with the object, function and trailing values,
	/// spelled as registered.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddDestoryHandler(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		UnityEngine.GameObject arg0 = LuaScriptMgr.GetUnityObject<UnityEngine.GameObject>(L, 1);
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		System.Object[] arg2 = LuaScriptMgr.GetParamsObject(L, 3, count - 2);
		EventUtil.AddDestoryHandler(arg0, arg1, arg2);
		return 0;
	}

	/// <summary>
	/// Forwards to EventUtil.RemoveDestoryHandler after the two-argument check. This is the last
	/// handler pair registered in regs, before New and GetClassType.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveDestoryHandler(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.GameObject arg0 = LuaScriptMgr.GetUnityObject<UnityEngine.GameObject>(L, 1);
		LuaFunction arg1 = LuaScriptMgr.GetLuaFunction(L, 2);
		EventUtil.RemoveDestoryHandler(arg0, arg1);
		return 0;
	}
}
