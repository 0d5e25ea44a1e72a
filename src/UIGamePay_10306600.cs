/*
 * Wires the close button so that GameManager_10306600.DestroyGameObject disposes of this panel.
 */
using UnityEngine;

public class UIGamePay_10306600 : MonoBehaviour 
{
    public UIButton UIBtn_BlackClose;

	void Start () 
    {
        EventDelegate.Set(UIBtn_BlackClose.onClick, OnBtnClosePress);
	}

    private void OnBtnClosePress()
    {
        GameManager_10306600.Instance.DestroyGameObject(this.gameObject);
    }
}
