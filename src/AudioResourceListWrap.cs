/*
 * Exposes AudioResourceList, a Unity object whose AudioList property is a List of AudioClip, to
 * Lua under its full dotted name, with MJBehaviour as its base type. Reads and writes of AudioList
 * go through get_AudioList and set_AudioList. The four clip methods take the object from stack
 * slot 1 and forward straight to it.
 */
using System;
using LuaInterface;

public class AudioResourceListWrap
{
	public AudioResourceListWrap()
	{
	}

	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("AddAudioClip", AddAudioClip),
		new LuaMethod("GetClipInList", GetClipInList),
		new LuaMethod("RemoveNullClip", RemoveNullClip),
		new LuaMethod("ClearClips", ClearClips),
		new LuaMethod("New", _CreateAudioResourceList),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__eq", Lua_Eq),
	};

	static LuaField[] fields = new LuaField[]
	{
		new LuaField("AudioList", get_AudioList, set_AudioList),
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateAudioResourceList(IntPtr L)
	{
		// Scripts cannot construct this type, because New raises a Lua error with this message.
		LuaDLL.luaL_error(L, "AudioResourceList class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(PrinoTor.Obnonex.MJ.Audio.AudioResourceList));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		// Scripts reach the class through this dotted global name.
		LuaScriptMgr.RegisterLib(L, "PrinoTor.Obnonex.MJ.Audio.AudioResourceList", typeof(PrinoTor.Obnonex.MJ.Audio.AudioResourceList), regs, fields, typeof(MJBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AudioList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		PrinoTor.Obnonex.MJ.Audio.AudioResourceList obj = (PrinoTor.Obnonex.MJ.Audio.AudioResourceList)o;

		// This is the same null check as in the other wrappers. A table in slot 1 gives an
		// unknown-member error, and any other value gives an index-on-nil error.
		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AudioList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AudioList on a nil value");
			}
		}

		// The List is a plain .NET object rather than a UnityEngine.Object, so it goes through
		// PushObject instead of the Unity-object Push.
		LuaScriptMgr.PushObject(L, obj.AudioList);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AudioList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		PrinoTor.Obnonex.MJ.Audio.AudioResourceList obj = (PrinoTor.Obnonex.MJ.Audio.AudioResourceList)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AudioList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AudioList on a nil value");
			}
		}

		// The assigned value sits in slot 3, after the object and the member name. GetNetObject
		// expects a List of AudioClip there.
		obj.AudioList = LuaScriptMgr.GetNetObject<System.Collections.Generic.List<UnityEngine.AudioClip>>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddAudioClip(IntPtr L)
	{
		// The two slots are the list object and the clip to add.
		LuaScriptMgr.CheckArgsCount(L, 2);
		PrinoTor.Obnonex.MJ.Audio.AudioResourceList obj = LuaScriptMgr.GetUnityObject<PrinoTor.Obnonex.MJ.Audio.AudioResourceList>(L, 1);
		UnityEngine.AudioClip arg0 = LuaScriptMgr.GetUnityObject<UnityEngine.AudioClip>(L, 2);
		obj.AddAudioClip(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClipInList(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PrinoTor.Obnonex.MJ.Audio.AudioResourceList obj = LuaScriptMgr.GetUnityObject<PrinoTor.Obnonex.MJ.Audio.AudioResourceList>(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		UnityEngine.AudioClip o = obj.GetClipInList(arg0);
		// The clip is looked up by the string in slot 2, and the cast selects the Unity-object
		// Push overload.
		LuaScriptMgr.Push(L, (UnityEngine.Object)o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveNullClip(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PrinoTor.Obnonex.MJ.Audio.AudioResourceList obj = LuaScriptMgr.GetUnityObject<PrinoTor.Obnonex.MJ.Audio.AudioResourceList>(L, 1);
		obj.RemoveNullClip();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearClips(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PrinoTor.Obnonex.MJ.Audio.AudioResourceList obj = LuaScriptMgr.GetUnityObject<PrinoTor.Obnonex.MJ.Audio.AudioResourceList>(L, 1);
		obj.ClearClips();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object arg0 = LuaScriptMgr.GetVarObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetVarObject(L, 2) as UnityEngine.Object;
		// Unity's == overload applies here, so a destroyed object equals null. Values the as casts
		// turned into null also compare equal.
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
