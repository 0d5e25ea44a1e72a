/*
 * The backdrop close button removes this pay panel through the game manager's DestroyGameObject.
 */
using UnityEngine;
using Game_10900500;

public class UIGamePay_10900500 : MonoBehaviour
{
    public UIButton UIBtn_BlackClose;

    void Start()
    {
        EventDelegate.Set(UIBtn_BlackClose.onClick, OnBtnClosePress);
    }

    void OnBtnClosePress()
    {
        GameManager_10900500.Instance.DestroyGameObject(this.gameObject);
    }
}
