/*
 * Settlement panel with labels for the banker's and the player's win and loss. Closing only
 * deactivates it, so the same object can be shown again.
 */
using UnityEngine;
using Game_10905800;

//游戏结算界面脚本
public class UIJS_10903800 : MonoBehaviour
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
    public void OnBtnClosePress()
    {
        gameObject.SetActive(false);
    }
}
