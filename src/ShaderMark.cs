using UnityEngine;
/// <summary>
/// textureTool的shader区域部分
/// </summary>
public class ShaderMark : MonoBehaviour {
	public UITexture tex;
	/// <summary>
	/// Area用到的参数，更准确来说是不处理参数，请注意_Area
	/// </summary>
	public Vector4 v4;
	/// <summary>
	/// The start point.
	/// </summary>
	public Vector2 startPoint=new Vector2(0,0);
	/// <summary>
	/// The endpoinit.
	/// </summary>
	public Vector2 endPoinit=new Vector2(0,0);
	// Use this for initialization
	void Start () {
		tex.onRender +=new UIDrawCall.OnRenderCallback(Refresh);
	}
	/// <summary>
	/// Calculats the area.
	/// </summary>
	/// <returns>The area.</returns>
	public Vector4 CalculatArea()
	{
		// Packs screen fractions as (startX, endX, startY, endY). Start (192,108) on 1920x1080
		// gives x 0.1 and z 0.1.
		Vector4 result=new Vector4(0,0,0,0);
		float startX,startY;
		float endX,endY;
		startX=startPoint.x/(float)Screen.width;
		startY=startPoint.y/(float)Screen.height;

		endX=endPoinit.x/(float)Screen.width;
		endY=endPoinit.y/(float)Screen.height;
		
		result.x=startX;result.y=endX;
		result.z=startY;result.w=endY;
		return result;
	}
	
	/// <summary>
	/// Changeds the area.
	/// </summary>
	/// <param name="point1">Point1.</param>
	/// <param name="point2">Point2.</param>
	public void ChangedArea(Vector2 point1,Vector2 point2)
	{
		// v4 is computed only here, at the current screen size. A resize needs another call.
		startPoint=point1;
		endPoinit=point2;
		v4=CalculatArea();
	}
	/// <summary>
	/// Sends v4 to _Area on every render.
	/// </summary>
	public void Refresh(Material m)
	{
		m.SetVector("_Area",v4);
	}
}
