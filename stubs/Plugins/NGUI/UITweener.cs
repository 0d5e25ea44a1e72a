// Replaces NGUI's UITweener: the base of tweens; moves a factor from 0 to 1 over duration on the frame clock (after delay, eased by method and animationCurve, in the style Once/Loop/PingPong) and raises onFinished.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Method { Linear, EaseIn, EaseOut, EaseInOut, BounceIn, BounceOut }

	public enum Style { Once, Loop, PingPong }

	/// <summary>The tween whose onFinished delegates are running.</summary>
	public static UITweener current;

	public Method method = Method.Linear;
	public Style style = Style.Once;
	/// <summary>Applied to the eased factor when set.</summary>
	public AnimationCurve animationCurve;
	public float delay = 0f;
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	bool mStarted = false;
	float mDelayLeft = 0f;
	float mAmountPerDelta = 1f;
	float mFactor = 0f;

	/// <summary>Change of the factor per second; negative while playing in reverse.</summary>
	float amountPerDelta
	{
		get
		{
			float speed = (duration > 0f) ? 1f / duration : 1000f;
			if (Mathf.Abs(mAmountPerDelta) != speed) mAmountPerDelta = (mAmountPerDelta < 0f) ? -speed : speed;
			return mAmountPerDelta;
		}
	}

	protected virtual void Start ()
	{
		if (!mStarted && delay <= 0f) Sample(mFactor, false);
	}

	protected virtual void Update ()
	{
		// tweens run on real time, as NGUI's do by default
		float delta = RealTime.deltaTime;

		if (!mStarted)
		{
			mStarted = true;
			mDelayLeft = delay;
		}
		if (mDelayLeft > 0f)
		{
			mDelayLeft -= delta;
			if (mDelayLeft > 0f) return;
			delta = -mDelayLeft;
			mDelayLeft = 0f;
		}

		float apd = amountPerDelta;
		mFactor += (duration > 0f) ? apd * delta : ((apd < 0f) ? -1f : 1f);

		if (style == Style.Loop)
		{
			if (mFactor > 1f) mFactor -= Mathf.Floor(mFactor);
			else if (mFactor < 0f) mFactor -= Mathf.Floor(mFactor);
		}
		else if (style == Style.PingPong)
		{
			if (mFactor > 1f)
			{
				mFactor = 1f - (mFactor - Mathf.Floor(mFactor));
				mAmountPerDelta = -mAmountPerDelta;
			}
			else if (mFactor < 0f)
			{
				mFactor = -mFactor;
				mFactor -= Mathf.Floor(mFactor);
				mAmountPerDelta = -mAmountPerDelta;
			}
		}

		if (style == Style.Once && (duration <= 0f || mFactor > 1f || mFactor < 0f))
		{
			mFactor = Mathf.Clamp01(mFactor);
			Sample(mFactor, true);
			enabled = false;

			UITweener prev = current;
			current = this;
			try { EventDelegate.Execute(onFinished); }
			finally { current = prev; }
		}
		else Sample(mFactor, false);
	}

	/// <summary>Applies the tween at the factor, eased by method and shaped by animationCurve.</summary>
	public void Sample (float factor, bool isFinished)
	{
		float val = Mathf.Clamp01(factor);
		switch (method)
		{
			case Method.EaseIn: val = 1f - Mathf.Cos(val * Mathf.PI * 0.5f); break;
			case Method.EaseOut: val = Mathf.Sin(val * Mathf.PI * 0.5f); break;
			case Method.EaseInOut: val = 0.5f - 0.5f * Mathf.Cos(val * Mathf.PI); break;
			case Method.BounceIn: val = 1f - Bounce(1f - val); break;
			case Method.BounceOut: val = Bounce(val); break;
		}
		if (animationCurve != null) val = animationCurve.Evaluate(val);
		OnUpdate(val, isFinished);
	}

	/// <summary>A ball dropped from 1 that bounces on 0 three times, reaching 1 at the end.</summary>
	static float Bounce (float t)
	{
		const float k = 7.5625f;
		if (t < 1f / 2.75f) return k * t * t;
		if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return k * t * t + 0.75f; }
		if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return k * t * t + 0.9375f; }
		t -= 2.625f / 2.75f;
		return k * t * t + 0.984375f;
	}

	public void Play () { Play(true); }

	public void PlayForward () { Play(true); }

	public void PlayReverse () { Play(false); }

	/// <summary>Plays towards to (forward) or towards from (reverse) from where the tween stands.</summary>
	public void Play (bool forward)
	{
		mAmountPerDelta = Mathf.Abs(amountPerDelta);
		if (!forward) mAmountPerDelta = -mAmountPerDelta;
		enabled = true;
	}

	/// <summary>Goes back to the start of the current direction (with its delay again) and applies it.</summary>
	public void ResetToBeginning ()
	{
		mStarted = false;
		mFactor = (amountPerDelta < 0f) ? 1f : 0f;
		Sample(mFactor, false);
	}

	public void SetOnFinished (EventDelegate.Callback del) { EventDelegate.Set(onFinished, del); }

	public void AddOnFinished (EventDelegate.Callback del) { EventDelegate.Add(onFinished, del); }

	protected abstract void OnUpdate (float factor, bool isFinished);

	/// <summary>Starts a tween of type T on the object (added when missing) from where it stands, playing once forward.</summary>
	public static T Begin<T> (GameObject go, float duration) where T : UITweener
	{
		T comp = NGUITools.Find<T>(go);
		if (comp == null) comp = go.AddComponent<T>();
		comp.mStarted = false;
		comp.duration = duration;
		comp.mFactor = 0f;
		comp.mAmountPerDelta = Mathf.Abs(comp.amountPerDelta);
		comp.style = Style.Once;
		comp.animationCurve = null;
		comp.enabled = true;
		return comp;
	}
}
