using System;
using System.Collections;
using System.IO;
using LuaInterface;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class LuaPathTests
{
    readonly LuaScriptMgr lua;
    readonly string luaDir;

    public LuaPathTests()
    {
        string dir = Path.Combine(Path.GetTempPath(), "lua-tests-" + Guid.NewGuid().ToString("N"));
        Engine.Reset();
        Engine.DataPath = Path.Combine(dir, "Assets");
        Engine.PersistentDataPath = Path.Combine(dir, "Persistent");
        Const.isReview = true;
        luaDir = Util.DataPath + "luaEn/";
        Directory.CreateDirectory(luaDir);
        lua = new LuaScriptMgr();
    }

    object[] Run(string chunk)
    {
        File.WriteAllText(luaDir + "chunk.lua", chunk);
        return lua.DoFile("chunk");
    }

    [Fact]
    public void LuaReachesAWrapRegisteredByTheBinder()
    {
        object[] r = Run("return prinotor.lib.utils.StringHelper.FormatIntegerScore(12345)");
        Assert.Equal("1.2345万", r[0]);
    }

    [Fact]
    public void AWrongArgumentCountSurfacesAsALuaError()
    {
        var e = Assert.ThrowsAny<Exception>(() => Run("return prinotor.lib.utils.StringHelper.FormatScore(1, 2)"));
        Assert.Contains("wrong number of arguments", e.Message);
    }

    [Fact]
    public void ALuaListBuiltWithArrayListIsReadByCSharp()
    {
        Run("function MakeList() local a = System.Collections.ArrayList.New() a:Add('x') a:Add(2) return a end");
        var list = (ArrayList)lua.CallLuaFunction("MakeList")[0];
        Assert.Equal(new object[] { "x", 2.0 }, list.ToArray());
        Assert.Null(lua.CallLuaFunction("NoSuchFunction"));
    }

    [Fact]
    public void ALuaFunctionRunsInDelayOverFramesUntilRemoved()
    {
        var runner = new GameObject("runner").AddComponent<CoroutineComponent>();
        Run("calls = {} function Tick(tag) calls[#calls + 1] = tag end");
        LuaFunction tick = lua.GetLuaFunction("Tick");
        int id = runner.PushLuaFunctionCallRunInDelay(tick, 0, 5f, "t");
        Engine.Step();
        Assert.Equal(0.0, Count());
        for (int i = 0; i < 3; i++) { Engine.AddTime(5.01f); Engine.Step(); }
        Assert.Equal(3.0, Count());
        Assert.True(runner.RemoveCall(id));
        Engine.AddTime(5.01f); Engine.Step();
        Assert.Equal(3.0, Count());
    }

    double Count()
    {
        return Convert.ToDouble(Run("return #calls")[0]);
    }
}
