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
    public static readonly string Assets = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../../Assets"));
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;
    public readonly string persistent = Path.Combine(Path.GetTempPath(), "boot-tests-" + Guid.NewGuid().ToString("N"));

    public BootTests()
    {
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
        for (int i = 0; i < frames && !output.ToString().Contains(line); i++)
        {
            Engine.AddTime(0.2f);
            Engine.Step();
        }
        return output.ToString().Contains(line);
    }

    int Count(string line)
    {
        return Regex.Matches(output.ToString(), Regex.Escape(line)).Count;
    }

    [Fact]
    public void FirstRunInReviewModeReachesTheFirstPageOnThePackagedContent()
    {
        Program.Setup(Assets, persistent, "LinuxPlayer", null, null);
        Assert.True(RunUntil(output, "LoginPage.EnterPage"), output.ToString());
        string log = output.ToString();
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
        Assert.Equal(1, Count("LuaNativePlatform.DrawBackPage"));
        Engine.AddTime(2.1f);
        Engine.PressKey(KeyCode.Escape);
        Engine.Step();
        Assert.Equal(2, Count("LuaNativePlatform.DrawBackPage"));
    }
}
