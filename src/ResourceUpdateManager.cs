/*
 * Updates several flists together: StartRun creates one ResourceLoader per key, each loader
 * reports through StartDownLoad when its list is ready, and only when all have reported do all
 * loaders start downloading. Progress from every loader is merged into one set of totals sent
 * through updateResourceDelegate; UpdadeSuccess counts finished loaders and, when all are done,
 * records versions and saves the version text.
 */
using UnityEngine;
using MiniJSON;
using System.Collections.Generic;
using System.IO;

public class ResourceUpdateManager : SingletonMono<ResourceUpdateManager> {
	public delegate void UpdateResourceDelegate(int count, float totalRam,int index,float ram);
	public UpdateResourceDelegate updateResourceDelegate;
	private LuaScriptMgr uluacriptMgr;
	private string dataPath;

	private string resPath;

	private List<ResourceLoader> loaderList;

	private int noticeCount;

	private int loaderCount;

	public float totalRam;

	public float currentRam;

	public int totalCount;

	public int currentCount;

	void Start () {
		uluacriptMgr = ioo.gameManager.uluaMgr;
		loaderList = new List<ResourceLoader>();
		this.name="ResourceUpdate";
	}

	/// <summary>
	/// Each urlDic value holds the target version at [0] and the list URL at [1]. A local Last list
	/// that Lua reports as new is used directly; otherwise the list is downloaded again.
	/// </summary>
	public void StartRun(Dictionary<string, List<string>> urlDic){
		if (uluacriptMgr == null) {
			uluacriptMgr = ioo.gameManager.uluaMgr;
		}
		dataPath = Util.DataPath;
		resPath = Util.AppContentPath();
		noticeCount = 0;
		loaderCount = urlDic.Count;
		loaderList.Clear();
		totalRam = 0f;
		currentRam = 0f;
		totalCount = 0;
		currentCount = 0;

		foreach (string key in urlDic.Keys) {
			
			List<string> list =  urlDic[key];
			string flistLocalPath = dataPath + "Last" + key + ".txt";
			ResourceLoader loader = new ResourceLoader(key,list[0],true);
			loaderList.Add(loader);
			if(File.Exists(flistLocalPath))
			{	
				var result = uluacriptMgr.CallLuaFunction("FlistManager.GetNewFlist",new object[]{key,list[0],dataPath});
				bool isNew = (bool)result[0];
				if(isNew)
				{
					loader.AddLoadInfo(result);
					StartDownLoad(loader);
				}
				else
				{
					StartCoroutine(loader.DownLastFlist(list[1]));
				}
			}
			else
			{
				StartCoroutine(loader.DownLastFlist(list[1]));
			}
		}
	}

	public void StartDownLoad(ResourceLoader loader)
	{
		noticeCount++;
	    totalRam += loader.totalRam;
		totalCount += loader.totalCount;
		// noticeCount is reset here so UpdadeSuccess can count completions with the same field;
		// e.g. with 3 loaders the third call starts all three.
		if (noticeCount == loaderCount) {
			noticeCount = 0;
			for (int i = 0; i < loaderList.Count; i++) {
				StartCoroutine(loaderList[i].StartDown());
			}
		}
	}

	public void LoadPregress(ResourceLoader loader)
	{
		currentRam += loader.currentRam;
		currentCount++;
		if (updateResourceDelegate != null) {
			// The delegate runs through Loom's main-thread queue rather than on the calling
			// thread.
			Loom.QueueOnMainThread(() => {
		        updateResourceDelegate(totalCount,totalRam,currentCount,currentRam);
		    });
		}
	}

	public void UpdadeSuccess(ResourceLoader loader)
	{
		noticeCount++;
		if (noticeCount == loaderList.Count) {
			ioo.gameManager.ResourceUpdadeSuccess();
			string str = string.Empty;
			for (int i = 0; i < loaderList.Count; i++) {
				 Const.verDic[loaderList[i].name] = int.Parse( loaderList[i].ver);
				 loaderList[i].Clear();
			}
			foreach (string key in Const.verDic.Keys)
			{
				if(key.Equals("hostflist"))
				{
					str = Const.verDic[key].ToString();
				}
				else
				{
					str = str + "." + Const.verDic[key].ToString();
				}
			}
			Const.version = Const.rootVer + "(" + str + ")";
			PlayerPrefs.SetString("Version", Const.version);
			loaderList.Clear();
		}
	}

	public void UpdadeFail(ResourceLoader loader)
	{
		if (updateResourceDelegate != null) {
			Loom.QueueOnMainThread(() => {
				// An index of -1 tells the listener the update failed.
				updateResourceDelegate(totalCount,totalRam,-1,currentRam);
			});
		}
		// One failing loader clears every loader, including ones still downloading.
		for (int i = 0; i < loaderList.Count; i++) {
			loaderList[i].Clear();
		}
		loaderList.Clear();
	}
}
