// Stand-in for NGUI (early 3.x): widgets and panels that hold their state; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class UIDrawCall : MonoBehaviour
{
	public delegate void OnRenderCallback(Material mat);
}

public abstract class UIRect : MonoBehaviour
{
	public abstract float alpha { get; set; }
}

public class UIWidget : UIRect
{
	public int width = 100, height = 100, depth;
	public Color color = Color.white;
	public UIDrawCall.OnRenderCallback onRender;

	public override float alpha { get { return color.a; } set { color.a = Mathf.Clamp01(value); } }
	public virtual Material material { get { return null; } set { } }

	// NGUI calls onRender while it draws the widget; here that is once a frame.
	void LateUpdate()
	{
		Material m = material;
		if (onRender != null && m != null) onRender(m);
	}
}

public class UIBasicSprite : UIWidget { }

public class UISprite : UIBasicSprite
{
	public UIAtlas atlas;
	public string spriteName;
	public override Material material { get { return atlas != null ? atlas.spriteMaterial : null; } }
}

public class UITexture : UIBasicSprite
{
	public Texture mainTexture;
	public Shader shader;
	Material mMat;

	// Without a set material the texture draws with one of its own, made on first use.
	public override Material material
	{
		get
		{
			if (mMat == null) mMat = new Material(shader != null ? shader : Shader.Find("Unlit/Transparent Colored"));
			mMat.mainTexture = mainTexture;
			return mMat;
		}
		set { mMat = value; }
	}
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UIAtlas : MonoBehaviour
{
	[SerializeField] Material material;
	public Material spriteMaterial
	{
		get { if (material == null) material = new Material(Shader.Find("Unlit/Transparent Colored")); return material; }
		set { material = value; }
	}
}

public class UIPanel : UIRect
{
	public int depth;
	// Clip centre (x, y) and size (z, w) in the panel's space; a zero size means no clipping.
	public Vector4 clipRange;
	[SerializeField] float mAlpha = 1f;

	public override float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }

	// How far content spanning min..max has to move to sit inside the clip area.
	public Vector3 CalculateConstrainOffset(Vector2 min, Vector2 max)
	{
		if (clipRange.z <= 0 || clipRange.w <= 0) return Vector3.zero;
		return new Vector3(Constrain(min.x, max.x, clipRange.x - clipRange.z / 2, clipRange.x + clipRange.z / 2),
			Constrain(min.y, max.y, clipRange.y - clipRange.w / 2, clipRange.y + clipRange.w / 2), 0);
	}

	static float Constrain(float min, float max, float clipMin, float clipMax)
	{
		bool larger = max - min > clipMax - clipMin;
		if (larger ? min > clipMin : min < clipMin) return clipMin - min;
		if (larger ? max < clipMax : max > clipMax) return clipMax - max;
		return 0;
	}
}

public class UIAnchor : MonoBehaviour { }

public class UICamera : MonoBehaviour { }

public static class NGUITools
{
	public static bool GetActive(GameObject go) { return go && go.activeInHierarchy; }
	public static void SetActive(GameObject go, bool state) { if (go) go.SetActive(state); }

	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		var go = (GameObject)Object.Instantiate(prefab);
		go.transform.parent = parent.transform;
		go.transform.localPosition = Vector3.zero;
		go.transform.localRotation = Quaternion.identity;
		go.transform.localScale = Vector3.one;
		go.layer = parent.layer;
		return go;
	}
}

public static class Localization
{
	static readonly Dictionary<string, string> values = new Dictionary<string, string>();
	public static string language = "Chinese";
	public static void Set(string key, string value) { values[key] = value; }
	// A key with no text reads as itself.
	public static string Get(string key) { string v; return key != null && values.TryGetValue(key, out v) ? v : key; }
}
