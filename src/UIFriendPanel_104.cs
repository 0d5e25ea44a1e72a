/*
 * Friend panel that sets its own layout constants before base.InitUI runs. It then caches the
 * contact and chat title labels so OnLanguageChanged can reset their texts from TextManager keys.
 */
using UnityEngine;

/// <summary>
/// 好友界面
/// </summary>
public class UIFriendPanel_104 : UIFriendPanel
{
	private UILabel mLabel_ContractTitle;
	private UILabel mLabel_FriendChatTitle; 

	protected override void InitUI ()
	{
		// Positions and steps for the chat, expression, contact, request and search widgets,
		// assigned before base.InitUI so they are already in place when it runs.
		mChatFuncStartX = -222;
		mChatFuncStepX = 54;
		mChatFuncStartY = 2;
		mChatContentPosY = 148;
		mQuickPharsePosX = 68;
		mQuickPharsePosY = 50;
		mQuickPharseStepY = 50;
		lineExpressionCount = 7;
		mExpressionPosX = -210;
		mExpressionPosY = 58;
		mChatClipFuncMax = 300;
		mChatClipFuncMin = 250;
		mChatFriendPosY = 160;
		mChatFriendStepY = 90;
		mChatFriendPosX = 4;
		mContractClipOpoerationMin = 258;
		mContractClipOpoerationMax = 347;

		mVec_FriendRequestRedPoint = new Vector3 (72, 22, 0);
		mVec_FriendChatRedPoint = new Vector3 (-78, 22, 0);

		mFriendContractPosX = -270;
		mFriendContractPosY = 124;
		mFriendContractStepX = 270;
		mFriendContractStepY = 100;
		
		mFriendRequestPosY = 130;
		mFriendRequestStepY = 84;
		mFriendRequestPosX = 0;
		mFriendSearchPosY = 130;
		mFriendSearchStepY = 84;
		mFriendSearchPosX = 0;

		base.InitUI ();
		// Title labels are found by fixed child paths, so OnLanguageChanged relies on InitUI
		// having run first.
		mLabel_ContractTitle = mGO_ContactPart.transform.FindChild ("Title/Label_Title").GetComponent<UILabel> ();
		mLabel_FriendChatTitle = mGO_ChatPart.transform.FindChild ("LeftPart/Label_Title").GetComponent<UILabel> ();
	}

	public override void OnLanguageChanged ()
	{
		base.OnLanguageChanged ();
		mLabel_FriendChatTitle.text = TextManager.GetTextByKey ("Chat");
		mLabel_ContractTitle.text = TextManager.GetTextByKey ("Contract");
	}
}
