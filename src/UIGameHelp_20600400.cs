/*
 * Help panel: Awake finds the close button under its content node, Start attaches a click handler
 * to it, and pressing it hides the panel.
 */
using UnityEngine;

/// <summary>
/// 游戏帮助界面
/// </summary>
public class UIGameHelp_20600400 : MonoBehaviour
{
    #region Dependence
    /// <summary>
    /// 关闭按钮节点
    /// </summary>
    private GameObject mObjCloseButton;
    #endregion

    void Awake()
    {
        Transform tempCloseButton = transform.FindChild("Content/Button_Close");
        if (tempCloseButton)
        {
            mObjCloseButton = tempCloseButton.gameObject;
        }


    }

    // Use this for initialization
    void Start()
    {
        // Wired in Start, after Awake has looked up the button; the handler only deactivates the
        // panel, so it keeps its state and can be shown again.
        UIEventListener.Get(mObjCloseButton).onClick = OnBtnClosePress;
    }

    #region 按钮事件
    private void OnBtnClosePress(GameObject go)
    {
        gameObject.SetActive(false);
    }
    #endregion


}
