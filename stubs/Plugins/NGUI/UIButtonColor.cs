// Replaces NGUI's UIButtonColor: the button state (normal, hover, pressed, disabled) and its target; colours are not animated.
using UnityEngine;
using UnityEngine.StandIn;

public class UIButtonColor : MonoBehaviour
{
	public enum State { Normal, Hover, Pressed, Disabled }

	/// <summary>The object whose look follows the state; the button itself when not set.</summary>
	[KeepNullOnPlaceholder] public GameObject tweenTarget;

	protected State mState = State.Normal;

	protected virtual void Awake ()
	{
		if (tweenTarget == null) tweenTarget = gameObject;
	}

	public virtual void SetState (State state, bool instant)
	{
		mState = state;
	}
}
