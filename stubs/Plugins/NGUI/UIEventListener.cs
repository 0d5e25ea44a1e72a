// Replaces NGUI's UIEventListener: turns the input messages an object receives (OnClick, OnDoubleClick, OnPress, OnDrag) into delegate calls.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate (GameObject go);
	public delegate void BoolDelegate (GameObject go, bool state);
	public delegate void VectorDelegate (GameObject go, Vector2 delta);

	public object parameter;

	public VoidDelegate onClick;
	public VoidDelegate onDoubleClick;
	public BoolDelegate onPress;
	public VectorDelegate onDrag;

	bool isColliderEnabled
	{
		get
		{
			Collider c = NGUITools.Find<Collider>(gameObject);
			return c == null || c.enabled;
		}
	}

	void OnClick () { if (isColliderEnabled && onClick != null) onClick(gameObject); }
	void OnDoubleClick () { if (isColliderEnabled && onDoubleClick != null) onDoubleClick(gameObject); }
	void OnPress (bool isPressed) { if (isColliderEnabled && onPress != null) onPress(gameObject, isPressed); }
	void OnDrag (Vector2 delta) { if (onDrag != null) onDrag(gameObject, delta); }

	/// <summary>The listener of the object, added when it has none.</summary>
	static public UIEventListener Get (GameObject go)
	{
		UIEventListener listener = NGUITools.Find<UIEventListener>(go);
		if (listener == null) listener = go.AddComponent<UIEventListener>();
		return listener;
	}
}
