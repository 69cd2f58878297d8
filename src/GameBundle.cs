using UnityEngine;

/// <summary>
/// One asset bundle entry. Shared between pages through GameBundleContainer.assetDic, keyed by
/// bundleName.
/// </summary>
public class GameBundle
{
    /// <summary>
    /// 是否异步加载
    /// </summary>
    public bool isUnLoad = false;
    /// <summary>
    /// bundle 类型
    /// </summary>
    public string type = "bundle";
    /// <summary>
    /// bundle asset
    /// </summary>
    public AssetBundle bundle = null;
    /// <summary>
    /// /实例化后的对象
    /// </summary>
	public GameObject instantiate = null;
    /// <summary>
    /// bundle相当路径
    /// </summary>
    public string path = null;
    /// <summary>
    /// bundle文件名
    /// </summary>
    public string bundleName = string.Empty;
    /// <summary>
    /// prefab名字
    /// </summary>
    public string panelName = string.Empty;
    /// <summary>
    /// 属于哪个场景
    /// </summary>
    public string belong = null;


    /// <summary>
    /// 卸载当前资源
    /// </summary>
    /// <param name="unLoadAllLoadedObjects"></param>
    /// <returns></returns>
    public bool UnLoad(bool unLoadAllLoadedObjects = true)
    {
        if (bundle != null)
        {
            bundle.Unload(unLoadAllLoadedObjects);
            // With false, the loaded objects survive and the bundle reference is kept. A later
            // call can still unload them fully.
            if (unLoadAllLoadedObjects)
            {
                bundle = null;
            }
            return true;
        }
        else
        {
            // Reached when the bundle never loaded or was already unloaded with true.
            Debug.LogError("Asset不存在或者载入出错 ------>" + bundleName + "_" + belong);
            return false;
        }
    }
}
