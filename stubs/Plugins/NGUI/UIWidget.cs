// Replaces NGUI's UIWidget: size, pivot, depth and colour of a UI element, kept as plain state (nothing is drawn).
using UnityEngine;

public class UIWidget : UIRect
{
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

	[SerializeField] protected Color mColor = Color.white;
	[SerializeField] protected Pivot mPivot = Pivot.Center;
	[SerializeField] protected int mWidth = 100;
	[SerializeField] protected int mHeight = 100;
	[SerializeField] protected int mDepth = 0;
	[SerializeField] protected Texture mTexture;

	public Color color { get { return mColor; } set { mColor = value; } }

	public override float alpha { get { return mColor.a; } set { mColor.a = value; } }

	public virtual int width { get { return mWidth; } set { mWidth = Mathf.Max(value, 2); } }

	public virtual int height { get { return mHeight; } set { mHeight = Mathf.Max(value, 2); } }

	public int depth { get { return mDepth; } set { mDepth = value; } }

	public Pivot pivot { get { return mPivot; } set { mPivot = value; } }

	/// <summary>The texture the widget shows (kept as state).</summary>
	public Texture mainTexture { get { return mTexture; } set { mTexture = value; } }

	public Vector2 localSize { get { return new Vector2(mWidth, mHeight); } }

	/// <summary>Corners in local space: bottom-left, top-left, top-right, bottom-right.</summary>
	public Vector3[] localCorners
	{
		get
		{
			Vector2 po = NGUIMath.GetPivotOffset(mPivot);
			float x0 = -po.x * mWidth, y0 = -po.y * mHeight;
			float x1 = x0 + mWidth, y1 = y0 + mHeight;
			return new Vector3[] { new Vector3(x0, y0), new Vector3(x0, y1), new Vector3(x1, y1), new Vector3(x1, y0) };
		}
	}

	public Vector3[] worldCorners
	{
		get
		{
			Vector3[] c = localCorners;
			for (int i = 0; i < 4; ++i) c[i] = transform.TransformPoint(c[i]);
			return c;
		}
	}

	public void SetDimensions (int w, int h)
	{
		width = w;
		height = h;
	}

	/// <summary>Art is not loaded, so the size kept is already "pixel perfect".</summary>
	public virtual void MakePixelPerfect () { }
}
