/*
 * Sets up the share pop-up. A collider under Content closes the pop-up on click. Seven share
 * objects under Content/Shares are found by name, and each is bound to its own share handler. Base
 * InitUI is not called here, so only what this method sets up is wired.
 */
using UnityEngine;

/// <summary>
/// 邀请弹框 -nov11
/// </summary>
public class UISharePanel_104 : UISharePanel
{
    protected override void InitUI()
    {
        mGO_Collider = mTran.FindChild("Content/Collider").gameObject;
        UIEventListener.Get(mGO_Collider).onClick = OnCloseShare;

        // Each share object is found by its exact child name; if a name is missing, FindChild
        // returns null and reading gameObject throws here.
        mGO_WeChat = transform.FindChild("Content/Shares/01UI_Share_WeChat").gameObject;
        mGO_ChatMoments = transform.FindChild("Content/Shares/02UI_Share_WeChatMoments").gameObject;
        mGO_WeiBo = transform.FindChild("Content/Shares/03UI_Share_WeiBo").gameObject;
        mGO_RenRen = transform.FindChild("Content/Shares/04UI_Share_RenRen").gameObject;
        mGO_DouBan = transform.FindChild("Content/Shares/05UI_Share_DouBan").gameObject;
        mGO_QQKongJian = transform.FindChild("Content/Shares/06UI_Share_QQKongJian").gameObject;
        mGO_QQ = transform.FindChild("Content/Shares/07UI_Share_QQ").gameObject;

        UIEventListener.Get(mGO_WeChat).onClick = OnShareWeChat;
        UIEventListener.Get(mGO_ChatMoments).onClick = OnShareWeChat_Moments;
        UIEventListener.Get(mGO_RenRen).onClick = OnShareRenRen;
        UIEventListener.Get(mGO_WeiBo).onClick = OnShareWeiBo;
        UIEventListener.Get(mGO_DouBan).onClick = OnShareDouBan;
        UIEventListener.Get(mGO_QQKongJian).onClick = OnShareQQKongJian;
        UIEventListener.Get(mGO_QQ).onClick = OnShareQQ;
    }
}
