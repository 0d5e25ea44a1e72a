// Stand-in for Unity: AssetBundle and Resources over the stand-in bundle format (the one reader is StandInBundle.Parse).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public sealed class AssetBundle : Object
	{
		readonly List<StandInBundle.Entry> entries;
		readonly Dictionary<StandInBundle.Entry, Object> made = new Dictionary<StandInBundle.Entry, Object>();
		bool unloaded;

		AssetBundle(List<StandInBundle.Entry> entries) { this.entries = entries; }

		static AssetBundle Open(byte[] bytes, string from)
		{
			List<StandInBundle.Entry> list = StandInBundle.Parse(bytes);
			if (list == null) { Debug.LogError("The AssetBundle '" + from + "' can't be loaded because it is not a valid bundle."); return null; }
			return new AssetBundle(list) { name = from };
		}
		public static AssetBundle CreateFromMemoryImmediate(byte[] binary) { return Open(binary, "Memory"); }
		public static AssetBundleCreateRequest CreateFromMemory(byte[] binary)
		{
			AssetBundleCreateRequest r = new AssetBundleCreateRequest { bundle = Open(binary, "Memory") };
			r.Complete();
			return r;
		}
		public static AssetBundle CreateFromFile(string path)
		{
			if (!File.Exists(path)) { Debug.LogError("Unable to open archive file: " + path); return null; }
			return Open(File.ReadAllBytes(path), Path.GetFileName(path));
		}
		internal static AssetBundle FromBytes(byte[] bytes, string from) { return Open(bytes, from); }

		public Object mainAsset { get { return entries.Count > 0 && !unloaded ? Make(entries[0]) : null; } }

		public Object Load(string name) { return LoadAsset(name, typeof(Object)); }
		public Object Load(string name, Type type) { return LoadAsset(name, type); }
		public Object LoadAsset(string name) { return LoadAsset(name, typeof(Object)); }
		public Object LoadAsset(string name, Type type)
		{
			if (unloaded) return null;
			StandInBundle.Entry e = Find(name, type);
			if (e != null) return Pick(Make(e), type);
			if (type == typeof(Object)) { Debug.LogWarning("AssetBundle '" + this.name + "' has no asset '" + name + "'"); return null; }
			return StandInBundle.Blank(type, name);
		}
		public Object[] LoadAll()
		{
			List<Object> list = new List<Object>();
			if (!unloaded) foreach (StandInBundle.Entry e in entries) list.Add(Make(e));
			return list.ToArray();
		}
		public Object[] LoadAllAssets() { return LoadAll(); }
		public void Unload(bool unloadAllLoadedObjects)
		{
			unloaded = true;
			if (unloadAllLoadedObjects) foreach (Object o in made.Values) Engine.DestroyNow(o);
			made.Clear();
		}

		StandInBundle.Entry Find(string name, Type type)
		{
			foreach (StandInBundle.Entry e in entries)
				if (string.Equals(e.Name, name, StringComparison.OrdinalIgnoreCase) && (type == null || Pick(Make(e), type) != null)) return e;
			return null;
		}
		Object Make(StandInBundle.Entry e)
		{
			Object o;
			if (!made.TryGetValue(e, out o) || !Object.Alive(o)) made[e] = o = StandInBundle.Make(e);
			return o;
		}
		static Object Pick(Object o, Type type)
		{
			if (o == null || type.IsInstanceOfType(o)) return o;
			if (o is GameObject g && typeof(Component).IsAssignableFrom(type)) return g.Own(type);
			return null;
		}
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
		internal static void Reset() { cache.Clear(); }

		public static Object Load(string path) { return Load(path, null); }
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
		public static Object Load(string path, Type type)
		{
			string key = path + "|" + (type == null ? "" : type.FullName);
			Object o;
			if (cache.TryGetValue(key, out o) && Object.Alive(o)) return o;
			string file = TextFile(path);
			// A prefab under Resources is a stand-in bundle file "<path>.prefab" holding the one asset.
			string prefab = Path.Combine(Application.dataPath, "Resources", path + ".prefab");
			if (File.Exists(prefab) && (type == null || type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type)))
				o = AssetBundle.FromBytes(File.ReadAllBytes(prefab), path).LoadAsset(Path.GetFileName(path), type ?? typeof(GameObject));
			else if (file != null && (type == null || type == typeof(Object) || type == typeof(TextAsset)))
				o = new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileName(path) };
			else
				o = StandInBundle.Blank(type == null || type == typeof(Object) ? typeof(GameObject) : type, Path.GetFileName(path));
			cache[key] = o;
			return o;
		}
		public static T[] LoadAll<T>(string path) where T : Object { return new T[0]; }
		public static AsyncOperation UnloadUnusedAssets() { AsyncOperation op = new AsyncOperation(); op.Complete(); return op; }

		static string TextFile(string path)
		{
			string dir = Path.Combine(Application.dataPath, "Resources");
			foreach (string ext in new[] { ".txt", ".xml", ".bytes", ".json", ".csv", ".html", ".htm" })
			{
				string f = Path.Combine(dir, path + ext);
				if (File.Exists(f)) return f;
			}
			return null;
		}
	}
}

namespace UnityEngine.StandIn
{
	/// The stand-in bundle: line 1 is a pad (64 '#', perhaps changed by the code's own head scramble: skipped, never undone);
	/// then one asset a line: "name type [component ...]"; for TextAsset the rest of the line is its text (\n and \\ escapes).
	/// A component token "Field=N" or "Class.Field=N" says how many elements the prefab set in that array field;
	/// "Field=a,b,c" names them (children a, b, c); "Class.Field=a/b" names the object a single reference field
	/// of that class refers to, by its path from the component's object ("..": the parent).
	/// A line "asset/child/path [component ...] [field=value ...]" describes a child of an asset above it: its components
	/// and the values its prefab gives their fields; "Empty" says the prefab gives it no children (a container the code
	/// fills), so a look for a missing child under it finds none.
	public static class StandInBundle
	{
		public sealed class Entry
		{
			public string Name, Type, Text;
			public string[] Components;
			/// The children the prefab describes ("asset/child" lines).
			public readonly List<Entry> Children = new List<Entry>();
		}

		public static List<Entry> Parse(byte[] bytes)
		{
			if (bytes == null || bytes.Length == 0) return null;
			int nl = bytes.Length > 64 && bytes[64] == (byte)'\n' ? 64 : Array.IndexOf(bytes, (byte)'\n');
			if (nl < 0) return null;
			List<Entry> list = new List<Entry>();
			string body = Encoding.UTF8.GetString(bytes, nl + 1, bytes.Length - nl - 1);
			foreach (string raw in body.Split('\n'))
			{
				string line = raw.TrimEnd('\r');
				if (line.Trim().Length == 0) continue;
				string[] head = line.Trim().Split(new[] { ' ', '\t' }, 3, StringSplitOptions.RemoveEmptyEntries);
				Entry e = new Entry { Name = head[0], Type = head.Length > 1 ? head[1] : "GameObject", Components = new string[0] };
				string rest = head.Length > 2 ? head[2] : "";
				if (e.Type == "TextAsset") e.Text = Unescape(rest);
				else e.Components = rest.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
				int slash = e.Name.IndexOf('/');
				Entry owner = slash > 0 ? list.Find(x => x.Name == e.Name.Substring(0, slash)) : null;
				if (owner == null) { list.Add(e); continue; }
				e.Name = e.Name.Substring(slash + 1);
				if (head.Length > 1 && head[1] != "GameObject") e.Components = (head[1] + " " + rest).Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
				owner.Children.Add(e);
			}
			return list;
		}
		static string Unescape(string s)
		{
			StringBuilder sb = new StringBuilder(s.Length);
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] == '\\' && i + 1 < s.Length && (s[i + 1] == 'n' || s[i + 1] == '\\')) { sb.Append(s[i + 1] == 'n' ? '\n' : '\\'); i++; }
				else sb.Append(s[i]);
			}
			return sb.ToString();
		}

		internal static Object Make(Entry e)
		{
			if (e.Type == "TextAsset") return new TextAsset(e.Text ?? "") { name = e.Name };
			Type t = UnityType(e.Type) ?? Placeholders.FindType(e.Type);
			if (t == null) { Debug.LogWarning("Stand-in bundle: unknown type '" + e.Type + "' for '" + e.Name + "'"); t = typeof(GameObject); }
			Object o = Blank(t, e.Name);
			GameObject go = o as GameObject ?? (o as Component)?.gameObject;
			if (go != null)
			{
				AddComponents(go, e, false);
				foreach (Entry c in e.Children) AddComponents(go.transform.Find(c.Name).gameObject, c, true);
			}
			return t == typeof(GameObject) || go == null ? o : go;
		}
		static void AddComponents(GameObject go, Entry e, bool child)
		{
			foreach (string c in e.Components)
			{
				int eq = c.IndexOf('=');
				if (eq > 0 && child) { SetField(go, c.Substring(0, eq), c.Substring(eq + 1)); continue; }
				if (c == "Empty" && child) { go.empty = true; continue; }
				if (eq > 0)
				{
					string v = c.Substring(eq + 1);
					int n;
					if (int.TryParse(v, out n)) Placeholders.ArraySizes[c.Substring(0, eq)] = n;
					else Placeholders.ArrayNames[c.Substring(0, eq)] = v.Split(',');
					continue;
				}
				Type ct = Placeholders.FindType(c);
				if (ct == null) Debug.LogWarning("Stand-in bundle: unknown component '" + c + "' on '" + e.Name + "'");
				else if (go.Own(ct) == null) Engine.AddComponent(go, ct);
			}
		}
		// A value the prefab gives a plain field (number, word, enum) of one of the object's components ("field" or
		// "Class.field"); "Class.enabled=false" leaves that component disabled; "GameObject.layer=Fish" (a layer by its
		// name) and "GameObject.tag=MyCard" are the object's own.
		static void SetField(GameObject go, string name, string value)
		{
			int dot = name.LastIndexOf('.');
			string cls = dot < 0 ? null : name.Substring(0, dot);
			if (dot >= 0) name = name.Substring(dot + 1);
			if (cls == "GameObject") { if (name == "layer") go.layer = LayerMask.NameToLayer(value); else go.tag = value; return; }
			foreach (Component c in go.GetComponents<Component>())
			{
				if (cls != null && c.GetType().Name != cls && c.GetType().FullName != cls) continue;
				if (name == "enabled" && c is Behaviour b) { b.enabled = bool.Parse(value); return; }
				foreach (System.Reflection.FieldInfo f in Placeholders.ScriptFields(c.GetType()))
					if (f.Name == name && Placeholders.IsSerialized(f))
					{
						f.SetValue(c, f.FieldType.IsEnum ? Enum.Parse(f.FieldType, value) : f.FieldType == typeof(string) ? value
							: Convert.ChangeType(value, f.FieldType, System.Globalization.CultureInfo.InvariantCulture));
						return;
					}
				// An engine component's property: "BoxCollider.size=80,40,1", "BoxCollider.isTrigger=true".
				System.Reflection.PropertyInfo p = Placeholders.IsEngine(c.GetType()) ? c.GetType().GetProperty(name) : null;
				if (p == null || !p.CanWrite) continue;
				float[] v = p.PropertyType == typeof(Vector3) ? Array.ConvertAll(value.Split(','), x => float.Parse(x, System.Globalization.CultureInfo.InvariantCulture)) : null;
				p.SetValue(c, v != null ? new Vector3(v[0], v[1], v[2]) : Convert.ChangeType(value, p.PropertyType, System.Globalization.CultureInfo.InvariantCulture));
				return;
			}
			Debug.LogWarning("Stand-in bundle: no field '" + name + "' on '" + go.name + "'");
		}
		static Type UnityType(string name)
		{
			Type t = typeof(Object).Assembly.GetType("UnityEngine." + name);
			return t != null && typeof(Object).IsAssignableFrom(t) ? t : null;
		}

		/// A blank asset of the asked type: a placeholder prefab for GameObject and component types (outside the scene).
		internal static Object Blank(Type type, string name)
		{
			if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
			{
				GameObject go = new GameObject(name);
				Engine.roots.Remove(go);
				go.asset = true;
				go.placeholder = true;
				if (type == typeof(GameObject)) return go;
				return Placeholders.AddMissing(go, type);
			}
			if (type == typeof(Texture) || type == typeof(Texture2D)) return new Texture2D(2, 2) { name = name };
			if (type == typeof(Material)) return new Material { name = name };
			if (type == typeof(TextAsset)) return new TextAsset("") { name = name };
			if (type == typeof(Object)) return null;
			Object o = (Object)Activator.CreateInstance(type, true);
			o.name = name;
			return o;
		}
	}
}
