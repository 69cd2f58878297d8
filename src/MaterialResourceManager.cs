/*
 * Holds an Inspector-assigned array of materials and has no behaviour of its own.
 */
using UnityEngine;

public class MaterialResourceManager : MonoBehaviour {
    public Material[] ResourceMaterialList;
}
