/*
 * Sets up a bare game with Program.Setup over an empty temp folder, then loads a JSON bundle of
 * its own through AssetBundle.CreateFromMemoryImmediate. Each test clones objects from that
 * bundle, hooks Lua callbacks that print, and steps the engine with frame lengths it picks itself.
 * It then matches the printed lines. Lua's print separates its arguments with tabs, and objects
 * print as "name (type)", which the expected strings repeat.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using LuaInterface;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// What the engine and NGUI stand-ins do in the host's place, on a bundle of the tests' own and the
/// start-up objects that Program.Setup builds: sounds end, clip events fire, trigger overlaps are
/// sent, and a control's onChange set in the bundle runs. Lua callbacks print; the tests read the console.
/// </summary>
[Collection("Engine")]
public class HostBehaviourTests : IDisposable
{
    /// <summary>
    /// Wave runs 10 s with one event every 2 s, each calling a different callback kind with its
    /// parameter; Hero plays it and carries the handler. Gate has a 2-unit trigger box at the
    /// origin, with Ball starting outside at x = 5. Volume wires its slider and toggle onChange to
    /// the Lua-calling component named for the Options panel.
    /// </summary>
    const string Bundle = @"{ ""assets"": [
        { ""type"": ""AudioClip"", ""name"": ""pop"", ""length"": 0.3 },
        { ""type"": ""AnimationClip"", ""name"": ""Wave"", ""length"": 10, ""events"": [
            { ""time"": 2, ""functionName"": ""CallbackDefine"" }, { ""time"": 4, ""functionName"": ""CallbackInt"", ""intParameter"": 7 },
            { ""time"": 6, ""functionName"": ""CallbackFloat"", ""floatParameter"": 0.5 },
            { ""time"": 8, ""functionName"": ""CallbackString"", ""stringParameter"": ""hit"" },
            { ""time"": 10, ""functionName"": ""CallbackObject"", ""objectReferenceParameter"": { ""asset"": ""pop"" } } ] },
        { ""type"": ""GameObject"", ""name"": ""Hero"", ""components"": [
            { ""type"": ""Animation"", ""fields"": { ""animations"": [ { ""asset"": ""Wave"" } ], ""clip"": { ""asset"": ""Wave"" } } },
            { ""type"": ""AnimationCallBackEvent"" } ] },
        { ""type"": ""GameObject"", ""name"": ""Gate"", ""children"": [
            { ""name"": ""Zone"", ""components"": [ { ""type"": ""BoxCollider"", ""fields"": { ""isTrigger"": true, ""size"": [2, 2, 2] } } ] },
            { ""name"": ""Ball"", ""position"": [5, 0, 0], ""components"": [ { ""type"": ""SphereCollider"" }, { ""type"": ""ColliderTriggerEventLuaCallBack"" } ] } ] },
        { ""type"": ""GameObject"", ""name"": ""Options"", ""children"": [ { ""name"": ""Volume"", ""components"": [
            { ""type"": ""UISlider"", ""fields"": { ""onChange"": [ { ""target"": { ""path"": ""Volume"", ""component"": ""BaseLuaUISliderChangeCallLua"" }, ""methodName"": ""OnSliderChange"" } ] } },
            { ""type"": ""UIToggle"", ""fields"": { ""onChange"": [ { ""target"": { ""path"": ""Volume"", ""component"": ""BaseLuaUISliderChangeCallLua"" }, ""methodName"": ""OnToggleValueChange"" } ] } },
            { ""type"": ""BaseLuaUISliderChangeCallLua"", ""fields"": { ""LuaCallBackPanelName"": ""Options"" } } ] } ] } ] }";
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;
    readonly AssetBundle bundle;

    public HostBehaviourTests()
    {
        string dir = Path.Combine(Path.GetTempPath(), "host-tests-" + Guid.NewGuid().ToString("N"));
        Engine.Reset();
        // Here the console is redirected after Setup, so Setup's own output never reaches Log.
        Program.Setup(Path.Combine(dir, "Assets"), Path.Combine(dir, "Persistent"), "LinuxPlayer", null, null);
        Console.SetOut(output);
        // The first frame starts the audio manager; with no GUI prefab here, no boot runs beside.
        Engine.Step();
        // A new LuaScriptMgr that Lua below runs through.
        ioo.gameManager.uluaMgr = new LuaScriptMgr();
        // Loaded once per test instance; Instance and the audio test take their objects from it.
        bundle = AssetBundle.CreateFromMemoryImmediate(Encoding.UTF8.GetBytes(Bundle));
        // Time is real time too: a frame here keeps the set-up's out of the tests' first frame.
        Engine.Step();
    }

    public void Dispose() { Console.SetOut(console); }

    string Log { get { return output.ToString(); } }

    static object[] Lua(string code, params object[] args)
    {
        object[] f = ioo.gameManager.uluaMgr.CallLuaFunction("load", code);
        // The arguments are handed to the chunk, where it reads them as ....
        return ((LuaFunction)f[0] ?? throw new Exception((string)f[1])).Call(args);
    }

    /// <summary>
    /// Each frame adds the given seconds before stepping, so Frames(3, 2.5f) advances time by 7.5
    /// s.
    /// </summary>
    static void Frames(int count, float seconds)
    {
        for (int i = 0; i < count; i++) { Engine.AddTime(seconds); Engine.Step(); }
    }

    /// <summary>
    /// Clones are named with "(Clone)" appended, as the printed "Hero(Clone)" shows.
    /// </summary>
    GameObject Instance(string name) { return (GameObject)Object.Instantiate(bundle.Load(name, typeof(GameObject))); }

    [Fact]
    public void AnEffectAtItsCapPlaysAgainOnceItHasEnded()
    {
        AudioManager audio = ioo.gameManager.audioMgr;
        audio.audioList.AddAudioClip((AudioClip)bundle.Load("pop", typeof(AudioClip)));
        Assert.True(audio.PlaySFX("pop", 1, false, 2));
        Assert.True(audio.PlaySFX("pop", 1, false, 2));
        // The last argument caps "pop" at two players: two plays start, and a third is refused
        // while both are still sounding.
        Assert.False(audio.PlaySFX("pop", 1, false, 2));
        // Half a second is past the clip's 0.3 s length, so both plays have ended and a slot is
        // free again.
        Frames(1, 0.5f);
        Assert.True(audio.PlaySFX("pop", 1, false, 2));
    }

    [Fact]
    public void AClipsEventsReachTheLuaHandlerAtTheirTimesWithTheirParameters()
    {
        GameObject hero = Instance("Hero");
        // The clone is passed as ...; every event prints "anim", the object and then the event's
        // parameter, if any.
        Lua("AnimationEventUtil.AddEventNativeFunc(..., function(...) print('anim', ...) end)", hero);
        // 7.5 s: the events at 2, 4 and 6 s have fired, so the float 0.5 is printed, but the
        // string event at 8 s has not yet.
        Frames(3, 2.5f);
        Assert.Contains("\t0.5\n", Log);
        Assert.DoesNotContain("\thit\n", Log);
        // Now 12.5 s, past the events at 8 and 10 s; Single checks each event printed exactly
        // once, the first with no parameter after the object.
        Frames(2, 2.5f);
        foreach (string args in new[] { "", "\t7", "\t0.5", "\thit", "\tpop (UnityEngine.AudioClip)" })
            Assert.Single(Log.Split('\n'), "anim\tHero(Clone) (UnityEngine.GameObject)" + args);
    }

    [Fact]
    public void ATriggerCallbackSetFromLuaIsCalledOnEntryWhileInsideAndOnExit()
    {
        Transform ball = Instance("Gate").transform.Find("Ball");
        // Sets TriggerEnterCallback, TriggerStayCallback and TriggerExitCallback, building each
        // field name from the loop's key.
        Lua("local t = (...):GetComponent('ColliderTriggerEventLuaCallBack')\n" +
            "for _, k in ipairs({'Enter', 'Stay', 'Exit'}) do t['Trigger' .. k .. 'Callback'] = function(go, other) print(k, go, other) end end",
            ball.gameObject);
        // One frame with the ball at x = 5, well outside the box, so no entry is sent yet.
        Frames(1, 0.1f);
        // A default sphere of radius 0.5 at x = 1.2 reaches x = 0.7, inside the box's half-size of
        // 1, so the two overlap.
        ball.position = new Vector3(1.2f, 0, 0);
        // Two frames inside give one entry and then one stay.
        Frames(2, 0.1f);
        ball.position = new Vector3(5, 0, 0);
        // Moved back out, the ball gets exactly one exit; the Equal below also rejects any extra
        // stay.
        Frames(2, 0.1f);
        Assert.Equal(new[] { "Enter", "Stay", "Exit" }.Select(k => k + "\tBall (UnityEngine.GameObject)\tZone (UnityEngine.BoxCollider)"),
            Log.Split('\n').Where(l => l.StartsWith("Enter") || l.StartsWith("Stay") || l.StartsWith("Exit")));
    }

    [Fact]
    public void ASliderAndAToggleWiredInTheBundleCallThePanelsLua()
    {
        // Options must exist as a global table, because the bundle names Options as the callback
        // panel; each handler gets the control and its new value.
        Lua("Options = {} function Options.OnSliderChange(s, v) print('slider', s, v) end\n" +
            "function Options.OnToggleValueChange(t, v) print('toggle', t, v) end");
        GameObject volume = Instance("Options").transform.Find("Volume").gameObject;
        // Setting value runs onChange at once: the asserts follow with no frame stepped.
        volume.GetComponent<UISlider>().value = 0.25f;
        volume.GetComponent<UIToggle>().value = true;
        Assert.Contains("slider\tVolume (UISlider)\t0.25\n", Log);
        Assert.Contains("toggle\tVolume (UIToggle)\ttrue\n", Log);
    }
}
