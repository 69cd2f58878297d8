/*
 * Reads and toggles the active state of this component's own GameObject through NGUITools, via the
 * IsDispaly property.
 */
using UnityEngine;

public class MJUIWidget : MonoBehaviour {

    /// <summary>
    /// 是否正在展示
    /// </summary>
    public bool IsDispaly
    {
        get
        {
            return NGUITools.GetActive(gameObject);
        }

        set
        {
            NGUITools.SetActive(gameObject, value);
        }
    }
}
