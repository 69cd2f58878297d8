// Stand-in for NGUI (early 3.x): EventDelegate lists and UIEventListener with UICamera's event messages.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

// A bundle names target and methodName (see AssetBundle.cs).
[System.Serializable]
public class EventDelegate
{
	public delegate void Callback();

	public MonoBehaviour target;
	public string methodName;
	public bool oneShot;
	Callback mCallback;

	public EventDelegate() { }
	public EventDelegate(Callback call) { mCallback = call; }
	public EventDelegate(MonoBehaviour target, string methodName) { this.target = target; this.methodName = methodName; }

	// Runs the callback, or the named method (any access level) on target.
	public bool Execute()
	{
		if (mCallback != null) { mCallback(); return true; }
		if (target == null || methodName == null) return false;
		for (System.Type t = target.GetType(); t != null; t = t.BaseType)
		{
			MethodInfo m = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, System.Type.EmptyTypes, null);
			if (m != null) { m.Invoke(target, null); return true; }
		}
		return false;
	}

	public override bool Equals(object obj)
	{
		if (obj is Callback cb) return mCallback != null && mCallback.Equals(cb);
		var d = obj as EventDelegate;
		if (d == null) return false;
		return mCallback != null ? mCallback.Equals(d.mCallback) : target == d.target && methodName == d.methodName;
	}

	public override int GetHashCode() { return 0; }

	// One-shot delegates leave the list after they ran.
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		for (int i = 0; i < list.Count;)
		{
			EventDelegate d = list[i];
			d.Execute();
			if (i < list.Count && list[i] == d && d.oneShot) list.RemoveAt(i);
			else if (i < list.Count && list[i] == d) i++;
		}
	}

	public static EventDelegate Add(List<EventDelegate> list, Callback callback) { return Add(list, callback, false); }

	public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot)
	{
		foreach (EventDelegate d in list) if (d.Equals(callback)) return d;
		var del = new EventDelegate(callback) { oneShot = oneShot };
		list.Add(del);
		return del;
	}

	// A delegate already in the list is not added twice.
	public static void Add(List<EventDelegate> list, EventDelegate ev)
	{
		foreach (EventDelegate d in list) if (d.Equals(ev)) return;
		list.Add(ev);
	}

	public static EventDelegate Set(List<EventDelegate> list, Callback callback)
	{
		list.Clear();
		return Add(list, callback);
	}

	public static bool Remove(List<EventDelegate> list, Callback callback)
	{
		return list.RemoveAll(d => d.Equals(callback)) > 0;
	}
}

// UICamera sends these messages to the object under the touch; tests raise them the same way
// (SendMessage) or call them.
public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public delegate void BoolDelegate(GameObject go, bool state);
	public delegate void FloatDelegate(GameObject go, float delta);
	public delegate void VectorDelegate(GameObject go, Vector2 delta);
	public delegate void ObjectDelegate(GameObject go, GameObject obj);
	public delegate void KeyCodeDelegate(GameObject go, KeyCode key);

	public VoidDelegate onSubmit, onClick, onDoubleClick, onDragStart, onDragEnd;
	public BoolDelegate onHover, onPress, onSelect, onTooltip;
	public FloatDelegate onScroll;
	public VectorDelegate onDrag;
	public ObjectDelegate onDrop, onDragOver, onDragOut;
	public KeyCodeDelegate onKey;

	public void OnSubmit() { if (onSubmit != null) onSubmit(gameObject); }
	public void OnClick() { if (onClick != null) onClick(gameObject); }
	public void OnDoubleClick() { if (onDoubleClick != null) onDoubleClick(gameObject); }
	public void OnHover(bool isOver) { if (onHover != null) onHover(gameObject, isOver); }
	public void OnPress(bool isPressed) { if (onPress != null) onPress(gameObject, isPressed); }
	public void OnSelect(bool selected) { if (onSelect != null) onSelect(gameObject, selected); }
	public void OnTooltip(bool show) { if (onTooltip != null) onTooltip(gameObject, show); }
	public void OnScroll(float delta) { if (onScroll != null) onScroll(gameObject, delta); }
	public void OnDragStart() { if (onDragStart != null) onDragStart(gameObject); }
	public void OnDrag(Vector2 delta) { if (onDrag != null) onDrag(gameObject, delta); }
	public void OnDragOver(GameObject dragged) { if (onDragOver != null) onDragOver(gameObject, dragged); }
	public void OnDragOut(GameObject dragged) { if (onDragOut != null) onDragOut(gameObject, dragged); }
	public void OnDragEnd() { if (onDragEnd != null) onDragEnd(gameObject); }
	public void OnDrop(GameObject dropped) { if (onDrop != null) onDrop(gameObject, dropped); }
	public void OnKey(KeyCode key) { if (onKey != null) onKey(gameObject, key); }

	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener == null) listener = go.AddComponent<UIEventListener>();
		return listener;
	}
}
