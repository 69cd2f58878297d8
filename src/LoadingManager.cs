/*
 * Tracks the loading progress of pages as a singleton component, found or created on a GameObject
 * named by CONTAINERNAME. PushManager registers a page at 0. PopManager counts finished pages and
 * resets everything once that count matches the registered pages. Each frame, Update broadcasts
 * the combined progress as "Loader_Progress".
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LoadingManager : MonoBehaviour
{
    private static GameObject obj = null;
    public static string CONTAINERNAME = "LoadingManager";
    private static LoadingManager instance = null;

    public Dictionary<GamePage, float> progressDic = new Dictionary<GamePage, float>();
    private int completeCount = 0; // 加载完成数量

    public int curLoaderCount
    {
        get { return GamePageStackManager.Instance.pageContainer.PagesCount; }
    }

    public static GameObject Obj
    {
        get
        {
            if (obj == null)
            {
                obj = GameObject.Find(CONTAINERNAME);
                if (obj == null) obj = new GameObject(CONTAINERNAME);
            }
            return obj;
        }
    }


    public static LoadingManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = LoadingManager.Obj.GetComponent<LoadingManager>();
                if (instance == null) instance = LoadingManager.Obj.AddComponent<LoadingManager>();
            }
            return instance;
        }
    }

    public void PushManager(GamePage page)
    {
        // Dictionary.Add throws if the same page is pushed twice before the reset.
        progressDic.Add(page, 0);
    }

    public void PopManager(GamePage page)
    {
        // Pages are counted, not removed: with three pushed, the third pop clears the dictionary
        // and the counter.
        completeCount++;
        if(completeCount == progressDic.Count)
        {
            progressDic.Clear();
            completeCount = 0;
        }
    }

    /// <summary>
    /// 刷新进度
    /// </summary>
    private void Update()
    {
        if(progressDic.Count > 0)
        {
            float _progress = 0;
            foreach (var item in progressDic.Values)
            {
                // Each value is divided by the page container's count, not by the dictionary's:
                // entries 0.5 and 1.0 with two pages give 0.75.
                _progress += item / curLoaderCount;
            }
            CSFrameMessager.Notify("Loader_Progress", new object[] { _progress });
        }
    }
}
