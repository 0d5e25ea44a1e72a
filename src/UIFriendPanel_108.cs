/*
 * Supplies this layout's start positions, steps and clip limits for the friend panel's chat
 * buttons, quick phrases, expressions, contacts, requests and searches, and shrinks the page
 * buttons that are not selected.
 */
using UnityEngine;

/// <summary>
/// 108版布局有变化，需要添加新类
/// </summary>
public class UIFriendPanel_108 : UIFriendPanel
{

    /// <summary>
    /// Every value is assigned before base.InitUI() runs, so anything the base builds during that
    /// call already sees these numbers instead of its own.
    /// </summary>
    protected override void InitUI()
    {
        // 下面几个从mTran.FindChild("Page_Chat/BtnList")看
        mChatFuncStartX = 0f;
        mChatFuncStepX = 60f;
        mChatFuncStartY = 0;

        // 这个是UILabel_Chat对象从Page_Chat的mTran.FindChild("UILabel_Chat")看
        mChatContentPosY = 233f;

        // 快捷语偏移
        mQuickPharsePosX = -78f;
        mQuickPharsePosY = 50f;
        mQuickPharseStepY = 50f;

        // 表情看Grid_ExpressionArea
        lineExpressionCount = 8;
        mExpressionPosX = -230f;
        mExpressionPosY = 58f;
        mExpressionStepX = 65f;

        // 通过创建UIFriendGrid，Init();然后InitUI(),发现看不出来，这个对象不是很奇怪
        mChatClipFuncMax = 300f;
        mChatClipFuncMin = 250f;
        mChatFriendPosY = 260f;
        mChatFriendStepY = 73f;
        mChatFriendPosX = 0;

        // FriendOpoeration
        mContractClipOpoerationMin = 258f;
        mContractClipOpoerationMax = 347f;

        // tran.FindChild("Page_Chat/BtnList") 每个Button的位置
        mVec_FriendRequestRedPoint = new Vector3(0f, 47f, 0f);

        mVec_FriendChatRedPoint = new Vector3(0f, 47f, 0f);

        // 好友对象
        mFriendContractPosX = -264f;
        mFriendContractPosY = 178f;
        mFriendContractStepX = 264f;
        mFriendContractStepY = 95f;

        mFriendRequestPosY = 65f;
        mFriendRequestStepY = 100f;
        mFriendRequestPosX = 0;

        mFriendSearchPosY = 65f;
        mFriendSearchStepY = 100;
        mFriendSearchPosX = 0;

        base.InitUI();
    }

    /// <summary>
    /// The base highlighting runs first; then the selected page button is drawn at full scale and
    /// the others at 0.8, and a null button is skipped.
    /// </summary>
    protected override void SetPageButtonHighLight(GameObject go, bool isHigh)
    {
        base.SetPageButtonHighLight(go, isHigh);

        Vector3 scale = new Vector3(0.8f, 0.8f, 0.8f);
        if (isHigh)
            scale = Vector3.one;

        if (go)
            go.transform.localScale = scale;
    }
}
