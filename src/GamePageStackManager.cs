/*
 * Runs as a single component on a GameObject found or created by name, and steers page navigation
 * between C# and Lua. At startup it passes the engine version and platform to Lua, then hands
 * control to the Lua function GamePageStackManager.Run. GoToPage sets isEnteringPage, subscribes
 * EnterPage (and RemoveUnusePage when a destroy mode is given) to the shared GamePageContainer,
 * and registers the page. When the container raises enterPage, EnterPage unsubscribes and clears
 * the flag. Each page group hangs under its own child transform, tracked in rootDic, and a
 * throttled Escape press is forwarded to Lua every frame.
 */
using UnityEngine;
using System;
using LuaInterface;
using System.Collections.Generic;

public class GamePageStackManager : MonoBehaviour
{
	private static GameObject obj;
	private static GamePageStackManager instance;

	/// <summary>
	/// Seconds of real time after an accepted Escape press during which further presses are
	/// ignored.
	/// </summary>
	private const float mEscapeLimitTime = 2f;
	private float mLastEscapeTime = 0f;

	public GamePageContainer pageContainer = new GamePageContainer();
	public GameBundleContainer bundleContainer = new GameBundleContainer();

	//GameRootTransform
	public Dictionary<string,Transform> rootDic=new Dictionary<string, Transform>();

	//判断开启加载界面是否用GameTable开启
	public static bool gamePageHaveTableStack = true;
    
    public bool isEnteringPage
    {
        set;
        get;
    }

	private static string CONTAINERNAME = "GamePageStackManager";
	public static GameObject Obj
	{
		get {
		              if(obj == null) {
						  obj = GameObject.Find(CONTAINERNAME);
						  if(obj == null) {
							 obj = new GameObject(CONTAINERNAME);
		              }
	              }
		return obj;}
		
	}

	/// <summary>
	/// Reuses the component already on Obj before adding one, so repeated calls return the same
	/// instance.
	/// </summary>
	public static GamePageStackManager Instance
	{
		get {
		              if(instance == null) {
						   instance = Obj.GetComponent<GamePageStackManager>();
						  if(instance == null) {
							 instance = Obj.AddComponent<GamePageStackManager>();
		              }
	              }
		return instance;
		}
	}


	public object[] CallLuaFunction(string name,params object[] args)
	{
		return ioo.gameManager.GetLuaScriptMgr().CallLuaFunction(name,args);
	}


	public void InitGameEnv()
	{
		CallLuaFunction(
			"GamePageStackManager.OnInitGameEnv",
			Application.unityVersion, false, false, true, false);

		bool isAndroid = (Application.platform == RuntimePlatform.Android);
		bool isIOS = (Application.platform == RuntimePlatform.IPhonePlayer);
		CallLuaFunction("GamePageStackManager.OnInitGameRuntimePlatform",isAndroid, isIOS);
	}

	public void PageStackManagerInitLoadStackLevel()
	{
		object[] results=CallLuaFunction("GamePageStackManager.OnInitLoadStackLevel");
	}

	/// <summary>
	/// Registers the main load page in the Host group without any destroy mode.
	/// </summary>
	public void PageInMainLoadStackpage()
	{
		pageContainer.InitOneGamePage("Host", MainLoadPageStack.CONTAINERNAME,PageDestoryMode.Not);
	}

	public void PageStackManagerInitGameStack()
	{
		CallLuaFunction("GamePageStackManager.Run");
	}

	/// <summary>
	/// 初始化页面信息
	/// </summary>
	/// <param name="table"></param>
	public void InitGamePages(LuaTable table)
	{
		// Subscribed before the table's page is registered, so that page's enterPage notice is not
		// missed.
		pageContainer.enterPage += EnterPage;
		pageContainer.InitGamePages(table);
	}


	/// <summary>
	/// Ignored while a previous page is still entering; isEnteringPage clears only when EnterPage
	/// runs.
	/// </summary>
	public void GoToPage(string belong,string pageName,bool showLoadingWait,int destroyLatestPageMode)
	{
        if (isEnteringPage == false)
        {
			
            Entering(belong, pageName, showLoadingWait, destroyLatestPageMode);
        }
		
	}

	private void Entering(string belong, string pageName, bool showLoadingWait, int destroyLatestPageMode)
	{
	    isEnteringPage = true;
		PageDestoryMode mode=(PageDestoryMode)destroyLatestPageMode;
		// Resets the count that UnloadUnusePage lowers for each page it removes.
		pageContainer.PagesCount = 1;

		if(mode!=PageDestoryMode.Not)
		{
			// RemoveUnusePage unsubscribes itself after one run, so old pages are unloaded once,
			// the next time the container raises removeUnusePage.
			pageContainer.removeUnusePage += RemoveUnusePage;
		}
		// A page whose load failed never raised enterPage: its subscription is dropped first, so
		// the next page enters once.
		pageContainer.enterPage -= EnterPage;
		pageContainer.enterPage += EnterPage;
		pageContainer.InitOneGamePage(belong,pageName,mode);
		if(showLoadingWait)
		{
			CSFrameMessager.Notify("showLoadingWait", new object[]{1});
		}
		

	}

	public void GoToPage(LuaTable pageInfo, bool showLoadingWait,int destroyLatestPageMode)
	{
        if (isEnteringPage == false)
        {
            Entering(pageInfo, showLoadingWait, destroyLatestPageMode);
        }
    }

    /// <summary>
    /// Follows the same steps as the string overload, with the page described by a Lua table.
    /// </summary>
    private void Entering(LuaTable pageInfo, bool showLoadingWait, int destroyLatestPageMode)
    {
	    isEnteringPage = true;
        PageDestoryMode mode = (PageDestoryMode)destroyLatestPageMode;
        pageContainer.PagesCount = 1;

        if (mode != PageDestoryMode.Not)
        {
            pageContainer.removeUnusePage += RemoveUnusePage;
        }
        pageContainer.enterPage -= EnterPage;
        pageContainer.enterPage += EnterPage;
        pageContainer.InitOneGamePage(pageInfo, mode);
        if (showLoadingWait)
        {
            CSFrameMessager.Notify("showLoadingWait", new object[] { 1 });
        }
    }


	/// <summary>
	/// Unsubscribing first makes each subscription handle exactly one page; clearing the flag
	/// afterwards lets the next GoToPage through.
	/// </summary>
	public void EnterPage(GamePage page)
	{
		pageContainer.enterPage -= EnterPage;
		page.EnterPage(page.name);
		isEnteringPage = false;
	}

	private void RemoveUnusePage(GamePage usePage)
	{
		pageContainer.UnloadUnusePage(usePage);
		pageContainer.removeUnusePage -= RemoveUnusePage;
	}

	/// <summary>
	/// 查找子节点
	/// </summary>
	public Transform FindChildInRoot(string belong,string pageName)
	{
		// Throws KeyNotFoundException when GetRootTrans has not yet stored this group.
		Transform root=rootDic[belong];
		Transform child=null;
		child = root.FindChild(pageName);

		return child;

	}

	/// <summary>
	/// 得到根节点
	/// </summary>
	public Transform GetRootTrans(string belong)
	{
        // A group object found under the manager (not yet in rootDic) is entered as well.
        Transform trans = Obj.transform.FindChild(belong);
        if (trans == null)
        {
            trans = new GameObject(belong).transform;
            trans.parent = Obj.transform;
            rootDic.Add(belong, trans);
        }
        else if (!rootDic.ContainsKey(belong))
        {
            rootDic.Add(belong, trans);
        }
          return trans;
	}

	/// <summary>
	/// 关闭根节点
	/// </summary>
	public void ClearRootTrans(string belong,string pageName)
	{
	   // Indexes rootDic directly, so GetRootTrans must already have stored the group.
	   Transform root=rootDic[belong];
		// The group object is removed only when the named page is its last child. Destroy takes
		// effect at the end of the frame, so the name goes now: GetRootTrans must not find it.
		if(root.childCount==1&&root.GetChild(0).name.Equals(pageName))
		{
			rootDic.Remove(belong);
			root.name = belong + " (cleared)";
			Destroy(root.gameObject);
		}
		
	}

    private void Update()
    {
		OnAndroidEscape();
    }

	/// <summary>
	/// 收手机退出按键
	/// </summary>
	void OnAndroidEscape()
	{
		// The window is checked before the key is read, so a press inside it is dropped rather
		// than remembered. With an accepted press at 10.0 s, the next press counts only after 12.0
		// s.
		if (Time.realtimeSinceStartup - mLastEscapeTime <= mEscapeLimitTime)
		{
			return ;
		}

		if (Input.GetKeyDown(KeyCode.Escape))
		{
			mLastEscapeTime = Time.realtimeSinceStartup;
			LuaScriptMgr luaMgr = ioo.gameManager.uluaMgr;
			// The throttle time is updated even when Lua is not called because the Lua manager is
			// missing or isRequire is unset.
			if(luaMgr != null&&ioo.gameManager.isRequire)
			{
				luaMgr.CallLuaFunction("LuaNativePlatform.DrawBackPage");
			}
		}
	}
}
