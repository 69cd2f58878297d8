/*
 * Holds global settings as static fields and keeps a list of child-game file-list names, persisted
 * in PlayerPrefs under the key "ChildFlists" as one '_'-joined string. InitFlistFile scans
 * Util.DataPath for files ending in flist.txt and, when the stored list does not match them,
 * passes each found name to SetChildFlist. SetChildFlist rebuilds the joined string from the
 * cached flists array, saves it and reloads flists from the saved value. GetChildFlists loads the
 * stored string into flists and marks the game as a child game, and isHasFlist searches that
 * cached array.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Marked Serializable so Unity can serialize the path and component pair as a field.
/// </summary>
[System.Serializable]
public class Path2Component
{
    public string path;
    public Component comp;
    public Path2Component(string p,Component c){
        this.path = p;
        this.comp = c;
    }
}

public class Const {
	//调试模式-用于内部测试
    public static bool DebugMode = true;
    public static bool UpdateMode = false;
    public static bool isReview = true;
    public static bool isAsyncLoading = false;
    public static bool EnableCorountine = true;
    
    public static bool isRealTurbine = false;
    public static bool isForceUpdate = false;
    
    //Lua编码类型
    public static bool UsePbc = true;       //PBC
    public static bool UseLpeg = true;      //LPEG
    public static bool UsePbLua = true;     //Protobuff-lua-gen
    public static bool UseCJson = true;    //JSON
	public static bool UseSQLite = false;   //SQLite

    public static bool newVersion = false;

    public static int TimerInterval = 1;
    public static int GameFrameRate = 30;

    public static bool IsNewLoad = false;

    public static string Pay_Type = "Apple";


    ///----------------------VERSION RESROUCES------------------
    public static string UserId = string.Empty;
    /// <summary>
    /// 初始包名
    /// </summary>
    public static string PreAppName = "TB_Arcade";
    /// <summary>
    /// 程序名称
    /// </summary>
    public static string AppName = "TB_Arcade";

    public static string AppID = "1120";
    /// <summary>
    /// 应用程序前缀
    /// </summary>
    public static string AppPrefix = AppName + "_";
    /// <summary>
    /// 下载地址
    /// </summary>
    public static string WebUrl = "https://service.gamehost.example/service/sync/resversion?";
    /// <summary>
    /// 服务器地址
    /// </summary>
    public static string masterAddress = "cdnsource.gamehost.example";

    public static string version = "1.2.0";

    public static string rootVer = string.Empty;

    public static int SocketPort = 0;

    public static string SocketAddress = string.Empty;

    public static string planeAppID = string.Empty;

    public static string[] flists = null;

    public static List<string> flistFiles = new List<string>();

    //是否是子游戏
    public static bool isChildGame = false;


    public static bool isSupportNewIAP = true;

    public static bool isSupportAppPause = true;

    public static int supportIAPVer = 2;

    public static Dictionary<string, int> verDic = new Dictionary<string, int>();

    public static void InitFlistFile()
    {
        string[] tempFlists = Directory.GetFiles(Util.DataPath, "*flist.txt");
        for (int i = 0; i < tempFlists.Length; i++)
        {
            string filename = Path.GetFileNameWithoutExtension(tempFlists[i]);
            // Skips the file named hostflist and any name containing Last;
            // GetFileNameWithoutExtension turns a path ending in gameAflist.txt into gameAflist.
            if(!filename.Equals("hostflist")  && !filename.Contains("Last"))
            {
                flistFiles.Add(filename);
            }
        }

        string tempStr = PlayerPrefs.GetString("ChildFlists", "0");
        string[] arr = tempStr.Split('_');
        // The list is rebuilt when its entry count differs from the found files or nothing is
        // stored (the "0" default); two files found with "gameAflist" stored gives 1 ≠ 2, so
        // SetChildFlist runs for both names.
        if(arr.Length != flistFiles.Count || arr[0].Equals("0"))
        {
            for (int i = 0; i < flistFiles.Count; i++)
            {
                SetChildFlist(flistFiles[i]);
            }
        }
    }

    public static string[] GetChildFlists()
    {
        string temp = PlayerPrefs.GetString("ChildFlists", "0");
        // On the "0" default nothing is stored, so flists keeps its current value, possibly null,
        // and isChildGame is left unchanged.
        if (!temp.Equals("0"))
        {
            flists = temp.Split('_');
            for (int i = 0; i < flists.Length; i++)
            {
                GameDebug.LogError(".....GetChildFlists......." + flists[i], "Normal");
            }
            isChildGame = true;
        }
        return flists;
    }

    public static void SetChildFlist(string flist)
    {
        string temp = string.Empty;
        // Joins the cached entries with '_' and appends the new name: flists [a, b] plus c saves
        // "a_b_c", and with flists null only c is saved; duplicates are not checked.
        if (flists == null)
        {
            temp = flist;
        }
        else
        {
            for (int i = 0; i < flists.Length; i++)
            {
                if (temp.Equals(string.Empty))
                {
                    temp = flists[i];
                }
                else
                {
                    temp = temp + "_" + flists[i];
                }
            }
            temp = temp + "_" + flist;
        }
        PlayerPrefs.SetString("ChildFlists", temp);
        // Reading the value back keeps flists equal to what PlayerPrefs now holds.
        string tempStr = PlayerPrefs.GetString("ChildFlists", "0");
        flists = tempStr.Split('_');
    }

    public static void ClearChildFlists()
    {
        // Only the saved key is removed; the cached flists array and isChildGame keep their
        // values.
        PlayerPrefs.DeleteKey("ChildFlists");
    }

    public static bool isHasFlist(string flist)
    {
        bool b = false;
        // Returns false while no list has been loaded or set.
        if(flists == null)
        {
            return b;
        }
        for (int i = 0; i < flists.Length; i++)
        {
            if (flists[i].Equals(flist))
            {
                b = true;
                break;
            }
        }
        return b;
    }
}
