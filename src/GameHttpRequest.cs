/*
 * Spreads string and texture downloads over a list of GameHttp workers and queues them when every
 * worker is busy. The static Request hands a URL to the first idle worker or, failing that, stores
 * it in a per-type queue keyed by URL. Update then releases at most one queued entry every fifth
 * frame, strings before textures. Form posts skip the pool and get a fresh GameHttp component each
 * time.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameHttpRequest : MonoBehaviour
{
    public int MaxRequestCount = 20;
    public List<GameHttp> mGameHttpList = new List<GameHttp>();
    private Dictionary<string, IGameHttp> mGameHttpPool_String = new Dictionary<string, IGameHttp>();
    private Dictionary<string, IGameHttp> mGameHttpPool_Texture = new Dictionary<string, IGameHttp>();


    #region UnityFunction
    private static GameHttpRequest instance = null;

    /// <summary>
    /// Set in Awake and cleared in OnDestroy; the static Request methods use it directly, so they
    /// need a live instance.
    /// </summary>
    public static GameHttpRequest Instance
    {
        get
        {
            return instance;
        }
    }

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }

    void Update()
    {
        // At 60 frames per second this releases at most 12 queued requests a second.
        if (Time.frameCount % 5 == 0)
        {
            GameHttp http = GetIdleGameHttp();
            if (http != null)
            {
                if (mGameHttpPool_String.Count > 0)
                {
                    // Only one entry is taken, and the loop breaks right after Remove, so the
                    // changed dictionary is never enumerated again; enumeration order is not
                    // specified, so queued requests are not strictly served in arrival order.
                    foreach (KeyValuePair<string, IGameHttp> tempItem in mGameHttpPool_String)
                    {
                        http.Request<string>(tempItem.Key, tempItem.Value);
                        mGameHttpPool_String.Remove(tempItem.Key);
                        break;
                    }
                }
                else if (mGameHttpPool_Texture.Count > 0)
                {
                    foreach (KeyValuePair<string, IGameHttp> tempItem in mGameHttpPool_Texture)
                    {
                        http.Request<Texture2D>(tempItem.Key, tempItem.Value);
                        mGameHttpPool_Texture.Remove(tempItem.Key);
                        break;
                    }
                }
            }

        }

    }
    #endregion


    #region ChildMethod
    private GameHttp GetIdleGameHttp()
    {
        for (int i = 0; i < mGameHttpList.Count; i++)
        {
            if (!mGameHttpList[i].IsRequest)
            {
                return mGameHttpList[i];
            }
        }
        return null;
    }

    private bool RequestInternal<T>(string url, IGameHttp response)
    {
        GameHttp http = GetIdleGameHttp();
        if (http != null)
        {
            return http.Request<T>(url, response);
        }

        if (typeof(T) == typeof(string))
        {
            // A URL already queued returns false and keeps its first responder; the same URL can
            // still be fetched twice if an idle worker takes it each time.
            if (!mGameHttpPool_String.ContainsKey(url))
            {
                mGameHttpPool_String.Add(url, response);
                return true;
            }
            return false;
        }
        else if (typeof(T) == typeof(Texture2D))
        {
            if (!mGameHttpPool_Texture.ContainsKey(url))
            {
                mGameHttpPool_Texture.Add(url, response);
                return true;
            }
            return false;
        }
        return false;
    }

    private bool RequestInternal(string url, WWWForm form, IGameHttp response)
    {
        GameHttp http = gameObject.AddComponent<GameHttp>();
        return http.Request(url, form, response);
    }
    #endregion


    #region Interface
    public static bool Request<T>(string url, IGameHttp response)
    {
        return instance.RequestInternal<T>(url, response);
    }

    public static bool RequestForm(string url, WWWForm form, IGameHttp response)
    {
        return instance.RequestInternal(url, form, response);
    }
    #endregion
}
