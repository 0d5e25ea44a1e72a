// Replaces NGUI's UIWrapContent: keeps a few children itemSize apart under a scroll view and, as the view moves, moves the ones that fall behind to the other end and re-initialises them (onInitializeItem).
using System.Collections.Generic;
using UnityEngine;

public class UIWrapContent : MonoBehaviour
{
	public delegate void OnInitializeItem (GameObject go, int wrapIndex, int realIndex);

	public int itemSize = 100;
	/// <summary>Children out of the view (by more than an item) are deactivated.</summary>
	public bool cullContent = true;
	public OnInitializeItem onInitializeItem;

	protected UIScrollView mScroll;
	protected UIPanel mPanel;
	protected bool mHorizontal = false;
	protected List<Transform> mChildren = new List<Transform>();

	protected virtual void Start ()
	{
		SortBasedOnScrollMovement();
		WrapContent();
		if (mPanel != null) mPanel.onClipMove = OnMove;
	}

	protected virtual void OnMove (UIPanel panel) { WrapContent(); }

	protected bool CacheScrollView ()
	{
		mScroll = NGUITools.FindInParents<UIScrollView>(gameObject);
		if (mScroll == null) return false;
		mPanel = mScroll.panel;
		mHorizontal = mScroll.movement == UIScrollView.Movement.Horizontal;
		return true;
	}

	/// <summary>Orders the children along the scroll axis and lines them up from 0, itemSize apart.</summary>
	public void SortBasedOnScrollMovement ()
	{
		if (!CacheScrollView()) return;
		mChildren.Clear();
		for (int i = 0; i < transform.childCount; ++i) mChildren.Add(transform.GetChild(i));
		if (mHorizontal) mChildren.Sort((a, b) => a.localPosition.x.CompareTo(b.localPosition.x));
		else mChildren.Sort((a, b) => b.localPosition.y.CompareTo(a.localPosition.y));

		for (int i = 0; i < mChildren.Count; ++i)
		{
			Transform t = mChildren[i];
			t.localPosition = mHorizontal ? new Vector3(i * itemSize, 0f, 0f) : new Vector3(0f, -i * itemSize, 0f);
			UpdateItem(t, i);
		}
	}

	/// <summary>Moves every child that is more than half the row's length from the view centre by the row's length towards it.</summary>
	public void WrapContent ()
	{
		if (mScroll == null && !CacheScrollView()) return;
		if (mChildren.Count == 0 || itemSize == 0) return;

		Vector3[] corners = mPanel.worldCorners;
		Vector3 lo = transform.InverseTransformPoint(corners[0]);
		Vector3 hi = transform.InverseTransformPoint(corners[2]);
		float center = mHorizontal ? (lo.x + hi.x) * 0.5f : (lo.y + hi.y) * 0.5f;
		float halfView = mHorizontal ? Mathf.Abs(hi.x - lo.x) * 0.5f : Mathf.Abs(hi.y - lo.y) * 0.5f;
		float length = itemSize * mChildren.Count;

		for (int i = 0; i < mChildren.Count; ++i)
		{
			Transform t = mChildren[i];
			if (t == null) continue;
			Vector3 pos = t.localPosition;
			float along = mHorizontal ? pos.x : pos.y;
			float distance = along - center;

			if (distance < -length * 0.5f || distance > length * 0.5f)
			{
				float moved = along + ((distance < 0f) ? length : -length);
				if (mHorizontal) pos.x = moved; else pos.y = moved;
				t.localPosition = pos;
				distance = moved - center;
				UpdateItem(t, i);
			}
			if (cullContent) NGUITools.SetActive(t.gameObject, Mathf.Abs(distance) < halfView + itemSize, false);
		}
	}

	/// <summary>Calls onInitializeItem with the child, its place among the children and its real index along the row.</summary>
	protected virtual void UpdateItem (Transform item, int index)
	{
		if (onInitializeItem == null) return;
		Vector3 pos = item.localPosition;
		int realIndex = Mathf.RoundToInt((mHorizontal ? pos.x : pos.y) / itemSize);
		onInitializeItem(item.gameObject, index, realIndex);
	}
}
