/*
 * Holds four win and loss labels, and destroys its own object when its close button is pressed.
 */
using UnityEngine;

/// <summary>
/// 游戏中的JS
/// </summary>
public class UIJS_10901800 : MonoBehaviour
{
    public UIButton UIBtn_Close;
    public UILabel UILbl_ZhuangWin;
    public UILabel UILbl_ZhuangLost;
    public UILabel UILbl_MyWin;
    public UILabel UILbl_MyLost;

    void Start()
    {
        EventDelegate.Set(UIBtn_Close.onClick, OnBtnClosePress);
    }

    /// <summary>
    /// 关闭按钮
    /// </summary>
    public void OnBtnClosePress()
    {
        Destroy(gameObject);
    }
}
