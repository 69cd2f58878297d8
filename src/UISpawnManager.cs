/*
 * Forwards UI spawn and recycle calls to SpawnManager's Fetch and OnRecycle, optionally under a
 * parent.
 */
using UnityEngine;

using PrinoTor.Obnonex.MJ;
public class UISpawnManager : SpawnManager {
	//UI
	public GameObject OnSpwanUI(string name)
	{
		return base.Fetch (name);
	}
	public GameObject OnSpwanUI(string name,Transform parent)
	{
		return base.Fetch (name, parent);
	}
	public void OnRecycleUI(GameObject g)
	{
        base.OnRecycle(g);
	
	}
}
