// Replaces NGUI's UIScrollView: moves its panel over the content (the widgets under it) by drag amount, scroll bars, drags and springs, keeping transform and clipOffset in step.
using UnityEngine;
using UnityEngine.StandIn;

public class UIScrollView : MonoBehaviour
{
	public enum Movement { Horizontal, Vertical, Unrestricted, Custom }

	public enum DragEffect { None, Momentum, MomentumAndSpring }

	public delegate void OnDragNotification ();

	public Movement movement = Movement.Horizontal;
	public DragEffect dragEffect = DragEffect.MomentumAndSpring;
	public float momentumAmount = 35f;
	public UIProgressBar horizontalScrollBar;
	public UIProgressBar verticalScrollBar;
	public OnDragNotification onDragStarted;
	public OnDragNotification onDragFinished;
	/// <summary>Drags are not simulated with momentum, so this stays zero.</summary>
	public Vector3 currentMomentum = Vector3.zero;
	/// <summary>Recentred when a drag ends (set by UICenterOnChild).</summary>
	[KeepNullOnPlaceholder] public UICenterOnChild centerOnChild;

	bool mIgnoreCallbacks = false;
	bool mPressed = false;
	bool mDragStarted = false;

	/// <summary>The panel the scroll view moves (a scroll view always has one).</summary>
	public UIPanel panel
	{
		get
		{
			UIPanel p = NGUITools.Find<UIPanel>(gameObject);
			return (p != null) ? p : gameObject.AddComponent<UIPanel>();
		}
	}

	public bool canMoveHorizontally
	{
		get { return movement != Movement.Vertical; }
	}

	public bool canMoveVertically
	{
		get { return movement != Movement.Horizontal; }
	}

	/// <summary>Whether the content is larger than the view along an axis the view moves (the scripts ask it to tell a list that fits from one that scrolls).</summary>
	public bool shouldMove
	{
		get
		{
			Vector3 min, max;
			if (!ContentBounds(out min, out max)) return false;
			Vector4 view = panel.finalClipRegion;
			return (canMoveHorizontally && max.x - min.x > view.z + 0.5f) || (canMoveVertically && max.y - min.y > view.w + 0.5f);
		}
	}

	/// <summary>Bounds of the widgets under the view, its own scroll bars left out.</summary>
	bool ContentBounds (out Vector3 min, out Vector3 max)
	{
		Transform h = (horizontalScrollBar != null) ? horizontalScrollBar.transform : null;
		Transform v = (verticalScrollBar != null) ? verticalScrollBar.transform : null;
		return NGUIMath.CalculateRelativeWidgetBounds(transform, transform, out min, out max, h, v);
	}

	protected virtual void Start ()
	{
		if (horizontalScrollBar != null) EventDelegate.Add(horizontalScrollBar.onChange, OnScrollBar);
		if (verticalScrollBar != null) EventDelegate.Add(verticalScrollBar.onChange, OnScrollBar);
	}

	/// <summary>Moves the panel by relative, the clipped view the other way, so the content moves on screen.</summary>
	public void MoveRelative (Vector3 relative)
	{
		UIPanel p = panel;
		transform.localPosition += relative;
		Vector2 co = p.clipOffset;
		co.x -= relative.x;
		co.y -= relative.y;
		p.clipOffset = co;
		UpdateScrollbars(false);
	}

	/// <summary>Shows the part of the content given by x (0 left .. 1 right) and y (0 top .. 1 bottom) on the axes it moves along.</summary>
	public void SetDragAmount (float x, float y, bool updateScrollbars)
	{
		Vector3 min, max;
		if (!ContentBounds(out min, out max)) return;
		StopSpring();
		Vector4 view = panel.finalClipRegion;
		Vector3 move = Vector3.zero;
		if (canMoveHorizontally)
		{
			float left = min.x + Mathf.Clamp01(x) * Mathf.Max(0f, (max.x - min.x) - view.z);
			move.x = view.x - (left + view.z * 0.5f);
		}
		if (canMoveVertically)
		{
			float top = max.y - Mathf.Clamp01(y) * Mathf.Max(0f, (max.y - min.y) - view.w);
			move.y = view.y - (top - view.w * 0.5f);
		}
		bool ignore = mIgnoreCallbacks;
		mIgnoreCallbacks = true;
		MoveRelative(move);
		mIgnoreCallbacks = ignore;
		if (updateScrollbars) UpdateScrollbars(false);
	}

	/// <summary>Back to the top-left of the content.</summary>
	public void ResetPosition () { SetDragAmount(0f, 0f, true); }

	/// <summary>Follows the scroll bars' values.</summary>
	public void OnScrollBar ()
	{
		if (mIgnoreCallbacks) return;
		mIgnoreCallbacks = true;
		float x = (horizontalScrollBar != null) ? horizontalScrollBar.value : 0f;
		float y = (verticalScrollBar != null) ? verticalScrollBar.value : 0f;
		SetDragAmount(x, y, false);
		mIgnoreCallbacks = false;
	}

	public void UpdateScrollbars () { UpdateScrollbars(true); }

	/// <summary>Sets the scroll bars to where the view stands over the content.</summary>
	public void UpdateScrollbars (bool recalculateBounds)
	{
		if (mIgnoreCallbacks || (horizontalScrollBar == null && verticalScrollBar == null)) return;
		Vector3 min, max;
		if (!ContentBounds(out min, out max)) return;
		Vector4 view = panel.finalClipRegion;
		mIgnoreCallbacks = true;
		if (horizontalScrollBar != null)
		{
			float extra = (max.x - min.x) - view.z;
			float left = view.x - view.z * 0.5f;
			SetBar(horizontalScrollBar, extra > 0f ? (left - min.x) / extra : 0f, (max.x > min.x) ? view.z / (max.x - min.x) : 1f);
		}
		if (verticalScrollBar != null)
		{
			float extra = (max.y - min.y) - view.w;
			float top = view.y + view.w * 0.5f;
			SetBar(verticalScrollBar, extra > 0f ? (max.y - top) / extra : 0f, (max.y > min.y) ? view.w / (max.y - min.y) : 1f);
		}
		mIgnoreCallbacks = false;
	}

	static void SetBar (UIProgressBar bar, float value, float size)
	{
		UIScrollBar sb = bar as UIScrollBar;
		if (sb != null) sb.barSize = size;
		bar.value = value;
	}

	/// <summary>Brings the view back over the content when it has left it: at once, or with a spring; false when it was within.</summary>
	public bool RestrictWithinBounds (bool instant)
	{
		Vector3 min, max;
		if (!ContentBounds(out min, out max)) return false;
		Vector4 view = panel.finalClipRegion;
		Vector2 vmin = new Vector2(view.x - view.z * 0.5f, view.y - view.w * 0.5f);
		Vector2 vmax = new Vector2(view.x + view.z * 0.5f, view.y + view.w * 0.5f);
		Vector3 shift = Vector3.zero;
		if (canMoveHorizontally)
		{
			if (max.x - min.x < view.z || vmin.x < min.x) shift.x = min.x - vmin.x;
			else if (vmax.x > max.x) shift.x = max.x - vmax.x;
		}
		if (canMoveVertically)
		{
			if (max.y - min.y < view.w || vmax.y > max.y) shift.y = max.y - vmax.y;
			else if (vmin.y < min.y) shift.y = min.y - vmin.y;
		}
		if (shift.sqrMagnitude < 0.01f) return false;
		if (instant)
		{
			StopSpring();
			MoveRelative(-shift);
		}
		else SpringPanel.Begin(gameObject, transform.localPosition - shift, 13f);
		return true;
	}

	void StopSpring ()
	{
		SpringPanel sp = NGUITools.Find<SpringPanel>(gameObject);
		if (sp != null) sp.enabled = false;
	}

	/// <summary>A press on the content (from UIDragScrollView): letting go brings the view back within the content and ends the drag.</summary>
	public void Press (bool pressed)
	{
		if (pressed)
		{
			mPressed = true;
			mDragStarted = false;
			StopSpring();
			return;
		}
		if (!mPressed) return;
		mPressed = false;
		if (dragEffect == DragEffect.MomentumAndSpring) RestrictWithinBounds(false);
		if (mDragStarted)
		{
			mDragStarted = false;
			if (onDragFinished != null) onDragFinished();
		}
		if (centerOnChild != null) centerOnChild.Recenter();
	}

	/// <summary>A drag on the content by delta, along the axes the view moves.</summary>
	public void Drag (Vector2 delta)
	{
		if (!shouldMove) return;
		if (!mDragStarted)
		{
			mDragStarted = true;
			if (onDragStarted != null) onDragStarted();
		}
		Vector3 move = Vector3.zero;
		if (canMoveHorizontally) move.x = delta.x;
		if (canMoveVertically) move.y = delta.y;
		MoveRelative(move);
	}
}
