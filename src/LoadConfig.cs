/*
 * Drives a progress bar while platform configuration loads: LoadPlatformConfig starts Load, which
 * raises a progress value by 0.1 every 0.1 s through loadConfig until Complete stops it and moves
 * on to the unpack check. Load also sets Const.isReview and the debug and update modes.
 */
using UnityEngine;
using System.Collections;

public class LoadConfig : SingletonMono<LoadConfig> {
	public delegate void LoadConfigDelegate(float value);
	public LoadConfigDelegate loadConfig;

	public delegate void ShowQQDelegate();
	public ShowQQDelegate showQQ;

	private float pregressValue=0;

	private bool stop=false;

	private bool ischeck = true;

	private IEnumerator loading;

	public void Start() {
		this.name="LoadConfig";
	}
	public void LoadPlatformConfig() {
		pregressValue = 0;
		ischeck = true;
		stop = false;
		loading = Load ();
		StartCoroutine (loading);
		ioo.gameManager.currLoad = CurrentLoadType.OnLoadConfig;
		// A saved "Version" preference, written after install or update, replaces Const.version.
		string version = PlayerPrefs.GetString ("Version");
		if (!version.Equals (string.Empty)) {
			Const.version = version;
		}
	}
	bool GetReviewState(){
		bool review = true;

		// A missing key defaults to 1, so review state holds until the preference is set to
		// another value.
		int state = PlayerPrefs.GetInt ("Apple_review", 1);

		if (state != 1) {
			review = false;
		}
		return review;
	}
    IEnumerator Load()
    {
		bool apple_review =  CrossPlatformInterface.Instance.CrossPlatFormInstance.OnPlatFormReview();
		GameDebug.LogError("r...."+apple_review);
		if(!apple_review)
		{
			Const.DebugMode = false;
			Const.UpdateMode = true;
			ischeck = false;
		}
		Const.isReview = GetReviewState ();
		if (!Const.isReview) {
			// showQQ and loadConfig must both be assigned before LoadPlatformConfig, as they are
			// invoked without null checks.
			showQQ.Invoke ();
		}
		GameDebug.LogError("Const.isReview...."+Const.isReview);
		while(!stop)
		{
			yield return new WaitForSeconds(0.1f);			
			pregressValue+=0.1f;
			loadConfig(pregressValue);
			// After five ticks the value reaches 0.5 and a non-review client switches to update
			// mode; ischeck makes this happen once, or not at all if the platform check already
			// did it.
			if(pregressValue>=0.5f && ischeck && !Const.isReview)
			{	
				Const.DebugMode = false;
				Const.UpdateMode = true;

				ischeck=false;
			}        
		}
    }

	public void Complete()
	{
        StopCoroutine(loading);
		stop = true;
		ioo.gameManager.CheckUnpackResouce ();
	}
}
