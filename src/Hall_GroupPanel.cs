/*
 * Builds the hall's top and bottom button bars from the layout list in UIConfigMgr, fills the
 * player info strip, and sends button clicks to other panels. InitUI first finds the info strip
 * and the two button grids. It then registers a click handler for each button name in ListFunc and
 * calls UIFuncitionSwitch, which clones a button template for each visible layout entry and looks
 * up that entry's handler by functionName. ShowPanel reloads the info strip from
 * User.Instance.UserInfo each time the panel is shown. FriendRedPoint and MailRedPoint find their
 * button by its object name in either grid and attach a count badge to it on first use.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


public class Hall_GroupPanel : BaseUIPanel
{
    #region UI

    /// <summary>
    /// Maps a layout functionName to its click handler. It is filled in InitUI and read in
    /// UIFuncitionSwitch; Dictionary.Add throws on a duplicate key, so each name can be registered
    /// only once.
    /// </summary>
    protected Dictionary<string, BtnFun> ListFunc = new Dictionary<string, BtnFun>();
    
    /// <summary>
    /// 玩家信息条
    /// </summary>
    protected UILabel                   mLabel_NickName;
    protected UILabel                   mLabel_ID;
    protected UILabel                   mLabel_Money;
    protected UISprite                  mSprite_HeadPortait;
    protected Transform                 mPlayerInfoGroup;
    protected Transform                 mTopButtonGrid;
    protected Transform mDownButtonGrid;
    /// <summary>
    /// Local offsets of the badges that FriendRedPoint and MailRedPoint create, measured from the
    /// button they are attached to.
    /// </summary>
    protected Vector3 mFriendRedPointPos = new Vector3(19, 23, 0);
    protected Vector3 mMailRedPointPos = new Vector3(19, 23, 0);
    #endregion

    /// <summary>
    /// ui坐标及间隔
    /// </summary>
    protected float mTopStartX = 522;
    /// <summary>
    /// Top buttons run right to left from (mTopStartX, mTopStartY) and bottom buttons run left to
    /// right from (mDownStartX, mDownStartY), one StepX apart. For example, the third top button
    /// sits at x = 522 - 2 * 90 = 342.
    /// </summary>
    protected float mTopStartY = 273;
    protected float mDownStartX = 231f;
    protected float mDownStartY = -263f;
    protected float mTopButtonStepX = 90;
    protected float mDownButtonStepX = 90;
    protected override void InitUI()
    {
        base.InitUI();
        
        mPlayerInfoGroup = mTran.FindChild("Content/Info_Team");
        
        // The head portrait is not a config-driven button; it gets its own listener below, which
        // opens the player info panel.
        GameObject go = mPlayerInfoGroup.FindChild("Content/HeadPortait").gameObject;
        
        mSprite_HeadPortait = mPlayerInfoGroup.FindChild("Content/HeadPortait/Sprite_HeadPortait").GetComponent<UISprite>();
        mLabel_NickName = mPlayerInfoGroup.FindChild("Content/PlayerName/Label_Value").GetComponent<UILabel>();
        mLabel_ID = mPlayerInfoGroup.FindChild("Content/PlayerID/Label_Value").GetComponent<UILabel>();
        mLabel_Money = mPlayerInfoGroup.FindChild("Content/PlayerMoney/Label_Value").GetComponent<UILabel>();

        mTopButtonGrid = mTran.FindChild("Content/TopTeam/Content/Top/Grid");
        mDownButtonGrid = mTran.FindChild("Content/TopTeam/Content/Down/Grid");

        // Because Button_UserInfo is wired here, UIFuncitionSwitch skips the "Button_UserInfo"
        // layout entry.
        UIEventListener.Get(go).onClick = Button_UserInfo;
        ListFunc.Add("Button_Set", OnBtnGameSet);
        ListFunc.Add("Button_CZ", OnBtnPay);
        ListFunc.Add("Button_Bank", OnBtnBank);
        ListFunc.Add("Button_Mail", OnBtnMail);
        ListFunc.Add("Button_Back", OnBtnBack);
        ListFunc.Add("Button_Rank", OnBtnRank);
        ListFunc.Add("Button_Friend", OnBtnFriend);
        ListFunc.Add("Button_Share", OnBtnShare);
        // Must run after the ListFunc entries above, because it looks up each created button's
        // handler by name.
        UIFuncitionSwitch();
    }

    public override void ShowPanel(Action action = null)
    {
        GameManager.Instance.GameShowFriendMessagePrompt();

        // Runs before base.ShowPanel, so the info strip already shows the current user's data when
        // the panel appears.
        SetPanelData(User.Instance.UserInfo);

        base.ShowPanel(action);
    }

    public override void HidePanel(Action action = null)
    {
        base.HidePanel(action);
    }

    void Update()
    {
    }
    public virtual void SetPanelData(SUserDetailInfo user)
    {
        // A null user leaves all labels as they were.
        if (user == null)
        {
            return;
        }

        //角色
        mLabel_NickName.text = GlobleConst.GetUserNickNameUnique(user.szNickName);
        // The ID label is optional and is checked through Unity's object-to-bool test; the other
        // widgets are used without a check.
        if (mLabel_ID)
        {
            mLabel_ID.text = user.uiUserID.ToString();
        }
        mLabel_Money.text = user.iMoney.ToString();
        GlobleConst.SetUserHeadPortaitUnique(mSprite_HeadPortait.gameObject, user.iImageNO);
    }

    #region 游戏UI配置功能
    public override void UIFuncitionSwitch()
    {
        int countDown = 0, countTop = 0;
        // The info strip's visibility follows the config even when the layout list is empty and no
        // buttons are built.
        mPlayerInfoGroup.gameObject.SetActive(TSingleton<UIConfigMgr>.Instance.IsShowPlayerInfo);

        // Nothing is built when there is no GameManager instance or the layout list is empty.
        if (GameManager.Instance != null && TSingleton<UIConfigMgr>.Instance.mHallUIList.Count > 0)
        {
            // One template is created under mTran, cloned once for each entry, and destroyed after
            // the loop.
            GameObject earlGo = TSingleton<UIManager>.Instance.CreateUI(UIPanelDefine.GetGridPrefabPath(UIPanelDefine.GridID.ButtonGrid), false, mTran);
            Vector3 pos = new Vector3(231, 273, 0);
            for (int i = 0; i < TSingleton<UIConfigMgr>.Instance.mHallUIList.Count; i++)
            {
                HallUILayout layout = TSingleton<UIConfigMgr>.Instance.mHallUIList[i];
                // Hidden entries and the user-info entry never produce a button.
                if (!layout.isShow || layout.functionName.Equals("Button_UserInfo"))
                {
                    continue;
                }
                // The turntable and LuckyBoom entries only set flags and create no button. Hidden
                // entries were already skipped above, so these flags are only ever set to true
                // here.
                if (layout.functionName.Equals("Button_ZhuangPan"))
                {
                    ConfigInfo.IsShowTurnTable = layout.isShow;
                }
                else if (layout.functionName.Equals("LuckyBoom"))
                {
                    TSingleton<UIConfigMgr>.Instance.IsShowLuckyBoom = layout.isShow;
                }
                else
                {
                    GameObject go = Instantiate(earlGo, Vector3.zero, Quaternion.identity) as GameObject;
                    go.transform.parent = layout.isTop ? mTopButtonGrid : mDownButtonGrid;
                    if (layout.isTop)
                    {
                        // Top and bottom buttons are counted separately. Three top entries land at
                        // x 522, 432 and 342 with y 273; three bottom entries land at x 231, 321
                        // and 411 with y -263.
                        pos = new Vector3(mTopStartX - countTop * mTopButtonStepX, mTopStartY, 0);
                        countTop++;
                    }
                    else
                    {
                        pos = new Vector3(mDownStartX + countDown * mDownButtonStepX, mDownStartY, 0);
                        countDown++;
                    }
                    go.transform.localPosition = pos;
                    go.transform.localScale = Vector3.one;
                    // FriendRedPoint and MailRedPoint find buttons by this name, so their badges
                    // appear only when uiName is "Button_Friend" or "Button_Mail".
                    go.name = layout.uiName;
                    ItemButton item = go.GetComponent<ItemButton>();
                    BtnFun btnfun = null;
                    // A functionName with no registered handler leaves btnfun null; this is
                    // logged, and the null is still passed to SetFun.
                    ListFunc.TryGetValue(layout.functionName, out btnfun);
                    if (btnfun == null)
                    {
                        Debug.Log("mfun函数为空");
                    }
                    item.SetFun(btnfun);
                    UIButtonGrid uiGrid = go.GetComponent<UIButtonGrid>();
                    uiGrid.SetGridData(layout);
                }
            }
            Destroy(earlGo);
        }
    }

    #endregion

    #region 回调函数
    protected void Button_UserInfo(GameObject go)
    {
        SoundManager.Instance.PlaySound("ButtonClick");

        // ShowPanel passes the PlayerInfo panel to this delegate, which fills it with the current
        // user's data and the flag true.
        Action<BaseUIPanel> showAction = delegate(BaseUIPanel uiPanel)
                                         {
                                             UIPlayerInfoTeam playerInfoPanel = uiPanel.GetComponent<UIPlayerInfoTeam>();
                                             playerInfoPanel.SetPanelData(User.Instance.UserInfo, true);
                                         };
        TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.PlayerInfo, showAction);
    }
    /// <summary>
    /// 游戏设置
    /// </summary>
    protected void OnBtnGameSet()
    {
        SoundManager.Instance.PlaySound("ButtonClick");

        TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.Setting, null);
    }
    private void OnBtnChangeAccount()
    {
    }
    protected void OnBtnPay()
    {
        SoundManager.Instance.PlaySound("ButtonClick");

        TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.ReCharge, null);
    }
    protected void OnBtnBank()
    {
        SoundManager.Instance.PlaySound("ButtonClick");

        // The delegate ignores the psd argument.
        Action<string> enterBankAction = delegate(string psd)
                                         {
                                             //进入银行界面
                                             TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.Bank, null);
                                         };
        Action backHall = delegate()
                          {
                              TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.Hall_New);
                          };
        // When IsBankSetPassword returns true, the bank opens at once with an empty string.
        // Otherwise nothing more happens here, and the two actions have already been passed to
        // IsBankSetPassword.
        if (TSingleton<UIManager>.Instance.IsBankSetPassword(enterBankAction, backHall))
        {
            enterBankAction(string.Empty);
        }
    }
    protected void OnBtnMail()
    {
        Debug.Log("点击邮件");
        SoundManager.Instance.PlaySound("ButtonClick");
        TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.Mail, null);
    }
    /// <summary>
    /// 返回登录界面
    /// </summary>
    public virtual void OnBtnBack()
    {
        Debug.Log("点击返回");
        SoundManager.Instance.PlaySound("ButtonClick");
        
        // 在桌子界面
        if (TSingleton<UIManager>.Instance.IsShowPanel(UIPanelDefine.PanelID.Hall_Desk))
        {
            //退出桌子
            UIDesk_Base desk = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Hall_Desk, true) as UIDesk_Base;
            if (null != desk)
            {
                // The game and room IDs from mEnterGameInfo are cast to short for the logout
                // request.
                NetController.Instance.ReqLogoutRoom(User.Instance.UserInfo.uiUserID,
                                                     (short) GameManager.Instance.mEnterGameInfo.m_usGameID,
                                                     (short) GameManager.Instance.mEnterGameInfo.m_usRoomID);
            }
        }
        // 在房间界面
        else if (TSingleton<UIManager>.Instance.IsShowPanel(UIPanelDefine.PanelID.Hall_Room))
        {
            UIRoom_Base room = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Hall_Room, true) as UIRoom_Base;
            if (null != room)
            {
                room.OnBtnReturnHall();
            }
        }
        else
        {
            LoginBack();
        }
    }
    protected void OnBtnRank()
    {
        SoundManager.Instance.PlaySound("ButtonClick");
        
        TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.Rank);
    }
    protected void OnBtnFriend()
    {
        SoundManager.Instance.PlaySound("ButtonClick");

        TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.Friend, null);
    }
    protected void OnBtnShare()
    {
        SoundManager.Instance.PlaySound("ButtonClick");
        
        TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.Share);
    }
    #endregion

    /// <summary>
    /// 添加好友按钮的红点
    /// </summary>
    public void FriendRedPoint(bool isShow,int count)
    {
        // A count of zero forces the badge hidden, even when isShow is true.
        if (isShow && count == 0)
        {
            isShow = false;
        }
        // Searches the top grid first, then the bottom grid; if the button is in neither, nothing
        // happens.
        Transform btn = mTopButtonGrid.FindChild("Button_Friend");
        if (null == btn)
        {
            btn = mDownButtonGrid.FindChild("Button_Friend");
        }
        if (null == btn)
        {
            return;
        }
        Transform redPointGrid = btn.FindChild("UI_RedPointGrid");
        // The badge is created only when it has to be shown. Hiding a button that never had a
        // badge returns below without doing anything.
        if (redPointGrid == null && isShow)
        {
            GameObject redPoint = TSingleton<UIManager>.Instance.CreateUI(UIPanelDefine.GetGridPrefabPath(UIPanelDefine.GridID.RedPoint), false, btn);
            redPointGrid = redPoint.transform;
            // Naming the badge lets later calls find it with FindChild instead of creating a
            // second one.
            redPoint.name = "UI_RedPointGrid";
            redPointGrid.localPosition = mFriendRedPointPos;
        }

        if (redPointGrid == null)
        {
            return;
        }

        // An existing badge is toggled and its count is updated even when it is being hidden.
        redPointGrid.gameObject.SetActive(isShow);
        UIRedPointGrid redPointGridObj = redPointGrid.GetComponent<UIRedPointGrid>();
        redPointGridObj.SetGridData(count);
    }

    //隐藏或者显示
    public virtual void HideOrShowGirl(bool IsShow)
    {

    }

    /// <summary>
    /// 邮件按钮的红点
    /// </summary>
    public virtual void MailRedPoint(bool isShow, int count)
    {
        // Follows the same steps as FriendRedPoint, for "Button_Mail" and using mMailRedPointPos.
        if (isShow && count == 0)
        {
            isShow = false;
        }
        Transform btn = mTopButtonGrid.FindChild("Button_Mail");
        if (null == btn)
        {
            btn = mDownButtonGrid.FindChild("Button_Mail");
        }
        if (null == btn)
        {
            return;
        }
        Transform redPointGrid = btn.FindChild("UI_RedPointGrid");
        if (redPointGrid == null && isShow)
        {
            GameObject redPoint = TSingleton<UIManager>.Instance.CreateUI(UIPanelDefine.GetGridPrefabPath(UIPanelDefine.GridID.RedPoint), false, btn);
            redPointGrid = redPoint.transform;
            redPoint.name = "UI_RedPointGrid";
            redPointGrid.localPosition = mMailRedPointPos;
        }

        if (redPointGrid == null)
        {
            return;
        }

        redPointGrid.gameObject.SetActive(isShow);
        UIRedPointGrid redPointGridObj = redPointGrid.GetComponent<UIRedPointGrid>();
        redPointGridObj.SetGridData(count);
    }


    /// <summary>
    /// 隐藏或显示基础玩家信息（避免显示）
    /// </summary>
    /// <param name="IsShow"></param>
    public virtual void HidePlay_Info(bool IsShow)
    {
        //避免过多的SetActive 判断是否显示玩家信息
        if (TSingleton<UIConfigMgr>.Instance.IsShowPlayerInfo)
        {
            // When the config hides the info strip, this call never shows it again.
            mPlayerInfoGroup.gameObject.SetActive(IsShow);
        }
    }

    //返回大厅确认界面
    protected virtual void LoginBack()
    {
        // Asks for confirmation before leaving. On yes, it hides every panel, shows Login, and
        // then calls BackToLoginScene.
        TSingleton<UIManager>.Instance.ShowNotifyMessage_Complex(
            new ShowBoxData()
            {
                title = TextManager.GetTextByKey("Prompt"),
                message = TextManager.GetTextByKey("Sure_Back_Login"),
                buttonYesName = TextManager.GetTextByKey("ReLogin"),
                buttonNoName = TextManager.GetTextByKey("Cancel"),
                isShowNo = true,
                actionYes = delegate()
                            {
                                TSingleton<UIManager>.Instance.HidePanelAll();
                                TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.Login, null);
                                GameManager.Instance.BackToLoginScene();
                            }
            });
    }

    //快捷栏开关的控制
    public virtual void QuickGameSwitchShow(bool isShow)
    {
    }
}
