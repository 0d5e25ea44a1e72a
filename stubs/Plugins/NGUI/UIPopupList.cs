// Replaces NGUI's UIPopupList: a click opens a drop-down child holding one clickable label per item; clicking one sets value (raising onChange, even for the item shown) and closes the list.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.StandIn;

public class UIPopupList : MonoBehaviour
{
	/// <summary>The list whose onChange delegates are running.</summary>
	public static UIPopupList current;

	static UIPopupList mOpen;

	/// <summary>Whether a drop-down is open.</summary>
	public static bool isOpen { get { return mOpen != null && mOpen.mChild != null; } }

	public List<string> items = new List<string>();
	public List<EventDelegate> onChange = new List<EventDelegate>();
	[KeepNullOnPlaceholder] public UIFont bitmapFont;
	public Font trueTypeFont;

	[SerializeField] string mSelectedItem;

	GameObject mChild;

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

	public string value
	{
		get { return mSelectedItem; }
		set
		{
			if (mSelectedItem == value) return;
			mSelectedItem = value;
			UIPopupList prev = current;
			current = this;
			try { EventDelegate.Execute(onChange); }
			finally { current = prev; }
		}
	}

	public void Clear () { items.Clear(); }

	public void AddItem (string text) { items.Add(text); }

	void OnClick ()
	{
		if (!enabled) return;
		if (mChild != null) Close();
		else Open();
	}

	/// <summary>Builds the drop-down: a child "Drop-down List" with one child per item, named and labelled after it.</summary>
	void Open ()
	{
		if (mOpen != null && mOpen != this) mOpen.Close();
		mOpen = this;
		mChild = NGUITools.AddChild(gameObject);
		mChild.name = "Drop-down List";
		for (int i = 0; i < items.Count; ++i)
		{
			GameObject go = NGUITools.AddChild(mChild);
			go.name = items[i];
			go.AddComponent<UILabel>().text = items[i];
			UIPopupListItem it = go.AddComponent<UIPopupListItem>();
			it.list = this;
			it.item = items[i];
		}
	}

	public void Close ()
	{
		if (mChild != null)
		{
			mChild.transform.parent = null;
			Destroy(mChild);
			mChild = null;
		}
		if (mOpen == this) mOpen = null;
	}

	internal void Select (string item)
	{
		mSelectedItem = null;	// a choice from the open list fires onChange even when it is the item shown
		value = item;
		Close();
	}

	void OnDisable () { Close(); }
}

/// <summary>An item of an open UIPopupList's drop-down: a click selects it.</summary>
public class UIPopupListItem : MonoBehaviour
{
	internal UIPopupList list;
	internal string item;

	void OnClick ()
	{
		if (list != null) list.Select(item);
	}
}
