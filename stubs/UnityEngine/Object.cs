// Stand-in for Unity: UnityEngine.Object (names, Unity's == null for destroyed objects, Destroy, Instantiate, Find).
using System;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public class Object
	{
		static int nextId;
		int id = System.Threading.Interlocked.Increment(ref nextId);
		string objName = "";
		internal bool destroyed;
		internal bool dontDestroyOnLoad;

		public virtual string name { get { return objName; } set { objName = value ?? ""; } }
		public HideFlags hideFlags { get; set; }

		public override int GetHashCode() { return id; }
		public override bool Equals(object other) { return other is Object o ? this == o : (other == null && !Alive(this)); }
		public override string ToString() { return Alive(this) ? name + " (" + GetType().FullName + ")" : "null"; }

		internal void NewId() { id = System.Threading.Interlocked.Increment(ref nextId); destroyed = false; }
		internal static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

		/// Unity's null: a destroyed object equals null.
		public static bool operator ==(Object a, Object b)
		{
			bool an = !Alive(a), bn = !Alive(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return Alive(o); }

		/// Destroyed at the end of the frame (or after t seconds of game time).
		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { if (Alive(obj)) Engine.ScheduleDestroy(obj, t); }
		public static void DestroyObject(Object obj) { Destroy(obj, 0f); }
		public static void DestroyObject(Object obj, float t) { Destroy(obj, t); }
		public static void DestroyImmediate(Object obj) { if (Alive(obj)) Engine.DestroyNow(obj); }
		/// <summary>
		/// The flag is ignored here. In Unity, allowDestroyingAssets must be true for an asset to
		/// be destroyed.
		/// </summary>
		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) { DestroyImmediate(obj); }
		public static void DontDestroyOnLoad(Object target)
		{
			if (!Alive(target)) return;
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.dontDestroyOnLoad = true;
			else target.dontDestroyOnLoad = true;
		}

		public static Object Instantiate(Object original) { return Cloner.Clone(original, null, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Cloner.Clone(original, position, rotation, null); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Cloner.Clone(original, null, null, null); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Cloner.Clone(original, position, rotation, null); }

		/// Active scene objects only, as in Unity.
		public static Object FindObjectOfType(Type type)
		{
			foreach (Object o in Engine.FindObjects(type, true)) return o;
			return null;
		}
		public static Object[] FindObjectsOfType(Type type) { return Engine.FindObjects(type, true).ToArray(); }
	}

	public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSaveInEditor = 4, NotEditable = 8, DontSave = 52, HideAndDontSave = 61 }
}
