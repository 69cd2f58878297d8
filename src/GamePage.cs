/*
 * Runs one UI page as a Unity component. It creates or reuses the page's GameObject under a root,
 * loads the asset bundles its Lua script names, builds panels from them and tears them down on
 * exit. StartRun starts the loads from Normal or Destroy, and LoadComplete counts them down
 * through the shared LoadCount. At zero, CallLuaCreateSurface starts one CreateSurface coroutine
 * per panel, and the last panel to finish moves the page to InitEnd through
 * NotifyPageInitedComplete. Lua opens dialogs later through toggleShow and toggleShowByAtlas,
 * which use the same counter, while panel textures are shared through texDic.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MiniJSON;
using LuaInterface;

/// <summary>
/// GamePage
/// </summary>
public class GamePage : BasePage 
{  
    /// <summary>
    /// Number of CreateSurface coroutines started in the current init pass; entries with an empty
    /// panel or bundle name are skipped and not counted.
    /// </summary>
    private int createPanelCount;
    /// <summary>
    /// Panels finished in the current init pass, including ones already present; when it equals
    /// createPanelCount while the page is Initing, the page completes.
    /// </summary>
    private int createpanelSuccess;
    /// <summary>
    /// True only from CallLuaCreateSurface starting panels until NotifyPageInitedComplete or
    /// RemovePageDependency, so panels created at other times do not count toward init.
    /// </summary>
    private bool isInInitPhrase;
    public bool isClearAsset;
    public object[] PBList;
    public GamePageContainer pageContainer;
    public LuaFunction funcGolbalPbco;
    public DownLoader downLoader;
    /// <summary>
    /// Parsed from the JSON that GetUITextureConfig returns: a panel name maps to a list of
    /// objects, each with "path" (a child transform of the panel) and "textureName" (a file under
    /// the texture folder).
    /// </summary>
    protected Dictionary<string, object> pageTextureConfigDictionary;
    /// <summary>
    /// Texture cache keyed by the full load URL or path; one texture can be shown by several
    /// UITextures, so destroy code checks this cache or the kept panels before destroying.
    /// </summary>
    public Dictionary<string, Texture2D> texDic = new Dictionary<string, Texture2D>();
    /// <summary>
    /// Bundle names this page has loaded; entries can repeat, since toggleShow adds one on each
    /// load.
    /// </summary>
    public List<string> assetList = new List<string>();
    /// <summary>
    /// Live panels keyed by panel name; CreateSurface and CreateDialog add only when the key is
    /// free, so the first instance for a name stays registered.
    /// </summary>
    public Dictionary<string, GamePanel> panelDic = new Dictionary<string, GamePanel>();

    /// <summary>
    /// 创建页面的静态方法，每创建一个页面就对应创建了一个实例
    /// </summary>
    /// <param name="belong">界面从属</param>
    /// <param name="pageName">页面名字</param>
    /// <param name="container">页面容器</param>
    /// <returns>新构建的页面</returns>
    public static GamePage RegisterPage(string belong, string pageName, GamePageContainer container)
	{       
		GamePage res = null;
		// The root comes from belong; if a child named pageName already exists, its GamePage is
		// returned as it is, and container, belong and pageName are not reassigned.
		Transform parent = GamePageStackManager.Instance.GetRootTrans(belong);
		Transform instance = GamePageStackManager.Instance.FindChildInRoot(belong, pageName);
       

		if (instance == null)
		{
			GameObject go = new GameObject(pageName);
			go.transform.parent = parent;
            
            // The stack container name gets a MainLoadPageStack, returned through its GamePage
            // type; every other name gets a plain GamePage.
            if (pageName == MainLoadPageStack.CONTAINERNAME)
            {
                res = go.AddComponent<MainLoadPageStack>();
            }
            else
            { 
                res = go.AddComponent<GamePage>();
            }
			res.pageContainer = container;
			res.belong = belong;
			res.pageName = pageName;
		}
		else
		{
            res = instance.gameObject.GetComponent<GamePage>();
		}
		return res;
    }
	
    /// <summary>
    /// 创建页面的静态方法，每创建一个页面就对应创建了一个实例
    /// </summary>
    /// <param name="pageInfo">页面的信息储存形式为LuaTable传到C#</param>
    /// <param name="container">页面容器</param>
    /// <returns>新构建的页面</returns>
    public static GamePage RegisterPage(LuaTable pageInfo, GamePageContainer container)
    {
        GamePage res = null;
        // Works as the string overload, with pageName and belong read from the Lua table; a
        // missing or non-string entry becomes null through the as cast.
        string pageName = pageInfo["pageName"] as string;
        string belong = pageInfo["belong"] as string;
        
        Transform parent = GamePageStackManager.Instance.GetRootTrans(belong) ;
        Transform instance = GamePageStackManager.Instance.FindChildInRoot(belong, pageName);
        
        if (instance == null)
        {
            GameObject go = new GameObject(pageName);
            go.transform.parent = parent;
            if (pageName == MainLoadPageStack.CONTAINERNAME)
            {
                res = go.AddComponent<MainLoadPageStack>();
            }
            else
            {
                res = go.AddComponent<GamePage>();
            }
            res.pageContainer = container;
            res.belong = belong;
            res.pageName = pageName;
        }
        else
        {
            res = instance.gameObject.GetComponent<GamePage>();
        }
        return res;
    }

    /// <summary>
    /// Outstanding bundle loads: set from the dependency count, raised by toggleShowByAtlas and
    /// lowered by each LoadComplete; panels or a dialog are built only when it reaches zero.
    /// </summary>
    public int LoadCount = 0;

    //循环加载更新asse
    public override void StartRun()
    {
        // Normal or Destroy starts a fresh load, Initing waits, and InitEnd only re-announces the
        // page; Check matches no branch, so a repeat call during the dependency step does nothing.
        if (this.pageState == PageState.Normal || this.pageState == PageState.Destroy)
        {
            this.pageState = PageState.Check;

            this.InitUluaMgr();
            this.CreateDownLoader();
            CheckLoadAssetDependencies();
        }
        else if (this.pageState == PageState.Initing)
        { 

        }
        else if (this.pageState == PageState.InitEnd)
        {
            pageContainer.NoticeEnterPage(this);

            if (pageContainer.currRemoveMode == PageDestoryMode.After)
            {
                pageContainer.NoticeUnloadPage(this);
            }
        }
    }
    public override void CreateDownLoader()
    {
        // Each call adds a new DownLoader component and subscribes LoadComplete to it.
        downLoader  = gameObject.AddComponent<DownLoader>();
        downLoader.curpage = this;
        downLoader.LoadComplete += LoadComplete ;
    }

    /// <summary>
    /// A Lua table becomes one element per value in enumeration order; any other value becomes a
    /// one-element array holding that value unconverted.
    /// </summary>
    public Array TableToArray(object luaParamValue, Type paramArrayType)
    {
        Array paramArray;

        if (luaParamValue is LuaTable)
        {
            LuaTable table = (LuaTable)luaParamValue;
            IDictionaryEnumerator tableEnumerator = table.GetEnumerator();

            tableEnumerator.Reset();

            paramArray = Array.CreateInstance(paramArrayType, table.Values.Count);

            int paramArrayLenth = 0;


            while (tableEnumerator.MoveNext())
            {
                object obj = tableEnumerator.Value;

                // Lua numbers arrive as double; for object arrays an integral one becomes int,
                // e.g. {3.0, 2.5, "x"} gives [3, 2.5, "x"] with 3 an Int32. A double outside the
                // Int32 range makes Convert.ToInt32 throw OverflowException.
                if (paramArrayType == typeof(object) &&
                        obj != null &&
                        obj.GetType() == typeof(double) && IsInteger((double)obj))
                {
                    obj = Convert.ToInt32((double)obj);
                }
                // For typed arrays ChangeType converts each value, so a value that cannot convert
                // to paramArrayType throws.
                paramArray.SetValue(Convert.ChangeType(obj, paramArrayType), paramArrayLenth);

                paramArrayLenth++;
            }

        }
        else
        {

            paramArray = Array.CreateInstance(paramArrayType, 1);
            paramArray.SetValue(luaParamValue, 0);

        }

        return paramArray;
    }

    private static bool IsInteger(double x)
    {
        // True for whole values such as 4.0 or -2.0, false for 2.5 and for NaN.
        return Math.Ceiling(x) == x;
    }

    private void CheckLoadAssetDependencies()
    {
        // Each returned entry must be an ArrayList that CreateByArray accepts. A null result from
        // the script requests nothing and leaves the page as it is (see the null check below).
        object[] obj = CallPageStackMethod("GetAssetDependencies");
        // LoadCount is set before any load starts, since a bundle already held can report
        // LoadComplete inside the loop and must find the full count. Three entries give 3, and the
        // third completion calls CallLuaCreateSurface.
        LoadCount = obj == null ? 0 : obj.Length;
        for (int i = 0; obj != null && i < obj.Length; ++i)
        {
            ArrayList array = (ArrayList)obj[i];
            GameBundle gameBundle = GamePageStackManager.Instance.bundleContainer.CreateByArray(array);
            GamePageStackManager.Instance.bundleContainer.AssetExist(gameBundle.bundleName);
            assetList.Add(gameBundle.bundleName);
            GamePageStackManager.Instance.bundleContainer.CreateDependency(gameBundle.bundleName, this);
            GamePageStackManager.Instance.bundleContainer.LoadBundleBYWWW(this,gameBundle, SceneType.Surface);
        }

        if (obj != null)
        {
            // 先给 page 分配 loadingManager 防止多次进入游戏后无 load 界面
            LoadingManager.Instance.PushManager(this);
            this.pageState = PageState.Initing;
            // In Before mode the container unloads the previous page as soon as loading starts;
            // After mode waits for NotifyPageInitedComplete.
            if (pageContainer.currRemoveMode == PageDestoryMode.Before)
            {
                pageContainer.NoticeUnloadPage(this);
            }
        }

        obj = null;
    }

    public void LoadComplete(GameBundle gameBundle, SceneType sceneType, AssetType assetType)
    {
        // Called once per finished bundle, surface or dialog alike; only the call that brings the
        // count to zero acts, using the scene type and bundle of that last load.
        LoadCount--;
        if (LoadCount == 0)
        {
            GamePageStackManager.Instance.isEnteringPage = false;
            if (sceneType == SceneType.Surface)
            {
                if (LoadCount == 0)
                {
                    CallLuaCreateSurface();
                }
                
            }
            else if (sceneType == SceneType.Dialog)
            { 
                // For a new atlas toggleShowByAtlas adds 2. If the panel finishes first the count
                // drops to 1, and the atlas then brings it to 0 as AssetType.Atlas, so dialogDic
                // maps it back to the panel. If the atlas finishes first, the panel's own
                // completion builds the dialog directly.
                if (gameBundle.bundle != null)
                {
                    // DownLoader reports the panel bundle as Normal (it never sends WINDOW).
                    if (assetType != AssetType.Atlas)
                    {
                        StartCoroutine(CreateDialog(gameBundle));
                    }
                    else
                    {
                        // An atlas is looked up in dialogDic to find the panel bundle it was
                        // loaded for. The dialog is then built from that panel bundle.
                        GameBundle bundle = GamePageStackManager.Instance.bundleContainer.GetBundleByName(dialogDic[gameBundle.bundleName]);
                        StartCoroutine(CreateDialog(bundle));
                    }
                    downLoader.StopDownLoad();
                }
            }
        }
    }

    public void CallLuaCreateSurface()
    {
        // Lua supplies three lists: bundle names, panel names in the same order, and a JSON
        // texture config as the first element of the third.
        object[] surface_asset = CallPageStackMethod("OnLoadPagePanelAssetBundleList");
        object[] surface_panel = CallPageStackMethod("OnLoadPagePanel");
        object[] texture_config = CallPageStackMethod("GetUITextureConfig");

        if (texture_config != null && texture_config.Length > 0)
        {
            string json_string = texture_config[0] as string;
            pageTextureConfigDictionary = Json.Deserialize(json_string) as Dictionary<string, object>;
        }

        // With no panels there is nothing to wait for: a page in Initing is complete at once. (When
        // every bundle was already held, this runs before CheckLoadAssetDependencies sets Initing,
        // and the page stays there.)
        if (surface_panel == null || surface_panel.Length == 0)
        {
            if (this.pageState == PageState.Initing) NotifyPageInitedComplete();
            return;
        }

         GameBundle gameBundle = null ;
         if (surface_panel != null && surface_panel.Length > 0)
         {
             createPanelCount = 0;
             createpanelSuccess = 0;
             isInInitPhrase = true;

             string surface_bundle = null;
             for (int i = 0; i < surface_panel.Length; ++i)
             {
                 string panel_name = surface_panel[i].ToString().Trim();
                 // With one bundle entry every panel loads from it; with more, panel i uses bundle
                 // i. For panels [A, B], ["ui"] gives both "ui", while ["a", "b"] gives A "a" and
                 // B "b".
                 if (surface_asset.Length > 1)
                 {
                     surface_bundle = surface_asset[i].ToString().Trim();
                 }
                 else
                 {
                     surface_bundle = surface_asset[0].ToString().Trim();
                 }

                 if (String.IsNullOrEmpty(panel_name) || String.IsNullOrEmpty(surface_bundle))
                 {
                     continue;
                 }

                 gameBundle = GamePageStackManager.Instance.bundleContainer.GetBundleByName(surface_bundle);
                 // Each CreateSurface yields a frame before it can raise createpanelSuccess, so
                 // every panel is counted before any finishes and the two counts cannot match
                 // early.
                 createPanelCount++ ;
                 StartCoroutine(CreateSurface(panel_name, gameBundle));
             }
         }
    }
	/// <summary>
	/// 创建界面上的Panel
	/// </summary>
	/// <param name="name"></param>
	/// <param name="gameBundle"></param>
	/// <returns></returns>
    private IEnumerator CreateSurface(string name, GameBundle gameBundle, string text = null, bool show = false)
    {
		//加载界面上的Panel
		GameObject prefab = Util.LoadAsset(gameBundle.bundle, name);
        yield return new WaitForEndOfFrame(); 

		// A missing prefab exits without raising createpanelSuccess, so the page does not reach
		// InitEnd through this path. A panel already present (one kept shown through an
		// UnLoadMode.All exit) counts as created, as a new one does, during the page's init only.
		if (prefab == null) yield break;
		if (FindPanel(name) != null)
		{
			if (isInInitPhrase && ++createpanelSuccess == createPanelCount && this.pageState == PageState.Initing) NotifyPageInitedComplete();
			yield break;
		}
       
        // The clone is recorded on the bundle so that OnDestoryPagePanles can clear it again
        // through assetDic.
        var go = Instantiate(prefab) as GameObject;
        GamePanel panel = new GamePanel(go, name, this);

		if (!panelDic.ContainsKey (name))
        {
            panelDic.Add(name, panel);
            gameBundle.instantiate = go;
        }

        if (pageTextureConfigDictionary != null && pageTextureConfigDictionary.ContainsKey(name))
        {
            List<object> configs = pageTextureConfigDictionary[name] as List<object>;
            foreach (var config_obj in configs)
            {
                var config = config_obj as Dictionary<string, object>;
                string path = config["path"].ToString().Trim();
                string textureName = config["textureName"].ToString().Trim();
                // Textures load from the local data folder, and this URL is also the texDic key.
                string pngURL = "file://" + Util.DataPath + @"texture/" + textureName;
                UITexture tex = null;

                // Find returns null for a missing path, and GetComponent then throws; the catch
                // logs it with the URL and leaves tex null, so the entry is skipped.
                try
                {
                    tex = panel.transform.Find(path).GetComponent<UITexture>();
                }
                catch (Exception e)
                {
                    GameDebug.LogError(e + "->" + pngURL, "Normal");
                }

                if (tex != null)
                {
                    if (texDic.ContainsKey(pngURL))
                    {
                        tex.mainTexture = texDic[pngURL];
                    }
                    else
                    {
                        WWW www = null;
                        www = new WWW(pngURL);
                        // Other coroutines run while this waits. A second panel with the same URL
                        // can miss the cache and load it again; the first texture cached stays.
                        yield return www;
                        if (www.isDone)
                        {
                            // On an error the UITexture keeps its current texture and nothing is
                            // cached.
                            if (www.error != null)
                            {
                                GameDebug.LogError(www.error, "Normal");
                            }
                            else
                            {
                                // Each read of www.texture makes a new texture: it is read once.
                                Texture2D texture = www.texture;
                                tex.mainTexture = texture;
                                if (!texDic.ContainsKey(pngURL))
                                {
                                    texDic.Add(pngURL, texture);
                                }
                            }

                        }

                        www.Dispose();
                    }
                }
            }
        }

        // One more frame passes before the panel counts as created.
        yield return new WaitForEndOfFrame(); 
		//通知界面 即 this 页面布局 初始化完成
		if (isInInitPhrase)
        {
			//加载成功的数量
            createpanelSuccess++;
			//加载成功的数量==创建界面的panle数量，布局初始化完成
            if (createpanelSuccess == createPanelCount && (this.pageState == PageState.Initing))
            {               
                NotifyPageInitedComplete();
            }
        }
    }

    private Dictionary<string, string> dialogDic = new Dictionary<string, string>();   //dialog资源依赖
    private IEnumerator CreateDialog(GameBundle gameBundle, bool showOrHide = true)
    {
        // The prefab has the same name as its bundle, and the panel is keyed in panelDic by that
        // full bundle name, dots included.
        string name = gameBundle.bundleName;
        GameObject prefab = Util.LoadAsset(gameBundle.bundle, name);
        yield return new WaitForEndOfFrame(); 

        // An existing panel is left as it is, visibility included, and a missing prefab creates
        // nothing.
        if (FindPanel(name) != null || prefab == null) yield break;

        var go = Instantiate(prefab) as GameObject;
        GamePanel panel = new GamePanel(go, name, this) ;

        if (!panelDic.ContainsKey(name))
        {
            panelDic.Add(name, panel);
            gameBundle.instantiate = go;
        }

        yield return new WaitForEndOfFrame(); 
        // Visibility is set one frame after instantiation; dialogs built from LoadComplete use the
        // default and show.
        panel.baseLua.ToggleShow(showOrHide);
    }

    private void NotifyPageInitedComplete()
    {
        // The init phase ends first, so a late CreateSurface cannot raise the count or notify a
        // second time.
        isInInitPhrase = false;
        pageState = PageState.InitEnd;
        OnPageInitialized();
        pageContainer.NoticeEnterPage(this);

        // In After mode the previous page is unloaded only once this one is ready.
        if (pageContainer.currRemoveMode == PageDestoryMode.After)
        {
            pageContainer.NoticeUnloadPage(this);
        }
    }

    public bool toggleShow(LuaTable tab_Panel, bool showOrHide)
    {
        string panel_name = tab_Panel["panelName"] as string ;
        string panel_bundle = null;

        // "bundle.panel" splits in two, e.g. "shop.ShopPanel" gives panel "ShopPanel" and bundle
        // "shop"; parts after a second dot are ignored, and a name without a dot serves as both.
        if (panel_name.IndexOf(".") > -1)
        {
            string[] arr_name = panel_name.Split('.');
            panel_name = arr_name[1];
            panel_bundle = arr_name[0];
        }
        else
        {
            panel_bundle = panel_name;
        }

        // The panel is looked up by the short name, then by the full one, under which a dialog
        // of a dotted bundle name is created.
        GamePanel panel = FindPanel(panel_name) ?? FindPanel(tab_Panel["panelName"] as string);

        if (panel != null)
        {
			//如果panel已经初始化，但现在需要显示
            if (showOrHide)
            {
                if(!panel.gameObject.activeSelf)
                {
                    CallLuaPanelShow(panel);
                }
            }
			//如果panel已经初始化，但现在需要隐藏
            else
            {
                if (panel.gameObject.activeSelf)
                {
                    // Hiding runs the Lua OnHide first, then deactivates the panel, then ends the
                    // analytics page for its name.
                    panel.baseLua.OnHide();
                    panel.baseLua.ToggleShow(false);
                    UmengPageEnd(panel.name);
                }
            }
        }
        else
        {
            // An absent panel is loaded synchronously and created even for a hide request, in
            // which case the new dialog starts hidden.
            GameBundle gameBundle = GamePageStackManager.Instance.bundleContainer.Create(tab_Panel);
            GamePageStackManager.Instance.bundleContainer.LoadBundle(gameBundle);

            if (gameBundle != null)
            {
                assetList.Add(panel_bundle);
                StartCoroutine(CreateDialog(gameBundle, showOrHide));  //Ulua调用c#   c#开始执行
            }
            else
            {
                GameDebug.LogError("Bundle  null......", "Normal");
            }
        }
        // Returns true on every path.
        return true;
    }

    public bool toggleShowByAtlas(LuaTable tab_Panel, LuaTable tab_Atlas, bool showOrHide)
    {
        // Both tables become bundles even when the panel already exists.
        GameBundle pBundle = GamePageStackManager.Instance.bundleContainer.Create(tab_Panel);
        GameBundle aBundle = GamePageStackManager.Instance.bundleContainer.Create(tab_Atlas);
        string panel_bundle = null ;
        string panel_name = pBundle.bundleName;

        if (panel_name.IndexOf(".") > -1)
        {
            string[] arr_name = panel_name.Split('.');
            panel_name = arr_name[1];
            panel_bundle = arr_name[0];
        }
        else
        {
            panel_bundle = panel_name;
        }

        GamePanel panel = FindPanel(panel_name) ?? FindPanel(pBundle.bundleName);

        if (panel != null)
        {
            if (showOrHide)
            {
                if (!panel.gameObject.activeSelf)
                {
                    CallLuaPanelShow(panel);
                }
            }
            else
            {
                if (panel.gameObject.activeSelf)
                {
                    panel.baseLua.OnHide();
                    panel.baseLua.ToggleShow(false);
                    UmengPageEnd(panel.name);
                }
            }
        }
        else
        {
            // An absent panel with a hide request does nothing. For a show request, LoadComplete
            // builds the dialog when LoadCount reaches zero, not this method.
            if (showOrHide)
            {
                string atlasBundleName = aBundle.bundleName;
                // An empty atlas name means no atlas: only the panel bundle is loaded and counted.
                if (!atlasBundleName.Equals(string.Empty))
                {
                    // The first request for an atlas records which panel it serves and counts two
                    // loads; later requests for a recorded atlas count and load only the panel.
                    if (!dialogDic.ContainsKey(atlasBundleName))
                    {
                        dialogDic.Add(atlasBundleName, panel_name);
                        LoadCount += 2;
                        assetList.Add(atlasBundleName);

                        GamePageStackManager.Instance.bundleContainer.LoadBundleBYWWW(this, aBundle, SceneType.Dialog);
                        GamePageStackManager.Instance.bundleContainer.CreateDependency(atlasBundleName, this);
                    }
                    else
                    {
                        LoadCount++;
                    }
                    assetList.Add(panel_name);
                    GamePageStackManager.Instance.bundleContainer.LoadBundleBYWWW(this, pBundle, SceneType.Dialog);
                    GamePageStackManager.Instance.bundleContainer.CreateDependency(panel_name, this);
                }
                else
                {
                    LoadCount++;
                    assetList.Add(panel_name);
                    GamePageStackManager.Instance.bundleContainer.LoadBundleBYWWW(this, pBundle, SceneType.Dialog);
                    GamePageStackManager.Instance.bundleContainer.CreateDependency(panel_name, this);
                }
            }
        }
        return true;
    }

    /// <summary>
    /// 调用已经显示的panel的初始化和开始显示操作
    /// </summary>
    /// <param name="panel"></param>
    private void CallLuaPanelShow(GamePanel panel)
    {
        // Only an inactive panel is activated and starts its analytics page; OnShow runs only once
        // the panel's Lua side has started.
        if (!panel.gameObject.activeSelf)
        {
            panel.baseLua.ToggleShow(true);
            UmengPageBegin(panel.name);
        }

        if (panel.baseLua != null && panel.baseLua.isStarted)
        {
            panel.baseLua.OnShow();
        }
    }

    private int GetOpenPanelCount()
    {
        int panelCount = 0;
        // Counts panels whose own GameObject is active, whatever the state of its parents.
        foreach (GamePanel panel in panelDic.Values)
        {
            if (panel.gameObject.activeSelf)
            {
                panelCount++;
            }
        }
        return panelCount;
    }

    private GamePanel FindPanel(string panelName)
    {
        GamePanel searchPanel = null;
        // Returns null when the name is not in panelDic.
        if (panelDic != null && panelDic.ContainsKey(panelName))
        {
            searchPanel = panelDic[panelName];
        }
        return searchPanel;
    }

    public GameObject FindPanelObj(string panelName)
    {
        GameObject searchPanel = null;
        if (panelDic != null && panelDic.ContainsKey(panelName))
        {
            searchPanel = panelDic[panelName].gameObject;
        }
        return searchPanel;
    }

    protected object[] CallMethod(string panelName, string func)
    {
        if (uluaMgr != null)
        {
            // Passes the GameObject name, which RegisterPage set to pageName; returns null when
            // there is no Lua manager.
            return uluaMgr.CallLuaFunction("PanelManager.Call", this.name, panelName, func);
        }
        return null;
    }

    /// <summary>
    /// 从AssetBundle加载音频文件
    /// </summary>
    /// <param name="tab_sound"></param>
    /// <returns></returns>
    public AudioClip LoadSoundBundle(LuaTable tab_sound)
    {
        GameBundle gamBundle = GamePageStackManager.Instance.bundleContainer.Create(tab_sound);
        // When the synchronous load fails, no dependency or asset entry is recorded; the clip is
        // loaded by the bundle's own name.
        if (GamePageStackManager.Instance.bundleContainer.LoadBundle(gamBundle) == false)
        {
            return null;
        }
        GamePageStackManager.Instance.bundleContainer.CreateDependency(gamBundle.bundleName, this);

        assetList.Add(gamBundle.bundleName);
        return gamBundle.bundle.Load(gamBundle.bundleName, typeof(AudioClip)) as AudioClip;
    }

    public override void LoadAndSetTexture(UITexture tex, string path)
    {

        // The old texture is destroyed unless it is one shared through texDic, which other
        // UITextures (and a later call for the same path) still use.
        if (tex.mainTexture != null && !texDic.ContainsValue(tex.mainTexture as Texture2D))
        {
            UnityEngine.Object.Destroy(tex.mainTexture);
        }

        // The cache key is the path as given, so a texture loaded here is reused by later calls
        // with the same path.
        if (texDic.ContainsKey(path))
        {
            tex.mainTexture = texDic[path];
        }
        else
        {
            StartCoroutine(StartLoadAndSetTexture(tex, path));
        }
    }

    private IEnumerator StartLoadAndSetTexture(UITexture tex, string path)
    {
        WWW www = null;
        www = new WWW(path);
        yield return www;

        if (www.isDone)
        {
            // On an error the texture stays as it was and nothing is cached.
            if (www.error != null)
            {
                GameDebug.LogError(www.error.ToString(), "Normal");
            }
            else
            {
                Texture2D texture = www.texture;
                tex.mainTexture = texture;
                if (!texDic.ContainsKey(path))
                {
                    texDic.Add(path, texture);
                }
            }
        }

        www.Dispose();
    }

    /// <summary>
    /// 下一帧销毁gamepage
    /// </summary>
    /// <param name="mode"> 销毁的模式 </param>
    public override void ExitPage(UnLoadMode mode)
    {
        // Panels go first, then dependencies, which also sets Destroy so a later StartRun reloads;
        // the caches are then cleared without destroying textures that kept panels may still show.
        OnDestoryPagePanles(mode);
        RemovePageDependency();
        
        dialogDic.Clear();
        texDic.Clear();
        assetList.Clear();

        base.ExitPage(mode);
        // Force and Yield destroy the page GameObject; other modes keep it and its shown panels
        // for a later StartRun.
        if (mode == UnLoadMode.Force || mode == UnLoadMode.Yield)
        {
            UnityEngine.Object.Destroy(this.gameObject);
            pageContainer = null;
        }
    }

    /// <summary>
    /// panels 全部销毁掉
    /// </summary>
    public void OnDestoryPagePanles(UnLoadMode mode)
    {
        int numPanels = panelDic.Count;

        if (numPanels > 0)
        {
            bool shouldRemove = true;
            // The keys are copied, since removing from a Dictionary while enumerating it throws.
            List<string> panelKeyList = new List<string>();

            foreach (string panelKey in panelDic.Keys)
            {
                panelKeyList.Add(panelKey);
            }
            for (int i = 0; i < panelKeyList.Count; ++i)
            {
                GamePanel gamePanel = panelDic[panelKeyList[i]];

                // Force and Yield remove every panel; other modes remove only inactive ones, so
                // shown panels survive.
                shouldRemove = mode == UnLoadMode.Force || mode == UnLoadMode.Yield;
                if (!shouldRemove)
                {
                    shouldRemove = !gamePanel.gameObject.activeSelf;
                }

                if (shouldRemove)
                {
                    // Removal uses gamePanel.name, while the bundle lookup below uses the
                    // dictionary key.
                    panelDic.Remove(gamePanel.name);
                    GamePageStackManager.Instance.bundleContainer.assetDic[panelKeyList[i]].instantiate = null;

                    if (pageTextureConfigDictionary != null && pageTextureConfigDictionary.ContainsKey(gamePanel.name))
                    {
                        List<object> configs = pageTextureConfigDictionary[gamePanel.name] as List<object >;
                        foreach (var config_obj in configs)
                        {
                            var config = config_obj as Dictionary<string, object>;
                            string path = config["path"].ToString().Trim();
                            string textureName = config["textureName"].ToString().Trim();

                            // A path missing from the panel is skipped, as CreateSurface skips it.
                            Transform child = gamePanel.transform.Find(path);
                            UITexture tex = child == null ? null : child.GetComponent<UITexture>();
                            bool shared = false;
                            // A texture (one shared through texDic) that a panel still in panelDic
                            // shows is not destroyed here; the last panel to go destroys it.
                            foreach (GamePanel kept in panelDic.Values)
                            {
                                // Panels later in this same pass are still in panelDic here, so a
                                // texture shared with them is left for them; inactive children are
                                // included in the search.
                                foreach (UITexture keptTex in kept.gameObject.GetComponentsInChildren<UITexture>(true))
                                {
                                    shared = shared || (tex != null && keptTex.mainTexture == tex.mainTexture);
                                }
                            }
                            if (tex != null && !shared)
                            {
                                UnityEngine.Object.Destroy(tex.mainTexture);
                            }
                           
                        }
                    }

                    // The Lua side is torn down before the GameObject is destroyed.
                    gamePanel.OnDestory();
                    UnityEngine.Object.Destroy(gamePanel.gameObject);

                }
            }
            panelKeyList.Clear();
        }
    }

    /// <summary>
    /// 移除Page所加的 Dependency
    /// </summary>
    public void RemovePageDependency()
    {
        // Dependencies are removed before resources are refreshed; the Destroy state makes a later
        // StartRun restart loading.
        GamePageStackManager.Instance.bundleContainer.RemoveDependency(this);
        GamePageStackManager.Instance.bundleContainer.FreshResources(this);
        isInInitPhrase = false;
        this.pageState = PageState.Destroy;
    }

    /// <summary>
    /// 删除某个bundle资源
    /// </summary>
    /// <param name="bundleName"></param>
    /// <param name="assetType"></param>
    public void DeleteAssignBundle(string bundleName, int assetType)
    {
        // Lua passes the type as an int, which is cast to AssetType.
        AssetType type = (AssetType)assetType;
        if (type == AssetType.WINDOW)
        {
            // The panel must be in panelDic under bundleName. Unlike OnDestoryPagePanles, every
            // configured texture is destroyed here without checking other panels.
            GamePanel panel = panelDic[bundleName];
            panelDic.Remove(bundleName);
            GamePageStackManager.Instance.bundleContainer.assetDic[bundleName].instantiate = null;

            if (pageTextureConfigDictionary != null && pageTextureConfigDictionary.ContainsKey(panel.name))
            {
                List<object> configs = pageTextureConfigDictionary[panel.name] as List<object>;
                foreach (var config_obj in configs)
                {
                    var config = config_obj as Dictionary<string, object>;
                    string path = config["path"].ToString().Trim();
                    string textureName = config["textureName"].ToString().Trim();

                    Transform child = panel.transform.Find(path);
                    UITexture tex = child == null ? null : child.GetComponent<UITexture>();
                    if (tex != null)
                    {
                        UnityEngine.Object.Destroy(tex.mainTexture);
                    }
                }
            }

            UnityEngine.Object.Destroy(panel.gameObject);


        }
        else if (type == AssetType.Atlas)
        {
            // Dropping the atlas mapping makes the next toggleShowByAtlas for it count and load it
            // again.
            if (dialogDic.ContainsKey(bundleName))
            {
                dialogDic.Remove(bundleName);
            }
        }
        GamePageStackManager.Instance.bundleContainer.DeleteBundleAsset(this, bundleName);

        // List.Remove drops only the first match, so a name added twice stays once.
        assetList.Remove(bundleName);
    }

    public override void OnDestroy()
    {
        base.OnDestroy();

        // Unity calls this when the GameObject is destroyed; the root entry is cleared while
        // pageName is still set.
        GamePageStackManager.Instance.ClearRootTrans(belong, pageName);

        pageName = null;
    }
}
