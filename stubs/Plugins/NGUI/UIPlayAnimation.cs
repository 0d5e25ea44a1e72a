// Replaces NGUI's UIPlayAnimation: plays the animation (default clip) of its object.
using UnityEngine;

public class UIPlayAnimation : MonoBehaviour
{
	/// <summary>Starts the clip; the engine keeps only which clip plays, so both directions start it.</summary>
	public void Play (bool forward, bool onlyIfDifferent)
	{
		Animation anim = GetComponent<Animation>();
		if (anim == null) anim = GetComponentInChildren<Animation>();
		if (anim == null) return;
		anim.Play();
	}
}
