/*
 * Exposes an AudioManager component to Lua scripts. The regs table binds Lua method names to
 * static callbacks, and the fields table binds property names to getter and setter pairs. Register
 * hands both tables to LuaScriptMgr under the global name AudioManager. Each callback reads its
 * arguments from the Lua stack, with the target object in slot 1, and forwards the call to the C#
 * object. It then returns the number of results it pushed back.
 */
using System;
using LuaInterface;

public class AudioManagerWrap
{
	public AudioManagerWrap()
	{
	}

	/// <summary>
	/// Each entry pairs the name a script calls with its callback. "New" maps to a function that
	/// only raises an error, and "__eq" routes Lua's == operator through Lua_Eq.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("MusicOff", MusicOff),
		new LuaMethod("SFXOff", SFXOff),
		new LuaMethod("ChangeMusicVolume", ChangeMusicVolume),
		new LuaMethod("ChangeSFXVolume", ChangeSFXVolume),
		new LuaMethod("Stop", Stop),
		new LuaMethod("PlayMusic", PlayMusic),
		new LuaMethod("RemoveNullComp", RemoveNullComp),
		new LuaMethod("PlaySFX", PlaySFX),
		new LuaMethod("New", _CreateAudioManager),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__eq", Lua_Eq),
	};

	/// <summary>
	/// These properties are reached through Lua indexing. Each getter and setter fetches its own
	/// object and raises a Lua error when there is none.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("audioList", get_audioList, set_audioList),
		new LuaField("isOffMusic", get_isOffMusic, set_isOffMusic),
		new LuaField("isOffSFX", get_isOffSFX, set_isOffSFX),
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateAudioManager(IntPtr L)
	{
		// luaL_error raises a Lua error, so AudioManager.New() fails with this message instead of
		// returning an instance.
		LuaDLL.luaL_error(L, "AudioManager class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// The one result is the System.Type for AudioManager, not an instance.
		LuaScriptMgr.Push(L, typeof(AudioManager));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		// The string is the global name scripts use, and MonoBehaviour is registered as the base
		// type.
		LuaScriptMgr.RegisterLib(L, "AudioManager", typeof(AudioManager), regs, fields, typeof(UnityEngine.MonoBehaviour));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_audioList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		AudioManager obj = (AudioManager)o;

		// A null here means slot 1 held no AudioManager. A table there gives an unknown-member
		// error, and any other value, such as nil, gives an index-on-nil error. Every getter and
		// setter below repeats this check.
		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name audioList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index audioList on a nil value");
			}
		}

		// The cast to UnityEngine.Object selects the Unity-object overload of Push.
		LuaScriptMgr.Push(L, (UnityEngine.Object)obj.audioList);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isOffMusic(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		AudioManager obj = (AudioManager)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isOffMusic");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isOffMusic on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.isOffMusic);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isOffSFX(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		AudioManager obj = (AudioManager)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isOffSFX");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isOffSFX on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.isOffSFX);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_audioList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		AudioManager obj = (AudioManager)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name audioList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index audioList on a nil value");
			}
		}

		// In a setter the assigned value sits in stack slot 3, because slot 2 holds the member
		// name. Slot 3 must hold an AudioResourceList.
		obj.audioList = LuaScriptMgr.GetUnityObject<PrinoTor.Obnonex.MJ.Audio.AudioResourceList>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isOffMusic(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		AudioManager obj = (AudioManager)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isOffMusic");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isOffMusic on a nil value");
			}
		}

		obj.isOffMusic = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isOffSFX(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		AudioManager obj = (AudioManager)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isOffSFX");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isOffSFX on a nil value");
			}
		}

		obj.isOffSFX = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int MusicOff(IntPtr L)
	{
		// The count includes the object in slot 1, so manager:MusicOff(true) passes two values.
		LuaScriptMgr.CheckArgsCount(L, 2);
		AudioManager obj = LuaScriptMgr.GetUnityObject<AudioManager>(L, 1);
		System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.MusicOff(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SFXOff(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		AudioManager obj = LuaScriptMgr.GetUnityObject<AudioManager>(L, 1);
		System.Boolean arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.SFXOff(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ChangeMusicVolume(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		AudioManager obj = LuaScriptMgr.GetUnityObject<AudioManager>(L, 1);
		// Lua numbers are doubles, and this cast narrows them to float.
		System.Single arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.ChangeMusicVolume(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ChangeSFXVolume(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		AudioManager obj = LuaScriptMgr.GetUnityObject<AudioManager>(L, 1);
		System.Single arg0 = (float)LuaScriptMgr.GetNumber(L, 2);
		obj.ChangeSFXVolume(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Stop(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		AudioManager obj = LuaScriptMgr.GetUnityObject<AudioManager>(L, 1);
		obj.Stop();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlayMusic(IntPtr L)
	{
		// The four slots are the object, a name string, a float and a flag, read in that order.
		LuaScriptMgr.CheckArgsCount(L, 4);
		AudioManager obj = LuaScriptMgr.GetUnityObject<AudioManager>(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		System.Single arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		System.Boolean arg2 = LuaScriptMgr.GetBoolean(L, 4);
		System.Boolean o = obj.PlayMusic(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveNullComp(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		AudioManager obj = LuaScriptMgr.GetUnityObject<AudioManager>(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.RemoveNullComp(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PlaySFX(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		AudioManager obj = LuaScriptMgr.GetUnityObject<AudioManager>(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		System.Single arg1 = (float)LuaScriptMgr.GetNumber(L, 3);
		System.Boolean arg2 = LuaScriptMgr.GetBoolean(L, 4);
		// The int cast truncates toward zero, so 2.9 becomes 2 and -1.5 becomes -1.
		System.Int32 arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
		System.Boolean o = obj.PlaySFX(arg0, arg1, arg2, arg3);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object arg0 = LuaScriptMgr.GetVarObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object arg1 = LuaScriptMgr.GetVarObject(L, 2) as UnityEngine.Object;
		// Any value that is not a UnityEngine.Object becomes null through the as casts. Unity's
		// overloaded == then makes a destroyed object equal to null, and two such nulls compare
		// equal.
		bool o = arg0 == arg1;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
