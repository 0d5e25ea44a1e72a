/*
 * Shows the player's account panel. InitUI looks up the title, nickname and head-portrait widgets
 * under the panel transform and binds the two buttons. SetPanelData fills the nickname and
 * portrait from an SUserDetailInfo, and OnLanguageChanged rewrites the localized texts. InitUI has
 * to run before SetPanelData or OnLanguageChanged, since both use the fields it fills.
 */
using UnityEngine;

public class UIAccount : BaseUIPanel
{
  
    private UILabel mLabel_Title = null;
    private UIButton mButton_BackClose = null;

    private UIButton mButton_ChangeID = null;
    private UILabel mLabel_NickName = null;
    private UISprite mSprite_HeadPortait = null;

    protected override void InitUI()
    {
        base.InitUI();
        mLabel_Title = mTran.FindChild("Content/Top/Title/Label_Title").GetComponent<UILabel>();
        mButton_BackClose = mTran.FindChild("Content/Top/Button_Close").GetComponent<UIButton>();

        mButton_ChangeID = mTran.FindChild("Content/Button_ChangeID").GetComponent<UIButton>();
        mLabel_NickName = mTran.FindChild("Content/Label_NickName").GetComponent<UILabel>();
        mSprite_HeadPortait = mTran.FindChild("Content/UI_HeadPortaitGrid/Sprite_HeadPortaitGrid").GetComponent<UISprite>();
        EventDelegate.Set(mButton_BackClose.onClick, OnBtnClose);
        EventDelegate.Set(mButton_ChangeID.onClick, OnBtnChagneID);
    }
    public override void ShowPanel(System.Action action = null)
    {
        base.ShowPanel(action);
    }

    public override void HidePanel(System.Action action=null)
    {
        base.HidePanel(action);
    }
    public void SetPanelData(SUserDetailInfo user)
    {
        mLabel_NickName.text = user.szNickName;
        GlobleConst.SetUserHeadPortaitUnique(mSprite_HeadPortait.gameObject, user.iImageNO);
    }

    private void OnBtnChagneID()
    {
        // Switching account hides every open panel first, so only the Login panel stays visible
        // afterwards.
        TSingleton<UIManager>.Instance.HidePanelAll();
        TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.Login);
    }

    public void OnBtnClose() {
        // Hides just this panel by its own PanelID, unlike the account switch above, which hides
        // all of them.
        TSingleton<UIManager>.Instance.HidePanel(PanelID);   
    }

    public override void OnLanguageChanged()
    {
        base.OnLanguageChanged();
        mLabel_Title.text = TextManager.GetTextByKey("Account");
        // The change-account caption is looked up under the button's child named Label on every
        // language change rather than cached in InitUI.
        mButton_ChangeID.transform.FindChild("Label").GetComponent<UILabel>().text = TextManager.GetTextByKey("Change_Account");
    }

    public override void AniIn(EventDelegate.Callback callBack)
    {
        
    }
    public override void AniOut(EventDelegate.Callback callBack)
    {
    
    }
}
