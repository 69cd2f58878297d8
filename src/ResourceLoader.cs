/*
 * Downloads one flist and the files it lists into Util.DataPath, for first installs (InstallGame)
 * or updates (ResourceUpdateManager), chosen by isUpdateMode. DownLastFlist fetches the list into
 * "Last<name>.txt", trying the given URL and then the same path on Const.masterAddress; Lua
 * FlistManager turns it into file, MD5, base URL and size lists passed to AddLoadInfo. StartDown
 * fetches each file whose local MD5 differs, again falling back to the master host, reports
 * progress per entry, and copies the Last list to "<name>.txt" only when every entry verified.
 * Outcomes go to the owning singleton, not to the caller.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MiniJSON;
using System.IO;

public class ResourceLoader {
	public string name;

	public string ver;

	public string fileURL=string.Empty;
	
	/// <summary>
	/// Parallel lists read with one index: entry i of updateList is a relative path, md5List holds
	/// its expected hash and ramList its size.
	/// </summary>
	public ArrayList updateList;

	public ArrayList md5List;

	public ArrayList ramList;

	public bool isUseMaster;

	public bool isUpdateMode;


	public float totalRam;

	public float currentRam;

	public int totalCount;

	public int currentCount;

	private string dataPath;

	private string resPath;

	private LuaScriptMgr uluacriptMgr;

	public ResourceLoader(string name , string ver,bool isUpdateMode)
	{
		this.name = name;
		this.ver = ver;
		this.isUpdateMode = isUpdateMode;
		updateList = new ArrayList ();
		md5List = new ArrayList ();
		ramList = new ArrayList ();
		dataPath = Util.DataPath;
		resPath = Util.AppContentPath();
		uluacriptMgr = ioo.gameManager.uluaMgr;
	}

	public void Start(){
		name="ResourceLoader";
	}

	/// <summary>
	/// Expects the Lua result layout [1] paths, [2] MD5s, [3] base URL, [4] sizes; totalRam is
	/// added to, not reset.
	/// </summary>
	public void AddLoadInfo(object[]info)
	{
		updateList = (ArrayList)info [1];	
		md5List = (ArrayList)info [2];
		fileURL = (string)info [3];
		ramList = (ArrayList)info [4];
		totalCount = updateList.Count;
		for (int i = 0; i < ramList.Count; i++) {
			string ram = ramList[i].ToString();
			totalRam += float.Parse(ram);
		}
	}

	public IEnumerator DownLastFlist(string flistURL)
	{
		string lastfile = dataPath +"Last"+ name + ".txt";
		bool downLoadsuccess = false;

		WWW www  = new WWW(flistURL);
		yield return www;
		if (www.isDone) {
			if(www.error != null)
			{
				GameDebug.LogError("CDN Error====="+flistURL+"---->"+www.error);
			}
			else
			{
				string downMsg = www.text;
				File.WriteAllBytes(lastfile,www.bytes);
				// The first Lua result decides whether the list is usable; false sends the flow to
				// the master host just as a network error does.
				var result = uluacriptMgr.CallLuaFunction("FlistManager.CheckVersion",new object[]{name,ver,dataPath});
				downLoadsuccess = (bool)result[0];
				GameDebug.LogError("New :Last"+name+" DownLoad Success");
			}
		}
		www.Dispose ();


		if (downLoadsuccess) {
			if(isUpdateMode)
			{
				var result = uluacriptMgr.CallLuaFunction("FlistManager.GetNewFlist",new object[]{name,ver,dataPath});
				AddLoadInfo(result);
				SingletonMono<ResourceUpdateManager>.Instance.StartDownLoad(this);
			}
			else
			{
				var result = uluacriptMgr.CallLuaFunction("FlistManager.GetInstallFlist",new object[]{name,dataPath});
                AddLoadInfo(result);
                SingletonMono<InstallGame>.Instance.StartInstall();
            }
            
		}
		else{
			// CDN down faile ,use main
			string masterURl = GetNewAddress(flistURL,Const.masterAddress);
			WWW WWW = new WWW(masterURl);
			yield return WWW;
			if (WWW.isDone) {
				if(WWW.error != null)
				{
					GameDebug.LogError("Use Master Error===="+masterURl+"-->"+WWW.error);
					// In update mode this only shows a tip; neither StartDownLoad nor UpdadeFail
					// is called for this loader.
					if(isUpdateMode)
					{
						ioo.gameManager.loadTip("网络异常,请检查网络后在重试!");
					}
					else
					{
						SingletonMono<InstallGame>.Instance.InstallFail(1);
					}
				}
				else
				{
					string downMsg = WWW.text;				
					File.WriteAllBytes(lastfile,WWW.bytes);
					// The master copy goes on to Lua without the CheckVersion call the first copy
					// went through.
					downLoadsuccess = true;
				}
			}
			WWW.Dispose ();

			if (downLoadsuccess) {
				// isUseMaster makes StartDown request every file from the master host first.
				isUseMaster = true;
				if(isUpdateMode)
				{
					var result = uluacriptMgr.CallLuaFunction("FlistManager.GetNewFlist",new object[]{name,ver,dataPath});
					AddLoadInfo(result);
					SingletonMono<ResourceUpdateManager>.Instance.StartDownLoad(this);
				}
				else
				{
					var result = uluacriptMgr.CallLuaFunction("FlistManager.GetInstallFlist",new object[]{name,dataPath});
					AddLoadInfo(result);
					SingletonMono<InstallGame>.Instance.StartInstall();
				}
			}
		}
	}

	public IEnumerator StartDown()
	{
		int downloadsuccess = 0;
		currentRam = 0;
		string mainAddrss = GetNewAddress(fileURL,Const.masterAddress);

		for (int i = 0; i < ramList.Count; i++) {
			string ram = ramList[i].ToString();
			totalRam += float.Parse(ram);
		}
		if (isUseMaster)
		{
			GameDebug.LogError("Use Maeter  URL.........................");
		}
		currentCount = 0;
		while ( currentCount < totalCount) {

			string file = (string)updateList [currentCount];	
			string FileMd5 = (string)md5List [currentCount];	
			string filePath = dataPath + file;

			bool fileDownload = false;
			// An entry whose path resolves outside dataPath is neither downloaded nor counted, so
			// the run ends in failure.
			if (!IsUnderDataPath (filePath)) {
				GameDebug.LogError(file + " is outside data path..........");
			} else if (File.Exists (filePath)) {
				string localFileMd5 = Util.md5file (filePath);
				if (!localFileMd5.Equals (FileMd5)) {
					fileDownload = true;
				} else {
					downloadsuccess++;
					GameDebug.LogError(file + " is Exist..........");
				}
			} else {
				fileDownload = true;
			}
			// Holds only this entry's size; the owner adds it to its own total in the progress
			// callback.
			currentRam = float.Parse(ramList [currentCount].ToString ());
			if (fileDownload) {
				string downURL = string.Empty;
				if (isUseMaster) {
					downURL = mainAddrss + file;
				} else {
					downURL = fileURL + file;
				}
				
				bool isLoad  = false;
				WWW www = new WWW(downURL);
				GameDebug.LogError(downURL);
				yield return www;
				if (www.isDone) {
					if (www.error != null) {
						GameDebug.LogError("downURL...Error......"+www.error);
						isLoad = false;
					} else {
						bool result = CheckExist(filePath,FileMd5,www.bytes);
						GameDebug.LogError ("downURL------->" + downURL);
						if (result)
						{
							isLoad = true;
							downloadsuccess++;
						}
						else
						{
							isLoad = false;
						}
					}
				}
				www.Dispose();

				// The retry always goes to the master host, even if the first try already did. A
				// network error here aborts at once with type 2; a wrong MD5 does not, but leaves
				// downloadsuccess short so the run fails at the end.
				if (!isLoad)
				{
					string newDownURL = mainAddrss + file;
					WWW newWWW = new WWW(newDownURL);
					yield return newWWW;
					if (newWWW.isDone) {
						if (newWWW.error != null) {
							GameDebug.LogError("NewDownURL...Error......"+newWWW.error);
							if(isUpdateMode)
							{
								SingletonMono<ResourceUpdateManager>.Instance.UpdadeFail(this);
							}
							else
							{
								SingletonMono<InstallGame>.Instance.InstallFail(2);
							}
							newWWW.Dispose ();
							yield break;
						} else {
							isLoad = true;
							bool result = CheckExist (filePath, FileMd5, newWWW.bytes);
							if (result) {
								downloadsuccess++;
							}
						}
					}
					newWWW.Dispose ();
				}
			}

			if(isUpdateMode)
			{
				SingletonMono<ResourceUpdateManager>.Instance.LoadPregress(this);
			}
			else
			{
				SingletonMono<InstallGame>.Instance.LoadProgress();
			}
			currentCount++;
			
		}
		
		// Only full success copies the Last list over "<name>.txt", which InstallGame.StartRun
		// treats as installed.
		if (downloadsuccess == totalCount) {
			Debug.LogError (name + "_Loader Success------------Count=>" + downloadsuccess);
			string lastfile = dataPath + "Last" + name + ".txt";
			using (FileStream fsRead = new FileStream(lastfile, FileMode.Open))
			{
				int fsLen = (int)fsRead.Length;
				byte[] heByte = new byte[fsLen];
				int r = fsRead.Read(heByte, 0, heByte.Length);
				string filePath = dataPath + name + ".txt";
				File.WriteAllBytes(filePath,heByte);
			}
			if(isUpdateMode)
			{
				SingletonMono<ResourceUpdateManager>.Instance.UpdadeSuccess(this);
			}
			else
			{
				SingletonMono<InstallGame>.Instance.InstallSuccess();
			}

		}
		else{
			if(isUpdateMode)
			{
				Debug.LogError(name + "_Loader Fail->------------>");
				SingletonMono<ResourceUpdateManager>.Instance.UpdadeFail(this);
			}
			else
			{
				SingletonMono<InstallGame>.Instance.InstallFail(3);
			}
		}
	}

	string GetNewAddress(string url,string host)
	{
		string [] parts = url.Split('/');
		parts [2] = host;
		string result = string.Empty;
		for (int i = 0; i < parts.Length; i++) {
			if(i < parts.Length -1)
			{		
				result = result + parts[i]+"/";
			}
			else
			{
				result = result + parts[i];
			}
		}
		return result;
	}

	/// <summary>
	/// Both paths are made absolute and compared by ordinal prefix; the added trailing separator
	/// keeps "/data2/x" from matching base "/data". An empty dataPath means the current directory.
	/// </summary>
	bool IsUnderDataPath(string filePath)
	{
		string basePath = Path.GetFullPath (string.IsNullOrEmpty (dataPath) ? "." : dataPath);
		basePath = basePath.TrimEnd (Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
		string fullPath = Path.GetFullPath (filePath);
		return fullPath.StartsWith (basePath, System.StringComparison.Ordinal);
	}

	/// <summary>
	/// Writes bs to filePath, replacing any old file and creating folders, then checks the written
	/// file's MD5; a mismatching file stays on disk.
	/// </summary>
	bool CheckExist(string filePath,string FileMd5,byte[] bs)
	{
		if (File.Exists (filePath)) {
			File.Delete (filePath);
		}
		string dir = Path.GetDirectoryName(filePath);
		if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);
		File.WriteAllBytes(filePath, bs);

		string localFileMd5 = Util.md5file (filePath);

		if(localFileMd5.Equals(FileMd5))
		{
			return true;
		}
		else
		{
			return false;  
		}
	}
	/// <summary>
	/// After this the lists are null, so StartDown must not run again on this loader.
	/// </summary>
	public void Clear()
	{
		updateList = null;
		md5List = null;
		ramList = null;	
		dataPath = null;
		resPath = null;
		uluacriptMgr = null;
	}
}
