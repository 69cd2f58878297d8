using UnityEngine;

/// <summary>
/// A MonoBehaviour whose work lives in Lua: a panel's functions are reached through
/// PanelManager.Call(page, panel, function).
/// </summary>
public class BaseLua : MonoBehaviour
{
    public bool isIndependent;
    public GamePage Page;
    public bool isStarted;
    public LuaScriptMgr uluaMgr;

    void Start()
    {
        isStarted = true;
        CallPanelMedhod("Start");
    }

    public void InitUluaMgr()
    {
        uluaMgr = ioo.gameManager.uluaMgr;
    }

    public void ToggleShow(bool show)
    {
        gameObject.SetActive(show);
    }

    public void OnShow()
    {
        CallPanelMedhod("OnShow");
    }

    public void OnHide()
    {
        CallPanelMedhod("OnHide");
    }

    public object[] CallPanelMedhod(string func)
    {
        if (uluaMgr == null) InitUluaMgr();
        if (Page == null || uluaMgr == null) return null;
        return uluaMgr.CallLuaFunction("PanelManager.Call", Page.name, name, func);
    }
}
