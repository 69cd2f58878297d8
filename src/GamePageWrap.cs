/*
 * Exposes GamePage to Lua scripts. Register hands the method table regs and the property table
 * fields to LuaScriptMgr.RegisterLib under the name "GamePage", with BasePage as the base type.
 * Each callback follows the Lua C-function convention: it reads its arguments from the Lua stack
 * at L, calls the matching GamePage member, pushes any result and returns how many values it
 * pushed. Property getters read the page from stack slot 1, and setters read the page from slot 1
 * and the new value from slot 3. Instance methods check the argument count and then fetch the page
 * from slot 1 as a Unity object, so Lua must call them with a colon, as in page:StartRun(). Lua
 * cannot construct a GamePage, because "New" only raises an error.
 */
using System;
using LuaInterface;

public class GamePageWrap
{
	/// <summary>
	/// Maps each Lua-visible method name to its static callback. "New" routes to _CreateGamePage,
	/// and "__eq" installs Lua_Eq as the equality metamethod, so == between two GamePage values in
	/// Lua runs Lua_Eq.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("RegisterPage", RegisterPage),
		new LuaMethod("StartRun", StartRun),
		new LuaMethod("CreateDownLoader", CreateDownLoader),
		new LuaMethod("TableToArray", TableToArray),
		new LuaMethod("LoadComplete", LoadComplete),
		new LuaMethod("CallLuaCreateSurface", CallLuaCreateSurface),
		new LuaMethod("toggleShow", toggleShow),
		new LuaMethod("toggleShowByAtlas", toggleShowByAtlas),
		new LuaMethod("FindPanelObj", FindPanelObj),
		new LuaMethod("LoadSoundBundle", LoadSoundBundle),
		new LuaMethod("LoadAndSetTexture", LoadAndSetTexture),
		new LuaMethod("ExitPage", ExitPage),
		new LuaMethod("OnDestoryPagePanles", OnDestoryPagePanles),
		new LuaMethod("RemovePageDependency", RemovePageDependency),
		new LuaMethod("DeleteAssignBundle", DeleteAssignBundle),
		new LuaMethod("OnDestroy", OnDestroy),
		new LuaMethod("New", _CreateGamePage),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__eq", Lua_Eq),
	};
	/// <summary>
	/// Pairs each of the nine Lua property names with a getter and a setter. A name missing here
	/// cannot be read or written from Lua, even if GamePage has such a member.
	/// </summary>
	private static LuaField[] fields = new LuaField[]
	{
		new LuaField("LoadCount", get_LoadCount, set_LoadCount),
		new LuaField("isClearAsset", get_isClearAsset, set_isClearAsset),
		new LuaField("PBList", get_PBList, set_PBList),
		new LuaField("pageContainer", get_pageContainer, set_pageContainer),
		new LuaField("funcGolbalPbco", get_funcGolbalPbco, set_funcGolbalPbco),
		new LuaField("downLoader", get_downLoader, set_downLoader),
		new LuaField("texDic", get_texDic, set_texDic),
		new LuaField("assetList", get_assetList, set_assetList),
		new LuaField("panelDic", get_panelDic, set_panelDic),
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateGamePage(IntPtr L)
	{
		// Raises a Lua error in the calling script instead of creating an instance. The zero
		// result count only satisfies the callback signature.
		LuaDLL.luaL_error(L, "GamePage class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the GamePage System.Type object and reports one result.
		LuaScriptMgr.Push(L, typeof(GamePage));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		// Needs a live Lua state. Until this runs, scripts that refer to GamePage find no library
		// under that name.
		LuaScriptMgr.RegisterLib(L, "GamePage", typeof(GamePage), regs, fields, typeof(BasePage));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LoadCount(IntPtr L)
	{
		// Slot 1 holds the value being indexed. If it maps to no C# object, o is null and the
		// branch below picks the error message from the Lua type: a table means the name was
		// looked up on a plain Lua table, and anything else is reported as indexing nil.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GamePage obj = (GamePage)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LoadCount");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LoadCount on a nil value");
			}
		}

		// LoadCount is pushed as a Lua number and returned as the single result.
		LuaScriptMgr.Push(L, obj.LoadCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isClearAsset(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GamePage obj = (GamePage)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isClearAsset");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isClearAsset on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.isClearAsset);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PBList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GamePage obj = (GamePage)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PBList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PBList on a nil value");
			}
		}

		// PushArray is used for the Object[] rather than Push, so the array goes to Lua through
		// the array-specific path.
		LuaScriptMgr.PushArray(L, obj.PBList);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_pageContainer(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GamePage obj = (GamePage)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name pageContainer");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index pageContainer on a nil value");
			}
		}

		// The container, the dictionaries and the list are pushed with PushObject, which is the
		// generic path for non-Unity reference types.
		LuaScriptMgr.PushObject(L, obj.pageContainer);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_funcGolbalPbco(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GamePage obj = (GamePage)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name funcGolbalPbco");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index funcGolbalPbco on a nil value");
			}
		}

		// The setter stores this field from GetLuaFunction, so the getter hands the same function
		// reference back to Lua.
		LuaScriptMgr.Push(L, obj.funcGolbalPbco);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_downLoader(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GamePage obj = (GamePage)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name downLoader");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index downLoader on a nil value");
			}
		}

		// downLoader goes out through Push, and its setter reads it back with
		// GetUnityObject<DownLoader>.
		LuaScriptMgr.Push(L, obj.downLoader);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_texDic(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GamePage obj = (GamePage)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name texDic");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index texDic on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.texDic);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_assetList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GamePage obj = (GamePage)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name assetList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index assetList on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.assetList);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_panelDic(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GamePage obj = (GamePage)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name panelDic");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index panelDic on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.panelDic);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_LoadCount(IntPtr L)
	{
		// Setters use the same null check as the getters. The value to assign sits at slot 3,
		// after the object at slot 1 and the member name at slot 2.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GamePage obj = (GamePage)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LoadCount");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LoadCount on a nil value");
			}
		}

		// GetNumber yields a double, and the cast truncates toward zero: 2.9 becomes 2 and -1.5
		// becomes -1.
		obj.LoadCount = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isClearAsset(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GamePage obj = (GamePage)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isClearAsset");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isClearAsset on a nil value");
			}
		}

		// The new flag is read from slot 3 with LuaScriptMgr.GetBoolean.
		obj.isClearAsset = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_PBList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GamePage obj = (GamePage)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PBList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PBList on a nil value");
			}
		}

		// Slot 3 is read as a C# UnityEngine.Object[] through GetNetObject, so the value must
		// reach the setter in that form.
		obj.PBList = LuaScriptMgr.GetNetObject<UnityEngine.Object[]>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_pageContainer(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GamePage obj = (GamePage)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name pageContainer");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index pageContainer on a nil value");
			}
		}

		obj.pageContainer = LuaScriptMgr.GetNetObject<GamePageContainer>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_funcGolbalPbco(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GamePage obj = (GamePage)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name funcGolbalPbco");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index funcGolbalPbco on a nil value");
			}
		}

		// Keeps a reference to the Lua function at slot 3, which the getter pushes back unchanged.
		obj.funcGolbalPbco = LuaScriptMgr.GetLuaFunction(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_downLoader(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GamePage obj = (GamePage)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name downLoader");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index downLoader on a nil value");
			}
		}

		// Unlike the other reference-typed setters, this one reads slot 3 through GetUnityObject,
		// matching DownLoader being fetched as a Unity object.
		obj.downLoader = LuaScriptMgr.GetUnityObject<DownLoader>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_texDic(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GamePage obj = (GamePage)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name texDic");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index texDic on a nil value");
			}
		}

		// The whole dictionary is replaced by the object at slot 3, not merged into the existing
		// one.
		obj.texDic = LuaScriptMgr.GetNetObject<System.Collections.Generic.Dictionary<string, UnityEngine.Texture2D>>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_assetList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GamePage obj = (GamePage)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name assetList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index assetList on a nil value");
			}
		}

		obj.assetList = LuaScriptMgr.GetNetObject<System.Collections.Generic.List<string>>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_panelDic(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		GamePage obj = (GamePage)o;

		if (obj == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name panelDic");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index panelDic on a nil value");
			}
		}

		obj.panelDic = LuaScriptMgr.GetNetObject<System.Collections.Generic.Dictionary<string, GamePanel>>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RegisterPage(IntPtr L)
	{
		// RegisterPage is static, so no page occupies slot 1. The overload is chosen only by
		// argument count, never by argument types. For example, RegisterPage(tbl, container) has a
		// top of 2 and takes the table form, and RegisterPage("a", "b", container) has a top of 3
		// and takes the string form.
		int count = LuaDLL.lua_gettop(L);

		if (count == 2)
		{
			LuaTable arg0 = LuaScriptMgr.GetLuaTable(L, 1);
			GamePageContainer arg1 = LuaScriptMgr.GetNetObject<GamePageContainer>(L, 2);
			GamePage o = GamePage.RegisterPage(arg0, arg1);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else if (count == 3)
		{
			string arg0 = LuaScriptMgr.GetLuaString(L, 1);
			string arg1 = LuaScriptMgr.GetLuaString(L, 2);
			GamePageContainer arg2 = LuaScriptMgr.GetNetObject<GamePageContainer>(L, 3);
			GamePage o = GamePage.RegisterPage(arg0, arg1, arg2);
			LuaScriptMgr.Push(L, o);
			return 1;
		}
		else
		{
			// Any other argument count, including zero, ends in this Lua error.
			LuaDLL.luaL_error(L, "invalid arguments to method: GamePage.RegisterPage");
		}

		// Reached only on the error path, where no result is pushed.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int StartRun(IntPtr L)
	{
		// Only the page itself is expected, which a colon call supplies.
		LuaScriptMgr.CheckArgsCount(L, 1);
		GamePage obj = LuaScriptMgr.GetUnityObject<GamePage>(L, 1);
		obj.StartRun();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateDownLoader(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GamePage obj = LuaScriptMgr.GetUnityObject<GamePage>(L, 1);
		obj.CreateDownLoader();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int TableToArray(IntPtr L)
	{
		// Slot 2 may hold any value, because GetVarObject does not restrict its type. Slot 3 must
		// be a Type, and the returned Array is pushed with PushObject as one result.
		LuaScriptMgr.CheckArgsCount(L, 3);
		GamePage obj = LuaScriptMgr.GetUnityObject<GamePage>(L, 1);
		object arg0 = LuaScriptMgr.GetVarObject(L, 2);
		Type arg1 = LuaScriptMgr.GetTypeObject(L, 3);
		Array o = obj.TableToArray(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadComplete(IntPtr L)
	{
		// The page at slot 1 is followed by three arguments. The two enum values, SceneType and
		// AssetType, are read with GetNetObject like the bundle.
		LuaScriptMgr.CheckArgsCount(L, 4);
		GamePage obj = LuaScriptMgr.GetUnityObject<GamePage>(L, 1);
		GameBundle arg0 = LuaScriptMgr.GetNetObject<GameBundle>(L, 2);
		SceneType arg1 = LuaScriptMgr.GetNetObject<SceneType>(L, 3);
		AssetType arg2 = LuaScriptMgr.GetNetObject<AssetType>(L, 4);
		obj.LoadComplete(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CallLuaCreateSurface(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GamePage obj = LuaScriptMgr.GetUnityObject<GamePage>(L, 1);
		obj.CallLuaCreateSurface();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int toggleShow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		GamePage obj = LuaScriptMgr.GetUnityObject<GamePage>(L, 1);
		LuaTable arg0 = LuaScriptMgr.GetLuaTable(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		// The bool result of toggleShow is pushed back to the script as the single return value.
		bool o = obj.toggleShow(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int toggleShowByAtlas(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		GamePage obj = LuaScriptMgr.GetUnityObject<GamePage>(L, 1);
		LuaTable arg0 = LuaScriptMgr.GetLuaTable(L, 2);
		LuaTable arg1 = LuaScriptMgr.GetLuaTable(L, 3);
		bool arg2 = LuaScriptMgr.GetBoolean(L, 4);
		// Slots 2 and 3 both must be Lua tables, and slot 4 must be the flag.
		bool o = obj.toggleShowByAtlas(arg0, arg1, arg2);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FindPanelObj(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GamePage obj = LuaScriptMgr.GetUnityObject<GamePage>(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// The GameObject found for the name at slot 2 is pushed as the single result.
		UnityEngine.GameObject o = obj.FindPanelObj(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadSoundBundle(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GamePage obj = LuaScriptMgr.GetUnityObject<GamePage>(L, 1);
		LuaTable arg0 = LuaScriptMgr.GetLuaTable(L, 2);
		// The table at slot 2 is passed through unchanged, and the AudioClip that comes back is
		// pushed.
		UnityEngine.AudioClip o = obj.LoadSoundBundle(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadAndSetTexture(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		GamePage obj = LuaScriptMgr.GetUnityObject<GamePage>(L, 1);
		// The target UITexture is fetched as a Unity object from slot 2, and the string from slot
		// 3 is passed along with it.
		UITexture arg0 = LuaScriptMgr.GetUnityObject<UITexture>(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.LoadAndSetTexture(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ExitPage(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GamePage obj = LuaScriptMgr.GetUnityObject<GamePage>(L, 1);
		// The UnLoadMode at slot 2 is read with GetNetObject and passed unchanged.
		UnLoadMode arg0 = LuaScriptMgr.GetNetObject<UnLoadMode>(L, 2);
		obj.ExitPage(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnDestoryPagePanles(IntPtr L)
	{
		// Takes the same arguments as ExitPage but calls OnDestoryPagePanles directly.
		LuaScriptMgr.CheckArgsCount(L, 2);
		GamePage obj = LuaScriptMgr.GetUnityObject<GamePage>(L, 1);
		UnLoadMode arg0 = LuaScriptMgr.GetNetObject<UnLoadMode>(L, 2);
		obj.OnDestoryPagePanles(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemovePageDependency(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GamePage obj = LuaScriptMgr.GetUnityObject<GamePage>(L, 1);
		// Takes only the page and returns nothing to Lua.
		obj.RemovePageDependency();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DeleteAssignBundle(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		GamePage obj = LuaScriptMgr.GetUnityObject<GamePage>(L, 1);
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		// The Lua number at slot 3 is truncated toward zero before the call, so 3.7 arrives as 3.
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.DeleteAssignBundle(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnDestroy(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GamePage obj = LuaScriptMgr.GetUnityObject<GamePage>(L, 1);
		// Lets a script run GamePage.OnDestroy directly, outside the engine's own call.
		obj.OnDestroy();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_Eq(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Both operands are cast with as, so a value that is not a Unity object becomes null. The
		// == below is Unity's overloaded operator, which also treats a destroyed Unity object as
		// equal to null.
		UnityEngine.Object obj1 = LuaScriptMgr.GetVarObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetVarObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
