// Stand-in for Unity's engine: assets, WWW, audio, animation, cameras, renderers, colliders and the Java host, as plain state.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }

		// Only the size is decoded (PNG IHDR or JPEG SOF); the art is a blank placeholder.
		public bool LoadImage(byte[] data)
		{
			if (data == null) return false;
			if (data.Length >= 24 && data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
			{
				width = BigEndian(data, 16, 4);
				height = BigEndian(data, 20, 4);
				return true;
			}
			if (data.Length >= 4 && data[0] == 0xFF && data[1] == 0xD8)
				for (int i = 2; i + 9 < data.Length && data[i] == 0xFF; i += 2 + BigEndian(data, i + 2, 2))
				{
					byte m = data[i + 1];
					if (m >= 0xC0 && m <= 0xCF && m != 0xC4 && m != 0xC8 && m != 0xCC)
					{
						height = BigEndian(data, i + 5, 2);
						width = BigEndian(data, i + 7, 2);
						return true;
					}
				}
			return false;
		}
		public void Resize(int width, int height) { this.width = width; this.height = height; }
		public Color32[] GetPixels32() { return new Color32[width * height]; }
		static int BigEndian(byte[] d, int at, int count) { int v = 0; for (int i = 0; i < count; i++) v = v << 8 | d[at + i]; return v; }
	}

	public class RenderTexture : Texture
	{
		public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
	}

	public class TextAsset : Object
	{
		public byte[] bytes { get; internal set; }
		public string text { get { return Encoding.UTF8.GetString(bytes); } }
	}

	public class AudioClip : Object
	{
		public float length { get; internal set; }
	}

	public class Shader : Object
	{
		static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();
		/// <summary>
		/// Any name gives a shader, made on first request and reused after that, while Unity
		/// returns null for a shader it cannot find.
		/// </summary>
		public static Shader Find(string name)
		{
			if (!shaders.TryGetValue(name, out Shader s)) shaders[name] = s = new Shader { name = name };
			return s;
		}
	}

	public class Material : Object
	{
		readonly Dictionary<string, object> props = new Dictionary<string, object>();
		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source) { shader = source.shader; props = new Dictionary<string, object>(source.props); name = source.name; }
		public Shader shader { get; set; }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Vector2 mainTextureOffset { get; set; }
		public Vector2 mainTextureScale { get; set; } = new Vector2(1, 1);
		public void SetFloat(string name, float value) { props[name] = value; }
		public float GetFloat(string name) { return props.TryGetValue(name, out object v) ? (float)v : 0; }
		public void SetInt(string name, int value) { props[name] = (float)value; }
		public void SetColor(string name, Color value) { props[name] = value; }
		public Color GetColor(string name) { return props.TryGetValue(name, out object v) ? (Color)v : Color.white; }
		public void SetVector(string name, Vector4 value) { props[name] = value; }
		public void SetTexture(string name, Texture value) { props[name] = value; }
		Texture GetTexture(string name) { return props.TryGetValue(name, out object v) ? (Texture)v : null; }
	}

	// file:// URLs and plain paths read the file at once; http(s) runs on a background task (GET, or POST for a form).
	public sealed class WWW : IDisposable
	{
		static readonly HttpClient client = new HttpClient();
		volatile bool done;
		byte[] data = new byte[0];
		string err;
		AssetBundle bundle;

		public WWW(string url) : this(url, (HttpContent)null) { }
		public WWW(string url, WWWForm form) : this(url, form.Content()) { }
		WWW(string url, HttpContent post)
		{
			this.url = url;
			if (url.StartsWith("http://") || url.StartsWith("https://")) Task.Run(() => Fetch(post));
			else
			{
				string path = url.StartsWith("file://") ? url.Substring(7) : url;
				if (path.Length > 2 && path[0] == '/' && path[2] == ':') path = path.Substring(1);
				try { data = File.ReadAllBytes(path); }
				catch (Exception e) { err = "Couldn't open file " + path + ": " + e.Message; }
				done = true;
			}
		}

		async Task Fetch(HttpContent post)
		{
			try
			{
				using (HttpResponseMessage r = post == null ? await client.GetAsync(url) : await client.PostAsync(url, post))
				{
					data = await r.Content.ReadAsByteArrayAsync();
					if (!r.IsSuccessStatusCode) err = (int)r.StatusCode + " " + r.ReasonPhrase;
				}
			}
			catch (Exception e) { err = e.Message; }
			done = true;
		}

		public string url { get; private set; }
		public bool isDone { get { return done; } }
		/// <summary>
		/// Only 0 or 1 here, while Unity reports growing progress as the download runs.
		/// </summary>
		public float progress { get { return done ? 1 : 0; } }
		public string error { get { return done ? err : null; } }
		public byte[] bytes { get { return done ? data : new byte[0]; } }
		public string text { get { return Encoding.UTF8.GetString(bytes); } }
		public Texture2D texture { get { var t = new Texture2D(2, 2); t.LoadImage(bytes); return t; } }
		public AssetBundle assetBundle { get { return bundle ?? (bundle = done && err == null ? AssetBundle.CreateFromMemoryImmediate(data) : null); } }
		/// <summary>
		/// Only empties the data. Unlike Unity's Dispose, it does not abort a fetch that is still
		/// running, so when that fetch ends it sets the data again.
		/// </summary>
		public void Dispose() { data = new byte[0]; }
	}

	public sealed class WWWForm
	{
		readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		readonly List<Tuple<string, byte[], string>> files = new List<Tuple<string, byte[], string>>();
		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
		public void AddBinaryData(string fieldName, byte[] contents) { files.Add(Tuple.Create(fieldName, contents, "file.dat")); }
		internal HttpContent Content()
		{
			if (files.Count == 0) return new FormUrlEncodedContent(fields);
			var multi = new MultipartFormDataContent();
			foreach (var f in fields) multi.Add(new StringContent(f.Value), f.Key);
			foreach (var f in files) multi.Add(new ByteArrayContent(f.Item2), f.Item1, f.Item3);
			return multi;
		}
	}

	public sealed class Ping
	{
		volatile bool done;
		public Ping(string address)
		{
			this.ip = address;
			Task.Run(() =>
			{
				try
				{
					var reply = new System.Net.NetworkInformation.Ping().Send(address, 2000);
					time = reply.Status == System.Net.NetworkInformation.IPStatus.Success ? (int)reply.RoundtripTime : -1;
				}
				catch (Exception) { }
				done = true;
			});
		}
		public string ip { get; private set; }
		public int time { get; private set; } = -1;
		public bool isDone { get { return done; } }
	}

	// Plays its clip for the clip's length, or until Stop when it loops.
	public sealed class AudioSource : Behaviour
	{
		bool playing;
		float startedAt;
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1;
		public bool loop { get; set; }
		public bool mute { get; set; }
		public bool playOnAwake { get; set; } = true;
		public bool isPlaying { get { return playing && clip != null && (loop || Time.time - startedAt < clip.length); } }
		public void Play() { playing = clip != null; startedAt = Time.time; }
		public void Stop() { playing = false; }
		/// <summary>
		/// The same as Stop here: the play position is not kept, so the next Play starts over,
		/// while Unity's Pause keeps the position for resuming.
		/// </summary>
		public void Pause() { playing = false; }
	}

	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

	public class AnimationClip : Object
	{
		public float length { get; set; }
		public AnimationEvent[] events { get; set; } = new AnimationEvent[0];
	}

	public enum AnimationBlendMode { Blend = 0, Additive = 1 }
	public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }
	public enum BlendWeights { OneBone = 1, TwoBones = 2, FourBones = 4 }

	// At time, functionName is called on the object's behaviours with the parameter that fits the method's.
	[Serializable]
	public sealed class AnimationEvent
	{
		public float time { get; set; }
		public string functionName { get; set; }
		public int intParameter { get; set; }
		public float floatParameter { get; set; }
		public string stringParameter { get; set; }
		public Object objectReferenceParameter { get; set; }

		internal object Argument(MethodInfo m)
		{
			ParameterInfo[] p = m.GetParameters();
			Type t = p.Length == 0 ? null : p[0].ParameterType;
			return t == typeof(int) ? intParameter : t == typeof(float) ? floatParameter : t == typeof(string) ? stringParameter : t == typeof(AnimationEvent) ? this : (object)objectReferenceParameter;
		}
	}
	public class TrackedReference { }

	public sealed class AnimationState : TrackedReference
	{
		public string name { get; internal set; }
		public AnimationClip clip { get; internal set; }
		public float speed { get; set; } = 1;
		public float time { get; set; }
		public float length { get { return clip == null ? 0 : clip.length; } }
	}

	// Play(name) plays the clip of that name in animations from 0 (with playAutomatically, clip on the first frame). Each
	// frame its time moves on by deltaTime * speed and the events it passes are sent; it stops at its length. No sampling.
	public sealed class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		[SerializeField] AnimationClip[] animations = new AnimationClip[0];
		[NonSerialized] bool begun;
		public AnimationClip clip { get; set; }
		public bool playAutomatically { get; set; } = true;
		public bool isPlaying { get; private set; }
		public string playing { get; private set; }
		public AnimationState this[string name]
		{
			get
			{
				// An unknown name gets a new state with no clip, instead of the null that Unity
				// returns.
				if (!states.TryGetValue(name, out AnimationState s)) states[name] = s = new AnimationState { name = name, clip = animations.FirstOrDefault(c => c.name == name) };
				return s;
			}
		}
		public bool Play() { return clip != null && Play(clip.name); }
		/// <summary>
		/// Always true here, even with no clip of that name, while Unity returns false when it
		/// cannot play the animation.
		/// </summary>
		public bool Play(string animation) { begun = true; playing = animation; isPlaying = true; this[animation].time = 0; return true; }
		public void Stop() { isPlaying = false; }

		internal void Tick()
		{
			if (!begun && playAutomatically) Play();
			begun = true;
			AnimationState s = isPlaying && enabled ? this[playing] : null;
			if (s == null || s.clip == null) return;
			float from = s.time;
			s.time = Mathf.Min(from + Time.deltaTime * s.speed, s.clip.length);
			bool end = s.time >= s.clip.length;
			foreach (AnimationEvent e in s.clip.events)
				if (e.time >= from && (e.time < s.time || end))
					foreach (MonoBehaviour mb in GetComponents<MonoBehaviour>())
					{
						MethodInfo m = Engine.FindMethod(mb.GetType(), e.functionName);
						if (m != null) Engine.Call(mb, e.functionName, e.Argument(m));
					}
			if (end) isPlaying = false;
		}
	}

	public sealed class Animator : Behaviour
	{
		public string state { get; private set; }
		public void Play(string stateName) { state = stateName; }
	}

	public struct Bounds
	{
		public Vector3 center, size;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
		public Vector3 extents { get { return size * 0.5f; } }
		public Vector3 min { get { return center - extents; } }
		public Vector3 max { get { return center + extents; } }
		public bool Intersects(Bounds b) { return min.x <= b.max.x && max.x >= b.min.x && min.y <= b.max.y && max.y >= b.min.y && min.z <= b.max.z && max.z >= b.min.z; }
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
		/// <summary>
		/// Mesh and character colliders keep this zero-size box at the object's position here,
		/// while in Unity their bounds come from the collider's shape.
		/// </summary>
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}
	public sealed class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
		public override Bounds bounds { get { return new Bounds(transform.TransformPoint(center), Vector3.Scale(size, transform.lossyScale)); } }
	}
	public sealed class SphereCollider : Collider
	{
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;
		public override Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale;
				return new Bounds(transform.TransformPoint(center), Vector3.one * (2 * radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z)))));
			}
		}
	}
	public sealed class MeshCollider : Collider { }
	public sealed class CharacterController : Collider { }
	public class Collider2D : Behaviour { }
	public sealed class PolygonCollider2D : Collider2D { }

	public struct RaycastHit
	{
		public Vector3 point { get; set; }
		public Collider collider { get; set; }
	}

	// No physics simulation: rays hit nothing. Each fixed step, two enabled colliders on active objects, one of them a
	// trigger, whose world bounds meet get OnTriggerEnter, then OnTriggerStay while they meet and OnTriggerExit when they
	// part, each with the other collider.
	public static class Physics
	{
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { hitInfo = default(RaycastHit); return false; }

		internal static void SendTriggers()
		{
			Collider[] all = ((Collider[])Object.FindObjectsOfType(typeof(Collider))).Where(c => c.enabled).ToArray();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Length; i++)
				for (int j = i + 1; j < all.Length; j++)
					if ((all[i].isTrigger || all[j].isTrigger) && all[i].bounds.Intersects(all[j].bounds)) now.Add((all[i], all[j]));
			foreach (var p in now) Send(p, touching.Contains(p) ? "OnTriggerStay" : "OnTriggerEnter");
			foreach (var p in touching) if (p.Item1 && p.Item2 && !now.Contains(p)) Send(p, "OnTriggerExit");
			touching = now;
		}

		static void Send((Collider, Collider) p, string message)
		{
			foreach (MonoBehaviour mb in p.Item1.GetComponents<MonoBehaviour>()) Engine.Call(mb, message, p.Item2);
			foreach (MonoBehaviour mb in p.Item2.GetComponents<MonoBehaviour>()) Engine.Call(mb, message, p.Item1);
		}
	}

	public class Renderer : Component
	{
		Material shared;
		public bool enabled { get; set; } = true;
		public Material sharedMaterial { get { return shared; } set { shared = value; } }
		// The first read makes this renderer's own copy, as Unity does.
		public Material material
		{
			get
			{
				if (shared == null) shared = new Material(Shader.Find("Diffuse"));
				if (!shared.name.EndsWith(" (Instance)")) shared = new Material(shared) { name = shared.name + " (Instance)" };
				return shared;
			}
			set { shared = value; }
		}
	}
	public sealed class MeshRenderer : Renderer { }
	public sealed class SkinnedMeshRenderer : Renderer { }
	public sealed class ParticleSystemRenderer : Renderer { }
	public sealed class ParticleRenderer : Renderer { }
	public sealed class ParticleEmitter : Component { }
	public sealed class ParticleAnimator : Component { }

	public sealed class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }
	[Flags] public enum DepthTextureMode { None = 0, Depth = 1, DepthNormals = 2 }

	// A pinhole projection from the camera's transform (perspective, or orthographic when set).
	public sealed class Camera : Behaviour
	{
		public float fieldOfView { get; set; } = 60;
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5;
		public float depth { get; set; }
		public int cullingMask { get; set; } = -1;
		public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
		public DepthTextureMode depthTextureMode { get; set; }
		public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
		float aspect { get { return (float)Screen.width / Screen.height; } }

		public static Camera main
		{
			get
			{
				Camera[] all = (Camera[])FindObjectsOfType(typeof(Camera));
				// Falls back to any enabled camera when none is tagged MainCamera, while Unity
				// returns null in that case.
				return all.FirstOrDefault(c => c.enabled && c.tag == "MainCamera") ?? all.FirstOrDefault(c => c.enabled);
			}
		}

		float HalfHeight(float distance) { return orthographic ? orthographicSize : distance * Mathf.Sin(fieldOfView * Mathf.Deg2Rad / 2) / Mathf.Cos(fieldOfView * Mathf.Deg2Rad / 2); }

		/// <summary>
		/// The camera's rect is not used here or in ScreenToWorldPoint, so points map onto the
		/// whole screen, while Unity maps them into the camera's pixel rectangle.
		/// </summary>
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 v = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float h = HalfHeight(v.z);
			if (h == 0) return new Vector3(Screen.width / 2f, Screen.height / 2f, v.z);
			return new Vector3(Screen.width / 2f * (1 + v.x / (h * aspect)), Screen.height / 2f * (1 + v.y / h), v.z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float h = HalfHeight(p.z);
			var v = new Vector3((p.x / (Screen.width / 2f) - 1) * h * aspect, (p.y / (Screen.height / 2f) - 1) * h, p.z);
			return transform.position + transform.rotation * v;
		}
	}

	public enum LightType { Spot = 0, Directional = 1, Point = 2 }
	public sealed class Light : Behaviour
	{
		public LightType type { get; set; } = LightType.Point;
		public Color color { get; set; } = Color.white;
	}

	public static class GUI
	{
		/// <summary>
		/// Draws nothing and always returns false, while Unity's button returns true on the frame
		/// it is clicked.
		/// </summary>
		public static bool Button(Rect position, string text) { return false; }
	}

	// The Java host: every call is recorded and logged; answers are the return type's default (a fresh object for AndroidJavaObject).
	public class AndroidJavaObject : IDisposable
	{
		public static readonly List<AndroidJavaCall> Calls = new List<AndroidJavaCall>();
		readonly string className;

		public AndroidJavaObject(string className, params object[] args) : this(className, true) { Record("<init>", args); }
		internal AndroidJavaObject(string className, bool quiet) { this.className = className; }

		protected void Record(string method, object[] args)
		{
			lock (Calls) Calls.Add(new AndroidJavaCall { ClassName = className, Method = method, Args = args });
			Debug.Log("AndroidJavaObject " + className + "." + method + "(" + string.Join(", ", args) + ")");
		}
		T Answer<T>(string method, object[] args)
		{
			Record(method, args);
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className, true) : default(T);
		}
		public void Call(string methodName, params object[] args) { Record(methodName, args); }
		public T Call<T>(string methodName, params object[] args) { return Answer<T>(methodName, args); }
		public void CallStatic(string methodName, params object[] args) { Record(methodName, args); }
		public T CallStatic<T>(string methodName, params object[] args) { return Answer<T>(methodName, args); }
		public T Get<T>(string fieldName) { return Answer<T>(fieldName, new object[0]); }
		public T GetStatic<T>(string fieldName) { return Answer<T>(fieldName, new object[0]); }
		public void Dispose() { }
		public override string ToString() { return "AndroidJavaObject(" + className + ")"; }
	}

	public sealed class AndroidJavaCall { public string ClassName, Method; public object[] Args; }

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className, true) { }
	}
}
