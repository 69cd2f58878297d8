using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The Player's console lines and screen setting, on the packaged content.
/// </summary>
[Collection("Engine")]
public class ConsoleTests : IDisposable
{
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;
    readonly string persistent = Path.Combine(Path.GetTempPath(), "console-tests-" + Guid.NewGuid().ToString("N"));

    public ConsoleTests()
    {
        Engine.Reset();
        // UIScreen keeps its first scale for good; the next read takes this test's screen.
        typeof(UIScreen).GetField("mIsInitRelativeScreenScale", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        Console.SetOut(output);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Engine.Reset();
    }

    [Fact]
    public void TypedLinesReachTheReceiverAndEveryBehaviour()
    {
        Program.Setup(BootTests.Assets, persistent, "LinuxPlayer", null, null);
        Assert.True(BootTests.RunUntil(output, "LoginPage.EnterPage"), output.ToString());
        Engine.TypeLine("NativePlatformMessageManager LoginPlatformSuccess 1001@PKPK@player@PKPK@http://127.0.0.1/a.png@PKPK@1@PKPK@token");
        Engine.TypeLine("Application OnApplicationPause true");
        Engine.Step();
        Assert.Contains("LuaNativePlatform.PlatformLoginSuccess\t1001\tplayer\t1\thttp://127.0.0.1/a.png\ttoken", output.ToString());
        Assert.Contains("LuaNativePlatform.OnApplicationPause\ttrue", output.ToString());
    }

    [Fact]
    public void TheScreenSettingScalesTheUIRoot()
    {
        Program.Setup(BootTests.Assets, persistent, "LinuxPlayer", null, null, "1024x768");
        Assert.True(BootTests.RunUntil(output, "LoginPage.EnterPage"), output.ToString());
        Engine.TypeLine("GUI/Camera/Anchor OnClick");
        Engine.Step();
        // 1024x768 at the base height 640 is 853.3 wide: 853.3 / 1136 = 0.751.
        Assert.Contains("LoginPage.OnClick\tAnchor (UnityEngine.GameObject)\t0.751", output.ToString());
    }
}
