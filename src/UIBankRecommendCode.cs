/*
 * One panel serves two prompts, chosen by SetPanelData's type. Type 1 asks for a recommend code,
 * which is saved as an int in PlayerPrefs "RecommendCode". Type 2 asks for a unique identifier,
 * which is saved as a string under "Key_DeviceUniqueIdentifier". SetPanelData writes the
 * mode-specific labels, so it needs InitUI to have run first. The confirm button validates
 * according to the mode, saves the value, runs the parameterless callback, then hides the panel.
 */
using UnityEngine;

/// <summary>
/// 推荐码/唯一标示码输入面板
/// </summary>
public class UIBankRecommendCode : BaseUIPanel
{
    private UIInput mInput_BankPsd;
    private GameObject mButton_Sure;

    private System.Action mActionSure;

    private UILabel mLabel_Title;
    private UILabel mLabel_PsdName;
    private UILabel mLabel_InputPsd;

    //类型：1默认为输入推荐码;2为输入唯一标示码
    private int mIsUserType = 1;

    public UIBankRecommendCode()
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

        // Plain visible text, unlike the masked bank password inputs.
        mInput_BankPsd.inputType = UIInput.InputType.Standard;
    }

    public override void ShowPanel(System.Action action = null)
    {
        mInput_BankPsd.value = string.Empty;
        base.ShowPanel(action);
    }

    public void SetPanelData(System.Action onSure = null, int type = 1)
    {
        mActionSure = onSure;
        mIsUserType = type;

        // Title, label and placeholder are set here rather than in OnLanguageChanged because they
        // depend on the mode.
        if( mIsUserType == 1)
        {
            mLabel_Title.text = TextManager.GetTextByKey("RecommendCode");
            mLabel_PsdName.text = TextManager.GetTextByKey("ShowRecommend");
            mInput_BankPsd.defaultText = TextManager.GetTextByKey("EnterRecommendWord");
        }
        else if (mIsUserType == 2)
        {
            mLabel_Title.text = TextManager.GetTextByKey("WarmPrompt");
            mLabel_PsdName.text = TextManager.GetTextByKey("OnlySign");
            mInput_BankPsd.defaultText = TextManager.GetTextByKey("PleaseInputOnlySign");
        }

    }

    private void Button_Close(GameObject go)
    {
        SoundManager.Instance.PlaySound("ButtonClick");
        UIManager.Instance.HidePanel(PanelID); 
    }

    private void Button_Sure(GameObject go)
    {
        SoundManager.Instance.PlaySound("ButtonClick");
        string tempPsd = mInput_BankPsd.value.Trim();

        //输入不能为空
        if (mIsUserType == 1)
        {
            if (string.IsNullOrEmpty(tempPsd))
            {
                UIManager.Instance.ShowNoteMessage(TextManager.GetTextByKey("Recommend_Null"), 0.5f);
                return;
            }
            int tempRecommendCode = 0;
            // TryParse leaves 0 on failure, so text like "abc", a number beyond int range, and "0"
            // itself all reach Recommend_Error; "12345" saves 12345, and a negative such as "-5"
            // is also accepted.
            int.TryParse(tempPsd, out tempRecommendCode);

            if (tempRecommendCode == 0)
            {
                UIManager.Instance.ShowNoteMessage(TextManager.GetTextByKey("Recommend_Error"), 0.5f);
                return;
            }
            // Saved before the callback runs.
            PlayerPrefs.SetInt("RecommendCode", tempRecommendCode);
        }
        else if (mIsUserType == 2)
        {
            if (string.IsNullOrEmpty(tempPsd))
            {
                UIManager.Instance.ShowNoteMessage(TextManager.GetTextByKey("OnlySignNONull"), 0.5f);
                return;
            }
            // Any non-empty trimmed text is stored as it is.
            PlayerPrefs.SetString("Key_DeviceUniqueIdentifier", tempPsd);
        }

        if (mActionSure != null)
        {
            // The callback receives no value; the entered data reaches other code only through
            // PlayerPrefs.
            mActionSure();
        }
        Debug.Log("PanelID == " + PanelID);
        UIManager.Instance.HidePanel(PanelID);
    }

    public override void OnLanguageChanged()
    {
        base.OnLanguageChanged();
        mButton_Sure.transform.FindChild("Label").GetComponent<UILabel>().text = TextManager.GetTextByKey("Sure");
    }

    public override void AniIn(EventDelegate.Callback callBack)
    {
    }

    public override void AniOut(EventDelegate.Callback callBack)
    {
    }
}
