// Replaces NGUI's UIToggle: a checkbox or radio button; a click flips it, and each change of value raises onChange (also once at Start with the starting value).
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.StandIn;

public class UIToggle : MonoBehaviour
{
	static List<UIToggle> mList = new List<UIToggle>();

	/// <summary>The toggle whose onChange delegates are running.</summary>
	public static UIToggle current;

	/// <summary>Toggles of the same non-zero group are radio buttons: one on at a time, turned off only by turning another on.</summary>
	public int group = 0;
	/// <summary>Shown (alpha 1) while on, hidden while off.</summary>
	[KeepNullOnPlaceholder] public UIWidget activeSprite;
	public bool startsActive = false;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	bool mIsActive = true;
	bool mStarted = false;

	public bool value
	{
		get { return mStarted ? mIsActive : startsActive; }
		set
		{
			if (!mStarted) startsActive = value;
			else if (group == 0 || value) Set(value);
		}
	}

	void OnEnable () { if (!mList.Contains(this)) mList.Add(this); }

	void OnDisable () { mList.Remove(this); }

	void Start ()
	{
		if (mStarted) return;
		mStarted = true;
		mIsActive = !startsActive;
		Set(startsActive);
	}

	void OnClick ()
	{
		Collider col = NGUITools.Find<Collider>(gameObject);
		if (enabled && (col == null || col.enabled)) value = !value;
	}

	/// <summary>Turns the toggle on or off (before Start: what it starts as).</summary>
	public void Set (bool state)
	{
		if (!mStarted) { startsActive = state; return; }
		if (mIsActive == state) return;
		if (state && group != 0)
		{
			UIToggle[] others = mList.ToArray();
			for (int i = 0; i < others.Length; ++i)
			{
				UIToggle t = others[i];
				if (t != this && t != null && t.group == group && t.mStarted && t.mIsActive) t.Set(false);
			}
		}
		mIsActive = state;
		if (activeSprite != null) activeSprite.alpha = state ? 1f : 0f;

		UIToggle prev = current;
		current = this;
		try { EventDelegate.Execute(onChange); }
		finally { current = prev; }
	}
}
