/*
 * Relays this object's trigger enter, exit and stay events to optional Lua functions, passing this
 * GameObject, the other collider and TriggerController. TriggerController works as a switch: while
 * it is false, no callback runs. On destroy, each callback that is set is disposed and cleared, so
 * this component owns the Lua functions assigned to it.
 */
using UnityEngine;


public class ColliderTriggerEventLuaCallBack : MonoBehaviour
{
	void OnTriggerEnter (Collider other)
	{
		if( TriggerEnterCallback != null && TriggerController ) 
		{
			TriggerEnterCallback.Call(gameObject,other, TriggerController);
		}
	}
    void OnTriggerExit(Collider other)
    {
        if (TriggerExitCallback != null && TriggerController) 
        {
            TriggerExitCallback.Call(gameObject, other, TriggerController);
        }
		
    }
    /// <summary>
    /// This runs on each physics step while the other collider stays inside, so it fires far more
    /// often than enter or exit.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        if (TriggerStayCallback != null && TriggerController) 
        {
           TriggerStayCallback.Call(gameObject, other, TriggerController);
        }
    }
    void OnDestroy()
    {
        if (TriggerEnterCallback != null)
        {
            TriggerEnterCallback.Dispose();
            TriggerEnterCallback = null;
        }
        if (TriggerExitCallback != null)
        {
            TriggerExitCallback.Dispose();
            TriggerExitCallback = null;
        }
        if (TriggerStayCallback != null)
        {
            TriggerStayCallback.Dispose();
            TriggerStayCallback = null;
        }
    }


    public LuaInterface.LuaFunction TriggerEnterCallback;
    public LuaInterface.LuaFunction TriggerExitCallback;
    public LuaInterface.LuaFunction TriggerStayCallback;
	public bool TriggerController = true;
}
