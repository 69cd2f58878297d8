/*
 * Provides GameObject lookups that search by a case-insensitive name fragment or search up and
 * down the hierarchy for a component. The recursive helpers walk a branch fully before moving to
 * the next sibling, so the first match is the one found earliest in that order.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public static class GameObjectExtension
{
    //根据名称包含查询
    public static GameObject FindByContainStr(this GameObject obj, string Str)
    {
        // obj is ignored, and the scene-wide search covers only active objects. The first name
        // match in the returned array wins, and Unity does not promise any order for that array.
        GameObject[] ObjectArray = Object.FindObjectsOfType(typeof(GameObject)) as GameObject[];

        for (int i = 0; i < ObjectArray.Length; i++)
        {
            if (ObjectArray[i].name.ToLower().Contains(Str.ToLower()))
            {
                return ObjectArray[i];
            }
        }
        GameDebug.LogError("Can't Find The GameObject With String : " + Str, "Normal");
        return null;
    }
    //在子孩子中根据名称包含查询
    public static GameObject FindInChildByContainStr(this GameObject obj, string Str)
    {
        // The search is depth-first and does not check obj itself. A child's name is tested before
        // any of its descendants are searched.
        for (int i = 0; i < obj.transform.childCount; i++)
        {
            GameObject go1 = obj.transform.GetChild(i).gameObject;
            if (go1.name.ToLower().Contains(Str.ToLower()))
            {
                return go1;
            }
            else
            {
                GameObject go2 = go1.FindInChildByContainStr(Str);

                if (go2 == null)
                {
                    continue;
                }
                else
                {
                    return go2;
                }
            }
        }
        return null;
    }


    /// <summary>
    /// 从自身的父节点获得组件
    /// </summary>
    public static T GetCompentFromParent<T>(this GameObject obj) where T : Component
    {
        T script = null;
        // A root object has no parent, so null is returned.
        if (obj.transform.parent != null)
        {
            script = obj.transform.parent.GetComponent<T>();
        }
        return script;
    }
    /// <summary>
    /// 从自身的父节点即父节点的父节点获取组件
    /// </summary>
    public static T GetCompentInParent<T>(this GameObject obj) where T : Component
    {
        T script = obj.GetCompentFromParent<T>();
        // This walks up one ancestor at a time and returns the nearest match, never checking obj
        // itself.
        if (script == null && obj.transform.parent != null)
        {
            script = obj.transform.parent.gameObject.GetCompentInParent<T>();
        }
        return script;
    }
    /// <summary>
    /// 从自身即子节点来获取组建
    /// </summary>
    public static T GetCompentContainChild<T>(this GameObject ori) where T : Component
    {
        T script = null;
        script = ori.transform.GetComponent<T>();


        if (script != null)
        {
            return script;
        }
        // obj's own component comes first. After that, each child is checked before its subtree is
        // searched.
        for (int i = 0; i < ori.transform.childCount; i++)
        {
            script = ori.transform.GetChild(i).GetComponent<T>();
            if (script != null)
            {
                return script;
            }
            else if (ori.transform.GetChild(i).childCount > 0)
            {
                script = ori.transform.GetChild(i).gameObject.GetCompentContainChild<T>();
                if (script != null)
                {
                    return script;
                }
            }
        }
        return script;
    }
    /// <summary>
    /// 从子节点来获取组建
    /// </summary>
    public static List<T> GetCompentsContainChild<T>(this GameObject ori) where T : Component
    {

        List<T> scriptList = new List<T>();
        // obj's own component is excluded. Contains only removes duplicates among direct children,
        // because lists from descendants are appended unchecked, in child-then-subtree order.
        for (int i = 0; i < ori.transform.childCount; i++)
        {
            T script = ori.transform.GetChild(i).GetComponent<T>();
            if (script != null && !scriptList.Contains(script))
            {
                scriptList.Add(script);
            }
            if (ori.transform.GetChild(i).childCount > 0)
            {
                List<T> tempList = ori.transform.GetChild(i).gameObject.GetCompentsContainChild<T>();
                if (tempList != null && tempList.Count > 0)
                {
                    scriptList.AddRange(tempList);
                }
            }
        }
        return scriptList;
    }

}
