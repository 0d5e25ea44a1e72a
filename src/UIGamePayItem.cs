/*
 * Pay entry whose button, wired at Start, opens a fixed external web page through
 * Application.OpenURL.
 */
using UnityEngine;

public class UIGamePayItem : MonoBehaviour {

    public UILabel UILbl_Detail;


    public UIButton UIBtn_Pay;
    // Use this for initialization
    void Start()
    {
        EventDelegate.Set(UIBtn_Pay.onClick, OnBtnPayPress);
    }

    void OnBtnPayPress()
    {
        Application.OpenURL("http://www.gamepay.example");
    }

}
