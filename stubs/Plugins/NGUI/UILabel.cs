// Replaces NGUI's UILabel: a widget holding its text and text settings; a label that resizes to its text measures it with NGUIText.
using UnityEngine;
using UnityEngine.StandIn;

public class UILabel : UIWidget
{
	public enum Effect { None, Shadow, Outline, Outline8 }

	public enum Overflow { ShrinkContent, ClampContent, ResizeFreely, ResizeHeight }

	[KeepNullOnPlaceholder] public UIFont bitmapFont;
	public Font trueTypeFont;
	public int fontSize = 16;
	/// <summary>Unity's FontStyle as its number (0 normal).</summary>
	public int fontStyle = 0;
	public NGUIText.Alignment alignment = NGUIText.Alignment.Automatic;
	public Effect effectStyle = Effect.None;
	public Color effectColor = Color.black;
	public Vector2 effectDistance = Vector2.one;
	public bool applyGradient = false;
	public Color gradientTop = Color.white;
	public Color gradientBottom = new Color(0.7f, 0.7f, 0.7f);
	public int spacingX = 0;
	public int spacingY = 0;
	public int maxLineCount = 0;

	/// <summary>The bitmap font if there is one, else the dynamic font.</summary>
	public Object ambigiousFont
	{
		get { return (bitmapFont != null) ? bitmapFont : trueTypeFont; }
		set
		{
			UIFont bf = value as UIFont;
			if (bf != null) { bitmapFont = bf; trueTypeFont = null; }
			else { trueTypeFont = value as Font; bitmapFont = null; }
		}
	}

	[SerializeField] Overflow mOverflow = Overflow.ShrinkContent;
	[SerializeField] string mText = "";

	public string text
	{
		get { return mText; }
		set
		{
			mText = value ?? "";
			FitToText();
		}
	}

	public Overflow overflowMethod
	{
		get { return mOverflow; }
		set { mOverflow = value; FitToText(); }
	}

	public override int width { get { return base.width; } set { base.width = value; FitToText(); } }

	/// <summary>Labels that resize with their text take the size of the text as NGUIText measures it.</summary>
	void FitToText ()
	{
		if (mOverflow == Overflow.ResizeFreely)
		{
			Vector2 size = NGUIText.Measure(mText, fontSize, spacingX, spacingY, 0);
			mWidth = Mathf.Max(2, Mathf.RoundToInt(size.x));
			mHeight = Mathf.Max(2, Mathf.RoundToInt(size.y));
		}
		else if (mOverflow == Overflow.ResizeHeight)
		{
			Vector2 size = NGUIText.Measure(mText, fontSize, spacingX, spacingY, mWidth);
			mHeight = Mathf.Max(2, Mathf.RoundToInt(size.y));
		}
	}
}
