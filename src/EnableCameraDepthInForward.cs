/*
 * Turns on the camera's depth texture at start unless a depth mode is already set.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class EnableCameraDepthInForward : MonoBehaviour 
{
	void Start () 
	{
		Set();
	}

	void Set()
	{
		if( camera.depthTextureMode == DepthTextureMode.None )
		{
			camera.depthTextureMode = DepthTextureMode.Depth;
		}
	}
}
