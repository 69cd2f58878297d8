/*
 * Exposes BasePage to Lua: Register passes a table of method callbacks and a table of field
 * accessors to LuaScriptMgr.RegisterLib under the name "BasePage", with BaseLua as the parent
 * type. Each callback reads its arguments from the Lua stack L, calls the matching BasePage
 * member, pushes any result, and returns how many values it pushed. The field getters and setters
 * share one guard that raises a Lua error when slot 1 does not hold a BasePage. Register has to
 * run before any Lua code uses BasePage.
 */
using System;
using LuaInterface;

public class BasePageWrap
{
	/// <summary>
	/// Maps each Lua-visible name to its callback. "New" points to a stub that always raises an
	/// error, so Lua cannot construct a BasePage. "__eq" installs the equality metamethod.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("CallPageStackMethod", CallPageStackMethod),
		new LuaMethod("Awake", Awake),
		new LuaMethod("StartRun", StartRun),
		new LuaMethod("OnPageInitialized", OnPageInitialized),
		new LuaMethod("LoadAndSetTexture", LoadAndSetTexture),
		new LuaMethod("EnterPage", EnterPage),
		new LuaMethod("ExitPage", ExitPage),
		new LuaMethod("CreateDownLoader", CreateDownLoader),
		new LuaMethod("OnDestroy", OnDestroy),
		new LuaMethod("New", _CreateBasePage),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__eq", Lua_Eq),
	};
	
	/// <summary>
	/// Each entry pairs a getter with a setter. Getters read only the object in slot 1, and setters
	/// take the new value from slot 3.
	/// </summary>
	private static LuaField[] fields = {
		new LuaField("pageState", get_pageState, set_pageState),
		new LuaField("pageName", get_pageName, set_pageName),
		new LuaField("belong", get_belong, set_belong),
		new LuaField("isCommon", get_isCommon, set_isCommon),
	};
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateBasePage(IntPtr L)
	{
		// luaL_error raises a Lua error and never returns, so the return that follows exists only
		// because C# demands one.
		LuaDLL.luaL_error(L, "BasePage class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		// Pushes the System.Type object itself, which gives Lua exactly one return value.
		LuaScriptMgr.Push(L, typeof(BasePage));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "BasePage", typeof(BasePage), regs, fields, typeof(BaseLua));
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_pageState(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		// A null object casts without error, but a non-null object of another type would throw
		// InvalidCastException here rather than reach the guard below.
		BasePage o = (BasePage)obj;
		
		if(o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			// A table in slot 1 is reported as an unknown member, and any other value as indexing
			// nil. luaL_error does not return, so the dereference of o below runs only when o is
			// non-null.
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name pageState");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index pageState on a nil value");
			}
		}
		
		// The value is pushed through LuaScriptMgr.Push, and the 1 returned tells Lua that one
		// value is on the stack.
		LuaScriptMgr.Push(L, o.pageState);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_pageName(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		BasePage o = (BasePage)obj;
		
		if(o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name pageName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index pageName on a nil value");
			}
		}
		
		LuaScriptMgr.Push(L, o.pageName);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_belong(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		BasePage o = (BasePage)obj;
		
		if(o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name belong");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index belong on a nil value");
			}
		}
		
		LuaScriptMgr.Push(L, o.belong);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_isCommon(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		BasePage o = (BasePage)obj;
		
		if(o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isCommon");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isCommon on a nil value");
			}
		}
		
		LuaScriptMgr.Push(L, o.isCommon);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_pageState(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		BasePage o = (BasePage)obj;
		
		if(o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name pageState");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index pageState on a nil value");
			}
		}
		
		// In the Lua __newindex convention the stack holds (object, key, value), so the key sits
		// in slot 2 and the new value is read from slot 3.
		o.pageState = LuaScriptMgr.GetNetObject<PageState>(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_pageName(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		BasePage o = (BasePage)obj;
		
		if(o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name pageName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index pageName on a nil value");
			}
		}
		
		// GetString reads slot 3 as the new name.
		o.pageName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_belong(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		BasePage o = (BasePage)obj;
		
		if(o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name belong");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index belong on a nil value");
			}
		}
		
		o.belong = LuaScriptMgr.GetString(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_isCommon(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		BasePage o = (BasePage)obj;
		
		if(o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isCommon");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isCommon on a nil value");
			}
		}
		
		// GetBoolean converts slot 3 into the new flag.
		o.isCommon = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CallPageStackMethod(IntPtr L)
	{
		// Slot 1 is the page itself (the colon-call receiver), and slot 2 is the method name
		// string.
		LuaScriptMgr.CheckArgsCount(L, 2);
		BasePage obj = LuaScriptMgr.GetUnityObject<BasePage>(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		object[] o = obj.CallPageStackMethod(arg0);
		// The whole object array is pushed as one Lua value, so the caller gets a single array,
		// not one return value per element.
		LuaScriptMgr.PushArray(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Awake(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BasePage obj = LuaScriptMgr.GetUnityObject<BasePage>(L, 1);
		obj.Awake();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int StartRun(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BasePage obj = LuaScriptMgr.GetUnityObject<BasePage>(L, 1);
		obj.StartRun();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnPageInitialized(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BasePage obj = LuaScriptMgr.GetUnityObject<BasePage>(L, 1);
		obj.OnPageInitialized();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LoadAndSetTexture(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		BasePage obj = LuaScriptMgr.GetUnityObject<BasePage>(L, 1);
		// Both the target UITexture and the string in slot 3 are forwarded unchanged to
		// BasePage.LoadAndSetTexture.
		UITexture arg0 = LuaScriptMgr.GetUnityObject<UITexture>(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.LoadAndSetTexture(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int EnterPage(IntPtr L)
	{
		// The overload is chosen by argument count. page:EnterPage() leaves count 1 (self only)
		// and calls EnterPage(), while page:EnterPage("x") leaves count 2 and calls
		// EnterPage(string). Any other count raises an error.
		int count = LuaDLL.lua_gettop(L);
		
		if (count == 1)
		{
			BasePage obj = LuaScriptMgr.GetUnityObject<BasePage>(L, 1);
			obj.EnterPage();
			return 0;
		}
		else if (count == 2)
		{
			BasePage obj = LuaScriptMgr.GetUnityObject<BasePage>(L, 1);
			string arg0 = LuaScriptMgr.GetLuaString(L, 2);
			obj.EnterPage(arg0);
			return 0;
		}
		
		LuaDLL.luaL_error(L, "invalid arguments to method: BasePage.EnterPage");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ExitPage(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BasePage obj = LuaScriptMgr.GetUnityObject<BasePage>(L, 1);
		// The unload mode is read from slot 2 as a .NET object rather than a Lua number.
		UnLoadMode arg0 = LuaScriptMgr.GetNetObject<UnLoadMode>(L, 2);
		obj.ExitPage(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CreateDownLoader(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BasePage obj = LuaScriptMgr.GetUnityObject<BasePage>(L, 1);
		obj.CreateDownLoader();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnDestroy(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BasePage obj = LuaScriptMgr.GetUnityObject<BasePage>(L, 1);
		obj.OnDestroy();
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The "as" casts turn any value that is not a UnityEngine.Object into null. The comparison
		// then uses Unity's overloaded ==, under which a destroyed object also compares equal to
		// null.
		UnityEngine.Object obj1 = LuaScriptMgr.GetVarObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetVarObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		// Pushes the boolean result as the single return value of the metamethod.
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
