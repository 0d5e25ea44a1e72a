/*
 * A friend-list cell built from a TUserInfo. SetGridData shows the user's portrait, nickname and
 * online state and stamps the current time. SetMessageCount toggles an unread badge backed by a
 * red-point grid. Holding the cell for a second opens a confirm box whose Delete button sends a
 * delete-friend request, and the close button asks the friend panel to drop this user from chat.
 * Highlighting swaps the background sprite, and the in and out animations do nothing.
 */
using System;
using UnityEngine;

/// <summary>
/// 好友列表UI.
/// </summary>
public class UIFriendGrid : BaseUIGrid
{

	#region Init

	public TUserInfo mUserInfo { get; set; }
	protected UISprite mSprite_Bg;
	UISprite mSprite_HeadPortait;
	UILabel mLabel_Name;
	UILabel mLabel_State;
	UILabel mLabel_Time;
	GameObject mGo_Message;
	protected UIRedPointGrid mMessageRedPoint;

	/// <summary>
	/// Press state for the long-press delete: OnPress sets these and Update reads them.
	/// </summary>
	bool mIsPressed;
	float mCurTime;

	//在线时名字的颜色
	public Color mColor_OnLineName = Color.white;
	//不在线时名字的颜色
	public Color mColor_NoOnlineName = Color.gray;
	//在线时状态的颜色
	public Color mColor_OnLineState = Color.white;
	//不在线时状态的颜色
	public Color mColor_NoOnLineState = Color.gray;

	/// <summary>
	/// Seconds a press must last before the delete prompt; Update compares with &gt;=, so exactly 1
	/// s qualifies.
	/// </summary>
	private float mPressTime = 1;

	protected override void InitUI()
	{
		base.InitUI();
		mSprite_Bg = mTran.FindChild("Sprite_Bg").GetComponent<UISprite>();
		// The portrait is optional here; SetUserInfo and SetUserState skip it when it is missing.
		if(mTran.FindChild("Sprite_HeadProtait"))
		{
			mSprite_HeadPortait = mTran.FindChild("Sprite_HeadProtait").GetComponent<UISprite>();
		}
		mLabel_Name = mTran.FindChild("Label_Name").GetComponent<UILabel>();
		mLabel_State = mTran.FindChild("Label_State").GetComponent<UILabel>();
		mLabel_Time = mTran.FindChild("Label_Time").GetComponent<UILabel>();
		mGo_Message = mTran.FindChild("Message").gameObject;
		//关闭聊天好友
		GameObject btnCloseChat = mTran.FindChild("Button_Close").gameObject;
		UIEventListener.Get(btnCloseChat).onClick = Button_CloseChat;
		// Leaves the cell unhighlighted with the message badge hidden.
		ResetGridData();

		mMessageRedPoint = mTran.FindChild("Message/UI_RedPointGrid").GetComponent<UIRedPointGrid>();
        mMessageRedPoint.Init();
		mMessageRedPoint.SetPivot(UIWidget.Pivot.Left);
	}

	protected override void OnClick()
	{
		base.OnClick();
	}

    public override void ResetGridData()
    {
        base.ResetGridData();
		SetHighLight (false);
		mGo_Message.SetActive (false);
    }

	public override void SetGridData(object obj)
	{
        TUserInfo user = (TUserInfo)obj;
        // SetUserInfo stores mUserInfo, which the close button and the delete prompt read later.
        SetUserInfo(user);
		SetTime();
	}


    private void SetUserInfo(TUserInfo user)
    {
        mUserInfo = user;
        if (mSprite_HeadPortait != null)
            GlobleConst.SetUserHeadPortaitUnique(mSprite_HeadPortait.gameObject, user.m_ucImageNo);
        mLabel_Name.text = GlobleConst.GetUserNickNameUnique(user.m_szNickName);
		SetUserState(user.m_ucOnlineStatus);
    }

	public void SetUserState(byte state)
	{
		// Only status 1 counts as online; any other byte gets the offline text, the dimmed
		// portrait and the offline colors.
		bool isOnLine = (state == 1);
		mLabel_State.text = isOnLine ? TextManager.GetTextByKey("OnLine") : TextManager.GetTextByKey("NoOnLine");
        if (mSprite_HeadPortait != null)
            mSprite_HeadPortait.color = isOnLine ? new Color(1, 1, 1, 1) : new Color(0.3372549f, 0.3372549f, 0.3372549f, 1);
		mLabel_Name.color = isOnLine ? mColor_OnLineName : mColor_NoOnlineName;
		mLabel_State.color = isOnLine ? mColor_OnLineState : mColor_NoOnLineState;
	}

	public void SetTime()
	{
		DateTime date = DateTime.Now;
		// Local time as HH:mm with two digits each, so 9:05 shows 09:05; the label changes only
		// when SetTime runs again.
		mLabel_Time.text = date.Hour.ToString("D2") + ":" + date.Minute.ToString("D2");
	}

	public void SetMessageCount(int messageCount)
	{
		// The badge hides at a zero or negative count, but the count is still passed to the red
		// point.
		mGo_Message.SetActive(messageCount > 0 ? true:false);
		mMessageRedPoint.SetGridData (messageCount);
	}

	public override void SetHighLight (bool isHigh)
	{
		mSprite_Bg.spriteName = isHigh ? "UI_Friend_Highlight" : "UI_Friend_Box";
	}

	private void Button_CloseChat(GameObject go)
	{
		SoundManager.Instance.PlaySound("ButtonClick");
		UIFriendPanel m_friend_panle = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Friend, true) as UIFriendPanel;
		// With no friend panel returned, the click only plays the sound.
		if (m_friend_panle != null)
		{
			m_friend_panle.DeleteChatFriend(mUserInfo.m_unUIN);
		}
	}


	void Update()
	{
		if(mIsPressed)
		{
			mCurTime += Time.deltaTime;
			// Once the hold reaches mPressTime, the prompt opens, provided the friend panel can be
			// fetched.
			if(mCurTime >= mPressTime)
			{
				//长按确认删除好友
				UIFriendPanel m_friend_panle = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Friend, true) as UIFriendPanel;
				if (m_friend_panle != null)
				{
					TSingleton<UIManager>.Instance.ShowNotifyMessage_Complex(new ShowBoxData()
					{
						title = TextManager.GetTextByKey("Prompt"),
						message = TextManager.GetTextByKey("Sure_TO_Delete_Friend") + " " + GlobleConst.GetUserNickNameUnique(mUserInfo.m_szNickName) + "?",
						buttonYesName = TextManager.GetTextByKey("Delete"),
						buttonNoName = TextManager.GetTextByKey("Cancel"),
						isShowNo = true,
						actionYes = delegate {
							// The request carries just this user's UIN, with a count of 1 taken
							// from the array length.
							int[] uins = new int[]{mUserInfo.m_unUIN};
							NetController.Instance.ReqDeleteFriend(TSingleton<User>.Instance.UserInfo.uiUserID,uins.Length,uins);
						}
					});
					// Cleared only when the panel exists; without a panel the check repeats every
					// frame until release. Clearing it stops the prompt from reopening while the
					// finger stays down.
					mIsPressed = false;
				}
			}
		}
	}

	protected override void OnPress(bool isPressed)
	{
		// Each new press restarts the timer, and a release just clears the flag, so a 0.8 s press
		// opens nothing.
		if(isPressed)
			mCurTime = 0;
		mIsPressed = isPressed;
	}

    public override void OnLanguageChanged()
    {
        base.OnLanguageChanged();
    }

    /// <summary>
    /// Empty overrides replace the base animations, and callBack is not invoked.
    /// </summary>
    public override void AniIn(EventDelegate.Callback callBack)
    {

    }
    public override void AniOut(EventDelegate.Callback callBack)
    {

    }
	#endregion
}
