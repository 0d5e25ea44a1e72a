/*
 * Lets the logged-in user change their password. The account label shows the account name, three
 * masked inputs take the old, new and repeated password, and the Sure button checks them and sends
 * the change request. OnButton_Sure keeps the account name and new password in fields.
 * ModifyOnComplete later turns them into the saved login password and clears them. It therefore
 * depends on running after a request has been sent and before SetPanelData clears those fields.
 */
using UnityEngine;
using System;

public class UIModifyUserPasswordPanel : BaseUIPanel
{
    UILabel mLabel_Account;
    UIInput mInput_OldPsd;
    UIInput mInput_NewPsd;
    UIInput mInput_SurePsd;
    GameObject mGO_ButtonSure;
    UILabel mLabel_Title;
    UILabel mLabel_AccountName;
    UILabel mLabel_OldPsdName;
    UILabel mLabel_NewPsdName;
    UILabel mLabel_SurePsdName;
    /// <summary>
    /// Account name and new password of the request in progress. Both are empty at any other time.
    /// </summary>
    private string mPassword;
    private string mAccountName;
  
    #region common

    protected override void InitUI()
    {
        base.InitUI();
        GameObject go_Close = mTran.FindChild("Content/Button_Close").gameObject;
        UIEventListener.Get(go_Close).onClick = OnButton_Close;

        mLabel_Account = mTran.FindChild("Content/Account/Input/Label").GetComponent<UILabel>();
        mInput_OldPsd = mTran.FindChild("Content/OldPassword/Input").GetComponent<UIInput>();
        mInput_NewPsd = mTran.FindChild("Content/NewPassword/Input").GetComponent<UIInput>();
        mInput_SurePsd = mTran.FindChild("Content/SurePassword/Input").GetComponent<UIInput>();

        mGO_ButtonSure = mTran.FindChild("Content/Button_Sure").gameObject;
        UIEventListener.Get(mGO_ButtonSure).onClick = OnButton_Sure;

        mLabel_Title = mTran.FindChild("Content/Title/Label_Title").GetComponent<UILabel>();
        mLabel_AccountName = mTran.FindChild("Content/Account/Label").GetComponent<UILabel>();
        mLabel_OldPsdName = mTran.FindChild("Content/OldPassword/Label").GetComponent<UILabel>();
        mLabel_NewPsdName = mTran.FindChild("Content/NewPassword/Label").GetComponent<UILabel>();
        mLabel_SurePsdName = mTran.FindChild("Content/SurePassword/Label").GetComponent<UILabel>();

        // All three inputs mask their text, accept any characters and use the default keyboard.
        mInput_OldPsd.inputType = UIInput.InputType.Password;
        mInput_OldPsd.validation = UIInput.Validation.None;
        mInput_OldPsd.keyboardType = UIInput.KeyboardType.Default;

        mInput_NewPsd.inputType = UIInput.InputType.Password;
        mInput_NewPsd.validation = UIInput.Validation.None;
        mInput_NewPsd.keyboardType = UIInput.KeyboardType.Default;

        mInput_SurePsd.inputType = UIInput.InputType.Password;
        mInput_SurePsd.validation = UIInput.Validation.None;
        mInput_SurePsd.keyboardType = UIInput.KeyboardType.Default;
    }

    public override void ShowPanel(Action action = null)
    {
        // The form is reset with the current user's account name on every show, so earlier entries
        // are not kept.
        SetPanelData(TSingleton<User>.Instance.UserInfo.szAccountName);
        base.ShowPanel(action);
    }
    #endregion

    public void SetPanelData(string accountName)
    {
        mLabel_Account.text = accountName;
        mInput_OldPsd.value = string.Empty;
        mInput_NewPsd.value = string.Empty;
        mInput_SurePsd.value = string.Empty;
        mPassword = string.Empty;
        mAccountName = string.Empty;
    }

    public void ModifyOnComplete()
    {
        // Derives the stored password from the kept account name, the new password and
        // CommonManager.mLoginSalt. It puts the result into GameManager's login info and saves it
        // with the current account name and login type.
        string newPassWord = CommonManager.GetMd5StaticLoginPasswd(mAccountName, mPassword, CommonManager.mLoginSalt);
        GameManager.Instance.mLoginInfo.Password = newPassWord;
        LoginInfo info = GameManager.Instance.mLoginInfo;
        TSingleton<User>.Instance.SaveUserLoginInfo(TSingleton<User>.Instance.UserInfo.szAccountName, info.Password, info.LoginType);
       
        mPassword = string.Empty;
        mAccountName = string.Empty;
    }

    #region event
    void OnButton_Close(GameObject obj)
    {
        SoundManager.Instance.PlaySound("ButtonClick");
        TSingleton<UIManager>.Instance.HidePanel(PanelID);
    }

    void OnButton_Sure(GameObject obj)
    {
        SoundManager.Instance.PlaySound("ButtonClick");
        // All values are trimmed first, so spaces around a password are dropped and an entry of
        // only spaces counts as empty.
        string accountName = mLabel_Account.text.Trim();
        string old_psd = mInput_OldPsd.value.Trim();
        string new_psd = mInput_NewPsd.value.Trim();
        string sure_psd = mInput_SurePsd.value.Trim();

        // Checks run in this order: account, old, new, repeat, match, length. The first one that
        // fails shows its note and stops.
        if (string.IsNullOrEmpty(accountName))
        {
            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("User_Account_Null"));
            return;
        }

        if (string.IsNullOrEmpty(old_psd))
        {
            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Old_Psd_Null"));
            return;
        }

        if (string.IsNullOrEmpty(new_psd))
        {
            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("New_Psd_Null"));
            return;
        }

        if (string.IsNullOrEmpty(sure_psd))
        {
            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Psd_Null"));
            return;
        }

        if (!sure_psd.Equals(new_psd))
        {
            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Psd_Different"));
            return;
        }
        // New passwords must be 6 to 20 characters; for example 5 or 21 characters are refused.
        int len = sure_psd.Length;
        if (len < 6 || len > 20)
        {
            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Pls_Input_6_20_Number"));
            return;
        }

        // The stamp is sent with the request, along with the account name and passwords.
        int nDeadLine = CommonManager.DateTimeToStamp();
        // Kept for ModifyOnComplete. The old password is only sent with the request and not kept.
        mAccountName = accountName;
        mPassword = sure_psd;

        // The network message is shown before the request goes out.
        TSingleton<UIManager>.Instance.ShowNetWorkMessage(TextManager.GetTextByKey("Updateing_Psd_Now"), 2f, TextManager.GetTextByKey("NetWorkOrrer"));
        NetController.Instance.ReqModifyUserPassword(mAccountName, old_psd, mPassword, nDeadLine);
    }

    #endregion
    public override void OnLanguageChanged()
    {
        base.OnLanguageChanged();
        mLabel_Title.text = TextManager.GetTextByKey("Modify_Psd");
        mLabel_AccountName.text = TextManager.GetTextByKey("Account") + ":";
        mLabel_OldPsdName.text = TextManager.GetTextByKey("Old_Psd") + ":";
        mLabel_NewPsdName.text = TextManager.GetTextByKey("New_Psd") + ":";
        mLabel_SurePsdName.text = TextManager.GetTextByKey("Sure_Psd") + ":";

        // The inputs' own labels get the prompt texts.
        mInput_OldPsd.label.text = TextManager.GetTextByKey("Pls_Input_Psd");
        mInput_NewPsd.label.text = TextManager.GetTextByKey("Pls_Input_Psd");
        mInput_SurePsd.label.text = TextManager.GetTextByKey("Pls_Input_Psd_Again");
         mGO_ButtonSure.transform.FindChild("Label").GetComponent<UILabel>().text = TextManager.GetTextByKey("Sure");
    }
}
