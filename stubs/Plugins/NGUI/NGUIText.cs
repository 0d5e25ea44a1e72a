// Replaces NGUI's NGUIText: the shared text settings and line wrapping, on a simple measure (no glyphs are loaded: a wide CJK character is fontSize wide, any other half of it).
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

public static class NGUIText
{
	public enum Alignment { Automatic, Left, Center, Right, Justified }

	public static Font dynamicFont;
	public static int fontSize = 16;
	/// <summary>Unity's FontStyle as its number (0 normal); only copied between labels and here.</summary>
	public static int fontStyle = 0;
	public static int finalSize = 0;
	public static float finalLineHeight = 0f;
	public static int rectWidth = 1000000;
	public static int rectHeight = 1000000;
	public static int regionWidth = 1000000;
	public static int regionHeight = 1000000;

	static readonly Regex mTag = new Regex(@"\G\[(?:[0-9a-fA-F]{6}|[0-9a-fA-F]{8}|-|/?[bisuc]|/?sub|/?sup|/?url(?:=[^\]]*)?)\]");

	/// <summary>Length of the colour/style tag starting at index, or 0.</summary>
	static int TagLength (string text, int index)
	{
		if (text[index] != '[') return 0;
		Match m = mTag.Match(text, index);
		return m.Success ? m.Length : 0;
	}

	static float GlyphWidth (char c, int size)
	{
		if (c >= 0x2E80 || (c >= 0x1100 && c <= 0x11FF)) return size;
		return Mathf.Ceil(size * 0.5f);
	}

	/// <summary>
	/// Breaks the text into lines no wider than regionWidth; false when the lines do not fit in rectHeight.
	/// A space where a line breaks becomes the line break, so keepCharCount holds either way.
	/// </summary>
	public static bool WrapText (string text, out string finalText, bool keepCharCount = false)
	{
		StringBuilder sb = new StringBuilder();
		int size = (finalSize > 0) ? finalSize : fontSize;
		float lineHeight = (finalLineHeight > 0f) ? finalLineHeight : size;
		int maxWidth = Mathf.Min(regionWidth, rectWidth);
		int maxLines = Mathf.Max(1, Mathf.FloorToInt(Mathf.Min(regionHeight, rectHeight) / Mathf.Max(1f, lineHeight)));
		int lines = 1;
		float x = 0f;
		bool fits = true;
		text = text ?? "";

		for (int i = 0; i < text.Length; ++i)
		{
			char c = text[i];
			if (c == '\n')
			{
				if (lines == maxLines) { fits = false; break; }
				sb.Append(c); ++lines; x = 0f;
				continue;
			}
			int tag = TagLength(text, i);
			if (tag > 0) { sb.Append(text, i, tag); i += tag - 1; continue; }

			float w = GlyphWidth(c, size);
			// a line always takes at least one character, so wrapping moves on
			if (x > 0f && x + w > maxWidth)
			{
				if (lines == maxLines) { fits = false; break; }
				sb.Append('\n'); ++lines; x = 0f;
				if (c == ' ') continue;
			}
			sb.Append(c);
			x += w;
		}
		finalText = sb.ToString();
		return fits;
	}

	/// <summary>Size of the text as printed: the widest line and the height of all lines; maxWidth above 0 wraps first.</summary>
	public static Vector2 Measure (string text, int size, int spacingX, int spacingY, int maxWidth)
	{
		if (string.IsNullOrEmpty(text)) return Vector2.zero;
		float widest = 0f, x = 0f;
		int lines = 1;
		for (int i = 0; i < text.Length; ++i)
		{
			char c = text[i];
			if (c == '\n') { widest = Mathf.Max(widest, x); x = 0f; ++lines; continue; }
			int tag = TagLength(text, i);
			if (tag > 0) { i += tag - 1; continue; }
			float w = GlyphWidth(c, size) + ((x > 0f) ? spacingX : 0);
			if (maxWidth > 0 && x > 0f && x + w > maxWidth) { widest = Mathf.Max(widest, x); x = 0f; ++lines; w = GlyphWidth(c, size); }
			x += w;
		}
		widest = Mathf.Max(widest, x);
		return new Vector2(widest, lines * size + (lines - 1) * spacingY);
	}
}
