/*
 * Adapts the friend and chat panel for lucky bombs. It sets layout constants and a LuckyBomb
 * button handler before the base setup, and builds the function button row. It runs a gift popup
 * that sends bombs either as a transfer, when the friend is offline, or as a chat message, when
 * online. Sent bombs are tracked by message id in a dictionary. Bomb chat items are cloned from
 * two template objects found during InitUI. The red point on the LuckyBomb button shows the user's
 * bomb count.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIFriendPanel_110 : UIFriendPanel
{
	public UIPanel PnlLuckyBomb;
	public UIButton BtnLuckyBoomClose;
	public UIInput InpLuckyBoomCount;
	public UIButton BtnLuckyBoomYes;

	#region 炸弹相关
	protected GameObject mObj_BombS;
	protected GameObject mObj_BombF;
	//获取控制炸弹的控件
	protected UIRedPointGrid TempLuckyBomb;

	/// <summary>
	/// Maps a chat message's PackID to its bomb content. AddBombByID keeps the first entry for an
	/// id and ignores later duplicates.
	/// </summary>
	Dictionary<int, ChartContent> mBombMsgDic = new Dictionary<int, ChartContent>();
	/// <summary>
	/// 添加炸弹Id
	/// </summary>
	/// <param name="mChatContent"></param>
	public override void AddBombByID(ChartContent mChatContent)
	{
		// Null content is ignored, so no entry without a PackID is ever added.
		if(mChatContent == null)
		{
			return;
		}
		if(!mBombMsgDic.ContainsKey(mChatContent.PackID))
		{
			mBombMsgDic.Add(mChatContent.PackID,mChatContent);
		}
	}
	/// <summary>
	/// 移除炸弹Id
	/// </summary>
	/// <param name="msgID"></param>
	public override void RemoveBombByID(int msgID)
	{
		if(mBombMsgDic.ContainsKey(msgID))
		{
			mBombMsgDic.Remove(msgID);
		}
	}
	/// <summary>
	/// 判断是否存在炸弹Id
	/// </summary>
	/// <param name="msgID"></param>
	/// <returns></returns>
	public override bool IsExistBombByID(int msgID)
	{
		return mBombMsgDic.ContainsKey(msgID);
	}

	/// <summary>
	/// 返回生成的炸弹模型
	/// </summary>
	/// <param name="msgID"></param>
	/// <returns></returns>
	public override ChartContent GetBombByID(int msgID)
	{
		// Returns null for unknown ids instead of throwing.
		if(mBombMsgDic.ContainsKey(msgID))
		{
			return mBombMsgDic[msgID];
		}
		else
		{
			return null;
		}
	}
	#endregion
	
	protected override void InitUI()
	{
		//防止数据切换函数报错
		//聊天框部分
		mChatClipFuncMin = 308f;
		// These layout values are set before base.InitUI, which runs after them.
		mChatContentPosY = 180f;
		mVec_FriendRequestRedPoint = new Vector3(26f, 59f, 0);
		mVec_FriendChatRedPoint = new Vector3(26f, 59f, 0);
		mExpressionPosX = -261f;
		mExpressionStepX = 65f;					
		lineExpressionCount = 9;
		mQuickPharsePosX = 0;
		mQuickPharsePosY = 50;
		mChatFuncStartX = 0f;
		mChatFuncStepX = 50;
		mChatFuncStartY = 0;
		mChatFriendPosY = 0;
		mChatFriendStepY = 72;
		mChatFriendPosX = 0;
		//通讯录部分
		mFriendContractPosX = -300f;
		mFriendContractPosY = 152;
		mFriendContractStepX = 300f;
		mFriendContractStepY = 100;
		mContractClipOpoerationMin = 320;
		//好友搜索
		mFriendRequestPosY = 135;
		mFriendRequestStepY = 105;
		mFriendRequestPosX = 8;
		mFriendSearchPosY = 135;
		mFriendSearchStepY = 105;
		mFriendSearchPosX = 8;
        //赠送炸弹
        if (TSingleton<UIConfigMgr>.Instance.IsShowLuckyBoom)
        {
            // The handler is stored under the key "LuckyBomb". UIFuncitionSwitch looks up each
            // button's function by that same name, so the key must match the layout's
            // functionName.
            ListFunc.Add("LuckyBomb", OnClickLuckyBoomCallback);
        }
        Debuger.LogTip("ListFunc Count=" + ListFunc.Count);
		base.InitUI();
		
		#region 炸弹相关
		//炸弹
		mObj_BombS = mTran.FindChild("Item/ChatBombItem_S").gameObject;
		mObj_BombF = mTran.FindChild("Item/ChatBombItem_F").gameObject;
		#endregion
	}

	public override void ShowPanel(System.Action action = null)
	{
		base.ShowPanel(action);
		if (PnlLuckyBomb)
		{
			PnlLuckyBomb.depth = Depth + 8; // 让赠送炸弹的层级超出个AllBorder
		}
		// Each show starts with the gift popup closed and the bomb count refreshed.
		UpdateStatusPnlLuckyBomb(false);
		UpdateLuckyBombCount();
		if (BtnLuckyBoomClose)
		{
			// The buttons are rebound on every show. EventDelegate.Set replaces rather than
			// appends, so handlers do not pile up.
			EventDelegate.Set(BtnLuckyBoomClose.onClick, OnClickLuckyBombClose);
		}
		if (BtnLuckyBoomYes)
		{
			EventDelegate.Set(BtnLuckyBoomYes.onClick, OnClickLuckyBoomYes);
		}
    }
	/// <summary>
	/// 赠送炸弹——赠送
	/// </summary>
	void OnClickLuckyBoomYes()
	{
		Debuger.LogTip("================OnClickLuckyBoomYes===========");
		SoundManager.Instance.PlaySound("ButtonClick");
		int sendNum = 0;
		if (InpLuckyBoomCount)
		{
			string num = InpLuckyBoomCount.value.Trim();
			// Leading and trailing spaces are trimmed first, so " 5 " counts as 5.
			bool result = CommonManager.IsNumeric(num);
			//空
			if (!result)
			{
				TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("InputError"));
				return;
			}
			sendNum = int.Parse(num);
			// The count cannot exceed the bombs owned. For example, typing 10 with 7 owned shows
			// GoBeyondBombCount.
			if (sendNum > TSingleton<User>.Instance.UserInfo.iLuckyBomb)
			{
				TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("GoBeyondBombCount"));
				return;
			}
		}
		// This check also catches the case where the input field is missing, because sendNum then
		// stays 0.
		if (sendNum <= 0)
		{
			TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Num_Error"));
			return;
		}
		if (mCurrentSelectFriendGrid == null)
		{
			//"未选择您要赠送的朋友"
			TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Click_Left_Friend"));
			return;
		}
		// A single id is made up front so both delivery paths tag their request with the same
		// stamp.
		int stamp = CommonManager.GetMessageUniqueID();
		System.Action<string> action = null;
		// An online status of 0 sends the bombs as a money transfer request. Any other status
		// sends them as a chat message.
		if (mCurrentSelectFriendGrid.mUserInfo.m_ucOnlineStatus == 0)
		{
			action = delegate(string psd) {		 //获得密码时的传参回调,玩家离线，走转账流程
				UpdateStatusPnlLuckyBomb(false);
				Debuger.LogTip("玩家离线，走转账流程");
				NetController.Instance.ReqTransferMoneyToOther(TSingleton<User>.Instance.UserInfo.uiUserID,
				   mCurrentSelectFriendGrid.mUserInfo.m_unUIN,
				   CommonManager.DateTimeToStamp(),
				   3,
				   psd, sendNum, 6, stamp); //赠送炸弹记录
			};
		}
		else
		{
			action = delegate(string psd) {		 //获得密码时的传参回调，玩家在线，发送聊天消息
				UpdateStatusPnlLuckyBomb(false);
				Debuger.LogTip("玩家在线 发送在线奖励");
				TSingleton<UIManager>.Instance.ShowNetWorkMessage(TextManager.GetTextByKey("SendPic"), 2f, TextManager.GetTextByKey("SendFail"));
				int receiver = mCurrentSelectFriendGrid.mUserInfo.m_unUIN;
				string cutOffString = "_";
				string replaceString = "&/&";
				// Underscores in the nickname are replaced, so the only "_" left is the separator
				// after the count. For example, 5 and "a_b" become "5_a&/&b".
				string msgContent = sendNum + cutOffString + TSingleton<User>.Instance.UserInfo.szNickName.Replace(cutOffString, replaceString);
				Debug.Log("发送消息:" + msgContent);
				// The stamp passed here is also stored as the chat item's PackID, tying the shown
				// item to the sent message.
				ChatMsg chatMsg = ChatController.Instance.ReqSendChatMessage(8, TSingleton<User>.Instance.UserInfo.uiUserID, 0, receiver, CommonManager.StringToByteArray(msgContent), stamp);
			//	创建聊天 信息的数据模型 
				ChartContent mChart = new ChartContent();
				mChart.PackID = stamp;
				mChart.GoldNum = sendNum;
				mChart.nickName = mCurrentSelectFriendGrid.mUserInfo.m_szNickName;
				mChart.FriendMsg = string.Empty;
				mChart.Uin = receiver;
				mChart.mMessageType = _talk_content_type_e.E_TALK_CONTENT_TYPE_BOMB;
				mChart.mParam = psd;
				// The message is shown locally with the ChatMsg attached before SendData sends it.
				ShowTalkMessage(mChart, true, chatMsg);
				ChatController.Instance.SendData(chatMsg);
			};
		}

		// The callback is handed to both bank checks. It runs here with the stored BankPsd only
		// when both return true.
		if (TSingleton<UIManager>.Instance.IsBankSetPassword(action, null))
		{
			string psd;

			if (TSingleton<UIManager>.Instance.IsBankHavePassword(action))
			{
				psd = TSingleton<User>.Instance.BankPsd;
				action.Invoke(psd);
			}
		}
		
	}

	void OnClickLuckyBombClose()
	{
		SoundManager.Instance.PlaySound("ButtonClick");
		// The friend part is reactivated before the popup is hidden.
		mFriendPart.gameObject.SetActive(true);
		UpdateStatusPnlLuckyBomb(false, TSingleton<UIConfigMgr>.Instance.IsShowLuckyBoom);
	}

	public void UpdateStatusPnlLuckyBomb(bool isActive, bool isShow = true)
	{
		if (PnlLuckyBomb )
		{
			PnlLuckyBomb.gameObject.SetActive(isActive && isShow);
		}
	}

	void OnClickLuckyBoomCallback()
	{
		SoundManager.Instance.PlaySound("ButtonClick");
		// A friend must be selected before the popup opens. This matches the check done again when
		// confirming.
		if (mCurrentSelectFriendGrid == null)
		{
			TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Click_Left_Friend"));
			return;
		}
		UpdateStatusPnlLuckyBomb(true, TSingleton<UIConfigMgr>.Instance.IsShowLuckyBoom);
		if (InpLuckyBoomCount)
		{
			InpLuckyBoomCount.value = string.Empty;
		}
	}

	public override void UpdateLuckyBombCount()
	{
		// TempLuckyBomb is set only when UIFuncitionSwitch builds the LuckyBomb button. Until then
		// this does nothing.
		if (TempLuckyBomb && TSingleton<UIConfigMgr>.Instance.IsShowLuckyBoom && TSingleton<User>.Instance != null && TSingleton<User>.Instance.UserInfo != null)
		{
			Debuger.LogTip("User.Instance.UserInfo.iLuckyBomb=" + TSingleton<User>.Instance.UserInfo.iLuckyBomb);
			// The long bomb count is cast to int for the red point display.
			TempLuckyBomb.SetGridData((int)TSingleton<User>.Instance.UserInfo.iLuckyBomb);
		}
	}

	#region 聊天赠送炸弹
	/// <summary>
	/// 发送炸弹
	/// </summary>
	/// <param name="mContent"></param>
	/// <param name="mindex"></param>
	/// <param name="parentUI"></param>
	/// <param name="chatMsg"></param>
	/// <returns></returns>
	public override GameObject SelfBombChart(ChartContent mContent, int mindex, Transform parentUI, ChatMsg chatMsg = null)
	{
		// Clones the sent-bomb template into the chat content at a fixed start position, named by
		// index.
		GameObject temp = Instantiate(mObj_BombS) as GameObject;
		temp.transform.parent = parentUI;
		temp.transform.localPosition = new Vector3(625f, -380f, 0);
		temp.transform.localRotation = Quaternion.identity;
		temp.transform.localScale = new Vector3(1, 1, 1);
		temp.name = "SelfBombItem" + mindex;
		// The drag view is hooked to the UIScrollView on parentUI's parent, so dragging the item
		// scrolls the chat. That grandparent must have a UIScrollView.
		temp.GetComponent<UIDragScrollView>().scrollView = parentUI.parent.transform.GetComponent<UIScrollView>();
		ChatMoneyItem_S comp = temp.transform.GetComponent<ChatMoneyItem_S>();
		comp.InitDara(mContent);
		// Only the sent item gets the ChatMsg, through SendingMsg. The received item below is set
		// up from content alone.
		comp.SendingMsg(chatMsg);
		return temp;
	}

	/// <summary>
	/// 接受炸弹
	/// </summary>
	/// <param name="mContent"></param>
	/// <param name="mindex"></param>
	/// <param name="parentUI"></param>
	/// <returns></returns>
	public override GameObject FriendBombChar(ChartContent mContent, int mindex, Transform parentUI)
	{
		GameObject temp = Instantiate(mObj_BombF) as GameObject;
		temp.transform.parent = parentUI;
		temp.transform.localPosition = new Vector3(0, -380, 0);
		temp.transform.localRotation = Quaternion.identity;
		temp.transform.localScale = new Vector3(1, 1, 1);
		temp.name = "FriendBombItem" + mindex;
		temp.GetComponent<UIDragScrollView>().scrollView = parentUI.parent.transform.GetComponent<UIScrollView>();
		ChatMoneyItem_F comp = temp.transform.GetComponent<ChatMoneyItem_F>();
		comp.InitDara(mContent);
		return temp;
	}
	#endregion

    /// <summary>
    /// 控制聊天面板左上角设置按钮
    /// </summary>
    public override void UIFuncitionSwitch()
    {
		if (GameManager.Instance && TSingleton<UIConfigMgr>.Instance.mFriendFuncList.Count > 0)
		{
			// A ButtonGrid template is made under mFriendFuncGrid and cloned once per visible
			// button. It is destroyed after the loop.
			GameObject temp = TSingleton<UIManager>.Instance.CreateUI(UIPanelDefine.GetGridPrefabPath(UIPanelDefine.GridID.ButtonGrid), false, mFriendFuncGrid);
			int index = 0;
			for (int i = 0; i < TSingleton<UIConfigMgr>.Instance.mFriendFuncList.Count; i++)
			{
				HallUILayout hallUILayout = TSingleton<UIConfigMgr>.Instance.mFriendFuncList[i];
				if (!hallUILayout.isShow)	
				{
					continue;
				}
				// These three names only set flags and create no button. The flags decide below
				// which existing parts are shown.
				if (hallUILayout.functionName.Equals("Button_Phrase"))
				{
					mIsShowPharse = true;
				}
				else if (hallUILayout.functionName.Equals("FiendSearch"))
				{
					mIsShowFriendSearch = true;
				}
				else if (hallUILayout.functionName.Equals("RelavanceRank"))
				{
					mIsRelavanceRank = true;
				}
				else
				{
					GameObject userInfoGrid = null;
					// A LuckyBomb entry makes a button only when the config flag allows bombs.
					// Otherwise userInfoGrid stays null and index does not advance.
					if (hallUILayout.functionName.Equals("LuckyBomb"))
					{
						if (TSingleton<UIConfigMgr>.Instance.IsShowLuckyBoom)//赠送炸弹
						{
							userInfoGrid = Instantiate(temp, Vector3.zero, Quaternion.identity) as GameObject;
							userInfoGrid.transform.parent = mFriendFuncGrid;
							// Buttons are placed by index, which counts only buttons actually
							// made. For example, with start 0 and step 50, the third button sits
							// at x 100.
							userInfoGrid.transform.localPosition = new Vector3(mChatFuncStartX + mChatFuncStepX * index, mChatFuncStartY, 0);
							userInfoGrid.transform.localScale = Vector3.one;
							userInfoGrid.name = hallUILayout.uiName;

							Transform tempTrans = userInfoGrid.transform.FindChild("UI_RedPointGrid");
							// A red point grid is added only if the clone lacks one. Its
							// UIRedPointGrid then becomes TempLuckyBomb, which shows the count.
							if(tempTrans == null)
							{
								GameObject tempGO = TSingleton<UIManager>.Instance.CreateUI(UIPanelDefine.GetGridPrefabPath(UIPanelDefine.GridID.RedPoint),false,userInfoGrid.transform);
								tempTrans = tempGO.transform;
								tempGO.name = "UI_RedPointGrid";
								tempTrans.localPosition = new Vector3(18f,10f,0f);
								tempTrans.localScale = Vector3.one;
							}

							hallUILayout.mDepth = 40;
							TempLuckyBomb = tempTrans.GetComponent<UIRedPointGrid>();
						}
					}
					else
					{
						userInfoGrid = Instantiate(temp, Vector3.zero, Quaternion.identity) as GameObject;
						userInfoGrid.transform.parent = mFriendFuncGrid;
						userInfoGrid.transform.localPosition = new Vector3(mChatFuncStartX + mChatFuncStepX * index, mChatFuncStartY, 0);
						userInfoGrid.transform.localScale = Vector3.one;
						userInfoGrid.name = hallUILayout.uiName;
					}
					if (userInfoGrid)
					{
						ItemButton itemButton = userInfoGrid.GetComponent<ItemButton>();
						BtnFun tempFun = null;
						// The handler is looked up by functionName in ListFunc. If none is found,
						// a tip is logged and the button gets a null function.
						ListFunc.TryGetValue(hallUILayout.functionName, out tempFun);
						if (tempFun == null)
						{
							Debuger.LogTip("=========mfun函数为空=========="  + "hallUILayout.functionName" + hallUILayout.functionName);
						}
						itemButton.SetFun(tempFun);
						UIButtonGrid component = userInfoGrid.GetComponent<UIButtonGrid>(); component.SetGridData(hallUILayout);
						index++;
					}
				}
			}
			Object.Destroy(temp);
		}

        // These run even when the function list is empty, using whatever the flags hold.
        mGO_Button_Phrase.SetActive(mIsShowPharse);
        mGO_SearchUI.SetActive(mIsShowFriendSearch);
        mBar_SearchFriend.gameObject.SetActive(mIsShowFriendSearch);
        if(!mIsShowFriendSearch)
        {
            // When search is hidden, SearchSwitch is called as well.
            SearchSwitch();
        }
    }

    protected override void SetPageButtonHighLight(GameObject go, bool isHigh)
    {
        if (null != go)
        {
			UISprite sprite = go.transform.FindChild("Background").GetComponent<UISprite>();
            if (isHigh)
            {
                // Highlighted buttons use B0 and normal ones use B1, looked up on the child named
                // Background.
                sprite.spriteName = "UI_Friend_BT_B0";  //改为新样式
            }
            else
            {
				sprite.spriteName = "UI_Friend_BT_B1";  //改为新样式
            }
        }
    }

    /// <summary>
    /// 搜索功能切换
    /// 游戏中聊天面板不一致，重写处理
    /// </summary>
    protected override void SearchSwitch()
    {
        // The clip limit and Y position are set before base.SearchSwitch, so the base uses these
        // values.
        mFriendRequestClipMax = 460;
        mFriendRequestPosY = 177;

        base.SearchSwitch();
    }

    protected override void OpenFuncAnimation(bool isForward)
    {
		if (isForward && TSingleton<UIConfigMgr>.Instance.IsShowLuckyBoom)
        {
			// The bomb count is refreshed only when the animation opens forward and bombs are
			// enabled.
			UpdateLuckyBombCount();
        }
        base.OpenFuncAnimation(isForward);
    }
}
