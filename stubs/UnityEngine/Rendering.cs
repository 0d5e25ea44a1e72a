// Stand-in for Unity: renderers, colliders and physics as state only (Physics.Raycast hits nothing).
namespace UnityEngine
{
	public class Renderer : Component
	{
		Material mat;
		public Material material { get { return mat ?? (mat = new Material { name = name + " (Instance)" }); } set { mat = value; } }
		public Material sharedMaterial { get { return material; } set { mat = value; } }
		public Material[] materials { get { return new[] { material }; } set { mat = value != null && value.Length > 0 ? value[0] : null; } }
	}
	public sealed class MeshRenderer : Renderer { }
	public sealed class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}
	public sealed class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
	}

	public struct RaycastHit
	{
		public Collider collider { get { return null; } }
		public Transform transform { get { return null; } }
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { hitInfo = new RaycastHit(); return false; }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { hitInfo = new RaycastHit(); return false; }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask) { hitInfo = new RaycastHit(); return false; }
		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance) { return new RaycastHit[0]; }
		public static void IgnoreLayerCollision(int layer1, int layer2) { }
	}
}
