// Replaces NGUI's UISprite: a widget showing a named sprite of an atlas (the name is kept, nothing is drawn).
using UnityEngine;
using UnityEngine.StandIn;

public class UISprite : UIBasicSprite
{
	public UIAtlas atlas;

	[SerializeField, NameOnPlaceholder] string mSpriteName;

	public string spriteName { get { return mSpriteName; } set { mSpriteName = value; } }

	public UISpriteData GetAtlasSprite ()
	{
		return (atlas != null && !string.IsNullOrEmpty(mSpriteName)) ? atlas.GetSprite(mSpriteName) : null;
	}

	/// <summary>Takes the size of the sprite data when the atlas has one with a size.</summary>
	public override void MakePixelPerfect ()
	{
		UISpriteData sp = GetAtlasSprite();
		if (sp != null && sp.width > 0 && sp.height > 0) SetDimensions(sp.width, sp.height);
	}
}
