/*
 * A shop item whose pay button opens ConfigInfo.WEB_SERVER_URL in the system browser.
 */
using UnityEngine;

public class UIGamePayItem_10900500 : MonoBehaviour {

    public UILabel UILbl_Detail;
    public UIButton UIBtn_Pay;

	void Start () 
    {
        EventDelegate.Set(UIBtn_Pay.onClick, OnBtnPayPress);
	}

    /// <summary>
    /// 购买道具
    /// </summary>
    void OnBtnPayPress()
    {
        Application.OpenURL(ConfigInfo.WEB_SERVER_URL);
    }
}
