// Stand-in for Unity: Camera with real screen/world conversions (a default perspective camera), draws nothing.
using System;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
		const float FieldOfView = 60f, NearClipPlane = 0.3f;

		/// The first enabled camera tagged "MainCamera", as in Unity.
		public static Camera main
		{
			get
			{
				foreach (Object o in Engine.FindObjects(typeof(Camera), true))
					if (((Camera)o).enabled && ((Camera)o).gameObject.tag == "MainCamera") return (Camera)o;
				return null;
			}
		}

		static float Aspect { get { return Screen.height > 0 ? (float)Screen.width / Screen.height : 1f; } }
		Vector3 ViewportToWorldPoint(Vector3 v)
		{
			float h = (float)Math.Tan(FieldOfView * Mathf.Deg2Rad * 0.5f) * v.z;
			Vector3 l = new Vector3((v.x * 2f - 1f) * h * Aspect, (v.y * 2f - 1f) * h, v.z);
			return transform.position + transform.rotation * l;
		}
		static Vector3 ScreenToViewportPoint(Vector3 s)
		{
			return new Vector3(Screen.width != 0 ? s.x / Screen.width : 0f, Screen.height != 0 ? s.y / Screen.height : 0f, s.z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 s) { return ViewportToWorldPoint(ScreenToViewportPoint(s)); }
		/// The screen point (pixels) the world point is seen at, z its depth in front of the camera.
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float h = (float)Math.Tan(FieldOfView * Mathf.Deg2Rad * 0.5f) * l.z;
			return new Vector3((l.x / (h * Aspect) + 1f) * 0.5f * Screen.width, (l.y / h + 1f) * 0.5f * Screen.height, l.z);
		}
		public Ray ScreenPointToRay(Vector3 s)
		{
			Vector3 v = ScreenToViewportPoint(s);
			return new Ray(transform.position, ViewportToWorldPoint(new Vector3(v.x, v.y, NearClipPlane)) - transform.position);
		}
	}
}
