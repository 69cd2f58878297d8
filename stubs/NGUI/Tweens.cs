// Stand-in for NGUI (early 3.x): UITweener and the Tween* components, run by Update over Time.deltaTime.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Method { Linear, EaseIn, EaseOut, EaseInOut, BounceIn, BounceOut }
	public enum Style { Once, Loop, PingPong }

	public static UITweener current;
	public Method method = Method.Linear;
	public Style style = Style.Once;
	public float delay, duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	float mFactor, mWaited, mDirection = 1f;

	public float tweenFactor { get { return mFactor; } set { mFactor = Mathf.Clamp01(value); } }

	void Update()
	{
		// This stub always runs on scaled Time.deltaTime; NGUI's UITweener has ignoreTimeScale, on
		// by default, which makes it use unscaled time, so a zero timeScale freezes these tweens
		// but not NGUI's.
		float dt = Time.deltaTime;
		if (mWaited < delay) { mWaited += dt; if (mWaited < delay) return; dt = mWaited - delay; }
		mFactor += (duration > 0 ? dt / duration : 1f) * mDirection;
		if (style == Style.Loop && mFactor > 1) mFactor -= Mathf.Floor(mFactor);
		else if (style == Style.PingPong && (mFactor > 1 || mFactor < 0))
		{
			mFactor = mFactor > 1 ? 2 - mFactor : -mFactor;
			mDirection = -mDirection;
		}
		if (style == Style.Once && (mFactor >= 1 || mFactor <= 0))
		{
			mFactor = Mathf.Clamp01(mFactor);
			Sample(mFactor, true);
			enabled = false;
			UITweener before = current;
			current = this;
			EventDelegate.Execute(onFinished);
			current = before;
		}
		else Sample(mFactor, false);
	}

	public void Sample(float factor, bool isFinished)
	{
		float k = Mathf.Clamp01(factor);
		switch (method)
		{
			// EaseIn, EaseOut and EaseInOut are polynomial curves here, whereas NGUI uses
			// sine-based curves and then applies the tween's animationCurve, so in-between values
			// differ.
			case Method.EaseIn: k = k * k; break;
			case Method.EaseOut: k = k * (2 - k); break;
			case Method.EaseInOut: k = k * k * (3 - 2 * k); break;
			case Method.BounceIn: k = 1 - Bounce(1 - k); break;
			case Method.BounceOut: k = Bounce(k); break;
		}
		OnUpdate(k, isFinished);
	}

	static float Bounce(float k)
	{
		if (k < 1 / 2.75f) return 7.5625f * k * k;
		if (k < 2 / 2.75f) { k -= 1.5f / 2.75f; return 7.5625f * k * k + 0.75f; }
		if (k < 2.5f / 2.75f) { k -= 2.25f / 2.75f; return 7.5625f * k * k + 0.9375f; }
		k -= 2.625f / 2.75f;
		return 7.5625f * k * k + 0.984375f;
	}

	protected abstract void OnUpdate(float factor, bool isFinished);

	public void PlayForward() { Play(true); }
	public void PlayReverse() { Play(false); }
	public void Play(bool forward) { mDirection = forward ? 1f : -1f; enabled = true; }

	public void ResetToBeginning()
	{
		mWaited = 0;
		mFactor = mDirection < 0 ? 1f : 0f;
		Sample(mFactor, false);
	}

	// Gets or adds the tween on go and plays it forward from its start.
	public static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T comp = go.GetComponent<T>();
		if (comp == null) comp = go.AddComponent<T>();
		comp.duration = duration;
		// NGUI's Begin also sets style back to Once; this one keeps the tween's current style.
		comp.mFactor = comp.mWaited = 0;
		comp.mDirection = 1f;
		comp.enabled = true;
		return comp;
	}

	// A zero duration jumps to the end at once.
	protected static T Started<T>(T comp) where T : UITweener
	{
		if (comp.duration <= 0) { comp.Sample(1f, true); comp.enabled = false; }
		return comp;
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	public Vector3 value { get { return transform.localPosition; } set { transform.localPosition = value; } }
	protected override void OnUpdate(float k, bool isFinished) { value = from * (1 - k) + to * k; }

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition c = Begin<TweenPosition>(go, duration);
		c.from = c.value;
		c.to = pos;
		return Started(c);
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;
	public Vector3 value { get { return transform.localScale; } set { transform.localScale = value; } }
	protected override void OnUpdate(float k, bool isFinished) { value = from * (1 - k) + to * k; }

	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		TweenScale c = Begin<TweenScale>(go, duration);
		c.from = c.value;
		c.to = scale;
		return Started(c);
	}
}

public class TweenRotation : UITweener
{
	public Vector3 from, to;
	public Quaternion value { get { return transform.localRotation; } set { transform.localRotation = value; } }
	protected override void OnUpdate(float k, bool isFinished) { value = Quaternion.Euler(from * (1 - k) + to * k); }

	public static TweenRotation Begin(GameObject go, float duration, Quaternion rot)
	{
		TweenRotation c = Begin<TweenRotation>(go, duration);
		c.from = c.value.eulerAngles;
		c.to = rot.eulerAngles;
		return Started(c);
	}
}

// Works on the widget or the panel on the same object.
public class TweenAlpha : UITweener
{
	public float from = 1f, to = 1f;
	public float value
	{
		get { UIRect r = GetComponent<UIRect>(); return r != null ? r.alpha : 1f; }
		set { UIRect r = GetComponent<UIRect>(); if (r != null) r.alpha = value; }
	}
	protected override void OnUpdate(float k, bool isFinished) { value = from * (1 - k) + to * k; }

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha c = Begin<TweenAlpha>(go, duration);
		c.from = c.value;
		c.to = alpha;
		return Started(c);
	}
}

public class TweenWidth : UITweener
{
	public int from = 100, to = 100;
	public int value
	{
		get { UIWidget w = GetComponent<UIWidget>(); return w != null ? w.width : 0; }
		set { UIWidget w = GetComponent<UIWidget>(); if (w != null) w.width = value; }
	}
	protected override void OnUpdate(float k, bool isFinished) { value = Mathf.RoundToInt(from * (1 - k) + to * k); }

	public static TweenWidth Begin(UIWidget widget, float duration, int width)
	{
		TweenWidth c = Begin<TweenWidth>(widget.gameObject, duration);
		c.from = c.value;
		c.to = width;
		return Started(c);
	}
}
