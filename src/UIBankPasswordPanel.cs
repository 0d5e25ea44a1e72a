/*
 * A panel that prompts for the numeric bank password. On confirm, it hashes the entry with the
 * current user's ID, caches the hash on User, passes it to the callback given to SetPanelData, and
 * then hides. InitUI binds the buttons and masks the input, ShowPanel clears the previous entry on
 * each opening, and OnLanguageChanged fills the localized texts.
 */
using UnityEngine;

/// <summary>
/// 银行密码输入面板
/// </summary>
public class UIBankPasswordPanel : BaseUIPanel
{
    private UIInput mInput_BankPsd;
    private GameObject mButton_Sure;

    /// <summary>
    /// Receives the hashed password, not the typed text; ShowPanel does not clear it, so it stays
    /// set across openings until SetPanelData replaces it.
    /// </summary>
    private System.Action<string> mActionSure;

    private UILabel mLabel_Title;
    private UILabel mLabel_PsdName;
    private UILabel mLabel_InputPsd;

    public UIBankPasswordPanel()
    {
    }

    protected override void InitUI()
    {
        base.InitUI();
        mLabel_Title = this.mTran.FindChild("Content/Title/Label_Title").GetComponent<UILabel>();
        mLabel_PsdName = this.mTran.FindChild("Content/BankPassword/Label").GetComponent<UILabel>();
        mLabel_InputPsd = this.mTran.FindChild("Content/BankPassword/Input/Label").GetComponent<UILabel>();

        mInput_BankPsd = this.mTran.FindChild("Content/BankPassword/Input").GetComponent<UIInput>();
        mButton_Sure = this.mTran.FindChild("Content/Btn_OK").gameObject;

        //绑定按钮事件
        GameObject closeBtn = mTran.FindChild("Content/Btn_Close").gameObject;
        UIEventListener.Get(closeBtn).onClick = Button_Close;
        UIEventListener.Get(mButton_Sure).onClick = Button_Sure;

        //设置密文格式
        mInput_BankPsd.inputType = UIInput.InputType.Password;
        // Integer validation with a number pad limits typing to integer characters.
        mInput_BankPsd.validation = UIInput.Validation.Integer;
        mInput_BankPsd.keyboardType = UIInput.KeyboardType.NumberPad;
    }

    public override void ShowPanel(System.Action action = null)
    {
        // Clearing before base.ShowPanel means a reopened panel never shows the earlier entry.
        mInput_BankPsd.value = string.Empty;
        base.ShowPanel(action);
    }

    public void SetPanelData(System.Action<string> onSure = null)
    {
        mActionSure = onSure;
    }

    private void Button_Close(GameObject go)
    {
        SoundManager.Instance.PlaySound("ButtonClick");
        UIManager.Instance.HidePanel(PanelID);
    }

    private void Button_Sure(GameObject go)
    {
        SoundManager.Instance.PlaySound("ButtonClick");
        // Trimming makes input of only spaces count as empty.
        string tempPsd = mInput_BankPsd.value.Trim();

        //密码不能为空，要求输入银行密码
        if (string.IsNullOrEmpty(tempPsd))
        {
            UIManager.Instance.ShowNoteMessage(TextManager.GetTextByKey("Psd_Null"), 0.5f);
            return;
        }

        //获取用户唯一ID生成MD5
        int userId = User.Instance.UserInfo.uiUserID;
        // The hash combines the user ID, the trimmed entry and CommonManager.mstate; only this
        // hash leaves the panel.
        string userPsd = CommonManager.GenMd5StaticPasswd(userId, tempPsd, CommonManager.mstate);
        // The hash is stored on User before the callback runs.
        User.Instance.KeepTempPsd(userPsd, false);

        if (mActionSure != null)
        {
            mActionSure(userPsd);
        }
        // Hiding comes after the callback, so the callback runs while the panel is still shown.
        UIManager.Instance.HidePanel(PanelID);
    }

    public override void OnLanguageChanged()
    {
        base.OnLanguageChanged();

        this.mLabel_Title.text = TextManager.GetTextByKey("Password");
        this.mLabel_PsdName.text = TextManager.GetTextByKey("Bank_Psd");
        this.mLabel_InputPsd.text = TextManager.GetTextByKey("Pls_Input_Psd");
        mButton_Sure.transform.FindChild("Label").GetComponent<UILabel>().text = TextManager.GetTextByKey("Sure");
    }

    /// <summary>
    /// Empty overrides: there is no in/out animation, and the callBack argument is never invoked.
    /// </summary>
    public override void AniIn( EventDelegate.Callback callBack )
    {
    }
    
    public override void AniOut( EventDelegate.Callback callBack )
    {
    }
}
