/*
 * Wires the pay button to open a fixed external web page in the system browser.
 */
using UnityEngine;

public class UIGamePayItem_10306600 : MonoBehaviour 
{
    public UILabel UILbl_Detail;
    public UIButton UIBtn_Pay;

	void Start () 
    {
        EventDelegate.Set(UIBtn_Pay.onClick, OnBtnPayPress);
	}

    private void OnBtnPayPress()
    {
        Application.OpenURL("http://www.shop.example");
    }
}
