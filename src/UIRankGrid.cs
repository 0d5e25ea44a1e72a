/*
 * One row of a ranking list. It shows a user's rank, name, money, avatar and online state, plus a
 * button whose action depends on how the user relates to the local player. SetGridData stores the
 * TUserInfo, fills the widgets, and gets the relation from User.Instance. SetRelationType applies
 * that relation, and the stored relation then decides what Button_Friend does. SetRankIndex is
 * called separately to show either a medal sprite or a number. Clicking the row itself opens the
 * player info panel for this user.
 */
using UnityEngine;
using System;

public class UIRankGrid : BaseUIGrid
{
    protected UILabel                       mLabel_Rank;
    protected UISprite                      mSprite_Rank;
    protected UISprite                      mSprite_HeadPortait;
    protected UILabel                       mLabel_Name;
    protected UILabel                       mLabel_Money;
    private UILabel                         mLabel_ButtonName;
    private UIButton                        mButton_Friend;
    
    protected UISprite                      mSprite_Dollar;
    private int                             mRankIndex;
    /// <summary>
    /// Set by SetGridData and read later by both click handlers.
    /// </summary>
    public TUserInfo mUserInfo;
    /// <summary>
    /// Stays Stranger until SetRelationType runs, so the button acts as "add friend" before any
    /// data is set.
    /// </summary>
    private UserRelationType mUserRelationType = UserRelationType.Stranger;
    
    protected override void InitUI()
    {
        base.InitUI();
        
        mLabel_Rank = mTran.FindChild("Label_Rank").GetComponent<UILabel>();
        mLabel_Name = mTran.FindChild("Label_Name").GetComponent<UILabel>();
        mLabel_Money = mTran.FindChild("Label_Money").GetComponent<UILabel>();
        mLabel_ButtonName = mTran.FindChild("Button_Friend/Label").GetComponent<UILabel>();
        
        mSprite_Rank = mTran.FindChild("Sprite_Rank").GetComponent<UISprite>();
        mSprite_HeadPortait = mTran.FindChild("Sprite_HeadPortait").GetComponent<UISprite>();
        
        mButton_Friend = mTran.FindChild("Button_Friend").GetComponent<UIButton>();

        UIEventListener.Get(mButton_Friend.gameObject).onClick = Button_Friend;
        // The whole row is clickable and opens the player info panel; the friend button has its
        // own listener.
        UIEventListener.Get(this.gameObject).onClick = Button_HeadPortait;

        // The dollar sprite is optional. When it is missing, mSprite_Dollar stays null and the
        // money label gets a "$ " prefix.
        Transform tran = mTran.FindChild("Sprite_dollar");
        if (tran != null)
        {
            mSprite_Dollar = tran.GetComponent<UISprite>();
        }
    }
    
    public void SetRelationType(UserRelationType type)
    {
        // The button is shown first and hidden again only for Self. A relation value not listed
        // below keeps the previous label text.
        mButton_Friend.gameObject.SetActive(true);
        
        mUserRelationType = type;
        
        if (mUserRelationType == UserRelationType.Friend)
        {
            mLabel_ButtonName.text = TextManager.GetTextByKey("Chat");
        }
        else if (mUserRelationType == UserRelationType.TempToFriend)
        {
            mLabel_ButtonName.text = TextManager.GetTextByKey("Have_Request_Friend");
        }
        else if (mUserRelationType == UserRelationType.Stranger)
        {
            mLabel_ButtonName.text = TextManager.GetTextByKey("Friend_Add");
        }
        else if (mUserRelationType == UserRelationType.Self)
        {
            mButton_Friend.gameObject.SetActive(false);
        }
        
        // Only Stranger and Friend get a background and an enabled collider. TempToFriend shows
        // its label but cannot be clicked.
        bool isActive = mUserRelationType == UserRelationType.Stranger || mUserRelationType == UserRelationType.Friend;
        mButton_Friend.transform.FindChild("Background").gameObject.SetActive(isActive);
        mButton_Friend.collider.enabled = isActive;
    }
    public override void SetGridData (object obj)
	{
        // obj must be a TUserInfo; any other type makes the cast throw.
        TUserInfo info = (TUserInfo)obj;
        mUserInfo = info;
        mLabel_Name.text = GlobleConst.GetUserNickNameUnique(info.m_szNickName);

        // When the dollar sprite is present and active, it supplies the currency mark, so the
        // label shows only the amount converted by GoldRateSToC.
        if (mSprite_Dollar != null && mSprite_Dollar.gameObject.activeInHierarchy)
        {
            mLabel_Money.text = "" + CommonManager.GoldRateSToC(info.m_unWalletMoney);
        }
        else
        {
            mLabel_Money.text = "$ " + CommonManager.GoldRateSToC(info.m_unWalletMoney);
        }
        
        GlobleConst.SetUserHeadPortaitUnique(mSprite_HeadPortait.gameObject, info.m_ucImageNo);
        // The relation is applied after mUserInfo is stored, so the click handlers always see the
        // matching user.
        SetRelationType(User.Instance.GetUserRelationType(info));
        OnLineStyle(info.m_ucOnlineStatus);
    }
    protected virtual void OnLineStyle(byte state)
    {
        // Status 1 keeps full colour; any other status dims the avatar to about 0.34 per channel
        // and turns the text grey.
        mSprite_HeadPortait.color = state == 1 ? new Color(1, 1, 1, 1) : new Color(0.3372549f, 0.3372549f, 0.3372549f, 1);
        mLabel_Name.color = state == 1 ? Color.white : Color.gray;
        mLabel_Money.color = state == 1 ? Color.white : Color.gray;
    }
    public virtual void SetRankIndex(int index)
    {
        mRankIndex = index;

        // Ranks 1 to 3 use the sprites "TC_Rank_1" to "TC_Rank_3". Any other rank shows two
        // digits, so 7 becomes "07" and 12 stays "12".
        if (mRankIndex == 1 || mRankIndex == 2 || mRankIndex == 3)
        {
            mSprite_Rank.gameObject.SetActive(true);
            mLabel_Rank.gameObject.SetActive(false);
            mSprite_Rank.spriteName = "TC_Rank_" + mRankIndex;
        }
        else
        {
            mSprite_Rank.gameObject.SetActive(false);
            mLabel_Rank.gameObject.SetActive(true);
            mLabel_Rank.text = mRankIndex.ToString("D2");
        }
    }
    public override void OnLanguageChanged()
    {
        base.OnLanguageChanged();
    }
    /// <summary>
    /// AniIn and AniOut are overridden with empty bodies, so the row plays no animation and the
    /// callback is not called.
    /// </summary>
    public override void AniIn(EventDelegate.Callback callBack)
    {

    }
    public override void AniOut(EventDelegate.Callback callBack)
    {

    }
    private void Button_Friend(GameObject go)
    {
        SoundManager.Instance.PlaySound("ButtonClick");

        // Only Stranger and Friend do anything; TempToFriend and Self fall through, and their
        // collider is off anyway.
        if (mUserRelationType == UserRelationType.Stranger)
        {
            //添加预核或临时好友
            Debug.Log("添加朋友");
            if (mUserInfo != null)
            {
                //添加的用户是自己
                if (User.Instance.UserInfo.uiUserID == mUserInfo.m_unUIN)
                {
                    UIManager.Instance.ShowNoteMessage(TextManager.GetTextByKey("Can_Not_Add_Friend_Self"), 0.5f);
                    return;
                }
                //朋友
                if (User.Instance.GetTUserInfoByID(mUserInfo.m_unUIN) != null)
                {
                    UIManager.Instance.ShowNoteMessage(TextManager.GetTextByKey("Have_Be_Friend"), 0.5f);
                }
                else
                {
                    NetController.Instance.ReqFriendOperation(User.Instance.UserInfo.uiUserID, mUserInfo.m_unUIN, 1);
                    User.Instance.AddTempFriendList(mUserInfo);
                    // Switching to TempToFriend at once turns off the button's collider, so this
                    // row cannot send the request twice.
                    SetRelationType(UserRelationType.TempToFriend);
                }
            }

        }
        else if (mUserRelationType == UserRelationType.Friend)
        {
            //不能和自己聊天
            if (mUserInfo.m_unUIN == User.Instance.UserInfo.uiUserID)
            {
                UIManager.Instance.ShowNoteMessage(TextManager.GetTextByKey("Cannot_Chat_With_Self"), 0.5f);
                return;
            }
            //聊天
            UIManager.Instance.HidePanel(UIPanelDefine.PanelID.Rank);
            Action<BaseUIPanel> OpenFriendUI = delegate(BaseUIPanel uiPanel)
                                               {
                                                   UIFriendPanel tempPanel = (UIFriendPanel)uiPanel;
                                                   tempPanel.ContactFriendChat(mUserInfo);
                                               };
            UIManager.Instance.ShowPanel(UIPanelDefine.PanelID.Friend, OpenFriendUI);
        }
    }
    private void Button_HeadPortait(GameObject go)
    {
        SoundManager.Instance.PlaySound("ButtonClick");
        
        Action<BaseUIPanel> showAction = delegate(BaseUIPanel uiPanel)
                                         {
                                             UIPlayerInfoTeam playerInfoPanel = uiPanel.GetComponent<UIPlayerInfoTeam>() ;
                                             // Passes 1 and whether this row is the local player
                                             // to the info panel.
                                             playerInfoPanel.SetPanelData(mUserInfo,1,mUserRelationType == UserRelationType.Self ?true:false);
                                         };
        UIManager.Instance.HidePanel(UIPanelDefine.PanelID.Rank);
        UIManager.Instance.ShowPanel(UIPanelDefine.PanelID.PlayerInfo, showAction);
    }
}
