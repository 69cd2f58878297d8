/*
 * Runs Lua through a LuaScriptMgr made directly, without Program.Setup: the constructor points the
 * engine's data and persistent paths into a new temp folder before the manager is built. Run
 * writes each chunk to chunk.lua in the luaEn folder and loads it with DoFile, so globals a chunk
 * defines stay in the manager for later CallLuaFunction calls.
 */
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
        // DoFile looks for chunks in this folder, so Run writes into it.
        luaDir = Util.DataPath + "luaEn/";
        Directory.CreateDirectory(luaDir);
        lua = new LuaScriptMgr();
    }

    object[] Run(string chunk)
    {
        // Each call overwrites the same file, so only the latest chunk is ever run.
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
        // The Lua error comes back as a C# exception whose message holds Lua's text.
        Assert.Contains("wrong number of arguments", e.Message);
    }

    [Fact]
    public void ALuaListBuiltWithArrayListIsReadByCSharp()
    {
        Run("function MakeList() local a = System.Collections.ArrayList.New() a:Add('x') a:Add(2) return a end");
        var list = (ArrayList)lua.CallLuaFunction("MakeList")[0];
        // Lua numbers come back as doubles, so the 2 added from Lua reads as 2.0.
        Assert.Equal(new object[] { "x", 2.0 }, list.ToArray());
        // Calling a function that does not exist gives null rather than throwing.
        Assert.Null(lua.CallLuaFunction("NoSuchFunction"));
    }

    [Fact]
    public void ALuaFunctionRunsInDelayOverFramesUntilRemoved()
    {
        var runner = new GameObject("runner").AddComponent<CoroutineComponent>();
        Run("calls = {} function Tick(tag) calls[#calls + 1] = tag end");
        LuaFunction tick = lua.GetLuaFunction("Tick");
        // The counts below show 5 s between calls: nothing after the first step, then one call for
        // every 5.01 s step.
        int id = runner.PushLuaFunctionCallRunInDelay(tick, 0, 5f, "t");
        Engine.Step();
        Assert.Equal(0.0, Count());
        for (int i = 0; i < 3; i++) { Engine.AddTime(5.01f); Engine.Step(); }
        Assert.Equal(3.0, Count());
        // After RemoveCall succeeds, a further 5.01 s brings no fourth call.
        Assert.True(runner.RemoveCall(id));
        Engine.AddTime(5.01f); Engine.Step();
        Assert.Equal(3.0, Count());
    }

    [Fact]
    public void LuaReadsAndWritesAnArrayFromAProjectClass()
    {
        Material a = new Material(Shader.Find("Diffuse")) { name = "a" }, b = new Material(Shader.Find("Diffuse")) { name = "b" };
        var manager = new GameObject("materials").AddComponent<MaterialResourceManager>();
        manager.ResourceMaterialList = new[] { a, b };
        Run("function Swap(m) local list = m.ResourceMaterialList list[0] = list[1] return list.Length, list[1] end");
        object[] r = lua.CallLuaFunction("Swap", manager);
        // Length returns as a double; Assert.Same shows the Lua index write landed in the C# array
        // itself.
        Assert.Equal(new object[] { 2.0, b }, r);
        Assert.Same(b, manager.ResourceMaterialList[0]);
    }

    [Fact]
    public void LuaWritesAPacketWithByteBufferAndReadsItBack()
    {
        object[] r = Run(@"local B, GD = System.Collections.ByteBuffer.ByteBuffer, prinotor.definition.GlobalDef
            local w = B.New() w:WriteShort(1001) w:WriteInt(GD.INTERFACE_VERSION(1, 2)) w:WriteString('牌局')
            local r = B.New(w:ToBytes())
            return r:ReadShort(), r:ReadInt(), r:ReadString()");
        // The short, the int and the string all read back as they were written, with both numbers
        // arriving as doubles.
        Assert.Equal(new object[] { 1001.0, (double)0x06010200, "牌局" }, r);
    }

    double Count()
    {
        // Reads the length of the Lua global calls through a one-line chunk.
        return Convert.ToDouble(Run("return #calls")[0]);
    }
}
