// Replaces NGUI's UIDragScrollView: passes the presses and drags on its object to the scroll view.
using UnityEngine;
using UnityEngine.StandIn;

public class UIDragScrollView : MonoBehaviour
{
	/// <summary>The scroll view in the parents when not set.</summary>
	[KeepNullOnPlaceholder] public UIScrollView scrollView;

	void Start ()
	{
		if (scrollView == null) scrollView = NGUITools.FindUp<UIScrollView>(gameObject);
	}

	void OnPress (bool pressed)
	{
		if (scrollView != null && enabled && NGUITools.GetActive(gameObject)) scrollView.Press(pressed);
	}

	void OnDrag (Vector2 delta)
	{
		if (scrollView != null && enabled && NGUITools.GetActive(gameObject)) scrollView.Drag(delta);
	}
}
