/// <summary>
/// Sets the friend panel's layout values for chat buttons, quick phrases, expressions, clip bounds,
/// the friend, contact, request and search lists, then runs the base setup, so every value is
/// assigned before base.InitUI. Switching to search first overrides the request list's clip maximum
/// and start Y, then runs the base switch.
/// </summary>
public class UIFriendPanel_107:UIFriendPanel
{
    protected override void InitUI()
    {
        mChatFuncStartX = -207;
        mChatFuncStepX = 55f;
        mChatFuncStartY = -30;
        mChatContentPosY = 166f;
        mQuickPharsePosX = 88;
        mQuickPharsePosY = 50;
        lineExpressionCount = 7;
        mExpressionPosX = -209;

        mChatClipFuncMax = 344;
        mChatClipFuncMin = 274;

        mChatFriendPosY = 175;
        mChatFriendStepY = 78;
        mChatFriendPosX = 0;

        mFriendContractPosX = -230;
        mFriendContractPosY = 155;
        mFriendContractStepX = 240;
        mFriendContractStepY = 106;

        mContractClipOpoerationMin = 320;
        mContractClipOpoerationMax = 400;

        mFriendRequestPosY = 114;
        mFriendRequestStepY = 100;
        mFriendRequestPosX = -8;

        mFriendSearchPosY = 114;
        mFriendSearchStepY = 100;
        mFriendSearchPosX = -8;

        base.InitUI();
    }

    protected override void SearchSwitch()
    {
        mFriendRequestClipMax = 470;
        mFriendRequestPosY = 202;

        base.SearchSwitch();
    }
}
