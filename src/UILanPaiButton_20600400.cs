/*
 * Claim option button. ShowInfo stores the offered action, picks a background sprite for chi,
 * peng, gang, hu or pass, and, when given a tile byte, places a pooled tile above the button. A
 * click sends the stored action and its cards through GameManager. Clear returns the tile to the
 * pool.
 */
using UnityEngine;

/// <summary>
/// 拦牌按钮
/// </summary>
public class UILanPaiButton_20600400 : MonoBehaviour
{
    #region Dependence
    /// <summary>
    /// 操作类型
    /// </summary>
    private ActionTypeInfo mActionType;
    /// <summary>
    /// 牌背景图
    /// </summary>
    private UISprite mUISprite_Button;
    /// <summary>
    ///牌图片容器
    /// </summary>
    private GameObject mObjBox;
    /// <summary>
    /// 对象宽度
    /// </summary>
    public int PiexelWidth;
    /// <summary>
    /// 对象高度
    /// </summary>
    public int PiexelHeigh;
    /// <summary>
    /// 麻将对象
    /// </summary>
    private GameObject mMJObj;
    #endregion

    void Awake()
    {
        Transform tempSprite = transform.FindChild("Background");
        if (tempSprite)
        {
            this.mUISprite_Button = tempSprite.GetComponent<UISprite>();
        }

        Transform tempBox = transform.FindChild("Card_Box");
        if (tempBox)
        {
            this.mObjBox = tempBox.gameObject;
        }
    }

    #region 清理
    /// <summary>
    /// mMJObj is nulled after being returned, so a second Clear does nothing.
    /// </summary>
    public void Clear()
    {
        if (this.mMJObj != null)
        {
            GamePoolManager_20600400.Instance.DestroyObj(Game_20600400.GamePoolNames.麻将对象, mMJObj);
            mMJObj = null;
        }
    }
    #endregion

    #region 显示按钮
    /// <summary>
    /// 显示按钮
    /// </summary>
    /// <param name="actionType"></param>
    /// <param name="mjData"></param>
    public void ShowInfo(ActionTypeInfo actionType, byte mjData)
    {
        // Kept for OnClick, which sends this action's type and cards.
        this.mActionType = actionType;

        //设置按钮图片
        if (mActionType.ActionType == E_ACTION_TYPE.EACTION_CHI_LEFT || mActionType.ActionType == E_ACTION_TYPE.EACTION_CHI_MID ||
             mActionType.ActionType == E_ACTION_TYPE.EACTION_CHI_RIGHT)
        {
            // The three chi variants share one sprite, as do the three gang variants and both hu
            // variants; any other action type leaves the previous sprite in place.
            mUISprite_Button.spriteName = "UI_BT_Chi";
        }
        else if (mActionType.ActionType == E_ACTION_TYPE.EACTION_PENG)
        {
            mUISprite_Button.spriteName = "UI_BT_Peng";
        }
        else if (mActionType.ActionType == E_ACTION_TYPE.EACTION_GANG_BU ||
                 mActionType.ActionType == E_ACTION_TYPE.EACTION_GANG_DIAN ||
                 mActionType.ActionType == E_ACTION_TYPE.EACTION_GANG_AN)
        {
            mUISprite_Button.spriteName = "UI_BT_Gang";
        }
        else if (mActionType.ActionType == E_ACTION_TYPE.EACTION_HU_DIAN ||
                    mActionType.ActionType == E_ACTION_TYPE.EACTION_HU_ZIMO)
        {
            mUISprite_Button.spriteName = "UI_BT_Hu";
        }
        else if (mActionType.ActionType == E_ACTION_TYPE.EACTION_GIVEUP)
        {
            mUISprite_Button.spriteName = "UI_BT_Guo";
        }


        //创建出可以胡的麻将对象
        if (mjData > 0)
        {
            // A zero tile byte adds no tile. mMJObj remembers only the latest tile, and Clear
            // releases only that one.
            MahJong mj = new MahJong(mjData);
            GameObject tempMJ = GamePoolManager_20600400.Instance.GetPoolObject(Game_20600400.GamePoolNames.麻将对象);
            tempMJ.transform.parent = this.transform;
            tempMJ.SetActive(true);
            // The tile sits 106 units above the button's origin at 0.8 scale and is drawn at depth
            // 200 with the button's pixel size.
            tempMJ.transform.localPosition = new Vector3(0, 106, 0);
            tempMJ.transform.localScale = new Vector3(.8f, 0.8f, 0.8f);
            tempMJ.GetComponent<UIMahjong_20600400>().ShowMJ(0, false, MJTypes.手牌, mj, 200, this.PiexelWidth, this.PiexelHeigh, null, -1, false, true);
            mMJObj = tempMJ;
        }
    }
    #endregion

    #region 按钮事件
    /// <summary>
    /// NGUI sends OnClick to this object when it is clicked. It sends the action stored by
    /// ShowInfo, so ShowInfo must have run first.
    /// </summary>
    void OnClick()
    {
        Debug.Log("点击了拦牌操作");

        GameManager_20600400.Instance.SendUserActionMsg(mActionType.ActionType, mActionType.ActionCards);
    }
    #endregion
}
