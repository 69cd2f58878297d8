/*
 * Tests the page stack on the packaged content. Each test boots the player until the login page
 * enters and then drives the stack from Lua, as the game's scripts do. Lua test pages are defined
 * inline: each one lists its bundle dependencies and panels, and its EnterPage prints a line. Run
 * advances game time in 0.2 s frames until a printed line appears; Count, Before and Page read the
 * captured output and the page objects to check load order, page states, bundles, textures and
 * panels. The last number passed to GoToPage sets when the previous page is unloaded, and several
 * tests compare the values 1 and 2.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using LuaInterface;
using UnityEngine;
using Xunit;

/// <summary>
/// The page stack on the packaged content: booted through the Player to the first page, then
/// driven by Lua calls as the game's scripts make them.
/// </summary>
[Collection("Engine")]
public class PageTests : IDisposable
{
    readonly StringWriter output = new StringWriter();
    /// <summary>
    /// Standard error goes into the same buffer as standard output, so loading errors can be
    /// asserted on as well.
    /// </summary>
    readonly TextWriter console = Console.Out, error = Console.Error;

    // Test pages: TwinPage needs only bundles HallPage holds; MissingPage's bundle is not there.
    const string TestPages = @"local function dep(name, type) local a = System.Collections.ArrayList.New()
          a:Add(name) a:Add(name) a:Add('Hall') a:Add(type) a:Add('bundle/hall/' .. name) return a end
        local function page(panel, ...) local deps = { ... } return { GetAssetDependencies = function() return table.unpack(deps) end,
          OnLoadPagePanelAssetBundleList = function() return panel end, OnLoadPagePanel = function() return panel end } end
        TwinPage = page('Surface_Hall', dep('Atlas_Hall', 'Atlas'), dep('Surface_Hall', 'bundle'))
        TwinPage.EnterPage = function() print('TwinPage.EnterPage') end
        MissingPage = page('Surface_Missing', dep('Surface_Missing', 'bundle'))";

    public PageTests()
    {
        Engine.Reset();
        Console.SetOut(output);
        Console.SetError(output);
        Program.Setup(BootTests.Assets, Path.Combine(Path.GetTempPath(), "page-tests-" + Guid.NewGuid().ToString("N")), "LinuxPlayer", null, null);
        // Every test starts with the login page entered once, so tests that come back to it wait
        // for a count of 2.
        Assert.True(BootTests.RunUntil(output, "LoginPage.EnterPage"), output.ToString());
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Console.SetError(error);
    }

    static void Lua(string code) { ((LuaFunction)ioo.gameManager.uluaMgr.CallLuaFunction("load", code)[0]).Call(); }

    /// <summary>Runs frames until the output shows the line n times, then a few more.</summary>
    void Run(string line, int n = 1)
    {
        // more drops by one only on frames after the line has reached n. For example, if the line
        // first shows on the fourth frame, that frame and the next four use up the five, and eight
        // frames run in all. The limit is 40 frames, or 8 s of game time.
        for (int i = 0, more = 5; i < 40 && more > 0; i++, more -= Count(line) < n ? 0 : 1) { Engine.AddTime(0.2f); Engine.Step(); }
        Assert.True(Count(line) >= n, output.ToString());
    }

    /// <summary>
    /// Regex.Escape makes this a count of the literal text, even when it holds dots or brackets.
    /// </summary>
    int Count(string line) { return Regex.Matches(output.ToString(), Regex.Escape(line)).Count; }

    /// <summary>
    /// False when first is missing; a missing then gives index -1, which also makes the check
    /// false.
    /// </summary>
    bool Before(string first, string then) { string log = output.ToString(); return log.IndexOf(first) >= 0 && log.IndexOf(first) < log.IndexOf(then); }

    /// <summary>
    /// Pages sit as children under their group's root, found by group and page name.
    /// </summary>
    static GamePage Page(string belong, string name) { return GamePageStackManager.Instance.FindChildInRoot(belong, name).GetComponent<GamePage>(); }

    // More test pages of shipped bundles: SharePage's two panels take one texture file; AtlasPage's
    // atlases lack their prefab (Atlas_Other) and their file (Atlas_Missing); SplashPage takes the
    // splash page's panel bundle.
    const string SharePage = @"local function dep2(name, belong, type, path) local a = System.Collections.ArrayList.New()
          a:Add(name) a:Add(name) a:Add(belong) a:Add(type) a:Add(path) return a end
        SharePage = { GetAssetDependencies = function() return dep2('Surface_Login', 'Host', 'bundle', 'bundle/host/Surface_Login'),
            dep2('Surface_Hall', 'Hall', 'bundle', 'bundle/hall/Surface_Hall') end,
          OnLoadPagePanelAssetBundleList = function() return 'Surface_Login', 'Surface_Hall' end,
          OnLoadPagePanel = function() return 'Surface_Login', 'Surface_Hall' end,
          GetUITextureConfig = function() return '{""Surface_Login"": [{""path"": ""Background"", ""textureName"": ""hall/Texture_HallBack.png""}], ' ..
            '""Surface_Hall"": [{""path"": ""Background"", ""textureName"": ""hall/Texture_HallBack.png""}]}' end,
          EnterPage = function(page) SharePage.page = page print('SharePage.EnterPage') end }
        AtlasPage = { GetAssetDependencies = function() return dep2('Atlas_Other', 'Hall', 'Atlas', 'bundle/hall/Atlas_Hall'),
            dep2('Atlas_Missing', 'Hall', 'Atlas', 'bundle/hall/Atlas_Missing'), dep2('Surface_Hall', 'Hall', 'bundle', 'bundle/hall/Surface_Hall') end,
          OnLoadPagePanelAssetBundleList = function() return 'Surface_Hall' end, OnLoadPagePanel = function() return 'Surface_Hall' end,
          EnterPage = function() print('AtlasPage.EnterPage') end }
        SplashPage = { GetAssetDependencies = function() return dep2('Surface_MainLoadHost', 'Host', 'bundle', 'bundle/host/Surface_MainLoadHost') end,
          OnLoadPagePanelAssetBundleList = function() return 'Surface_MainLoadHost' end, OnLoadPagePanel = function() return 'Surface_MainLoadHost' end,
          EnterPage = function() print('SplashPage.EnterPage') end }";

    static UITexture Background(GamePage page, string panel) { return page.FindPanelObj(panel).transform.Find("Background").GetComponent<UITexture>(); }

    [Fact]
    public void PanelsSharingATextureEnterKeepItWhileShownAndAShownPanelLetsThePageEnterAgain()
    {
        // The texture file sits under the data folder, so the URL is built from it at run time.
        string url = "file://" + Util.DataPath + "texture/hall/Texture_HallBack.png";
        Lua(SharePage + " GamePageStackManager.Instance:GoToPage('Hall', 'SharePage', false, 0)");
        Run("SharePage.EnterPage");
        GamePage share = Page("Hall", "SharePage");
        UITexture login = Background(share, "Surface_Login"), hall = Background(share, "Surface_Hall");
        // The hall panel's texture is set twice, so the same URL is asked for again while it is
        // already in use.
        foreach (UITexture tex in new[] { login, hall, hall }) share.LoadAndSetTexture(tex, url);
        Lua("SharePage.page:toggleShow({ panelName = 'Surface_Hall' }, true)");
        Engine.Step();
        // Both panels end up with the same texture object, not two loads of it.
        Assert.True(hall.mainTexture != null && hall.mainTexture == login.mainTexture);

        // Back to the login page: SharePage's hidden panel goes, its shown one stays with the texture.
        Lua("GamePageStackManager.Instance:GoToPage('Host', 'LoginPage', false, 2)");
        // The count is 2 because the constructor's boot already printed the first
        // LoginPage.EnterPage.
        Run("LoginPage.EnterPage", 2);
        Assert.Equal(PageState.Destroy, share.pageState);
        // The panel that was shown keeps its texture after its page is destroyed.
        Assert.True(hall.mainTexture != null);
        Lua("GamePageStackManager.Instance:GoToPage('Hall', 'SharePage', false, 2)");
        Run("SharePage.EnterPage", 2);
        // Entering again must finish with the page initialised and the stack no longer in the
        // middle of entering a page.
        Assert.Equal(PageState.InitEnd, share.pageState);
        Assert.False(GamePageStackManager.Instance.isEnteringPage);
    }

    [Fact]
    public void AGroupClearedAFrameBeforeAndAPageWithNoLuaTableDoNotThrow()
    {
        Lua(TestPages + " GamePageStackManager.Instance:GoToPage('Hall', 'HallPage', false, 0)");
        Run("HallPage.EnterPage");
        // The Hall group's last page goes (Force): its root is cleared and goes a frame later.
        Lua("HallPage.page:ExitPage(1)");
        // One frame lets the root clearing run, so the next GoToPage lands in the same frame as
        // the root removal.
        Engine.Step();
        Lua("GamePageStackManager.Instance:GoToPage('Hall', 'TwinPage', false, 0)");
        Run("TwinPage.EnterPage");
        // The new page still has its panel after entering a group whose root was just removed.
        Assert.NotNull(Page("Hall", "TwinPage").FindPanelObj("Surface_Hall"));

        // A page with no Lua table: its dependency query answers null.
        Lua("GamePageStackManager.Instance:GoToPage('Other', 'NoTablePage', false, 0)");
        // No stepping follows, so this is the state right after GoToPage, when the dependency
        // query comes back null.
        Assert.Equal(PageState.Check, Page("Other", "NoTablePage").pageState);
    }

    [Fact]
    public void AtlasesWithoutTheirFileOrPrefabLetThePageEnterAndLoadingEndsAfterTheLastAtlas()
    {
        Lua("GamePageStackManager.Instance:GoToPage('Hall', 'HallPage', false, 0)");
        GamePage hall = Page("Hall", "HallPage");
        // Waits until the loading manager drops the page's progress entry, that is, until its
        // loading has finished, for at most 40 frames.
        for (int i = 0; i < 40 && LoadingManager.Instance.progressDic.ContainsKey(hall); i++) { Engine.AddTime(0.2f); Engine.Step(); }
        Assert.NotNull(GamePageStackManager.Instance.bundleContainer.GetBundleByName("Atlas_Hall").instantiate);
        Run("HallPage.EnterPage");

        Lua(SharePage + " GamePageStackManager.Instance:GoToPage('Hall', 'AtlasPage', false, 0)");
        Run("AtlasPage.EnterPage");
        // The missing atlas file is named in the output, but the page does not stop.
        Assert.Contains("Atlas_Missing.assetbundle", output.ToString());
        // Atlas_Missing gets a container entry with no bundle in it.
        Assert.Null(GamePageStackManager.Instance.bundleContainer.GetBundleByName("Atlas_Missing").bundle);
        Assert.NotNull(Page("Hall", "AtlasPage").FindPanelObj("Surface_Hall"));
    }

    [Fact]
    public void AStoppedLoaderLoadsNoMore()
    {
        Lua(SharePage + " GamePageStackManager.Instance:GoToPage('Hall', 'AtlasPage', false, 0)");
        // One frame starts the loading before it is stopped.
        Engine.Step();
        Page("Hall", "AtlasPage").downLoader.StopDownLoad();
        // Ten frames, 2 s of game time, give a running loader time to finish if the stop had not
        // worked.
        for (int i = 0; i < 10; i++) { Engine.AddTime(0.2f); Engine.Step(); }
        Assert.Equal(0, Count("AtlasPage.EnterPage"));
        Assert.Null(GamePageStackManager.Instance.bundleContainer.GetBundleByName("Atlas_Other").bundle);
    }

    [Fact]
    public void ABundleTheSplashLeftIsReleasedByThePageThatTookItUp()
    {
        // SharePage is defined only for the Lua definitions that come with it; this call goes back
        // to the login page.
        Lua(SharePage + " GamePageStackManager.Instance:GoToPage('Host', 'LoginPage', false, 2)");
        Run("LoginPage.EnterPage", 2);
        Lua("GamePageStackManager.Instance:GoToPage('Host', 'SplashPage', false, 0)");
        Run("SplashPage.EnterPage");
        // The splash page's panel bundle is in the container while the splash page is up.
        Assert.NotNull(GamePageStackManager.Instance.bundleContainer.GetBundleByName("Surface_MainLoadHost"));
        Lua("GamePageStackManager.Instance:GoToPage('Hall', 'HallPage', false, 2)");
        Run("HallPage.EnterPage");
        Assert.Equal(PageState.Destroy, Page("Host", "SplashPage").pageState);
        // Leaving the splash page for a page in another group destroys it and takes its bundle out
        // of the container.
        Assert.Null(GamePageStackManager.Instance.bundleContainer.GetBundleByName("Surface_MainLoadHost"));
    }

    [Fact]
    public void ADialogOfADottedBundleNameHides()
    {
        // A copy of the content with a dialog bundle whose name has a dot.
        string dir = Path.Combine(Path.GetTempPath(), "page-tests-" + Guid.NewGuid().ToString("N")), assets = Path.Combine(dir, "Assets");
        // Copies the whole packaged tree so the extra bundle file does not touch the shared
        // content.
        foreach (string f in Directory.GetFiles(BootTests.Assets, "*", SearchOption.AllDirectories))
        {
            string to = Path.Combine(assets, Path.GetRelativePath(BootTests.Assets, f));
            Directory.CreateDirectory(Path.GetDirectoryName(to));
            File.Copy(f, to);
        }
        // A bundle is a JSON list of assets; this one has a single GameObject on layer 5, named
        // with the same dot as the file.
        File.WriteAllText(Path.Combine(assets, "StreamingAssets/bundle/hall/Hall.Dialog.assetbundle"),
            @"{ ""assets"": [ { ""type"": ""GameObject"", ""name"": ""Hall.Dialog"", ""layer"": 5 } ] }");
        // A second boot from the copied tree; the output still holds the constructor's boot, hence
        // the count of 2.
        Engine.Reset();
        Program.Setup(assets, Path.Combine(dir, "Persistent"), "LinuxPlayer", null, null);
        Run("LoginPage.EnterPage", 2);
        Lua("GamePageStackManager.Instance:GoToPage('Hall', 'HallPage', false, 0)");
        Run("HallPage.EnterPage");
        Lua(@"PageTestsDialog = { bundleName = 'Hall.Dialog', panelName = 'Hall.Dialog', belong = 'Hall', type = 'bundle', path = 'bundle/hall/Hall.Dialog' }
              HallPage.page:toggleShow(PageTestsDialog, true)");
        Run("PanelManager.Call HallPage Hall.Dialog Start");
        Lua("HallPage.page:toggleShow(PageTestsDialog, false)");
        Assert.Contains("PanelManager.Call HallPage Hall.Dialog OnHide", output.ToString());
        // Hiding calls the panel's OnHide and switches its object off; neither may be lost because
        // of the dot in the name.
        Assert.False(Page("Hall", "HallPage").FindPanelObj("Hall.Dialog").activeSelf);
    }

    [Fact]
    public void SecondPageWithDialogTextureAndSoundThenBackAndThereAgain()
    {
        string icon = "file://" + Util.DataPath + "texture/hall/Texture_Icon.png";
        // The two listeners print each loading-wait and progress value so their order can be
        // checked.
        Lua(@"PageTestsWait = function(v) print('showLoadingWait ' .. v) end
              PageTestsProgress = function(v) print('Loader_Progress ' .. v) end
              CSFrameMessager.RegisterLuaMessageListener('showLoadingWait', PageTestsWait)
              CSFrameMessager.RegisterLuaMessageListener('Loader_Progress', PageTestsProgress)
              GamePageStackManager.Instance:GoToPage('Hall', 'HallPage', true, 2)");
        // The listeners are removed in finally, so they go even if Run's assertion throws.
        try { Run("HallPage.EnterPage"); }
        finally
        {
            Lua(@"CSFrameMessager.RemoveLuaMessageListener('showLoadingWait', PageTestsWait)
                  CSFrameMessager.RemoveLuaMessageListener('Loader_Progress', PageTestsProgress)");
        }
        GamePage hall = Page("Hall", "HallPage"), login = Page("Host", "LoginPage");
        // The wait screen is shown before progress starts at 0, and progress then reaches 1.
        Assert.True(Before("showLoadingWait 1", "Loader_Progress 0"));
        Assert.True(Before("Loader_Progress 0", "Loader_Progress 1"));
        Assert.Contains("GolbalPbco.register Hall 43", output.ToString());
        // With the last argument 2, the login page ends only after the hall page has initialised;
        // compare the value 1 in the test below.
        Assert.True(Before("HallPage.OnPageInitialized", "UmengPageEnd LoginPage"));
        Assert.Equal(PageState.Destroy, login.pageState);
        Assert.Null(login.FindPanelObj("Surface_Login"));
        Assert.NotNull(hall.FindPanelObj("Surface_Hall").transform.Find("Background").GetComponent<UITexture>().mainTexture);
        // The atlas's material gets its texture once the hall bundles have loaded.
        Assert.NotNull(GamePageStackManager.Instance.bundleContainer.GetBundleByName("Atlas_Hall").instantiate.GetComponent<UIAtlas>().spriteMaterial.mainTexture);

        Lua(@"local d = { bundleName = 'Dialog_Hall', panelName = 'Dialog_Hall', belong = 'Hall', type = 'bundle', path = 'bundle/hall/Dialog_Hall' }
              local a = { bundleName = 'Atlas_Hall', panelName = 'Atlas_Hall', belong = 'Hall', type = 'Atlas', path = 'bundle/hall/Atlas_Hall' }
              HallPage.page:toggleShowByAtlas(d, a, true)");
        Run("PanelManager.Call HallPage Dialog_Hall Start");
        Lua(@"local tex = HallPage.page:FindPanelObj('Dialog_Hall'):GetComponent('UITexture')
              HallPage.page:LoadAndSetTexture(tex, '" + icon + @"')
              print('sound ' .. tostring(HallPage.page:LoadSoundBundle({ bundleName = 'Sound_Hall', panelName = 'Sound_Hall', belong = 'Hall', type = 'bundle', path = 'bundle/hall/Sound_Hall' })))");
        // LoadSoundBundle gives back the clip from the sound bundle, printed through tostring.
        Run("sound Sound_Hall (UnityEngine.AudioClip)");
        // One more frame so the texture load started from Lua reaches the dialog.
        Engine.Step();
        // Loaded textures are kept by URL in the page's texDic.
        Assert.True(hall.texDic.ContainsKey(icon));
        Assert.NotNull(hall.FindPanelObj("Dialog_Hall").GetComponent<UITexture>().mainTexture);
        Lua(@"HallPage.page:toggleShow({ panelName = 'Dialog_Hall' }, false)
              HallPage.page:DeleteAssignBundle('Dialog_Hall', 1)
              print('dialog closed ' .. tostring(HallPage.page:FindPanelObj('Dialog_Hall')))");
        Assert.Contains("PanelManager.Call HallPage Dialog_Hall OnHide", output.ToString());
        // DeleteAssignBundle removes the dialog panel, so the lookup right after it gives nil.
        Assert.Contains("dialog closed nil", output.ToString());

        // InitGamePages rebuilds the stack from the login page.
        Lua("GamePageStackManager.Instance:InitGamePages({ belong = 'Host', pageName = 'LoginPage' })");
        Run("LoginPage.EnterPage", 2);
        Lua("GamePageStackManager.Instance:GoToPage('Hall', 'HallPage', false, 2)");
        Run("HallPage.EnterPage", 2);
        Assert.Equal(2, Count("HallPage.EnterPage"));
        // Going to the hall page a second time does not register the group again.
        Assert.Equal(1, Count("GolbalPbco.register"));
        Assert.Equal(PageState.Destroy, login.pageState);
        Assert.False(GamePageStackManager.Instance.isEnteringPage);
    }

    [Fact]
    public void BeforeUnloadsThePreviousPageAtOnceAndAPageOfLoadedBundlesStillEnters()
    {
        // The table form of GoToPage gives group and page name in one argument; with the last
        // argument 1 the login page ends before the hall group registers.
        Lua(TestPages + " GamePageStackManager.Instance:GoToPage({ belong = 'Hall', pageName = 'HallPage' }, false, 1)");
        Run("HallPage.EnterPage");
        Assert.True(Before("UmengPageEnd LoginPage", "GolbalPbco.register"));
        Lua("GamePageStackManager.Instance:GoToPage('Hall', 'TwinPage', false, 1)");
        Run("TwinPage.EnterPage");
        // With 1, the previous page also ends before the next page enters when both pages are in
        // the same group.
        Assert.True(Before("UmengPageEnd HallPage", "TwinPage.EnterPage"));
        Assert.Equal(PageState.InitEnd, Page("Hall", "TwinPage").pageState);
        // Every bundle TwinPage needs is already loaded by HallPage, yet it still enters with its
        // panel.
        Assert.NotNull(Page("Hall", "TwinPage").FindPanelObj("Surface_Hall"));
        Assert.False(GamePageStackManager.Instance.isEnteringPage);
    }

    [Fact]
    public void AFailedLoadSaysWhyAndTheNextPageEntersOnce()
    {
        Lua(TestPages + " GamePageStackManager.Instance:GoToPage('Hall', 'MissingPage', false, 2)");
        // The page's bundle file is missing, so a LoadingError line is printed.
        Run("LoadingError");
        Assert.Contains("Surface_Missing.assetbundle", output.ToString());
        Assert.False(GamePageStackManager.Instance.isEnteringPage);
        // The failed page leaves the stack no longer entering and the login page still
        // initialised.
        Assert.Equal(PageState.InitEnd, Page("Host", "LoginPage").pageState);
        Lua("GamePageStackManager.Instance:GoToPage('Hall', 'HallPage', false, 2)");
        Run("HallPage.EnterPage");
        // The next page enters only once, not once more for the failed attempt.
        Assert.Equal(1, Count("HallPage.EnterPage"));
        Assert.Equal(PageState.Destroy, Page("Hall", "MissingPage").pageState);
    }
}
