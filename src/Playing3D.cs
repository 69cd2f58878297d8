/*
 * Registers the last component to run Awake, initialises DOTween, and lazily caches that
 * instance's Camera as mainCamera.
 */
using UnityEngine;
using DG.Tweening;

public class Playing3D : MonoBehaviour {

	private static Playing3D instance;
	
	static Camera cam = null;
	public static Camera mainCamera{
		get{
			
			if(cam==null){
				cam = instance.GetComponent<Camera>();	

			}
			return cam;
		}
	}
	
	public static float bulletDepth = 0.0f;

	void Awake(){
		instance = this;
        DOTween.Init();
	}
}
