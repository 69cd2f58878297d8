/*
 * Exposes the ShaderMark component to Lua. Register passes a method table and a field table to
 * LuaScriptMgr.RegisterLib, and from then on Lua calls and field accesses on ShaderMark reach the
 * static callbacks below. Each callback reads its arguments from the Lua stack by position, works
 * on the ShaderMark instance and pushes any result back. It then returns the number of values it
 * pushed. Field accessors take the instance from stack slot 1, and methods check the argument
 * count before reading anything.
 */
using System;
using LuaInterface;

public class ShaderMarkWrap
{
	/// <summary>
	/// These are the names Lua scripts see on the ShaderMark table. __eq sends Lua's == operator to
	/// Lua_Eq, and New goes to a callback that only raises a Lua error, so scripts cannot construct
	/// a ShaderMark this way.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("CalculatArea", CalculatArea),
		new LuaMethod("ChangedArea", ChangedArea),
		new LuaMethod("Refresh", Refresh),
		new LuaMethod("New", _CreateShaderMark),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__eq", Lua_Eq),
	};

	/// <summary>
	/// Each entry pairs a Lua-visible field name with its getter and setter. The spelling,
	/// endPoinit included, must match the ShaderMark member that each accessor reads and writes.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("tex", get_tex, set_tex),
		new LuaField("startPoint", get_startPoint, set_startPoint),
		new LuaField("endPoinit", get_endPoinit, set_endPoinit),
		new LuaField("v4", get_v4, set_v4),
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateShaderMark(IntPtr L)
	{
		LuaDLL.luaL_error(L, "ShaderMark class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(ShaderMark));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		// Passes UnityEngine.MonoBehaviour as the base type along with both tables, so the
		// Lua-side name ShaderMark is bound to this type.
		LuaScriptMgr.RegisterLib(L, "ShaderMark", typeof(ShaderMark), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_tex(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ShaderMark obj = (ShaderMark)o;

		// If slot 1 does not resolve to a ShaderMark, the Lua type of that slot picks the message.
		// A table is reported as lacking the member, and anything else is reported as indexing
		// nil.
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name tex");
			else
				LuaDLL.luaL_error(L, "attempt to index tex on a nil value");
		}

		LuaScriptMgr.Push(L, obj.tex);
		// The return value counts the results pushed on the Lua stack: one for getters and for
		// methods that return a value, zero for setters and void methods.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_startPoint(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ShaderMark obj = (ShaderMark)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name startPoint");
			else
				LuaDLL.luaL_error(L, "attempt to index startPoint on a nil value");
		}

		LuaScriptMgr.Push(L, obj.startPoint);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_endPoinit(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ShaderMark obj = (ShaderMark)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name endPoinit");
			else
				LuaDLL.luaL_error(L, "attempt to index endPoinit on a nil value");
		}

		LuaScriptMgr.Push(L, obj.endPoinit);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_v4(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ShaderMark obj = (ShaderMark)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name v4");
			else
				LuaDLL.luaL_error(L, "attempt to index v4 on a nil value");
		}

		LuaScriptMgr.Push(L, obj.v4);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_tex(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ShaderMark obj = (ShaderMark)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name tex");
			else
				LuaDLL.luaL_error(L, "attempt to index tex on a nil value");
		}

		// Setters follow the __newindex argument order (object, key, value). The new value is
		// therefore read from slot 3, and the key in slot 2 is never read.
		obj.tex = LuaScriptMgr.GetUnityObject<UITexture>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_startPoint(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ShaderMark obj = (ShaderMark)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name startPoint");
			else
				LuaDLL.luaL_error(L, "attempt to index startPoint on a nil value");
		}

		obj.startPoint = LuaScriptMgr.GetVector2(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_endPoinit(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ShaderMark obj = (ShaderMark)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name endPoinit");
			else
				LuaDLL.luaL_error(L, "attempt to index endPoinit on a nil value");
		}

		obj.endPoinit = LuaScriptMgr.GetVector2(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_v4(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		ShaderMark obj = (ShaderMark)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name v4");
			else
				LuaDLL.luaL_error(L, "attempt to index v4 on a nil value");
		}

		obj.v4 = LuaScriptMgr.GetVector4(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CalculatArea(IntPtr L)
	{
		// With colon-call syntax, self counts as an argument, so a count of 1 means no extra
		// parameters. The Vector4 that ShaderMark.CalculatArea returns becomes the single Lua
		// result.
		LuaScriptMgr.CheckArgsCount(L, 1);
		ShaderMark obj = LuaScriptMgr.GetUnityObject<ShaderMark>(L, 1);
		UnityEngine.Vector4 o = obj.CalculatArea();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ChangedArea(IntPtr L)
	{
		// Expects three arguments: the ShaderMark in slot 1, then two Vector2 values in slots 2
		// and 3, passed to ChangedArea in that order.
		LuaScriptMgr.CheckArgsCount(L, 3);
		ShaderMark obj = LuaScriptMgr.GetUnityObject<ShaderMark>(L, 1);
		UnityEngine.Vector2 arg0 = LuaScriptMgr.GetVector2(L, 2);
		UnityEngine.Vector2 arg1 = LuaScriptMgr.GetVector2(L, 3);
		obj.ChangedArea(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Refresh(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ShaderMark obj = LuaScriptMgr.GetUnityObject<ShaderMark>(L, 1);
		// Slot 2 must hold a Material, which is handed straight to ShaderMark.Refresh. Nothing is
		// returned to Lua.
		UnityEngine.Material arg0 = LuaScriptMgr.GetUnityObject<UnityEngine.Material>(L, 2);
		obj.Refresh(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Both operands go through an 'as' cast, so any value that is not a UnityEngine.Object
		// becomes null. The check then uses UnityEngine.Object's == operator, so two values that
		// both fail the cast compare equal.
		UnityEngine.Object obj1 = LuaScriptMgr.GetVarObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetVarObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
