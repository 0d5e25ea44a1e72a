/*
 * Binds a normal account name and password to the current user. OnButton_Sure checks that all
 * fields are filled, that the passwords match, that the account is at most 14 characters and the
 * password 6 to 14. It then keeps the pair in fields and sends ReqBindAccount.
 * BindAccountOnComplete must run after that request. It uses the kept pair to set the user's
 * account name, rebuild GameManager's login info with a salted MD5 hash, save the login, and clear
 * the pair. ShowPanel also clears the pair, so a reopening before completion would leave it empty.
 */
using UnityEngine;

/// <summary>
/// 绑定账号
/// </summary>
public class UIBindAccountPanel : BaseUIPanel
{
    private UIInput mInput_Account;
    private UIInput mInput_Psd;
    private UIInput mInput_SurePsd;
    private GameObject mGO_ButtonSure;      //确定按钮

    private UILabel mLabel_Title;            //标题Label
    private UILabel mLabel_AccountName;     //账号Label
    private UILabel mLabel_PsdName;         //密码Label
    private UILabel mLabel_SurePsdName;     //确认密码Label

    /// <summary>
    /// Hold the validated pair between the request and BindAccountOnComplete.
    /// </summary>
    private string mAccountName;
    private string mAccountPassword;
    protected override void InitUI()
    {
        base.InitUI();


        GameObject go = mTran.FindChild("Content/Button_Close").gameObject;
        UIEventListener.Get(go).onClick = OnButton_Close;

        mInput_Account = mTran.FindChild("Content/Account/Input").GetComponent<UIInput>();
        mInput_Psd = mTran.FindChild("Content/Password/Input").GetComponent<UIInput>();
        mInput_SurePsd = mTran.FindChild("Content/SurePassword/Input").GetComponent<UIInput>();
        mGO_ButtonSure = mTran.FindChild("Content/Button_Sure").gameObject;
        UIEventListener.Get(mGO_ButtonSure).onClick = OnButton_Sure;

        mLabel_Title = mTran.FindChild("Content/Title/Label_Title").GetComponent<UILabel>();
        mLabel_AccountName = mTran.FindChild("Content/Account/Label").GetComponent<UILabel>();
        mLabel_PsdName = mTran.FindChild("Content/Password/Label").GetComponent<UILabel>();
        mLabel_SurePsdName = mTran.FindChild("Content/SurePassword/Label").GetComponent<UILabel>();

        mInput_Account.inputType = UIInput.InputType.Standard;
        // Username validation applies to the account field, while both password fields accept any
        // text, unlike the digit-only bank inputs.
        mInput_Account.validation = UIInput.Validation.Username;
        mInput_Account.keyboardType = UIInput.KeyboardType.Default;

        mInput_Psd.inputType = UIInput.InputType.Password;
        mInput_Psd.validation = UIInput.Validation.None;
        mInput_Psd.keyboardType = UIInput.KeyboardType.Default;

        mInput_SurePsd.inputType = UIInput.InputType.Password;
        mInput_SurePsd.validation = UIInput.Validation.None;
        mInput_SurePsd.keyboardType = UIInput.KeyboardType.Default;
    }

    public override void ShowPanel(System.Action action = null)
    {
        mInput_Account.value = string.Empty;
        mInput_Psd.value = string.Empty;
        mInput_SurePsd.value = string.Empty;
        // The pending pair is cleared along with the inputs.
        mAccountName = string.Empty;
        mAccountPassword = string.Empty;
        base.ShowPanel(action);
    }

    private void OnButton_Close(GameObject obj)
    {
        SoundManager.Instance.PlaySound("ButtonClick");
        UIManager.Instance.HidePanel(PanelID);
    }

    private void OnButton_Sure(GameObject obj)
    {
        SoundManager.Instance.PlaySound("ButtonClick");

        // All three values are trimmed, so surrounding spaces are neither checked nor stored.
        string accountName = mInput_Account.value.Trim();
        string accountPassword = mInput_Psd.value.Trim();
        string accountSurePassword = mInput_SurePsd.value.Trim();

        //空
        if (string.IsNullOrEmpty(accountName))
        {
            UIManager.Instance.ShowNoteMessage(TextManager.GetTextByKey("User_Account_Null"), 0.5f);
            return;
        }

        if (string.IsNullOrEmpty(accountPassword))
        {
            UIManager.Instance.ShowNoteMessage(TextManager.GetTextByKey("Psd_Null"), 0.5f);
            return;
        }

        if (string.IsNullOrEmpty(accountSurePassword))
        {
            UIManager.Instance.ShowNoteMessage(TextManager.GetTextByKey("Psd_Null"), 0.5f);
            return;
        }

        //密码不一致
        if (!accountSurePassword.Equals(accountPassword))
        {
            UIManager.Instance.ShowNoteMessage(TextManager.GetTextByKey("Psd_Different"), 0.5f);
            return;
        }

        //账号至多14位
        int tempInt = accountName.Length;
        if (tempInt > 14)
        {
            UIManager.Instance.ShowNoteMessage(TextManager.GetTextByKey("User_Account_Len_Limit"), 0.5f);
            return;
        }

        //密码14位至6位
        tempInt = accountSurePassword.Length;
        // For example, 5 characters are rejected, 6 and 14 pass, and 15 are rejected.
        if (tempInt < 6 || tempInt > 14)
        {
            UIManager.Instance.ShowNoteMessage(TextManager.GetTextByKey("User_Psd_Len_Limit"), 0.5f);
            return;
        }

        // The fields are set only after every check passes, so they hold validated values only.
        mAccountName = accountName;
        mAccountPassword = accountSurePassword;
        //提交绑定
        UIManager.Instance.ShowNetWorkMessage(TextManager.GetTextByKey("Request_Bind_Account"), 5, TextManager.GetTextByKey("NetWorkOrrer"), null);
        NetController.Instance.ReqBindAccount(mAccountName, mAccountPassword);
    }

    public void BindAccountOnComplete()
    {
        User.Instance.UserInfo.szAccountName = mAccountName;
        // The hash combines the name, the password and CommonManager.mLoginSalt; this hash, not
        // the plain password, goes into the login info.
        string tempStr = CommonManager.GetMd5StaticLoginPasswd(mAccountName, mAccountPassword, CommonManager.mLoginSalt);
        // Marks the login as a normal account and keeps the current nickname.
        GameManager.Instance.mLoginInfo.Init(mAccountName, tempStr, E_ACCOUNT_TYPE.E_ACCOUNT_TYPE_NORMAL, User.Instance.UserInfo.szNickName);
        LoginInfo tmpLoginInfo = GameManager.Instance.mLoginInfo;
        // Saves the account name just written to UserInfo together with the hashed password read
        // back from mLoginInfo.
        User.Instance.SaveUserLoginInfo(User.Instance.UserInfo.szAccountName, tmpLoginInfo.Password, tmpLoginInfo.LoginType);

        // Clearing drops the plain password once the hash is saved.
        mAccountName = string.Empty;
        mAccountPassword = string.Empty;
    }

    public override void OnLanguageChanged()
    {
        base.OnLanguageChanged();

        mLabel_Title.text = TextManager.GetTextByKey("Bind_Accout");
        // A colon is appended after each localized field name.
        mLabel_AccountName.text = TextManager.GetTextByKey("Account") + ":";
        mLabel_PsdName.text = TextManager.GetTextByKey("Password") + ":";
        mLabel_SurePsdName.text = TextManager.GetTextByKey("Sure_Psd") + ":";
        mInput_Account.label.text = TextManager.GetTextByKey("Account_Input");
        mInput_Psd.label.text = TextManager.GetTextByKey("Pls_Input_Psd");
        mInput_SurePsd.label.text = TextManager.GetTextByKey("Pls_Input_Psd_Again");
        mGO_ButtonSure.transform.FindChild("Label").GetComponent<UILabel>().text = TextManager.GetTextByKey("Sure");
    }
}
