/*
 * Boots the game with Program.Setup on the packaged Assets folder and a temporary persistent
 * folder, then steps the engine and checks the captured console text and the scene. The
 * constructor resets the engine and sends Console.Out into a StringWriter, so each test reads only
 * its own log; Dispose puts the old writer back. RunUntil is the shared loop that advances game
 * time until a marker line shows up. Some tests boot from a copy of the assets with one file
 * deleted, to see how the boot copes without it.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// The boot as the Player starts it, on the packaged content.
/// </summary>
[Collection("Engine")]
public class BootTests : IDisposable
{
    /// <summary>
    /// Goes five directories up from the test binary folder to reach the repository's Assets
    /// folder.
    /// </summary>
    public static readonly string Assets = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../../Assets"));
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;
    /// <summary>
    /// A new GUID per instance gives every test its own persistent folder, and AssetsWithout names
    /// its copy after it too.
    /// </summary>
    public readonly string persistent = Path.Combine(Path.GetTempPath(), "boot-tests-" + Guid.NewGuid().ToString("N"));

    public BootTests()
    {
        // Runs before the output capture starts, so engine state left by an earlier test in the
        // Engine collection does not carry over.
        Engine.Reset();
        Console.SetOut(output);
    }

    public void Dispose()
    {
        Console.SetOut(console);
    }

    /// <summary>
    /// Runs frames, 0.2 s of game time each, until the output shows the line or the frames run out.
    /// </summary>
    public static bool RunUntil(StringWriter output, string line, int frames = 400)
    {
        // The output is checked before each frame, so a line that is already there returns true
        // without stepping; 400 frames of 0.2 s cap the wait at 80 s of game time.
        for (int i = 0; i < frames && !output.ToString().Contains(line); i++)
        {
            Engine.AddTime(0.2f);
            Engine.Step();
        }
        // Checked again here because the loop ends either when the line appears or when the frames
        // run out.
        return output.ToString().Contains(line);
    }

    int Count(string line)
    {
        // Regex.Escape makes the line match literally, so the dots in names like
        // LuaNativePlatform.DrawBackPage are not wildcards.
        return Regex.Matches(output.ToString(), Regex.Escape(line)).Count;
    }

    [Fact]
    public void FirstRunInReviewModeReachesTheFirstPageOnThePackagedContent()
    {
        Program.Setup(Assets, persistent, "LinuxPlayer", null, null);
        Assert.True(RunUntil(output, "LoginPage.EnterPage"), output.ToString());
        string log = output.ToString();
        // Compares positions in the log: config loading must reach 100% before the Lua VM reports
        // that it started.
        Assert.True(log.IndexOf("LoadConfig 100%") < log.IndexOf("game.lua: Lua VM started"));
        Assert.True(log.IndexOf("GamePageStackManager.Run") < log.IndexOf("LoginPage.OnPageInitialized"));
        Assert.False(Directory.Exists(Path.Combine(persistent, "tb_arcade")));
        Assert.DoesNotContain("CheckUpdate", log);
        Assert.True(Const.isReview);
        GamePage page = GamePageStackManager.Instance.FindChildInRoot("Host", "LoginPage").GetComponent<GamePage>();
        Assert.Equal(PageState.InitEnd, page.pageState);
        Assert.NotNull(page.FindPanelObj("Surface_Login"));
        Assert.Null(GameObject.Find("Surface_MainLoadHost"));
    }

    [Fact]
    public void EscapeReachesLuaOnceInTwoSeconds()
    {
        Program.Setup(Assets, persistent, "LinuxPlayer", null, null);
        Assert.True(RunUntil(output, "LoginPage.EnterPage"));
        Engine.PressKey(KeyCode.Escape);
        Engine.Step();
        Engine.PressKey(KeyCode.Escape);
        Engine.Step();
        // Two Escape presses one frame apart reach Lua once; after 2.1 s more of game time a third
        // press gets through.
        Assert.Equal(1, Count("LuaNativePlatform.DrawBackPage"));
        Engine.AddTime(2.1f);
        Engine.PressKey(KeyCode.Escape);
        Engine.Step();
        Assert.Equal(2, Count("LuaNativePlatform.DrawBackPage"));
    }

    // A copy of the packaged content without one file.
    string AssetsWithout(string file)
    {
        string copy = persistent + "-assets";
        foreach (string f in Directory.GetFiles(Assets, "*", SearchOption.AllDirectories))
        {
            string to = Path.Combine(copy, Path.GetRelativePath(Assets, f));
            Directory.CreateDirectory(Path.GetDirectoryName(to));
            File.Copy(f, to);
        }
        // The deleted file's path is relative to StreamingAssets inside the copy.
        File.Delete(Path.Combine(copy, "StreamingAssets", file));
        return copy;
    }

    [Fact]
    public void ASplashTextureThatFailsToLoadLeavesItsSlotEmptyAndTheBootGoesOn()
    {
        Program.Setup(AssetsWithout("texture/host/Texture_Progress.png"), persistent, "LinuxPlayer", null, null);
        Assert.True(RunUntil(output, "LoadConfig 10%"), output.ToString());
        WidgetReference widget = GameObject.Find("Surface_MainLoadHost").GetComponent<WidgetReference>();
        Assert.NotNull((widget.GetComponentByIndex(0) as UITexture).mainTexture);
        // Slot 1 is expected to be the removed progress texture: it stays null while slots 0 and 2
        // load.
        Assert.Null((widget.GetComponentByIndex(1) as UITexture).mainTexture);
        Assert.NotNull((widget.GetComponentByIndex(2) as UITexture).mainTexture);
        Assert.True(RunUntil(output, "LoginPage.EnterPage"), output.ToString());
    }

    // On Android the packaged content is read through WWW: a file that cannot be read stops the
    // unpack, and the data folder is left without its file list, so the next start unpacks again.
    [Theory]
    [InlineData("files.txt")]
    [InlineData("luaEn/pages/LoginPage.lua")]
    public void AnUnreadablePackagedFileOnAndroidStopsTheUnpack(string file)
    {
        Program.Setup(AssetsWithout(file), persistent, "Android", null, null);
        Assert.True(RunUntil(output, "LoadConfig 100%"), output.ToString());
        // The result is not checked: the 50 frames only give the VM time to start, and the
        // assertion below expects that it never does.
        RunUntil(output, "game.lua: Lua VM started", 50);
        string data = Path.Combine(persistent, "tb_arcade");
        Assert.False(File.Exists(Path.Combine(data, "files.txt")));
        Assert.False(File.Exists(Path.Combine(data, file)));
        Assert.DoesNotContain("game.lua: Lua VM started", output.ToString());
    }
}
