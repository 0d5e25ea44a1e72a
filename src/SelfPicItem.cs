/*
 * Chat entry for an image the local player sent. It shows the player's own portrait and the
 * message texture, and wires the sending and failed markers to ReSend. A click on the image opens
 * it full size in the friend panel.
 */
using UnityEngine;

public class SelfPicItem : ChatInterface_S
{
    private UITexture mTex                      = null;         // 图片
    UISprite mSpr_Portrait                      = null;

    Texture2D mTex2D = null;

	protected override void InitUI ()
	{
        base.InitUI();

        mTalkType = _talk_content_type_e.E_TALK_CONTENT_TYPE_FILE;
        mTex = mTran.FindChild("UITexture").GetComponent<UITexture>();
        mSpr_Portrait = mTran.FindChild("Sprite_portrait").GetComponent<UISprite>();

        UIEventListener.Get(mTex.gameObject).onClick = ChatContontClick;
        // With UIDragScrollView, dragging on the image still scrolls the chat list instead of
        // being taken by the click target.
        mTex.gameObject.AddComponent<UIDragScrollView>();

        mObj_Sending = mTran.FindChild("Sprite_State").gameObject;
        mObj_SendError = mTran.FindChild("Sprite_Fail").gameObject;
        UIEventListener.Get(mObj_SendError).onClick = ReSend;
        mObj_Sending.SetActive(false);
        mObj_SendError.SetActive(false);
	}

	public override void InitDara(ChartContent mChartContent)
    {
        base.InitDara(mChartContent);

        // 图片设置
        GlobleConst.SetUserHeadPortaitUnique(mSpr_Portrait.gameObject, (int)TSingleton<User>.Instance.UserInfo.iImageNO);

        mTex2D = mChartContent.mTex2D;
        mTex.mainTexture = mTex2D;
    }

    public override void ChatContontClick(GameObject obj)
    {
        // 打开图片
        UIFriendPanel mUIPanel = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Friend, true) as UIFriendPanel;
        // The friend panel is looked up on each click and given the same Texture2D reference shown
        // in the list.
        mUIPanel.Show_BigTex(mTex2D);
    }
}
