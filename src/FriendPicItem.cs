/*
 * Shows an image message in the friend chat: the sender's portrait, looked up by Uin, and the
 * message's texture. Clicking the texture asks the friend panel to show it large.
 */
using UnityEngine;

public class FriendPicItem : ChatInterface
{

    UITexture mTex;
    Texture2D mTex2D;

    UISprite mSpr_Portrait;

    protected override void InitUI()
    {
        base.InitUI();
        mTalkType = _talk_content_type_e.E_TALK_CONTENT_TYPE_FILE;
        mTex = mTran.FindChild("UITexture").GetComponent<UITexture>();
        mSpr_Portrait = mTran.FindChild("Sprite_portrait").GetComponent<UISprite>();

        UIEventListener.Get(mTex.gameObject).onClick = ChatContontClick;
        // UIDragScrollView passes drags on the image to the enclosing scroll view, so the picture
        // does not block list scrolling.
        mTex.gameObject.AddComponent<UIDragScrollView>();
    }

    public override void InitDara(ChartContent mChartContent)
    {
        base.InitDara(mChartContent);
        TUserInfo user = TSingleton<User>.Instance.GetTUserInfoByID(mChartContent.Uin);
        if (user != null)
        {
            GlobleConst.SetUserHeadPortaitUnique(mSpr_Portrait.gameObject, user.m_ucImageNo);
        }
        mTex2D = mChartContent.mTex2D;
        mTex.mainTexture = mTex2D;
    }

    public override void ChatContontClick(GameObject obj)
    {
        UIFriendPanel panel = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Friend, true) as UIFriendPanel;
        panel.Show_BigTex(mTex2D);
    }

    /// <summary>
    /// Changes only the texture that a click enlarges, while mTex.mainTexture keeps the one set in
    /// InitDara.
    /// </summary>
    public void SetTex2D(Texture2D tex2d)
    {
        mTex2D = tex2d;
    }
}
