/*
 * Share panel whose InitUI replaces the base setup. A collider closes the share, and seven share
 * targets under Content/Shares are each bound to their own handler.
 */
using UnityEngine;

public class UISharePanel_106:UISharePanel
{

    protected override void InitUI()
    {
        mGO_Collider = mTran.FindChild("Content/Collider").gameObject;

        UIEventListener.Get(mGO_Collider).onClick = OnCloseShare;

        // The numeric prefixes are part of the child names and must match the prefab exactly, or
        // FindChild returns null and reading gameObject throws.
        mGO_WeChat = base.transform.FindChild("Content/Shares/01UI_Share_WeChat").gameObject;
        mGO_ChatMoments = base.transform.FindChild("Content/Shares/02UI_Share_WeChatMoments").gameObject;
        mGO_WeiBo = base.transform.FindChild("Content/Shares/03UI_Share_WeiBo").gameObject;
        mGO_RenRen = base.transform.FindChild("Content/Shares/04UI_Share_RenRen").gameObject;
        mGO_DouBan = base.transform.FindChild("Content/Shares/05UI_Share_DouBan").gameObject;
        mGO_QQKongJian = base.transform.FindChild("Content/Shares/06UI_Share_QQKongJian").gameObject;
        mGO_QQ = base.transform.FindChild("Content/Shares/07UI_Share_QQ").gameObject;

        UIEventListener.Get(mGO_WeChat).onClick = OnShareWeChat;
        UIEventListener.Get(mGO_ChatMoments).onClick = OnShareWeChat_Moments;
        UIEventListener.Get(mGO_RenRen).onClick = OnShareRenRen;
        UIEventListener.Get(mGO_WeiBo).onClick = OnShareWeiBo;
        UIEventListener.Get(mGO_DouBan).onClick = OnShareDouBan;
        UIEventListener.Get(mGO_QQKongJian).onClick = OnShareQQKongJian;
        UIEventListener.Get(mGO_QQ).onClick = OnShareQQ;
    }
}
