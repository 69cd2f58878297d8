/*
 * Loads asset bundles from files under Util.DataPath, and tells the game manager once this
 * component wakes.
 */
using System;
using System.IO;
using UnityEngine;
using Object = UnityEngine.Object;
public class ResourceManager : MonoBehaviour
{
    AssetBundle shared = null;

    void Awake()
    {
        initialize();
    }

    void initialize()
    {
        ioo.gameManager.OnResourceInited();
    }

    public AssetBundle LoadBundle(string name)
    {
        byte[] bytes = null;
        AssetBundle bundle = null;
        String url = Util.DataPath + name.ToLower() + ".assetbundle";
        bytes = File.ReadAllBytes(url);
        // The whole file is read into memory first; a missing file throws from File.ReadAllBytes.
        bundle = AssetBundle.CreateFromMemoryImmediate(bytes);
        return bundle;
    }
    void OnDestroy()
    {
        if (shared != null) shared.Unload(true);
    }
}
