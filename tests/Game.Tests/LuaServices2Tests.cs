/*
 * The constructor builds a temp game with Program.Setup, places LuaServices2.lua where DoFile
 * looks, and steps one frame so the audio manager starts. It then adds an AudioMap and registers
 * the two bundle clips under the names that map gives. The lua property makes its LuaScriptMgr
 * only on first use, so tests that never touch Lua never build one. Dispose restores the console
 * and leaves GameDebug.IsDebug on, with a GameDebug object in place, because the debug test turns
 * it off.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using DG.Tweening;
using PrinoTor.Obnonex.MJ;
using UnityEngine;
using Xunit;

/// <summary>
/// The services Lua reaches (audio, tweens, shader values, debug log and console, text, widgets,
/// local settings) on the start-up objects that Program.Setup builds.
/// </summary>
[Collection("Engine")]
public class LuaServices2Tests : IDisposable
{
    /// <summary>
    /// A 30 s clip for music and a 0.2 s clip for effects; their names must match the AudioMap
    /// entries they are loaded through.
    /// </summary>
    const string SoundBundle = @"{ ""assets"": [ { ""type"": ""AudioClip"", ""name"": ""background_sound"", ""length"": 30 },
        { ""type"": ""AudioClip"", ""name"": ""click"", ""length"": 0.2 } ] }";
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;
    readonly string luaDir;
    LuaScriptMgr luaMgr;
    readonly AudioManager audio;
    readonly AudioMap map;

    public LuaServices2Tests()
    {
        string dir = Path.Combine(Path.GetTempPath(), "services-tests-" + Guid.NewGuid().ToString("N"));
        Engine.Reset();
        // Invariant culture keeps numbers in printed lines, such as 0.5 and "(3, 4, 0)", the same
        // on every machine.
        Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        Const.isReview = true;
        luaDir = Path.Combine(dir, "Assets/StreamingAssets/luaEn/");
        Directory.CreateDirectory(luaDir);
        // LuaServices2.lua is copied from beside this test, found by going up from
        // BootTests.Assets.
        File.Copy(Path.Combine(BootTests.Assets, "../tests/Game.Tests/LuaServices2.lua"), luaDir + "LuaServices2.lua");
        Program.Setup(Path.Combine(dir, "Assets"), Path.Combine(dir, "Persistent"), "LinuxPlayer", null, null);
        Console.SetOut(output);
        // The first frame starts the audio manager; GameManager.Start stops at InitGUI (this Assets
        // folder holds no GUI prefab), so no boot runs beside the services.
        Engine.Step();
        audio = ioo.gameManager.audioMgr;
        AssetBundle sounds = AssetBundle.CreateFromMemoryImmediate(Encoding.UTF8.GetBytes(SoundBundle));
        map = audio.gameObject.AddComponent<AudioMap>();
        foreach (AudioSituation s in new[] { AudioSituation.BackGround, AudioSituation.Click })
            audio.audioList.AddAudioClip((AudioClip)sounds.Load(map.Map[s], typeof(AudioClip)));
    }

    public void Dispose()
    {
        Console.SetOut(console);
        GameDebug.IsDebug = true;
        new GameObject("debug").AddComponent<GameDebug>();
    }

    /// <summary>
    /// Made on first use.
    /// </summary>
    LuaScriptMgr lua { get { return luaMgr ?? (luaMgr = new LuaScriptMgr()); } }

    object[] Run(string chunk)
    {
        File.WriteAllText(luaDir + "chunk.lua", chunk);
        return lua.DoFile("chunk");
    }

    static void Frames(int count, float seconds)
    {
        for (int i = 0; i < count; i++) { Engine.AddTime(seconds); Engine.Step(); }
    }

    [Fact]
    public void LuaScriptPlaysMutesMovesShadesLogsAndFormats()
    {
        Transform mover = new GameObject("mover").transform;
        GameObject fx = new GameObject("fx");
        var shader = fx.AddComponent<LuaToShader>();
        shader.tex = fx.AddComponent<UITexture>();
        lua.DoFile("LuaServices2");
        lua.CallLuaFunction("LuaServices2.Run", mover, shader);
        Frames(5, 3);
        // Blank lines are dropped and each line is trimmed, which also removes any trailing
        // carriage return.
        string[] lines = output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
        Assert.Equal(new[] { "PlayMusic\ttrue", "PlaySFX\ttrue", "muted\ttrue\ttrue", "unmuted\tfalse\tfalse" }, lines[..4]);
        Assert.Matches(@"^\d\d:\d\d:\d\d:\d{3}:  audio log shown$", lines[4]);
        Assert.Equal(new[] { "score\t12.3万", "step\t0", "step\t1", "step\t2", "step\t3", "path done at (3, 4, 0)\t_Cut\t0.5" }, lines[5..]);
        // When the script ends, each source is playing exactly when it loops, and all are at
        // volume 1.
        Assert.All(audio.GetComponents<AudioSource>(), s => Assert.True(s.isPlaying == s.loop && s.volume == 1));
    }

    [Fact]
    public void PlaySFXPastItsMaxCountFailsButASingleSlotRestarts()
    {
        string click = map.Map[AudioSituation.Click];
        Assert.True(audio.PlaySFX(click, 1, false, 2));
        Assert.True(audio.PlaySFX(click, 1, false, 2));
        // Two clicks are allowed; the third is refused while both play.
        Assert.False(audio.PlaySFX(click, 1, false, 2));
        List<SFXPlayer> players = audio.SFXPlayList[click].list;
        Assert.Equal(2, players.Count);
        // With a cap of 1 and two players already present, the play restarts an existing slot
        // instead of failing; the first player now holds volume 0.5.
        Assert.True(audio.PlaySFX(click, 0.5f, false, 1));
        Assert.Equal(new[] { 0.5f, 1 }, new[] { players[0].volume, players[1].volume });
        audio.Stop();
        // Stop frees the players, so a new play succeeds and reuses them rather than adding more.
        Assert.True(audio.PlaySFX(click, 1, false, 2));
        Assert.Equal(2, players.Count);
        Assert.False(audio.PlaySFX("missing", 1, false, 2));
        audio.RemoveNullComp(click);
        // RemoveNullComp then one step leaves the manager with no SFXPlayer or AudioSource at all.
        Engine.Step();
        Assert.Empty(audio.GetComponents<SFXPlayer>());
        Assert.Empty(audio.GetComponents<AudioSource>());
    }

    [Fact]
    public void MutedPlayersStaySilentUntilUnmutedAtFullVolume()
    {
        string bgm = map.Map[AudioSituation.BackGround], click = map.Map[AudioSituation.Click];
        audio.PlayMusic(bgm, 0.8f, true);
        audio.MusicOff(true);
        audio.SFXOff(true);
        // While muted, a new play gets volume 0 whatever volume is asked for.
        audio.PlayMusic(bgm, 0.6f, true);
        audio.PlaySFX(click, 0.7f, false, 2);
        AudioSource[] sources = audio.GetComponents<AudioSource>();
        Assert.Equal(new[] { 0f, 0f }, new[] { sources[0].volume, sources[1].volume });
        audio.MusicOff(false);
        audio.ChangeSFXVolume(0.3f);
        // Unmuting music restores it to full volume 1, not the 0.6 asked for; changing the effect
        // volume while effects are muted leaves them at 0.
        Assert.Equal(new[] { 1f, 0f }, new[] { sources[0].volume, sources[1].volume });
        audio.SFXOff(false);
        // Unmuting effects also gives 1, not the 0.3 set or the 0.7 played with.
        Assert.Equal(1f, sources[1].volume);
        audio.RemoveNullComp(bgm);
        // After RemoveNullComp the music entry is gone from MusicPlayList, and playing it again
        // succeeds.
        Assert.False(audio.MusicPlayList.ContainsKey(bgm));
        Assert.True(audio.PlayMusic(bgm, 0.4f, false));
    }

    [Fact]
    public void PathTweenReportsEachWaypointIndexOnceThenCompletes()
    {
        Transform mover = new GameObject("mover").transform;
        // The two points are added to the path before DOLocalPath starts it; OnStepComplete
        // records each waypoint index and OnComplete counts completions.
        Run(@"steps, done = {}, 0
            function Go(t)
                DOTweenUtil.DOAddPath({x = 1, y = 0, z = 0})
                DOTweenUtil.DOAddPath({x = 1, y = 2, z = 0})
                DOTweenUtil.DOLocalPath(t, 90, 0, 1, 10)
                DOTweenUtil.SetEase(t, 1)
                DOTweenUtil.OnStepComplete(t, function(i) steps[#steps + 1] = i end)
                DOTweenUtil.OnComplete(t, function(tr) done = done + 1 end)
            end");
        lua.CallLuaFunction("Go", mover);
        var seen = new List<string>();
        for (int i = 0; i < 5; i++)
        {
            Frames(1, 25);
            seen.Add((string)Run("return table.concat(steps, ',') .. ' done ' .. done")[0]);
        }
        // Over 25 s frames, indexes 0, 1 and 2 each appear once and the tween completes exactly
        // once, with nothing more after its end.
        Assert.Equal(new[] { "0 done 0", "0,1 done 0", "0,1 done 0", "0,1,2 done 1", "0,1,2 done 1" }, seen);
        Assert.Equal(new Vector3(1, 2, 0), mover.localPosition);
        Assert.False(DOTweenUtil.IsActive(mover));
    }

    [Fact]
    public void LocalPathWithItsPointsStartsAtTheFirstPointInTheParent()
    {
        Transform parent = new GameObject("school").transform, mover = new GameObject("mover").transform;
        parent.position = new Vector3(10, 0, 0);
        mover.parent = parent;
        // The points are given directly, and the mover starts on the first one in local space,
        // even though its parent sits at x = 10.
        DOTweenUtil.DOLocalPath_E(mover, 10, 0, 0, 10, new Vector3(1, 0, 0), new Vector3(3, 0, 0));
        Assert.True(mover.localPosition == new Vector3(1, 0, 0), mover.localPosition.ToString());
        // A 20 s frame runs past the tween's end, leaving the mover on the second point.
        Frames(1, 20);
        Assert.True(mover.localPosition == new Vector3(3, 0, 0), mover.localPosition.ToString());
    }

    [Fact]
    public void SequenceRunsItsCallbacksAfterTheIntervalAndTheMove()
    {
        Transform mover = new GameObject("mover").transform;
        Run(@"calls = {}
            function Seq(t)
                local s = DOTweenUtil.Sequence()
                DOTweenUtil.AppendInterval(s, 20)
                DOTweenUtil.AppendCallback(s, function() calls[#calls + 1] = 'waited' end)
                DOTweenUtil.Append(s, DOTweenUtil.DoMove(t, {x = 4, y = 0, z = 0}, 20))
                DOTweenUtil.AppendCallback(s, function() calls[#calls + 1] = 'moved' end)
            end");
        lua.CallLuaFunction("Seq", mover);
        var seen = new List<string>();
        for (int i = 0; i < 3; i++)
        {
            // 15 s frames: at 15 s nothing has run; at 30 s the 20 s interval is over, so waited
            // runs; at 45 s the 20 s move is also done, so moved runs.
            Frames(1, 15);
            seen.Add((string)Run("return table.concat(calls, ',')")[0]);
        }
        Assert.Equal(new[] { "", "waited", "waited,moved" }, seen);
        Assert.Equal(4, mover.position.x);
    }

    [Fact]
    public void MoveTweenPausesRestartsRunsBackAndStops()
    {
        Transform mover = new GameObject("mover").transform;
        DOTweenUtil.DoMove(mover, new Vector3(8, 0, 0), 80);
        DOTweenUtil.SetEase(mover, 1);
        Frames(1, 40);
        float x = mover.position.x;
        // A move to x = 8 over 80 s with ease 1 is between 4 and 4.5 after 40 s.
        Assert.InRange(x, 4, 4.5f);
        DOTweenUtil.Pause(mover);
        Frames(1, 20);
        // While paused, 20 s pass with no movement.
        Assert.Equal(x, mover.position.x);
        Assert.False(DOTweenUtil.IsPlaying(mover));
        DOTweenUtil.Restart(mover);
        DOTweenUtil.PlayBackWard(mover);
        Frames(1, 20);
        // After Restart and PlayBackWard, 20 s carry the mover back by between 1.9 and 2.5 from
        // where it paused.
        Assert.InRange(mover.position.x, x - 2.5f, x - 1.9f);
        DOTweenUtil.Stop(mover);
        Assert.False(DOTweenUtil.IsActive(mover));
        DOTweenUtil.Remove(mover);
        DOTweenUtil.PlayForward(mover);
        // After Remove, PlayForward has no tween to act on and GetTween gives null.
        Assert.Null(DOTweenUtil.GetTween(mover));
    }

    [Fact]
    public void LocalRotateKillsAPlayingMoveAndAutoKillOffKeepsItUntilClear()
    {
        Transform mover = new GameObject("mover").transform;
        Tween move = DOTweenUtil.DoMove(mover, new Vector3(0, 0, 5), 10);
        DOTweenUtil.DOLocalRotate(mover, new Vector3(0, 90, 0), 10);
        // Starting the rotation kills the running move, so z never changes.
        Assert.False(move.IsActive());
        DOTweenUtil.SetAutoKill(mover, false);
        DOTweenUtil.SetSpeed(mover, 2);
        Frames(1, 6);
        // At speed 2 a 6 s frame covers the rotation's whole 10 s, so it ends at 90 degrees.
        Assert.Equal(90, mover.localEulerAngles.y, 2);
        Assert.Equal(0, mover.position.z);
        // With auto-kill off the finished tween stays active until ClearAll drops it.
        Assert.True(DOTweenUtil.IsActive(mover));
        DOTweenUtil.ClearAll();
        Assert.Null(DOTweenUtil.GetTween(mover));
    }

    [Fact]
    public void GameDebugLogsOnlyFilteredTagsWhileItsFlagsAreOn()
    {
        // Filter lists the tags allowed, separated by |; only a1, w1 and w2 are expected in the
        // output.
        GameDebug.Filter = "Normal|Audio";
        GameDebug.Log("a1", "Audio");
        GameDebug.Log("n1", "Net");
        GameDebug.LogWarning("w1");
        var debug = new GameObject("debug").AddComponent<GameDebug>();
        debug.IsLog = false;
        Engine.Step();
        // With the component's IsLog off, this plain log is dropped, but the tagged warning after
        // it still prints; once IsDebug is off, w3 is dropped too.
        GameDebug.Log("n2");
        GameDebug.LogWarning("w2", "Normal");
        GameDebug.IsDebug = false;
        GameDebug.LogWarning("w3");
        string log = output.ToString();
        // The pattern picks the word after the timestamp's millisecond field and its two spaces.
        Assert.Equal(new[] { "a1", "w1", "w2" }, Regex.Matches(log, @"\d{3}:  (\w+)").Select(m => m.Groups[1].Value));
    }

    [Fact]
    public void QConsoleRunsItsLuaCallbacksEachFrame()
    {
        object[] r = Run(@"ups, guis = 0, 0
            function Tick() ups = ups + 1 end
            console = QConsole.New()
            console.onUpdateCallback = Tick
            console.onGUICallback = function() guis = guis + 1 end
            return console.onUpdateCallback == Tick");
        Assert.Equal(true, r[0]);
        Frames(3, 0.1f);
        // Three frames give three update calls and three GUI calls.
        Assert.Equal(new object[] { 3.0, 3.0 }, Run("return ups, guis"));
    }

    [Fact]
    public void LocalSettingsAreReadBackByTheNextRun()
    {
        // True before anything has been saved.
        Assert.True(GamePlayerPrefsDataManager.GameEnterHallFist);
        GamePlayerPrefsDataManager.UserAccount = "player1";
        GamePlayerPrefsDataManager.InitGunNumber = 3;
        GamePlayerPrefsDataManager.GameEnterHallFist = false;
        string persistent = Engine.PersistentDataPath;
        // After a reset that keeps the same persistent path, the values read back are the ones
        // saved before it; ForLastAppleReview was never set and reads 1.
        Engine.Reset();
        Engine.PersistentDataPath = persistent;
        Assert.Equal("player1", GamePlayerPrefsDataManager.UserAccount);
        Assert.Equal(3, GamePlayerPrefsDataManager.InitGunNumber);
        Assert.False(GamePlayerPrefsDataManager.GameEnterHallFist);
        Assert.Equal(1, GamePlayerPrefsDataManager.ForLastAppleReview);
    }

    [Fact]
    public void LuaHashesTextAndFindsWidgetsThroughAWidgetReference()
    {
        var root = new GameObject("root");
        var widgets = root.AddComponent<WidgetReference>();
        var button = new GameObject("button");
        button.transform.parent = root.transform;
        var label = new GameObject("label");
        label.transform.parent = button.transform;
        UILabel text = label.AddComponent<UILabel>();
        widgets.gameObjList = new List<GameObject> { button };
        Run(@"local M = prinotor.lib.utils.MD5Utils
            function Look(w)
                local h = M.GetMd5Hash('abc')
                return h, M.VerifyMd5Hash('abc', string.upper(h)), M.VerifyMd5Hash('abd', h), w:GetGameObjectByName('button'),
                    w:Find('button/label'), w:Find('label', 0), w:Find('button/label', 'UILabel'), w:Find('label', 0, 'UILabel'), w:Find('none')
            end");
        // GetMd5Hash gives lowercase hex; VerifyMd5Hash accepts the same hash in upper case and
        // rejects other text; Find works by path or by name with 0, returns the UILabel when given
        // its type name, and returns null for an unknown name.
        Assert.Equal(new object[] { "900150983cd24fb0d6963f7d28e17f72", true, false, button, label, label, text, text, null },
            lua.CallLuaFunction("Look", widgets));
    }
}
