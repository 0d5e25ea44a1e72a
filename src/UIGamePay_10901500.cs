/*
 * Pay popup whose background button asks the game manager to destroy it.
 */
using UnityEngine;

public class UIGamePay_10901500 : MonoBehaviour {
	/// <summary>
	/// 点击关闭按钮
	/// </summary>
	public UIButton UIBtn_BlackClose;
	void Start () {
		EventDelegate.Set(UIBtn_BlackClose.onClick,new EventDelegate.Callback(OnBtnClosePress));
	}
	void OnBtnClosePress()
	{
		GameManager_10901500.Instance.DestroyGameObject(this.gameObject);
	}

}
