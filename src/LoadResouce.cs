/*
 * Drives a progress bar for local resources: Load raises a value by 0.1 every 0.2 s through
 * loadResouce until Complete stops the coroutine.
 */
using UnityEngine;
using System.Collections;
using MiniJSON;
using System.Collections.Generic;

public class LoadResouce : SingletonMono<LoadResouce> {
	public delegate void LoadresouceDelegate(float value);
	public LoadresouceDelegate loadResouce;

	private float pregressValue=0;

	private bool stop=false;

	private IEnumerator loading;

	public void Start() {
		this.name="LoadResouce";
	}
	public void LoadLocalResouces() {
		loading = Load ();
		StartCoroutine (loading);
		ioo.gameManager.currLoad = CurrentLoadType.OnLoadResouce;
	}
	IEnumerator Load()
	{
		while(!stop)
		{
			yield return new WaitForSeconds(0.2f);			
			pregressValue+=0.1f;
			// Listeners receive 0.1, 0.2 and so on for as long as the loop runs; loadResouce must
			// be assigned before LoadLocalResouces.
			loadResouce(pregressValue);       
		}
	}

	public void Complete()
	{
		StopCoroutine (loading);
		stop = true;
	}}
