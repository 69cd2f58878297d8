/*
 * Scales a UI element by the screen's relative scale from UIScreen, applied to one target. The
 * target is the transform's local scale, a widget's width and height, or a panel's clip size. On
 * the first call the original sizes are cached, and each later adaptation multiplies those cached
 * values, not the current ones. It runs from Start and also in edit mode, and pAdapte can be
 * called again to re-apply.
 */
using UnityEngine;

[ExecuteInEditMode]
public class UIAdapter : MonoBehaviour {

    public UIAdapterTarget Mode;
    public UIAdapterType Type;

    protected Vector3 mcScale = Vector3.one;
    protected UIPanel muPanel;
    protected UIWidget muWidget;
    protected Transform mTransform;
    protected float mcwWidth = 100;
    protected float mcwHeight = 100;
    protected float mcpWidht = 100;
    protected float mcpHeight = 100;
    void Start()
    {
        pAdapte();
    }

    /// <summary>
    /// 适配
    /// </summary>
    public void pAdapte()
    {
        Init();
        Adapte();
    }

    bool mIsInit = false;
    /// <summary>
    /// 初始化
    /// </summary>
	private void Init()
    {
        // The mIsInit guard keeps the first-seen sizes as the baseline, so repeated pAdapte calls
        // do not compound the scaling. The 100 defaults remain when a component is absent.
        if (mIsInit == false)
        {
            mIsInit = true;
            mTransform = this.transform;

            mcScale = this.transform.localScale;

            muPanel = this.GetComponent<UIPanel>();

            if (muPanel != null)
            {
                mcpWidht = muPanel.clipRange.z;
                mcpHeight = muPanel.clipRange.w;

            }

            muWidget = this.GetComponent<UIWidget>();
            if (muWidget != null)
            {
                mcwWidth = muWidget.width;
                mcwHeight = muWidget.height;
            }


        }
    }
    protected virtual void Adapte()
    {

        // Height leaves x at 1 while y and z scale, and Widht does the same with y. For example, a
        // scale of 1.2 with Height on an original scale of (2,2,1) gives (2,2.4,1.2).
        Vector3 targetScale = Vector3.one * UIScreen.RelativeScreenScale;
        switch (Type)
        {
            case UIAdapterType.All:
                break;
            case UIAdapterType.Height:
                targetScale.x = 1;
                break;
            case UIAdapterType.Widht:
                targetScale.y = 1;
                break;
        }
        switch (Mode)
        {
            case UIAdapterTarget.Transform:
                this.transform.localScale = cScale(mcScale, targetScale);
                break;
            case UIAdapterTarget.Widget:

                // Widget mode needs a UIWidget on this object, and Panel mode needs a UIPanel;
                // otherwise the cached reference is null.
                muWidget.width = FloatExtension.FloatToInt(mcwWidth * targetScale.x);
                muWidget.height = FloatExtension.FloatToInt(mcwHeight * targetScale.y);
                break;
            case UIAdapterTarget.Panel:
                Vector4 range = this.muPanel.clipRange;
                range.z = mcpWidht * targetScale.x;
                range.w = mcpHeight * targetScale.y;
                this.muPanel.clipRange = range;
                break;
            default:
                break;
        }
    }

	protected Vector3 cScale(Vector3 ori,Vector3 scale)
	{
		return new Vector3(ori.x * scale.x,ori.y*scale.y,ori.z*scale.z);
	}
}
