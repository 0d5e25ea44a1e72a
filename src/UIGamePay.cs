/*
 * Popup whose close button, wired at Start, destroys the popup's own game object through the game
 * manager.
 */
using UnityEngine;

public class UIGamePay : MonoBehaviour {

    public UIButton UIBtn_BlackClose;

    // Use this for initialization
    void Start()
    {
        EventDelegate.Set(UIBtn_BlackClose.onClick, OnBtnClosePress);
    }

    void OnBtnClosePress()
    {
        GameManager_11301800.Instance.DestroyGameObject(gameObject);
    }


}
