/*
 * A help panel whose close button only deactivates it, so it can be shown again.
 */
using UnityEngine;

public class UIHelp_10301800 : MonoBehaviour {

    public UIButton UIBtn_Close;
	// Use this for initialization
	void Start () {
        EventDelegate.Set(UIBtn_Close.onClick, OnBtnClosePress);
	}

    void OnBtnClosePress()
    {
        gameObject.SetActive(false);
    }
}
