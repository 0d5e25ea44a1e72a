/*
 * Payment entry: holds a detail label, and its button opens ConfigInfo.WEB_SERVER_URL in the
 * system browser.
 */
using UnityEngine;

public class UIGamePayItem_10900200 : MonoBehaviour
{

    public UILabel UILbl_Detail;
    public UIButton UIBtn_Pay;

    void Start()
    {
        EventDelegate.Set(UIBtn_Pay.onClick, OnBtnPayPress);
    }

    void OnBtnPayPress()
    {
        UnityEngine.Application.OpenURL(ConfigInfo.WEB_SERVER_URL);
    }
}
