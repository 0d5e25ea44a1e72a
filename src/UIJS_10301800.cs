/*
 * A result panel holding win and loss labels; its close button, also callable from outside, only
 * deactivates the panel so it can be reused.
 */
using UnityEngine;

public class UIJS_10301800 : MonoBehaviour {

    public UIButton UIBtn_Close;

    public UILabel UILbl_ZhuangWin;
    public UILabel UILbl_ZhuangLost;
    public UILabel UILbl_MyWin;
    public UILabel UILbl_MyLost;
	// Use this for initialization
	void Start () {
        EventDelegate.Set(UIBtn_Close.onClick, OnBtnClosePress);
	}
    public void OnBtnClosePress()
    {
        gameObject.SetActive(false);
    }
}
