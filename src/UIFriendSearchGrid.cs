/*
 * Shows one user found by a friend search, with portrait, name, online state and an add button.
 * SetGridData asks User for this user's relation to the player and passes it to SetRelationType,
 * which sets the relation label and shows the add button only for Stranger or Self. For a
 * stranger, Button_ADD sends a friend request, adds the user to the temporary list and switches
 * the grid to TempToFriend, which hides the button; for Self it only shows a notice. Portrait taps
 * open the player info panel.
 */
using UnityEngine;

public class UIFriendSearchGrid : BaseUIGrid
{
    private UISprite mSprite_HeadPortait;
    private UILabel mLabel_Name;
    private UILabel mLabel_State;
    private GameObject mGO_ADD;
    private UILabel mLabel_ButtonName;
    private UILabel mLabel_FriendRelation;

    /// <summary>
    /// Kept so that Button_ADD and the portrait callback act on the last relation set, not on a
    /// fresh lookup.
    /// </summary>
    private UserRelationType mUserRelationType = UserRelationType.Stranger;

    public Color mColor_OnLineName = Color.white;
    public Color mColor_NoOnlineName = Color.gray;
    public Color mColor_OnLineState = Color.white;
    public Color mColor_NoOnLineState = Color.gray;


    public TUserInfo mTUserInfo { get; set; }

    protected override void InitUI()
    {
        base.InitUI();

        mSprite_HeadPortait = mTran.FindChild("Sprite_HeadProtait").GetComponent<UISprite>();
        mLabel_Name = mTran.FindChild("Label_Name").GetComponent<UILabel>();
        mLabel_State = mTran.FindChild("Label_State").GetComponent<UILabel>();
        mLabel_ButtonName = mTran.FindChild("Button_ADD/Label").GetComponent<UILabel>();
        mLabel_FriendRelation = mTran.FindChild("Label_FriendRelation").GetComponent<UILabel>();

        mGO_ADD = mTran.FindChild("Button_ADD").gameObject;
        UIEventListener.Get(mGO_ADD).onClick = Button_ADD;
        UIEventListener.Get(mSprite_HeadPortait.gameObject).onClick = OnHeadPortaintClick;
    }

    public override void SetGridData(object obj)
    {
        TUserInfo datamodel = (TUserInfo)obj;

        mTUserInfo = datamodel;

        GlobleConst.SetUserHeadPortaitUnique(mSprite_HeadPortait.gameObject, datamodel.m_ucImageNo);
        mLabel_Name.text = GlobleConst.GetUserNickNameUnique(datamodel.m_szNickName);
        SetRelationType(User.Instance.GetUserRelationType(datamodel));
        SetUserState(datamodel.m_ucOnlineStatus);
    }

    void OnHeadPortaintClick(GameObject go)
    {
        System.Action<BaseUIPanel> action = delegate(BaseUIPanel uiPanel)
        {
            UIPlayerInfoTeam playerInfoPanel = uiPanel.GetComponent<UIPlayerInfoTeam>();
            //如果点击的是自己的头像则出现在换头像和禁止交易选项
            playerInfoPanel.SetPanelData(mTUserInfo, 2, mUserRelationType == UserRelationType.Self ? true : false); 
        };

        UIManager.Instance.HidePanel(UIPanelDefine.PanelID.Friend);
        UIManager.Instance.ShowPanel(UIPanelDefine.PanelID.PlayerInfo, action);
        
    }

    public void SetRelationType(UserRelationType type)
    {
        mUserRelationType = type;

        // A relation type outside these four leaves the label text as it was, while the button
        // below is hidden.
        if (mUserRelationType == UserRelationType.Friend)
            mLabel_FriendRelation.text = TextManager.GetTextByKey("Have_Be_Friend");
        else if (mUserRelationType == UserRelationType.TempToFriend)
            mLabel_FriendRelation.text = TextManager.GetTextByKey("Have_Request_Friend");
        else if (mUserRelationType == UserRelationType.Stranger || mUserRelationType == UserRelationType.Self)
            mLabel_FriendRelation.text = string.Empty;
        
        
        // Self keeps the button visible so that tapping it can show the notice that the player
        // cannot add themselves.
        bool isShow = mUserRelationType == UserRelationType.Stranger || mUserRelationType == UserRelationType.Self;
        mGO_ADD.gameObject.SetActive(isShow);
    }

    /// <summary>
    /// 设置头像颜色根据用户的在线状态
    /// </summary>
    /// <param name="state"></param>
    void SetUserState(byte state)
    {
        // Only status 1 counts as online; any other value gets the offline text and colours.
        bool isOnline = state == 1;
        mLabel_State.text = isOnline ? TextManager.GetTextByKey("OnLine") : TextManager.GetTextByKey("NoOnLine");
        mSprite_HeadPortait.color = isOnline ? new Color(1f, 1f, 1f, 1f) : new Color(0.3372549f, 0.3372549f, 0.3372549f, 1f);
        mLabel_Name.color = isOnline ? mColor_OnLineName : mColor_NoOnlineName;
        mLabel_State.color = isOnline ? mColor_OnLineState : mColor_NoOnLineState;
    }

    void Button_ADD(GameObject go)
    {
        SoundManager.Instance.PlaySound("ButtonClick");
        // Only Stranger and Self can reach here, since the button is hidden for every other type.
        if (mUserRelationType == UserRelationType.Stranger)
        {
            //向服务端发送添加好友请求
            NetController.Instance.ReqFriendOperation(User.Instance.UserInfo.uiUserID, mTUserInfo.m_unUIN, 1);

            //将用户加入展示好友列表
            User.Instance.AddTempFriendList(mTUserInfo);

            // Switching the local relation hides the button at once, so a second tap cannot send a
            // duplicate request from this grid.
            SetRelationType(UserRelationType.TempToFriend);
        }
        else if (mUserRelationType == UserRelationType.Self)
        {
            UIManager.Instance.ShowNoteMessage(TextManager.GetTextByKey("Can_Not_Add_Friend_Self"), 0.5f);
        }

    }

    public override void OnLanguageChanged()
    {
        base.OnLanguageChanged();

        mLabel_ButtonName.text = TextManager.GetTextByKey("Friend_Add");
    }
}
