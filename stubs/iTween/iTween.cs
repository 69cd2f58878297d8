// Stand-in for iTween (the project's modified copy): MoveTo to a position or along a path, with callbacks by message name or Action.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeInQuad, easeOutQuad, easeInOutQuad, easeInCubic, easeOutCubic, easeInOutCubic, linear }

	Hashtable tweenArguments;
	Vector3[] points;
	float[] lengths;
	float time = 1, delay, elapsed;
	int turned;
	bool isLocal;
	EaseType easeType = EaseType.linear;

	// Keys are taken in lower case: "easeType" and "easetype" are the same argument.
	public static Hashtable Hash(params object[] args)
	{
		var h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i].ToString().ToLower()] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		var t = target.AddComponent<iTween>();
		t.tweenArguments = new Hashtable();
		foreach (DictionaryEntry e in args) t.tweenArguments[e.Key.ToString().ToLower()] = e.Value;
	}

	public object GetArg(string key) { return tweenArguments[key]; }
	public void SetArg(string key, object value) { tweenArguments[key] = value; }

	// The route is taken when the tween starts: from where the object stands to "position", or
	// through the "path" points.
	void Start()
	{
		isLocal = tweenArguments["islocal"] is bool b && b;
		if (tweenArguments["time"] != null) time = Convert.ToSingle(tweenArguments["time"]);
		if (tweenArguments["delay"] != null) delay = Convert.ToSingle(tweenArguments["delay"]);
		object ease = tweenArguments["easetype"];
		if (ease is EaseType et) easeType = et;
		else if (ease is string s) Enum.TryParse(s, true, out easeType);
		Vector3 from = isLocal ? transform.localPosition : transform.position;
		var list = new List<Vector3> { from };
		if (tweenArguments["path"] is Vector3[] path) list.AddRange(path);
		else if (tweenArguments["position"] is Vector3 pos) list.Add(pos);
		else if (tweenArguments["position"] is Transform tr) list.Add(isLocal ? tr.localPosition : tr.position);
		points = list.ToArray();
		lengths = new float[points.Length];
		for (int i = 1; i < points.Length; i++) lengths[i] = lengths[i - 1] + Vector3.Distance(points[i - 1], points[i]);
		if (tweenArguments["speed"] != null) time = lengths[lengths.Length - 1] / Convert.ToSingle(tweenArguments["speed"]);
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		float k = time <= 0 ? 1 : Mathf.Clamp01((elapsed - delay) / time);
		Place(Ease(k));
		Callback("onupdate");
		if (k >= 1)
		{
			Callback("oncomplete");
			Destroy(this);
		}
	}

	void Place(float k)
	{
		float total = lengths[lengths.Length - 1], d = k * total;
		int i = 1;
		while (i < points.Length - 1 && lengths[i] < d) i++;
		// "onpathturn" gets the index of each path point passed.
		for (; turned < i - 1; turned++) Callback("onpathturn", turned + 1);
		float seg = i < points.Length ? lengths[i] - lengths[i - 1] : 0;
		Vector3 p = seg <= 0 ? points[Math.Min(i, points.Length - 1)] : points[i - 1] + (points[i] - points[i - 1]) * ((d - lengths[i - 1]) / seg);
		if (isLocal) transform.localPosition = p; else transform.position = p;
	}

	float Ease(float k)
	{
		switch (easeType)
		{
			case EaseType.easeInQuad: return k * k;
			case EaseType.easeOutQuad: return k * (2 - k);
			case EaseType.easeInOutQuad: return k < 0.5f ? 2 * k * k : 1 - 2 * (1 - k) * (1 - k);
			case EaseType.easeInCubic: return k * k * k;
			case EaseType.easeOutCubic: return 1 - (1 - k) * (1 - k) * (1 - k);
			case EaseType.easeInOutCubic: return k < 0.5f ? 4 * k * k * k : 1 - 4 * (1 - k) * (1 - k) * (1 - k);
			default: return k;
		}
	}

	// A callback is an Action, an Action<object> (given "<name>params"), or a method name sent to
	// "<name>target" (this object by default).
	void Callback(string name, object param = null)
	{
		object cb = tweenArguments[name];
		if (param == null) param = tweenArguments[name + "params"];
		if (cb is Action a) a();
		else if (cb is Action<object> ao) ao(param);
		else if (cb is string method)
		{
			GameObject target = tweenArguments[name + "target"] as GameObject ?? gameObject;
			if (param != null) target.SendMessage(method, param, SendMessageOptions.DontRequireReceiver);
			else target.SendMessage(method, null, SendMessageOptions.DontRequireReceiver);
		}
	}
}
