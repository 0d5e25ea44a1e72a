// Stand-in for Unity: Transform (parent/children, Find by path, local and world position/rotation/scale, sibling order).
using System.Collections;
using System.Collections.Generic;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 lp = Vector3.zero, ls = Vector3.one;
		Quaternion lr = Quaternion.identity;

		internal Transform() { }

		public Vector3 localPosition { get { return lp; } set { lp = value; } }
		public Quaternion localRotation { get { return lr; } set { lr = value; } }
		public Vector3 localScale { get { return ls; } set { ls = value; } }
		public Vector3 localEulerAngles { get { return lr.eulerAngles; } set { lr = Quaternion.Euler(value); } }

		public Vector3 position
		{
			get { return parentT == null ? lp : parentT.TransformPoint(lp); }
			set { lp = parentT == null ? value : parentT.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return parentT == null ? lr : parentT.rotation * lr; }
			set { lr = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		/// <summary>
		/// This is internal here, though Unity's lossyScale is public. It multiplies the scales per
		/// axis and ignores rotation.
		/// </summary>
		internal Vector3 lossyScale { get { return parentT == null ? ls : Vector3.Scale(parentT.lossyScale, ls); } }

		public Transform parent { get { return parentT; } set { SetParent(value, true); } }
		/// <summary>
		/// This is internal here, though Unity's Transform.root is public.
		/// </summary>
		internal Transform root { get { Transform t = this; while (t.parentT != null) t = t.parentT; return t; } }
		public int childCount { get { return children.Count; } }

		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			for (Transform t = p; t != null; t = t.parentT) if (t == this) return;
			Vector3 wp = position, wsc = lossyScale;
			Quaternion wr = rotation;
			Engine.Reparent(this, p);
			if (!worldPositionStays) return;
			position = wp; rotation = wr;
			Vector3 s = parentT != null ? parentT.lossyScale : Vector3.one;
			ls = new Vector3(s.x != 0 ? wsc.x / s.x : 0, s.y != 0 ? wsc.y / s.y : 0, s.z != 0 ? wsc.z / s.z : 0);
		}
		public Transform GetChild(int index)
		{
			if (index < 0 || index >= children.Count) throw new UnityException("Transform child out of bounds");
			return children[index];
		}
		public void SetSiblingIndex(int index)
		{
			if (parentT == null) { Engine.SetRootIndex(this, index); return; }
			parentT.children.Remove(this);
			parentT.children.Insert(System.Math.Clamp(index, 0, parentT.children.Count), this);
		}
		public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }

		/// A child by name or "a/b/c" path; on a placeholder a missing child is made (a placeholder too).
		public Transform Find(string name)
		{
			if (name == null) return null;
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				if (part.Length == 0) continue;
				Transform next = null;
				foreach (Transform c in t.children) if (!c.destroyed && c.gameObject.name == part) { next = c; break; }
				if (next == null)
				{
					if (!Placeholders.Covers(t.gameObject)) return null;
					next = Placeholders.Child(t, part);
				}
				t = next;
			}
			return t;
		}
		public Transform FindChild(string name) { return Find(name); }

		public IEnumerator GetEnumerator()
		{
			for (int i = 0; i < children.Count; i++) yield return children[i];
		}
		internal IEnumerable<Transform> AllBelow()
		{
			yield return this;
			for (int i = 0; i < children.Count; i++)
				foreach (Transform t in children[i].AllBelow()) yield return t;
		}

		public void Translate(Vector3 translation) { Translate(translation, Space.Self); }
		public void Translate(Vector3 translation, Space relativeTo)
		{
			position += relativeTo == Space.World ? translation : TransformDirection(translation);
		}
		public void Rotate(Vector3 eulerAngles) { Rotate(eulerAngles, Space.Self); }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z), Space.Self); }
		public void Rotate(Vector3 eulerAngles, Space relativeTo)
		{
			Quaternion q = Quaternion.Euler(eulerAngles);
			if (relativeTo == Space.Self) lr = lr * q;
			else rotation = q * rotation;
		}

		/// <summary>
		/// Applies world rotation to the per-axis scale product. A rotated child under a
		/// non-uniformly scaled parent therefore gets no skew, unlike Unity's full local-to-world
		/// matrix.
		/// </summary>
		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		public Vector3 TransformPoint(float x, float y, float z) { return TransformPoint(new Vector3(x, y, z)); }
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 l = Quaternion.Inverse(rotation) * (p - position), s = lossyScale;
			return new Vector3(s.x != 0 ? l.x / s.x : 0, s.y != 0 ? l.y / s.y : 0, s.z != 0 ? l.z / s.z : 0);
		}
		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }
		public Vector3 InverseTransformDirection(Vector3 d) { return Quaternion.Inverse(rotation) * d; }
		public Vector3 InverseTransformVector(Vector3 v)
		{
			Vector3 l = Quaternion.Inverse(rotation) * v, s = lossyScale;
			return new Vector3(s.x != 0 ? l.x / s.x : 0, s.y != 0 ? l.y / s.y : 0, s.z != 0 ? l.z / s.z : 0);
		}
	}

	public enum Space { World = 0, Self = 1 }
}
