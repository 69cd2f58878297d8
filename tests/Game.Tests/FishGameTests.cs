/*
 * Boots the game into its first page through Program.Setup, has Lua send the page stack to the
 * packaged fish page, and then checks the fish game's pools, target hits, coin and prize flights
 * and coin stacks. The constructor runs before every test on a freshly reset engine and a new temp
 * folder, so no test sees another's objects or saved data. Each test runs Lua chunks through the
 * same entry the scripts use, steps the engine, and reads results in two ways: from objects found
 * under Surface_Fish, and from lines the game's Lua prints to the captured console. Frames moves
 * time in 0.2 s steps, so every timing below counts frames of that length.
 */
using System;
using System.IO;
using System.Linq;
using LuaInterface;
using PrinoTor.Obnonex.LKPY;
using UnityEngine;
using Xunit;

/// <summary>
/// The fish game's parts on the packaged fish page, entered from the first page and driven by Lua
/// through the wraps as the game's scripts drive them.
/// </summary>
[Collection("Engine")]
public class FishGameTests : IDisposable
{
    /// <summary>
    /// Captured console text; the boot waits and most asserts read the lines the game's Lua prints
    /// into it.
    /// </summary>
    readonly StringWriter output = new StringWriter();
    /// <summary>
    /// Kept so Dispose can put the real console back after the test.
    /// </summary>
    readonly TextWriter console = Console.Out;

    public FishGameTests()
    {
        // Reset comes first so that objects, time or singletons left by an earlier test in the
        // Engine collection cannot leak into this one.
        Engine.Reset();
        // Output is redirected before Setup so the boot's own printed markers land here, where
        // RunUntil looks for them.
        Console.SetOut(output);
        // A new folder per instance, so persistent data written by other runs is never read.
        Program.Setup(BootTests.Assets, Path.Combine(Path.GetTempPath(), "fish-tests-" + Guid.NewGuid().ToString("N")), "LinuxPlayer", null, null);
        // Waits for the login page to enter; on failure the whole captured log becomes the assert
        // message.
        Assert.True(BootTests.RunUntil(output, "LoginPage.EnterPage"), output.ToString());
        Lua("GamePageStackManager.Instance:GoToPage('LKPY', 'FishPage', false, 2)");
        // Up to 50 frames to enter the fish page; the two frames after it let the page's entry
        // settle before a test starts.
        Assert.True(BootTests.RunUntil(output, "FishPage.EnterPage", 50), output.ToString());
        Frames(2);
    }

    public void Dispose() { Console.SetOut(console); }

    /// <summary>
    /// Prepended to every chunk, so chunks can use K, S and GO; the trailing space keeps it apart
    /// from the chunk's first token.
    /// </summary>
    const string Prelude = "local K, S = PrinoTor.Obnonex.LKPY, PrinoTor.Obnonex.MJ.SpawnManager local GO = UnityEngine.GameObject ";

    /// <summary>
    /// Lua's load returns either the compiled chunk or nil plus a message, so f[0] is null on a
    /// syntax error and that message is thrown; otherwise the chunk is called with no arguments and
    /// its return values come back as an array.
    /// </summary>
    static object[] Lua(string code)
    {
        object[] f = ioo.gameManager.uluaMgr.CallLuaFunction("load", Prelude + code);
        return ((LuaFunction)f[0] ?? throw new Exception((string)f[1])).Call();
    }

    /// <summary>
    /// Each frame adds 0.2 s before stepping, so Frames(5) advances game time by 1 s.
    /// </summary>
    static void Frames(int n) { for (int i = 0; i < n; i++) { Engine.AddTime(0.2f); Engine.Step(); } }

    /// <summary>
    /// Paths are relative to the Surface_Fish root object that the fish page builds.
    /// </summary>
    static T Find<T>(string path) { return GameObject.Find("Surface_Fish/" + path).GetComponent<T>(); }

    /// <summary>
    /// Re-read on each use, so it always holds everything printed so far.
    /// </summary>
    string Log { get { return output.ToString(); } }

    [Fact]
    public void EachPoolHandsBackTheObjectItWasGiven()
    {
        // Twelve pools, each given as a spawn function and its recycle function; for each pool the
        // chunk spawns one object, recycles it and spawns again, recording true only when the
        // second spawn is non-nil and is the very object given back.
        object[] r = Lua(@"local ui, fx = GO.Find('Surface_Fish/UISpawnManager'):GetComponent('UISpawnManager'), SpawnEffectManager.Instance
            local G, U = K.LYPYGameSpawnManager, K.LYPYGameUISpawnManager
            local function back(g) G.Instance:OnRecycle(g) end
            local function uback(g) U.Instance:OnRecycle(g) end
            local pools = {
              { function() return K.TargetSpawnManager.OnSpwan('Target') end, function(g) K.TargetSpawnManager.Instance:OnRecycle(g) end },
              { G.OnSpwanCoin, back }, { G.OnSpwanPresent, back }, { function() return G.OnSpawnEffectByName('BulletContainer') end, back },
              { function() return U.OnSpwan('Crit') end, uback }, { U.OnSpwanScore, uback }, { U.OnSpwanCoinZhu, uback },
              { U.OnSpwanZhuanQuan, uback }, { U.OnSpwanCril, uback }, { U.OnSpwanBoxCoin, uback },
              { function() return ui:OnSpwanUI('TargetScore') end, function(g) ui:OnRecycleUI(g) end },
              { function() return fx:OnSpawnEffectByName('BulletContainer') end, function(g) fx:OnRecycleEffect(g) end } }
            local names = {}
            for _, p in ipairs(pools) do
              local a = p[1]() p[2](a) local b = p[1]()
              names[#names + 1] = tostring(a ~= nil and a == b)
            end
            S.OnSpwan(K.TargetSpawnManager.Instance)
            return table.concat(names, ' ')");
        // All twelve pools must hand back the object they were given.
        Assert.Equal(string.Join(" ", Enumerable.Repeat("true", 12)), r[0]);
        Transform targets = TargetSpawnManager.Instance.transform;
        Assert.Equal(3, targets.childCount);
        // Sorting the active flags puts false first, so the expected array means two of the target
        // manager's three children are inactive and one is active.
        Assert.Equal(new[] { false, false, true }, targets.Cast<Transform>().Select(t => t.gameObject.activeSelf).OrderBy(a => a));
        Frames(2);
        // Two more frames must log no error from the objects that were recycled and spawned again.
        Assert.DoesNotContain("Error", Log);
    }

    [Fact]
    public void ATargetOnAPathIsHitWhereItsColliderIsProjectedOntoTheBulletPlane()
    {
        // The target is made with ID 7 and kind 3, which the later hit line prints, and is sent
        // along a three-point local path over 2 s; the gun is turned to 30 degrees and fired; the
        // container is kept in the Lua global target for the second chunk.
        object[] r = Lua(@"local tc = K.TargetSpawnManager.OnSpwan('Target'):GetComponent('TargetContainer')
            tc:Init3DModeTarget(7, 3, 0, 2)
            tc:ChangeAnimationSpeed('swim', 2)
            DG.Tweening.ShortcutExtensions.DOLocalPath(tc.transform, { {x = -28, y = -20, z = 0}, {x = 0, y = -20, z = 14}, {x = 28, y = -20, z = 0} }, 2)
            local gun = GO.Find('Surface_Fish/Gun')
            gun:GetComponent('GunControl'):QuaternionR(30, 1)
            gun:GetComponent('GunFire'):OnFire()
            target = tc
            return tc, MaterialResource.Instance:GetMaterialBullet(0, 2)");
        Assert.Equal("Bullet_1", ((Material)r[1]).name);
        // QuaternionR turns the second entry of gunList; the angle is compared to three decimal
        // places.
        Assert.Equal(30, Find<GunControl>("Gun").gunList[1].localEulerAngles.z, 3);
        var target = TargetSpawnManager.Instance.GetComponentInChildren<TargetContainer>();
        Assert.Equal(2, target.ani["swim"].speed);
        // Five frames are 1 s, halfway along the 2 s path near the middle point where z is 14, so
        // z must already be past 5.
        Frames(5);
        Assert.True(target.transform.position.z > 5, target.transform.position.ToString());
        // Ten more frames, 2 s, take the tween past its end, so the target rests exactly on the
        // last point.
        Frames(10);
        Assert.Equal(new Vector3(28, -20, 0), target.transform.position);
        Vector3 c = target.bulletCollider.transform.position;
        // The target stands at (28, -20, 0) but its bullet collider sits at (20, 0, 0), within
        // 0.01; the collider's position is what a net must reach.
        Assert.True(Vector3.Distance(new Vector3(20, 0, 0), c) < 0.01f, c.ToString());
        // A net placed where the target's collider stands catches it at the next fixed step.
        Lua(@"local bullet = K.LYPYGameSpawnManager.Instance:Fetch('BulletContainer')
            bullet:GetComponent('ColliderTriggerEventLuaCallBack').TriggerEnterCallback = function(b, other, on)
              local t = other.gameObject:GetComponent('CollideTarget').targetContainer
              print('hit ' .. t.targetID .. ' kind ' .. t.targetKind)
            end
            iTween.MoveTo(bullet, iTween.Hash('position', target.bulletCollider:GetComponent('Transform'), 'time', 0))");
        // The hit is reported through the bullet's trigger callback, which only runs once the
        // following frames have stepped.
        Frames(2);
        Assert.Contains("hit 7 kind 3", Log);
    }

    [Fact]
    public void FlyingCoinsReachThePlayingCallsWithChairScoreAndGun()
    {
        // fly spawns a coin, gives it score, gun and chair (the chest form uses
        // InitChestCoinData), and sends it to (0, 0, -30) with 0 as the last argument; the
        // expected report lines list chair, score and gun in that order.
        Lua(@"local function fly(chair, score, gun, chest)
              local coin = K.LYPYGameSpawnManager.OnSpwanCoin():GetComponent('NewCoinController')
              if chest then coin:InitChestCoinData(score, gun, chair) else coin:InitNewCoinControllerData(score, gun, chair, true) end
              coin:MoveToCoinEndPosition({x = 0, y = 0, z = -30}, 0)
            end
            fly(0, 40, 5) fly(2, 300, 10) fly(2, 80, 5, true)");
        // Twelve frames are 2.4 s of game time.
        Frames(12);
        foreach (string line in new[] { "Playing_ShowCatchTargetCoinZhu 0 40 5", "Playing_ShowCatchTargetCoinZhu 2 300 10", "Playing_ShowCatchChestCoin 2 80 5" })
            Assert.Single(Log.Split('\n'), l => l.Trim() == line);
        // Inactive children are included, so every coin spawned must have gone back inactive.
        Assert.All(LYPYGameSpawnManager.Instance.GetComponentsInChildren<NewCoinController>(true), c => Assert.False(c.gameObject.activeSelf));
    }

    [Fact]
    public void APrizeFliesOnePiecePerTwoGunsUpToFourAndReachesThePlayingCall()
    {
        // Two prizes of 40 from the same screen point, for chairs 0 and 2, with guns 5 and 10.
        Lua(@"local tc = K.TargetSpawnManager.OnSpwan('Target'):GetComponent('TargetContainer')
            tc:OnShowPresent(40, {x = 568, y = 320, z = 0}, 0, 5)
            tc:OnShowPresent(40, {x = 568, y = 320, z = 0}, 2, 10)");
        // Written as 4 + 3: the prize with gun 10 is held to four pieces and the one with gun 5
        // gets three, seven live pieces in all.
        Assert.Equal(4 + 3, LYPYGameSpawnManager.Instance.GetComponentsInChildren<PresentController>().Length);
        Frames(20);
        Assert.Single(Log.Split('\n'), l => l.Trim() == "Playing_ShowCatchPresent 0 40 5");
        Assert.Single(Log.Split('\n'), l => l.Trim() == "Playing_ShowCatchPresent 2 40 10");
        // Only active pieces are counted here, so every piece must have been put away after
        // reporting.
        Assert.Empty(LYPYGameSpawnManager.Instance.GetComponentsInChildren<PresentController>());
    }

    /// <summary>
    /// Counts descendants named MainGameCoinZhu, inactive ones included, so a stack's height is
    /// read from its pieces.
    /// </summary>
    static int Pieces(Component g) { return g.GetComponentsInChildren<Transform>(true).Count(t => t.name == "MainGameCoinZhu"); }

    [Fact]
    public void ACoinStackGrowsGoesToTheTankAndClearCoinZhuPutsStacksAway()
    {
        // OnStart runs on each group before ShowCoinZhu; both seats are shown 300 at gun 10.
        Lua(@"for _, seat in ipairs({0, 2}) do
              local g = GO.Find('Surface_Fish/CoinZhuGroup' .. seat):GetComponent('CoinZhuGroup')
              g:OnStart() g:ShowCoinZhu(300, 10)
            end");
        CoinZhuGroup g0 = Find<CoinZhuGroup>("CoinZhuGroup0"), g2 = Find<CoinZhuGroup>("CoinZhuGroup2");
        Frames(4);
        // After four frames, 0.8 s, the stack on seat 2 is still growing: more than one piece but
        // short of its full height.
        Assert.InRange(Pieces(g2), 2, 29);
        // Seat 0 is cleared mid-growth: its pieces go, all three stacks return to its unused list,
        // none displaying, and it never reports.
        Lua("GO.Find('Surface_Fish/CoinZhuGroup0'):GetComponent('CoinZhuGroup'):ClearCoinZhu()");
        Assert.Equal(0, Pieces(g0));
        Assert.Equal(3, g0.coinZhuUnUseList.Count);
        Assert.All(g0.coinZhuUnUseList, z => Assert.False(z.IsDispaly));
        Frames(30);
        // 300 at gun 10 ends as thirty pieces, one piece per gun's worth of score.
        Assert.Equal(30, Pieces(g2));
        Assert.Equal("300", g2.GetComponentInChildren<UILabel>().text);
        Assert.True(BootTests.RunUntil(output, "Playing_FixCatchTargetScore 2 300", 20), Log);
        Frames(3);
        // Once its score is reported, the stack is taken down and returned to the group's unused
        // list.
        Assert.Equal(0, Pieces(g2));
        Assert.Equal(3, g2.coinZhuUnUseList.Count);
        Assert.DoesNotContain("Playing_FixCatchTargetScore 0", Log);
    }

    /// <summary>
    /// The score field of every report line for one seat, in log order; for
    /// "Playing_FixCatchTargetScore 2 300" it yields "300".
    /// </summary>
    string[] Fixed(int seat) { return Log.Split('\n').Where(l => l.StartsWith("Playing_FixCatchTargetScore " + seat)).Select(l => l.Trim().Split(' ')[2]).ToArray(); }

    [Fact]
    public void AStackHoldsFiftyGunsOfItsSeatAndTheRestFollowsInTheNext()
    {
        CoinZhuGroup g0 = Find<CoinZhuGroup>("CoinZhuGroup0"), g1 = Find<CoinZhuGroup>("CoinZhuGroup1");
        g0.OnStart();
        g1.OnStart();
        // 700 at gun 10 is seventy pieces, so it is split into 50 and 20, reported as 500 and 200;
        // 300 at gun 5 is sixty pieces, reported as 250 and 50.
        g0.ShowCoinZhu(700, 10);
        g1.ShowCoinZhu(300, 5);
        int most = 0;
        // Eighty frames are 16 s; the tallest stack seen on seat 0 at any frame is kept.
        for (int i = 0; i < 80; i++)
        {
            Frames(1);
            most = Math.Max(most, g0.GetComponentsInChildren<CoinZhu>(true).Max(Pieces));
        }
        // The scores are sorted as strings, so "200" comes before "500" and "250" before "50".
        Assert.Equal(new[] { "200", "500" }, Fixed(0).OrderBy(x => x));
        Assert.Equal(new[] { "250", "50" }, Fixed(1).OrderBy(x => x));
        // No stack on seat 0 ever grows past fifty pieces, and at least one reaches exactly fifty.
        Assert.Equal(50, most);
    }

    [Fact]
    public void WithThreeStacksBusyScoreWaitsAndTheFirstFreedStackShowsIt()
    {
        CoinZhuGroup g = Find<CoinZhuGroup>("CoinZhuGroup3");
        g.OnStart();
        // The first three scores take all three stacks, leaving the unused list empty; 150 and 60
        // have to wait.
        foreach (ulong score in new ulong[] { 100, 100, 100, 150, 60 }) g.ShowCoinZhu(score, 10);
        Assert.Empty(g.coinZhuUnUseList);
        // The two waiting scores arrive together as one report of 210 on the first stack freed,
        // after the three 100s.
        Assert.True(BootTests.RunUntil(output, "Playing_FixCatchTargetScore 3 210", 80), Log);
        Frames(3);
        Assert.Equal(new[] { "100", "100", "100", "210" }, Fixed(3));
        // Once the 210 has reported, all three stacks are back in the unused list.
        Assert.Equal(3, g.coinZhuUnUseList.Count);
    }

    [Fact]
    public void AStackClearedOnItsWayAndShownAgainWaitsAtItsSlotBeforeItReports()
    {
        CoinZhuGroup g = Find<CoinZhuGroup>("CoinZhuGroup1");
        g.OnStart();
        // Watched through its number label, which shows once its stack has been built.
        CoinZhu first = g.coinZhuUnUseList[0];
        for (int i = 0; i < 3; i++) g.ShowCoinZhu(30, 10);
        // Up to twenty frames, until first's number label is showing.
        for (int i = 0; i < 20 && !first.coinMunberLabel.IsDispaly; i++) Frames(1);
        // The first stack is built and waits 0.6 s at its slot; the group is cleared and shown again at once.
        Lua("local g = GO.Find('Surface_Fish/CoinZhuGroup1'):GetComponent('CoinZhuGroup') g:ClearCoinZhu() g:ShowCoinZhu(20, 10)");
        // Stays -1 until first's label is seen showing again after the group was cleared and shown
        // again.
        float shown = -1;
        // Stops once the report of 20 appears, or after twenty frames.
        for (int i = 0; i < 20 && !Log.Contains("Playing_FixCatchTargetScore 1 20"); i++)
        {
            Frames(1);
            if (shown < 0 && first.coinMunberLabel.IsDispaly) shown = Time.time;
        }
        // The label was showing for more than half a second before the report, so the stack waited
        // at its slot first.
        Assert.True(shown > 0 && Time.time - shown > 0.5f, shown + " " + Time.time);
        Frames(5);
        // Only the 20 is reported; none of the cleared 30s ever report.
        Assert.Equal(new[] { "20" }, Fixed(1));
        // After clearing and showing again, the unused list holds three different stacks, with
        // none of them listed twice.
        Assert.Equal(3, g.coinZhuUnUseList.Distinct().Count());
    }

    [Fact]
    public void DestroyingASecondSpawnManagerLeavesTheFirstRegistered()
    {
        // A second instance of each of the three spawn managers, destroyed one frame after it was
        // added; the Lua spawns afterwards must still reach the fish page's first instances.
        GameObject extra = new GameObject("ExtraSpawnManagers");
        extra.AddComponent<TargetSpawnManager>();
        extra.AddComponent<LYPYGameSpawnManager>();
        extra.AddComponent<LYPYGameUISpawnManager>();
        Frames(1);
        UnityEngine.Object.Destroy(extra);
        Frames(1);
        object[] r = Lua("return K.TargetSpawnManager.OnSpwan('Target'), K.LYPYGameSpawnManager.OnSpwanCoin(), K.LYPYGameUISpawnManager.OnSpwanScore()");
        Assert.NotNull(r[0]);
        Assert.NotNull(r[1]);
        Assert.NotNull(r[2]);
    }
}
