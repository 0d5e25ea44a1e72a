/*
 * Friend panel variant: it presets layout values for chat, contacts, requests and search, then
 * hides the request title. It also changes the search layout, page highlighting, sending and red
 * packet closing.
 */
using UnityEngine;

public class UIFriendPanel_111 : UIFriendPanel
{
	protected override void InitUI ()
	{
		//表情配置
		lineExpressionCount = 7;
		mChatFuncStartX = -206f;
		mChatFuncStepX = 60f;
		mChatFuncStartY = 0;
		mQuickPharsePosX = 0f;
		mQuickPharsePosY = 50f;
		mChatClipFuncMin = 270f;
		mChatContentPosY = 166;
		mExpressionPosX = -211;
		mVec_FriendRequestRedPoint = new Vector3 (80, 15, 0);
		mVec_FriendChatRedPoint = new Vector3 (-296, 15, 0);

		mContractClipOpoerationMin = 288f;
		mFriendContractPosX = -260f;
		mFriendContractPosY = 108f;
		mFriendContractStepX = 265f;
		mFriendContractStepY = 110f;
		mChatFriendPosY = 150;
		mChatFriendStepY = 72f;
		mChatFriendPosX = 0;
		mFriendRequestPosY = 123;
		mFriendRequestStepY = 83;
		mFriendRequestPosX = 0;
		mFriendSearchPosY = 123;
		mFriendSearchStepY = 83;
		mFriendSearchPosX = 0;
		
		// The layout fields above are assigned first so that base setup runs with them in place.
		base.InitUI (); 

		if (mLabel_FriendRequestTitle != null) {
			mLabel_FriendRequestTitle.gameObject.SetActive (false);
		}

	}

	protected override void SearchSwitch()
	{
		// The request clip and start Y change before the base switch runs.
		mFriendRequestClipMax = 470;
		mFriendRequestPosY = 185;	
		base.SearchSwitch ();
	}

	protected override void SetPageButtonHighLight(GameObject go, bool isHigh)
	{
		if (null != go) {
			// Highlighting only sets the CheckMark child's alpha to 1 or 0; a null object is
			// ignored.
			UISprite spr = go.transform.FindChild("CheckMark").GetComponent<UISprite>();
			spr.alpha = isHigh ? 1 : 0;
		}
	}

	protected override void Button_Send(GameObject go)
	{
		base.Button_Send(go);
		if (mGO_MessageInput != null)
		{
			mGO_MessageInput.PlayReverse();
		}
	}


	public override void Close_RedPacket(GameObject obj)
	{
		base.Close_RedPacket(obj);
		//隐藏
		OpenFuncAnimation (false);
	}
}
