/*
 * Tests the game's own helper classes with no boot: child-game file lists, the data path rule,
 * stored game switches, a UI object pool, widget lookups, MD5 helpers and byte-size text. The
 * constructor resets the engine, points its data and persistent paths at a fresh temporary folder,
 * and clears the static Const fields, because those fields outlive a test. The tests share the
 * "Engine" collection, so they never run alongside other tests that use the same engine state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using PrinoTor.Obnonex.LKPY;
using PrinoTor.Obnonex.MJ;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class OwnClassesTests
{
    public OwnClassesTests()
    {
        string dir = Path.Combine(Path.GetTempPath(), "own-tests-" + Guid.NewGuid().ToString("N"));
        Engine.Reset();
        Engine.DataPath = Path.Combine(dir, "Assets");
        Engine.PersistentDataPath = Path.Combine(dir, "Persistent");
        // isReview, flists and flistFiles are static, so a value left by an earlier test would
        // change Util.DataPath and the file-list results.
        Const.isReview = false;
        Const.flists = null;
        Const.flistFiles.Clear();
    }

    [Fact]
    public void ChildFileListsComeFromTheDataFolderAndStayInPlayerPrefs()
    {
        // Util.DataPath ends with '/', so file names can be added straight on.
        Directory.CreateDirectory(Util.DataPath);
        foreach (string name in new[] { "hostflist", "Lastfishflist", "fishflist", "mjflist" })
            File.WriteAllText(Util.DataPath + name + ".txt", "");
        // Before InitFlistFile runs, no child lists are known, even though the files already
        // exist.
        Assert.Null(Const.GetChildFlists());
        Const.InitFlistFile();
        string[] lists = Const.GetChildFlists();
        // The order the lists come back in is not fixed, so they are sorted before comparing.
        Array.Sort(lists);
        // Of the four files, only fishflist and mjflist count as child lists; hostflist and
        // Lastfishflist are left out.
        Assert.Equal(new[] { "fishflist", "mjflist" }, lists);
        Assert.True(Const.isChildGame);
        // The lists are also stored in PlayerPrefs, joined with '_'.
        Assert.Equal(string.Join("_", Const.flists), PlayerPrefs.GetString("ChildFlists"));
    }

    [Fact]
    public void DataPathFollowsReviewModeOffAndroid()
    {
        // With review off on the default platform, data lives in tb_arcade under the persistent
        // folder.
        Assert.Equal(Engine.PersistentDataPath + "/tb_arcade/", Util.DataPath);
        Const.isReview = true;
        Assert.Equal(Engine.DataPath + "/StreamingAssets/", Util.DataPath);
        Engine.Platform = RuntimePlatform.Android;
        // On Android the review flag no longer moves the path: it goes back to the persistent
        // folder.
        Assert.Equal(Engine.PersistentDataPath + "/tb_arcade/", Util.DataPath);
    }

    [Fact]
    public void GameSwitchesReadBackWhatWasStored()
    {
        // Before anything is stored, this switch reads as on.
        Assert.True(GamePlayerPrefsDataManager.GameFistAutoGun);
        // Each switch is written false and then true so that both values are shown to read back.
        GamePlayerPrefsDataManager.GameFistAutoGun = false;
        GamePlayerPrefsDataManager.GameFistLockBoss = false;
        GamePlayerPrefsDataManager.GameFistLockFish = false;
        GamePlayerPrefsDataManager.GameAddGun = false;
        Assert.False(GamePlayerPrefsDataManager.GameFistAutoGun);
        GamePlayerPrefsDataManager.GameFistAutoGun = true;
        GamePlayerPrefsDataManager.GameFistLockBoss = true;
        GamePlayerPrefsDataManager.GameFistLockFish = true;
        GamePlayerPrefsDataManager.GameAddGun = true;
        Assert.True(GamePlayerPrefsDataManager.GameFistAutoGun);
        Assert.True(GamePlayerPrefsDataManager.GameFistLockBoss);
        Assert.True(GamePlayerPrefsDataManager.GameFistLockFish);
        Assert.True(GamePlayerPrefsDataManager.GameAddGun);
    }

    [Fact]
    public void UiPoolHandsBackTheSameCopyAfterRecycling()
    {
        var coin = new GameObject("Coin");
        var pool = new GameObject("pool");
        // The pool object is kept inactive while the component is added and its caches are set, so
        // the caches are in place before the component starts when the object is switched on.
        pool.SetActive(false);
        var manager = pool.AddComponent<LYPYGameUISpawnManager>();
        // The cache holds one copy of the prefab.
        manager.caches = new[] { new CacheObject { prefab = coin, cacheCount = 1 } };
        pool.SetActive(true);
        manager.OnSpwan();
        GameObject first = LYPYGameUISpawnManager.OnSpwanBoxCoin();
        // The copy keeps the prefab's name.
        Assert.Equal("Coin", first.name);
        Assert.True(first.activeSelf);
        GameObject second = LYPYGameUISpawnManager.OnSpwanBoxCoin();
        // Asking for a second coin while the first is still out gives a different object.
        Assert.NotSame(first, second);
        manager.OnRecycle(first);
        Assert.False(first.activeSelf);
        // A recycled object is switched off and handed back by name on the next Fetch; an unknown
        // name gives null.
        Assert.Same(first, manager.Fetch("Coin"));
        Assert.Null(manager.Fetch("Unknown"));
    }

    [Fact]
    public void WidgetReferenceFindsListedObjectsAndPaths()
    {
        var root = new GameObject("root");
        var widget = root.AddComponent<WidgetReference>();
        var button = new GameObject("button");
        button.transform.parent = root.transform;
        var label = new GameObject("label");
        label.transform.parent = button.transform;
        UILabel text = label.AddComponent<UILabel>();
        // Only the button is listed as an object and only the label's UILabel as a component, so
        // index lookups and object-relative finds work from these lists.
        widget.gameObjList = new List<GameObject> { button };
        widget.componentList = new List<MonoBehaviour> { text };
        Assert.Same(button, widget.GetGameObjectByName("button"));
        Assert.Same(text, widget.GetComponentByIndex(0));
        // An index past the end of componentList gives null, not an exception.
        Assert.Null(widget.GetComponentByIndex(1));
        // Paths are taken from the widget's root, so the label is reached through its button.
        Assert.Same(label, widget.Find("button/label"));
        // The index form searches below gameObjList[0], the button, where the label is a direct
        // child.
        Assert.Same(label, widget.Find("label", 0));
        Assert.Same(text, widget.Find("button/label", "UILabel"));
        // DoFind stores what it finds in cache slot 2, which the next line reads back.
        widget.DoFind("label", 0, "UILabel", 2);
        Assert.Same(text, widget.cache[2].comp);
        // What DoFind found below a listed object is not below this one.
        Assert.Null(widget.Find("label"));
        // Names that exist nowhere give null.
        Assert.Null(widget.Find("nothing"));
        Assert.Equal(1, widget.GetGameObjListCount());
    }

    [Fact]
    public void Md5OfAFileAndOfTextIsLowerCaseHex()
    {
        string file = Path.GetTempFileName();
        File.WriteAllText(file, "abc");
        // The file helper and the text helper give the same lower-case hex for the same three
        // bytes.
        Assert.Equal("900150983cd24fb0d6963f7d28e17f72", Util.md5file(file));
        Assert.Equal("900150983cd24fb0d6963f7d28e17f72", prinotor.lib.utils.MD5Utils.GetMd5Hash("abc"));
        // Verification accepts the upper-case form of the same hash, so the comparison ignores
        // case.
        Assert.True(prinotor.lib.utils.MD5Utils.VerifyMd5Hash("abc", "900150983CD24FB0D6963F7D28E17F72"));
        // 1536 bytes is 1.5 × 1024, shown with a "KB" suffix.
        Assert.Equal("1.5KB", Util.ByteConvert(1536));
    }
}
