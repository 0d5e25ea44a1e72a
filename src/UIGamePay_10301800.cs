/*
 * A pay panel whose close button asks GameManager_10301800 to destroy the panel object.
 */
using UnityEngine;

public class UIGamePay_10301800 : MonoBehaviour {

    public UIButton UIBtn_BlackClose;

	// Use this for initialization
	void Start () {
        EventDelegate.Set(UIBtn_BlackClose.onClick, OnBtnClosePress);
	}
    void OnBtnClosePress()
    {
        GameManager_10301800.Instance.DestroyGameObject(gameObject);
    }

}
