/*
 * Room list panel that takes the place of the hall while it is open. ShowPanel names the current
 * game, puts its content one depth above the panel, lists the rooms, and hides the hall and game
 * panels. Returning to the hall hides this panel, shows both panels again, sends a request for the
 * user's money and restores the hall's play info. The hall panel is also removed from and re-added
 * to the UI manager's shown-panel table, in step with its active state.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class UIRoom_106 : UIRoom_104
{
    public override void OnBtnReturnHall()
    {
        HidePanel();
        ShowPanels();
        Hall_GroupPanel mHallPanel = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Hall_New) as Hall_GroupPanel;

        if (mHallPanel)
        {
            mHallPanel.HidePlay_Info(true);
         }
    }

    public override void ShowPanel(Action action = null)
    {
        // The room title stays unchanged when no game item matches the current game ID.
        GameItemInfo itemInfo = GameManager.Instance.GameItemInfoList.Find(item =>
        {
            return item.GameID == GameManager.Instance.CurrentGameID;
        });

        if (itemInfo != null)
        {
            if (LblName != null)
            LblName.text = itemInfo.GameName;
        }

        // For example, a panel depth of 10 puts the shown content at 11.
        if (PnlShow)
        { PnlShow.depth = Depth + 1; }

        ShowRoomList();
        HidePanels();

        SetVisible(true);
        if (action != null) { action(); }
    }

    public override void HidePanel(Action action = null)
    {
        SetVisible(false);
        if (action != null) { action(); }
        // The page position resets after hiding, so the next opening starts at the first page.
        ResetToPageStart();
    }
    void HidePanels()
    {
        UIGame_106 mUIGame_106 = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Hall_Game) as UIGame_106;
        if (mUIGame_106)
        {
            mUIGame_106.gameObject.SetActive(false);
        }

        Hall_GroupPanel HallPanel = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Hall_New) as Hall_GroupPanel;

        if (HallPanel)
        {
            HallPanel.gameObject.SetActive(false);

            if (TSingleton<UIManager>.Instance.mShowUIPanel.ContainsKey(UIPanelDefine.PanelID.Hall_New))
            {
                TSingleton<UIManager>.Instance.mShowUIPanel.Remove(UIPanelDefine.PanelID.Hall_New);
            }
        }
    }

    void ShowPanels()
    {
        Hall_GroupPanel HallPanel = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Hall_New) as Hall_GroupPanel;

        if (HallPanel)
        {
            HallPanel.gameObject.SetActive(true);

            // Checked first so the hall is added to the table only once.
            if (!TSingleton<UIManager>.Instance.mShowUIPanel.ContainsKey(UIPanelDefine.PanelID.Hall_New))
            {
                TSingleton<UIManager>.Instance.mShowUIPanel.Add(UIPanelDefine.PanelID.Hall_New, HallPanel);
            }

            // The money request is sent only when a user with user info exists.
            if (TSingleton<User>.Instance != null && TSingleton<User>.Instance.UserInfo != null)
            {
                NetController.Instance.ReqGetUserMoney(TSingleton<User>.Instance.UserInfo.uiUserID);
            }
        }

        UIGame_106 mUIGame_106 = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Hall_Game) as UIGame_106;
        if (mUIGame_106)
        {
            mUIGame_106.gameObject.SetActive(true);
        }
    }
}
