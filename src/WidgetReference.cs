/*
 * Gives indexed and named access to lists of objects, components and child WidgetReferences held
 * on a prefab. Index lookups return null when the list is null or too short, and name lookups
 * return the first match. Find(path) searches below this object and caches hits in cache. Before
 * reusing a cached entry, it checks that the entry is still alive and still under this object.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 预设物体管理器
/// </summary>
public class WidgetReference : MonoBehaviour
{
    [IgnoreInWrap]
    public List<GameObject> gameObjList;

    [IgnoreInWrap]
    public List<MonoBehaviour> componentList;

    [IgnoreInWrap]
    public List<WidgetReference> referenceList;

    void OnDestroy()
    {
        // After destruction every lookup returns null and every count 0.
        gameObjList = null;
        componentList = null;
        referenceList = null;
    }

    public GameObject GetGameObjectByName(string objName)
    {
        if (gameObjList != null && gameObjList.Count > 0)
        {
            foreach (var obj in gameObjList)
            {
                // Linear scan; with duplicate names the earlier entry wins.
                if (obj.name == objName) return obj;
            }
        }
        return null;
    }

    public GameObject GetGameObjectByIndex(int index)
    {
        if (gameObjList != null && gameObjList.Count > index)
        {
            return gameObjList[index];
        }
        return null;
    }

    public Component GetComponentByIndex(int index)
    {
        if (componentList != null && componentList.Count > index)
        {
            return componentList[index];
        }
        return null;
    }


    public Component GetComponentByName(string objName, string compName)
    {
        GameObject obj = GetGameObjectByName(objName);
        if (obj != null)
        {
            return obj.GetComponent(compName);
        }
        return null;
    }

    public WidgetReference GetChildReferenceByName(string name)
    {
        if (referenceList != null)
        {
            foreach (var obj in referenceList)
            {
                if (obj.name == name) return obj;
            }
        }
        return null;

    }

    public WidgetReference GetChildReferenceByIndex(int index)
    {
        if (referenceList != null && referenceList.Count > index)
        {
            return referenceList[index];
        }
        return null;
    }
    /// <summary>
    /// Lookups kept by path, so a path is searched for once.
    /// </summary>
    public List<Path2Component> cache = new List<Path2Component>();

    public string AssetPath;

    public GameObject Find(string path)
    {
        // A cached entry is reused only if its component still exists and lies exactly as many
        // levels below this object as the path has names, so an entry DoFind stored for the same
        // path under a different listed object is not returned.
        Path2Component hit = cache.Find(c => c.path == path && c.comp != null && Ancestor(c.comp.transform, path) == transform);
        if (hit != null) return hit.comp.gameObject;
        Transform child = transform.Find(path);
        if (child == null) return null;
        // Each miss adds a new entry; stale ones stay in the list.
        cache.Add(new Path2Component(path, child));
        return child.gameObject;
    }

    // The object as many levels up as the path has names: this object for what Find(path) found.
    static Transform Ancestor(Transform t, string path)
    {
        // For "Panel/Button" the loop climbs two parents from Button; running out of parents gives
        // null.
        foreach (string name in path.Split('/')) if (t != null) t = t.parent;
        return t;
    }

    /// <summary>
    /// Looks the path up below the listed object at index.
    /// </summary>
    public GameObject Find(string path, int index)
    {
        GameObject root = GetGameObjectByIndex(index);
        // Not cached: each call searches below the listed object again.
        Transform child = root == null ? null : root.transform.Find(path);
        return child == null ? null : child.gameObject;
    }

    public Component Find(string path, string compName)
    {
        GameObject obj = Find(path);
        // GetComponent by type name returns null when no such component is attached.
        return obj == null ? null : obj.GetComponent(compName);
    }

    public Component Find(string path, int index, string compName)
    {
        GameObject obj = Find(path, index);
        return obj == null ? null : obj.GetComponent(compName);
    }

    /// <summary>
    /// Finds the component as Find does and keeps it in cache at cacheIndex, for Lua to read.
    /// </summary>
    public void DoFind(string path, int index, string compName, int cacheIndex)
    {
        while (cache.Count <= cacheIndex) cache.Add(new Path2Component(null, null));
        // The loop above pads with empty entries, so cacheIndex 5 on a 2-entry cache adds 4 and
        // index 5 exists; a failed lookup stores a null component there.
        cache[cacheIndex] = new Path2Component(path, Find(path, index, compName));
    }

    public int GetGameObjListCount()
    {
        return gameObjList == null ? 0 : gameObjList.Count;
    }

    public int GetCompListCount()
    {
        return componentList == null ? 0 : componentList.Count;
    }

    public int GetReferenceListCount()
    {
        return referenceList == null ? 0 : referenceList.Count;
    }
}
