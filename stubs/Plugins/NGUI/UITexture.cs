// Replaces NGUI's UITexture: a widget showing a texture (kept as state, nothing is drawn).
using UnityEngine;

public class UITexture : UIBasicSprite
{
	[SerializeField] Material mMat;
	[SerializeField] Rect mRect = new Rect(0f, 0f, 1f, 1f);

	public Material material { get { return mMat; } set { mMat = value; } }

	public Rect uvRect { get { return mRect; } set { mRect = value; } }

	/// <summary>Takes the texture's size when it has one.</summary>
	public override void MakePixelPerfect ()
	{
		if (mTexture != null && mTexture.width > 0 && mTexture.height > 0) SetDimensions(mTexture.width, mTexture.height);
	}
}
