// Replaces NGUI's UICenterOnChild and UICenterOnClick: springs the scroll view so that the child nearest its centre (or the clicked one) comes to the centre.
using System.Collections.Generic;
using UnityEngine;

public class UICenterOnChild : MonoBehaviour
{
	public delegate void OnCenterCallback (GameObject centeredObject);

	public float springStrength = 8f;
	/// <summary>Handed to the SpringPanel of each centring.</summary>
	public SpringPanel.OnFinished onFinished;
	/// <summary>Raised with the child being centred.</summary>
	public OnCenterCallback onCenter;

	UIScrollView mScrollView;
	GameObject mCenteredObject;

	public GameObject centeredObject { get { return mCenteredObject; } }

	void Start () { Recenter(); }

	void OnEnable ()
	{
		if (mScrollView != null)
		{
			mScrollView.centerOnChild = this;
			Recenter();
		}
	}

	bool FindScrollView ()
	{
		if (mScrollView == null)
		{
			mScrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
			if (mScrollView == null)
			{
				Debug.LogWarning(GetType() + " requires " + typeof(UIScrollView) + " on a parent object in order to work", this);
				enabled = false;
				return false;
			}
			mScrollView.centerOnChild = this;
		}
		return true;
	}

	Vector3 PanelCenter ()
	{
		Vector3[] corners = mScrollView.panel.worldCorners;
		return (corners[2] + corners[0]) * 0.5f;
	}

	/// <summary>Centres on the active child nearest to the centre of the view.</summary>
	public void Recenter ()
	{
		if (!FindScrollView()) return;
		Vector3 center = PanelCenter();
		UIGrid grid = NGUITools.Find<UIGrid>(gameObject);
		List<Transform> children;
		if (grid != null) children = grid.GetChildList();
		else
		{
			children = new List<Transform>();
			for (int i = 0; i < transform.childCount; ++i) children.Add(transform.GetChild(i));
		}

		// Only distance decides here. NGUI's Recenter also weighs the scroll view's drag momentum
		// against nextPageThreshold to move on to the next child, and this stub has no such field.
		Transform nearest = null;
		float best = float.MaxValue;
		for (int i = 0; i < children.Count; ++i)
		{
			Transform t = children[i];
			if (!t.gameObject.activeInHierarchy) continue;
			float d = (t.position - center).sqrMagnitude;
			if (d < best) { best = d; nearest = t; }
		}
		CenterOn(nearest, center);
	}

	public void CenterOn (Transform target)
	{
		if (!FindScrollView()) return;
		CenterOn(target, PanelCenter());
	}

	void CenterOn (Transform target, Vector3 panelCenter)
	{
		if (target != null)
		{
			UIPanel panel = mScrollView.panel;
			Transform panelTrans = panel.cachedTransform;
			mCenteredObject = target.gameObject;
			Vector3 offset = panelTrans.InverseTransformPoint(target.position) - panelTrans.InverseTransformPoint(panelCenter);
			if (!mScrollView.canMoveHorizontally) offset.x = 0f;
			if (!mScrollView.canMoveVertically) offset.y = 0f;
			offset.z = 0f;
			SpringPanel.Begin(panel.cachedGameObject, panelTrans.localPosition - offset, springStrength).onFinished = onFinished;
		}
		else mCenteredObject = null;

		if (onCenter != null) onCenter(mCenteredObject);
	}
}

public class UICenterOnClick : MonoBehaviour
{
	void OnClick ()
	{
		UICenterOnChild center = NGUITools.FindUp<UICenterOnChild>(gameObject);
		// When no enabled UICenterOnChild is found above, nothing moves in this stub. NGUI's
		// UICenterOnClick, when there is no UICenterOnChild at all, instead springs the clipping
		// panel above it to this object.
		if (center != null && center.enabled) center.CenterOn(transform);
	}
}
