// Stand-in for Unity's engine: the frame loop (Engine, stand-in only), Time, Application, Screen, Input, PlayerPrefs.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Threading;

namespace UnityEngine
{
	// Drives frames: the Player calls Run, tests call Step.
	public static class Engine
	{
		public static string DataPath = Path.Combine(Directory.GetCurrentDirectory(), "Assets");
		public static string PersistentDataPath = Path.Combine(Directory.GetCurrentDirectory(), "Persistent");
		public static RuntimePlatform Platform = RuntimePlatform.LinuxPlayer;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static bool quit;
		static readonly ConcurrentQueue<string> lineQueue = new ConcurrentQueue<string>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static Thread consoleReader;

		public static void Step()
		{
			Time.BeginFrame();
			Input.keysDown.Clear();
			while (lineQueue.TryDequeue(out string line)) HandleLine(line);

			var live = Behaviours();
			foreach (MonoBehaviour mb in live) if (!mb.awoken && mb.gameObject.activeInHierarchy) Awake(mb);
			foreach (MonoBehaviour mb in live)
				if (!mb.started && mb.enabled && mb.gameObject.activeInHierarchy)
				{
					mb.started = true;
					if (Call(mb, "Start") is IEnumerator routine) StartCoroutine(mb, routine, null);
				}
			// FixedUpdate is sent once each frame here, whatever the frame's length, unlike Unity,
			// which sends it on a fixed timestep and so may send it several times, or not at all,
			// in one frame.
			Send(live, "FixedUpdate");
			Physics.SendTriggers();
			Send(live, "Update");
			RunCoroutines(false);
			foreach (Animation a in Object.FindObjectsOfType(typeof(Animation))) a.Tick();
			Send(live, "LateUpdate");
			Send(live, "OnGUI");
			RunCoroutines(true);
			Object[] doomed = destroyQueue.ToArray();
			destroyQueue.Clear();
			foreach (Object o in doomed) DestroyNow(o);
		}

		public static void Run()
		{
			while (!quit)
			{
				float start = Time.realtimeSinceStartup;
				Step();
				int rate = Application.targetFrameRate > 0 ? Application.targetFrameRate : 60;
				int ms = (int)((1f / rate - (Time.realtimeSinceStartup - start)) * 1000);
				if (ms > 0) Thread.Sleep(ms);
			}
		}

		public static void Reset()
		{
			foreach (GameObject g in objects.ToArray()) if (g.transform.parent == null) DestroyNow(g);
			objects.Clear();
			coroutines.Clear();
			destroyQueue.Clear();
			Input.keysDown.Clear();
			while (lineQueue.TryDequeue(out _)) { }
			Time.Reset();
			PlayerPrefs.values = null;
			Resources.cache.Clear();
			AndroidJavaObject.Calls.Clear();
			Screen.SetResolution(1136, 640, true);
			Application.targetFrameRate = -1;
			quit = false;
			Platform = RuntimePlatform.LinuxPlayer;
		}

		// Presses a key: Input.GetKeyDown answers true for it during the next frame.
		public static void PressKey(KeyCode key) { TypeLine(key.ToString()); }

		// Moves the game clock forward (tests use it to pass WaitForSeconds without sleeping).
		public static void AddTime(float seconds) { Time.offset += seconds; }

		// Types a console line: the next frame handles it on the main thread.
		public static void TypeLine(string line) { lineQueue.Enqueue(line); }

		public static void ReadConsoleKeys()
		{
			if (consoleReader != null) return;
			consoleReader = new Thread(() =>
			{
				string line;
				while ((line = Console.ReadLine()) != null) TypeLine(line);
			}) { IsBackground = true };
			consoleReader.Start();
		}

		// A key name is a key down for this frame; "<object path> <method> [<argument>]" is a SendMessage
		// with the argument converted to the method's parameter type, to every behaviour for "Application".
		static void HandleLine(string line)
		{
			string[] parts = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
			if (parts.Length == 0) return;
			if (parts.Length == 1)
			{
				if (Enum.TryParse(parts[0], true, out KeyCode key)) Input.keysDown.Add(key);
				else Debug.LogWarning("Unknown key: " + line);
				return;
			}
			GameObject target = parts[0] == "Application" ? null : GameObject.Find(parts[0]);
			if (parts[0] != "Application" && target == null) { Debug.LogWarning("No object " + parts[0]); return; }
			bool received = false;
			foreach (MonoBehaviour mb in target == null ? Behaviours() : target.components.OfType<MonoBehaviour>().ToList())
			{
				MethodInfo m = FindMethod(mb.GetType(), parts[1]);
				if (m == null) continue;
				received = true;
				ParameterInfo[] p = m.GetParameters();
				try { Call(mb, parts[1], p.Length == 0 || parts.Length < 3 ? null : Convert.ChangeType(parts[2], p[0].ParameterType, System.Globalization.CultureInfo.InvariantCulture)); }
				catch (Exception e) { Debug.LogException(e); }
			}
			if (!received) Debug.LogWarning("No component of " + parts[0] + " has " + parts[1]);
		}

		static List<MonoBehaviour> Behaviours()
		{
			var list = new List<MonoBehaviour>();
			foreach (GameObject g in objects.ToArray())
				if (g.activeInHierarchy) list.AddRange(g.components.OfType<MonoBehaviour>());
			return list;
		}

		static void Send(List<MonoBehaviour> live, string method)
		{
			foreach (MonoBehaviour mb in live)
				if (mb && mb.started && mb.enabled && mb.gameObject.activeInHierarchy) Call(mb, method);
		}

		internal static void SendAll(string method, params object[] args)
		{
			foreach (MonoBehaviour mb in Behaviours()) Call(mb, method, args);
		}

		internal static MethodInfo FindMethod(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			lock (methods)
			{
				if (methods.TryGetValue(key, out MethodInfo m)) return m;
				for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name);
				return methods[key] = m;
			}
		}

		internal static object Call(MonoBehaviour mb, string method, params object[] args)
		{
			MethodInfo m = FindMethod(mb.GetType(), method);
			if (m == null) return null;
			try { return m.Invoke(mb, m.GetParameters().Length == 0 ? null : args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
		}

		internal static void Awake(MonoBehaviour mb)
		{
			if (mb.awoken) return;
			mb.awoken = true;
			Call(mb, "Awake");
		}

		internal static void AwakeTree(GameObject g)
		{
			if (!g.activeInHierarchy) return;
			foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToArray()) Awake(mb);
			foreach (Transform child in g.transform) AwakeTree(child.gameObject);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method)
		{
			var c = new Coroutine { owner = owner, routine = routine, method = method };
			coroutines.Add(c);
			Advance(c);
			return c;
		}

		static void Advance(Coroutine c)
		{
			try
			{
				if (!c.routine.MoveNext()) { Finish(c); return; }
			}
			catch (Exception e) { Debug.LogException(e); Finish(c); return; }
			c.wait = c.routine.Current;
			c.frame = Time.frameCount;
			if (c.wait is WaitForSeconds w) c.resumeAt = Time.time + w.seconds;
		}

		static void Finish(Coroutine c) { c.done = true; coroutines.Remove(c); }

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done || !coroutines.Contains(c)) continue;
				if (!c.owner || !c.owner.gameObject.activeInHierarchy) { coroutines.Remove(c); continue; }
				if (endOfFrame != c.wait is WaitForEndOfFrame) continue;
				bool ready = endOfFrame || c.frame < Time.frameCount && (c.wait switch
				{
					WaitForSeconds _ => Time.time >= c.resumeAt,
					Coroutine inner => inner.done || !coroutines.Contains(inner),
					WWW www => www.isDone,
					AsyncOperation op => op.isDone,
					Ping ping => ping.isDone,
					_ => true
				});
				if (ready) Advance(c);
			}
		}

		internal static void DestroyNow(Object o)
		{
			if (!o) return;
			if (o is GameObject g)
			{
				foreach (MonoBehaviour mb in g.GetComponentsInChildren<MonoBehaviour>(true)) if (mb.awoken) Call(mb, "OnDestroy");
				MarkDestroyed(g);
				g.transform.SetParent(null, false);
			}
			else if (o is Component c)
			{
				if (c is MonoBehaviour mb && mb.awoken) Call(mb, "OnDestroy");
				c.gameObject.components.Remove(c);
				c.destroyed = true;
			}
			else o.destroyed = true;
		}

		static void MarkDestroyed(GameObject g)
		{
			foreach (Transform child in g.transform) MarkDestroyed(child.gameObject);
			foreach (Component c in g.components) c.destroyed = true;
			g.destroyed = true;
			objects.Remove(g);
		}

		internal static Type FindType(string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetType(name) ?? a.GetType("UnityEngine." + name);
				if (t != null) return t;
			}
			return null;
		}
	}

	public static class Time
	{
		static readonly Stopwatch clock = Stopwatch.StartNew();
		internal static float offset;
		static float frameTime, lastFrameTime;
		public static float time { get { return frameTime; } }
		public static float deltaTime { get; private set; }
		public static int frameCount { get; private set; }
		/// <summary>
		/// Includes the offset that Engine.AddTime adds, unlike Unity's, which counts real time
		/// only; time and deltaTime are taken from it, and no time scale applies.
		/// </summary>
		public static float realtimeSinceStartup { get { return (float)clock.Elapsed.TotalSeconds + offset; } }

		internal static void BeginFrame()
		{
			frameCount++;
			lastFrameTime = frameTime;
			frameTime = realtimeSinceStartup;
			deltaTime = frameCount == 1 ? 0.02f : frameTime - lastFrameTime;
		}

		internal static void Reset()
		{
			clock.Restart();
			offset = frameTime = lastFrameTime = deltaTime = 0;
			frameCount = 0;
		}
	}

	public enum RuntimePlatform
	{
		OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13
	}

	public static class Application
	{
		public static RuntimePlatform platform { get { return Engine.Platform; } }
		public static string dataPath { get { return Engine.DataPath; } }
		public static string streamingAssetsPath { get { return dataPath + "/StreamingAssets"; } }
		public static string persistentDataPath { get { return Engine.PersistentDataPath; } }
		/// <summary>
		/// A fixed value, unlike Unity, which reports the version of the running engine.
		/// </summary>
		public static string unityVersion { get { return "4.6.9f1"; } }
		public static int targetFrameRate { get; set; } = -1;
		/// <summary>
		/// Only logs the URL, unlike Unity, which opens it with the system's browser or handler.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
		/// <summary>
		/// Only ends Engine.Run's loop after the current frame and sends OnApplicationQuit to the
		/// behaviours of active objects; the process keeps running, unlike Unity, which closes the
		/// player.
		/// </summary>
		public static void Quit()
		{
			if (Engine.quit) return;
			Engine.quit = true;
			Engine.SendAll("OnApplicationQuit");
		}
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1136;
		public static int height { get; private set; } = 640;
		/// <summary>
		/// Only stored; unlike Unity, it does not change whether the device's screen may sleep.
		/// </summary>
		public static int sleepTimeout { get; set; }
		/// <summary>
		/// The fullscreen argument is ignored and the size is only stored, unlike Unity, which
		/// changes the window or display mode.
		/// </summary>
		public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow = 273, DownArrow, RightArrow, LeftArrow,
		F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
		Menu = 319, Mouse0 = 323, Mouse1, Mouse2
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	/// <summary>
	/// These have no members, unlike Unity's QualitySettings and RenderSettings.
	/// </summary>
	public static class QualitySettings { }
	public static class RenderSettings { }

	/// <summary>
	/// Only GetKeyDown exists, and its keys come only from console lines or Engine.PressKey, unlike
	/// Unity's Input, which reads the devices and has more queries.
	/// </summary>
	public static class Input
	{
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
	}

	// All values live in one JSON file under persistentDataPath; each value is kept with a type letter.
	public static class PlayerPrefs
	{
		internal static Dictionary<string, string> values;
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
					values = File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)) : new Dictionary<string, string>();
				return values;
			}
		}

		static string Get(string key, char type) { return Values.TryGetValue(key, out string v) && v[0] == type ? v.Substring(1) : null; }
		/// <summary>
		/// Each change writes the whole file at once, unlike Unity, which writes prefs to disk on
		/// Save or when the application quits.
		/// </summary>
		static void Set(string key, char type, string value) { Values[key] = type + value; Save(); }

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { string v = Get(key, 'i'); return v == null ? defaultValue : int.Parse(v); }
		public static float GetFloat(string key) { return GetFloat(key, 0); }
		public static float GetFloat(string key, float defaultValue) { string v = Get(key, 'f'); return v == null ? defaultValue : float.Parse(v, System.Globalization.CultureInfo.InvariantCulture); }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return Get(key, 's') ?? defaultValue; }
		public static void SetInt(string key, int value) { Set(key, 'i', value.ToString()); }
		public static void SetFloat(string key, float value) { Set(key, 'f', value.ToString("R", System.Globalization.CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Set(key, 's', value); }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { Values.Remove(key); Save(); }
		public static void DeleteAll() { Values.Clear(); Save(); }
		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
		}
	}
}
