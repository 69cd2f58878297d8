/*
 * Decides at startup whether resource lists need updating and passes the result to the next
 * loading stage. Check clears earlier replies and starts CheckResource. CheckResource asks the Lua
 * FlistManager for the local version of the host list and, in child-game mode, of each name in
 * Const.flists. It then sends one web request per list, one after another. Each list the server
 * answers with isSuccess true keeps its raw reply in versionDic and sets isUpdate. CheckProgress
 * either runs Load's progress ticks or calls Complete at once, and Complete turns stored replies
 * into version and URL pairs for ResourceUpdateManager, or tells GameManager nothing changed.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.Networking;
using MiniJSON;

public class CheckUpdate : SingletonMono<CheckUpdate> {
    /// <summary>
    /// Load invokes this on every tick, so a handler must be assigned before CheckProgress finds an
    /// update.
    /// </summary>
    public delegate void CheckDelegate(float value);
    public CheckDelegate check;
    /// <summary>
    /// Grows by 0.05 per Load tick and is not reset by Check, so a second update run starts from
    /// where the first stopped.
    /// </summary>
    private float pregressValue = 0;

    /// <summary>
    /// True when the host list or any child list needs updating; hostUpdate is set only for the
    /// host list.
    /// </summary>
    public bool isUpdate;
    public bool hostUpdate;
    private bool stop = false;

    /// <summary>
    /// Maps a list name such as hostflist to the server's raw JSON reply, kept only for lists that
    /// need updating; Complete parses these entries.
    /// </summary>
    private Dictionary<string, string> versionDic = new Dictionary<string, string>();
    private string versionText;

    /// <summary>
    /// Result of FlistManager.GetVersion for the host list: element 0 is the version as a double,
    /// element 1 is a string that Complete copies into Const.rootVer.
    /// </summary>
    private object[] host;
    private LuaScriptMgr uluaMgr;

    public void Start() {
        name = (typeof(CheckUpdate)).Name;
    }

    public void Check() {
        // The Lua VM must already be running with FlistManager loaded, because CheckResource calls
        // into it; GameManager.OnCheckUpdate starts the VM first.
        uluaMgr = ioo.gameManager.uluaMgr;
        versionDic.Clear();
        StartCoroutine(CheckResource());
        // Clearing stop after StartCoroutine still works: CheckResource pauses at its first
        // request, and Load, which reads the flag, starts only after every request has finished.
        stop = false;
    }

    public IEnumerator CheckResource()
    {
        WWW www = null;
        string dataPath = Util.DataPath;
        string url = string.Empty;
        string os = string.Empty;

        // iOS devices and any unlisted platform report ios; Android devices and the Windows editor
        // report android.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            os = "ios";
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            os = "android";
        }
        else if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            os = "android";
        }
        else
        {
            os = "ios";
        }
        //渠道
        string sourceValue = CrossPlatformInterface.Instance.CrossPlatFormInstance.OnAchivePlatformSource();
        // A stored ResourceType of Test sends source=test instead of the channel value; anything
        // else, including the default Release, sends the channel value.
        string resourceType = PlayerPrefs.GetString("ResourceType", "Release");
        host = uluaMgr.CallLuaFunction("FlistManager.GetVersion", new object[] { "hostflist", Util.DataPath });
        double ver = (double)host[0];
        GameDebug.LogError("Host Ver....." + ver,"Normal");
        // The cast truncates toward zero, so a local version of 3.9 is sent as 3.
        int intVer = (int)ver;
        // The first version recorded for a name is kept; later checks in the same session do not
        // overwrite it.
        if (!Const.verDic.ContainsKey("hostflist"))
        {
            Const.verDic.Add("hostflist", intVer);
        }

        string data = "{\"hostflist\":" + intVer + "}";
        // For version 3 the payload {"hostflist":3} is percent-encoded so its braces, quotes and
        // colon can travel inside the query string.
        data = System.Net.HttpUtility.UrlEncode(data);
        // Const.WebUrl is followed directly by appid=, so it must already end with its query
        // separator; os, source and data follow in that order.
        StringBuilder Builder = new StringBuilder(Const.WebUrl).Append("appid=").Append(Const.AppID).Append("&");
        Builder.Append("os=").Append(os).Append("&");
        if (resourceType.Equals("Test"))
        {
            Builder.Append("source=").Append("test").Append("&");
        }
        else
        {
            Builder.Append("source=").Append(sourceValue).Append("&");
        }
        Builder.Append("data=").Append(data);
        string requestURL = Builder.ToString();
        GameDebug.LogError("hostflist URL-->" + requestURL,"Normal");
        www = new WWW(requestURL);
        yield return www;

        // A failed request shows a network tip and ends the whole check, so CheckProgress is never
        // reached and neither the update nor the no-update path starts.
        if (www.error != null) {
            Debug.LogError("error..update..." + www.error);
            ioo.gameManager.loadTip("网络异常,请检查网络后在重试!");
            www.Dispose();
            yield break;
        }

        if (!Directory.Exists(dataPath))
        {
            Directory.CreateDirectory(dataPath);
        }

        // The reply must be a JSON object with a boolean isSuccess; a non-object reply, a missing
        // key or another value type throws here and ends the coroutine.
        var dict = Json.Deserialize(www.text) as Dictionary<string, object>;
        isUpdate = (bool)dict["isSuccess"];
        if (isUpdate)
        {
            hostUpdate = true;
            // Dictionary.Add throws on a repeated key, so names in Const.flists must be unique and
            // must differ from hostflist.
            versionDic.Add("hostflist", www.text);
            GameDebug.LogError("Host Need Update","Normal");
        }
        else
        {
            GameDebug.LogError("Host not Update","Normal");
        }

        www.Dispose();

        if (Const.isChildGame) {
            for (int i = 0; i < Const.flists.Length; i++)
            {
                var child = uluaMgr.CallLuaFunction("FlistManager.GetVersion", new object[] { Const.flists[i], Util.DataPath });
                // When Lua returns nothing for a child list, the request is sent with version 0
                // and nothing is recorded in Const.verDic.
                if (child != null)
                {
                    ver = (double)child[0];
                    GameDebug.LogError(Const.flists[i] + " ver....." + ver,"Normal");
                    intVer = (int)ver;
                    if (!Const.verDic.ContainsKey(Const.flists[i]))
                    {
                        Const.verDic.Add(Const.flists[i], intVer);
                    }

                    data = "{\"" + Const.flists[i] + "\":" + intVer + "}";
                    data = System.Net.HttpUtility.UrlEncode(data);
                    StringBuilder Builder2 = new StringBuilder(Const.WebUrl).Append("appid=").Append(Const.AppID).Append("&");
                    Builder2.Append("os=").Append(os).Append("&");
                    if (resourceType.Equals("Test"))
                    {
                        Builder2.Append("source=").Append("test").Append("&");
                    }
                    else
                    {
                        Builder2.Append("source=").Append(sourceValue).Append("&");
                    }
                    Builder2.Append("data=").Append(data);
                    requestURL = Builder2.ToString();
                    GameDebug.LogError(Const.flists[i] + " URL-->" + requestURL,"Normal");
                    www = new WWW(requestURL);
                    yield return www;
                    if (www.error != null) {
                        Debug.LogError("CheckUpdate Error..............." + www.error);
                        ioo.gameManager.loadTip("网络异常,请检查网络后在重试!");
                        www.Dispose();
                        yield break;
                    }
                    dict = Json.Deserialize(www.text) as Dictionary<string, object>;
                    bool isUp = (bool)dict["isSuccess"];
                    if (isUp)
                    {
                        versionDic.Add(Const.flists[i], www.text);
                        GameDebug.LogError(Const.flists[i]+" need Update","Normal");
                        // After the host reply sets it, isUpdate only goes from false to true, so
                        // one child needing an update is enough even when the host list does not.
                        if (!isUpdate)
                        {
                            isUpdate = true;
                        }
                    }
                    else
                    {
                        GameDebug.LogError(Const.flists[i] + " not Need Update","Normal");
                    }
                    www.Dispose();
                }
                else
                {
                    data = "{\"" + Const.flists[i] + "\":" + 0 + "}";
                    data = System.Net.HttpUtility.UrlEncode(data);
                    StringBuilder Builder2 = new StringBuilder(Const.WebUrl).Append("appid=").Append(Const.AppID).Append("&");
                    Builder2.Append("os=").Append(os).Append("&");
                    if (resourceType.Equals("Test"))
                    {
                        Builder2.Append("source=").Append("test").Append("&");
                    }
                    else
                    {
                        Builder2.Append("source=").Append(sourceValue).Append("&");
                    }
                    Builder2.Append("data=").Append(data);
                    requestURL = Builder2.ToString();
                    GameDebug.LogError(Const.flists[i] + " URL-->" + requestURL,"Normal");
                    www = new WWW(requestURL);
                    yield return www;
                    if (www.error != null)
                    {
                        Debug.LogError("CheckUpdate Error..............." + www.error);
                        ioo.gameManager.loadTip("网络异常,请检查网络后在重试!");
                        www.Dispose();
                        yield break;
                    }
                    dict = Json.Deserialize(www.text) as Dictionary<string, object>;
                    bool isUp = (bool)dict["isSuccess"];
                    if (isUp)
                    {
                        versionDic.Add(Const.flists[i], www.text);
                        if (!isUpdate)
                        {
                            isUpdate = true;
                        }
                    }
                    else
                    {
                        GameDebug.LogError(Const.flists[i] + " not Need Update","Normal");
                    }
                    www.Dispose();
                }
            }     
        }
        else {
            GameDebug.LogError("No Child Game Need Update","Normal");
        }      
        CheckProgress();       
    }

    public void CheckProgress() {
        // With forced update on, neither Load nor Complete runs from here and currLoad is left
        // unchanged.
        if (Const.isForceUpdate)
        {
            return;
        }
        ioo.gameManager.currLoad = CurrentLoadType.OnCheckUpdate;
        if (isUpdate)
        {
            StartCoroutine(Load());
        }
        else {
            Complete();
        }
    }

    IEnumerator Load() {
        while (!stop)
        {
            // Each tick waits 0.15 seconds and adds 0.05, so the value reaches about 1.0 after 20
            // ticks (roughly 3 seconds) and keeps rising afterwards, since nothing caps it.
            yield return new WaitForSeconds(0.15f);
            pregressValue += 0.05f;
            check(pregressValue);
        }
    }

    public void Complete() {
        stop = true;
        StopCoroutine(Load());

        // Reads host, so Complete needs a finished CheckResource.
        Const.rootVer = (string)host[1];
        if (isUpdate)
        {
            Dictionary<string, List<string>> updateFlists = new Dictionary<string, List<string>>();          
            foreach (var item in versionDic.Keys)
            {
                // Each reply has the shape
                // {"isSuccess":true,"data":{"hostflist":{"ver":5,"url":"..."}}}; the long cast
                // means ver must be a whole number, and this example yields the entry hostflist
                // with the list [5, url].
                var dict = Json.Deserialize(versionDic[item]) as Dictionary<string, object>;
                var data = dict["data"] as Dictionary<string, object>;
                var child = data[item] as Dictionary<string, object>;
                string ver = ((long)child["ver"]).ToString();
                string url = child["url"] as string;
                List<string> temp = new List<string>();
                temp.Add(ver);
                temp.Add(url);
                updateFlists.Add(item, temp);
            }

            SingletonMono<ResourceUpdateManager>.Instance.StartRun(updateFlists);
            versionDic.Clear();
        }
        else {
            ioo.gameManager.ResourceNoUpdade();
        }
    }
}
