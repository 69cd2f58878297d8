/*
 * Runs the assigned Lua callback, if any, when iTweenOnComplete is invoked; both Lua references
 * are released on destroy.
 */
using UnityEngine;

public class iTweenOnCompleteLuaCallBack: MonoBehaviour
{

    public LuaInterface.LuaTable dataTable;  
    public LuaInterface.LuaFunction OnCompleteLuaCallBack;
    public void iTweenOnComplete()
    {

        if (OnCompleteLuaCallBack != null)
        {
            OnCompleteLuaCallBack.Call();
        }
    }

    void OnDestroy()
    {
        dataTable = null;
        OnCompleteLuaCallBack = null;
    }
}
