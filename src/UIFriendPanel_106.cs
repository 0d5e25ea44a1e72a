/*
 * Gives the friend panel this layout's positions and steps for the chat, contact, request and
 * search lists. It also adds two title labels whose text follows the language setting.
 */
using UnityEngine;

public class UIFriendPanel_106 : UIFriendPanel
{
	
	//--聊天界面在UIFriendPanel中定义---//

	private UILabel mLabel_ContractTitle;
	private UILabel mLabel_FriendChatTitle;

	/// <summary>
	/// All layout fields are assigned before base.InitUI is called, so the base setup sees these
	/// values when it runs. The title labels are looked up through mGO_ContactPart and mGO_ChatPart
	/// only after it returns.
	/// </summary>
	protected override void InitUI()
	{
		//--- 初始化聊天界面
		mChatFuncStartX = -222;
		mChatFuncStepX = 54;
		mChatFuncStartY = 2;
		
		mChatContentPosY = 148;
		
		mQuickPharsePosX  = 68;
		mQuickPharsePosY = 50;
		mQuickPharseStepY = 50;


        
		lineExpressionCount =7;
		mExpressionPosX = -210;
        mExpressionPosY = 58;

        mChatClipFuncMax = 300;
        mChatClipFuncMin = 250;

        mChatFriendPosY = 160;
        mChatFriendStepY = 86;
        mChatFriendPosX = 4;

		mContractClipOpoerationMin = 258;
        mContractClipOpoerationMax = 347;
		
		mVec_FriendRequestRedPoint = new Vector3 (72f, 22f, 0);
		mVec_FriendChatRedPoint = new Vector3 (-78f, 22f, 0);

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

		base.InitUI();

		mLabel_ContractTitle = mGO_ContactPart.transform.FindChild ("Title/Label_Title").GetComponent<UILabel> ();
		mLabel_FriendChatTitle = mGO_ChatPart.transform.FindChild ("LeftPart/Label_Title").GetComponent<UILabel>();
	}

	/// <summary>
	/// Needs InitUI to have found both labels first; the text comes from TextManager under the
	/// "Chat" and "Contract" keys.
	/// </summary>
	public override void OnLanguageChanged ()
	{
		base.OnLanguageChanged ();
		mLabel_FriendChatTitle.text = TextManager.GetTextByKey("Chat");
		mLabel_ContractTitle.text = TextManager.GetTextByKey ("Contract");
	}
}
