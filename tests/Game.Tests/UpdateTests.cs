/*
 * Runs end-to-end tests of the resource update at start-up. Each test copies the UpdateData tree
 * into a temporary cdn folder and starts the update service from the server assembly on a loopback
 * port. It then boots the player and steps frames until an expected log line appears. Console
 * output and errors go into one synchronized writer, which is how outcomes are observed, along
 * with files in the persistent data folder and the PlayerPrefs Version string. Publish writes a
 * new list version into the cdn folder, Boot resets the engine and Const statics as a new process
 * would, and Dispose undoes all of it.
 */
extern alias server;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Threading;
using UnityEngine;
using Xunit;
using UpdateService = server::UpdateService;

/// <summary>
/// The boot out of review mode: unpack, the version service, the download of changed files, and the
/// child-game install, against the update service stand-in on loopback.
/// </summary>
[Collection("Engine")]
public class UpdateTests : IDisposable
{
    /// <summary>
    /// UpdateData sits three folders above the test binaries, in the test project folder.
    /// </summary>
    static readonly string Data = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../UpdateData"));
    const string Page = "luaEn/pages/LoginPage.lua";
    readonly StringWriter output = new StringWriter();
    readonly TextWriter log;
    readonly TextWriter console = Console.Out, error = Console.Error;
    /// <summary>
    /// Each test instance gets its own temporary root holding the cdn and persistent folders, and
    /// Dispose deletes it.
    /// </summary>
    readonly string root = Path.Combine(Path.GetTempPath(), "update-tests-" + Guid.NewGuid().ToString("N"));
    readonly string cdn, persistent, data;
    /// <summary>
    /// The port is picked once per instance and reused, so the service URL passed to Setup stays
    /// valid after the service is restarted on it.
    /// </summary>
    readonly int port = FreePort();
    HttpListener service, master;

    public UpdateTests()
    {
        cdn = Path.Combine(root, "cdn");
        persistent = Path.Combine(root, "persistent");
        data = Path.Combine(persistent, "tb_arcade");
        foreach (string f in Directory.GetFiles(Data, "*", SearchOption.AllDirectories))
        {
            // Files keep their path relative to UpdateData, so list entries such as luaEn/...
            // resolve under the cdn folder.
            string to = Path.Combine(cdn, Path.GetRelativePath(Data, f));
            Directory.CreateDirectory(Path.GetDirectoryName(to));
            File.Copy(f, to);
        }
        // The published page is the packaged one with a changed line.
        Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(cdn, Page)));
        // Only the printed line differs, so a test tells the updated page from the packaged one by
        // the ", updated" suffix in the output.
        File.WriteAllText(Path.Combine(cdn, Page), File.ReadAllText(Path.Combine(BootTests.Assets, "StreamingAssets", Page))
            .Replace("print(\"LoginPage.EnterPage\")", "print(\"LoginPage.EnterPage, updated\")"));
        // One lock for the game, its errors and the service's threads.
        log = TextWriter.Synchronized(output);
        // Both streams are redirected, so errors appear in the same ordered text that Until
        // searches.
        Console.SetOut(log);
        Console.SetError(log);
    }

    public void Dispose()
    {
        // Closing the listeners frees the ports; the console is then restored, and the engine and
        // statics are reset, before the temporary tree is removed.
        service?.Close();
        master?.Close();
        Console.SetOut(console);
        Console.SetError(error);
        Engine.Reset();
        Fresh();
        Directory.Delete(root, true);
    }

    static int FreePort()
    {
        // Binding to port 0 lets the system choose an unused loopback port, which is read back and
        // released for the service to take.
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int p = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return p;
    }

    // The statics a new process starts with.
    static void Fresh()
    {
        Const.verDic.Clear();
        Const.flistFiles.Clear();
        Const.flists = null;
        Const.isChildGame = false;
        // isReview starts true; Boot leaves review mode by setting the Apple_review preference
        // after Setup.
        Const.isReview = true;
    }

    // A start of the Player out of review mode, the output cleared.
    void Boot(int masterPort = 0)
    {
        Engine.Reset();
        Fresh();
        // Clearing the captured output under the writer's lock means Count and Until only see
        // lines from this start.
        lock (log) output.GetStringBuilder().Clear();
        // Without a master port, the master host is the service itself, so a file fetched again
        // from the master comes from the same cdn folder.
        Program.Setup(BootTests.Assets, persistent, "LinuxPlayer", "http://127.0.0.1:" + port + "/service/sync/resversion?",
            "127.0.0.1:" + (masterPort == 0 ? port : masterPort));
        PlayerPrefs.SetInt("Apple_review", 0);
    }

    // Runs frames until the output shows the line, for at most 10 s of real time (downloads are real).
    bool Until(string line)
    {
        var clock = Stopwatch.StartNew();
        while (!Output.Contains(line) && clock.ElapsedMilliseconds < 10000)
        {
            // Each frame advances 0.2 s of game time so timers in the boot move on, and the short
            // sleep lets the download threads run.
            Engine.AddTime(0.2f);
            Engine.Step();
            Thread.Sleep(1);
        }
        // The final check returns false on timeout, and the tests then pass the whole output as
        // the assertion message.
        return Output.Contains(line);
    }

    string Output { get { lock (log) return output.ToString(); } }

    /// <summary>
    /// Splitting on the line gives one more piece than there are occurrences: output holding the
    /// line twice splits into three pieces, so Count returns 2.
    /// </summary>
    int Count(string line) { return Output.Split(line).Length - 1; }

    // Publishes version ver of a list in the cdn folder: the lines of the installed list (null: none),
    // those of the given files replaced by the files in the folder.
    void Publish(string name, int ver, string installed, params string[] files)
    {
        // The installed list's first line is its header and is skipped; entries whose path matches
        // a published file are dropped, so each path appears once, with its new hash.
        var kept = installed == null ? new string[0] : File.ReadLines(installed).Skip(1).Where(l => !files.Any(f => l.StartsWith(f + "|")));
        // Each changed entry is path|lowercase hex MD5|size in bytes, computed from the cdn copy
        // at publish time.
        var changed = files.Select(f => f + "|" + Convert.ToHexStringLower(MD5.HashData(File.ReadAllBytes(Path.Combine(cdn, f)))) + "|" + new FileInfo(Path.Combine(cdn, f)).Length);
        // The header holds the list version, the app version 1.2.0, and the download base URL on
        // the service.
        File.WriteAllLines(Path.Combine(cdn, name + ".txt"), new[] { ver + "|1.2.0|http://127.0.0.1:" + port + "/" }.Concat(kept).Concat(changed));
    }

    void PublishNewPage()
    {
        // Version 2 of the host list differs from the packaged one only in the changed page's
        // entry.
        Publish("hostflist", 2, Path.Combine(BootTests.Assets, "StreamingAssets/hostflist.txt"), Page);
    }

    [Fact]
    public void FirstRunUnpacksOnceAndWithNoUpdateGoesOnToTheFirstPage()
    {
        service = UpdateService.Start(port, cdn);
        Boot();
        // A first run with an unchanged list unpacks the packaged files, including game.lua, and
        // copies the packaged host list into the data folder.
        Assert.True(Until("LoginPage.EnterPage"), Output);
        Assert.Contains("Host not Update", Output);
        Assert.Contains("Unpack luaEn/game.lua ", Output);
        Assert.Equal(File.ReadAllText(Path.Combine(BootTests.Assets, "StreamingAssets/hostflist.txt")), File.ReadAllText(Path.Combine(data, "hostflist.txt")));
        // The data folder copy is edited, so the second start shows whether unpacked files are
        // read in place of the packaged ones.
        File.WriteAllText(Path.Combine(data, "luaEn/game.lua"), "print('game.lua from the data folder')");

        Boot();
        Assert.True(Until("LoginPage.EnterPage"), Output);
        // The second start unpacks nothing and runs the edited game.lua; with no update, no
        // Version is recorded.
        Assert.Equal(0, Count("Unpack "));
        Assert.Contains("game.lua from the data folder", Output);
        Assert.Equal("", PlayerPrefs.GetString("Version"));
    }

    [Fact]
    public void UpdateDownloadsOnlyTheChangedFileRecordsTheVersionAndRunsTheNewLua()
    {
        service = UpdateService.Start(port, cdn);
        PublishNewPage();
        Boot();
        Assert.True(Until("LoginPage.EnterPage, updated"), Output);
        // Only the page whose entry changed is downloaded, once, from the list's base URL.
        Assert.Equal(1, Count("downURL------->"));
        Assert.Contains("downURL------->http://127.0.0.1:" + port + "/" + Page, Output);
        Assert.Contains("CheckUpdate 100%", Output);
        Assert.DoesNotContain("Use Maeter", Output);
        Assert.Equal(File.ReadAllText(Path.Combine(cdn, "hostflist.txt")), File.ReadAllText(Path.Combine(data, "hostflist.txt")));
        // Version joins the app version from the list header with the host list version.
        Assert.Equal("1.2.0(2)", PlayerPrefs.GetString("Version"));

        Boot();
        Assert.True(Until("LoginPage.EnterPage, updated"), Output);
        Assert.Contains("Host not Update", Output);
        // The second start finds the saved list current and downloads nothing.
        Assert.Equal(0, Count("downURL"));
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void AFileWhoseMd5DoesNotMatchIsFetchedFromTheMasterHost(bool masterHasIt)
    {
        service = UpdateService.Start(port, cdn);
        PublishNewPage();
        string good = Path.Combine(root, "master");
        Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(good, Page)));
        File.Copy(Path.Combine(cdn, Page), Path.Combine(good, Page));
        // The cdn copy is damaged after publishing, so its MD5 no longer matches the list, while
        // the master folder holds the good copy.
        File.AppendAllText(Path.Combine(cdn, Page), "-- damaged");
        int masterPort = masterHasIt ? FreePort() : port;
        if (masterHasIt) master = UpdateService.Start(masterPort, good);
        Boot(masterPort);
        if (masterHasIt)
        {
            Assert.True(Until("LoginPage.EnterPage, updated"), Output);
            Assert.Equal("1.2.0(2)", PlayerPrefs.GetString("Version"));
        }
        else
        {
            // With no good copy the load fails and progress stays at 0%; the data folder keeps the
            // version 1 list, and no Version is recorded.
            Assert.True(Until("hostflist_Loader Fail"), Output);
            Assert.True(Until("UpdateResource 1.22KB/1.22KB 0%"), Output);
            Assert.StartsWith("1|", File.ReadAllText(Path.Combine(data, "hostflist.txt")));
            Assert.Equal("", PlayerPrefs.GetString("Version"));
        }
    }

    [Fact]
    public void AnUnreachableServiceShowsTheNetworkTip()
    {
        // No service is started, so the version request fails and the network tip is expected in
        // the output; the page stack never runs.
        Boot();
        Assert.True(Until("网络异常,请检查网络后在重试!"), Output);
        Assert.DoesNotContain("GamePageStackManager.Run", Output);
    }

    [Fact]
    public void ChildInstallReportsToLuaAndTheNextStartChecksTheChildList()
    {
        service = UpdateService.Start(port, cdn);
        Publish("fishflist", 1, null, "luaEn/fish/FishGame.lua");
        Boot();
        Assert.True(Until("LoginPage.EnterPage"), Output);
        // With the service closed the install fails with code 0; the service is then restarted for
        // a retry in the same run.
        service.Close();
        ioo.gameManager.uluaMgr.CallLuaFunction("ChildGame.Install", "fishflist");
        Assert.True(Until("Install_Fail\t0"), Output);

        service = UpdateService.Start(port, cdn);
        ioo.gameManager.uluaMgr.CallLuaFunction("ChildGame.Install", "fishflist");
        Assert.True(Until("Install_Success"), Output);
        // A successful install reports its size and progress 1, copies the file into the data
        // folder, and records the child list in ChildFlists.
        Assert.Contains("Install_Start\t90B", Output);
        Assert.Contains("Install_Progress\t1", Output);
        Assert.True(File.Exists(Path.Combine(data, "luaEn/fish/FishGame.lua")));
        Assert.Equal("fishflist", PlayerPrefs.GetString("ChildFlists"));
        // With host list 1 and child list 1, Version becomes 1.2.0(1.1).
        Assert.Equal("1.2.0(1.1)", PlayerPrefs.GetString("Version"));

        Boot();
        Assert.True(Until("LoginPage.EnterPage"), Output);
        // At the next start the recorded child list is checked alongside the host list.
        Assert.Contains("fishflist not Need Update", Output);
    }

    // A retry in one run (Lua's ResourceUpdateUtil.UpdateResource) after the host list was found new
    // and a child list's check then failed.
    [Fact]
    public void ARetryAfterAFailedChildCheckCompletesTheUpdate()
    {
        service = UpdateService.Start(port, cdn);
        PublishNewPage();
        // A child list file that is not a list makes its check fail after the host list was found
        // new.
        File.WriteAllText(Path.Combine(cdn, "fishflist.txt"), "not a list");
        Boot();
        // The preference is set after Boot but before any frame runs, so the first check already
        // includes the child list.
        PlayerPrefs.SetString("ChildFlists", "fishflist");
        Assert.True(Until("CheckUpdate Error"), Output);
        // Deleting the bad list before the retry lets the retry in the same run finish the host
        // update.
        File.Delete(Path.Combine(cdn, "fishflist.txt"));
        ioo.gameManager.uluaMgr.CallLuaFunction("ResourceUpdateUtil.UpdateResource");
        Assert.True(Until("LoginPage.EnterPage, updated"), Output);
        Assert.Equal("1.2.0(2)", PlayerPrefs.GetString("Version"));
    }

    // The service goes away after answering and before the new list is fetched; a retry in the same
    // run completes once it is back.
    [Fact]
    public void ARetryAfterTheNewListFailedToDownloadCompletesTheUpdate()
    {
        service = UpdateService.Start(port, cdn);
        PublishNewPage();
        Boot();
        Assert.True(Until("Host Need Update"), Output);
        // Closing the service between the version answer and the list download makes the fetch
        // fail, including through the master, which is the same port.
        service.Close();
        Assert.True(Until("Use Master Error"), Output);
        service = UpdateService.Start(port, cdn);
        ioo.gameManager.uluaMgr.CallLuaFunction("ResourceUpdateUtil.UpdateResource");
        Assert.True(Until("LoginPage.EnterPage, updated"), Output);
        Assert.Equal("1.2.0(2)", PlayerPrefs.GetString("Version"));
    }

    [Fact]
    public void AFailedChildInstallRetriedInOneRunSucceeds()
    {
        service = UpdateService.Start(port, cdn);
        const string fish = "luaEn/fish/FishGame.lua";
        Publish("fishflist", 1, null, fish);
        // Moving the file out of the cdn folder makes its listed download fail with code 2; moving
        // it back lets the retry succeed.
        File.Move(Path.Combine(cdn, fish), Path.Combine(root, "FishGame.lua"));
        Boot();
        Assert.True(Until("LoginPage.EnterPage"), Output);
        ioo.gameManager.uluaMgr.CallLuaFunction("ChildGame.Install", "fishflist");
        Assert.True(Until("Install_Fail\t2"), Output);

        File.Move(Path.Combine(root, "FishGame.lua"), Path.Combine(cdn, fish));
        ioo.gameManager.uluaMgr.CallLuaFunction("ChildGame.Install", "fishflist");
        Assert.True(Until("Install_Success"), Output);
        Assert.True(File.Exists(Path.Combine(data, fish)));
        Assert.Equal("1.2.0(1.1)", PlayerPrefs.GetString("Version"));
    }

    // The host list's new version was downloaded by an earlier start whose downloads failed; the
    // child list's is not yet: each list's files are fetched once, and only when both lists are in.
    [Fact]
    public void AHostListAlreadyDownloadedAndAChildListEachLoadOnce()
    {
        service = UpdateService.Start(port, cdn);
        const string fish = "luaEn/fish/FishGame.lua";
        Publish("fishflist", 1, null, fish);
        Boot();
        Assert.True(Until("LoginPage.EnterPage"), Output);
        ioo.gameManager.uluaMgr.CallLuaFunction("ChildGame.Install", "fishflist");
        Assert.True(Until("Install_Success"), Output);

        // The child file changes, and version 2 of the child list is published from the installed
        // one, alongside version 2 of the host list.
        File.AppendAllText(Path.Combine(cdn, fish), "-- 2");
        Publish("fishflist", 2, Path.Combine(data, "fishflist.txt"), fish);
        PublishNewPage();
        // Copying the new host list in as Lasthostflist.txt leaves what an earlier start would
        // leave after downloading the list but not its files.
        File.Copy(Path.Combine(cdn, "hostflist.txt"), Path.Combine(data, "Lasthostflist.txt"));
        Boot();
        Assert.True(Until("LoginPage.EnterPage, updated"), Output);
        // Each list's loader reports success once, and the child file in the data folder matches
        // the changed cdn copy.
        Assert.Equal(1, Count("hostflist_Loader Success"));
        Assert.Equal(1, Count("fishflist_Loader Success"));
        Assert.Equal(File.ReadAllText(Path.Combine(cdn, fish)), File.ReadAllText(Path.Combine(data, fish)));
        // Version 1.2.0(2.2) joins host list version 2 and child list version 2.
        Assert.Equal("1.2.0(2.2)", PlayerPrefs.GetString("Version"));
    }

    // iOS is followed through the code: the platform changes once the start-up objects exist, since
    // the iOS native library is not here. A changed file already unpacked, and a new file.
    [Theory]
    [InlineData(Page)]
    [InlineData("luaEn/pages/NewPage.lua")]
    public void AnUpdateOnIPhoneChecksTheFilesAndCompletes(string file)
    {
        service = UpdateService.Start(port, cdn);
        // The new file is written to the cdn before publishing, so its hash and size can be
        // computed.
        if (file != Page) File.WriteAllText(Path.Combine(cdn, file), "print('NewPage')");
        Publish("hostflist", 2, Path.Combine(BootTests.Assets, "StreamingAssets/hostflist.txt"), file);
        Boot();
        Engine.Platform = RuntimePlatform.IPhonePlayer;
        Assert.True(Until("hostflist_Loader Success"), Output);
        // For both a file already unpacked and a new one, the data folder copy matches the cdn
        // after the update.
        Assert.Equal(File.ReadAllText(Path.Combine(cdn, file)), File.ReadAllText(Path.Combine(data, file)));
        Assert.Equal("1.2.0(2)", PlayerPrefs.GetString("Version"));
    }
}
