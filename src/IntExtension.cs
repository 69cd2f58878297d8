using UnityEngine;
using UnityEngine.UI;

public static class IntExtension
{

    /// <summary>
    /// Values are shortened by integer division, which drops the remainder. For example, 123456
    /// gives "12万" and 250000000 gives "2亿".
    /// </summary>
    public static string IntToCount(this ulong me)
    {
        if (me <= 99999)
        {
            return me.ToString();
        }
        else if (me <= 99999999)
        {
            return (me / 10000) + "万";
        }
        else
        {
            return (me / 100000000) + "亿";
        }

    }
    /// <summary>
    /// One-digit values get a leading zero, so 7 gives "07".
    /// </summary>
    public static string FormatToIndex(this int me)
    {
        if (me < 10)
        {
            return "0" + me;
        }
        else
        {
            return me.ToString();
        }

    }
    /// <summary>
    /// Pads the value to three digits, so 5 gives "005" and 42 gives "042".
    /// </summary>
    public static string FormatToOnLineCount(this uint me)
    {
        if (me < 10)
        {
            return "00" + me;
        }
        else if (me < 100)
        {
            return "0" + me;
        }
        else
        {
            return me.ToString();
        }

    }


}
