using UnityEngine;


/// <summary>
/// Pushes one shader parameter into the UITexture's material on every NGUI render. The Alter
/// methods choose which parameter and value.
/// </summary>
public class LuaToShader : MonoBehaviour {

	public UITexture tex;
	public ParameterType pt;

	public int para_Int;
	public float para_Float;
	
	public Color para_Color;
	
	public Vector4 para_Vector;
	
	public string paraName;
	// Use this for initialization
	void Start()
	{
		// tex must be assigned before Start. Refresh runs on each draw after this.
		tex.onRender+=new UIDrawCall.OnRenderCallback(Refresh);				
	}

	void OnDestroy()
	{
		if (tex != null)
			tex.onRender-=new UIDrawCall.OnRenderCallback(Refresh);
	}

	public void Refresh(Material m)
	{
		// Only the value matching pt is sent. Other stored values are ignored.
		switch(pt)
        {
           case ParameterType._Int:
			
				m.SetInt(paraName,para_Int);
		
				break;
			case ParameterType._Float:

				m.SetFloat(paraName,para_Float);

				break;
			case ParameterType._Color:

				 m.SetColor(paraName,para_Color);
				
				break;
		    case ParameterType._Vector:

				m.SetVector(paraName,para_Vector);

				break;
		}
	}
	
	/// <summary>
	/// Alters the int.
	/// </summary>
	/// <param name="par">Par.</param>
	/// <param name="paraName">Para name.</param>
	public void AlterInt(int par,string paraName)
	{
		// Each Alter call replaces the type, value and name together, and the change takes effect
		// on the next render.
		para_Int=par;
		pt =ParameterType._Int;
		this.paraName=paraName;
	}
	
	/// <summary>
	/// Alters the float.
	/// </summary>
	/// <param name="par">Par.</param>
	/// <param name="paraName">Para name.</param>
	public void AlterFloat(float par,string paraName)
	{
		para_Float=par;
		pt =ParameterType._Float;
		
		this.paraName = paraName;
	}
	
	/// <summary>
	/// Alters the color.
	/// </summary>
	/// <param name="par">Par.</param>
	/// <param name="paraName">Para name.</param>
	public void AlterColor(Color par,string paraName)
	{
		para_Color= par;
		
		pt = ParameterType._Color;

		this.paraName = paraName;
	}
	
	/// <summary>
	/// Alters the vector.
	/// </summary>
	/// <param name="par">Par.</param>
	/// <param name="paraName">Para name.</param>
	public void AlterVector(Vector4 par,string paraName)
	{
		para_Vector=par;
		
		pt = ParameterType._Vector;
		
		this.paraName=paraName;
	}

}
