/*
 * Boot splash page, kept as a singleton component on a GameObject named by CONTAINERNAME. StartRun
 * starts a coroutine that loads the splash atlas bundle and its PNG texture, then the splash
 * surface bundle and three textures, registering each bundle with the page stack's bundle
 * container. It then instantiates the splash under the game manager's UI root. Once the splash is
 * shown, it wires the boot steps' progress and tip delegates to ShowProgress and ShowTip and calls
 * LoadPlatformConfig. ExitPage tears the splash down and releases this page's bundle dependencies.
 */
using UnityEngine;
using System.IO;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 主载入页
/// </summary>
public class MainLoadPageStack : GamePage 
{

    private static GameObject obj = null;
    public static string CONTAINERNAME = "MainLoadPageStack";
    private static MainLoadPageStack instance;
    public static GameObject Obj
    {
        get
        {
            // Reuses a scene object with that name before creating one; Instance likewise reuses
            // an attached component before adding one.
            if (obj == null)
            {
                obj = GameObject.Find(CONTAINERNAME);
                if (obj == null) obj = new GameObject(CONTAINERNAME);
            }
            return obj;
        }
    }

    public static MainLoadPageStack Instance
    {
        get
        {
            if (instance == null)
            {
                instance = MainLoadPageStack.Obj.GetComponent<MainLoadPageStack>();
                if (instance == null) instance = MainLoadPageStack.Obj.AddComponent<MainLoadPageStack>();
            }
            return instance;
        }
    }

    private Transform parent = null;
    private AssetBundle MainAssert = null;
    private AssetBundle atlasAssert = null;
    private GameObject MianPanel = null;

    // 缩放比例
    private float widthScale = Screen.width / UIScreen.BASE_SCREEN_WIDTH;
    private float heightScale = Screen.height / UIScreen.BASE_SCREEN_HEIGHT;

    public override void StartRun()
    {
        StartCoroutine(OnLoadPageResource());
    }

    IEnumerator OnLoadPageResource()
    {
        byte[] stream = null;
        byte[] atlas_stream = null;
        AssetBundle bundle = null;
        AssetBundle atlas_bundle = null;
        string uri = Util.AppContentPath() + "bundle/host/Atlas_MainLoad.assetbundle";

        // The dependency is recorded before the bundle exists; AddAsset below attaches the loaded
        // bundle to that name.
        GamePageStackManager.Instance.bundleContainer.CreateDependency("Atlas_MainLoad", this);

        // On Android the bundle is fetched through WWW from the bare path; other platforms read it
        // synchronously with File.ReadAllBytes.
        if (Application.platform == RuntimePlatform.Android)
        {
            WWW www = new WWW(uri);
            yield return www;
            // An error is only logged; the bytes are still taken once the request is done.
            if (www.error != null)
            {
                GameDebug.LogError("www222......." + www.error, "Normal");
            }
            if (www.isDone)
            {
                atlas_stream = www.bytes;
            }
            yield return 0;
            www.Dispose();
        }
        else
        {
            atlas_stream = File.ReadAllBytes(uri);
        }
        atlas_bundle = AssetBundle.CreateFromMemoryImmediate(atlas_stream);
        yield return new WaitForEndOfFrame();

        atlasAssert = atlas_bundle;
        // The atlas's material texture comes from a separate PNG and is applied only when the
        // bundle's main asset is a GameObject; otherwise the bundle is still registered as loaded.
        GameObject atlas_obj = atlas_bundle.mainAsset as GameObject;
        if (atlas_obj != null)
        {
            UIAtlas atlas = atlas_obj.gameObject.GetComponent<UIAtlas>();
            var pngURL = "file://" + Util.AppContentPath() + "atlas/host/MainLoad.png";
            if (Application.platform == RuntimePlatform.Android)
            {
                pngURL = Util.AppContentPath() + "atlas/host/MainLoad.png";
            }
            WWW www = new WWW(pngURL);
            yield return www;
            if (www.isDone)
            {
                if (www.error != null)
                {
                    GameDebug.LogError(www.error, "Normal");
                }
                else
                {
                    // On error the material keeps its texture and loading continues.
                    atlas.spriteMaterial.mainTexture = www.texture;
                }
            }
            www.Dispose();
        }

        GamePageStackManager.Instance.bundleContainer.AddAsset("Atlas_MainLoad", atlas_bundle);

        // The surface bundle goes through the same record, fetch, build and register steps as the
        // atlas.
        uri = Util.AppContentPath() + "bundle/host/Surface_MainLoadHost.assetbundle";

        GamePageStackManager.Instance.bundleContainer.CreateDependency("Surface_MainLoadHost", this);

        if (Application.platform == RuntimePlatform.Android)
        {
            WWW www = new WWW(uri);
            yield return www;
            if (www.error != null)
            {
                GameDebug.LogError("www......." + www.error, "Normal");
            }
            if (www.isDone)
            {
                stream = www.bytes;
            }
            yield return 0;
            www.Dispose();
        }
        else
        {
            stream = File.ReadAllBytes(uri);
        }
        bundle = AssetBundle.CreateFromMemoryImmediate(stream);

        yield return new WaitForEndOfFrame();

        MainAssert = bundle;
        GamePageStackManager.Instance.bundleContainer.AddAsset("Surface_MainLoadHost", MainAssert);
        // 加载贴图
        List<Texture2D> mainBackgroundList = new List<Texture2D>();

        // Each texture adds exactly one entry, null on error, so the list lines up with the widget
        // slots filled below.
        var backURL = "file://" + Util.AppContentPath() + "texture/host/Texture_Login.jpg";
        if (Application.platform == RuntimePlatform.Android)
        {
            backURL = Util.AppContentPath() + "texture/host/Texture_Login.jpg";
        }
        WWW www2 = new WWW(backURL);
        yield return www2;
        if (www2.isDone)
        {
            if (www2.error != null)
            {
                GameDebug.LogError(www2.error, "Normal");
                mainBackgroundList.Add(null);
            }
            else
            {
                mainBackgroundList.Add(www2.texture);
            }
        }
        www2.Dispose();

        backURL = "file://" + Util.AppContentPath() + "texture/host/Texture_Progress.png";
        if (Application.platform == RuntimePlatform.Android)
        {
            backURL = Util.AppContentPath() + "texture/host/Texture_Progress.png";
        }
        WWW www3 = new WWW(backURL);
        yield return www3;
        if (www3.isDone)
        {
            if (www3.error != null)
            {
                GameDebug.LogError(www3.error, "Normal");
                mainBackgroundList.Add(null);
            }
            else
            {
                mainBackgroundList.Add(www3.texture);
            }
        }
        www3.Dispose();

        backURL = "file://" + Util.AppContentPath() + "texture/host/Texture_Logo.png";
        if (Application.platform == RuntimePlatform.Android)
        {
            backURL = Util.AppContentPath() + "texture/host/Texture_Logo.png";
        }
        WWW www4 = new WWW(backURL);
        yield return www4;
        if (www4.isDone)
        {
            if (www4.error != null)
            {
                GameDebug.LogError(www4.error, "Normal");
                mainBackgroundList.Add(null);
            }
            else
            {
                mainBackgroundList.Add(www4.texture);
            }
        }
        www4.Dispose();

        GameObject prefab = Util.LoadAsset(bundle, "Surface_MainLoadHost");
        // If a splash of that name is already under the UI root or the prefab is missing, the
        // coroutine ends here: no splash is shown, MianPanel stays null and none of the boot
        // delegates below are set.
        if (ioo.gameManager.Parent.FindChild("Surface_MainLoadHost") != null || prefab == null) yield break;

        yield return new WaitForEndOfFrame();

        GameObject go = Instantiate(prefab) as GameObject;

        go.name = "Surface_MainLoadHost"; ;
        go.layer = LayerMask.NameToLayer("UI");
        go.transform.parent = ioo.gameManager.Parent;
        // Scale is the width ratio over the height ratio: with widthScale 1.5 and heightScale 1.2
        // the splash is scaled by 1.25.
        go.transform.localScale = Vector3.one * widthScale / heightScale;
        go.transform.localPosition = Vector3.zero;
        WidgetReference widget = go.GetComponent<WidgetReference>();

        // Component slots 0 to 2 take the textures in load order: login, progress, logo; one that
        // failed to load leaves its slot empty.
        for (int i = 0; i < 3; i++)
        {
            UITexture tex = widget.GetComponentByIndex(i) as UITexture;
            tex.mainTexture =mainBackgroundList[i];
        }

        go.SetActive(true);
        yield return new WaitForEndOfFrame();

        // Set only after the splash is active; ShowProgress and ShowTip test it to know whether
        // there is a splash to update.
        MianPanel = go;

        // The splash is the screen each boot step reports to; the boot starts once it is up.
        LoadConfig config = SingletonMono<LoadConfig>.Instance;
        // Steps that report a 0 to 1 value get their own Complete as the callback, which
        // ShowProgress runs once the value reaches 1.
        config.loadConfig = v => ShowProgress("LoadConfig", v, config.Complete);
        config.showQQ = () => ShowTip("showQQ");
        // Unpacking reports a file index and count, shown as index over count (3 of 12 shows
        // 0.25), with no completion callback.
        SingletonMono<Unpack>.Instance.unpackResouce = (file, count, index) => ShowProgress("Unpack " + file, (float)index / count, null);
        CheckUpdate check = SingletonMono<CheckUpdate>.Instance;
        check.check = v => ShowProgress("CheckUpdate", v, check.Complete);
        // A negative index shows 0; byte counts are formatted with Util.ByteConvert into the step
        // text.
        SingletonMono<ResourceUpdateManager>.Instance.updateResourceDelegate = (count, totalRam, index, ram) => ShowProgress("UpdateResource " + Util.ByteConvert(ram) + "/" + Util.ByteConvert(totalRam), index < 0 ? 0 : (float)index / count, null);
        LoadResouce resouce = SingletonMono<LoadResouce>.Instance;
        resouce.loadResouce = v => ShowProgress("LoadResouce", v, resouce.Complete);
        ioo.gameManager.loadTip = ShowTip;
        // Called only after every delegate above is assigned.
        ioo.gameManager.LoadPlatformConfig();
    }

    /// <summary>
    /// Slot 3 of the splash's WidgetReference is its progress bar; a step whose progress is full
    /// is completed, and so is one still reporting after the splash has gone with the first page.
    /// </summary>
    void ShowProgress(string step, float value, System.Action complete)
    {
        // Once the splash is destroyed Unity's null check is true, so a step at 0.4 is logged as
        // 100% and, with a callback, completed.
        if (MianPanel == null) value = 1f;
        else (MianPanel.GetComponent<WidgetReference>().GetComponentByIndex(3) as UISlider).value = value;
        // Logged as a rounded percent: 0.456 gives 46.
        GameDebug.Log(step + " " + Mathf.RoundToInt(value * 100) + "%");
        if (complete != null && value >= 1f) complete();
    }

    /// <summary>
    /// Slot 4 of the splash's WidgetReference is its tip.
    /// </summary>
    void ShowTip(string tip)
    {
        if (MianPanel != null) (MianPanel.GetComponent<WidgetReference>().GetComponentByIndex(4) as UILabel).text = tip;
        GameDebug.Log(tip);
    }

    public override void ExitPage(UnLoadMode mode)
    {
        // Destroying the splash makes MianPanel test null, which switches ShowProgress to
        // completing any step still reporting.
        Destroy(MianPanel);
        // Drops the bundle dependencies recorded against this page, then destroys the page object,
        // marks it destroyed and removes it from its container.
        GamePageStackManager.Instance.bundleContainer.RemoveDependency(this);
        Destroy(gameObject);
        pageState = PageState.Destroy;
        pageContainer.RemoveGamePage(this);
    }

    void OnDestroy()
    {
        // Clears the page stack's "Host" root entry for this page's name when its object is
        // destroyed.
        GamePageStackManager.Instance.ClearRootTrans("Host", this.name);
    }

  



}
