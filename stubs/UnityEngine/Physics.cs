// Stand-in for Unity: colliders, Rigidbody and physics: a trigger pass and raycasts, both over box colliders' world bounds.
using System.Collections.Generic;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
		internal Collider() { Triggers.Add(this); }
	}
	public sealed class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
	}
	/// Only marks its object (and those below) as moved by physics, as trigger messages need.
	public sealed class Rigidbody : Component { }

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Transform transform { get { return collider != null ? collider.transform : null; } }
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
	}

	public static class Physics
	{
		internal static readonly HashSet<int> ignored = new HashSet<int>();
		internal static int Pair(int a, int b) { return a < b ? a * 32 + b : b * 32 + a; }

		/// Every layer but "Ignore Raycast", as in Unity.
		public const int DefaultRaycastLayers = ~(1 << 2);

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, float.PositiveInfinity); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { return Raycast(ray, out hitInfo, maxDistance, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			RaycastHit[] hits = RaycastAll(ray, maxDistance, layerMask);
			hitInfo = hits.Length > 0 ? hits[0] : new RaycastHit();
			return hits.Length > 0;
		}
		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance) { return RaycastAll(ray, maxDistance, DefaultRaycastLayers); }
		/// The box colliders the trigger pass knows (their world bounds) on the mask's layers that the ray enters within
		/// maxDistance, nearest first; a ray that starts inside a box doesn't hit it, as in Unity.
		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance, int layerMask)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (Triggers.Live b in Triggers.Boxes())
			{
				if ((layerMask & 1 << b.c.gameObject.layer) == 0) continue;
				float enter = float.NegativeInfinity, leave = float.PositiveInfinity;
				if (!Slab(ray.origin.x, ray.direction.x, b.min.x, b.max.x, ref enter, ref leave)
					|| !Slab(ray.origin.y, ray.direction.y, b.min.y, b.max.y, ref enter, ref leave)
					|| !Slab(ray.origin.z, ray.direction.z, b.min.z, b.max.z, ref enter, ref leave)
					|| enter < 0f || enter > maxDistance) continue;
				hits.Add(new RaycastHit { collider = b.c, point = ray.origin + ray.direction * enter, distance = enter });
			}
			hits.Sort((x, y) => x.distance.CompareTo(y.distance));
			return hits.ToArray();
		}
		// Narrows [enter, leave], the ray's span inside the box, by the box's extent along one axis; false when it empties.
		static bool Slab(float origin, float direction, float min, float max, ref float enter, ref float leave)
		{
			if (direction == 0f) return origin >= min && origin <= max;
			float a = (min - origin) / direction, b = (max - origin) / direction;
			enter = Mathf.Max(enter, Mathf.Min(a, b));
			leave = Mathf.Min(leave, Mathf.Max(a, b));
			return enter <= leave;
		}
		public static void IgnoreLayerCollision(int layer1, int layer2) { IgnoreLayerCollision(layer1, layer2, true); }
		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore)
		{
			if (ignore) ignored.Add(Pair(layer1, layer2)); else ignored.Remove(Pair(layer1, layer2));
		}
	}
}

namespace UnityEngine.StandIn
{
	/// The physics step's trigger pass, run after FixedUpdate: two enabled colliders of active objects whose boxes
	/// (center and size through the transform, as world bounds) begin to overlap, one of them a trigger and one
	/// with a Rigidbody on its object or above, on layers not ignored, get OnTriggerEnter(the other) once.
	internal static class Triggers
	{
		static readonly List<Collider> all = new List<Collider>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		internal static void Add(Collider c) { all.Add(c); }

		internal struct Live { public Collider c; public Vector3 min, max; public bool body; }

		/// The enabled box colliders of active objects, with their world bounds.
		internal static List<Live> Boxes()
		{
			all.RemoveAll(c => c.destroyed);
			List<Live> live = new List<Live>();
			foreach (Collider c in all)
				if (c.enabled && c.gameObject != null && c.gameObject.activeInHierarchy && c is BoxCollider box)
					live.Add(Bounds(box));
			return live;
		}

		internal static void Step()
		{
			List<Live> live = Boxes();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < live.Count; i++)
			{
				Live a = live[i];
				for (int j = i + 1; j < live.Count; j++)
				{
					Live b = live[j];
					if (!(a.c.isTrigger || b.c.isTrigger) || !(a.body || b.body)) continue;
					if (Physics.ignored.Contains(Physics.Pair(a.c.gameObject.layer, b.c.gameObject.layer))) continue;
					if (a.max.x < b.min.x || b.max.x < a.min.x || a.max.y < b.min.y || b.max.y < a.min.y || a.max.z < b.min.z || b.max.z < a.min.z) continue;
					(Collider, Collider) pair = (a.c, b.c);
					now.Add(pair);
					if (touching.Contains(pair)) continue;
					Engine.Message(a.c.gameObject, "OnTriggerEnter", b.c);
					Engine.Message(b.c.gameObject, "OnTriggerEnter", a.c);
				}
			}
			touching = now;
		}

		static Live Bounds(BoxCollider box)
		{
			Transform t = box.transform;
			Live l = new Live { c = box, min = Vector3.one * float.MaxValue, max = Vector3.one * float.MinValue };
			for (int k = 0; k < 8; k++)
			{
				Vector3 p = t.TransformPoint(box.center + Vector3.Scale(box.size * 0.5f, new Vector3((k & 1) == 0 ? -1 : 1, (k & 2) == 0 ? -1 : 1, (k & 4) == 0 ? -1 : 1)));
				l.min = new Vector3(Mathf.Min(l.min.x, p.x), Mathf.Min(l.min.y, p.y), Mathf.Min(l.min.z, p.z));
				l.max = new Vector3(Mathf.Max(l.max.x, p.x), Mathf.Max(l.max.y, p.y), Mathf.Max(l.max.z, p.z));
			}
			for (Transform up = t; up != null && !l.body; up = up.parent) l.body = up.gameObject.Own(typeof(Rigidbody)) != null;
			return l;
		}
	}
}
