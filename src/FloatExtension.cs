/*
 * Mathf.FloorToInt rounds down, so 2.7f gives 2 and -2.3f gives -3.
 */
using UnityEngine;
using UnityEngine.UI;

public static class FloatExtension
{
    public static int FloatToInt(this float me)
    {
        return Mathf.FloorToInt(me);
    }
}
