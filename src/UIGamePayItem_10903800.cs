/*
 * Recharge item whose button, wired in Start, opens an external shop page in the system browser.
 */
using UnityEngine;

//充值界面物品项的脚本
public class UIGamePayItem_10903800 : MonoBehaviour 
{
	//物品的描述
	public UILabel UILbl_Detail;

	//物品项的按钮
	public UIButton UIBtn_Pay;

	void Start () 
	{
		EventDelegate.Set(UIBtn_Pay.onClick,OnBtnPayPress);
	}
	/// <summary>
    /// 购买按钮按下
    /// </summary>
    void OnBtnPayPress()
    {
        Application.OpenURL("http://www.shop.example");
    }
}
