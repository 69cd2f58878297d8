/*
 * Sets one gun's local rotation to a pure z-axis angle, picking the gun by its index in gunList.
 */
using System.Collections.Generic;
using UnityEngine;

public class GunControl : MonoBehaviour
{
    public GunFire gunFire;
    public List<Transform> gunList = new List<Transform>();

    public void QuaternionR(float rote, int index)
    {
        gunList[index].localRotation = Quaternion.Euler(new Vector3(0, 0, rote));
    }
}
