/*
 * Help panel whose close and back buttons both hand this object to
 * HallManager_100003300.DestroyGameObject for removal.
 */
using UnityEngine;
using Library_100003300;

public class UIHelp_100003300 : MonoBehaviour
{
    public UIButton UIBtn_Close;
    public UIButton UIBtn_BackClose;
 


    void Start()
    {
        EventDelegate.Set(UIBtn_Close.onClick, OnBtnClosePress);
        EventDelegate.Set(UIBtn_BackClose.onClick, OnBtnClosePress);
    }

    void OnBtnClosePress()
    {
        HallManager_100003300.Instance.DestroyGameObject(this.gameObject);
    }
}
