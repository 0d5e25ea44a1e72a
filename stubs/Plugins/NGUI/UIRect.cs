// Replaces NGUI's UIRect: the base of widgets and panels (alpha and cached transform).
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	public GameObject cachedGameObject { get { return gameObject; } }

	public Transform cachedTransform { get { return transform; } }

	public abstract float alpha { get; set; }
}
