using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LuaInterface;
using System;

/// <summary>
/// 游戏下载并异步载入assetbundle
/// </summary>
public class DownLoader : BaseLua
{

    /// <summary>
    /// Queue of bundles still waiting to start; Update takes items from the front, so bundles start
    /// in the order they were queued.
    /// </summary>
    List<GameBundle> arrayBundle;
    List<WWW> wList = new List<WWW>();
    public int preLoadCount;

    private int maxLoadCount = 3;
    private int loadingCount;
    private int completeCount;
    private bool isStartLoad = false;
    public delegate void LoadCompleteEvent(GameBundle gameBundle, SceneType sceneType, AssetType assetType);
    public event LoadCompleteEvent LoadComplete;
    private SceneType preSceneType;
    private AssetType assetType;
    public static float progressValue;
    public GamePage curpage;
    private bool test = false;
    // Use this for initialization
    void Awake()
    {
        arrayBundle = new List<GameBundle>();
    }

    /// <summary>
    /// 载入bundle
    /// </summary>
    /// <param name="gameBundle"></param>
    public void LoadBundleBYWWW(GameBundle gameBundle, SceneType sceneType, bool isExist)
    {
        // The scene type is stored because Loading passes it on to LoadComplete when each bundle
        // finishes.
        if (preSceneType != sceneType)
        {
            preSceneType = sceneType;
        }
        // A bundle that another page already holds is not queued: it completes at once, so the
        // page's expected count drops by one (and the last one still builds the page). Otherwise
        // the queue could never reach LoadCount.
        if (!isExist)
        {
            arrayBundle.Add(gameBundle);
        }
        else
        {
            LoadComplete(gameBundle, sceneType, AssetType.Normal);
        }

        // Loading starts only after every bundle the page expects is either queued or counted out.
        // For example, LoadCount 5 with 2 shared bundles starts once 3 are queued.
        if (curpage.LoadCount == arrayBundle.Count)
        {
            preLoadCount = curpage.LoadCount;

            isStartLoad = true;
        }
    }
    // Update is called once per frame
    void Update()
    {
        if (isStartLoad)
        {
            // No more than maxLoadCount (3) WWW requests run at once. With 1 active and 5 queued,
            // two more start on this frame.
            if (wList.Count < maxLoadCount)
            {//分批下载
                int loadCount = maxLoadCount - wList.Count;
                loadCount = loadCount > arrayBundle.Count ? arrayBundle.Count : loadCount;
                for (int i = 0; i < loadCount; i++)
                {
                    // Always index 0, because each started bundle is removed from the front before
                    // the next pass.
                    GameBundle gameBundle = arrayBundle[0];
                    StartCoroutine(Loading(curpage, gameBundle));
                    arrayBundle.RemoveAt(0);
                }
            }

            //----------记录载入进度-------------
            float allValue = 0;
            for (int i = 0; i < wList.Count; i++)
            {
                // Each active request adds its progress, rounded to one decimal, from 0 to 1.
                allValue += float.Parse(wList[i].progress.ToString("#0.0"));
            }
            // Each finished bundle counts as a full 1.0. Failed loads never add to completeCount,
            // so progress can stop below 1.
            allValue += (1 * completeCount);
            // For example, 2 done and one at 0.5 out of preLoadCount 5 gives 2.5/5 = 0.5. If
            // preLoadCount is 0 the result is NaN.
            progressValue = float.Parse((allValue / preLoadCount).ToString("#0.0"));
            if (LoadingManager.Instance.progressDic.ContainsKey(curpage))
            {
                LoadingManager.Instance.progressDic[curpage] = progressValue;
            }
        }

        //------------清理WWW内存-----------
        // An atlas still loading its prefab and texture has left wList but is still counted in
        // loadingCount.
        if (wList.Count == 0 && loadingCount == 0 && isStartLoad)
        {
            isStartLoad = false;
            completeCount = 0;
            progressValue = 0;
            //------------移除当前页-----------------
            if (LoadingManager.Instance.progressDic.ContainsKey(curpage))
            {
                LoadingManager.Instance.PopManager(curpage);
            }
        }
    }


    /// <summary>
    /// 协程-异步载入bundle/atlas
    /// </summary>
    /// <param name="page"></param>
    /// <param name="gameBundle"></param>
    System.Collections.IEnumerator Loading(GamePage page, GameBundle gameBundle)
    {

        loadingCount++;
        string rootPath = "file://" + Util.DataPath + gameBundle.path + ".assetbundle";
        // Set only when the request succeeds. On error it stays null: the PB and atlas steps are
        // skipped and the page is told of a bundle that did not load.
        AssetBundle bundle = null;



        WWW www = new WWW(rootPath);
        wList.Add(www);
        // wList holds the request only while it is in flight; Update reads it for progress and
        // uses an empty list as the end signal.
        yield return www;
        if (www.isDone)
        {
            if (www.error != null)
            {
                GameDebug.LogError("LoadingError>>>>>>>>>" + www.error, "Normal");
            }
            else
            {
                bundle = www.assetBundle;
                completeCount++;
            }

        }
        www.Dispose();

        wList.Remove(www);



        assetType = AssetType.Normal;
        string assetName = gameBundle.bundleName;
        // The "PB" bundle carries protocol definitions. Each name the page returns from
        // GetBundle's GetPBList is read as a TextAsset and passed to the Lua function
        // GolbalPbco.register as (name, bytes).
        if (assetName.Equals("PB") && bundle != null)
        {
            curpage.PBList = curpage.CallPageStackMethod("GetPBList");
            int index = 0;
            while (index < curpage.PBList.Length)
            {
                object pb = curpage.PBList[index];
                string pbname = pb.ToString().Trim();
                TextAsset txt = bundle.Load(pbname, typeof(TextAsset)) as TextAsset;

                byte[] bytes = null;
                if (txt == null)
                {
                    GameDebug.LogError("PB Error -------->"+pbname, "Normal");
                }
                else
                {
                    bytes = txt.bytes;
                }
                if (bytes != null)
                {
                    // The Lua function is looked up once per page and cached on the page.
                    if (curpage.funcGolbalPbco == null) curpage.funcGolbalPbco = ioo.gameManager.GetLuaScriptMgr().GetLuaFunction("GolbalPbco.register");
                    int oldTop = curpage.funcGolbalPbco.BeginPCall();
                    LuaDLL.lua_pushstring(ioo.gameManager.GetLuaScriptMgr().lua.L, pbname);
                    // The bytes are pushed with an explicit length so that zero bytes inside them
                    // do not cut the data short.
                    LuaDLL.lua_pushlstring(ioo.gameManager.GetLuaScriptMgr().lua.L, bytes, bytes.Length);
                    if (curpage.funcGolbalPbco.PCall(oldTop, 2)) curpage.funcGolbalPbco.EndPCall(oldTop);
                }
                index++;
            }
        }

        if (gameBundle.type.Equals("Atlas") && bundle != null)
        {
            //加载图片
            string PrefabName = assetName.Replace("Atlas_", string.Empty).Trim();


            AssetBundleRequest request = bundle.LoadAsync(PrefabName, typeof(GameObject));
            yield return request;

            if (request.isDone)
            {
                GameObject mainAsset = request.asset as GameObject;
                // A missing asset, or one without a UIAtlas, leaves this null; the try block below
                // logs it and the load still completes.
                UIAtlas mainAssetAtlas = mainAsset == null ? null : mainAsset.GetComponent<UIAtlas>();

                string pngURL = "file://" + Util.DataPath + "atlas/" + gameBundle.belong.ToLower() + "/" + PrefabName.Trim() + ".png";

                WWW www02 = new WWW(pngURL);
                yield return www02;
                if (www02.isDone)
                {
                    if (www02.error != null)
                    {
                        GameDebug.LogError(www02.error + "-->" + pngURL, "Normal");
                    }
                    else
                    {
                        try
                        {
                            mainAssetAtlas.spriteMaterial.mainTexture = www02.texture;
                            // Throws KeyNotFoundException if the bundle is no longer in assetDic,
                            // for example after it was unloaded. The catch block logs this.
                            GamePageStackManager.Instance.bundleContainer.assetDic[assetName].instantiate = mainAsset;
                        }
                        catch (Exception e)
                        {
                            GameDebug.LogError("DownLoad " + PrefabName + " error..." + e.Message, "Normal");
                        }
                    }
                }
                www02.Dispose();

            }
            assetType = AssetType.Atlas;
        }

        gameBundle.bundle = bundle;

        //载入每个bundle完成后，通知大场景统计总进度
        // Counted out first: LoadComplete may call StopDownLoad, which resets the count.
        loadingCount--;
        LoadComplete(gameBundle, preSceneType, assetType);
    }

    /// <summary>
    /// 停止下载
    /// </summary>
    public void StopDownLoad()
    {
        // Loading is started with an IEnumerator, which StopCoroutine by name does not stop: every
        // coroutine of this loader is a Loading one. The queue and the requests go with them.
        StopAllCoroutines();
        arrayBundle.Clear();
        wList.Clear();
        loadingCount = 0;
    }
}
