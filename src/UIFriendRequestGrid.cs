/*
 * Shows one incoming friend request with accept and refuse buttons and a result label. SetGridData
 * fills the portrait and name, resets the request to state 1 and applies the online colours. The
 * buttons send ReqMakeSureFriend with answer 1 or 0 and then move the grid to state 2 or 3 at
 * once, without waiting for any reply. SetFriendRelation keeps mFriendRequestState and the visible
 * controls in step and, for any state other than 1, calls GameShowFriendMessagePrompt; tapping the
 * portrait swaps the friend panel for the player info panel.
 */
using UnityEngine;

public class UIFriendRequestGrid : BaseUIGrid
{
    private UISprite mSprite_HeadPortait;
    private UILabel mLabel_Name;
    private UILabel mLabel_AddFriend;

    private GameObject mGO_Accept;
    private GameObject mGO_Refuse;
    private UILabel mLabel_FriendRelation;

    public Color mColor_OnLineName = Color.white;
    public Color mColor_NoOnlineName = Color.gray;

    // 记录加好友的状态
    public int mFriendRequestState { get; set; }  // 1:未操作好友请求    2:已接受好友请求   3:已拒绝好友请求

    public TUserInfo mTUserInfo { get; set; }

    protected override void InitUI()
    {
        base.InitUI();

        mSprite_HeadPortait = mTran.FindChild("Sprite_HeadProtait").GetComponent<UISprite>();
        mLabel_Name = mTran.FindChild("Label_Name").GetComponent<UILabel>();
        mLabel_AddFriend = mTran.FindChild("Label_AddFriend").GetComponent<UILabel>();
        mLabel_FriendRelation = mTran.FindChild("Label_FriendRelation").GetComponent<UILabel>();

        mGO_Accept = mTran.FindChild("Button_Accept").gameObject;
        mGO_Refuse = mTran.FindChild("Button_Refuse").gameObject;

        UIEventListener.Get(mGO_Accept).onClick = Button_Accept;
        UIEventListener.Get(mGO_Refuse).onClick = Button_Refuse;
        UIEventListener.Get(mSprite_HeadPortait.gameObject).onClick = OnHeadPortaintClick;

        // Starts blank; SetFriendRelation fills it once the request is answered.
        mLabel_FriendRelation.text = string.Empty;
    }

    public override void SetGridData(object obj)
    {
        TUserInfo datamodel = (TUserInfo)obj;
        mTUserInfo = datamodel;


        GlobleConst.SetUserHeadPortaitUnique(mSprite_HeadPortait.gameObject, datamodel.m_ucImageNo);

        mLabel_Name.text = GlobleConst.GetUserNickNameUnique(datamodel.m_szNickName);
        // Every new data item starts as an unanswered request, so buttons hidden by an earlier
        // answer on a reused grid reappear.
        SetFriendRelation(1);
        SetUserState(datamodel.m_ucOnlineStatus);
    }

    void OnHeadPortaintClick(GameObject go)
    {
        // The delegate reads mTUserInfo when the player info panel runs it, not when the portrait
        // is tapped, and marks the profile as the player's own when the UINs match; 2 is passed as
        // it stands.
        System.Action<BaseUIPanel> action = delegate(BaseUIPanel uiPanel)
        {
            UIPlayerInfoTeam playerInfoPanel = uiPanel.GetComponent<UIPlayerInfoTeam>();
            //如果点击的是自己的头像则出现在换头像和禁止交易选项
            playerInfoPanel.SetPanelData(mTUserInfo, 2, mTUserInfo.m_unUIN == User.Instance.UserInfo.uiUserID ? true : false);
        };

        // The friend panel is hidden before the player info panel is shown.
        UIManager.Instance.HidePanel(UIPanelDefine.PanelID.Friend);
        UIManager.Instance.ShowPanel(UIPanelDefine.PanelID.PlayerInfo, action);
        
    }

    /// <summary>
    /// 设置头像或昵称的颜色
    /// </summary>
    /// <param name="state"></param>
    void SetUserState(byte state)
    {
        // Only status 1 counts as online; here only the colours change and no state text is shown.
        bool isOnline = state == 1;
        mSprite_HeadPortait.color = isOnline ? new Color(1f, 1f, 1f, 1f) : new Color(0.3372549f, 0.3372549f, 0.3372549f, 1f);
        mLabel_Name.color = isOnline ? mColor_OnLineName : mColor_NoOnlineName;
    }


    /// <summary>
    /// 设置是否显示同意和拒绝按钮
    /// </summary>
    /// <param name="operation">如果是1则显示同意拒绝按钮</param>
    public void SetFriendRelation(int operation)
    {
        mFriendRequestState = operation;

        // Values other than 1, 2 or 3 leave the buttons and label as they were, yet are still
        // stored and still trigger the prompt below.
        if (operation == 1)
        {
            mGO_Accept.SetActive(true);
            mGO_Refuse.SetActive(true);
            mLabel_FriendRelation.text = string.Empty;
        }
        else if (operation == 2)
        {
            mGO_Accept.SetActive(false);
            mGO_Refuse.SetActive(false);
            mLabel_FriendRelation.text = TextManager.GetTextByKey("Have_Accept_Friend");
        }
        else if (operation == 3)
        {
            mGO_Accept.SetActive(false);
            mGO_Refuse.SetActive(false);
            mLabel_FriendRelation.text = TextManager.GetTextByKey("Have_Refuse_Friend");
        }

        // Example: Button_Accept passes 2, so both buttons hide, the accepted text shows and
        // GameShowFriendMessagePrompt runs; the 1 passed by SetGridData skips the prompt.
        if (mFriendRequestState != 1)
        {
            GameManager.Instance.GameShowFriendMessagePrompt();
        }
    }
    /// <summary>
    /// 同意对方加自己为好友
    /// </summary>
    /// <param name="go"></param>
    void Button_Accept(GameObject go)
    {
        // Nothing happens before SetGridData has given this grid a user.
        if (mTUserInfo != null)
        {
            SoundManager.Instance.PlaySound("ButtonClick");
            // Arguments are the requester's UIN, the player's own ID and 1 for accept;
            // Button_Refuse sends 0 instead.
            NetController.Instance.ReqMakeSureFriend(mTUserInfo.m_unUIN, User.Instance.UserInfo.uiUserID, 1);
            SetFriendRelation(2);
        }

    }

    /// <summary>
    /// 拒绝对方添加自己为好友
    /// </summary>
    /// <param name="go"></param>
    void Button_Refuse(GameObject go)
    {
        if (mTUserInfo != null)
        {
            SoundManager.Instance.PlaySound("ButtonClick");
            NetController.Instance.ReqMakeSureFriend(mTUserInfo.m_unUIN, User.Instance.UserInfo.uiUserID, 0);
            SetFriendRelation(3);
        }

    }

    public override void OnLanguageChanged()
    {
        base.OnLanguageChanged();
        // Only the fixed labels are re-read here; the result label keeps the text of the language
        // that was active when it was set.
        mLabel_AddFriend.text = TextManager.GetTextByKey("Request_Add_You_Friend");
        mGO_Accept.transform.FindChild("Label").GetComponent<UILabel>().text = TextManager.GetTextByKey("Accept");
        mGO_Refuse.transform.FindChild("Label").GetComponent<UILabel>().text = TextManager.GetTextByKey("Refuse");
    }

    public override void AniIn(EventDelegate.Callback callBack)
    {
    }

    public override void AniOut(EventDelegate.Callback callBack)
    {
    }
}
