/*
 * Exposes the LuaToShader component to Lua. The regs table maps Lua method names to static
 * callbacks, and the fields table maps each property name to a getter and a setter. Register hands
 * both tables to LuaScriptMgr.RegisterLib under the name LuaToShader, with MonoBehaviour as the
 * base type. Each callback reads its arguments from the Lua stack by position, calls the matching
 * member on the component and returns how many values it pushed back. Property accessors find the
 * target in stack slot 1, while Refresh and the Alter methods take the component as their first
 * argument, followed by their own parameters.
 */
using System;
using LuaInterface;

public class LuaToShaderWrap
{
	/// <summary>
	/// "New" is listed but only raises an error, and "__eq" supplies Lua's equality metamethod for
	/// wrapped objects.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("Refresh", Refresh),
		new LuaMethod("AlterInt", AlterInt),
		new LuaMethod("AlterFloat", AlterFloat),
		new LuaMethod("AlterColor", AlterColor),
		new LuaMethod("AlterVector", AlterVector),
		new LuaMethod("New", _CreateLuaToShader),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__eq", Lua_Eq),
	};

	/// <summary>
	/// Each entry gives the property name Lua scripts use and the callbacks run when that property
	/// is read or assigned.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("tex", get_tex, set_tex),
		new LuaField("pt", get_pt, set_pt),
		new LuaField("para_Int", get_para_Int, set_para_Int),
		new LuaField("para_Float", get_para_Float, set_para_Float),
		new LuaField("para_Color", get_para_Color, set_para_Color),
		new LuaField("para_Vector", get_para_Vector, set_para_Vector),
		new LuaField("paraName", get_paraName, set_paraName),
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateLuaToShader(IntPtr L)
	{
		// Raises a Lua error on every call to LuaToShader.New, whatever its arguments, so Lua code
		// cannot build a LuaToShader through this table.
		LuaDLL.luaL_error(L, "LuaToShader class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the System.Type of LuaToShader and returns 1, because exactly one value is left
		// on the stack.
		LuaScriptMgr.Push(L, typeof(LuaToShader));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		// Scripts reach the regs and fields callbacks through what RegisterLib installs under the
		// name LuaToShader, so this has to run on a Lua state before scripts use that name.
		LuaScriptMgr.RegisterLib(L, "LuaToShader", typeof(LuaToShader), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_tex(IntPtr L)
	{
		// Slot 1 holds the object being indexed; a null result casts to null and falls into the
		// check below, while an object of another type makes the cast throw InvalidCastException.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaToShader obj = (LuaToShader)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// A table in slot 1 means a member was looked up on a table that has no such entry;
			// any other value, such as nil, gets the "nil value" wording instead.
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name tex");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index tex on a nil value");
			}
		}

		// luaL_error raises a Lua error rather than returning normally, so this push runs with a
		// non-null obj; every getter below repeats the same lookup, check and push pattern for its
		// own field.
		LuaScriptMgr.Push(L, obj.tex);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_pt(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaToShader obj = (LuaToShader)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name pt");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index pt on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.pt);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_para_Int(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaToShader obj = (LuaToShader)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name para_Int");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index para_Int on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.para_Int);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_para_Float(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaToShader obj = (LuaToShader)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name para_Float");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index para_Float on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.para_Float);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_para_Color(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaToShader obj = (LuaToShader)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name para_Color");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index para_Color on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.para_Color);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_para_Vector(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaToShader obj = (LuaToShader)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name para_Vector");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index para_Vector on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.para_Vector);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_paraName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaToShader obj = (LuaToShader)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name paraName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index paraName on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.paraName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_tex(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaToShader obj = (LuaToShader)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name tex");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index tex on a nil value");
			}
		}

		// Setters read the new value from stack slot 3, skipping slot 2, and return 0 because they
		// push nothing.
		obj.tex = LuaScriptMgr.GetUnityObject<UITexture>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_pt(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaToShader obj = (LuaToShader)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name pt");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index pt on a nil value");
			}
		}

		// pt is read with GetNetObject, unlike the numeric fields below, which go through
		// GetNumber.
		obj.pt = LuaScriptMgr.GetNetObject<ParameterType>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_para_Int(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaToShader obj = (LuaToShader)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name para_Int");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index para_Int on a nil value");
			}
		}

		// The Lua number is a double, and the int cast truncates toward zero, so 3.9 is stored as
		// 3 and -3.9 as -3.
		obj.para_Int = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_para_Float(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaToShader obj = (LuaToShader)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name para_Float");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index para_Float on a nil value");
			}
		}

		// The double is narrowed to float and keeps about seven significant digits; 0.1, for
		// example, is stored as the nearest float.
		obj.para_Float = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_para_Color(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaToShader obj = (LuaToShader)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name para_Color");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index para_Color on a nil value");
			}
		}

		obj.para_Color = LuaScriptMgr.GetColor(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_para_Vector(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaToShader obj = (LuaToShader)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name para_Vector");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index para_Vector on a nil value");
			}
		}

		obj.para_Vector = LuaScriptMgr.GetVector4(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_paraName(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaToShader obj = (LuaToShader)o;

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name paraName");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index paraName on a nil value");
			}
		}

		// paraName is read with GetString here, while the Alter methods read their string argument
		// with GetLuaString.
		obj.paraName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Refresh(IntPtr L)
	{
		// Requires two stack values: the component as self in slot 1 and the Material in slot 2,
		// which is what a colon call such as obj:Refresh(mat) supplies.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Here the component comes from GetUnityObject, not through the null-checked path used by
		// the property accessors.
		LuaToShader obj = LuaScriptMgr.GetUnityObject<LuaToShader>(L, 1);
		UnityEngine.Material arg0 = LuaScriptMgr.GetUnityObject<UnityEngine.Material>(L, 2);
		obj.Refresh(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AlterInt(IntPtr L)
	{
		// Requires three values in order: the component, the value to apply and a string.
		// AlterFloat, AlterColor and AlterVector use the same layout with a different value type.
		LuaScriptMgr.CheckArgsCount(L, 3);
		LuaToShader obj = LuaScriptMgr.GetUnityObject<LuaToShader>(L, 1);
		// The int conversion truncates the same way as set_para_Int, so passing 2.7 from Lua hands
		// 2 to AlterInt.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.AlterInt(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AlterFloat(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		LuaToShader obj = LuaScriptMgr.GetUnityObject<LuaToShader>(L, 1);
		// The double is narrowed to float before AlterFloat receives it.
		float arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.AlterFloat(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AlterColor(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		LuaToShader obj = LuaScriptMgr.GetUnityObject<LuaToShader>(L, 1);
		UnityEngine.Color arg0 = LuaScriptMgr.GetColor(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.AlterColor(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AlterVector(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		LuaToShader obj = LuaScriptMgr.GetUnityObject<LuaToShader>(L, 1);
		UnityEngine.Vector4 arg0 = LuaScriptMgr.GetVector4(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.AlterVector(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		// Compares exactly two stack values: the operands of a Lua == on wrapped objects.
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object arg0 = LuaScriptMgr.GetVarObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetVarObject(L, 2) as UnityEngine.Object;
		// Unity overloads == on UnityEngine.Object, so a destroyed object compares equal to null.
		// Any argument that is not a UnityEngine.Object becomes null through the as casts, so two
		// such values compare true.
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
