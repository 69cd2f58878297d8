// Replaces uLua's LuaFunction and LuaTable: C# handles on Lua values held in the Lua registry.
using System;
using System.Collections;
using System.Collections.Specialized;
using KeraLua;

namespace LuaInterface
{
	public abstract class LuaBase : IDisposable
	{
		internal readonly LuaScriptMgr mgr;
		int reference;

		internal LuaBase(LuaScriptMgr mgr, int reference) { this.mgr = mgr; this.reference = reference; }

		// A handle dropped without Dispose frees its registry slot later, on the Lua thread.
		~LuaBase() { if (reference > 0) mgr.unrefs.Enqueue(reference); }

		public void Dispose()
		{
			if (reference > 0) mgr.state.Unref(LuaRegistry.Index, reference);
			reference = 0;
			GC.SuppressFinalize(this);
		}

		internal Lua PushSelf() { return PushOn(mgr.state); }

		internal Lua PushOn(Lua s)
		{
			if (reference > 0) s.RawGetInteger(LuaRegistry.Index, reference);
			else s.PushNil();
			return s;
		}
	}

	public class LuaFunction : LuaBase
	{
		readonly IntPtr identity;
		int beginTop;

		internal LuaFunction(LuaScriptMgr mgr, int reference, IntPtr identity) : base(mgr, reference) { this.identity = identity; }

		/// <summary>Calls the function; returns its results (null when it returns none). A Lua error throws LuaException.</summary>
		public object[] Call(params object[] args)
		{
			int top = BeginPCall();
			Lua s = mgr.state;
			int n = args == null ? 0 : args.Length;
			for (int i = 0; i < n; i++) mgr.PushVar(s, args[i]);
			string err = mgr.ProtectedCall(top, n);
			if (err != null) throw new LuaException(err);
			object[] results = mgr.Results(s, top + 1);
			s.SetTop(top);
			return results;
		}

		/// <summary>Pushes the error handler and the function; the caller pushes the arguments and calls PCall.</summary>
		public int BeginPCall()
		{
			Lua s = mgr.state;
			beginTop = s.GetTop();
			mgr.PushTraceback(s);
			PushSelf();
			return beginTop;
		}

		/// <summary>Runs the call set up by BeginPCall; on a Lua error logs it, restores the stack and returns false.</summary>
		public bool PCall(int oldTop, int args)
		{
			string err = mgr.ProtectedCall(oldTop, args);
			if (err == null) return true;
			UnityEngine.Debug.LogError(err);
			return false;
		}

		public void EndPCall(int oldTop) { mgr.state.SetTop(oldTop); }
		public void EndPCall() { mgr.state.SetTop(beginTop); }

		// Two handles are equal when they hold the same Lua function.
		public override bool Equals(object o) { return o is LuaFunction f && f.identity == identity && f.mgr == mgr; }
		public override int GetHashCode() { return identity.GetHashCode(); }
	}

	public class LuaTable : LuaBase, IEnumerable
	{
		internal LuaTable(LuaScriptMgr mgr, int reference) : base(mgr, reference) { }

		public object this[string key]
		{
			get
			{
				Lua s = PushSelf();
				LuaScriptMgr.PushString(s, key);
				s.RawGet(-2);
				object v = mgr.ToVar(s, -1);
				s.Pop(2);
				return v;
			}
			set
			{
				Lua s = PushSelf();
				LuaScriptMgr.PushString(s, key);
				mgr.PushVar(s, value);
				s.RawSet(-3);
				s.Pop(1);
			}
		}

		/// <summary>A snapshot of the table in Lua's traversal order (array part first, in order).</summary>
		OrderedDictionary Snapshot()
		{
			OrderedDictionary d = new OrderedDictionary();
			Lua s = PushSelf();
			s.PushNil();
			while (s.Next(-2))
			{
				object v = mgr.ToVar(s, -1);
				d[mgr.ToVar(s, -2)] = v;
				s.Pop(1);
			}
			s.Pop(1);
			return d;
		}

		public IDictionaryEnumerator GetEnumerator() { return Snapshot().GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
		public ICollection Values { get { return Snapshot().Values; } }
	}
}
