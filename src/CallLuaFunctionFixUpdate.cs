/*
 * Calls an assigned Lua function once per physics step, and drops the reference on destroy.
 */
using UnityEngine;


public class CallLuaFunctionFixUpdate : MonoBehaviour
{
    public LuaInterface.LuaFunction fixupdateCallBack;
    void FixedUpdate()
    {
        if (fixupdateCallBack != null)
        {
            fixupdateCallBack.Call();
        }

    }

    void OnDestroy()
    {
        fixupdateCallBack = null;
    }
}
