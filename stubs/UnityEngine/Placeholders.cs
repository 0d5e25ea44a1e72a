// Stand-in for Unity: placeholders standing where scene, prefab and art content would be.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.StandIn
{
	/// On a class or field of a stand-in (plugin) component: left null on placeholders, as its prefabs leave it
	/// (for optional references the component finds or makes itself).
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Field, Inherited = true)]
	public sealed class KeepNullOnPlaceholderAttribute : Attribute { }

	/// On a string field of a stand-in (plugin) component: a placeholder gives it its object's name, where a prefab
	/// always gives a name (a sprite's, for example).
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class NameOnPlaceholderAttribute : Attribute { }

	internal static class Placeholders
	{
		const int MaxFillDepth = 3;

		internal static GameObject Root(string name)
		{
			GameObject go = new GameObject(name);
			go.placeholder = true;
			return go;
		}
		internal static bool Covers(GameObject go)
		{
			for (Transform t = go?.transform; t != null; t = t.parentT)
			{
				if (t.gameObject.empty) return false;
				if (t.gameObject.placeholder) return true;
			}
			return false;
		}
		internal static Transform Child(Transform parent, string name)
		{
			GameObject go = new GameObject(name);
			go.placeholder = true;
			go.fillDepth = parent.gameObject.fillDepth;
			go.layer = parent.gameObject.layer;
			go.transform.SetParent(parent, false);
			return go.transform;
		}
		// The type to add for GetComponent<T>() of a missing T: T itself when concrete, else the usual Unity kind.
		internal static Type Concrete(Type t)
		{
			if (t == typeof(Collider)) return typeof(BoxCollider);
			if (t == typeof(Renderer)) return typeof(MeshRenderer);
			if (t == typeof(Behaviour) || t == typeof(MonoBehaviour) || t == typeof(Component)) return null;
			if (t.IsAbstract || t.IsInterface || t.IsGenericTypeDefinition || !typeof(Component).IsAssignableFrom(t)) return null;
			return t;
		}
		internal static Component AddMissing(GameObject go, Type type)
		{
			Type t = Concrete(type);
			if (t == null) return null;
			Component c = Engine.AddComponent(go, t);
			// It stands for a prefab component that woke before its object was hidden.
			if (c is MonoBehaviour mb && !mb.awoken && !go.transform.root.gameObject.asset) { mb.awoken = true; Engine.Send(mb, "Awake"); }
			return c;
		}

		static readonly Dictionary<string, Type> typesByName = new Dictionary<string, Type>();
		// A component type by simple or full name across the loaded assemblies.
		internal static Type FindType(string name)
		{
			Type found;
			lock (typesByName)
			{
				if (typesByName.TryGetValue(name, out found)) return found;
				foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
				{
					Type[] types;
					try { types = a.GetTypes(); } catch (ReflectionTypeLoadException e) { types = Array.FindAll(e.Types, x => x != null); }
					foreach (Type t in types)
						if ((t.FullName == name || t.Name == name) && typeof(Component).IsAssignableFrom(t) && !t.IsAbstract) { found = t; break; }
					if (found != null) break;
				}
				if (found != null) typesByName[name] = found;
			}
			return found;
		}

		internal static bool IsEngine(Type t) { return t.Namespace == "UnityEngine" && t.Assembly == typeof(Object).Assembly; }
		internal static bool IsSerialized(FieldInfo f)
		{
			if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsNotSerialized) return false;
			return f.IsPublic || f.IsDefined(typeof(SerializeField), false);
		}
		internal static IEnumerable<FieldInfo> ScriptFields(Type type)
		{
			for (Type t = type; t != null && !IsEngine(t); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					yield return f;
		}

		/// Array sizes that stand-in bundles give ("Class.Field" or "Field" → elements the prefab set).
		public static readonly Dictionary<string, int> ArraySizes = new Dictionary<string, int>();
		/// Names of the elements a stand-in bundle gives ("Field=a,b,c": children a, b, c).
		public static readonly Dictionary<string, string[]> ArrayNames = new Dictionary<string, string[]>();
		static bool Given(string key) { return ArraySizes.ContainsKey(key) || ArrayNames.ContainsKey(key); }

		static bool AllNull(Array a) { foreach (object e in a) if (e != null) return false; return true; }

		static Array FillArray(GameObject go, string key, string field, Type et)
		{
			int n;
			string[] names;
			if (!ArrayNames.TryGetValue(key, out names)) ArrayNames.TryGetValue(field, out names);
			if (names != null) n = names.Length;
			else if (!ArraySizes.TryGetValue(key, out n) && !ArraySizes.TryGetValue(field, out n)) n = 0;
			Array a = Array.CreateInstance(et, n);
			if (et == typeof(GameObject) || et == typeof(Transform) || (typeof(Component).IsAssignableFrom(et) && Concrete(et) != null))
				for (int i = 0; i < n; i++)
				{
					Transform child = go.transform.Find(names != null ? names[i] : field + i);
					if (child == null) continue;
					if (child.gameObject.fillDepth <= go.fillDepth) child.gameObject.fillDepth = go.fillDepth + 1;
					a.SetValue(et == typeof(GameObject) ? child.gameObject : et == typeof(Transform) ? (object)child : child.gameObject.GetComponent(et), i);
				}
			return a;
		}

		// The object at a path from t: parts are child names, ".." the parent.
		static Transform Along(Transform t, string path)
		{
			foreach (string part in path.Split('/'))
				if (t != null) t = part == ".." ? t.parent : t.Find(part);
			return t;
		}
		static bool Under(Transform t, Transform top)
		{
			for (; t != null; t = t.parentT) if (t == top) return true;
			return false;
		}

		// A component added on a placeholder: null serialized fields of GameObject, Transform or component type get
		// placeholder children named after the field, or the object at the path a stand-in bundle gives ("Class.Field=a/b",
		// "Class.Field=.."), not [HideInInspector] ones, which a prefab leaves null; null arrays get the elements a
		// stand-in bundle names ("Field=N": children Field0..FieldN-1), else none, and so do null lists; null strings become "", as a prefab would give.
		internal static void FillFields(Component c)
		{
			GameObject go = c.gameObject;
			foreach (FieldInfo f in ScriptFields(c.GetType()))
			{
				// An array the script initialises with no element set, or a list it starts empty, is replaced by the prefab's,
				// when a bundle gives its size.
				object given = IsSerialized(f) ? f.GetValue(c) : null;
				if (!IsSerialized(f) || (given != null && !(Given(c.GetType().Name + "." + f.Name) && (given is Array a ? AllNull(a) : given is IList l && l.Count == 0)))) continue;
				if (f.IsDefined(typeof(KeepNullOnPlaceholderAttribute), false) || f.DeclaringType.IsDefined(typeof(KeepNullOnPlaceholderAttribute), false)) continue;
				Type ft = f.FieldType;
				if (ft == typeof(string)) { f.SetValue(c, f.IsDefined(typeof(NameOnPlaceholderAttribute), false) ? go.name : ""); continue; }
				if (ft.IsArray && ft.GetArrayRank() == 1) { f.SetValue(c, FillArray(go, c.GetType().Name + "." + f.Name, f.Name, ft.GetElementType())); continue; }
				if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) { f.SetValue(c, Activator.CreateInstance(ft, FillArray(go, c.GetType().Name + "." + f.Name, f.Name, ft.GetGenericArguments()[0]))); continue; }
				if (go.fillDepth >= MaxFillDepth || f.IsDefined(typeof(HideInInspector), false)) continue;
				if (ft == typeof(GameObject) || ft == typeof(Transform) || (typeof(Component).IsAssignableFrom(ft) && Concrete(ft) != null))
				{
					string[] path;
					Transform child = ArrayNames.TryGetValue(c.GetType().Name + "." + f.Name, out path) && path.Length == 1 ? Along(go.transform, path[0]) : go.transform.Find(f.Name);
					if (child == null) continue;
					if (Under(child, go.transform) && child.gameObject.fillDepth <= go.fillDepth) child.gameObject.fillDepth = go.fillDepth + 1;
					f.SetValue(c, ft == typeof(GameObject) ? child.gameObject : ft == typeof(Transform) ? (object)child : child.gameObject.GetComponent(ft));
				}
			}
		}
	}
}
