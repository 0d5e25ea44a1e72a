// Stand-in for Unity: renderers as state only (colliders and physics: Physics.cs).
namespace UnityEngine
{
	public class Renderer : Component
	{
		Material mat;
		public Material material { get { return mat ?? (mat = new Material { name = name + " (Instance)" }); } set { mat = value; } }
		/// <summary>
		/// Shares material's instance here, unlike Unity.
		/// </summary>
		public Material sharedMaterial { get { return material; } set { mat = value; } }
		public Material[] materials { get { return new[] { material }; } set { mat = value != null && value.Length > 0 ? value[0] : null; } }
	}
	public sealed class MeshRenderer : Renderer { }
	public sealed class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
	}
}
