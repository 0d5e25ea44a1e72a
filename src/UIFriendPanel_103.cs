/*
 * Sets the chat, contact, friend-request and search layout values for this skin before base setup
 * runs. It then finds the contact and chat title labels, which OnLanguageChanged fills with
 * localized text.
 */
using UnityEngine;


public class UIFriendPanel_103 : UIFriendPanel
{

    UILabel mLabel_ContractTitle;
    UILabel mLabel_FriendChatTitle;
    #region Function  

    protected override void InitUI()
    {
        mChatFuncStartX = -313;
        mChatContentPosY = 209;
        mQuickPharsePosY = 50;
        lineExpressionCount = 10;
        mExpressionPosX = -317;
        mChatClipFuncMax = 428;
        mChatClipFuncMin = 358;

        mChatFriendPosY = 230;
        mChatFriendStepY = 85;
        mChatFriendPosX = 0;
        mContractClipOpoerationMin = 380;
        mContractClipOpoerationMax = 480;
        mFriendContractPosX = -362;
        mFriendContractPosY = 184;
        mFriendContractStepX = 362;
        mFriendContractStepY = 100;


        mFriendRequestPosY = 182;
        mFriendRequestStepY = 100;
        mFriendRequestPosX = 0;
        mFriendSearchPosY = 182;
        mFriendSearchStepY = 100;
        mFriendSearchPosX = 0;
        base.InitUI();

        // The titles are looked up only after base setup. OnLanguageChanged writes to both labels,
        // so it relies on InitUI having run first.
        mLabel_ContractTitle = mGO_ContactPart.transform.FindChild("Title/Label_Title").GetComponent<UILabel>();
        mLabel_FriendChatTitle = mGO_ChatPart.transform.FindChild("LeftPart/Label_Title").GetComponent<UILabel>();
    }

    /// <summary>
    /// The override is empty and does not call the base, so searching does not switch anything
    /// here.
    /// </summary>
    protected override void SearchSwitch()
    {
    }

    public override void OnLanguageChanged()
    {
        base.OnLanguageChanged();
        // Base text updates run first, then the two titles this class owns.
        mLabel_FriendChatTitle.text = TextManager.GetTextByKey("Chat");
        mLabel_ContractTitle.text = TextManager.GetTextByKey("Contract");
       
    }

    #endregion
}
