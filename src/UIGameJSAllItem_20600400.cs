/*
 * Row of the final summary screen for one player. Awake looks up a fixed set of named child labels
 * (player name and ID, per-kind result counters, total score, room, rule text and time) and caches
 * the UILabel of each in its own field. Each lookup is skipped when its child is absent, so any
 * label whose child is missing stays null.
 */
using UnityEngine;

/// <summary>
/// 总结算界面-单个子项
/// </summary>
public class UIGameJSAllItem_20600400 : MonoBehaviour
{
    #region Dependence
    /// <summary>
    /// Nick名字
    /// </summary>
    private UILabel mUILbl_NickName;
    /// <summary>
    /// id
    /// </summary>
    private UILabel mUILbl_UserID;
    /// <summary>
    /// 自摸次数
    /// </summary>
    private UILabel mUILbl_ZiMoCount;
    /// <summary>
    /// 接炮次数
    /// </summary>
    private UILabel mUILbl_JiePaoCount;
    /// <summary>
    /// 点炮次数
    /// </summary>
    private UILabel mUILbl_DianPaoCount;
    /// <summary>
    /// 暗杠次数
    /// </summary>
    private UILabel mUILbl_AnGangCount;
    /// <summary>
    /// 明杠次数
    /// </summary>
    private UILabel mUILbl_MingGangCount;
    /// <summary>
    /// 总分
    /// </summary>
    private UILabel mUILbl_TotalScore;
    /// <summary>
    /// 房间号
    /// </summary>
    private UILabel mUILbl_RoomNum;
    /// <summary>
    /// 游戏规则
    /// </summary>
    private UILabel mUILbl_GameRule;
    /// <summary>
    /// 游戏时间
    /// </summary>
    private UILabel mUILbl_Time;
    /// <summary>
    /// 大赢家标识
    /// </summary>
    private GameObject mObjBigWinSign;
    /// <summary>
    /// 房主标识
    /// </summary>
    private GameObject mObjHouseSign;
    #endregion


    /// <summary>
    /// Every path is relative to this row's own transform, so the row prefab must keep these child
    /// names directly under its root; a renamed child leaves its field null without any error.
    /// </summary>
    void Awake()
    {
        // A missing child converts to false, so GetComponent is only called on a found child; a
        // child without a UILabel still leaves the field null.
        Transform tempLbl = transform.FindChild("Label_Name");
        if (tempLbl)
        {
            this.mUILbl_NickName = tempLbl.GetComponent<UILabel>();
        }

        tempLbl = transform.FindChild("Label_ID");
        if (tempLbl)
        {
            this.mUILbl_UserID = tempLbl.GetComponent<UILabel>();
        }

        tempLbl = transform.FindChild("Label_ZM");
        if (tempLbl)
        {
            this.mUILbl_ZiMoCount = tempLbl.GetComponent<UILabel>();
        }

        tempLbl = transform.FindChild("Label_JP");
        if (tempLbl)
        {
            this.mUILbl_JiePaoCount = tempLbl.GetComponent<UILabel>();
        }

        tempLbl = transform.FindChild("Label_DP");
        if (tempLbl)
        {
            this.mUILbl_DianPaoCount = tempLbl.GetComponent<UILabel>();
        }

        tempLbl = transform.FindChild("Label_AG");
        if (tempLbl)
        {
            this.mUILbl_AnGangCount = tempLbl.GetComponent<UILabel>();
        }

        tempLbl = transform.FindChild("Label_MG");
        if (tempLbl)
        {
            this.mUILbl_MingGangCount = tempLbl.GetComponent<UILabel>();
        }
        tempLbl = transform.FindChild("Label_Score");
        if (tempLbl)
        {
            this.mUILbl_TotalScore = tempLbl.GetComponent<UILabel>();
        }


        // The room, rule and time labels are looked up on each row, in the same way as the
        // per-player counters.
        tempLbl = transform.FindChild("Label_Room");
        if (tempLbl)
        {
            this.mUILbl_RoomNum = tempLbl.GetComponent<UILabel>();
        }

        tempLbl = transform.FindChild("Label_Tips");
        if (tempLbl)
        {
            this.mUILbl_GameRule = tempLbl.GetComponent<UILabel>();
        }

        tempLbl = transform.FindChild("Label_Time");
        if (tempLbl)
        {
            this.mUILbl_Time = tempLbl.GetComponent<UILabel>();
        }

    }

    #region 显示子对象信息
    public void ShowInfo()
    {

    }
    #endregion


}
