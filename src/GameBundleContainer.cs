/*
 * Keeps a cache of GameBundle objects by asset name, shared by pages, and tracks which pages use
 * each asset name. Pages get bundles from Create or CreateByArray. They then load them from disk
 * at once through LoadBundle, or in the background through LoadBundleBYWWW, which caches the
 * bundle first and hands it to the page's DownLoader. Each asset name is tied to a list of pages
 * in assetDependency. When RemoveDependency or DeleteBundleAsset empties a list, the bundle is
 * unloaded and dropped from the cache, and the list is queued in clearAssetList. FreshResources,
 * called with a page whose isClearAsset flag is set, then removes those lists and frees unused
 * assets.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LuaInterface;
using System.IO;

public class GameBundleContainer
{

    /// <summary>
    /// 释放大场景资源标识
    /// </summary>
    public bool isClearAsset = false;
    /// <summary>
    /// 公共资源字典
    /// </summary>
    public Dictionary<string, GameBundle> assetDic = new Dictionary<string, GameBundle>();
    /// <summary>
    /// (依赖于各个page)资源对应该bundleAsset名字
    /// </summary>
    public Dictionary<List<GamePage>, string> assetDependency = new Dictionary<List<GamePage>, string>();

    /// <summary>
    /// Emptied page lists waiting for FreshResources to remove them from assetDependency. Removing
    /// a key inside the foreach loops over assetDependency.Keys would throw, so removal is put off.
    /// </summary>
    public List<List<GamePage>> clearAssetList = new List<List<GamePage>>();

    public GameBundle GetBundleByName(string name)
    {
        if (assetDic != null && assetDic.ContainsKey(name))
        {
            return assetDic[name];
        }
        else
        {
            return null;
        }
    }

    public void CreateDependency(string assetName, GamePage page)
    {
        // The page is added to the existing user list for this asset name. It is not checked for
        // duplicates, so adding the same page twice needs two removals. A list emptied earlier and
        // still waiting in clearAssetList is in use again, so FreshResources must keep it.
        if (assetDependency.ContainsValue(assetName))
        {
            foreach (var item in assetDependency.Keys)
            {
                if (assetDependency[item] == assetName)
                {
                    item.Add(page);
                    clearAssetList.Remove(item);
                }
            }
        }
        else
        {
            List<GamePage> list = new List<GamePage> { page };
            assetDependency[list] = assetName;
        }
    }

    /// <summary>
    /// Updates a cached entry in place, so anyone holding that GameBundle sees the new bundle.
    /// Otherwise it creates and caches a new one.
    /// </summary>
    public void AddAsset(string assetName,AssetBundle bundle)
    {
        GameBundle gb = null;
        if (assetDic.ContainsKey(assetName))
        {
            gb = assetDic[assetName];
        }
        else
        {
            gb = new GameBundle();
            assetDic.Add(assetName, gb);
        }
        gb.bundle = bundle;
        gb.bundleName = assetName;
    }

    public bool AssetExist(string assetName)
    {
        if (assetDic.ContainsKey(assetName))
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Returns the cached GameBundle when the name is known and ignores the table's other fields. A
    /// new one is filled from the table but is not cached here; LoadBundleBYWWW caches it later.
    /// </summary>
    public GameBundle Create(LuaTable table)
    {
        string bundleName = table["bundleName"] as string;
        GameBundle gameBundle = null;

        if (assetDic.ContainsKey(bundleName))
        {
            gameBundle = assetDic[bundleName];
        }
        else
        {
            gameBundle = new GameBundle();
            gameBundle.bundleName = bundleName;
            gameBundle.panelName = table["panelName"] as string;
            gameBundle.path = table["path"] as string;
            gameBundle.type = table["type"] as string;
            gameBundle.belong = table["belong"] as string;
        }

        return gameBundle;
    }



    /// <summary>
    /// Works like Create, but reads fields by position: name, panel name, belong, type, path.
    /// </summary>
    public GameBundle CreateByArray(System.Collections.ArrayList table)
    {
        string bundleName = (string)table[0];
        GameBundle gameBundle = null;

        if (assetDic.ContainsKey(bundleName))
        {
            gameBundle = assetDic[bundleName];
        }
        else
        {
            gameBundle = new GameBundle();
            gameBundle.bundleName = bundleName;
            gameBundle.panelName = (string)table[1];
            gameBundle.belong = (string)table[2];
            gameBundle.type = (string)table[3];
            gameBundle.path = (string)table[4];
        }
        return gameBundle;
    }

    /// <summary>
    /// 通过指定路径进行Bundle同步加载
    /// </summary>
    /// <param name="assetName"></param>
    /// <param name="uri"></param>
    public AssetBundle LoadBundleByPath(string assetName, string uri)
    {
        // An empty or null path returns null and caches nothing.
        if (string.IsNullOrEmpty(uri))
        {
            return null;
        }


        byte[] bytes = null;
        bytes = File.ReadAllBytes(uri);



        AssetBundle bundle = null;
        bundle = AssetBundle.CreateFromMemoryImmediate(bytes);
        GameBundle gameBundle = new GameBundle();
        gameBundle.bundle = bundle;
        gameBundle.bundleName = assetName;
        // Dictionary.Add throws when the name is already cached; LoadBundle checks for that before
        // calling.
        assetDic.Add(assetName, gameBundle);

        return bundle;
    }

    /// <summary>
    /// 同步加载bundle资源
    /// </summary>
    /// <param name="gameBundle"></param>
    /// <returns></returns>
    public bool LoadBundle(GameBundle gameBundle)
    {

        // A cached name returns true without loading or setting the argument's bundle. A missing
        // file returns false.
        if (!assetDic.ContainsKey(gameBundle.bundleName))
        {
            string path = Util.DataPath + gameBundle.path + ".assetbundle";
            if (!System.IO.File.Exists(path))
            {
                return false;
            }


            AssetBundle bundle = new AssetBundle();
            // LoadBundleByPath caches its own new GameBundle under this name, and the argument
            // gets the same AssetBundle.
            bundle = LoadBundleByPath(gameBundle.bundleName, path);
            gameBundle.bundle = bundle;
        }
        return true;
    }

    /// <summary>
    /// 异步载入bundle和Atlas
    /// </summary>
    /// <param name="page"></param>
    /// <param name="gameBundle"></param>
    /// <param name="sceneType"></param>

    public void LoadBundleBYWWW(GamePage page, GameBundle gameBundle, SceneType sceneType = SceneType.Login)
    {
        bool isExist = false;
        // Caching before the load starts means a later page asking for the same name gets isExist
        // true, and its DownLoader does not load it again.
        if (assetDic.ContainsKey(gameBundle.bundleName))
        {//判断当前asset已被其他page引用
            isExist = true;
        }
        else
        {
            //缓存当前加载的bundle
            assetDic.Add(gameBundle.bundleName, gameBundle);
        }
        page.downLoader.LoadBundleBYWWW(gameBundle, sceneType, isExist);
    }



    /// <summary>
    /// 移除依赖
    /// </summary>
    /// <param name="page"></param>
    public void RemoveDependency(GamePage page)
    {
        string removeAssetName = null;
        string pageName = page.name;
        // A list emptied here unloads its bundle with all loaded objects, drops it from the cache
        // and sets the page flag. Unlike DeleteBundleAsset, this method does not call
        // FreshResources.
        foreach (var item in assetDependency.Keys)
        {
            if (item.Contains(page))
            {
                item.Remove(page);
                if (item.Count == 0)
                {
                    removeAssetName = assetDependency[item];
                    clearAssetList.Add(item);
                    GameBundle gameBundle = assetDic[removeAssetName];
                    gameBundle.UnLoad();
                    assetDic.Remove(removeAssetName);
                    page.isClearAsset = true;
                }
            }
        }
    }


    /// <summary>
    /// 移除bundle资源
    /// </summary>
    public void DeleteBundleAsset(GamePage page, string assetName)
    {
        string pageName = page.name;
        // Only the list for assetName is changed; the page stays in the lists for other assets.
        foreach (var item in assetDependency.Keys)
        {
            if (assetDependency[item] == assetName)
            {
                item.Remove(page);
                if (item.Count == 0)
                {
                    GameBundle gameBundle = assetDic[assetName];
                    gameBundle.UnLoad();
                    assetDic.Remove(assetName);
                    clearAssetList.Add(item);
                    page.isClearAsset = true;
                }
            }
        }

        FreshResources(page);
    }

    public void FreshResources(GamePage page)
    {
        if (page.isClearAsset)
        {
            // Does nothing unless a removal set this page's flag. The bundles were already
            // unloaded when their lists emptied.
            Resources.UnloadUnusedAssets();
            int clearCount = clearAssetList.Count;
            for (int i = 0; i < clearCount; i++)
            {
                assetDependency.Remove(clearAssetList[i]);
            }
            clearAssetList.Clear();
            page.isClearAsset = false;
        }
    }
}
