/*
 * Customizes the hall group panel. After base setup it finds the quick-game button, binds its
 * click to the desk panel's OnQuickGame handler and starts with the button hidden. Later calls
 * fill in the player's name, ID, money and head sprite, and show or hide the button.
 */
using UnityEngine;

/// <summary>
/// 大厅组面板
/// </summary>
public class Hall_GroupPanel_110 : Hall_GroupPanel
{
    private UIButton mButton_QuickGame;

    protected override void InitUI()
    {
        base.InitUI();
        mButton_QuickGame = mTran.FindChild("Content/Info_Team/Content/Button_Quick").GetComponent<UIButton>();

        UIDesk_Base deskPanel = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Hall_Desk, true) as UIDesk_Base;
        // EventDelegate.Set replaces any earlier click handlers on the button.
        EventDelegate.Set(mButton_QuickGame.onClick, deskPanel.OnQuickGame);
        QuickGameSwitchShow(false);
    }

    /// <summary>
    /// 显示玩家信息
    /// </summary>
    public override void SetPanelData(SUserDetailInfo user)
    {
        if (user == null)
        {
            return;
        }
        mLabel_NickName.text = GlobleConst.GetUserNickNameUnique(user.szNickName);
        if (mLabel_ID)
        {
            mLabel_ID.text = user.uiUserID.ToString();
        }
        mLabel_Money.text = user.iMoney.ToString();
        UISprite headPortrait = mSprite_HeadPortait.gameObject.GetComponent<UISprite>();
        // The image number is zero-padded to three digits, so iImageNO 7 gives "touxiang_007_R".
        headPortrait.spriteName = "touxiang_" + user.iImageNO.ToString("D3") + "_R";
    }

    /// <summary>
    /// This override is a no-op, so requests to show or hide player info have no effect on this
    /// panel.
    /// </summary>
    public override void  HidePlay_Info(bool IsShow)
    {
        return;
    }

    public override void QuickGameSwitchShow(bool isShow)
    {
        mButton_QuickGame.gameObject.SetActive(isShow);
    }
}
