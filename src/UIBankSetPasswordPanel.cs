/*
 * Sets a new numeric bank password. Two masked inputs must be non-empty, equal, and 6 to 20
 * characters long before a modify request is sent through NetController with the confirmed value.
 * Submitting does not close the panel; ResFleshPanel hides it and hands the confirm field's text
 * to the backAction. ShowPanel clears both callbacks, so SetPanelData must follow it on each
 * opening. The HidePanel override runs closeAction whenever this panel hides, including through
 * ResFleshPanel.
 */
using UnityEngine;

public class UIBankSetPasswordPanel : BaseUIPanel
{
    private UIInput mIpt_Password;
    private UIInput mIpt_SurePassword;
    private GameObject mButton_Sure;
    private GameObject mObj_ClosePassword;

    /// <summary>
    /// Receives the raw text of the confirm input, unlike UIBankPasswordPanel, whose callback gets
    /// a hash.
    /// </summary>
    System.Action<string> onBackOperation;
    System.Action onCloseOperation;

    private UILabel mLabel_Title;
    private UILabel mLabel_Des;
    private UILabel mLabel_PsdName;
    private UILabel mLabel_SurePsdName;

    public UIBankSetPasswordPanel()
    {

    }

    protected override void InitUI()
    {
        base.InitUI();

        mLabel_Title = mTran.FindChild("Content/Title/Label_Title").GetComponent<UILabel>();
        mLabel_Des = mTran.FindChild("Content/BK/Label").GetComponent<UILabel>();
        mLabel_PsdName = mTran.FindChild("Content/BankPassword/Label").GetComponent<UILabel>();
        mLabel_SurePsdName = mTran.FindChild("Content/SurePassword/Label").GetComponent<UILabel>();
        

        mIpt_Password = mTran.FindChild("Content/BankPassword/Input").GetComponent<UIInput>();
        mIpt_SurePassword = mTran.FindChild("Content/SurePassword/Input").GetComponent<UIInput>();
        mButton_Sure = mTran.FindChild("Content/Btn_OK").gameObject;
        mObj_ClosePassword = mTran.FindChild("Content/Btn_Close").gameObject;
        UIEventListener.Get(mButton_Sure).onClick = Button_SetPsd;
        UIEventListener.Get(mObj_ClosePassword).onClick = Button_Close;

        //设置密文格式
        mIpt_Password.inputType = UIInput.InputType.Password;
        mIpt_Password.validation = UIInput.Validation.Integer;
        mIpt_Password.keyboardType = UIInput.KeyboardType.NumberPad;

        //设置密文格式
        mIpt_SurePassword.inputType = UIInput.InputType.Password;
        mIpt_SurePassword.validation = UIInput.Validation.Integer;
        mIpt_SurePassword.keyboardType = UIInput.KeyboardType.NumberPad;
    }

    public override void ShowPanel(System.Action action = null)
    {
        mIpt_Password.value = string.Empty;
        mIpt_SurePassword.value = string.Empty;
        // If SetPanelData is called before ShowPanel, these resets discard its actions.
        onBackOperation = null;
        onCloseOperation = null;

        base.ShowPanel(action);
    }

    public override void HidePanel(System.Action action = null)
    {
        // Runs on every pass through this override, whether from the close button, ResFleshPanel
        // or any other caller.
        if (onCloseOperation != null)
        {
            onCloseOperation();
        }

        base.HidePanel(action);
    }

    public void SetPanelData(System.Action<string> backAction, System.Action closeAction = null)
    {
        onBackOperation = backAction;
        onCloseOperation = closeAction;
    }

    ////刷新界面
    public void ResFleshPanel()
    {
        // Hiding first runs closeAction before backAction; the inputs still hold their text
        // because only ShowPanel clears them.
        UIManager.Instance.HidePanel(PanelID);

        // Read without Trim; Button_SetPsd has already required the trimmed values to match.
        string userPsd = mIpt_SurePassword.value;
        if (onBackOperation != null)
        {
            onBackOperation(userPsd);
        }
    }

    void Button_Close(GameObject go)
    {
        SoundManager.Instance.PlaySound("ButtonClick");
        UIManager.Instance.HidePanel(PanelID); 
    }

    /// <summary>
    /// 设置密码
    /// </summary>
    /// <param name="obj"></param>
    public void Button_SetPsd(GameObject obj)
    {
        SoundManager.Instance.PlaySound("ButtonClick");
        string tempPsd = mIpt_Password.value.Trim();
        string tempSurePsd = mIpt_SurePassword.value.Trim();

        //密码不能为空
        if (string.IsNullOrEmpty(tempPsd))
        {
            UIManager.Instance.ShowNoteMessage(TextManager.GetTextByKey("Psd_Null"), 0.5f);
            return;
        }
        // Each input gets its own emptiness check, and both use the same message.
        if (string.IsNullOrEmpty(tempSurePsd))
        {
            UIManager.Instance.ShowNoteMessage(TextManager.GetTextByKey("Psd_Null"), 0.5f);
            return;
        }

        //两次密码不一致
        if (!tempSurePsd.Equals(tempPsd))
        {
            UIManager.Instance.ShowNoteMessage(TextManager.GetTextByKey("Psd_Different"), 0.5f);
            return;
        }

        // Length is checked only after the entries match: for example, "12345" (5) is rejected, 6
        // to 20 characters pass, and 21 are rejected.
        int tempInt = tempPsd.Length;
        //密码设置要求
        if (tempInt < 6 || tempInt > 20)
        {
            UIManager.Instance.ShowNoteMessage(TextManager.GetTextByKey("Pls_Input_6_20_Number"), 0.5f);
            return;
        }

        //提交密码设置
        UIManager.Instance.ShowNetWorkMessage(TextManager.GetTextByKey("Setting_Psd_Now"), 2, TextManager.GetTextByKey("NetWorkOrrer"), null);
        // The first argument is a fixed literal and the third is 1; only the second comes from
        // user input.
        NetController.Instance.ReqModifyBankPassword("123456", tempSurePsd, 1);
    }

    public override void OnLanguageChanged()
    {
        base.OnLanguageChanged();

        this.mLabel_Title.text = TextManager.GetTextByKey("Setting_Psd");
        this.mLabel_Des.text = TextManager.GetTextByKey("No_Set_Psd_Active_Bank");
        this.mLabel_PsdName.text = TextManager.GetTextByKey("Bank_Psd");
        this.mLabel_SurePsdName.text = TextManager.GetTextByKey("Sure_Psd");
        // Placeholder texts are set through each input's label.
        mIpt_Password.label.text = TextManager.GetTextByKey("Pls_Input_Psd");
        mIpt_SurePassword.label.text = TextManager.GetTextByKey("Pls_Input_Psd_Again");
        mButton_Sure.transform.FindChild("Label").GetComponent<UILabel>().text = TextManager.GetTextByKey("Sure");
    }
}
