/*
 * A share panel that binds click handlers to seven share buttons and a background collider, and
 * relabels those buttons from the text table. InitUI, which overrides the base panel's setup, has
 * to run before OnLanguageChanged, because the latter reads the GameObject fields that InitUI
 * fills. Clicking the collider hides this panel through UIManager. The two WeChat buttons call
 * ThirdPartyLogin and then play the click sound, while the other five only play the sound.
 */
using UnityEngine;

public class UISharePanel : BaseUIPanel
{
    protected GameObject mGO_Collider = null;

    protected GameObject mGO_WeChat = null;
    protected GameObject mGO_ChatMoments = null;
    protected GameObject mGO_RenRen = null;
    protected GameObject mGO_WeiBo = null;
    protected GameObject mGO_DouBan = null;
    protected GameObject mGO_QQKongJian = null;
    protected GameObject mGO_QQ = null; 
    
    protected override void InitUI()
    {
        base.InitUI();
        // The collider path is resolved from the base class's mTran, while the buttons are
        // resolved from transform. A missing path makes FindChild return null and then .gameObject
        // throws.
        mGO_Collider = mTran.FindChild("Content/Collider").gameObject;
        UIEventListener.Get(mGO_Collider).onClick = OnCloseShare;

        mGO_WeChat = transform.FindChild("Content/Shares/UI_Share_WeChat").gameObject;
        mGO_ChatMoments = transform.FindChild("Content/Shares/UI_Share_WeChatMoments").gameObject;
        mGO_RenRen = transform.FindChild("Content/Shares/UI_Share_RenRen").gameObject;
        mGO_WeiBo = transform.FindChild("Content/Shares/UI_Share_WeiBo").gameObject;
        mGO_DouBan = transform.FindChild("Content/Shares/UI_Share_DouBan").gameObject;
        mGO_QQKongJian = transform.FindChild("Content/Shares/UI_Share_QQKongJian").gameObject;
        mGO_QQ = transform.FindChild("Content/Shares/UI_Share_QQ").gameObject;
        // Assigning onClick replaces any handler already on the listener, so a second InitUI
        // rebinds rather than stacking calls.
        UIEventListener.Get(mGO_WeChat).onClick = OnShareWeChat;
        UIEventListener.Get(mGO_ChatMoments).onClick = OnShareWeChat_Moments;
        UIEventListener.Get(mGO_RenRen).onClick = OnShareRenRen;
        UIEventListener.Get(mGO_WeiBo).onClick = OnShareWeiBo;
        UIEventListener.Get(mGO_DouBan).onClick = OnShareDouBan;
        UIEventListener.Get(mGO_QQKongJian).onClick = OnShareQQKongJian;
        UIEventListener.Get(mGO_QQ).onClick = OnShareQQ;
    }

    protected void OnCloseShare( GameObject go )
    {
        // Hides this panel by its PanelID through the shared UIManager instance, with no click
        // sound, unlike the share buttons.
        TSingleton<UIManager>.Instance.HidePanel(PanelID, null);
    }

    protected void OnShareWeChat( GameObject go )
    {
        ThirdPartyLogin.Instance.ShareWeChat();
        SoundManager.Instance.PlaySound("ButtonClick");
    }

    protected void OnShareWeChat_Moments(GameObject go)
    {
        ThirdPartyLogin.Instance.ShareWeChatMoments();
        SoundManager.Instance.PlaySound("ButtonClick");
    }

    /// <summary>
    /// This button has no share action and only plays the click sound; the same holds for the four
    /// handlers below.
    /// </summary>
    protected void OnShareWeiBo( GameObject go )
    {
        SoundManager.Instance.PlaySound("ButtonClick");
    }

    protected void OnShareRenRen( GameObject go )
    {
        SoundManager.Instance.PlaySound("ButtonClick");
    }

    protected void OnShareDouBan( GameObject go )
    {
        SoundManager.Instance.PlaySound("ButtonClick");
    }

    protected void OnShareQQKongJian( GameObject go )
    {
        SoundManager.Instance.PlaySound("ButtonClick");
    }

    protected void OnShareQQ( GameObject go )
    {
        SoundManager.Instance.PlaySound("ButtonClick");
    }

    /// <summary>
    /// Each button needs a Label_Name child carrying a UILabel or this throws; the text keys are
    /// assigned to buttons exactly as listed.
    /// </summary>
    public override void OnLanguageChanged()
    {
        mGO_WeChat.transform.FindChild("Label_Name").GetComponent<UILabel>().text = TextManager.GetTextByKey("WeChat");
        mGO_ChatMoments.transform.FindChild("Label_Name").GetComponent<UILabel>().text = TextManager.GetTextByKey("WeChat_Friend");
        mGO_RenRen.transform.FindChild("Label_Name").GetComponent<UILabel>().text = TextManager.GetTextByKey("RenRenWeb");
        mGO_WeiBo.transform.FindChild("Label_Name").GetComponent<UILabel>().text = TextManager.GetTextByKey("Microblog");
        mGO_DouBan.transform.FindChild("Label_Name").GetComponent<UILabel>().text = TextManager.GetTextByKey("DouBanWeb");
        mGO_QQKongJian.transform.FindChild("Label_Name").GetComponent<UILabel>().text = TextManager.GetTextByKey("QQ");
        mGO_QQ.transform.FindChild("Label_Name").GetComponent<UILabel>().text = TextManager.GetTextByKey("QQ_Space");

    }


}
