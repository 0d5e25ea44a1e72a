// Replaces NGUI's NGUIMath: spring motion for scrolling and the widget bounds that layout and scrolling use.
using UnityEngine;

public static class NGUIMath
{
	/// <summary>Lets a velocity decay for deltaTime at the given strength; returns the distance travelled meanwhile.</summary>
	public static Vector3 SpringDampen (ref Vector3 velocity, float strength, float deltaTime)
	{
		if (strength <= 0f) return velocity * deltaTime;
		float keep = Mathf.Exp(-strength * deltaTime);
		Vector3 travelled = velocity * ((1f - keep) / strength);
		velocity = velocity * keep;
		return travelled;
	}

	/// <summary>Moves from towards to as a spring of the given strength does in deltaTime.</summary>
	public static Vector3 SpringLerp (Vector3 from, Vector3 to, float strength, float deltaTime)
	{
		return Vector3.Lerp(from, to, 1f - Mathf.Exp(-strength * deltaTime));
	}

	/// <summary>Where the pivot sits inside a widget: (0,0) bottom-left, (1,1) top-right.</summary>
	public static Vector2 GetPivotOffset (UIWidget.Pivot pv)
	{
		Vector2 v = Vector2.zero;
		if (pv == UIWidget.Pivot.Top || pv == UIWidget.Pivot.Center || pv == UIWidget.Pivot.Bottom) v.x = 0.5f;
		else if (pv == UIWidget.Pivot.TopRight || pv == UIWidget.Pivot.Right || pv == UIWidget.Pivot.BottomRight) v.x = 1f;
		if (pv == UIWidget.Pivot.Left || pv == UIWidget.Pivot.Center || pv == UIWidget.Pivot.Right) v.y = 0.5f;
		else if (pv == UIWidget.Pivot.TopLeft || pv == UIWidget.Pivot.Top || pv == UIWidget.Pivot.TopRight) v.y = 1f;
		return v;
	}

	/// <summary>The rectangle covered by the active widgets under content (but not under skip), in the local space of relativeTo; false when there are none.</summary>
	public static bool CalculateRelativeWidgetBounds (Transform relativeTo, Transform content, out Vector3 min, out Vector3 max, params Transform[] skip)
	{
		min = new Vector3(float.MaxValue, float.MaxValue, 0f);
		max = new Vector3(float.MinValue, float.MinValue, 0f);
		bool any = false;
		UIWidget[] widgets = content.GetComponentsInChildren<UIWidget>();
		for (int i = 0; i < widgets.Length; ++i)
		{
			UIWidget w = widgets[i];
			if (w == null || !w.enabled || IsUnder(w.transform, skip)) continue;
			Vector3[] corners = w.worldCorners;
			for (int j = 0; j < 4; ++j)
			{
				Vector3 p = relativeTo.InverseTransformPoint(corners[j]);
				min = new Vector3(Mathf.Min(min.x, p.x), Mathf.Min(min.y, p.y), 0f);
				max = new Vector3(Mathf.Max(max.x, p.x), Mathf.Max(max.y, p.y), 0f);
			}
			any = true;
		}
		if (!any) { min = Vector3.zero; max = Vector3.zero; }
		min.z = 0f; max.z = 0f;
		return any;
	}

	static bool IsUnder (Transform t, Transform[] parents)
	{
		for (; t != null; t = t.parent)
			if (System.Array.IndexOf(parents, t) >= 0) return true;
		return false;
	}
}
