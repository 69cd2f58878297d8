// Replaces uLua's LuaScriptMgr: one Lua 5.4 state (KeraLua) with the wraps that LuaBinder registers.
//
// Values: Lua number <-> double (any C# number goes in as a number), boolean <-> bool, string <-> string
// (UTF-8), table -> LuaTable, function -> LuaFunction, nil <-> null. Every other C# object (enums, Type,
// arrays, delegates included) goes to Lua as a userdata holding an id in this manager's handle table;
// its metatable is the lib registered for its type, else for the nearest registered base type or
// interface. The same object pushed twice is the same userdata while Lua holds it. A function read as
// a delegate type (GetNetObject) becomes a delegate that calls it, and goes back to Lua as that function.
// Vector2/3/4, Quaternion and Color travel as plain tables {x=,y=,z=,w=} / {r=,g=,b=,a=} both ways.
//
// C# functions never raise Lua errors themselves (a longjmp across C# frames is unsafe): each one is
// a C closure around one trampoline that catches any C# exception (luaL_error throws LuaException)
// and returns (false, message); a small Lua wrapper turns that into error(message).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using KeraLua;
using LuaInterface;

public partial class LuaScriptMgr
{
	const string Helpers = @"
local error, gmatch, type = error, string.gmatch, type
local function check(ok, ...) if ok then return ... end error((...), 2) end
local function wrap(f) return function(...) return check(f(...)) end end
local function getpath(name)
	local v = _G
	for k in gmatch(name, '[^%.]+') do
		local t = type(v)
		if t ~= 'table' and t ~= 'userdata' then return nil end
		v = v[k]
	end
	return v
end
return wrap, getpath, setmetatable({}, { __mode = 'v' }), debug.traceback";

	class ClassInfo
	{
		public Type type, baseType;
		public int libRef;
		public Dictionary<string, LuaField> fields = new Dictionary<string, LuaField>();
	}

	static readonly ConcurrentDictionary<IntPtr, LuaScriptMgr> managers = new ConcurrentDictionary<IntPtr, LuaScriptMgr>();
	static readonly KeraLua.LuaFunction trampoline = Trampoline;
	static readonly List<LuaCSFunction> functions = new List<LuaCSFunction>();
	static readonly Dictionary<LuaCSFunction, int> functionIds = new Dictionary<LuaCSFunction, int>();

	public LuaState lua;
	internal readonly Lua state;
	internal readonly ConcurrentQueue<int> unrefs = new ConcurrentQueue<int>();
	readonly Dictionary<int, object> objects = new Dictionary<int, object>();
	readonly Dictionary<object, int> objectIds = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);
	readonly Dictionary<Type, ClassInfo> classes = new Dictionary<Type, ClassInfo>();
	readonly Dictionary<Type, ClassInfo> classOf = new Dictionary<Type, ClassInfo>();
	readonly int wrapRef, getpathRef, cacheRef, tracebackRef, plainMetaRef;
	int nextId;

	public LuaScriptMgr()
	{
		state = new Lua(true);
		lua = new LuaState { L = state.Handle };
		managers[state.Handle] = this;
		state.LoadString(Helpers, "=ulua");
		state.Call(0, 4);
		tracebackRef = state.Ref(LuaRegistry.Index);
		cacheRef = state.Ref(LuaRegistry.Index);
		getpathRef = state.Ref(LuaRegistry.Index);
		wrapRef = state.Ref(LuaRegistry.Index);
		state.NewTable();
		SetMetamethods(state, null, null);
		plainMetaRef = state.Ref(LuaRegistry.Index);
		PushFunction(state, Print);
		state.SetGlobal("print");
		LuaBinder.Bind(state.Handle);
	}

	// As under uLua, Lua's print goes to the engine's log.
	static int Print(IntPtr L)
	{
		Lua s = Lua.FromIntPtr(L);
		int n = s.GetTop();
		var parts = new string[n];
		for (int i = 1; i <= n; i++)
		{
			s.GetGlobal("tostring");
			s.PushCopy(i);
			s.Call(1, 1);
			parts[i - 1] = ToStr(s, -1);
			s.Pop(1);
		}
		UnityEngine.Debug.Log(string.Join("\t", parts));
		return 0;
	}

	public void Start() { }
	public void Update() { FreeDropped(state); }
	public void LateUpate() { }
	public void FixedUpdate() { }

	/// <summary>Runs Util.DataPath + "luaEn/" + name + ".lua"; returns the chunk's results (null when none).</summary>
	public object[] DoFile(string name)
	{
		string root = Util.DataPath + "luaEn/";
		string path = root + name + ".lua";
		if (!File.Exists(path)) throw new LuaException("cannot open " + path);
		Lua s = state;
		int top = s.GetTop();
		s.GetGlobal("package");
		PushString(s, root + "?.lua;" + root + "?/init.lua");
		s.SetField(-2, "path");
		s.Pop(1);
		PushTraceback(s);
		if (s.LoadBuffer(File.ReadAllBytes(path), "@luaEn/" + name + ".lua") != LuaStatus.OK)
		{
			string msg = ToStr(s, -1);
			s.SetTop(top);
			throw new LuaException(msg);
		}
		string err = ProtectedCall(top, 0);
		if (err != null) throw new LuaException(err);
		object[] results = Results(s, top + 1);
		s.SetTop(top);
		return results;
	}

	/// <summary>Calls the function at a dotted global path; null when there is none.</summary>
	public object[] CallLuaFunction(string name, params object[] args)
	{
		LuaInterface.LuaFunction f = GetLuaFunction(name);
		if (f == null) return null;
		try { return f.Call(args); }
		finally { f.Dispose(); }
	}

	/// <summary>The function at a dotted global path ("A.B.C"), or null.</summary>
	public LuaInterface.LuaFunction GetLuaFunction(string name)
	{
		Lua s = state;
		int top = s.GetTop();
		s.RawGetInteger(LuaRegistry.Index, getpathRef);
		PushString(s, name);
		LuaInterface.LuaFunction f = s.PCall(1, 1, 0) == LuaStatus.OK && s.Type(-1) == LuaType.Function ? (LuaInterface.LuaFunction)ToVar(s, -1) : null;
		s.SetTop(top);
		return f;
	}

	internal static LuaScriptMgr Of(Lua s) { return managers[s.MainThread.Handle]; }

	internal void PushTraceback(Lua s) { s.RawGetInteger(LuaRegistry.Index, tracebackRef); }

	/// <summary>lua_pcall of what BeginPCall set up above oldTop; null on success, else the message (stack back at oldTop).</summary>
	internal string ProtectedCall(int oldTop, int args)
	{
		Lua s = state;
		if (s.PCall(args, -1, oldTop + 1) == LuaStatus.OK) return null;
		string msg = ToStr(s, -1) ?? "error object is a " + s.TypeName(-1) + " value";
		s.SetTop(oldTop);
		return msg;
	}

	/// <summary>The values above index 'from' as an array, or null when there are none.</summary>
	internal object[] Results(Lua s, int from)
	{
		int n = s.GetTop() - from;
		if (n <= 0) return null;
		object[] r = new object[n];
		for (int i = 0; i < n; i++) r[i] = ToVar(s, from + 1 + i);
		return r;
	}

	void FreeDropped(Lua s)
	{
		int r;
		while (unrefs.TryDequeue(out r)) s.Unref(LuaRegistry.Index, r);
	}

	// ---- C# functions seen from Lua ----

	static int Trampoline(IntPtr L)
	{
		Lua s = Lua.FromIntPtr(L);
		LuaCSFunction f;
		lock (functions) f = functions[(int)s.ToInteger(Lua.UpValueIndex(1))];
		try
		{
			int n = f(L);
			s.PushBoolean(true);
			s.Rotate(-(n + 1), 1);
			return n + 1;
		}
		catch (Exception e)
		{
			s.SetTop(0);
			s.PushBoolean(false);
			PushString(s, e is LuaException ? e.Message : e.ToString());
			return 2;
		}
	}

	/// <summary>Pushes a Lua function that runs f through the trampoline.</summary>
	internal void PushFunction(Lua s, LuaCSFunction f)
	{
		int id;
		lock (functions)
		{
			if (!functionIds.TryGetValue(f, out id))
			{
				id = functions.Count;
				functions.Add(f);
				functionIds[f] = id;
			}
		}
		s.RawGetInteger(LuaRegistry.Index, wrapRef);
		s.PushInteger(id);
		s.PushCClosure(trampoline, 1);
		s.Call(1, 1);
	}

	void SetRaw(Lua s, string key, LuaCSFunction f)
	{
		PushString(s, key);
		PushFunction(s, f);
		s.RawSet(-3);
	}

	bool HasRaw(Lua s, string key)
	{
		PushString(s, key);
		bool has = s.RawGet(-2) != LuaType.Nil;
		s.Pop(1);
		return has;
	}

	// Fills the metatable on top of the stack: __index/__newindex for a class, and __gc, __eq,
	// __tostring unless the wrap gave its own, plus the marker that tells our userdata apart.
	void SetMetamethods(Lua s, LuaCSFunction index, LuaCSFunction newIndex)
	{
		if (index != null)
		{
			SetRaw(s, "__index", index);
			SetRaw(s, "__newindex", newIndex);
		}
		SetRaw(s, "__gc", Collect);
		if (!HasRaw(s, "__eq")) SetRaw(s, "__eq", DefaultEq);
		if (!HasRaw(s, "__tostring")) SetRaw(s, "__tostring", DefaultToString);
		PushString(s, "__ulua");
		s.PushBoolean(true);
		s.RawSet(-3);
	}

	static int DefaultEq(IntPtr L)
	{
		Push(L, Equals(GetVarObject(L, 1), GetVarObject(L, 2)));
		return 1;
	}

	static int DefaultToString(IntPtr L)
	{
		object o = GetVarObject(L, 1);
		Push(L, o == null ? "null" : o.ToString());
		return 1;
	}

	// __gc of a userdata: forget its object unless a newer userdata for it is in the cache.
	static int Collect(IntPtr L)
	{
		Lua s = Lua.FromIntPtr(L);
		LuaScriptMgr m = Of(s);
		int id = Marshal.ReadInt32(s.ToUserData(1));
		s.RawGetInteger(LuaRegistry.Index, m.cacheRef);
		bool gone = s.RawGetInteger(-1, id) == LuaType.Nil;
		s.Pop(2);
		object o;
		if (gone && m.objects.TryGetValue(id, out o))
		{
			m.objects.Remove(id);
			m.objectIds.Remove(o);
		}
		return 0;
	}

	// ---- libs ----

	/// <summary>Registers a class: a table at the dotted global name with its functions, fields
	/// (through getters and setters) and baseType's members behind; it is also its objects' metatable.</summary>
	public static void RegisterLib(IntPtr L, string libName, Type t, LuaMethod[] regs, LuaField[] fields, Type baseType)
	{
		Lua s = Lua.FromIntPtr(L);
		LuaScriptMgr m = Of(s);
		ClassInfo c = new ClassInfo { type = t, baseType = baseType };
		if (fields != null) foreach (LuaField f in fields) c.fields[f.name] = f;
		m.PushLibTable(s, libName);
		if (regs != null) foreach (LuaMethod r in regs) m.SetRaw(s, r.name, r.func);
		LuaCSFunction index = L2 => m.Index(c, L2), newIndex = L2 => m.NewIndex(c, L2);
		m.SetMetamethods(s, index, newIndex);
		s.NewTable();
		m.SetRaw(s, "__index", index);
		m.SetRaw(s, "__newindex", newIndex);
		s.SetMetaTable(-2);
		c.libRef = s.Ref(LuaRegistry.Index);
		m.classes[t] = c;
		m.classOf.Clear();
	}

	/// <summary>Registers an enum: each entry but IntToEnum is a getter of one value; IntToEnum is a function.</summary>
	public static void RegisterLib(IntPtr L, string libName, Type t, LuaMethod[] regs)
	{
		List<LuaMethod> funcs = new List<LuaMethod>();
		List<LuaField> values = new List<LuaField>();
		foreach (LuaMethod r in regs)
		{
			if (r.name == "IntToEnum") funcs.Add(r);
			else values.Add(new LuaField(r.name, r.func, null));
		}
		RegisterLib(L, libName, t, funcs.ToArray(), values.ToArray(), t.BaseType);
	}

	// Leaves the table at the dotted global path on the stack, creating missing tables.
	void PushLibTable(Lua s, string path)
	{
		s.PushGlobalTable();
		foreach (string part in path.Split('.'))
		{
			PushString(s, part);
			if (s.RawGet(-2) != LuaType.Table)
			{
				s.Pop(1);
				s.NewTable();
				PushString(s, part);
				s.PushCopy(-2);
				s.RawSet(-4);
			}
			s.Remove(-2);
		}
	}

	ClassInfo BaseOf(ClassInfo c)
	{
		ClassInfo b = c.baseType == null ? null : FindClass(c.baseType, false);
		return b == c ? null : b;
	}

	// The registered class for t: itself, else its nearest registered base type, else (when that
	// would be System.Object) a registered interface.
	ClassInfo FindClass(Type t, bool interfaces)
	{
		ClassInfo c;
		if (classOf.TryGetValue(t, out c)) return c;
		for (Type b = t; b != null && c == null; b = b.BaseType) classes.TryGetValue(b, out c);
		if (interfaces && (c == null || c.type == typeof(object)))
			foreach (Type i in t.GetInterfaces())
				if (classes.ContainsKey(i)) { c = classes[i]; break; }
		if (interfaces) classOf[t] = c;
		return c;
	}

	// __index(obj or lib, key): an array's arr[i] (0-based) and arr.Length, else the class's and its
	// bases' functions, then their field getters.
	int Index(ClassInfo c, IntPtr L)
	{
		Lua s = Lua.FromIntPtr(L);
		string key = s.Type(2) == LuaType.String ? ToStr(s, 2) : null;
		if (ToObject(s, 1) is Array a && (key == "Length" || s.Type(2) == LuaType.Number))
		{
			if (key == null) PushVar(s, a.GetValue(s.ToInteger(2)));
			else PushNumber(s, a.Length);
			return 1;
		}
		for (ClassInfo k = c; k != null; k = BaseOf(k))
		{
			s.RawGetInteger(LuaRegistry.Index, k.libRef);
			s.PushCopy(2);
			if (s.RawGet(-2) != LuaType.Nil) return 1;
			s.Pop(2);
			LuaField f;
			if (key != null && k.fields.TryGetValue(key, out f))
			{
				if (f.getter == null) throw new LuaException("field '" + key + "' of " + c.type.Name + " cannot be read");
				return f.getter(L);
			}
		}
		s.PushNil();
		return 1;
	}

	// __newindex(obj or lib, key, value): arr[i] = v (a number taken as the element type), else a
	// field setter; new keys are allowed on the lib table only.
	int NewIndex(ClassInfo c, IntPtr L)
	{
		Lua s = Lua.FromIntPtr(L);
		string key = s.Type(2) == LuaType.String ? ToStr(s, 2) : null;
		if (s.Type(2) == LuaType.Number && ToObject(s, 1) is Array a)
		{
			object v = ToVar(s, 3);
			a.SetValue(v is double ? Convert.ChangeType(v, a.GetType().GetElementType()) : v, s.ToInteger(2));
			return 0;
		}
		for (ClassInfo k = c; k != null; k = BaseOf(k))
		{
			LuaField f;
			if (key != null && k.fields.TryGetValue(key, out f))
			{
				if (f.setter == null) throw new LuaException("field '" + key + "' of " + c.type.Name + " is read-only");
				f.setter(L);
				return 0;
			}
		}
		if (s.Type(1) != LuaType.Table) throw new LuaException("field '" + key + "' of " + c.type.Name + " does not exist");
		s.RawSet(1);
		return 0;
	}

	// ---- objects ----

	internal void PushUserData(Lua s, object o)
	{
		int id;
		if (objectIds.TryGetValue(o, out id))
		{
			s.RawGetInteger(LuaRegistry.Index, cacheRef);
			if (s.RawGetInteger(-1, id) != LuaType.Nil)
			{
				s.Remove(-2);
				return;
			}
			s.Pop(2);
		}
		else id = ++nextId;
		Marshal.WriteInt32(s.NewUserData(4), id);
		ClassInfo c = FindClass(o.GetType(), true);
		s.RawGetInteger(LuaRegistry.Index, c == null ? plainMetaRef : c.libRef);
		s.SetMetaTable(-2);
		s.RawGetInteger(LuaRegistry.Index, cacheRef);
		s.PushCopy(-2);
		s.RawSetInteger(-2, id);
		s.Pop(1);
		// Set last: a __gc run by the allocations above may have dropped an old entry for this id.
		objects[id] = o;
		objectIds[o] = id;
	}

	internal object ToObject(Lua s, int index)
	{
		if (s.Type(index) != LuaType.UserData || !s.GetMetaTable(index)) return null;
		PushString(s, "__ulua");
		bool ours = s.RawGet(-2) == LuaType.Boolean;
		s.Pop(2);
		object o = null;
		if (ours) objects.TryGetValue(Marshal.ReadInt32(s.ToUserData(index)), out o);
		return o;
	}

	// ---- strings (UTF-8; KeraLua's own default is ASCII) ----

	internal static void PushString(Lua s, string v)
	{
		if (v == null) s.PushNil();
		else s.PushBuffer(Encoding.UTF8.GetBytes(v));
	}

	internal static string ToStr(Lua s, int index)
	{
		switch (s.Type(index))
		{
			case LuaType.String: return Encoding.UTF8.GetString(s.ToBuffer(index, false));
			case LuaType.Number: return s.IsInteger(index) ? s.ToInteger(index).ToString() : s.ToNumber(index).ToString("R", System.Globalization.CultureInfo.InvariantCulture);
			default: return null;
		}
	}
}
