// Stand-in for DOTween 1.x (DG.Tweening): tweens, sequences and paths run each frame by a hidden MonoBehaviour.
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Core.PathCore;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();
	public delegate void TweenCallback<in T>(T value);
	public enum LogBehaviour { Default, Verbose, ErrorsOnly }
	public enum PathType { Linear, CatmullRom }
	public enum PathMode { Ignore, Full3D, TopDown2D, Sidescroller2D }
	public enum RotateMode { Fast, FastBeyond360, WorldAxisAdd, LocalAxisAdd }
	// In DOTween's order, so the ints Lua passes keep their meaning; later values play as Linear.
	public enum Ease { Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic }

	public static class DOTween
	{
		internal static readonly List<Tween> tweens = new List<Tween>();
		static Runner runner;

		public static void Init() { Init(null, null, null); }
		/// <summary>
		/// Every argument is ignored and only the runner object is created, whereas DOTween's Init
		/// applies the recycling, safe-mode and log settings it is given.
		/// </summary>
		public static void Init(bool? recycleAllByDefault, bool? useSafeMode, LogBehaviour? logBehaviour) { EnsureRunner(); }

		public static Sequence Sequence() { return Add(new Sequence()); }

		/// <summary>
		/// The destroy flag is ignored: tweens are only killed and the list emptied, while DOTween
		/// with destroy set to true also destroys its own GameObject and resets its settings.
		/// </summary>
		public static int Clear(bool destroy)
		{
			int n = tweens.Count;
			foreach (Tween t in tweens.ToArray()) t.Kill();
			tweens.Clear();
			return n;
		}

		internal static T Add<T>(T t) where T : Tween
		{
			EnsureRunner();
			tweens.Add(t);
			return t;
		}

		static void EnsureRunner()
		{
			if (runner) return;
			var go = new GameObject("[DOTween]");
			UnityEngine.Object.DontDestroyOnLoad(go);
			runner = go.AddComponent<Runner>();
		}

		internal static void Tick(float dt)
		{
			foreach (Tween t in tweens.ToArray())
			{
				if (t.target is UnityEngine.Object o && !o) t.Kill();
				else if (t.active && t.playing) t.Advance(dt * t.timeScale);
			}
		}

		class Runner : MonoBehaviour
		{
			void Update() { Tick(Time.deltaTime); }
		}

		internal static float Evaluate(Ease ease, float k)
		{
			switch (ease)
			{
				case Ease.InSine: return 1 - Mathf.Cos(k * Mathf.PI / 2);
				case Ease.OutSine: return Mathf.Sin(k * Mathf.PI / 2);
				case Ease.InOutSine: return -(Mathf.Cos(Mathf.PI * k) - 1) / 2;
				case Ease.InQuad: return k * k;
				case Ease.OutQuad: return k * (2 - k);
				case Ease.InOutQuad: return k < 0.5f ? 2 * k * k : 1 - 2 * (1 - k) * (1 - k);
				case Ease.InCubic: return k * k * k;
				case Ease.OutCubic: return 1 - (1 - k) * (1 - k) * (1 - k);
				case Ease.InOutCubic: return k < 0.5f ? 4 * k * k * k : 1 - 4 * (1 - k) * (1 - k) * (1 - k);
				default: return k;
			}
		}
	}

	public abstract class Tween
	{
		public float timeScale = 1;
		internal object target;
		internal float duration, position;
		internal int loops = 1;
		internal Ease ease = Ease.OutQuad;
		internal bool active = true, playing = true, backwards, autoKill = true, started;
		internal TweenCallback onComplete;
		internal TweenCallback<int> onWaypointChange;
		internal Path path;
		internal float lookAhead = -1;

		internal float FullDuration { get { return loops < 0 ? float.PositiveInfinity : duration * loops; } }

		// Moves the play head by dt (backwards when rewinding); completion fires once at the end.
		internal void Advance(float dt)
		{
			float end = FullDuration;
			position = Mathf.Clamp(position + (backwards ? -dt : dt), 0, end);
			Goto(position);
			if (backwards ? position <= 0 : position >= end)
			{
				playing = false;
				if (!backwards)
				{
					if (onComplete != null) onComplete();
					if (autoKill) Remove();
				}
			}
		}

		// Shows the state at time t of the whole tween (loops included).
		internal void Goto(float t)
		{
			if (!started) { started = true; Startup(); }
			float local = duration <= 0 ? duration : t >= FullDuration ? duration : t % duration;
			Apply(local);
		}

		internal virtual void Startup() { }
		internal abstract void Apply(float time);

		internal void Remove()
		{
			active = playing = false;
			DOTween.tweens.Remove(this);
		}
	}

	public class Tweener : Tween
	{
		internal Action startup;
		internal Action<float> setter;
		internal override void Startup() { if (startup != null) startup(); }
		internal override void Apply(float time)
		{
			float k = duration <= 0 ? 1 : DOTween.Evaluate(ease, time / duration);
			if (setter != null) setter(k);
		}
	}

	public sealed class Sequence : Tween
	{
		struct Item { public float at; public Tween tween; public TweenCallback callback; }
		readonly List<Item> items = new List<Item>();
		float lastAt, lastTime = -1;

		public Sequence() { ease = Ease.Linear; }

		internal Sequence Put(float at, Tween t, TweenCallback cb)
		{
			if (t != null)
			{
				DOTween.tweens.Remove(t);
				t.playing = false;
				duration = Mathf.Max(duration, at + t.FullDuration);
			}
			else duration = Mathf.Max(duration, at);
			items.Add(new Item { at = at, tween = t, callback = cb });
			lastAt = at;
			return this;
		}

		internal Sequence Shift(float by)
		{
			for (int i = 0; i < items.Count; i++) { Item it = items[i]; it.at += by; items[i] = it; }
			duration += by;
			return this;
		}

		internal float LastAt { get { return lastAt; } }

		internal override void Apply(float time)
		{
			// In time order: a tween's callback falls at its end.
			foreach (Item it in items.OrderBy(i => i.tween != null ? i.at + i.tween.FullDuration : i.at).ToArray())
			{
				if (it.tween != null && time >= it.at)
				{
					float t = Mathf.Min(time - it.at, it.tween.FullDuration);
					bool done = t >= it.tween.FullDuration && it.tween.position < t;
					it.tween.position = t;
					it.tween.Goto(t);
					if (done && it.tween.onComplete != null) it.tween.onComplete();
				}
				else if (it.callback != null && lastTime < it.at && it.at <= time) it.callback();
			}
			lastTime = time;
		}
	}
}

namespace DG.Tweening.Core
{
	public class TweenerCore<T1, T2, TPlugOptions> : Tweener { }
}

namespace DG.Tweening.Plugins.Options
{
	public struct PathOptions { }
}

namespace DG.Tweening.Plugins.Core.PathCore
{
	// The route as a polyline (Catmull-Rom curves are sampled `resolution` times a segment), read by distance.
	public class Path
	{
		internal readonly List<Vector3> points = new List<Vector3>();
		readonly List<float> lengths = new List<float>();
		internal readonly List<float> waypointPercs = new List<float>();
		internal float length;

		internal Path(PathType type, Vector3[] wps, int resolution)
		{
			int steps = type == PathType.CatmullRom ? Mathf.Max(1, resolution) : 1;
			for (int i = 0; i < wps.Length; i++)
			{
				if (i > 0)
					for (int s = 1; s < steps; s++)
						points.Add(CatmullRom(wps[Math.Max(i - 2, 0)], wps[i - 1], wps[i], wps[Math.Min(i + 1, wps.Length - 1)], s / (float)steps));
				points.Add(wps[i]);
				waypointPercs.Add(points.Count - 1);
			}
			lengths.Add(0);
			for (int i = 1; i < points.Count; i++) lengths.Add(length += Vector3.Distance(points[i - 1], points[i]));
			for (int i = 0; i < waypointPercs.Count; i++) waypointPercs[i] = length > 0 ? lengths[(int)waypointPercs[i]] / length : 0;
		}

		static Vector3 CatmullRom(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, float t)
		{
			float t2 = t * t, t3 = t2 * t;
			return 0.5f * (2 * p1 + (p2 - p0) * t + (2 * p0 - 5 * p1 + 4 * p2 - p3) * t2 + (3 * p1 - p0 - 3 * p2 + p3) * t3);
		}

		internal Vector3 GetPoint(float perc)
		{
			if (points.Count == 1 || length <= 0) return points[0];
			float d = Mathf.Clamp01(perc) * length;
			int i = 1;
			while (i < points.Count - 1 && lengths[i] < d) i++;
			float seg = lengths[i] - lengths[i - 1];
			return seg <= 0 ? points[i] : points[i - 1] + (points[i] - points[i - 1]) * ((d - lengths[i - 1]) / seg);
		}
	}
}
