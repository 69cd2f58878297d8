using UnityEngine;

/// <summary>
///枪口发射通天炮
/// </summary>
public class GunFire : MonoBehaviour
{ 
    /// <summary>
    /// Left empty; called as a firing hook.
    /// </summary>
    public void OnFire()
    {

    }
}
