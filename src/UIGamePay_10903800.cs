/*
 * Recharge panel; Start wires the close button so the game manager destroys this panel.
 */
using UnityEngine;

//做游戏中的充值脚本
public class UIGamePay_10903800 : MonoBehaviour 
{
    public UIButton UIBtn_BlackClose;
	void Start () 
	{

        EventDelegate.Set(UIBtn_BlackClose.onClick, OnBtnClosePress);
	}

    /// <summary>
    /// 关闭游戏中充值界面
    /// </summary>
    void OnBtnClosePress()
    {
        GameManager_10903800.Instance.DestroyGameObject(gameObject);
    }
}
