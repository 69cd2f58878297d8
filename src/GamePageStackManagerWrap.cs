/*
 * Lets Lua scripts use GamePageStackManager through the LuaInterface bridge. Register passes the
 * regs method table and the fields accessor table to LuaScriptMgr.RegisterLib, so Lua can call
 * methods and read or write members by name. Each callback reads its arguments from the Lua stack
 * by position, forwards them to the manager, pushes any result and returns how many values it
 * pushed. For instance members, index 1 holds the receiver. The four instance getters and setters
 * share one check that raises a Lua error when the receiver cannot be resolved. Static members
 * such as gamePageHaveTableStack, Obj and Instance never read a receiver.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;

public class GamePageStackManagerWrap
{
	/// <summary>
	/// Maps each Lua-visible name to its callback. "New" is bound to a function that only raises an
	/// error, so Lua cannot construct the manager. "__eq" installs the equality metamethod used
	/// when Lua compares two wrapped objects with ==.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("CallLuaFunction", new LuaInterface.LuaCSFunction(GamePageStackManagerWrap.CallLuaFunction)),
		new LuaMethod("InitGameEnv", new LuaInterface.LuaCSFunction(GamePageStackManagerWrap.InitGameEnv)),
		new LuaMethod("PageStackManagerInitLoadStackLevel", new LuaInterface.LuaCSFunction(GamePageStackManagerWrap.PageStackManagerInitLoadStackLevel)),
		new LuaMethod("PageInMainLoadStackpage", new LuaInterface.LuaCSFunction(GamePageStackManagerWrap.PageInMainLoadStackpage)),
		new LuaMethod("PageStackManagerInitGameStack", new LuaInterface.LuaCSFunction(GamePageStackManagerWrap.PageStackManagerInitGameStack)),
		new LuaMethod("InitGamePages", new LuaInterface.LuaCSFunction(GamePageStackManagerWrap.InitGamePages)),
		new LuaMethod("GoToPage", new LuaInterface.LuaCSFunction(GamePageStackManagerWrap.GoToPage)),
		new LuaMethod("EnterPage", new LuaInterface.LuaCSFunction(GamePageStackManagerWrap.EnterPage)),
		new LuaMethod("FindChildInRoot", new LuaInterface.LuaCSFunction(GamePageStackManagerWrap.FindChildInRoot)),
		new LuaMethod("GetRootTrans", new LuaInterface.LuaCSFunction(GamePageStackManagerWrap.GetRootTrans)),
		new LuaMethod("ClearRootTrans", new LuaInterface.LuaCSFunction(GamePageStackManagerWrap.ClearRootTrans)),
		new LuaMethod("New", new LuaInterface.LuaCSFunction(GamePageStackManagerWrap._CreateGamePageStackManager)),
		new LuaMethod("GetClassType", new LuaInterface.LuaCSFunction(GamePageStackManagerWrap.GetClassType)),
		new LuaMethod("__eq", new LuaInterface.LuaCSFunction(GamePageStackManagerWrap.Lua_Eq))
	};
	/// <summary>
	/// Each entry pairs a getter with a setter under the Lua member name. Obj and Instance pass
	/// null as the setter, so Lua can read them but has no assignment path for them.
	/// </summary>
	private static LuaField[] fields = new LuaField[]
	{
		new LuaField("gamePageHaveTableStack", new LuaInterface.LuaCSFunction(GamePageStackManagerWrap.get_gamePageHaveTableStack), new LuaInterface.LuaCSFunction(GamePageStackManagerWrap.set_gamePageHaveTableStack)),
		new LuaField("pageContainer", new LuaInterface.LuaCSFunction(GamePageStackManagerWrap.get_pageContainer), new LuaInterface.LuaCSFunction(GamePageStackManagerWrap.set_pageContainer)),
		new LuaField("bundleContainer", new LuaInterface.LuaCSFunction(GamePageStackManagerWrap.get_bundleContainer), new LuaInterface.LuaCSFunction(GamePageStackManagerWrap.set_bundleContainer)),
		new LuaField("rootDic", new LuaInterface.LuaCSFunction(GamePageStackManagerWrap.get_rootDic), new LuaInterface.LuaCSFunction(GamePageStackManagerWrap.set_rootDic)),
		new LuaField("isEnteringPage", new LuaInterface.LuaCSFunction(GamePageStackManagerWrap.get_isEnteringPage), new LuaInterface.LuaCSFunction(GamePageStackManagerWrap.set_isEnteringPage)),
		new LuaField("Obj", new LuaInterface.LuaCSFunction(GamePageStackManagerWrap.get_Obj), null),
		new LuaField("Instance", new LuaInterface.LuaCSFunction(GamePageStackManagerWrap.get_Instance), null)
	};
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateGamePageStackManager(IntPtr L)
	{
		// luaL_error raises a Lua error back to the calling script, so any attempt to construct
		// the manager from Lua fails here.
		LuaDLL.luaL_error(L, "GamePageStackManager class does not have a constructor function");
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		// Pushes the System.Type itself, so Lua code can pass it wherever a type argument is
		// expected.
		LuaScriptMgr.Push(L, typeof(GamePageStackManager));
		return 1;
	}
	public static void Register(IntPtr L)
	{
		// Passing typeof(MonoBehaviour) as the last argument registers the library with
		// MonoBehaviour as its base type.
		LuaScriptMgr.RegisterLib(L, "GamePageStackManager", typeof(GamePageStackManager), GamePageStackManagerWrap.regs, GamePageStackManagerWrap.fields, typeof(MonoBehaviour));
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_gamePageHaveTableStack(IntPtr L)
	{
		// This is a static field, so the stack is not read for a receiver and the call works
		// regardless of what object it is made on.
		LuaScriptMgr.Push(L, GamePageStackManager.gamePageHaveTableStack);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_pageContainer(IntPtr L)
	{
		// Index 1 is the object being indexed (the receiver), as in a Lua __index call.
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		GamePageStackManager gamePageStackManager = (GamePageStackManager)luaObject;
		if (gamePageStackManager == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			// Chooses the error text by the receiver's Lua type. A plain table receiver is
			// reported as lacking this member. Anything else, such as nil, is reported as indexing
			// a nil value.
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name pageContainer");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index pageContainer on a nil value");
			}
		}
		LuaScriptMgr.PushObject(L, gamePageStackManager.pageContainer);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_bundleContainer(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		GamePageStackManager gamePageStackManager = (GamePageStackManager)luaObject;
		if (gamePageStackManager == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name bundleContainer");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index bundleContainer on a nil value");
			}
		}
		LuaScriptMgr.PushObject(L, gamePageStackManager.bundleContainer);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_rootDic(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		GamePageStackManager gamePageStackManager = (GamePageStackManager)luaObject;
		if (gamePageStackManager == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name rootDic");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index rootDic on a nil value");
			}
		}
		LuaScriptMgr.PushObject(L, gamePageStackManager.rootDic);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_isEnteringPage(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		GamePageStackManager gamePageStackManager = (GamePageStackManager)luaObject;
		if (gamePageStackManager == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isEnteringPage");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isEnteringPage on a nil value");
			}
		}
		// isEnteringPage is a bool, so it is pushed with Push as a Lua boolean rather than with
		// PushObject.
		LuaScriptMgr.Push(L, gamePageStackManager.isEnteringPage);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Obj(IntPtr L)
	{
		// Static like gamePageHaveTableStack: the value is pushed without resolving a receiver.
		LuaScriptMgr.Push(L, GamePageStackManager.Obj);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Instance(IntPtr L)
	{
		// Read-only from Lua because its fields entry has no setter.
		LuaScriptMgr.Push(L, GamePageStackManager.Instance);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_gamePageHaveTableStack(IntPtr L)
	{
		// As in a Lua __newindex call, index 1 is the object, index 2 is the member name and index
		// 3 is the new value. Only index 3 is read here because the field is static.
		GamePageStackManager.gamePageHaveTableStack = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_pageContainer(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		GamePageStackManager gamePageStackManager = (GamePageStackManager)luaObject;
		if (gamePageStackManager == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name pageContainer");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index pageContainer on a nil value");
			}
		}
		// The value at index 3 is converted to GamePageContainer before assignment. The receiver
		// check above runs first, so a bad receiver fails before any conversion is attempted.
		gamePageStackManager.pageContainer = LuaScriptMgr.GetNetObject<GamePageContainer>(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_bundleContainer(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		GamePageStackManager gamePageStackManager = (GamePageStackManager)luaObject;
		if (gamePageStackManager == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name bundleContainer");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index bundleContainer on a nil value");
			}
		}
		gamePageStackManager.bundleContainer = LuaScriptMgr.GetNetObject<GameBundleContainer>(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_rootDic(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		GamePageStackManager gamePageStackManager = (GamePageStackManager)luaObject;
		if (gamePageStackManager == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name rootDic");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index rootDic on a nil value");
			}
		}
		// Replaces the whole dictionary reference with the Lua value converted to
		// Dictionary<string, Transform>. The manager's existing entries are not merged into it.
		gamePageStackManager.rootDic = LuaScriptMgr.GetNetObject<Dictionary<string, Transform>>(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_isEnteringPage(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		GamePageStackManager gamePageStackManager = (GamePageStackManager)luaObject;
		if (gamePageStackManager == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isEnteringPage");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isEnteringPage on a nil value");
			}
		}
		// GetBoolean reads index 3 as a Lua boolean.
		gamePageStackManager.isEnteringPage = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CallLuaFunction(IntPtr L)
	{
		// lua_gettop counts every argument, including the receiver and the function name. The
		// remaining num - 2 values become the parameter array. Example: calling with (self,
		// "OnShow", a, b) gives num = 4, so 2 parameters are read starting at index 3.
		int num = LuaDLL.lua_gettop(L);
		GamePageStackManager unityObject = LuaScriptMgr.GetUnityObject<GamePageStackManager>(L, 1);
		string luaString = LuaScriptMgr.GetLuaString(L, 2);
		object[] paramsObject = LuaScriptMgr.GetParamsObject(L, 3, num - 2);
		object[] array = unityObject.CallLuaFunction(luaString, paramsObject);
		// The whole result array is pushed as a single Lua value, which is why the callback
		// returns 1.
		LuaScriptMgr.PushArray(L, array);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int InitGameEnv(IntPtr L)
	{
		// Exactly one argument is accepted: the receiver, as in a colon call with no further
		// arguments.
		LuaScriptMgr.CheckArgsCount(L, 1);
		GamePageStackManager unityObject = LuaScriptMgr.GetUnityObject<GamePageStackManager>(L, 1);
		unityObject.InitGameEnv();
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int PageStackManagerInitLoadStackLevel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GamePageStackManager unityObject = LuaScriptMgr.GetUnityObject<GamePageStackManager>(L, 1);
		unityObject.PageStackManagerInitLoadStackLevel();
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int PageInMainLoadStackpage(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GamePageStackManager unityObject = LuaScriptMgr.GetUnityObject<GamePageStackManager>(L, 1);
		unityObject.PageInMainLoadStackpage();
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int PageStackManagerInitGameStack(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GamePageStackManager unityObject = LuaScriptMgr.GetUnityObject<GamePageStackManager>(L, 1);
		unityObject.PageStackManagerInitGameStack();
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int InitGamePages(IntPtr L)
	{
		// Expects the receiver plus one Lua table. The table is handed to the manager as a
		// LuaTable reference, not unpacked here.
		LuaScriptMgr.CheckArgsCount(L, 2);
		GamePageStackManager unityObject = LuaScriptMgr.GetUnityObject<GamePageStackManager>(L, 1);
		LuaTable luaTable = LuaScriptMgr.GetLuaTable(L, 2);
		unityObject.InitGamePages(luaTable);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GoToPage(IntPtr L)
	{
		// GoToPage has two overloads, and they are told apart only by argument count. With 4
		// arguments the page is described by a Lua table. With 5 arguments it is described by a
		// belong string and a page name string.
		int num = LuaDLL.lua_gettop(L);
		int result;
		if (num == 4)
		{
			GamePageStackManager unityObject = LuaScriptMgr.GetUnityObject<GamePageStackManager>(L, 1);
			LuaTable pageInfo = LuaScriptMgr.GetLuaTable(L, 2);
			bool showLoadingWait = LuaScriptMgr.GetBoolean(L, 3);
			// GetNumber returns a double, and the cast truncates toward zero. For example, 1.9
			// becomes mode 1 and -0.5 becomes 0.
			int destroyLatestPageMode = (int)LuaScriptMgr.GetNumber(L, 4);
			unityObject.GoToPage(pageInfo, showLoadingWait, destroyLatestPageMode);
			result = 0;
		}
		else if (num == 5)
		{
			GamePageStackManager unityObject = LuaScriptMgr.GetUnityObject<GamePageStackManager>(L, 1);
			string belong = LuaScriptMgr.GetLuaString(L, 2);
			string pageName = LuaScriptMgr.GetLuaString(L, 3);
			bool showLoadingWait = LuaScriptMgr.GetBoolean(L, 4);
			int destroyLatestPageMode = (int)LuaScriptMgr.GetNumber(L, 5);
			unityObject.GoToPage(belong, pageName, showLoadingWait, destroyLatestPageMode);
			result = 0;
		}
		else
		{
			// Any count other than 4 or 5 reaches this branch, so for example (self, pageInfo)
			// alone raises this error.
			LuaDLL.luaL_error(L, "invalid arguments to method: GamePageStackManager.GoToPage");
			result = 0;
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int EnterPage(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GamePageStackManager unityObject = LuaScriptMgr.GetUnityObject<GamePageStackManager>(L, 1);
		// The second argument must resolve to a GamePage component, which is passed straight to
		// the manager.
		GamePage page = LuaScriptMgr.GetUnityObject<GamePage>(L, 2);
		unityObject.EnterPage(page);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int FindChildInRoot(IntPtr L)
	{
		// Takes the receiver, a belong string and a page name string, and returns the Transform
		// the manager finds for that pair.
		LuaScriptMgr.CheckArgsCount(L, 3);
		GamePageStackManager unityObject = LuaScriptMgr.GetUnityObject<GamePageStackManager>(L, 1);
		string belong = LuaScriptMgr.GetLuaString(L, 2);
		string pageName = LuaScriptMgr.GetLuaString(L, 3);
		Transform transform = unityObject.FindChildInRoot(belong, pageName);
		// The Transform is pushed as the single return value.
		LuaScriptMgr.Push(L, transform);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetRootTrans(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GamePageStackManager unityObject = LuaScriptMgr.GetUnityObject<GamePageStackManager>(L, 1);
		string belong = LuaScriptMgr.GetLuaString(L, 2);
		// Looks up the root Transform for the belong string and returns it as the only result.
		Transform transform = unityObject.GetRootTrans(belong);
		LuaScriptMgr.Push(L, transform);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ClearRootTrans(IntPtr L)
	{
		// Takes the same (receiver, belong, pageName) arguments as FindChildInRoot, but pushes
		// nothing back.
		LuaScriptMgr.CheckArgsCount(L, 3);
		GamePageStackManager unityObject = LuaScriptMgr.GetUnityObject<GamePageStackManager>(L, 1);
		string belong = LuaScriptMgr.GetLuaString(L, 2);
		string pageName = LuaScriptMgr.GetLuaString(L, 3);
		unityObject.ClearRootTrans(belong, pageName);
		return 0;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The as-cast turns any value that is not a UnityEngine.Object into null instead of
		// throwing.
		UnityEngine.Object x = LuaScriptMgr.GetVarObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object y = LuaScriptMgr.GetVarObject(L, 2) as UnityEngine.Object;
		// The comparison uses UnityEngine.Object's overloaded ==, so a destroyed object compares
		// equal to null.
		bool flag = x == y;
		LuaScriptMgr.Push(L, flag);
		return 1;
	}
}
