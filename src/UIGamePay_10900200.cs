/*
 * Payment dialog: its close button destroys the dialog object through the game manager.
 */
using UnityEngine;

public class UIGamePay_10900200 : MonoBehaviour
{

    public UIButton UIBtn_BlackClose;

    void Start()
    {
        EventDelegate.Set(UIBtn_BlackClose.onClick, OnBtnClosePress);
    }

    void OnBtnClosePress()
    {
        GameManager_10900200.Instance.DestroyGameObject(this.gameObject);
    }

}
