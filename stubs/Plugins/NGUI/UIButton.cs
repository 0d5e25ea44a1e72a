// Replaces NGUI's UIButton: a click (the "OnClick" message) runs its onClick delegates while the button is enabled; state sprites are swapped on its target sprite.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : UIButtonColor
{
	/// <summary>The button whose onClick delegates are running.</summary>
	public static UIButton current;

	public List<EventDelegate> onClick = new List<EventDelegate>();

	[SerializeField] string mNormalSprite;
	[SerializeField] string mHoverSprite;
	[SerializeField] string mPressedSprite;
	[SerializeField] string mDisabledSprite;

	/// <summary>Enabled, and its collider (if it has one) too: disabling it turns the collider off.</summary>
	public bool isEnabled
	{
		// With no collider at all, this stub reports enabled whenever the component is; NGUI's
		// UIButton reports false in that case, because it needs an enabled Collider or Collider2D.
		get
		{
			if (!enabled) return false;
			Collider col = NGUITools.Find<Collider>(gameObject);
			return col == null || col.enabled;
		}
		set
		{
			Collider col = NGUITools.Find<Collider>(gameObject);
			if (col != null)
			{
				col.enabled = value;
				SetState(value ? State.Normal : State.Disabled, false);
			}
			else enabled = value;
		}
	}

	public string normalSprite { get { return mNormalSprite; } set { mNormalSprite = value; if (mState == State.Normal) ShowSprite(value); } }

	public string hoverSprite { get { return mHoverSprite; } set { mHoverSprite = value; if (mState == State.Hover) ShowSprite(value); } }

	public string pressedSprite { get { return mPressedSprite; } set { mPressedSprite = value; if (mState == State.Pressed) ShowSprite(value); } }

	public string disabledSprite { get { return mDisabledSprite; } set { mDisabledSprite = value; if (mState == State.Disabled) ShowSprite(value); } }

	protected override void Awake ()
	{
		base.Awake();
		if (string.IsNullOrEmpty(mNormalSprite))
		{
			UISprite sp = TargetSprite();
			if (sp != null) mNormalSprite = sp.spriteName;
		}
	}

	public override void SetState (State state, bool instant)
	{
		base.SetState(state, instant);
		string name = mNormalSprite;
		if (state == State.Hover && !string.IsNullOrEmpty(mHoverSprite)) name = mHoverSprite;
		else if (state == State.Pressed && !string.IsNullOrEmpty(mPressedSprite)) name = mPressedSprite;
		else if (state == State.Disabled && !string.IsNullOrEmpty(mDisabledSprite)) name = mDisabledSprite;
		ShowSprite(name);
	}

	UISprite TargetSprite ()
	{
		return NGUITools.Find<UISprite>(tweenTarget != null ? tweenTarget : gameObject);
	}

	void ShowSprite (string name)
	{
		if (string.IsNullOrEmpty(name)) return;
		UISprite sp = TargetSprite();
		if (sp != null) sp.spriteName = name;
	}

	protected virtual void OnClick ()
	{
		if (current == null && isEnabled)
		{
			current = this;
			try { EventDelegate.Execute(onClick); }
			finally { current = null; }
		}
	}
}
