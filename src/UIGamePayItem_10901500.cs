/*
 * Pay button that opens ConfigInfo.WEB_SERVER_URL in the system browser.
 */
using UnityEngine;

public class UIGamePayItem_10901500 : MonoBehaviour {
	/// <summary>
	///快捷支付按钮
	/// </summary>
	public UILabel UILbl_Detail;
	public UIButton UIBtn_Pay;
	void Start () {
		EventDelegate.Set(UIBtn_Pay.onClick,new EventDelegate.Callback(OnBtnPayPress));
	}
	void OnBtnPayPress()
	{
		Application.OpenURL(ConfigInfo.WEB_SERVER_URL);
	}

}
