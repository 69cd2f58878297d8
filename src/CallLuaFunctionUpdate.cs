/*
 * Calls an assigned Lua function every frame while one is set, and drops it on destroy.
 */
using UnityEngine;


public class CallLuaFunctionUpdate : MonoBehaviour
{
    public LuaInterface.LuaFunction updateCallBack;
	// Update is called once per frame
	void Update ()
    {
        if (updateCallBack != null)
        {
            updateCallBack.Call();
        }
	}


    void OnDestroy ()
    {
        updateCallBack = null;
    }
}
