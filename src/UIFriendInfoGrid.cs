/*
 * Shows one friend entry (head portrait, nickname, online label) and tells a short tap from a long
 * press. OnPress starts and ends a press. Update adds frame time while the press lasts and the
 * selection toggle is hidden. OnDrag, or a finished long press, clears that timer through
 * NotifyCancelCal. A release before mPressTime seconds calls ChatFriend, which either flips the
 * toggle or opens a chat through the friend panel, while holding for mPressTime calls
 * ContractToggle on the friend panel; ResetGridData and ShowToggleSelect return the toggle to
 * hidden and unchecked.
 */
using UnityEngine;

/// <summary>
/// 好友列表控件数据项
/// </summary>
public class UIFriendInfoGrid : BaseUIGrid
{
    /// <summary>
    /// 组件列表
    /// </summary>
    protected UISprite mSprite_HeadPortait;
    protected UILabel mLabel_Name;
    protected UILabel mLabel_State;

    /// <summary>
    /// 复选框
    /// </summary>
    private UIToggle mToggle_Select;

    /// <summary>
    /// 长按判断
    /// </summary>
    private bool mIsPressed = false;    //记录是否按住
    private float mCurTime = 0;
    private float mPressTime = 1.0f;    //长按的时间

    public Color mColor_OnLineName = Color.white;
    public Color mColor_NoOnlineName = Color.gray;
    public Color mColor_OnLineState = Color.white;
    public Color mColor_NoOnLineState = Color.gray;


    public TUserInfo mTUserInfo { get; set; }

    /// <summary>
    /// True only when the toggle is both shown and checked, so a checked but hidden toggle counts
    /// as not selected.
    /// </summary>
    public bool IsSelect { get { return NGUITools.GetActive(mToggle_Select.gameObject) && mToggle_Select.value; } }

    /// <summary>
    /// 初始化组件
    /// </summary>
    protected override void InitUI()
    {
        base.InitUI();

        // These lookups must run before ResetGridData below, which writes to mToggle_Select.
        mSprite_HeadPortait = mTran.FindChild("Sprite_HeadProtait").GetComponent<UISprite>();
        mLabel_Name = mTran.FindChild("Label_Name").GetComponent<UILabel>();
        mLabel_State = mTran.FindChild("Label_State").GetComponent<UILabel>();
        mToggle_Select = mTran.FindChild("Toggle").GetComponent<UIToggle>();
        ResetGridData();
    }
       
    /// <summary>
    /// 用于还原默认的UI状态
    /// </summary>
    public override void ResetGridData()
    {
        base.ResetGridData();
        ShowToggleSelect(false);
        mToggle_Select.value = false;
    }

    public override void SetGridData(object obj)
    {
        // The cast fails for any object that is not a TUserInfo; the user is kept in mTUserInfo
        // for ChatFriend's UIN check and the chat call.
        TUserInfo def = (TUserInfo)obj;
        mTUserInfo = def;

        GlobleConst.SetUserHeadPortaitUnique(mSprite_HeadPortait.gameObject, def.m_ucImageNo);
        mLabel_Name.text = GlobleConst.GetUserNickNameUnique(def.m_szNickName);
        SetUserState(def.m_ucOnlineStatus);
    }

    /// <summary>
    /// 设置好友的在线状态
    /// </summary>
    /// <param name="state"></param>
    public virtual void SetUserState(byte state)
    {
        // Only status 1 counts as online; 0 or any other value gets the offline text, the darkened
        // portrait and the offline colours.
        bool isOnline = state == 1;
        mLabel_State.text = isOnline ? TextManager.GetTextByKey("OnLine") : TextManager.GetTextByKey("NoOnLine");
        mSprite_HeadPortait.color = isOnline ? new Color(1f, 1f, 1f, 1f) : new Color(0.3372549f, 0.3372549f, 0.3372549f, 1f);
        mLabel_Name.color = isOnline ? mColor_OnLineName : mColor_NoOnlineName;
        mLabel_State.color = isOnline ? mColor_OnLineState : mColor_NoOnLineState;
    }


    /// <summary>
    /// 显示或隐藏toggle
    /// </summary>
    /// <param name="val"></param>
    public virtual void ShowToggleSelect(bool val)
    {
        mToggle_Select.gameObject.SetActive(val);
        // Showing or hiding the toggle always unchecks it and drops any press timing in progress,
        // so a half-finished long press cannot fire after the mode changes.
        mToggle_Select.value = false;
        NotifyCancelCal();
    }

    /// <summary>
    /// 通知 取消长安时间的计算
    /// </summary>
    void NotifyCancelCal()
    {
        mIsPressed = false;
        mCurTime = 0;
    }

    void Update()
    {
        // While the toggle is shown no time is added, so mCurTime stays 0 and the release is
        // always handled as a tap that flips the toggle.
        if (mIsPressed && !NGUITools.GetActive(mToggle_Select.gameObject))
        {
            mCurTime += Time.deltaTime;
            if (mCurTime >= mPressTime)
            {
                // Example: held for 1.2 s with mPressTime 1.0, the frame that crosses 1.0 calls
                // ContractToggle; NotifyCancelCal then clears mIsPressed so the later release is
                // not also handled as a tap.
                ContractToggle();
                NotifyCancelCal();
            }
        }
    }

    /// <summary>
    /// 拖动时停止长按计算
    /// </summary>
    /// <param name="delta"></param>
    protected override void OnDrag(Vector2 delta)
    {
        // Dragging clears the press, so a scroll that ends over this grid triggers neither a chat
        // nor ContractToggle.
        NotifyCancelCal();
    }

    /// <summary>
    /// 点击事件中长按和单击可能会冲突
    /// </summary>
    protected override void OnPress(bool isPressed)
    {
        // Only a release that follows a tracked press counts; after OnDrag or a long press that
        // already fired, mIsPressed is false and the release does nothing. Example: released after
        // 0.4 s, 0.4 < 1.0, so ChatFriend runs.
        if (mIsPressed == true && isPressed == false)
        {
            if (mCurTime >= 0 && mCurTime < mPressTime)
            {
                ChatFriend();
            }
        }
        // Both press and release reset the timer, so each press is timed from zero.
        mCurTime = 0;
        mIsPressed = isPressed; 
    }

    void ChatFriend()
    {
        // In selection mode a tap only flips the checkbox and opens no chat.
        if (NGUITools.GetActive(mToggle_Select.gameObject))
        {
            mToggle_Select.value = !mToggle_Select.value;
            return;
        }

        // Tapping the player's own entry gives a click sound and a short notice instead of a chat.
        if (mTUserInfo.m_unUIN == User.Instance.UserInfo.uiUserID)
        {
            SoundManager.Instance.PlaySound("ButtonClick");
            UIManager.Instance.ShowNoteMessage(TextManager.GetTextByKey("Cannot_Chat_With_Self"), 0.5f);
            return;
        }

        UIFriendPanel ui = UIManager.Instance.GetUIPanel(UIPanelDefine.PanelID.Friend, true)as UIFriendPanel;
        if (ui != null)
        {
            ui.ContactFriendChat(mTUserInfo);
        }
    }

    void ContractToggle()
    {
        // When the panel returned is not a UIFriendPanel, the long press has no effect and no
        // sound plays.
        UIFriendPanel ui = UIManager.Instance.GetUIPanel(UIPanelDefine.PanelID.Friend, true) as UIFriendPanel;
        if (ui != null)
        {
            SoundManager.Instance.PlaySound("ButtonClick");
            ui.ContactFriendToggle(true, false);
        }

    }

    public override void OnLanguageChanged()
    {
        base.OnLanguageChanged();
    }

    public override void AniIn(EventDelegate.Callback callBack)
    {
    }

    public override void AniOut(EventDelegate.Callback callBack)
    {
    }
}
