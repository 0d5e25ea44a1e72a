/*
 * Fades the "Tips_TDH" child in on hover and out when the hover ends by playing its TweenAlpha
 * forward or in reverse; the tween is enabled first so that it runs in either case.
 */
using UnityEngine;

/// <summary>
/// 顶部的(VIP & ID)提示
/// </summary>
public class UITopTips : MonoBehaviour
{
	/// <summary>
	/// The tween.
	/// </summary>
	public TweenAlpha TweenAlpha_Tips;
	
	void Awake () 
	{
		TweenAlpha_Tips = transform.FindChild("Tips_TDH").GetComponent<TweenAlpha>();
	}
	
	void Start ()
	{
		
	}
	
	public void OnHover(bool isHover)
	{
		if (isHover)
        {
			TweenAlpha_Tips.enabled = true;
			TweenAlpha_Tips.PlayForward();
        }
        else
        {
			TweenAlpha_Tips.enabled = true;
			TweenAlpha_Tips.PlayReverse();
        }
	}
}
