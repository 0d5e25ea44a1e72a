using UnityEngine;

/// <summary>
/// 游戏充值中每一项
/// </summary>
public class UIGamePayItem_10901800 : MonoBehaviour
{
    /// <summary>
    /// 显示充值物品描述
    /// </summary>
    public UILabel UILbl_Detail;
    /// <summary>
    /// 购买按钮
    /// </summary>
    public UIButton UIBtn_Pay;



    void Start()
    {
        EventDelegate.Set(UIBtn_Pay.onClick, OnBtnPayPress);
    }

    void OnBtnPayPress()
    {
        // Every pay item opens the same shop page; the item's detail does not change the target.
        Application.OpenURL("http://www.shop.example");
    }
}
