/*
 * Registers the close button in Start; pressing it has the game manager destroy this page's
 * object.
 */
using UnityEngine;

/// <summary>
/// 游戏充值页面
/// </summary>
public class UIGamePay_10901800 : MonoBehaviour
{
    /// <summary>
    /// 关闭窗口
    /// </summary>
    public UIButton UIBtn_BlackClose;

    void Start()
    {
        EventDelegate.Set(UIBtn_BlackClose.onClick, OnBtnClosePress);
    }
    void OnBtnClosePress()
    {
        GameManager_10901800.Instance.DestroyGameObject(gameObject);
    }
}
