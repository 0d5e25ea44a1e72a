/*
 * Bag panel whose only action is to close itself through HallManager_100003300.DestroyGameObject.
 */
using UnityEngine;

/// <summary>
/// 背包界面
/// </summary>
public class UIBag_100003300 : MonoBehaviour
{
    public UIButton UIBtn_Return;//返回按钮

    void Start()
    {
        EventDelegate.Set(UIBtn_Return.onClick, this.OnBtnReturnPress);
    }


    void OnBtnReturnPress()
    {
        HallManager_100003300.Instance.DestroyGameObject(gameObject);
    }
}
