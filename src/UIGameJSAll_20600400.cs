/*
 * Final summary screen: Awake caches the share and create-room button objects, an item template
 * found inside the grid, and the grid itself as the parent for rows. Each lookup leaves its field
 * null when its child is missing.
 */
using UnityEngine;

/// <summary>
/// 总结算界面
/// </summary>
public class UIGameJSAll_20600400 : MonoBehaviour
{
    #region Dependence
    /// <summary>
    /// 分享按钮节点
    /// </summary>
    private GameObject mObjShare;
    /// <summary>
    /// 继续开局按钮节点
    /// </summary>
    private GameObject mObjCreateRoom;
    /// <summary>
    /// 返回按钮节点
    /// </summary>
    private GameObject mObjReturn;


    /// <summary>
    /// 预设_Item
    /// </summary>
    private GameObject mPre_Item;

    /// <summary>
    /// Item集合容器
    /// </summary>
    private Transform mItemParent;
    #endregion


    void Awake()
    {

        Transform tempBtn = transform.FindChild("Content/Button_Share");
        if (tempBtn)
        {
            this.mObjShare = tempBtn.gameObject;
        }

        tempBtn = transform.FindChild("Content/Button_CreatRoom");
        if (tempBtn)
        {
            this.mObjCreateRoom = tempBtn.gameObject;
        }

        tempBtn = transform.FindChild("Content/Button_Back");
        if (tempBtn)
        {
            this.mObjShare = tempBtn.gameObject;
        }

        //游戏结算项预设
        Transform tempItem = transform.FindChild("Content/JS/GamePanel/Grid/Item");
        // The template is a child of the grid it will fill, so a row already in the scene serves
        // as the prefab.
        if (tempItem)
        {
            this.mPre_Item = tempItem.gameObject;
        }

        //游戏结算项父对象
        Transform tempParentItem = transform.FindChild("Content/JS/GamePanel/Grid");
        // The grid transform is kept so that rows built from the template can be parented under
        // it.
        if (tempParentItem)
        {
            this.mItemParent = tempParentItem;
        }

    }


    #region 显示结算信息
    public void ShowInfo()
    {


    }

    #endregion

    #region 按钮事件
    private void OnBtnSharePress(GameObject go)
    {

    }
    private void OnBtnCreateRoomPress(GameObject go)
    {

    }
    private void OnBtnReturnPress(GameObject go)
    {

    }
    #endregion

}
