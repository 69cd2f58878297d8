/*
 * Base component with empty virtual hooks Init, Clear, Reset and OnTest for subclasses to
 * override, plus two callback delegate types and a read-only IsTest flag.
 */
using UnityEngine;


public class MJBehaviour : MonoBehaviour
{
    public delegate void MJAction();
    public delegate void MJAction<T>(T obj);

    private bool mIsTest = false;

    protected bool IsTest
    {
        get { return mIsTest; }
    }


    /// <summary>
    /// 单个物体初始化
    /// </summary>
    public virtual void Init()
    {


    }

    public virtual void Clear()
    {

    }

    public virtual void Reset()
    {


    }

    public virtual void OnTest()
    {

    }

}
