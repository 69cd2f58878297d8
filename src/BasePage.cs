using UnityEngine;

/// <summary>
/// A page of the page stack. Its Lua side is the global table named after the page, whose
/// functions CallPageStackMethod calls with the page.
/// </summary>
public class BasePage : BaseLua
{
    public PageState pageState = PageState.Normal;
    public string pageName;
    public string belong;
    public bool isCommon;

    public void Awake()
    {
        InitUluaMgr();
    }

    public object[] CallPageStackMethod(string func)
    {
        if (uluaMgr == null) InitUluaMgr();
        if (uluaMgr == null) return null;
        return uluaMgr.CallLuaFunction(pageName + "." + func, this);
    }

    public virtual void StartRun()
    {
    }

    public virtual void CreateDownLoader()
    {
    }

    public virtual void LoadAndSetTexture(UITexture tex, string path)
    {
    }

    public void EnterPage()
    {
        EnterPage(pageName);
    }

    public void EnterPage(string name)
    {
        UmengPageBegin(name);
        CallPageStackMethod("EnterPage");
    }

    public void OnPageInitialized()
    {
        CallPageStackMethod("OnPageInitialized");
    }

    public virtual void ExitPage(UnLoadMode mode)
    {
        UmengPageEnd(pageName);
    }

    public virtual void OnDestroy()
    {
    }

    /// <summary>
    /// Page analytics: the service is not here, so the visit is only logged.
    /// </summary>
    protected void UmengPageBegin(string name)
    {
        Debug.Log("UmengPageBegin " + name);
    }

    protected void UmengPageEnd(string name)
    {
        Debug.Log("UmengPageEnd " + name);
    }
}
