using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 预设物体管理器
/// </summary>
public class WidgetReferenceII : MonoBehaviour
{
    [IgnoreInWrap]
    public List<GameObject> gameObjList;

    [IgnoreInWrap]
    public List<MonoBehaviour> componentList;

    [IgnoreInWrap]
    public List<WidgetReferenceII> referenceList;

    /// <summary>
    /// With the lists dropped, every lookup returns null after destruction.
    /// </summary>
    void OnDestroy()
    {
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
                // The first match wins when names repeat.
                if (obj.name == objName) return obj;
            }
        }
        return null;
    }

    public GameObject GetGameObjectByIndex(int index)
    {
        // A negative index passes this check and the list indexer throws; the other index lookups
        // behave the same.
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
            // Looks the component up by its type name on the named object; returns null if the
            // object is not in the list.
            Component compent = obj.GetComponent(compName);
            return compent;
        }
        return null;
    }

    public WidgetReferenceII GetChildReferenceByName(string name)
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

    public WidgetReferenceII GetChildReferenceByIndex(int index)
    {
        if (referenceList != null && referenceList.Count > index)
        {
            return referenceList[index];
        }
        return null;
    }
}
