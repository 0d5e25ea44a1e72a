/*
 * Fills the hall's user summary panel and handles its back button, which steps back one level
 * through the hall's panels. With the desk panel open, back returns to the room list and asks the
 * server to log the user out of the current room. Otherwise it returns to the game list and asks
 * whether to go back to login.
 */
using UnityEngine;


public class Hall_GroupPanel_114 : Hall_GroupPanel_111
{
    protected override void InitUI()
    {
        base.InitUI();
        // Both red dots share one offset. They are set after base.InitUI, so these values replace
        // whatever the base set.
        mFriendRedPointPos = new Vector3(20f, 24f, 0f);
        mMailRedPointPos = new Vector3(20f, 24f, 0f);
    }
    public override void SetPanelData(SUserDetailInfo user)
    {
        // A null user leaves every label as it was.
        if (user == null)
        {
            return;
        }

        mLabel_NickName.text = GlobleConst.GetUserNickNameUnique(user.szNickName);       
        // The ID label is checked for presence, while the other widgets are used without a check.
        if(mLabel_ID)
            mLabel_ID.text = user.uiUserID.ToString();
        mLabel_Money.text = user.iMoney.ToString();
        UISprite mSprite = mSprite_HeadPortait.gameObject.GetComponent<UISprite>();
        // The head sprite name is built from the image number padded to three digits: image 7
        // gives "touxiang_007_R".
        mSprite.spriteName = "touxiang_" + user.iImageNO.ToString("D3") + "_R";
    }

    public override void OnBtnBack()
    {
        SoundManager.Instance.PlaySound("ButtonClick");
        // Whether the desk panel is showing decides the direction: from the desk, back goes to the
        // room; from anywhere else, back goes toward login.
        bool isShowDesk = TSingleton<UIManager>.Instance.IsShowPanel(UIPanelDefine.PanelID.Hall_Desk);
        Debuger.LogTip("isShowDesk=" + isShowDesk);
        if (isShowDesk)
        {
            TSingleton<UIManager>.Instance.HidePanel(UIPanelDefine.PanelID.Hall_Desk);
            TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.Hall_Room);
            TSingleton<UIManager>.Instance.HidePanel(UIPanelDefine.PanelID.Hall_Game);
            // The desk panel is fetched only to confirm it exists. When it does, the server is
            // told the user left the room, with the game and room IDs narrowed to short.
            UIDesk_Base mUIDesk = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Hall_Desk, true) as UIDesk_Base;
            if (null != mUIDesk)
            {
                NetController.Instance.ReqLogoutRoom(TSingleton<User>.Instance.UserInfo.uiUserID, (short)GameManager.Instance.mEnterGameInfo.m_usGameID
                                           , (short)GameManager.Instance.mEnterGameInfo.m_usRoomID);
            }
        }
        else
        {
            Debuger.LogTip("LoginBack to Login");
            // The desk and room are hidden and the game list is shown before asking, so cancelling
            // the dialog leaves the user on the game list.
            TSingleton<UIManager>.Instance.HidePanel(UIPanelDefine.PanelID.Hall_Desk);
            TSingleton<UIManager>.Instance.HidePanel(UIPanelDefine.PanelID.Hall_Room);
            TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.Hall_Game);
            UIGame_114 game = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Hall_Game, false) as UIGame_114;
            if (game != null)
            {
                // The focus marker is cleared only when the game panel is the UIGame_114 variant.
                game.HideFocusTag();
            }
            TSingleton<UIManager>.Instance.ShowNotifyMessage_Complex(new ShowBoxData() { title= TextManager.GetTextByKey("Prompt"),
              message=TextManager.GetTextByKey("Sure_Back_Login"), buttonYesName=TextManager.GetTextByKey("ReLogin"),
            buttonNoName=TextManager.GetTextByKey("Cancel"),isShowNo = true,
                actionYes = delegate ()
                {
                    // Confirming hides every panel, shows Login and switches to the login scene;
                    // Cancel has no action.
                    TSingleton<UIManager>.Instance.HidePanelAll();
                    TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.Login);
                    GameManager.Instance.BackToLoginScene();
                } });
        }
    }
}
