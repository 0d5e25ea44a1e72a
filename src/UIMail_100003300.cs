/*
 * Mail panel whose return button asks HallManager_100003300 to destroy this object.
 */
using UnityEngine;

public class UIMail_100003300 : MonoBehaviour {
    public UIButton UIBtn_Return;

    void Start()
    {
        EventDelegate.Set(UIBtn_Return.onClick, OnBtnReturnPress);
    }

    void OnBtnReturnPress()
    {
        HallManager_100003300.Instance.DestroyGameObject(this.gameObject);
    }
}
