using System;
using UnityEngine;


/// <summary>
/// 	Transform extensions
/// </summary>
public static class TransformExtension
{
    /// <summary>
    /// 	Recursively looks for a transform based on name
    /// </summary>
    /// <returns>
    /// 	The game object transform by name.
    /// </returns>
    /// <param name='oriTransform'>
    /// 	Ori transform.
    /// </param>
    /// <param name='name'>
    /// 	Name.
    /// </param>
    public static Transform FindGameObjectTransformByName(this Transform oriTransform, string name)
    {
        // Depth-first, preorder: each child's name is checked before its subtree, so the first
        // match in hierarchy order wins. The root itself is never compared; null if nothing
        // matches.
        Transform tf = null;

        for (int i = 0; i < oriTransform.childCount; i++)
        {
            Transform childTf = oriTransform.GetChild(i);

            if (childTf.name.Equals(name))
            {
                return childTf;
            }

            if (childTf.childCount > 0)
            {
                tf = childTf.FindGameObjectTransformByName(name);

                if (tf != null)
                {
                    return tf;
                }
            }
        }

        return tf;
    }
}
