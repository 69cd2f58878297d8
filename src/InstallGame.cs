/*
 * Installs one named resource list (flist) on demand. StartRun either reuses an earlier downloaded
 * "Last<name>.txt" list through the Lua FlistManager, or asks the web service for the list's
 * version and URL and lets a ResourceLoader download the list. The loader then calls back into
 * this class: StartInstall once its file info is filled, LoadProgress for each entry, and finally
 * InstallSuccess or InstallFail, each reported to listeners as an "Install_*" notification. The
 * counters and the loader are instance state reset by each StartRun, so one install runs at a
 * time.
 */
using UnityEngine;
using System.Collections;
using MiniJSON;
using System.Text;
using System.IO;
using System.Collections.Generic;

public class InstallGame : SingletonMono<InstallGame>
{
    public string flistName = null;

    public ResourceLoader loader = null;

    /// <summary>
    /// Byte sizes summed from the loader's size list; Util.ByteConvert turns them into display
    /// text.
    /// </summary>
    public float totalRam = 0f;

    public float currentRam = 0f;

    public int totalCount = 0;

    public int currentCount = 0;

    private string dataPath = null;

    public void Start()
    {
        this.name = "Install";
    }

    public void StartRun(string flistName)
    {
        GameDebug.LogError("Install-------------------->" + flistName);
        this.flistName = flistName;
        totalRam = 0f;
        currentRam = 0f;
        totalCount = 0;
        currentCount = 0;
        dataPath = Util.DataPath;
        // "<name>.txt" is written by ResourceLoader only after every listed file passed its MD5
        // check, so its presence means this list is already installed.
        string flistLocalPath = dataPath + flistName + ".txt";
        if (File.Exists(flistLocalPath))
        {
            Debug.LogError("Not Install Again--->"+flistName);
            return;
        }

        // A "Last" list without the final list means an earlier attempt fetched the list but did
        // not finish; Lua builds the file info from it and the install continues without asking
        // the server again.
        string lastfile = dataPath + "Last" + flistName + ".txt";
        if (File.Exists(lastfile))
        {
            var result = ioo.gameManager.uluaMgr.CallLuaFunction("FlistManager.GetInstallFlist", new object[] { flistName, dataPath });
            // Index 5 of the Lua result carries the version; Lua numbers arrive as double, hence
            // the double cast before int. Indexes 1 to 4 are read by AddLoadInfo.
            int newVer = (int)(double)result[5];
            Const.verDic[flistName] = newVer;
            loader = new ResourceLoader(flistName, newVer.ToString(), false);
            loader.AddLoadInfo(result);
            StartInstall();
        }
        else
        {
            StartCoroutine(GetFlist());
        }
    }

    /// <summary>
    /// Asks the web service for the current version and URL of flistName, then starts the loader's
    /// list download, which later calls StartInstall or InstallFail.
    /// </summary>
    public IEnumerator GetFlist()
    {
        WWW www = null;
        string dataPath = Util.DataPath;
        string url = string.Empty;
        string os = string.Empty;
        // Only Android and the Windows editor use "android"; every other platform falls back to
        // "ios".
        if (Application.platform == RuntimePlatform.IPhonePlayer)//IOS平台
        {
            os = "ios";
        }
        else if (Application.platform == RuntimePlatform.Android)//android平台
        {
            os = "android";
        }
        else if (Application.platform == RuntimePlatform.WindowsEditor)//windwos editor
        {
            os = "android";
        }
        else
        {
            os = "ios";
        }

        var sourceValue = CrossPlatformInterface.Instance.CrossPlatFormInstance.OnAchivePlatformSource();
        // Setting the "ResourceType" preference to "Test" replaces the platform-reported source
        // with "test" in the query.
        var sourceValue_t = PlayerPrefs.GetString("ResourceType", "Release");

        // The data parameter maps the list name to 0, e.g. flistName "ui" gives {"ui":0} before
        // URL encoding.
        string data = "{\"" + flistName + "\":" + 0 + "}";
        data = HttpUtility.UrlEncode(data);
        StringBuilder Builder2 = new StringBuilder(Const.WebUrl).Append("appid=").Append(Const.AppID).Append("&");
        Builder2.Append("os=").Append(os).Append("&");
        if (sourceValue_t.Equals("Test")) {

            Builder2.Append("source=").Append("test").Append("&");
        } else {

            Builder2.Append("source=").Append(sourceValue).Append("&");
        }
        Builder2.Append("data=").Append(data);
        string requestURL = Builder2.ToString();

        GameDebug.LogError(flistName+" URL---------------->" + requestURL);

        www = new WWW(requestURL);
        yield return www;

        if (www.error != null)
        {
            GameDebug.LogError(flistName+" Install Error..............." + www.error);
            // Error type 0 marks a failed web service request; the loader reports types 1 to 3.
            InstallFail(0);
            www.Dispose();
            yield break;
        }
        // Expected reply shape is {"data":{"<flistName>":{"ver":<integer>,"url":"..."}}}; MiniJSON
        // yields integers as long, hence the cast below. A missing key throws here instead of
        // reaching InstallFail.
        Dictionary<string, object> dict = Json.Deserialize(www.text) as Dictionary<string, object>;
        Dictionary<string, object> flistData = dict["data"] as Dictionary<string, object>;
        Dictionary<string, object> flist = flistData[flistName] as Dictionary<string, object>;
        string ver = ((long)flist["ver"]).ToString();
        string flistDataUrl = flist["url"] as string;
        // Stored before the download so InstallSuccess can build the version text from
        // Const.verDic.
        Const.verDic[flistName] = int.Parse(ver);
        www.Dispose();

        loader = new ResourceLoader(flistName, ver, false);
        StartCoroutine(loader.DownLastFlist(flistDataUrl));
    }

    public void StartInstall()
    {
        // Added rather than assigned; StartRun has reset these to zero.
        totalRam += loader.totalRam;
        totalCount += loader.totalCount;

        string ramText = Util.ByteConvert(totalRam);
        CSFrameMessager.Notify("Install_Start",ramText);

        StartCoroutine(loader.StartDown());
    }

    /// <summary>
    /// The loader calls this once per list entry, downloaded or already present, so currentCount
    /// ends equal to totalCount; e.g. 3 of 12 entries gives a value of 0.25. loader.currentRam
    /// holds only the current entry's size.
    /// </summary>
    public void LoadProgress()
    {
        currentRam += loader.currentRam;
        currentCount++;
        float value = (float)currentCount / (float)totalCount;

        string ramText = Util.ByteConvert(currentRam);
        CSFrameMessager.Notify("Install_Progress", value, ramText);
    }

    /// <summary>
    /// Builds the version text from every entry of Const.verDic in enumeration order: "hostflist"
    /// sets the text to its number and other entries append ".&lt;ver&gt;", so hostflist 12
    /// followed by ui 3 gives rootVer + "(12.3)".
    /// </summary>
    public void InstallSuccess()
    {
        loader.Clear();
        loader = null;
        Const.SetChildFlist(flistName);

        string str = string.Empty;
        foreach (string key in Const.verDic.Keys)
        {
            if (key.Equals("hostflist"))
            {
                str = Const.verDic[key].ToString();
            }
            else
            {
                str = str + "." + Const.verDic[key].ToString();
            }
        }
        Const.version = Const.rootVer + "(" + str + ")";
        PlayerPrefs.SetString("Version", Const.version);
        CSFrameMessager.Notify("Install_Success");
    }

    /// <summary>
    /// Works with or without a loader, since GetFlist can fail before one exists.
    /// </summary>
    public void InstallFail(int errorType)
    {
        if (loader != null)
        {
            loader.Clear();
        }
        loader = null;
        CSFrameMessager.Notify("Install_Fail", errorType);
    }
}
