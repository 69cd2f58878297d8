// Stand-in for NGUI (early 3.x): controls whose value changes raise their onChange lists, and the layout containers.
using System.Collections.Generic;
using UnityEngine;

public class UIWidgetContainer : MonoBehaviour { }

public class UIProgressBar : UIWidgetContainer
{
	public static UIProgressBar current;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	[SerializeField] float mValue = 1f;

	public float value
	{
		get { return mValue; }
		set
		{
			float v = Mathf.Clamp01(value);
			if (mValue == v) return;
			mValue = v;
			UIProgressBar before = current;
			current = this;
			EventDelegate.Execute(onChange);
			current = before;
		}
	}
}

public class UISlider : UIProgressBar { }

public class UIScrollBar : UISlider { }

public class UIToggle : UIWidgetContainer
{
	public static UIToggle current;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	[SerializeField] bool mIsActive;

	public bool value
	{
		get { return mIsActive; }
		set
		{
			if (mIsActive == value) return;
			mIsActive = value;
			UIToggle before = current;
			current = this;
			EventDelegate.Execute(onChange);
			current = before;
		}
	}

	// UICamera's click message flips the toggle.
	public void OnClick() { if (enabled) value = !value; }
}

public class UIInput : MonoBehaviour
{
	public static UIInput current;
	public string value = "";
	public List<EventDelegate> onSubmit = new List<EventDelegate>();

	// What pressing Enter in the field does.
	public void Submit()
	{
		current = this;
		EventDelegate.Execute(onSubmit);
		current = null;
	}
}

public class UIScrollView : MonoBehaviour
{
	public delegate void OnDragNotification();
	public OnDragNotification onStoppedMoving;

	public UIPanel panel { get { return GetComponent<UIPanel>(); } }

	// The box around the child widgets, in the scroll view's space.
	public Bounds bounds
	{
		get
		{
			UIWidget[] widgets = GetComponentsInChildren<UIWidget>();
			if (widgets.Length == 0) return new Bounds(Vector3.zero, Vector3.zero);
			Vector3 min = new Vector3(float.MaxValue, float.MaxValue, 0), max = new Vector3(float.MinValue, float.MinValue, 0);
			foreach (UIWidget w in widgets)
			{
				Vector3 c = transform.InverseTransformPoint(w.transform.position);
				min = new Vector3(Mathf.Min(min.x, c.x - w.width / 2f), Mathf.Min(min.y, c.y - w.height / 2f), 0);
				max = new Vector3(Mathf.Max(max.x, c.x + w.width / 2f), Mathf.Max(max.y, c.y + w.height / 2f), 0);
			}
			return new Bounds((min + max) * 0.5f, max - min);
		}
	}

	// No scroll bars are drawn, so there is nothing to refresh.
	public void UpdateScrollbars(bool recalculateBounds) { }
}

public class UIGrid : UIWidgetContainer
{
	public enum Arrangement { Horizontal, Vertical }
	public Arrangement arrangement = Arrangement.Horizontal;
	public int maxPerLine;
	public float cellWidth = 200f, cellHeight = 200f;
	public bool hideInactive = true;

	// Active children in order, one cell each, maxPerLine to a line (0: one line).
	public void Reposition()
	{
		int x = 0, y = 0;
		foreach (Transform t in transform)
		{
			if (hideInactive && !t.gameObject.activeSelf) continue;
			t.localPosition = arrangement == Arrangement.Horizontal ? new Vector3(cellWidth * x, -cellHeight * y, 0) : new Vector3(cellWidth * y, -cellHeight * x, 0);
			if (++x >= maxPerLine && maxPerLine > 0) { x = 0; y++; }
		}
	}
}

public class UITable : UIWidgetContainer
{
	public int columns;
	public Vector2 padding = Vector2.zero;
	public bool hideInactive = true;

	// Rows of `columns` children (0: one row), each cell as large as the child's widget plus padding.
	public void Reposition()
	{
		int col = 0;
		float x = 0, y = 0, rowHeight = 0;
		foreach (Transform t in transform)
		{
			if (hideInactive && !t.gameObject.activeSelf) continue;
			UIWidget w = t.GetComponent<UIWidget>();
			float width = (w != null ? w.width : 0) + padding.x * 2, height = (w != null ? w.height : 0) + padding.y * 2;
			t.localPosition = new Vector3(x + padding.x, -y - padding.y, 0);
			x += width;
			rowHeight = Mathf.Max(rowHeight, height);
			if (columns > 0 && ++col >= columns) { col = 0; x = 0; y += rowHeight; rowHeight = 0; }
		}
	}
}

public class UICenterOnChild : MonoBehaviour { }

public class UISpriteAnimation : MonoBehaviour { }
