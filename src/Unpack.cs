/*
 * Copies the resources shipped in the app package into Util.DataPath and then hands over to the
 * update check. CheckUnpackResouce goes straight to OnCheckUpdate when the data folder, its luaEn
 * folder and files.txt all exist; otherwise StartUnpack recreates the data folder and copies each
 * entry of files.txt, reporting each through unpackResouce. Android reads packaged files through
 * WWW, other platforms use File.Copy.
 */
using UnityEngine;
using System.Collections;
using System.IO;
public class Unpack : SingletonMono<Unpack> {
    public delegate void UnpackDelegate(string name, int count, int currentIndex);
    public UnpackDelegate unpackResouce;

    public void Start()
    {
        this.name = "Unpack";
    }

    /// <summary>
    /// 检查是否解压到路径里
    /// </summary>
    public void CheckUnpackResouce () {
        //Directory.Exists 判断文件夹是否存在
        //File.Exists 判断文件是否存在
		var isUnpacked = Directory.Exists (Util.DataPath) && Directory.Exists (Util.DataPath + "luaEn/") && File.Exists (Util.DataPath + "files.txt");

		//删除之前的资源
		if(!Const.PreAppName.Equals(Const.AppName))
		{
			// The folder named after the previous app name is deleted whenever the name has
			// changed.
			var preAppPahtFrom = UnityEngine.Application.persistentDataPath+"/"+Const.PreAppName.ToLower ()+"/";
			if(Directory.Exists(preAppPahtFrom))
			{
				Directory.Delete(preAppPahtFrom,true);
			}
		}

        if (isUnpacked) {
			ioo.gameManager.OnCheckUpdate ();
		} else {

			/*路径文件夹不存在开启协程开始解压*/
			StartCoroutine (StartUnpack ());
			ioo.gameManager.currLoad = CurrentLoadType.OnUnpack;
		}
	}


	/// <summary>
	/// 开始解压
	/// </summary>
	IEnumerator StartUnpack () {
		string dataPath = Util.DataPath;  //数据目录
		string resPath = Util.AppContentPath (); //游戏包资源目录

        Debug.Log ("from:" + resPath + " to:" + dataPath);
		// Wipes the whole data folder, including files fetched by earlier installs or updates.
		if (Directory.Exists (dataPath)) Directory.Delete (dataPath, true);//如果dataPath目录存在，则将其删除。

		Directory.CreateDirectory (dataPath);//创建当前目录的路径语法

		string infile =  resPath + "files.txt";		//取得文件列表
		string outfile = dataPath + "files.txt";
		//如果输出路径存在文件则删除。
		if (File.Exists(outfile)) File.Delete(outfile);
		// On Android the package path is read through WWW; other platforms copy it as an ordinary
		// file.
		if(Application.platform== RuntimePlatform.Android)
		{
		WWW www = new WWW(infile);
		yield return www;
		if (www.error != null) {
			GameDebug.LogError ("www222......."+www.error);
			www.Dispose ();
			yield break;
		}
		if (www.isDone) {
			
			//下载资源
			File.WriteAllBytes (outfile, www.bytes);
		}
		www.Dispose ();
		}else{
			File.Copy(infile, outfile, true);
		}
		yield return new WaitForEndOfFrame ();

		//释放所有文件到数据目录
		var files = File.ReadAllLines(outfile);

		var count = files.Length;//形参打印需要解压的文件数
		var index = 1;//代表资源集合中下标为0的

		foreach (var file in files) {

			//获取文件名称
			var keyValue = file.Split('|');

			// Only the text before the first '|' is used, minus its first character; e.g.
			// "/x/a.txt|..." gives "x/a.txt".
			var fileName = keyValue[0].Remove(0,1);//删除

			infile = resPath + fileName;
			outfile = dataPath + fileName;
			if (unpackResouce != null) {
				unpackResouce(fileName,count, index);//count资源打包的总数,index代表资源集合中下标为0的,打包后的路径赋值给name
			}
            string dir = Path.GetDirectoryName(outfile);

			//如果路径字符串不存在，则创建
			if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);

					if (Application.platform == RuntimePlatform.Android)
					{	
				WWW www = new WWW(infile);
				yield return www;
						if (www.error != null) {
							GameDebug.LogError ("www......."+www.error);
							www.Dispose ();
							// Removing files.txt after a failed copy makes the next
							// CheckUnpackResouce unpack again.
							File.Delete (dataPath + "files.txt");
							yield break;
						}
						if(www.isDone){
							
							//下载资源
							File.WriteAllBytes(outfile, www.bytes);
						}
						www.Dispose ();
					}else{
						// Off Android an entry named "file.txt" is skipped.
						if(!fileName.Equals("file.txt"))
						{
							File.Copy(infile, outfile, true);
						}
					}
					index++;	 //资源打包数量自增1，与unpackResouce delegate方法关联	
		}
		// files.txt is copied once more as the last step before Complete.
		infile = resPath + "files.txt";
		outfile = dataPath + "files.txt";
		//如果输出路径存在文件则删除。
		if (File.Exists(outfile)) File.Delete(outfile);
		
		if (Application.platform == RuntimePlatform.Android) 
		{
			WWW www = new WWW(infile);
			yield return www;
			if (www.isDone) {
				
				//下载资源
				File.WriteAllBytes (outfile, www.bytes);
			}
			www.Dispose ();
		} else {
			File.Copy(infile, outfile, true);
		}
        Complete ();
        yield return 0;

	}


	public void Complete()
	{		
		StopCoroutine (StartUnpack());
		ioo.gameManager.OnCheckUpdate ();
	}
}
