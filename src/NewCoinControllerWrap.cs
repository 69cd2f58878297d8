/*
 * Exposes NewCoinController to Lua scripts. Register hands the method table regs and the field
 * table fields to LuaScriptMgr.RegisterLib under the name "NewCoinController", with MonoBehaviour
 * as the base type. Each callback reads its arguments from the Lua stack by position, with slot 1
 * holding the target object. It then calls the matching member and returns the number of values it
 * pushed back. Lua cannot create instances: New only raises an error.
 */
using System;
using LuaInterface;

public class NewCoinControllerWrap
{
	/// <summary>
	/// Each Lua name maps to a callback here; "New" and "__eq" give Lua construction and equality
	/// for this type.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("InitNewCoinControllerData", InitNewCoinControllerData),
		new LuaMethod("InitChestCoinData", InitChestCoinData),
		new LuaMethod("MoveToCoinEndPosition", MoveToCoinEndPosition),
		new LuaMethod("New", _CreateNewCoinController),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__eq", Lua_Eq),
	};

	static LuaField[] fields = new LuaField[]
	{
		new LuaField("coinAnimation", get_coinAnimation, set_coinAnimation),
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateNewCoinController(IntPtr L)
	{
		LuaDLL.luaL_error(L, "NewCoinController class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(NewCoinController));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "NewCoinController", typeof(NewCoinController), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_coinAnimation(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		NewCoinController obj = (NewCoinController)o;

		// A null target is reported one of two ways: a table in slot 1 means the member was not
		// found, anything else is treated as indexing nil.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name coinAnimation");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index coinAnimation on a nil value");
			}
		}

		// The cast makes the call use the Push overload for Unity objects.
		LuaScriptMgr.Push(L, (UnityEngine.Object)obj.coinAnimation);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_coinAnimation(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		NewCoinController obj = (NewCoinController)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name coinAnimation");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index coinAnimation on a nil value");
			}
		}

		// The new value is read from slot 3; slot 2 is left unread.
		obj.coinAnimation = LuaScriptMgr.GetUnityObject<UnityEngine.Animation>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitNewCoinControllerData(IntPtr L)
	{
		// The count includes the target object in slot 1, so five means four method arguments.
		LuaScriptMgr.CheckArgsCount(L, 5);
		NewCoinController obj = LuaScriptMgr.GetUnityObject<NewCoinController>(L, 1);
		// Lua numbers arrive as doubles, so the casts drop any fraction: 3.9 becomes 3.
		ulong arg0 = (ulong)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		bool arg3 = LuaScriptMgr.GetBoolean(L, 5);
		obj.InitNewCoinControllerData(arg0, arg1, arg2, arg3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitChestCoinData(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		NewCoinController obj = LuaScriptMgr.GetUnityObject<NewCoinController>(L, 1);
		ulong arg0 = (ulong)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		obj.InitChestCoinData(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MoveToCoinEndPosition(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		NewCoinController obj = LuaScriptMgr.GetUnityObject<NewCoinController>(L, 1);
		UnityEngine.Vector3 arg0 = LuaScriptMgr.GetVector3(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.MoveToCoinEndPosition(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// The `as` casts turn any non-Unity value into null, so two such values compare as equal.
		UnityEngine.Object obj1 = LuaScriptMgr.GetVarObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetVarObject(L, 2) as UnityEngine.Object;
		// Both operands are typed UnityEngine.Object, so Unity's overloaded == decides the result.
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
