// Replaces NGUI's UIPanel: depth, alpha, render queue and clip region as plain state; scrolling code moves it through clipOffset.
using UnityEngine;

public class UIPanel : UIRect
{
	public enum RenderQueue { Automatic, StartAt, Explicit }

	public delegate void OnClippingMoved (UIPanel panel);

	/// <summary>Raised when clipOffset changes (scroll views and UIWrapContent follow the panel with it).</summary>
	public OnClippingMoved onClipMove;

	public RenderQueue renderQueue = RenderQueue.Automatic;
	public int startingRenderQueue = 3000;
	public int sortingOrder = 0;
	public Texture2D clipTexture;

	[SerializeField] float mAlpha = 1f;
	[SerializeField] int mDepth = 0;
	[SerializeField] Vector4 mClipRange = Vector4.zero;
	[SerializeField] Vector2 mClipOffset = Vector2.zero;

	public override float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }

	public int depth { get { return mDepth; } set { mDepth = value; } }

	/// <summary>Centre (x, y) and size (z, w) of the clipped area in the panel's space.</summary>
	public Vector4 baseClipRegion { get { return mClipRange; } set { mClipRange = value; } }

	public Vector2 clipOffset
	{
		get { return mClipOffset; }
		set
		{
			if (mClipOffset.x == value.x && mClipOffset.y == value.y) return;
			mClipOffset = value;
			if (onClipMove != null) onClipMove(this);
		}
	}

	/// <summary>The clipped area moved by clipOffset; an unclipped panel covers the screen.</summary>
	public Vector4 finalClipRegion
	{
		get
		{
			float w = (mClipRange.z > 0f) ? mClipRange.z : Screen.width;
			float h = (mClipRange.w > 0f) ? mClipRange.w : Screen.height;
			return new Vector4(mClipRange.x + mClipOffset.x, mClipRange.y + mClipOffset.y, w, h);
		}
	}

	/// <summary>Size of the clipped area (the screen's for an unclipped panel).</summary>
	public Vector2 GetViewSize ()
	{
		Vector4 cr = finalClipRegion;
		return new Vector2(cr.z, cr.w);
	}

	/// <summary>Corners of the clipped area in world space: bottom-left, top-left, top-right, bottom-right.</summary>
	public Vector3[] worldCorners
	{
		get
		{
			Vector4 cr = finalClipRegion;
			float x0 = cr.x - cr.z * 0.5f, y0 = cr.y - cr.w * 0.5f;
			float x1 = x0 + cr.z, y1 = y0 + cr.w;
			Transform t = transform;
			return new Vector3[] { t.TransformPoint(new Vector3(x0, y0)), t.TransformPoint(new Vector3(x0, y1)), t.TransformPoint(new Vector3(x1, y1)), t.TransformPoint(new Vector3(x1, y0)) };
		}
	}
}
