// Replaces NGUI's SpringPanel: springs a panel's position to target (moving its clipOffset the other way) and raises onFinished on arrival.
using UnityEngine;

public class SpringPanel : MonoBehaviour
{
	public delegate void OnFinished ();

	public Vector3 target = Vector3.zero;
	public float strength = 10f;
	public OnFinished onFinished;

	protected virtual void Update ()
	{
		Transform t = transform;
		Vector3 before = t.localPosition;
		Vector3 after = NGUIMath.SpringLerp(before, target, strength, RealTime.deltaTime);
		bool done = (after - target).sqrMagnitude < 0.01f;
		if (done) after = target;
		t.localPosition = after;

		UIPanel panel = NGUITools.Find<UIPanel>(gameObject);
		if (panel != null)
		{
			Vector3 moved = after - before;
			Vector2 co = panel.clipOffset;
			co.x -= moved.x;
			co.y -= moved.y;
			panel.clipOffset = co;
		}
		UIScrollView sv = NGUITools.Find<UIScrollView>(gameObject);
		if (sv != null) sv.UpdateScrollbars(false);

		if (done)
		{
			enabled = false;
			if (onFinished != null) onFinished();
		}
	}

	/// <summary>Springs the object (added when missing) to pos; onFinished is cleared for the caller to set.</summary>
	public static SpringPanel Begin (GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = NGUITools.Find<SpringPanel>(go);
		if (sp == null) sp = go.AddComponent<SpringPanel>();
		sp.target = pos;
		sp.strength = strength;
		sp.onFinished = null;
		sp.enabled = true;
		return sp;
	}
}
