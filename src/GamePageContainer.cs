/*
 * Keeps live pages in lists grouped by their belong string, with no page listed twice in one list.
 * InitOneGamePage registers a page through GamePage.RegisterPage, files it under its group and
 * starts it. NoticeEnterPage and NoticeUnloadPage forward to the enterPage and removeUnusePage
 * delegates that a caller such as GamePageStackManager subscribes. UnloadUnusePage and DestroyAll
 * exit pages and drop them from the groups.
 */
using System.Collections.Generic;
using LuaInterface;

public class GamePageContainer  {
	public delegate void EnterPageDelegate(GamePage page);
	public delegate void RemoveUnsePageDelegate(GamePage usePage);

	/// <summary>
	/// 当前删除方式
	/// </summary>
	public PageDestoryMode currRemoveMode;

	/// <summary>
	/// AddGamePage does not raise this count; a caller sets it, and UnloadUnusePage lowers it by
	/// one for each page it exits and removes.
	/// </summary>
	public int PagesCount;

	private Dictionary<string,List<GamePage>> pageDic=new Dictionary<string, List<GamePage>>();

	public RemoveUnsePageDelegate removeUnusePage;

	public EnterPageDelegate enterPage;

	private void AddGamePage(GamePage page)
	{
		string belong=page.belong;
		List<GamePage> currDic=null;
		
		if(pageDic.ContainsKey(belong))
		{
			currDic=pageDic[belong];

		}
		else
		{
			currDic=new List<GamePage>();
			pageDic.Add(belong,currDic);
		}
		if(!currDic.Contains(page))
		{
            currDic.Add(page);
        }
		}

	/// <summary>
	/// 初始化页面信息
	/// </summary>
	/// <param name="table"></param>
	public void InitGamePages(LuaTable pageInfo)
	{
		InitOneGamePage(pageInfo,PageDestoryMode.Not);
	}

	public GamePage InitOneGamePage(string belong, string pageName, PageDestoryMode mode = PageDestoryMode.Not)
	{

		currRemoveMode=mode;

		GamePage page = GamePage.RegisterPage(belong, pageName, this);
		AddGamePage(page);
		page.StartRun();

        return page;
	}

    public GamePage InitOneGamePage(LuaTable pageInfo, PageDestoryMode mode = PageDestoryMode.Not)
    {
        currRemoveMode = mode;

        GamePage page = GamePage.RegisterPage(pageInfo, this);
        AddGamePage(page);

        page.StartRun();

        return page;
    }

    /// <summary>
    /// Returns false and logs when the page's group was never created, and returns plain false when
    /// the group exists but lacks the page. A list emptied here stays in pageDic.
    /// </summary>
    public bool RemoveGamePage(GamePage page)
	{
			string belong=page.belong;
			List<GamePage> currDic=null;
			
			if(pageDic.ContainsKey(belong))
			{
				currDic=pageDic[belong];
			}
			else
			{
                GameDebug.LogError(
                    "Page List Is Not Exist------->"+page.pageName+"_"+belong,"Normal"
                    );
				return false;
			}

			if(currDic.Contains(page))
			{
				currDic.Remove(page);
				return true;
			}
			else
			{
				return false;
			}

	}

	/// <summary>
	/// 提醒有新界面进入
	/// </summary>
	public void NoticeEnterPage(GamePage page)
	{
		if(enterPage!=null)
		{
			enterPage(page);
		}
		
	}

	public void NoticeUnloadPage(GamePage usePage)
	{
		if(removeUnusePage!=null)
		{
			removeUnusePage(usePage);
		}
		
	}

	/// <summary>
	/// Acts only when usePage's own group exists. It then walks every group and removes every page
	/// except usePage and pages named CommonPageStack. Stepping i back after each removal keeps the
	/// walk correct: for [X, Y, usePage], X and Y go and PagesCount drops by two.
	/// </summary>
	public void UnloadUnusePage(GamePage usePage)
    {
			string belong=usePage.belong;
			string levelBelong=string.Empty;
		if(pageDic.ContainsKey(belong))
		{
			foreach (List<GamePage> item in pageDic.Values)
			{
                for(int i=0;i<item.Count;i++)
                {
                	GamePage page=item[i];
                    if (page.name == "CommonPageStack"||page==usePage)
                    {
                        continue;
                    }
                    page.ExitPage(UnLoadMode.All);
                    item.Remove(page);
                    PagesCount--;
                    i--;
                }
	            // A group left holding only a CommonPageStack page outside Host is cleared as
	            // well. levelBelong is overwritten for each such group, so only the last one is
	            // removed from pageDic.
	            if(item.Count==1)
	            {
					GamePage page = item[0];
					if(!page.belong.Equals("Host")&&page.name=="CommonPageStack"&&page!=usePage)
	                {
	                    page.ExitPage(UnLoadMode.All);
	                    item.Remove(page);
	                    levelBelong = page.belong;
	                }
	            }
		       }
             pageDic.Remove(levelBelong);
		}
		else
		{
			GameDebug.LogError(
				"Page List Is Not Exist------->"+usePage.pageName+"_"+belong,"Normal"
				);
		}

	}

	/// <summary>
	/// Exits every page and empties pageDic, but leaves PagesCount unchanged.
	/// </summary>
	public void DestroyAll()
	{
		foreach (List<GamePage> item in pageDic.Values)
		{
			for(int i=0;i<item.Count;i++)
			{
				GamePage page=item[i];
				page.ExitPage(UnLoadMode.All);
			}			
		}
		pageDic.Clear();
		
	}
}
