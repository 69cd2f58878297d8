// Stand-in for Unity's engine: asset bundles, Resources, and Instantiate's deep copy.
//
// Bundle format (our own, UTF-8 JSON; Resources.Load reads one bundle from <DataPath>/Resources/<path>.json):
//   { "assets": [ asset, ... ] }                      the first asset is mainAsset
//   asset: { "type": "GameObject", ...node }  |  { "type": "TextAsset", "name": n, "text": s } (or "base64": s)
//        | { "type": "AudioClip", "name": n, "length": seconds }  |  { "type": "Texture2D", "name": n, "width": w, "height": h }
//        | { "type": "Material", "name": n, "shader": s }
//        | { "type": "AnimationClip", "name": n, "length": seconds, "events": [ { "time": t, "functionName": f,
//            "intParameter": i | "floatParameter": x | "stringParameter": s | "objectReferenceParameter": { "asset": name } } ] }
//   node: { "name": n, "layer": 0, "active": true, "position": [x,y,z], "euler": [x,y,z], "scale": [x,y,z],
//           "components": [ { "type": "TypeName", "fields": { "field": value, ... } } ], "children": [ node, ... ] }
//   value: JSON number/string/bool (enums by name or number), [numbers] for vectors and colours, [values] for arrays
//          and lists, { "field": value, ... } for a [Serializable] class, { "path": "a/b" } for an object in the same tree
//          ("" is the root; the first component of the field's type, or the one named by "component": "TypeName"),
//          { "asset": name } for another asset of the bundle. Component types are found by name in all loaded assemblies.
//   A source plays an AudioClip for its "length" unless it loops. An Animation's fields: "animations" (its clips, by
//   asset), "clip" (the one "playAutomatically", default true, plays on the first frame). Colliders: "isTrigger", and
//   BoxCollider "center"/"size", SphereCollider "center"/"radius", for trigger overlaps. An NGUI "onChange" list holds
//   EventDelegates: [ { "target": { "path": "a/b", "component": "TypeName" }, "methodName": "Method" } ].
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
	public class AssetBundle : Object
	{
		readonly List<JsonElement> entries = new List<JsonElement>();
		readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static AssetBundle CreateFromMemoryImmediate(byte[] binary)
		{
			var bundle = new AssetBundle();
			using (JsonDocument doc = JsonDocument.Parse(binary))
				foreach (JsonElement e in doc.RootElement.GetProperty("assets").EnumerateArray()) bundle.entries.Add(e.Clone());
			return bundle;
		}

		public Object mainAsset { get { return entries.Count == 0 ? null : Load(Str(entries[0], "name")); } }
		public Object Load(string name) { return Load(name, typeof(Object)); }
		public Object Load(string name, Type type)
		{
			foreach (JsonElement e in entries.Where(e => Str(e, "name") == name))
			{
				if (!loaded.TryGetValue(name + ":" + Str(e, "type"), out Object asset))
					loaded[name + ":" + Str(e, "type")] = asset = Build(e);
				if (type.IsInstanceOfType(asset)) return asset;
				if (asset is GameObject g && typeof(Component).IsAssignableFrom(type)) return g.GetComponent(type);
			}
			return null;
		}
		public AssetBundleRequest LoadAsync(string name, Type type) { return new AssetBundleRequest { asset = Load(name, type) }; }
		public void Unload(bool unloadAllLoadedObjects)
		{
			if (unloadAllLoadedObjects) foreach (Object o in loaded.Values) Engine.DestroyNow(o);
			loaded.Clear();
			entries.Clear();
			destroyed = true;
		}

		static string Str(JsonElement e, string key) { return e.TryGetProperty(key, out JsonElement v) ? v.GetString() : null; }
		static float Num(JsonElement e, string key, float def) { return e.TryGetProperty(key, out JsonElement v) ? v.GetSingle() : def; }

		Object Build(JsonElement e)
		{
			switch (Str(e, "type"))
			{
				case "TextAsset":
					string b64 = Str(e, "base64");
					return new TextAsset { name = Str(e, "name"), bytes = b64 != null ? Convert.FromBase64String(b64) : Encoding.UTF8.GetBytes(Str(e, "text") ?? "") };
				case "AudioClip": return new AudioClip { name = Str(e, "name"), length = Num(e, "length", 0) };
				case "Texture2D": return new Texture2D((int)Num(e, "width", 2), (int)Num(e, "height", 2)) { name = Str(e, "name") };
				case "Material": return new Material(Shader.Find(Str(e, "shader") ?? "Diffuse")) { name = Str(e, "name") };
				case "AnimationClip":
					var clip = new AnimationClip { name = Str(e, "name"), length = Num(e, "length", 0) };
					if (e.TryGetProperty("events", out JsonElement events)) clip.events = (AnimationEvent[])Value(events, typeof(AnimationEvent[]), null);
					return clip;
				case "GameObject":
					var fills = new List<Action>();
					GameObject root = Node(e, null, null, fills);
					foreach (Action fill in fills) fill();
					return root;
			}
			throw new InvalidDataException("Unknown asset type " + Str(e, "type"));
		}

		GameObject Node(JsonElement e, Transform parent, GameObject root, List<Action> fills)
		{
			var g = new GameObject(Str(e, "name"), false);
			root = root ?? g;
			g.layer = (int)Num(e, "layer", 0);
			if (e.TryGetProperty("active", out JsonElement a) && !a.GetBoolean()) g.SetActive(false);
			if (parent != null) g.transform.SetParent(parent, false);
			if (e.TryGetProperty("position", out JsonElement p)) g.transform.localPosition = (Vector3)Value(p, typeof(Vector3), root);
			if (e.TryGetProperty("euler", out JsonElement r)) g.transform.localEulerAngles = (Vector3)Value(r, typeof(Vector3), root);
			if (e.TryGetProperty("scale", out JsonElement s)) g.transform.localScale = (Vector3)Value(s, typeof(Vector3), root);
			if (e.TryGetProperty("components", out JsonElement comps))
				foreach (JsonElement c in comps.EnumerateArray())
				{
					Type type = Engine.FindType(Str(c, "type")) ?? throw new InvalidDataException("Unknown component type " + Str(c, "type"));
					Component comp = Cloner.Attach(g, type);
					if (c.TryGetProperty("fields", out JsonElement fields))
						fills.Add(() => { foreach (JsonProperty f in fields.EnumerateObject()) SetMember(comp, f.Name, f.Value, root); });
				}
			if (e.TryGetProperty("children", out JsonElement children))
				foreach (JsonElement child in children.EnumerateArray()) Node(child, g.transform, root, fills);
			return g;
		}

		void SetMember(object comp, string name, JsonElement value, GameObject root)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			for (Type t = comp.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, flags | BindingFlags.DeclaredOnly);
				if (f != null) { f.SetValue(comp, Value(value, f.FieldType, root)); return; }
				PropertyInfo p = t.GetProperty(name, flags | BindingFlags.DeclaredOnly);
				if (p != null && p.CanWrite) { p.SetValue(comp, Value(value, p.PropertyType, root)); return; }
			}
			throw new InvalidDataException(comp.GetType().Name + " has no field " + name);
		}

		object Value(JsonElement e, Type t, GameObject root)
		{
			if (e.ValueKind == JsonValueKind.Null) return null;
			if (t == typeof(string)) return e.GetString();
			if (t == typeof(bool)) return e.GetBoolean();
			if (t.IsEnum) return e.ValueKind == JsonValueKind.String ? Enum.Parse(t, e.GetString()) : Enum.ToObject(t, e.GetInt64());
			if (t.IsPrimitive) return Convert.ChangeType(e.GetDouble(), t);
			if (t == typeof(Vector2) || t == typeof(Vector3) || t == typeof(Vector4) || t == typeof(Color) || t == typeof(Quaternion))
			{
				float[] v = e.EnumerateArray().Select(x => x.GetSingle()).Concat(new float[4]).ToArray();
				if (t == typeof(Vector2)) return new Vector2(v[0], v[1]);
				if (t == typeof(Vector3)) return new Vector3(v[0], v[1], v[2]);
				if (t == typeof(Vector4)) return new Vector4(v[0], v[1], v[2], v[3]);
				if (t == typeof(Quaternion)) return Quaternion.Euler(v[0], v[1], v[2]);
				return new Color(v[0], v[1], v[2], e.GetArrayLength() > 3 ? v[3] : 1);
			}
			if (t.IsArray || t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				Type et = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
				object[] items = e.EnumerateArray().Select(x => Value(x, et, root)).ToArray();
				Array arr = Array.CreateInstance(et, items.Length);
				Array.Copy(items, arr, items.Length);
				return t.IsArray ? arr : Activator.CreateInstance(t, arr);
			}
			if (t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && e.ValueKind == JsonValueKind.Object)
			{
				object o = Activator.CreateInstance(t, true);
				foreach (JsonProperty f in e.EnumerateObject()) SetMember(o, f.Name, f.Value, root);
				return o;
			}
			if (typeof(Object).IsAssignableFrom(t))
			{
				if (e.TryGetProperty("asset", out JsonElement asset)) return Load(asset.GetString(), t);
				string path = e.GetProperty("path").GetString();
				Transform target = path == "" ? root.transform : root.transform.Find(path);
				if (target == null) throw new InvalidDataException("No object at path " + path);
				if (e.TryGetProperty("component", out JsonElement comp)) return target.GetComponent(comp.GetString());
				return t == typeof(GameObject) ? target.gameObject : (object)target.GetComponent(t);
			}
			return JsonSerializer.Deserialize(e.GetRawText(), t, new JsonSerializerOptions { IncludeFields = true });
		}
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get { return true; } }
		public float progress { get { return 1; } }
	}

	public class AssetBundleRequest : AsyncOperation
	{
		public Object asset { get; internal set; }
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, AssetBundle> cache = new Dictionary<string, AssetBundle>();
		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static Object Load(string path, Type type)
		{
			string file = Path.Combine(Engine.DataPath, "Resources", path + ".json");
			if (!cache.TryGetValue(file, out AssetBundle bundle))
			{
				if (!File.Exists(file)) return null;
				cache[file] = bundle = AssetBundle.CreateFromMemoryImmediate(File.ReadAllBytes(file));
			}
			Object main = bundle.mainAsset;
			return type.IsInstanceOfType(main) ? main : main is GameObject g && typeof(Component).IsAssignableFrom(type) ? g.GetComponent(type) : null;
		}
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
	}

	// Instantiate: copies a GameObject tree with its components' serialized fields (and those of [Serializable] classes in them);
	// references into the tree go to the copies.
	static class Cloner
	{
		internal static Component Attach(GameObject g, Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.go = g;
			g.components.Add(c);
			return c;
		}

		internal static GameObject Clone(GameObject original)
		{
			var map = new Dictionary<Object, Object>();
			GameObject copy = Copy(original, map);
			copy.name = original.name + "(Clone)";
			foreach (var pair in map.ToArray())
				if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
			Engine.AwakeTree(copy);
			return copy;
		}

		static GameObject Copy(GameObject g, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(g.name, true) { layer = g.layer, tag = g.tag };
			if (!g.activeSelf) copy.SetActive(false);
			copy.transform.localPosition = g.transform.localPosition;
			copy.transform.localRotation = g.transform.localRotation;
			copy.transform.localScale = g.transform.localScale;
			map[g] = copy;
			map[g.transform] = copy.transform;
			foreach (Component c in g.components.Skip(1)) map[c] = Attach(copy, c.GetType());
			foreach (Transform child in g.transform) Copy(child.gameObject, map).transform.SetParent(copy.transform, false);
			return copy;
		}

		static void CopyFields(object from, object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsDefined(typeof(NonSerializedAttribute)) && Serialized(f.FieldType) && (f.IsPublic || t.Assembly == typeof(Object).Assembly || f.IsDefined(typeof(SerializeField))))
						f.SetValue(to, Remap(f.GetValue(from), map));
		}

		// What Unity serializes: values, strings, objects, arrays and lists of those, [Serializable] classes.
		static bool Serialized(Type t)
		{
			if (t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			if (t.IsArray) return Serialized(t.GetElementType());
			if (t.IsGenericType) return t.GetGenericTypeDefinition() == typeof(List<>) && Serialized(t.GetGenericArguments()[0]);
			return t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t);
		}

		static object Remap(object v, Dictionary<Object, Object> map)
		{
			if (v is Object o) return map.TryGetValue(o, out Object m) ? m : o;
			if (v is Array a)
			{
				var copy = (Array)a.Clone();
				for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
				return copy;
			}
			if (v is IList list && v.GetType().IsGenericType)
			{
				var copy = (IList)Activator.CreateInstance(v.GetType());
				foreach (object item in list) copy.Add(Remap(item, map));
				return copy;
			}
			if (v == null || v is string || v.GetType().IsValueType) return v;
			object c = Activator.CreateInstance(v.GetType(), true);
			CopyFields(v, c, map);
			return c;
		}
	}
}
