/*
 * A pay list entry whose button opens a fixed shop web page in the system browser.
 */
using UnityEngine;

public class UIGamePayItem_10301800 : MonoBehaviour {
    public UILabel UILbl_Detail;
    public UIButton UIBtn_Pay;
	// Use this for initialization
	void Start () {
        EventDelegate.Set(UIBtn_Pay.onClick, OnBtnPayPress);
	}
    
    void OnBtnPayPress()
    {
        Application.OpenURL("http://www.shop.example");
    }
}
