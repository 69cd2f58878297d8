/*
 * Exposes the static DOTweenUtil tween helpers to Lua by pairing each Lua-visible name in a method
 * table with a native callback. Register hands that table to LuaScriptMgr under the library name
 * "DOTweenUtil", so Register must run before any Lua script calls these names. Each callback reads
 * its arguments by 1-based position from the Lua stack, forwards them to the matching DOTweenUtil
 * method, and pushes any result back. Its return value is the number of values pushed. Tween and
 * Sequence objects pushed back to Lua can later be passed into Append, Join, Insert or Prepend,
 * where they are read back as .NET objects.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public class DOTweenUtilWrap
{
	/// <summary>
	/// Maps each Lua-side name to its callback, and Lua scripts must use these exact spellings,
	/// including "DoMove" and "PlayBackWard". "New" is bound to _CreateDOTweenUtil rather than a
	/// same-named method, so DOTweenUtil.New() in Lua builds an instance.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("Init", new LuaCSFunction(Init)),
		new LuaMethod("GetTween", new LuaCSFunction(GetTween)),
		new LuaMethod("DOAddPath", new LuaCSFunction(DOAddPath)),
		new LuaMethod("DOLocalPath", new LuaCSFunction(DOLocalPath)),
		new LuaMethod("DOPath", new LuaCSFunction(DOPath)),
		new LuaMethod("DOLocalPath_E", new LuaCSFunction(DOLocalPath_E)),
		new LuaMethod("DoMove", new LuaCSFunction(DoMove)),
		new LuaMethod("DORotate", new LuaCSFunction(DORotate)),
		new LuaMethod("DOLocalRotate", new LuaCSFunction(DOLocalRotate)),
		new LuaMethod("SetSpeed", new LuaCSFunction(SetSpeed)),
		new LuaMethod("SetLoops", new LuaCSFunction(SetLoops)),
		new LuaMethod("IsActive", new LuaCSFunction(IsActive)),
		new LuaMethod("IsPlaying", new LuaCSFunction(IsPlaying)),
		new LuaMethod("PlayBackWard", new LuaCSFunction(PlayBackWard)),
		new LuaMethod("PlayForward", new LuaCSFunction(PlayForward)),
		new LuaMethod("PathGetPoint", new LuaCSFunction(PathGetPoint)),
		new LuaMethod("GetPathLength", new LuaCSFunction(GetPathLength)),
		new LuaMethod("OnComplete", new LuaCSFunction(OnComplete)),
		new LuaMethod("OnStepComplete", new LuaCSFunction(OnStepComplete)),
		new LuaMethod("SetEase", new LuaCSFunction(SetEase)),
		new LuaMethod("SetAutoKill", new LuaCSFunction(SetAutoKill)),
		new LuaMethod("Stop", new LuaCSFunction(Stop)),
		new LuaMethod("Pause", new LuaCSFunction(Pause)),
		new LuaMethod("Restart", new LuaCSFunction(Restart)),
		new LuaMethod("ClearAll", new LuaCSFunction(ClearAll)),
		new LuaMethod("Sequence", new LuaCSFunction(Sequence)),
		new LuaMethod("Append", new LuaCSFunction(Append)),
		new LuaMethod("AppendCallback", new LuaCSFunction(AppendCallback)),
		new LuaMethod("AppendInterval", new LuaCSFunction(AppendInterval)),
		new LuaMethod("Insert", new LuaCSFunction(Insert)),
		new LuaMethod("InsertCallback", new LuaCSFunction(InsertCallback)),
		new LuaMethod("Join", new LuaCSFunction(Join)),
		new LuaMethod("Prepend", new LuaCSFunction(Prepend)),
		new LuaMethod("PrependCallback", new LuaCSFunction(PrependCallback)),
		new LuaMethod("PrependInterval", new LuaCSFunction(PrependInterval)),
		new LuaMethod("Remove", new LuaCSFunction(Remove)),
		new LuaMethod("New", new LuaCSFunction(_CreateDOTweenUtil)),
		new LuaMethod("GetClassType", new LuaCSFunction(GetClassType)),
	};

	/// <summary>
	/// Empty, so the library exposes no fields or properties to Lua, only the methods in regs.
	/// </summary>
	static LuaField[] fields = new LuaField[0];

	/// <summary>
	/// Lua constructor, valid only with no arguments. It pushes a new DOTweenUtil as one userdata
	/// result.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateDOTweenUtil(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Any argument count other than zero falls through to luaL_error, which raises a Lua error
		// instead of returning an object.
		if (count == 0)
		{
			DOTweenUtil obj = new DOTweenUtil();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: DOTweenUtil.New");
		}

		// Reached only on the error path. It exists because every C# path needs a return value.
		return 0;
	}

	/// <summary>
	/// Pushes the Type object for DOTweenUtil, letting Lua code compare or reflect on the wrapped
	/// class.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(DOTweenUtil));
		return 1;
	}

	/// <summary>
	/// Installs regs and fields into the Lua state under the name "DOTweenUtil", with object as the
	/// registered base type.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "DOTweenUtil", typeof(DOTweenUtil), regs, fields, typeof(object));
	}

	/// <summary>
	/// Both flags are read purely by position, so Lua must pass the recycle flag first and the
	/// safe-mode flag second.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		bool recycleAllByDefault = LuaScriptMgr.GetBoolean(L, 1);
		bool useSafeMode = LuaScriptMgr.GetBoolean(L, 2);
		DOTweenUtil.Init(recycleAllByDefault, useSafeMode);
		return 0;
	}

	/// <summary>
	/// Returns to Lua whatever Tween DOTweenUtil.GetTween reports for the transform, pushed as a
	/// userdata that can be handed to Append or Join.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetTween(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.Transform trans = LuaScriptMgr.GetUnityObject<UnityEngine.Transform>(L, 1);
		DG.Tweening.Tween o = DOTweenUtil.GetTween(trans);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Takes a single point with no target transform and returns nothing. DOLocalPath and DOPath
	/// are handed no waypoints from Lua, unlike DOLocalPath_E, so the points they use come from
	/// inside DOTweenUtil.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int DOAddPath(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.Vector3 data = LuaScriptMgr.GetVector3(L, 1);
		DOTweenUtil.DOAddPath(data);
		return 0;
	}

	/// <summary>
	/// Needs exactly five arguments. The order is transform, duration, loop count, path type and
	/// ease type, and the last three are numeric codes passed straight through to DOTweenUtil.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int DOLocalPath(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		UnityEngine.Transform trans = LuaScriptMgr.GetUnityObject<UnityEngine.Transform>(L, 1);
		float duration = (float)LuaScriptMgr.GetNumber(L, 2);
		// Lua numbers arrive as doubles, and the int cast truncates toward zero, so 2.9 becomes 2
		// loops and -1.5 becomes -1.
		int loopCount = (int)LuaScriptMgr.GetNumber(L, 3);
		int pathType = (int)LuaScriptMgr.GetNumber(L, 4);
		int easeType = (int)LuaScriptMgr.GetNumber(L, 5);
		DG.Tweening.Tween o = DOTweenUtil.DOLocalPath(trans, duration, loopCount, pathType, easeType);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Same as DOLocalPath plus a sixth boolean that tells DOTweenUtil whether the points are
	/// local. That flag is passed on unchanged, and the Tween is returned.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int DOPath(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 6);
		UnityEngine.Transform trans = LuaScriptMgr.GetUnityObject<UnityEngine.Transform>(L, 1);
		float duration = (float)LuaScriptMgr.GetNumber(L, 2);
		int loopCount = (int)LuaScriptMgr.GetNumber(L, 3);
		int pathType = (int)LuaScriptMgr.GetNumber(L, 4);
		int easeType = (int)LuaScriptMgr.GetNumber(L, 5);
		bool isLocalPoint = LuaScriptMgr.GetBoolean(L, 6);
		DG.Tweening.Tween o = DOTweenUtil.DOPath(trans, duration, loopCount, pathType, easeType, isLocalPoint);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Variadic path builder that takes no fixed argument count. The first five arguments match
	/// DOLocalPath, and everything after them is collected as waypoints.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int DOLocalPath_E(IntPtr L)
	{
		// The total stack size is needed because the number of waypoints is that size minus the
		// five fixed arguments.
		int count = LuaDLL.lua_gettop(L);

		UnityEngine.Transform trans = LuaScriptMgr.GetUnityObject<UnityEngine.Transform>(L, 1);
		float duration = (float)LuaScriptMgr.GetNumber(L, 2);
		int loopCount = (int)LuaScriptMgr.GetNumber(L, 3);
		int pathType = (int)LuaScriptMgr.GetNumber(L, 4);
		int easeType = (int)LuaScriptMgr.GetNumber(L, 5);
		// Gathers count - 5 values starting at stack index 6. For example, a call with 8 arguments
		// yields 3 waypoints from indices 6, 7 and 8, and a call with exactly 5 yields none.
		System.Object[] wayPoints = LuaScriptMgr.GetParamsObject(L, 6, count - 5);
		DG.Tweening.Tween o = DOTweenUtil.DOLocalPath_E(trans, duration, loopCount, pathType, easeType, wayPoints);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Chooses between two DOTweenUtil.DoMove overloads by argument count instead of checking a
	/// single fixed count.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int DoMove(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Three arguments mean transform, target position and duration, and no snapping value is
		// passed.
		if (count == 3)
		{
			UnityEngine.Transform trans = LuaScriptMgr.GetUnityObject<UnityEngine.Transform>(L, 1);
			UnityEngine.Vector3 finalPos = LuaScriptMgr.GetVector3(L, 2);
			float duration = (float)LuaScriptMgr.GetNumber(L, 3);
			DG.Tweening.Tween o = DOTweenUtil.DoMove(trans, finalPos, duration);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 4)
		{
			UnityEngine.Transform trans = LuaScriptMgr.GetUnityObject<UnityEngine.Transform>(L, 1);
			UnityEngine.Vector3 finalPos = LuaScriptMgr.GetVector3(L, 2);
			float duration = (float)LuaScriptMgr.GetNumber(L, 3);
			bool snapping = LuaScriptMgr.GetBoolean(L, 4);
			DG.Tweening.Tween o = DOTweenUtil.DoMove(trans, finalPos, duration, snapping);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else
		{
			// Any count other than 3 or 4 raises a Lua error naming DOTweenUtil.DoMove.
			LuaDLL.luaL_error(L, "invalid arguments to method: DOTweenUtil.DoMove");
		}

		return 0;
	}

	/// <summary>
	/// Needs exactly three arguments: transform, target angles as a Vector3, and duration. It
	/// returns the resulting Tween.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int DORotate(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		UnityEngine.Transform trans = LuaScriptMgr.GetUnityObject<UnityEngine.Transform>(L, 1);
		UnityEngine.Vector3 finalAngle = LuaScriptMgr.GetVector3(L, 2);
		float duration = (float)LuaScriptMgr.GetNumber(L, 3);
		DG.Tweening.Tween o = DOTweenUtil.DORotate(trans, finalAngle, duration);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Like DORotate but with a fourth numeric rotate-mode code, truncated to int and passed on
	/// uninterpreted.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int DOLocalRotate(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		UnityEngine.Transform trans = LuaScriptMgr.GetUnityObject<UnityEngine.Transform>(L, 1);
		UnityEngine.Vector3 finalAngle = LuaScriptMgr.GetVector3(L, 2);
		float duration = (float)LuaScriptMgr.GetNumber(L, 3);
		int rotateType = (int)LuaScriptMgr.GetNumber(L, 4);
		DG.Tweening.Tween o = DOTweenUtil.DOLocalRotate(trans, finalAngle, duration, rotateType);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Passes only the transform and a speed value. Which tween is affected is decided inside
	/// DOTweenUtil, and nothing is returned to Lua.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetSpeed(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Transform trans = LuaScriptMgr.GetUnityObject<UnityEngine.Transform>(L, 1);
		float speed = (float)LuaScriptMgr.GetNumber(L, 2);
		DOTweenUtil.SetSpeed(trans, speed);
		return 0;
	}

	/// <summary>
	/// The loop count is truncated like the other numeric codes, so 3.7 becomes 3.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetLoops(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Transform trans = LuaScriptMgr.GetUnityObject<UnityEngine.Transform>(L, 1);
		int loops = (int)LuaScriptMgr.GetNumber(L, 2);
		DOTweenUtil.SetLoops(trans, loops);
		return 0;
	}

	/// <summary>
	/// Pushes a Lua boolean as the single result.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IsActive(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.Transform trans = LuaScriptMgr.GetUnityObject<UnityEngine.Transform>(L, 1);
		bool b = DOTweenUtil.IsActive(trans);
		LuaScriptMgr.Push(L, b);
		return 1;
	}

	/// <summary>
	/// Same shape as IsActive, returning DOTweenUtil's playing state for the transform as one
	/// boolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IsPlaying(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.Transform trans = LuaScriptMgr.GetUnityObject<UnityEngine.Transform>(L, 1);
		bool b = DOTweenUtil.IsPlaying(trans);
		LuaScriptMgr.Push(L, b);
		return 1;
	}

	/// <summary>
	/// Takes the transform alone and returns nothing. Direction control for the tween is left
	/// entirely to DOTweenUtil.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int PlayBackWard(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.Transform trans = LuaScriptMgr.GetUnityObject<UnityEngine.Transform>(L, 1);
		DOTweenUtil.PlayBackWard(trans);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int PlayForward(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.Transform trans = LuaScriptMgr.GetUnityObject<UnityEngine.Transform>(L, 1);
		DOTweenUtil.PlayForward(trans);
		return 0;
	}

	/// <summary>
	/// Pushes a Vector3 back to Lua for the given transform and a numeric percent. The percent is
	/// narrowed from double to float before the call.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int PathGetPoint(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Transform trans = LuaScriptMgr.GetUnityObject<UnityEngine.Transform>(L, 1);
		float percent = (float)LuaScriptMgr.GetNumber(L, 2);
		UnityEngine.Vector3 v = DOTweenUtil.PathGetPoint(trans, percent);
		LuaScriptMgr.Push(L, v);
		return 1;
	}

	/// <summary>
	/// Returns one float, the length DOTweenUtil reports for the transform's path.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetPathLength(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.Transform trans = LuaScriptMgr.GetUnityObject<UnityEngine.Transform>(L, 1);
		float l = DOTweenUtil.GetPathLength(trans);
		LuaScriptMgr.Push(L, l);
		return 1;
	}

	/// <summary>
	/// The second argument must be a Lua function. It is wrapped as a LuaFunction and handed to
	/// DOTweenUtil, which decides when to call it.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnComplete(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Transform trans = LuaScriptMgr.GetUnityObject<UnityEngine.Transform>(L, 1);
		LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
		DOTweenUtil.OnComplete(trans, func);
		return 0;
	}

	/// <summary>
	/// Same argument layout as OnComplete, registering the Lua function through
	/// DOTweenUtil.OnStepComplete instead.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnStepComplete(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Transform trans = LuaScriptMgr.GetUnityObject<UnityEngine.Transform>(L, 1);
		LuaFunction func = LuaScriptMgr.GetLuaFunction(L, 2);
		DOTweenUtil.OnStepComplete(trans, func);
		return 0;
	}

	/// <summary>
	/// The ease is an integer code read from Lua, with fractions dropped by the cast, and passed on
	/// without range checks here.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetEase(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Transform trans = LuaScriptMgr.GetUnityObject<UnityEngine.Transform>(L, 1);
		int easeType = (int)LuaScriptMgr.GetNumber(L, 2);
		DOTweenUtil.SetEase(trans, easeType);
		return 0;
	}

	/// <summary>
	/// Forwards the boolean exactly as Lua passed it.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetAutoKill(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Transform trans = LuaScriptMgr.GetUnityObject<UnityEngine.Transform>(L, 1);
		bool b = LuaScriptMgr.GetBoolean(L, 2);
		DOTweenUtil.SetAutoKill(trans, b);
		return 0;
	}

	/// <summary>
	/// Stop, Pause and Restart share one shape: a single transform argument, a forward call, and no
	/// values pushed back.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Stop(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.Transform trans = LuaScriptMgr.GetUnityObject<UnityEngine.Transform>(L, 1);
		DOTweenUtil.Stop(trans);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Pause(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.Transform trans = LuaScriptMgr.GetUnityObject<UnityEngine.Transform>(L, 1);
		DOTweenUtil.Pause(trans);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Restart(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.Transform trans = LuaScriptMgr.GetUnityObject<UnityEngine.Transform>(L, 1);
		DOTweenUtil.Restart(trans);
		return 0;
	}

	/// <summary>
	/// Takes no arguments and affects no specific transform, passing the call to
	/// DOTweenUtil.ClearAll.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ClearAll(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		DOTweenUtil.ClearAll();
		return 0;
	}

	/// <summary>
	/// Pushes a new Sequence userdata, which Lua keeps and passes back as the first argument of the
	/// Append, Insert, Join and Prepend family.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Sequence(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		DG.Tweening.Sequence o = DOTweenUtil.Sequence();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Both arguments must be .NET objects earlier pushed to Lua: a Sequence first, then a Tween
	/// such as one returned by DoMove or DOPath.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Append(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DG.Tweening.Sequence seq = LuaScriptMgr.GetNetObject<DG.Tweening.Sequence>(L, 1);
		DG.Tweening.Tween animation = LuaScriptMgr.GetNetObject<DG.Tweening.Tween>(L, 2);
		DOTweenUtil.Append(seq, animation);
		return 0;
	}

	/// <summary>
	/// Like Append, but the second argument is a Lua function wrapped as a LuaFunction instead of a
	/// tween.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AppendCallback(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DG.Tweening.Sequence seq = LuaScriptMgr.GetNetObject<DG.Tweening.Sequence>(L, 1);
		LuaFunction callback = LuaScriptMgr.GetLuaFunction(L, 2);
		DOTweenUtil.AppendCallback(seq, callback);
		return 0;
	}

	/// <summary>
	/// The interval is narrowed from a Lua double to float before being added to the sequence.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AppendInterval(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DG.Tweening.Sequence seq = LuaScriptMgr.GetNetObject<DG.Tweening.Sequence>(L, 1);
		float interval = (float)LuaScriptMgr.GetNumber(L, 2);
		DOTweenUtil.AppendInterval(seq, interval);
		return 0;
	}

	/// <summary>
	/// Argument order differs from Append: the sequence, then the time position, then the tween.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Insert(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		DG.Tweening.Sequence seq = LuaScriptMgr.GetNetObject<DG.Tweening.Sequence>(L, 1);
		float atPosition = (float)LuaScriptMgr.GetNumber(L, 2);
		DG.Tweening.Tween animation = LuaScriptMgr.GetNetObject<DG.Tweening.Tween>(L, 3);
		DOTweenUtil.Insert(seq, atPosition, animation);
		return 0;
	}

	/// <summary>
	/// Uses the same order as Insert, with a Lua function in third place instead of a tween.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int InsertCallback(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		DG.Tweening.Sequence seq = LuaScriptMgr.GetNetObject<DG.Tweening.Sequence>(L, 1);
		float atPosition = (float)LuaScriptMgr.GetNumber(L, 2);
		LuaFunction callback = LuaScriptMgr.GetLuaFunction(L, 3);
		DOTweenUtil.InsertCallback(seq, atPosition, callback);
		return 0;
	}

	/// <summary>
	/// Same arguments as Append, a Sequence and then a Tween, forwarded to DOTweenUtil.Join.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Join(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DG.Tweening.Sequence seq = LuaScriptMgr.GetNetObject<DG.Tweening.Sequence>(L, 1);
		DG.Tweening.Tween animation = LuaScriptMgr.GetNetObject<DG.Tweening.Tween>(L, 2);
		DOTweenUtil.Join(seq, animation);
		return 0;
	}

	/// <summary>
	/// Prepend, PrependCallback and PrependInterval mirror Append, AppendCallback and
	/// AppendInterval, with the same argument layout for each.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Prepend(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DG.Tweening.Sequence seq = LuaScriptMgr.GetNetObject<DG.Tweening.Sequence>(L, 1);
		DG.Tweening.Tween animation = LuaScriptMgr.GetNetObject<DG.Tweening.Tween>(L, 2);
		DOTweenUtil.Prepend(seq, animation);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int PrependCallback(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DG.Tweening.Sequence seq = LuaScriptMgr.GetNetObject<DG.Tweening.Sequence>(L, 1);
		LuaFunction callback = LuaScriptMgr.GetLuaFunction(L, 2);
		DOTweenUtil.PrependCallback(seq, callback);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int PrependInterval(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		DG.Tweening.Sequence seq = LuaScriptMgr.GetNetObject<DG.Tweening.Sequence>(L, 1);
		float interval = (float)LuaScriptMgr.GetNumber(L, 2);
		DOTweenUtil.PrependInterval(seq, interval);
		return 0;
	}

	/// <summary>
	/// Unlike the sequence calls, this takes a transform rather than a Sequence or Tween, and
	/// passes it to DOTweenUtil.Remove.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Remove(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		UnityEngine.Transform trans = LuaScriptMgr.GetUnityObject<UnityEngine.Transform>(L, 1);
		DOTweenUtil.Remove(trans);
		return 0;
	}
}
