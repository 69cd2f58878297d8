/*
 * Gives Lua DOTween's DOLocalPath, which takes a transform, a table of points and a duration and
 * returns the tween. New errors, and GetClassType pushes the ShortcutExtensions type.
 */
using System;
using LuaInterface;

public class ShortcutExtensionsWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreateShortcutExtensions),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("DOLocalPath", DOLocalPath),
	};

	static LuaField[] fields = new LuaField[]
	{
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateShortcutExtensions(IntPtr L)
	{
		LuaDLL.luaL_error(L, "ShortcutExtensions class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(DG.Tweening.ShortcutExtensions));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "DG.Tweening.ShortcutExtensions", typeof(DG.Tweening.ShortcutExtensions), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DOLocalPath(IntPtr L)
	{
		// The path is a Lua list of {x, y, z} points.
		LuaScriptMgr.CheckArgsCount(L, 3);
		UnityEngine.Transform arg0 = LuaScriptMgr.GetUnityObject<UnityEngine.Transform>(L, 1);
		var arg1 = new System.Collections.Generic.List<UnityEngine.Vector3>();
		foreach (object p in LuaScriptMgr.GetLuaTable(L, 2).Values)
		{
			// Each entry must itself be a table, or the cast throws an InvalidCastException.
			LuaTable v = (LuaTable)p;
			// Convert.ToSingle turns a null value into 0, so a point {x=1, y=2} becomes (1, 2, 0)
			// when the missing key reads as null.
			arg1.Add(new UnityEngine.Vector3(Convert.ToSingle(v["x"]), Convert.ToSingle(v["y"]), Convert.ToSingle(v["z"])));
		}
		// The third argument is the duration, narrowed from the Lua number to float.
		float arg2 = (float)LuaScriptMgr.GetNumber(L, 3);
		LuaScriptMgr.PushObject(L, DG.Tweening.ShortcutExtensions.DOLocalPath(arg0, arg1.ToArray(), arg2));
		return 1;
	}
}
