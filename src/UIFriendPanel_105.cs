/*
 * Sets the social panel's layout values for chat, friend contacts, room invitations, friend
 * requests and search, then runs the base setup. It also changes the request list's clip limit and
 * start Y when search is switched, and restyles the page tabs on highlight. A highlighted tab gets
 * a light purple icon tint and the _1 background sprite; an unhighlighted one gets a white tint
 * and the _0 sprite.
 */
using UnityEngine;

/// <summary>
/// nov11
/// 社交面板
/// </summary>
public class UIFriendPanel_105 : UIFriendPanel
{
    protected override void InitUI()
    {
        //重置聊天属性
        lineExpressionCount = 7;
        mChatFuncStartX = -206;
        mChatFuncStepX = 60;
        mChatFuncStartY = 0;
        mQuickPharsePosX = 0;
        mQuickPharsePosY = 50;
        mChatClipFuncMin = 270;
        mChatContentPosY = 166;
        mExpressionPosX = -211;
        mVec_FriendRequestRedPoint = new Vector3(-19f, 77f, 0f);
        mVec_FriendChatRedPoint = new Vector3(-19f, 36f, 0f);

        //重置好友
        mContractClipOpoerationMin = 300;
        mFriendContractPosX = -230;
        mFriendContractPosY = 143;
        mFriendContractStepX = 230;
        mFriendContractStepY = 100;

        //房间邀请好友
        mChatFriendPosY = 193;
        mChatFriendStepY = 72;
        mChatFriendPosX = 0;

        //好友请求列表
        mFriendRequestPosY = 98;
        mFriendRequestStepY = 90;
        mFriendRequestPosX = -10f;

        //查找好友
        mFriendSearchPosY = 98;
        mFriendSearchStepY = 90;
        mFriendSearchPosX = -10f;

        // This runs after every assignment above, so any of these fields the base setup reads
        // already hold the new values.
        base.InitUI();
    }
    protected override void SearchSwitch()
    {
        // These are set before base.SearchSwitch, so that call sees a clip limit of 470 and a
        // start Y of 185.
        mFriendRequestClipMax = 470;
        mFriendRequestPosY = 185;
        base.SearchSwitch();
    }

    //重写修改文理
    protected override void SetPageButtonHighLight(GameObject go, bool isHigh)
    {
        if (null != go)
        {
            UISprite mSprite_Background = go.transform.FindChild("Background").GetComponent<UISprite>();
            UISprite mSprite_Label = go.transform.FindChild("Sprite_Icon").GetComponent<UISprite>();

            mSprite_Label.color = isHigh ? new Color(234f / 255f, 181f / 255f, 251f / 255f) : new Color(1f, 1f, 1f);

            if (isHigh)
            {
                mSprite_Background.spriteName = "UI_Friend_BT_1";
            }
            else
            {
                mSprite_Background.spriteName = "UI_Friend_BT_0";
            }
        }
    }
}
