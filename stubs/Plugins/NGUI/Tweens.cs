// Replaces NGUI's TweenPosition, TweenScale, TweenRotation, TweenAlpha, TweenColor and TweenWidth: each moves one value of its object from `from` to `to`.
using UnityEngine;

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;
	/// <summary>Tweens the world position instead of the local one.</summary>
	public bool worldSpace = false;

	public Vector3 value
	{
		get { return worldSpace ? transform.position : transform.localPosition; }
		set { if (worldSpace) transform.position = value; else transform.localPosition = value; }
	}

	protected override void OnUpdate (float factor, bool isFinished) { value = from * (1f - factor) + to * factor; }

	public static TweenPosition Begin (GameObject go, float duration, Vector3 pos) { return Begin(go, duration, pos, false); }

	public static TweenPosition Begin (GameObject go, float duration, Vector3 pos, bool worldSpace)
	{
		TweenPosition comp = UITweener.Begin<TweenPosition>(go, duration);
		comp.worldSpace = worldSpace;
		comp.from = comp.value;
		comp.to = pos;
		if (duration <= 0f) { comp.Sample(1f, true); comp.enabled = false; }
		return comp;
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	public Vector3 value { get { return transform.localScale; } set { transform.localScale = value; } }

	protected override void OnUpdate (float factor, bool isFinished) { value = from * (1f - factor) + to * factor; }

	public static TweenScale Begin (GameObject go, float duration, Vector3 scale)
	{
		TweenScale comp = UITweener.Begin<TweenScale>(go, duration);
		comp.from = comp.value;
		comp.to = scale;
		if (duration <= 0f) { comp.Sample(1f, true); comp.enabled = false; }
		return comp;
	}
}

/// <summary>Tweens the Euler angles, so a turn from 0 to 360 goes all the way round.</summary>
public class TweenRotation : UITweener
{
	public Vector3 from;
	public Vector3 to;

	public Quaternion value { get { return transform.localRotation; } set { transform.localRotation = value; } }

	protected override void OnUpdate (float factor, bool isFinished)
	{
		value = Quaternion.Euler(from * (1f - factor) + to * factor);
	}
}

/// <summary>Tweens the alpha of the widget or panel on the object (or the first one under it).</summary>
public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	float mAlpha = 1f;

	UIRect rect
	{
		get
		{
			UIRect r = NGUITools.Find<UIRect>(gameObject);
			return (r != null) ? r : GetComponentInChildren<UIRect>();
		}
	}

	public float value
	{
		get { return (rect != null) ? rect.alpha : mAlpha; }
		set { mAlpha = value; if (rect != null) rect.alpha = value; }
	}

	public float alpha { get { return value; } set { this.value = value; } }

	protected override void OnUpdate (float factor, bool isFinished) { value = Mathf.Lerp(from, to, factor); }
}

/// <summary>Tweens the colour of the widget on the object.</summary>
public class TweenColor : UITweener
{
	public Color from = Color.white;
	public Color to = Color.white;

	Color mColor = Color.white;

	public Color value
	{
		get { UIWidget w = NGUITools.Find<UIWidget>(gameObject); return (w != null) ? w.color : mColor; }
		set { mColor = value; UIWidget w = NGUITools.Find<UIWidget>(gameObject); if (w != null) w.color = value; }
	}

	protected override void OnUpdate (float factor, bool isFinished) { value = Color.Lerp(from, to, factor); }

	public static TweenColor Begin (GameObject go, float duration, Color color)
	{
		TweenColor comp = UITweener.Begin<TweenColor>(go, duration);
		comp.from = comp.value;
		comp.to = color;
		if (duration <= 0f) { comp.Sample(1f, true); comp.enabled = false; }
		return comp;
	}
}

/// <summary>Tweens the width of the widget on the object.</summary>
public class TweenWidth : UITweener
{
	public int from = 100;
	public int to = 100;

	public int value
	{
		get { UIWidget w = NGUITools.Find<UIWidget>(gameObject); return (w != null) ? w.width : 0; }
		set { UIWidget w = NGUITools.Find<UIWidget>(gameObject); if (w != null) w.width = value; }
	}

	protected override void OnUpdate (float factor, bool isFinished) { value = Mathf.RoundToInt(from * (1f - factor) + to * factor); }
}
