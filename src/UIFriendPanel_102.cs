/*
 * Friend panel variant that adds only its own layout numbers and a localized title to the shared
 * UIFriendPanel behaviour.
 */
using UnityEngine;

public class UIFriendPanel_102 : UIFriendPanel {
    #region UIMemberShip
    protected UILabel mLabel_FriendTitle;

    #endregion

    #region InitUI
    protected override void InitUI() {
        // All layout values are assigned before base.InitUI() is called, so they are already in
        // place when the shared setup runs.
        mChatFuncStartX = -216f;
        mChatFuncStepX = 50f;
        mChatFuncStartY = 0f;
        mExpressionPosX = -245f;
        mQuickPharsePosX = 69;
        mQuickPharsePosY = 50;
        mChatClipFuncMax = 300;
        mChatClipFuncMin = 251;
        mChatContentPosY = 147f;
        mExpressionPosX = -211;
        lineExpressionCount = 7;
        mVec_FriendRequestRedPoint = new Vector3(40, 16, 0);
        mVec_FriendChatRedPoint = new Vector3(38, 12, 0);

        mContractClipOpoerationMin = 247;
        mContractClipOpoerationMax = 347;
        mFriendContractPosX = -270;
        mFriendContractPosY = 124;
        mFriendContractStepX = 270;
        mFriendContractStepY = 100;
        mChatFriendPosY = 158;
        mChatFriendStepY = 86;
        mChatFriendPosX = 5;
        mFriendRequestPosY = 130;
        mFriendRequestStepY = 84;
        mFriendRequestPosX = 0;
        mFriendSearchPosY = 130;
        mFriendSearchStepY = 84;
        mFriendSearchPosX = 0;
        // The title label is optional and is looked up only if
        // Content/FriendPart/Title/Label_Title exists in this prefab.
        if (mTran.FindChild("Content/FriendPart/Title/Label_Title")) {
            mLabel_FriendTitle = mTran.FindChild("Content/FriendPart/Title/Label_Title").GetComponent<UILabel>();
        }

        base.InitUI();
    }
    #endregion

    /// <summary>
    /// The override has an empty body, so calling SearchSwitch does nothing in this panel.
    /// </summary>
    protected override void SearchSwitch() {
        
    }

    public override void OnLanguageChanged() {
        base.OnLanguageChanged();
        // The same path check guards the assignment, because mLabel_FriendTitle stays null when
        // the label is missing.
        if (mTran.FindChild("Content/FriendPart/Title/Label_Title")) {
            mLabel_FriendTitle.text = TextManager.GetTextByKey("Friend");
        }
    }
}	
