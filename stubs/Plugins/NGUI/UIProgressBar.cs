// Replaces NGUI's UIProgressBar, UISlider and UIScrollBar: a value from 0 to 1 that raises onChange when it changes; the foreground sprite's fill follows it.
using System.Collections.Generic;
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
	public delegate void OnDragFinished ();

	/// <summary>The bar whose onChange delegates are running.</summary>
	public static UIProgressBar current;

	public UIWidget foregroundWidget;
	public UIWidget backgroundWidget;
	public Transform thumb;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	/// <summary>Raised when the user lets go of the bar (the "OnPress(false)" message).</summary>
	public OnDragFinished onDragFinished;

	[SerializeField] protected float mValue = 1f;

	public float value
	{
		get { return mValue; }
		set
		{
			float v = Mathf.Clamp01(value);
			if (mValue == v) return;
			mValue = v;
			ShowValue();
			UIProgressBar prev = current;
			current = this;
			try { EventDelegate.Execute(onChange); }
			finally { current = prev; }
		}
	}

	/// <summary>Alpha of the bar's widgets.</summary>
	public float alpha
	{
		get
		{
			if (foregroundWidget != null) return foregroundWidget.alpha;
			return (backgroundWidget != null) ? backgroundWidget.alpha : 1f;
		}
		set
		{
			if (foregroundWidget != null) foregroundWidget.alpha = value;
			if (backgroundWidget != null) backgroundWidget.alpha = value;
		}
	}

	protected virtual void Start () { ShowValue(); }

	/// <summary>A filled foreground sprite shows the value as its fill amount.</summary>
	protected virtual void ShowValue ()
	{
		UIBasicSprite sp = foregroundWidget as UIBasicSprite;
		if (sp != null && sp.type == UIBasicSprite.Type.Filled) sp.fillAmount = mValue;
	}

	protected virtual void OnPress (bool pressed)
	{
		if (!pressed && onDragFinished != null) onDragFinished();
	}
}

public class UISlider : UIProgressBar
{
}

public class UIScrollBar : UIProgressBar
{
	/// <summary>Share of the content that is visible (scroll views set it).</summary>
	[SerializeField] protected float mSize = 1f;

	public float barSize { get { return mSize; } set { mSize = Mathf.Clamp01(value); } }
}
