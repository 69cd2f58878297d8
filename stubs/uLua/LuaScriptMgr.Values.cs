// Replaces uLua's LuaScriptMgr value helpers: what the wraps call to read arguments and push results.
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using KeraLua;
using LuaInterface;

public partial class LuaScriptMgr
{
	static readonly string[] xyzw = { "x", "y", "z", "w" }, rgba = { "r", "g", "b", "a" };

	static Lua S(IntPtr L) { return Lua.FromIntPtr(L); }

	// Delegates made from Lua functions, so that they go back to Lua as the same function.
	readonly ConditionalWeakTable<Delegate, LuaInterface.LuaFunction> luaDelegates = new ConditionalWeakTable<Delegate, LuaInterface.LuaFunction>();

	// ---- C# -> Lua ----

	internal void PushVar(Lua s, object o)
	{
		switch (o)
		{
			case null: s.PushNil(); return;
			case string str: PushString(s, str); return;
			case bool b: s.PushBoolean(b); return;
			case Enum _: PushUserData(s, o); return;
			case LuaBase r: r.PushOn(s); return;
			case Delegate d when luaDelegates.TryGetValue(d, out LuaInterface.LuaFunction f): f.PushOn(s); return;
			case LuaStringBuffer sb: s.PushBuffer(sb.buffer ?? new byte[0]); return;
			// Vectors, quaternions and colors go to Lua here as plain tables of number fields with
			// no metatable, unlike uLua, which builds them through its Lua-side Vector2, Vector3,
			// Vector4, Quaternion and Color classes so that their methods and operators work on
			// them.
			case UnityEngine.Vector2 v: PushTable(s, xyzw, v.x, v.y); return;
			case UnityEngine.Vector3 v: PushTable(s, xyzw, v.x, v.y, v.z); return;
			case UnityEngine.Vector4 v: PushTable(s, xyzw, v.x, v.y, v.z, v.w); return;
			case UnityEngine.Quaternion q: PushTable(s, xyzw, q.x, q.y, q.z, q.w); return;
			case UnityEngine.Color c: PushTable(s, rgba, c.r, c.g, c.b, c.a); return;
			case UnityEngine.Object u when u == null: s.PushNil(); return;
		}
		TypeCode t = o is IConvertible ? ((IConvertible)o).GetTypeCode() : TypeCode.Object;
		if (t >= TypeCode.SByte && t <= TypeCode.Decimal) PushNumber(s, Convert.ToDouble(o));
		else PushUserData(s, o);
	}

	// Whole numbers go in as Lua integers, so they print as they did under uLua ("5", not "5.0").
	internal static void PushNumber(Lua s, double d)
	{
		if (d == Math.Floor(d) && Math.Abs(d) < 9e15) s.PushInteger((long)d);
		else s.PushNumber(d);
	}

	static void PushTable(Lua s, string[] keys, params float[] v)
	{
		s.CreateTable(0, v.Length);
		for (int i = 0; i < v.Length; i++)
		{
			s.PushNumber(v[i]);
			s.SetField(-2, keys[i]);
		}
	}

	public static void Push(IntPtr L, object o) { Lua s = S(L); Of(s).PushVar(s, o); }
	public static void Push(IntPtr L, double d) { PushNumber(S(L), d); }
	public static void Push(IntPtr L, bool b) { S(L).PushBoolean(b); }
	public static void Push(IntPtr L, string str) { PushString(S(L), str); }
	// Unity objects convert to bool implicitly; this keeps them from going to Lua as booleans.
	public static void Push(IntPtr L, UnityEngine.Object o) { Push(L, (object)o); }
	public static void PushObject(IntPtr L, object o) { Push(L, o); }
	public static void PushVarObject(IntPtr L, object o) { Push(L, o); }
	public static void PushArray(IntPtr L, Array a) { Push(L, a); }

	// ---- Lua -> C# ----

	internal object ToVar(Lua s, int index)
	{
		switch (s.Type(index))
		{
			case LuaType.Boolean: return s.ToBoolean(index);
			case LuaType.Number: return s.ToNumber(index);
			case LuaType.String: return ToStr(s, index);
			case LuaType.UserData: return ToObject(s, index);
			case LuaType.Table:
				FreeDropped(s);
				s.PushCopy(index);
				return new LuaTable(this, s.Ref(LuaRegistry.Index));
			case LuaType.Function:
				FreeDropped(s);
				IntPtr identity = s.ToPointer(index);
				s.PushCopy(index);
				return new LuaInterface.LuaFunction(this, s.Ref(LuaRegistry.Index), identity);
			default: return null;
		}
	}

	static LuaException ArgError(Lua s, int index, string expected)
	{
		object o = s.Type(index) == LuaType.UserData ? Of(s).ToObject(s, index) : null;
		string got = o != null ? o.GetType().Name : s.TypeName(s.Type(index));
		return new LuaException("bad argument #" + index + " (" + expected + " expected, got " + got + ")");
	}

	public static void CheckArgsCount(IntPtr L, int count)
	{
		int n = S(L).GetTop();
		if (n != count) throw new LuaException("wrong number of arguments: expected " + count + ", got " + n);
	}

	/// <summary>True when each value from 'begin' on fits the type at the same place.</summary>
	public static bool CheckTypes(IntPtr L, int begin, params Type[] types)
	{
		Lua s = S(L);
		for (int i = 0; i < types.Length; i++)
			if (!Fits(s, begin + i, types[i])) return false;
		return true;
	}

	static bool Fits(Lua s, int index, Type t)
	{
		if (t == typeof(object)) return true;
		switch (s.Type(index))
		{
			case LuaType.Nil:
			case LuaType.None: return !t.IsValueType || Nullable.GetUnderlyingType(t) != null;
			case LuaType.Number: return (t.IsPrimitive && t != typeof(bool)) || t == typeof(decimal) || t.IsEnum;
			case LuaType.String: return t == typeof(string) || t == typeof(LuaStringBuffer) || t == typeof(byte[]);
			case LuaType.Boolean: return t == typeof(bool);
			case LuaType.Function: return t == typeof(LuaInterface.LuaFunction) || typeof(Delegate).IsAssignableFrom(t);
			case LuaType.Table:
				return t == typeof(LuaTable) || t.IsArray || t == typeof(UnityEngine.Vector2) || t == typeof(UnityEngine.Vector3)
					|| t == typeof(UnityEngine.Vector4) || t == typeof(UnityEngine.Quaternion) || t == typeof(UnityEngine.Color);
			case LuaType.UserData: return t.IsInstanceOfType(Of(s).ToObject(s, index));
			default: return false;
		}
	}

	/// <summary>Any Lua value, converted (see the top of LuaScriptMgr.cs).</summary>
	public static object GetVarObject(IntPtr L, int index) { Lua s = S(L); return Of(s).ToVar(s, index); }

	/// <summary>The C# object of a userdata; null for anything else (nil, tables...).</summary>
	public static object GetLuaObject(IntPtr L, int index) { Lua s = S(L); return Of(s).ToObject(s, index); }

	public static T GetNetObject<T>(IntPtr L, int index)
	{
		Lua s = S(L);
		LuaType t = s.Type(index);
		if (t == LuaType.Nil || t == LuaType.None) return default(T);
		if (t == LuaType.Number && typeof(T).IsEnum) return (T)Enum.ToObject(typeof(T), (long)s.ToNumber(index));
		object o = Of(s).ToVar(s, index);
		if (o is T) return (T)o;
		if (o is LuaInterface.LuaFunction f && typeof(Delegate).IsAssignableFrom(typeof(T))) return (T)(object)Of(s).ToDelegate(f, typeof(T));
		throw ArgError(s, index, typeof(T).Name);
	}

	// A delegate of type t that calls f with its arguments and returns f's first result converted.
	Delegate ToDelegate(LuaInterface.LuaFunction f, Type t)
	{
		System.Reflection.MethodInfo invoke = t.GetMethod("Invoke");
		ParameterExpression[] ps = invoke.GetParameters().Select(p => Expression.Parameter(p.ParameterType)).ToArray();
		Expression body = Expression.Call(Expression.Constant(f), typeof(LuaInterface.LuaFunction).GetMethod("Call"),
			Expression.NewArrayInit(typeof(object), ps.Select(p => Expression.Convert(p, typeof(object)))));
		if (invoke.ReturnType != typeof(void))
			body = Expression.Convert(Expression.Call(typeof(LuaScriptMgr).GetMethod("FirstResult", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static), body, Expression.Constant(invoke.ReturnType)), invoke.ReturnType);
		Delegate d = Expression.Lambda(t, body, ps).Compile();
		luaDelegates.AddOrUpdate(d, f);
		return d;
	}

	static object FirstResult(object[] r, Type t)
	{
		object v = r == null ? null : r[0];
		if (v == null || t.IsInstanceOfType(v)) return v ?? (t.IsValueType ? Activator.CreateInstance(t) : null);
		return Convert.ChangeType(v, t);
	}

	/// <summary>As GetNetObject; a destroyed Unity object reads as null.</summary>
	public static T GetUnityObject<T>(IntPtr L, int index)
	{
		T o = GetNetObject<T>(L, index);
		UnityEngine.Object u = o as UnityEngine.Object;
		return (object)u != null && u == null ? default(T) : o;
	}

	public static Type GetTypeObject(IntPtr L, int index) { return GetNetObject<Type>(L, index); }

	public static double GetNumber(IntPtr L, int index)
	{
		Lua s = S(L);
		if (!s.IsNumber(index)) throw ArgError(s, index, "number");
		return s.ToNumber(index);
	}

	public static bool GetBoolean(IntPtr L, int index) { return S(L).ToBoolean(index); }

	/// <summary>A string (numbers are converted); null for nil.</summary>
	public static string GetLuaString(IntPtr L, int index)
	{
		Lua s = S(L);
		string str = ToStr(s, index);
		if (str == null && !s.IsNoneOrNil(index)) throw ArgError(s, index, "string");
		return str;
	}

	/// <summary>Any value as text (ToString of the converted value); null for nil.</summary>
	public static string GetString(IntPtr L, int index)
	{
		Lua s = S(L);
		string str = ToStr(s, index);
		if (str != null) return str;
		object o = Of(s).ToVar(s, index);
		return o == null ? null : o.ToString();
	}

	public static LuaInterface.LuaFunction GetLuaFunction(IntPtr L, int index) { return GetRef<LuaInterface.LuaFunction>(L, index, LuaType.Function, "function"); }
	public static LuaTable GetLuaTable(IntPtr L, int index) { return GetRef<LuaTable>(L, index, LuaType.Table, "table"); }

	static T GetRef<T>(IntPtr L, int index, LuaType type, string name) where T : class
	{
		Lua s = S(L);
		if (s.IsNoneOrNil(index)) return null;
		if (s.Type(index) != type) throw ArgError(s, index, name);
		return (T)Of(s).ToVar(s, index);
	}

	/// <summary>The raw bytes of a Lua string (or of a byte[] userdata); null for nil.</summary>
	public static LuaStringBuffer GetStringBuffer(IntPtr L, int index)
	{
		Lua s = S(L);
		if (s.Type(index) == LuaType.String) return new LuaStringBuffer(s.ToBuffer(index, false));
		byte[] b = GetNetObject<byte[]>(L, index);
		return b == null ? null : new LuaStringBuffer(b);
	}

	/// <summary>count values from 'start' on, converted as GetVarObject.</summary>
	public static object[] GetParamsObject(IntPtr L, int start, int count)
	{
		object[] r = new object[Math.Max(count, 0)];
		for (int i = 0; i < r.Length; i++) r[i] = GetVarObject(L, start + i);
		return r;
	}

	/// <summary>A table of numbers, a T[] userdata, or (for bytes) a Lua string's raw bytes.</summary>
	public static T[] GetArrayNumber<T>(IntPtr L, int index)
	{
		Lua s = S(L);
		index = s.AbsIndex(index);
		switch (s.Type(index))
		{
			case LuaType.Table:
				T[] a = new T[s.RawLen(index)];
				for (int i = 0; i < a.Length; i++)
				{
					s.RawGetInteger(index, i + 1);
					a[i] = (T)Convert.ChangeType(s.ToNumber(-1), typeof(T));
					s.Pop(1);
				}
				return a;
			case LuaType.String:
				if (typeof(T) == typeof(byte)) return (T[])(object)s.ToBuffer(index, false);
				break;
		}
		return GetNetObject<T[]>(L, index);
	}

	public static UnityEngine.Vector2 GetVector2(IntPtr L, int index) { float[] v = GetFloats(L, index, xyzw, 2); return new UnityEngine.Vector2(v[0], v[1]); }
	public static UnityEngine.Vector3 GetVector3(IntPtr L, int index) { float[] v = GetFloats(L, index, xyzw, 3); return new UnityEngine.Vector3(v[0], v[1], v[2]); }
	public static UnityEngine.Vector4 GetVector4(IntPtr L, int index) { float[] v = GetFloats(L, index, xyzw, 4); return new UnityEngine.Vector4(v[0], v[1], v[2], v[3]); }
	public static UnityEngine.Color GetColor(IntPtr L, int index) { float[] v = GetFloats(L, index, rgba, 4); return new UnityEngine.Color(v[0], v[1], v[2], v[3]); }

	// The named number fields of a table; a missing one is 0 (alpha: 1).
	static float[] GetFloats(IntPtr L, int index, string[] keys, int n)
	{
		Lua s = S(L);
		index = s.AbsIndex(index);
		if (s.Type(index) != LuaType.Table) throw ArgError(s, index, "table");
		float[] v = new float[n];
		for (int i = 0; i < n; i++)
		{
			PushString(s, keys[i]);
			s.RawGet(index);
			v[i] = s.Type(-1) == LuaType.Number ? (float)s.ToNumber(-1) : keys[i] == "a" ? 1 : 0;
			s.Pop(1);
		}
		return v;
	}
}
