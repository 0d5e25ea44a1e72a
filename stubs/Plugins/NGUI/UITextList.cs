// Replaces NGUI's UITextList: paragraphs added one by one and shown, one per line, on the label of its object.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.StandIn;

public class UITextList : MonoBehaviour
{
	[KeepNullOnPlaceholder] public UIProgressBar scrollBar;

	List<string> mParagraphs = new List<string>();
	float mScroll = 0f;

	/// <summary>How far the text is scrolled, 0 (start) to 1 (end); kept in step with the scroll bar.</summary>
	public float scrollValue
	{
		get { return mScroll; }
		set
		{
			mScroll = Mathf.Clamp01(value);
			if (scrollBar != null) scrollBar.value = mScroll;
		}
	}

	UILabel textLabel
	{
		get
		{
			UILabel lbl = GetComponent<UILabel>();
			return (lbl != null) ? lbl : GetComponentInChildren<UILabel>();
		}
	}

	public void Clear ()
	{
		mParagraphs.Clear();
		Show();
	}

	public void Add (string text)
	{
		mParagraphs.Add(text ?? "");
		Show();
	}

	void Show ()
	{
		UILabel lbl = textLabel;
		if (lbl != null) lbl.text = string.Join("\n", mParagraphs.ToArray());
	}
}
