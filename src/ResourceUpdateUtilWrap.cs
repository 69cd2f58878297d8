/*
 * Exposes the static members of ResourceUpdateUtil to Lua: Register hands the method table regs
 * and the property table fields to LuaScriptMgr.RegisterLib under the name ResourceUpdateUtil.
 * Each callback reads its arguments from the Lua stack by position, calls the matching static
 * member, and returns how many values it pushed back, as Lua C functions do. The three flags are
 * static fields, so a Lua write through a setter changes the value every C# reader of
 * ResourceUpdateUtil sees.
 */
using System;
using LuaInterface;

public class ResourceUpdateUtilWrap
{
	/// <summary>
	/// Names in this table are the keys Lua scripts call; New maps to the constructor callback and
	/// GetClassType returns the wrapped Type.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("UpdateResource", UpdateResource),
		new LuaMethod("uncompressDelegate", uncompressDelegate),
		new LuaMethod("updataDelegate", updataDelegate),
		new LuaMethod("updateResourceDelegate", updateResourceDelegate),
		new LuaMethod("New", _CreateResourceUpdateUtil),
		new LuaMethod("GetClassType", GetClassType),
	};

	/// <summary>
	/// Each entry pairs a getter and a setter for one static bool of ResourceUpdateUtil.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("gameNoUpdate", get_gameNoUpdate, set_gameNoUpdate),
		new LuaField("appReviewLoaded", get_appReviewLoaded, set_appReviewLoaded),
		new LuaField("appReview", get_appReview, set_appReview),
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateResourceUpdateUtil(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Only a call with an empty stack builds an instance; any argument at all, e.g. New(1),
		// falls to the error branch.
		if (count == 0)
		{
			ResourceUpdateUtil obj = new ResourceUpdateUtil();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: ResourceUpdateUtil.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(ResourceUpdateUtil));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "ResourceUpdateUtil", typeof(ResourceUpdateUtil), regs, fields, typeof(object));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_gameNoUpdate(IntPtr L)
	{
		LuaScriptMgr.Push(L, ResourceUpdateUtil.gameNoUpdate);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_appReviewLoaded(IntPtr L)
	{
		LuaScriptMgr.Push(L, ResourceUpdateUtil.appReviewLoaded);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_appReview(IntPtr L)
	{
		LuaScriptMgr.Push(L, ResourceUpdateUtil.appReview);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_gameNoUpdate(IntPtr L)
	{
		// The assigned value sits at slot 3, after the table and key that a Lua field assignment
		// places at slots 1 and 2.
		ResourceUpdateUtil.gameNoUpdate = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_appReviewLoaded(IntPtr L)
	{
		ResourceUpdateUtil.appReviewLoaded = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_appReview(IntPtr L)
	{
		ResourceUpdateUtil.appReview = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UpdateResource(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 0);
		ResourceUpdateUtil.UpdateResource();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int uncompressDelegate(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		// The cast truncates the Lua number toward zero, so 2.9 arrives as 2.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
		ResourceUpdateUtil.uncompressDelegate(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int updataDelegate(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
		ResourceUpdateUtil.updataDelegate(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int updateResourceDelegate(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		string arg0 = LuaScriptMgr.GetLuaString(L, 1);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 3);
		ResourceUpdateUtil.updateResourceDelegate(arg0, arg1, arg2);
		return 0;
	}
}
