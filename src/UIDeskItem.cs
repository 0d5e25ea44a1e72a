/*
 * Shows one desk in the desk panel: its number label, table texture, a texture marking the local
 * user's desk, and an array of seat widgets for who sits where. The panel calls Init and then
 * ShowInfo on each item, and later routes sit and leave events through Action_UserSit and
 * Action_UserLeave. Those map a station to an index in UIDeskSeatArrays and log and skip stations
 * out of range. The panel is fetched from UIManager each time it is needed.
 */
using System;
using UnityEngine;

/// <summary>
/// 桌子项
/// </summary>
public class UIDeskItem : BaseUIGrid
{
    /// <summary>
    /// 桌子标签
    /// </summary>
    public UILabel UILbl_DeskNum;

    /// <summary>
    /// 桌子背景
    /// </summary> 
    public UITexture UITexture_Desk;

    /// <summary>
    /// 桌子背景
    /// </summary>
    public UITexture UITexture_Me;

    /// <summary>
    /// 桌子游戏中
    /// </summary>
    public UITexture UITexture_OverLight;

    /// <summary>
    /// 桌子对象
    /// </summary>
    private GameObject mObj_Talbe;

    /// <summary>
    /// 桌子座位
    /// </summary>
    public UIDeskSeat[] UIDeskSeatArrays;

    /// <summary>
    /// 桌子索引。UI控件上的索引
    /// </summary>
    [NonSerialized]
    public int DeskIndex;

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        // Each seat gets its station and owner, and its player sprite and optional label are
        // hidden, so an item taken from the pool starts with empty seats.
        for (byte i = 0; i < UIDeskSeatArrays.Length; i++)
        {
            UIDeskSeatArrays[i].DeskStation = i;
            UIDeskSeatArrays[i].DeskItem = this;
            UIDeskSeatArrays[i].UISprite_Player.gameObject.SetActive(false);
            if (UIDeskSeatArrays[i].UILbl_DeskNum != null)
            {
                UIDeskSeatArrays[i].UILbl_DeskNum.gameObject.SetActive(false);
            }
            UIDeskSeatArrays[i].ShowInfo();
        }
    }

    /// <summary>
    /// 重写
    /// </summary>
    /// <param name="isPress"></param>
    protected override void OnPress(bool isPress)
    {

    }

    /// <summary>
    /// The empty override means hovering runs none of the base handler's code.
    /// </summary>
    protected override void OnHover(bool isHover)
    {

    }

    /// <summary>
    /// 初始化房间信息
    /// </summary>
    /// <param name="desk"></param>
    public virtual void ShowInfo(DeskInfo desk)
    {
        // Without a desk texture widget, the label and table texture are left as they are.
        if (UITexture_Desk == null)
        {
            return;
        }
        if (UILbl_DeskNum != null)
        {
            ShowFont(true);
            // The label shows DeskIndex + 1, so desk key 0 reads as 1 followed by the localized
            // desk text.
            UILbl_DeskNum.text = (DeskIndex + 1) + TextManager.GetTextByKey("Desk_Number");
        }

        // The table texture comes from the panel's Texture_Table_GameID; if that is null,
        // SetDeskInfo keeps the current texture.
        UIDesk_Base uiDesk = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Hall_Desk, true) as UIDesk_Base;
        if (uiDesk != null)
        {
            SetDeskInfo(uiDesk.Texture_Table_GameID);
        }
    }

    /// <summary>
    /// 显示名字
    /// </summary>
    /// <param name="isShow"></param>
    public void ShowFont(bool isShow)
    {
        if (UILbl_DeskNum != null)
        {
            UILbl_DeskNum.gameObject.SetActive(isShow);
        }
    }

    /// <summary>
    /// 玩家坐下
    /// </summary>
    /// <param name="userInfo"></param>
    public void Action_UserSit(SUserBaseInfo userInfo)
    {
        UIDesk_Base uiDesk = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Hall_Desk, true) as UIDesk_Base;
        int deskStation = 0;
        // Virtual mode keeps only the seat within the virtual desk: station 9 with 4 seats per
        // desk gives seat 1. The panel from GetUIPanel must not be null here.
        if (uiDesk.IsBJLVirtualDeskType)
        {
            deskStation = userInfo.iDeskStation % GameManager.Instance.BJLVirtualDeskCfg.iDeskPeopleCount;//虚拟桌位置
        }
        else
        {
            deskStation = userInfo.iDeskStation;
            
        }
        
        // The local user's texture is set before the station check, so it is set even when the
        // seat is out of range.
        if (userInfo.uiUserID == GameManager.Instance.myUserInfo.uiUserID)
        {
            if (UITexture_Me != null)
            {
                UITexture_Me.mainTexture = uiDesk.Texture_Table_GameID_Me;
            
                UITexture_Me.MakePixelPerfect();
            }
        }

        if (deskStation >= UIDeskSeatArrays.Length || deskStation < 0)
        {
            Debug.LogError("坐下错误！ iDeskStation:" + deskStation);
            return;
        }
        UIDeskSeatArrays[deskStation].Action_UserSit(userInfo);
    }

    /// <summary>
    /// 玩家离开
    /// </summary>
    /// <param name="userID">用戶id</param>
    /// <param name="deskStation">桌位号</param>
    public void Action_UserLeave(int userID, int deskStation)
    {
        // The local user's texture is cleared on leave; deskStation must already be the seat
        // within this desk.
        if (userID == GameManager.Instance.myUserInfo.uiUserID)
        {
            if (UITexture_Me != null)
            {
                UITexture_Me.mainTexture = null;
            }
        }
        if (deskStation >= UIDeskSeatArrays.Length || deskStation < 0)
        {
            Debug.LogError("离开错误！ deskStation:" + deskStation);
            return;
        }
        UIDeskSeatArrays[deskStation].Action_UserLeave();
    }

    /// <summary>
    /// 设置桌子信息
    /// </summary>
    /// <param name="desk"></param>
    public void SetDeskInfo(Texture desk)
    {
        // A null texture leaves the current one in place, and MakePixelPerfect sizes the widget to
        // the new texture.
        if (UITexture_Desk == null || desk == null)
        {
            return;
        }
        UITexture_Desk.mainTexture = desk;
        UITexture_Desk.MakePixelPerfect();
    }
}
