/*
 * Keeps bullet materials in one flat array and serves them through a static Instance, which the
 * first component to run Awake registers.
 */
using UnityEngine;

public class MaterialResource : MonoBehaviour 
{
    public Material[] BulletMaterialList;
    static MaterialResource instance=null;

    public static MaterialResource Instance
    {
        get { return instance; }
    }
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }
    /// <summary>
    /// 获取子弹材料
    /// </summary>
    /// <param name="bulletKind">子弹类型</param>
    /// <param name="_index">子弹几倍</param>
    /// <returns></returns>
    public Material GetMaterialBullet(int bulletKind,int _index)
    {
        // Each bullet kind has four slots, and _index starts at 1. Kind 2 with _index 3 gives slot
        // 2*4+3-1 = 10. An index outside the array throws before the null check is reached.
        int CalculatedType = bulletKind * 4 + _index-1;

        Material mat = BulletMaterialList[CalculatedType];

        if (mat == null)
        {
            GameDebug.LogError("Bullet Material  is not exist");
            return null;
        }

        return mat;
    }
}
