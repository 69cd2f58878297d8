/*
 * Runs one download at a time with WWW and reports the outcome to an IGameHttp responder. The
 * Request overloads record the URL and responder and start a coroutine that fetches text, a
 * texture or a form post. That coroutine calls OnResponse once, with either the payload and a null
 * error or an empty string and the error text, then clears its state. Form posts destroy the
 * component when done, which suits the one-off instances GameHttpRequest adds for them.
 */
using UnityEngine;
using System.Collections;

public class GameHttp : MonoBehaviour
{

    private IGameHttp mResponser;
    private bool mIsRequesting;
    private string mUrl = string.Empty;

    #region Interface
    public bool IsRequest
    {
        get
        {
            return mIsRequesting;
        }
    }

    public string Url
    {
        get
        {
            return mUrl;
        }
    }

    public bool Request<T>(string url, IGameHttp response)
    {
        if (response != null && !string.IsNullOrEmpty(url))
        {
            mUrl = url;
            // Only string and Texture2D are handled; any other type argument returns false without
            // starting a request.
            if (typeof(T) == typeof(string))
            {
                mResponser = response;
                StartCoroutine(RequestString(url));
                return true;
            }
            else if (typeof(T) == typeof(Texture2D))
            {
                mResponser = response;
                StartCoroutine(RequestTexture(url));
                return true;
            }
        }
        return false;
    }

    public bool Request(string url, WWWForm form, IGameHttp response)
    {
        if (response != null && !string.IsNullOrEmpty(url))
        {
            mUrl = url;
            mResponser = response;
            StartCoroutine(RequestWWWForm(url, form));
            return true;
        }

        // Invalid arguments also remove the component, just as a finished form request removes
        // itself.
        Destroy(this);
        return false;
    }
    #endregion


    #region ChildMethod
    IEnumerator RequestString(string url)
    {
        // The coroutine runs up to its first yield inside StartCoroutine, so IsRequest is already
        // true when Request returns; GameHttpRequest uses IsRequest to skip busy workers.
        mIsRequesting = true;
        WWW www = new WWW(url);
        yield return www;
        if (mResponser != null)
        {
            if (string.IsNullOrEmpty(www.error))
            {
                mResponser.OnResponse(this, www.text, null);
            }
            else
            {
                mResponser.OnResponse(this, string.Empty, www.error);
            }
        }
        mUrl = string.Empty;
        mResponser = null;
        www.Dispose();
        mIsRequesting = false;
    }

    IEnumerator RequestTexture(string url)
    {
        mIsRequesting = true;
        WWW www = new WWW(url);
        yield return www;
        if (mResponser != null)
        {
            if (string.IsNullOrEmpty(www.error))
            {
                mResponser.OnResponse(this, www.texture, null);
            }
            else
            {
                // A failed texture download passes an empty string rather than a texture, so
                // responders must check the error before casting the payload.
                mResponser.OnResponse(this, string.Empty, www.error);
            }
        }
        mUrl = string.Empty;
        mResponser = null;
        www.Dispose();
        mIsRequesting = false;
    }

    IEnumerator RequestWWWForm(string url, WWWForm form)
    {
        mIsRequesting = true;
        WWW www = new WWW(url, form);
        yield return www;
        if (mResponser != null)
        {
            if (string.IsNullOrEmpty(www.error))
            {
                mResponser.OnResponse(this, www.text, null);
            }
            else
            {
                mResponser.OnResponse(this, string.Empty, www.error);
            }
        }
        mUrl = string.Empty;
        mResponser = null;
        www.Dispose();
        mIsRequesting = false;
        Destroy(this);
    }
    #endregion
}
