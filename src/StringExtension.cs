using UnityEngine;
using UnityEngine.UI;

public static class StringExtension
{
    /// <summary>
    /// Removes every occurrence of each character in turn. An empty array returns the input
    /// unchanged.
    /// </summary>
    public static string Fiter(this string old, char[] fiter)
    {
        for (int i = 0; i < fiter.Length; i++)
        {
            old = old.Replace(fiter[i].ToString(), string.Empty);
        }

        return old;
    }
}
