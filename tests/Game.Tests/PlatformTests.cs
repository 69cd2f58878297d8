using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using LuaInterface;
using UnityEngine;
using Xunit;

/// <summary>
/// The platform bridge, the native messages that come back to the receiver object, and the
/// Player's console lines and screen setting.
/// </summary>
[Collection("Engine")]
public class PlatformTests : IDisposable
{
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;
    /// <summary>
    /// One persistent folder per instance, shared by both boots in the review test.
    /// </summary>
    readonly string persistent = Path.Combine(Path.GetTempPath(), "platform-tests-" + Guid.NewGuid().ToString("N"));

    public PlatformTests()
    {
        Engine.Reset();
        Console.SetOut(output);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Engine.Reset();
    }

    [Fact]
    public void ThePlatformSettingPicksTheBridge()
    {
        // Comparing exact types rules out a subclass on the default and editor platforms.
        Assert.Equal(typeof(CrossPlatform), new CrossPlatformInterface().CrossPlatFormInstance.GetType());
        Engine.Platform = RuntimePlatform.WindowsEditor;
        Assert.Equal(typeof(CrossPlatform), new CrossPlatformInterface().CrossPlatFormInstance.GetType());
        Engine.Platform = RuntimePlatform.Android;
        Assert.IsType<AndroidCrossPlatform>(new CrossPlatformInterface().CrossPlatFormInstance);
        Engine.Platform = RuntimePlatform.IPhonePlayer;
        Assert.IsType<IosCrossPlatform>(new CrossPlatformInterface().CrossPlatFormInstance);
    }

    [Fact]
    public void AndroidCallsAndAPurchaseFromLuaReachTheJavaPlatform()
    {
        Engine.Platform = RuntimePlatform.Android;
        CrossPlatform android = new CrossPlatformInterface().CrossPlatFormInstance;
        android.OnSetReciverName("NativePlatformMessageManager");
        android.OnLoginPhone("13800000000", 123, "secret");
        LuaScriptMgr lua = new LuaScriptMgr();
        ((LuaFunction)lua.CallLuaFunction("load", "CrossPlatformInterface.New().CrossPlatFormInstance:OnPurchasePackage(6, 2, 'gold')")[0]).Call();
        // getInstance calls only fetch the Java object, so they are left out of the call list.
        var calls = AndroidJavaObject.Calls.Where(c => c.Method != "getInstance").ToList();
        Assert.All(calls, c => Assert.Equal("cn._bradarex.platform.Platform", c.ClassName));
        Assert.Equal(new[] { "SetReciver", "OnLoginByPhone", "OnPurchasePackage" }, calls.Select(c => c.Method));
        Assert.Equal(new object[] { "NativePlatformMessageManager" }, calls[0].Args);
        // The int 123 reaches Java as the string "123", while the purchase's ints are passed as
        // ints.
        Assert.Equal(new object[] { "13800000000", "123", "secret" }, calls[1].Args);
        Assert.Equal(new object[] { 6, 2, "gold" }, calls[2].Args);
    }

    [Fact]
    public void TheDefaultPlatformsFileFolderIsUnderThePersistentFolder()
    {
        Engine.PersistentDataPath = persistent;
        LuaScriptMgr lua = new LuaScriptMgr();
        object dir = ((LuaFunction)lua.CallLuaFunction("load", "return CrossPlatformInterface.New().CrossPlatFormInstance:OnAchivePlatformFileDir()")[0]).Call()[0];
        Assert.Equal(persistent + "/tempNativeDir/", dir);
        // Asking for the folder also creates it.
        Assert.True(Directory.Exists((string)dir));
    }

    [Fact]
    public void NativeMessagesToTheReceiverReachLuaWithTheSplitValues()
    {
        Program.Setup(BootTests.Assets, persistent, "LinuxPlayer", null, null);
        Assert.True(BootTests.RunUntil(output, "LoginPage.EnterPage"), output.ToString());
        GameObject receiver = GameObject.Find("NativePlatformMessageManager");
        // Fields are separated by "@PKPK@"; the failure message below uses the lower-case
        // "@pkpk@".
        receiver.SendMessage("LoginPlatformSuccess", "1001@PKPK@player@PKPK@http://127.0.0.1/a.png@PKPK@1@PKPK@token");
        receiver.SendMessage("LoginPlatformResultFailure", "-1@pkpk@no network");
        string log = output.ToString();
        // Lua's print joins its arguments with tabs; the third and fourth fields arrive in swapped
        // order: 1001, player, 1, URL, token.
        Assert.Contains("LuaNativePlatform.PlatformLoginSuccess\t1001\tplayer\t1\thttp://127.0.0.1/a.png\ttoken", log);
        Assert.Contains("LuaNativePlatform.NativePlatformFailure\t-1\tno network", log);
        Assert.DoesNotContain("LuaNativePlatform.AppleAppPurchaseSuccess", log);
        // An empty message still reaches its Lua handler.
        receiver.SendMessage("AppleAppPurchaseSuccess", "");
        Assert.Contains("LuaNativePlatform.AppleAppPurchaseSuccess", output.ToString());
    }

    [Fact]
    public void TheReviewMessageTurnsTheNextBootToTheUnpack()
    {
        // A free port with nothing listening makes the version URL fail to connect.
        TcpListener free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        string web = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/version?";
        free.Stop();
        Program.Setup(BootTests.Assets, persistent, "LinuxPlayer", web, "127.0.0.1");
        Assert.True(BootTests.RunUntil(output, "LoginPage.EnterPage"), output.ToString());
        Assert.DoesNotContain("Unpack", output.ToString());
        GameObject.Find("NativePlatformMessageManager").SendMessage("PlatformOnlineConfigAppReview");
        // The second boot uses the same persistent folder, so only what the review message stored
        // carries over.
        Engine.Reset();
        output.GetStringBuilder().Clear();
        Program.Setup(BootTests.Assets, persistent, "LinuxPlayer", web, "127.0.0.1");
        // This boot is followed only up to the Lua VM starting; the unpack happens before that.
        Assert.True(BootTests.RunUntil(output, "game.lua: Lua VM started"), output.ToString());
        Assert.Contains("Unpack luaEn/game.lua", output.ToString());
        // The review flag is off again after the unpacking boot.
        Assert.False(Const.isReview);
        Assert.Contains("showQQ", output.ToString());
        Assert.True(File.Exists(Path.Combine(Util.DataPath, "files.txt")));
    }

    [Fact]
    public void TypedLinesReachTheReceiverAndEveryBehaviour()
    {
        Program.Setup(BootTests.Assets, persistent, "LinuxPlayer", null, null);
        Assert.True(BootTests.RunUntil(output, "LoginPage.EnterPage"), output.ToString());
        // A typed line names the target object, the message and its argument.
        Engine.TypeLine("NativePlatformMessageManager LoginPlatformSuccess 1001@PKPK@player@PKPK@http://127.0.0.1/a.png@PKPK@1@PKPK@token");
        // "Application" as the target sends the message to every behaviour.
        Engine.TypeLine("Application OnApplicationPause true");
        // One frame handles both typed lines.
        Engine.Step();
        Assert.Contains("LuaNativePlatform.PlatformLoginSuccess\t1001\tplayer\t1\thttp://127.0.0.1/a.png\ttoken", output.ToString());
        Assert.Contains("LuaNativePlatform.OnApplicationPause\ttrue", output.ToString());
    }

    [Fact]
    public void TheScreenSettingScalesTheUIRoot()
    {
        // UIScreen keeps its first scale for good; the next read takes this test's screen.
        typeof(UIScreen).GetField("mIsInitRelativeScreenScale", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        Program.Setup(BootTests.Assets, persistent, "LinuxPlayer", null, null, "1024x768");
        Assert.True(BootTests.RunUntil(output, "LoginPage.EnterPage"), output.ToString());
        // Clicks the anchor object through a typed line, so the login page prints the root's
        // scale.
        Engine.TypeLine("GUI/Camera/Anchor OnClick");
        Engine.Step();
        // 1024x768 at the base height 640 is 853.3 wide: 853.3 / 1136 = 0.751.
        Assert.Contains("LoginPage.OnClick\tAnchor (UnityEngine.GameObject)\t0.751", output.ToString());
    }
}
