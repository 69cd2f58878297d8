/*
 * Groups static helpers: the data folder path, adding a component, loading a GameObject from a
 * bundle, a file's MD5 as hex, and a byte count in readable units.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using UnityEngine;

public class Util
{
    /// <summary>
    /// The data folder, ending in '/'. In review mode off Android the boot skips the unpack, so
    /// the packaged content is read in place.
    /// </summary>
    public static string DataPath
    {
        get
        {
            if (Const.isReview && Application.platform != RuntimePlatform.Android) return AppContentPath();
            return Application.persistentDataPath + "/" + Const.AppName.ToLower() + "/";
        }
    }

    public static string AppContentPath()
    {
        return Application.streamingAssetsPath + "/";
    }

    public static T Add<T>(GameObject go) where T : Component
    {
        return go.AddComponent<T>();
    }

    public static GameObject LoadAsset(AssetBundle bundle, string name)
    {
        // A null bundle gives null, and the as cast also gives null when the named asset is not a
        // GameObject.
        return bundle == null ? null : bundle.Load(name, typeof(GameObject)) as GameObject;
    }

    public static string md5file(string file)
    {
        using (FileStream fs = File.OpenRead(file))
        {
            // BitConverter gives dash-separated hex pairs; removing the dashes and lowering the
            // case yields the 32-character MD5 string.
            return BitConverter.ToString(MD5.Create().ComputeHash(fs)).Replace("-", "").ToLower();
        }
    }

    public static string ByteConvert(float size)
    {
        string[] units = { "B", "KB", "MB", "GB" };
        int i = 0;
        // Divides by 1024 until the size is under 1024 or the unit is GB, so 1536 gives 1.5KB and
        // 2^40 stops at 1024GB; the format keeps at most two decimals.
        while (size >= 1024 && i < units.Length - 1)
        {
            size /= 1024;
            i++;
        }
        return size.ToString("0.##") + units[i];
    }
}
