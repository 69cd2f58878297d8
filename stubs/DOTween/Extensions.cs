// Stand-in for DOTween 1.x (DG.Tweening): the shortcut, control and settings extension methods.
using System;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Core.PathCore;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
	public static class ShortcutExtensions
	{
		static Tweener To(Transform target, float duration, Action startup, Action<float> setter)
		{
			return DOTween.Add(new Tweener { target = target, duration = duration, startup = startup, setter = setter });
		}

		public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
		{
			Vector3 from = Vector3.zero;
			return To(target, duration, () => from = target.position, k =>
			{
				Vector3 p = from + (endValue - from) * k;
				target.position = snapping ? new Vector3(Mathf.Round(p.x), Mathf.Round(p.y), Mathf.Round(p.z)) : p;
			});
		}

		public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			return Rotate(target, endValue, duration, mode, false);
		}

		public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			return Rotate(target, endValue, duration, mode, true);
		}

		// Fast takes the shortest way; the other modes turn through the euler angles (Add modes add endValue).
		static Tweener Rotate(Transform target, Vector3 endValue, float duration, RotateMode mode, bool local)
		{
			Quaternion from = Quaternion.identity;
			Vector3 fromEuler = Vector3.zero;
			Action<Quaternion> set = q => { if (local) target.localRotation = q; else target.rotation = q; };
			return To(target, duration, () =>
			{
				from = local ? target.localRotation : target.rotation;
				fromEuler = from.eulerAngles;
			}, k =>
			{
				// Both Add modes take the same path here, adding endValue to the starting euler
				// angles; DOTween turns WorldAxisAdd about the world axes and LocalAxisAdd about
				// the transform's own axes.
				if (mode == RotateMode.Fast) set(Quaternion.Slerp(from, Quaternion.Euler(endValue), k));
				else set(Quaternion.Euler(mode == RotateMode.FastBeyond360 ? fromEuler + (endValue - fromEuler) * k : fromEuler + endValue * k));
			});
		}

		/// <summary>
		/// pathMode and gizmoColor are ignored in this stub; in DOTween pathMode sets how the
		/// look-at orientation is worked out, and gizmoColor colours the path gizmo in the editor.
		/// </summary>
		public static TweenerCore<Vector3, Path, PathOptions> DOPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D, int resolution = 10, Color? gizmoColor = null)
		{
			return OnPath(target, path, duration, pathType, resolution, false);
		}

		public static TweenerCore<Vector3, Path, PathOptions> DOLocalPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D, int resolution = 10, Color? gizmoColor = null)
		{
			return OnPath(target, path, duration, pathType, resolution, true);
		}

		// The route starts where the transform stands when the tween starts, then runs through the
		// given points; waypoint 0 is that start.
		static TweenerCore<Vector3, Path, PathOptions> OnPath(Transform target, Vector3[] wps, float duration, PathType type, int resolution, bool local)
		{
			var t = new TweenerCore<Vector3, Path, PathOptions> { target = target, duration = duration };
			int waypoint = -1;
			t.startup = () =>
			{
				var all = new Vector3[wps.Length + 1];
				all[0] = local ? target.localPosition : target.position;
				wps.CopyTo(all, 1);
				t.path = new Path(type, all, resolution);
			};
			t.setter = k =>
			{
				Vector3 p = t.path.GetPoint(k);
				if (local) target.localPosition = p; else target.position = p;
				if (t.lookAhead >= 0)
				{
					float ahead = Mathf.Max(t.lookAhead, 0.0001f);
					Vector3 dir = k + ahead <= 1 ? t.path.GetPoint(k + ahead) - p : p - t.path.GetPoint(k - ahead);
					if (dir.sqrMagnitude > 1e-8f)
					{
						Quaternion q = Quaternion.LookRotation(dir);
						if (local) target.localRotation = q; else target.rotation = q;
					}
				}
				int reached = 0;
				while (reached + 1 < t.path.waypointPercs.Count && t.path.waypointPercs[reached + 1] <= k) reached++;
				while (waypoint < reached) { waypoint++; if (t.onWaypointChange != null) t.onWaypointChange(waypoint); }
			};
			return DOTween.Add(t);
		}
	}

	public static class TweenExtensions
	{
		public static void Kill(this Tween t, bool complete = false)
		{
			if (complete && t.active) { t.Goto(t.FullDuration); if (t.onComplete != null) t.onComplete(); }
			t.Remove();
		}
		public static bool IsActive(this Tween t) { return t.active; }
		public static bool IsPlaying(this Tween t) { return t.active && t.playing; }
		public static T Play<T>(this T t) where T : Tween { if (t.active) t.playing = true; return t; }
		public static T Pause<T>(this T t) where T : Tween { t.playing = false; return t; }
		public static void PlayForward(this Tween t) { if (t.active) { t.backwards = false; t.playing = true; } }
		public static void PlayBackwards(this Tween t) { if (t.active) { t.backwards = true; t.playing = true; } }
		public static float PathLength(this Tween t) { Startup(t); return t.path == null ? -1 : t.path.length; }
		public static Vector3 PathGetPoint(this Tween t, float pathPercentage)
		{
			Startup(t);
			return t.path == null ? Vector3.zero : t.path.GetPoint(pathPercentage);
		}
		static void Startup(Tween t) { if (!t.started) { t.started = true; t.Startup(); } }
	}

	public static class TweenSettingsExtensions
	{
		public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
		public static T SetLoops<T>(this T t, int loops) where T : Tween { t.loops = loops == 0 ? 1 : loops; return t; }
		public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion) where T : Tween { t.autoKill = autoKillOnCompletion; return t; }
		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
		public static T OnWaypointChange<T>(this T t, TweenCallback<int> action) where T : Tween { t.onWaypointChange = action; return t; }

		/// <summary>
		/// forwardDirection and up are ignored here, so the look rotation always uses the world up
		/// axis; DOTween uses them as the forward direction and up axis of the look-at.
		/// </summary>
		public static TweenerCore<Vector3, Path, PathOptions> SetLookAt(this TweenerCore<Vector3, Path, PathOptions> t, float lookAhead, Vector3? forwardDirection = null, Vector3? up = null)
		{
			t.lookAhead = lookAhead < 0 ? 0 : lookAhead;
			return t;
		}

		public static Sequence Append(this Sequence s, Tween t) { return s.Put(s.duration, t, null); }
		public static Sequence Join(this Sequence s, Tween t) { return s.Put(s.LastAt, t, null); }
		public static Sequence Insert(this Sequence s, float atPosition, Tween t) { return s.Put(atPosition, t, null); }
		public static Sequence Prepend(this Sequence s, Tween t) { return s.Shift(t.FullDuration).Put(0, t, null); }
		public static Sequence AppendCallback(this Sequence s, TweenCallback callback) { return s.Put(s.duration, null, callback); }
		public static Sequence InsertCallback(this Sequence s, float atPosition, TweenCallback callback) { return s.Put(atPosition, null, callback); }
		public static Sequence PrependCallback(this Sequence s, TweenCallback callback) { return s.Put(0, null, callback); }
		public static Sequence AppendInterval(this Sequence s, float interval) { s.duration += interval; return s; }
		public static Sequence PrependInterval(this Sequence s, float interval) { return s.Shift(interval); }
	}
}
