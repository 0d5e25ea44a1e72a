/*
 * Drives the bank panel, where the player moves money between pocket and bank and can change the
 * bank password in a nested dialog. InitUI caches the widgets of both the Bank and ModifyPassword
 * children, binds their handlers, starts in deposit mode and hides the dialog; ShowPanel then
 * refreshes the balances. The mode flags, the amount field and the slider together decide
 * m_OpMoney, which SaveOrGetMoney checks and hands to PutInMoney or PutOutMoney. Those two send
 * the request with the stored bank password or pass a callback to UIManager.
 */
using UnityEngine;

public class UIBank : BaseUIPanel {
    private GameObject bank_obj = null;
    private GameObject m_GO_ModifyPsd = null;
    private GameObject mObj_CloseBank = null; //关闭银行
    private UILabel mLab_Gold = null;//金钱
    private UILabel mLab_BankGold = null;//金钱
    private UIToggle mTog_SaveGold = null;//存
    private UIToggle mTog_GetGold = null;//取
    private UISlider mSld_OpGold = null;//存取控制
    private GameObject mObj_Sure = null;
    private UIInput mInput_Money ;//金钱控制输入

    private GameObject mButton_ModifyPsd = null;
    private UILabel mLabel_BankTitle = null;
    private UILabel mLabel_GoldName = null;
    private UILabel mLabel_BankGoldName = null;
    private UILabel mLabel_SaveGoldName = null;

    private UILabel mLabel_GetGoldName = null;
    protected UIPanel mPanel_ModifyPsd;
    private UIInput mInput_OldPsd = null;//密码
    private UIInput mInput_NewPsd = null;//密码
    private UIInput mInput_SurePsd = null;//密码
    private GameObject mGO_SureModify = null;
    private UILabel mLabel_MPsdTitle = null;
    private UILabel mLabel_MPsdOldName = null;
    private UILabel mLabel_MPsdNewName = null;
    private UILabel mLabel_MPsdSureName = null;

    //N个状态参数
    private  bool isClickSaveMoney = false; //存钱
    private  bool isClickGetMoney = false;  //取钱
    /// <summary>
    /// Amount the Sure button will move; written by InputMoneyChange and SlideValueChange, read by
    /// SaveOrGetMoney.
    /// </summary>
    private  long m_OpMoney = 0;           //操作金钱
    /// <summary>
    /// Keeps the first ClickSaveMoney call, the one InitUI makes to pick the default mode, from
    /// playing the click sound.
    /// </summary>
    private bool mIsPlaySound = false;
    protected override void InitUI()
    {
        base.InitUI();
        bank_obj = mTran.FindChild("Bank").gameObject;
        m_GO_ModifyPsd = mTran.FindChild("ModifyPassword").gameObject;

        mButton_ModifyPsd = bank_obj.transform.FindChild("Button_ModifyPsd").gameObject;
        mObj_CloseBank = bank_obj.transform.FindChild("Btn_Close").gameObject;
        mLab_Gold = bank_obj.transform.FindChild("Account/SprNum/Label").GetComponent<UILabel>();
        mLab_BankGold = bank_obj.transform.FindChild("Bank/SprNum/Label").GetComponent<UILabel>();
        mInput_Money = bank_obj.transform.FindChild("Input_Money").GetComponent<UIInput>();
        mTog_SaveGold = bank_obj.transform.FindChild("InBank").GetComponent<UIToggle>();
        mTog_GetGold = bank_obj.transform.FindChild("OutBank").GetComponent<UIToggle>();
        mSld_OpGold = bank_obj.transform.FindChild("Slider").GetComponent<UISlider>();
        mObj_Sure = bank_obj.transform.FindChild("Btn_OK").gameObject;
        mLabel_BankTitle = bank_obj.transform.FindChild("Title/Label_Title").GetComponent<UILabel>();
        mLabel_GoldName = bank_obj.transform.FindChild("Account/Label_name").GetComponent<UILabel>();
        mLabel_BankGoldName = bank_obj.transform.FindChild("Bank/Label_name").GetComponent<UILabel>();
        mLabel_SaveGoldName = bank_obj.transform.FindChild("InBank/Label").GetComponent<UILabel>();
        mLabel_GetGoldName = bank_obj.transform.FindChild("OutBank/Label").GetComponent<UILabel>();


        UIEventListener.Get(mButton_ModifyPsd).onClick = Button_ModifyPsd;
        UIEventListener.Get(mObj_CloseBank).onClick = OnBtnClosePress;
        UIEventListener.Get(mObj_Sure).onClick = SaveOrGetMoney;
        mSld_OpGold.onDragFinished = SlideValueChange;
        EventDelegate.Set(mInput_Money.onChange, InputMoneyChange);

        UIEventListener.Get(mTog_SaveGold.gameObject).onClick = ClickSaveMoney;
        UIEventListener.Get(mTog_GetGold.gameObject).onClick = ClickGetMoney;


        // The password dialog has its own UIPanel so ShowPanel can raise its depth above the bank.
        mPanel_ModifyPsd= m_GO_ModifyPsd.GetComponent<UIPanel>();

        GameObject Button_Close = mPanel_ModifyPsd.transform.FindChild("Content/Btn_Close").gameObject;
        UIEventListener.Get(Button_Close).onClick = Button_CloseModifyPsd;
        mInput_OldPsd = mPanel_ModifyPsd.transform.FindChild("Content/OldBankPassword/Input").GetComponent<UIInput>();
        mInput_NewPsd = mPanel_ModifyPsd.transform.FindChild("Content/NewPassword/Input").GetComponent<UIInput>();
        mInput_SurePsd = mPanel_ModifyPsd.transform.FindChild("Content/SurePassword/Input").GetComponent<UIInput>();
        mGO_SureModify = mPanel_ModifyPsd.transform.FindChild("Content/Btn_OK").gameObject;
        UIEventListener.Get(mGO_SureModify).onClick = Button_SureModifyPsd;

        mLabel_MPsdTitle = m_GO_ModifyPsd.transform.FindChild("Content/Title/Label_Title").GetComponent<UILabel>();
        mLabel_MPsdOldName = m_GO_ModifyPsd.transform.FindChild("Content/OldBankPassword/Label").GetComponent<UILabel>();
        mLabel_MPsdNewName = m_GO_ModifyPsd.transform.FindChild("Content/NewPassword/Label").GetComponent<UILabel>();
        mLabel_MPsdSureName = m_GO_ModifyPsd.transform.FindChild("Content/SurePassword/Label").GetComponent<UILabel>();

        // Reset just before ClickSaveMoney so that choosing deposit mode during setup is silent;
        // that call turns the sound on for every later click.
        mIsPlaySound = false;
        ClickSaveMoney(gameObject);
        ShowModifyPsd(false);
        // All three password fields take digits only, are masked and open a number pad; the 6 to
        // 20 length rule is checked later in Button_SureModifyPsd.
        mInput_OldPsd.inputType = UIInput.InputType.Password;
        mInput_OldPsd.validation = UIInput.Validation.Integer;
        mInput_OldPsd.keyboardType = UIInput.KeyboardType.NumberPad;

        mInput_NewPsd.inputType = UIInput.InputType.Password;
        mInput_NewPsd.validation = UIInput.Validation.Integer;
        mInput_NewPsd.keyboardType = UIInput.KeyboardType.NumberPad;

        mInput_SurePsd.inputType = UIInput.InputType.Password;
        mInput_SurePsd.validation = UIInput.Validation.Integer;
        mInput_SurePsd.keyboardType = UIInput.KeyboardType.NumberPad;
    }

    public override void ShowPanel(System.Action action = null)
    {
        int depth = Depth;
        // One above the bank panel's depth, so the password dialog draws on top of the bank
        // whenever it is shown.
        mPanel_ModifyPsd.depth = depth + 1;
   
        // Balances are reread on every show, and the amount field and slider go back to zero.
        ShowMoneyInfo();
        base.ShowPanel(action);
    }

    public void ShowModifyPsd(bool isShow)
    {
        m_GO_ModifyPsd.SetActive(isShow);
        // Inputs are cleared on both opening and closing, so a reopened dialog never shows earlier
        // entries.
        mInput_OldPsd.value = string.Empty;
        mInput_NewPsd.value = string.Empty;
        mInput_SurePsd.value = string.Empty;
    }

    private void Button_CloseModifyPsd(GameObject go)
    {      SoundManager.Instance.PlaySound("ButtonClick");
        ShowModifyPsd(false);
    }

    private void Button_SureModifyPsd(GameObject go)
    {      SoundManager.Instance.PlaySound("ButtonClick");

        // Inputs are trimmed, then checked in a fixed order, and the first failure shows its
        // message and stops: old empty, new empty, confirmation empty, confirmation different, new
        // length outside 6 to 20. For example a new password 12345 with a matching confirmation
        // passes the first four checks and fails on length 5.
        string oldPsd = mInput_OldPsd.value.Trim();
        string newPsd = mInput_NewPsd.value.Trim();
        string surePsd = mInput_SurePsd.value.Trim();
        if (string.IsNullOrEmpty(oldPsd))
        {
            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Old_Psd_Null"));
            return;
        }


        if (string.IsNullOrEmpty(newPsd))
        {
            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("New_Psd_Null"));
            return;
        }

        if (string.IsNullOrEmpty(surePsd))
        {
            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Psd_Null"));
            return;
        }

        if (!surePsd.Equals(newPsd))
        {
            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Psd_Different"));
            return;
        }

        int length = newPsd.Length;
        if (length < 6 || length > 20)
        {
            TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Pls_Input_6_20_Number"));
            return;
        }
        //正常情况下请求密码修改
        TSingleton<UIManager>.Instance.ShowNetWorkMessage(TextManager.GetTextByKey("Updateing_Psd_Now"), 2f, TextManager.GetTextByKey("NetWorkOrrer"));
        NetController.Instance.ReqModifyBankPassword(oldPsd, newPsd);

    }

    public void ResModifyPsd()
    {
        // Acts only while the dialog is open; closing goes through the button handler, so it also
        // plays the click sound and clears the inputs.
        if (m_GO_ModifyPsd.activeSelf)
        {
            Button_CloseModifyPsd(gameObject);
        }
    }


    public void ShowMoneyInfo()
    {
        // Concatenating with an empty string turns the numeric balances into label text.
        mLab_Gold.text = TSingleton<User>.Instance.UserInfo.iMoney + string.Empty;
        mLab_BankGold.text = TSingleton<User>.Instance.UserInfo.iBank + string.Empty;

        mInput_Money.value = "0";
        mSld_OpGold.value = 0;
    }

   private void PutOutMoney(long money)
    {
        // SureCall is passed to IsBankHavePassword; when that returns true it is invoked here at
        // once with the password stored on User, and when it returns false nothing is sent from
        // this method.
        System.Action<string> SureCall = (string psd) =>
        {
            TSingleton<UIManager>.Instance.ShowNetWorkMessage(TextManager.GetTextByKey("In_Access"), 2f, TextManager.GetTextByKey("Access_Failure"));
            NetController.Instance.ReqGetMoneyToBank(TSingleton<User>.Instance.UserInfo.uiUserID, 2, money, CommonManager.DateTimeToStamp(), psd);
        };
        bool isHaveBankPsd = TSingleton<UIManager>.Instance.IsBankHavePassword(SureCall);
        if (isHaveBankPsd)
        {
            string psd = TSingleton<User>.Instance.BankPsd;
            SureCall(psd);
        }    	
    }

    private void PutInMoney(long money)
    {
        // Same flow as PutOutMoney, but sends the save request instead of the get request.
        System.Action<string> SureCall = (string psd) =>
        {
            TSingleton<UIManager>.Instance.ShowNetWorkMessage(TextManager.GetTextByKey("In_Access"), 2f, TextManager.GetTextByKey("Access_Failure"));
            NetController.Instance.ReqSaveMoneyToBank(TSingleton<User>.Instance.UserInfo.uiUserID, 2, money, CommonManager.DateTimeToStamp(), psd);
        };
        bool isHaveBankPsd = TSingleton<UIManager>.Instance.IsBankHavePassword(SureCall);
        if (isHaveBankPsd)
        {
            string psd = TSingleton<User>.Instance.BankPsd;                      
            SureCall(psd);
        }    
    }

    private void ClickSaveMoney(GameObject obj)
    {
        if (mIsPlaySound) {
            SoundManager.Instance.PlaySound("ButtonClick");
        }        
        mIsPlaySound = true;
        //初始化存取状态
        isClickSaveMoney = true;
        isClickGetMoney = false;
        // Switching mode zeroes the field and slider, so an amount chosen for one side is never
        // carried over to the other.
        mInput_Money.value = "0";
        mSld_OpGold.value = 0; 
        Debug.Log("ClickSaveMoney");
    }
    
    private void ClickGetMoney(GameObject obj)
    {
        SoundManager.Instance.PlaySound("ButtonClick");

        isClickSaveMoney = false;
        isClickGetMoney = true;
        mInput_Money.value = "0";
        mSld_OpGold.value = 0; 
        Debug.Log("ClickGetMoney");
    }

   /// <summary>
   /// Runs on each edit of the amount field and keeps m_OpMoney and the slider in step with it.
   /// m_OpMoney is zeroed first, so an empty field leaves it at zero with the slider untouched. The
   /// limit is the pocket money in deposit mode and the bank balance in withdraw mode. Example:
   /// iMoney 2000 in deposit mode and input 500 give a slider value of 500 / 2000 = 0.25.
   /// </summary>
   public void InputMoneyChange()
   {
       try
       {
           float slideValue = 0;//滑动条数值
           long inputNumber = 0;//输入的数值
           long all_money = 0;
           string MoneyGoldStr=mInput_Money.value;
           m_OpMoney = 0;
           if (!string.IsNullOrEmpty(MoneyGoldStr))
           {
             if (long.TryParse(MoneyGoldStr,out inputNumber))
             {
                if (isClickSaveMoney && !isClickGetMoney)
                {
                    all_money = TSingleton<User>.Instance.UserInfo.iMoney;
                }
                else if (!isClickSaveMoney && isClickGetMoney)
                {
                    all_money = TSingleton<User>.Instance.UserInfo.iBank;
                }
                 // An amount above the limit, including any positive amount when the limit is
                 // zero, resets field, slider and m_OpMoney to zero and shows a warning.
                 if (inputNumber > all_money)
                 {                    
                     mInput_Money.value = "0";
                     inputNumber = 0;
                     slideValue = 0;
                     m_OpMoney = inputNumber;
                     mSld_OpGold.value = slideValue;

                     TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Input_Money_Count_Out"));
                     return;
                 }

                 //改变滑动条显示
                 if (all_money!=0)
                 {
                     // Multiplying by 1f forces float division; long division would give 0 for
                     // every amount below the limit.
                     slideValue = inputNumber * 1f / all_money ;
                 }
                 else
                 {
                     slideValue = 0;
                 }


                 // Clamping keeps a negative input such as -5 from moving the slider below 0;
                 // m_OpMoney still takes -5, which SaveOrGetMoney then rejects as not positive.
                 slideValue = Mathf.Clamp01(slideValue);

                 m_OpMoney = inputNumber;
                 mSld_OpGold.value = slideValue;
             }
             else
             {
                 // Text that does not parse as a long is replaced by 0, and a format warning is
                 // shown.
                 mInput_Money.value = "0";
                 inputNumber = 0;
                 slideValue = 0;
                 m_OpMoney = inputNumber;
                 mSld_OpGold.value = slideValue;

                 TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Input_Format_Fault"));
             }
           }
       }
       catch (System.Exception e)
       {
          // Exceptions are only logged, so any state set before the failure stays as it is.
          Debug.Log("输入的金钱数量需为整数 " + e.Message);
       }
   

   }

   /// <summary>
   /// Bound to onDragFinished, so it runs once when a drag ends, not on each slider step. The
   /// amount is the slider fraction of the current mode's limit, truncated to a whole number: a
   /// limit of 2000 at 0.333 gives 666.
   /// </summary>
   public void SlideValueChange()
   {

    
       float value = mSld_OpGold.value;
       long all_money = 0;
       if (isClickSaveMoney && !isClickGetMoney)
       {
           all_money = TSingleton<User>.Instance.UserInfo.iMoney;
       }
       else if (!isClickSaveMoney && isClickGetMoney)
       {
           all_money = TSingleton<User>.Instance.UserInfo.iBank;
       }

       long op_Money = (long)(all_money * value);
       // At full scale the exact limit is used, since the float product for a large balance can
       // land off the long value.
       if (value >= 1)
       {
           op_Money = all_money;
       }
       m_OpMoney = op_Money;

       // Writing the amount back into the field keeps text and slider showing the same value.
       mInput_Money.value = m_OpMoney+string.Empty;
   }

    private void SaveOrGetMoney(GameObject obj)
    {
        SoundManager.Instance.PlaySound("ButtonClick");
        Debug.Log("SaveOrGetMoney");

        // With neither mode set nothing happens; otherwise an amount of zero or below stops with a
        // message for that mode.
        if (isClickSaveMoney && !isClickGetMoney)
        {
            //存储
            if (m_OpMoney <= 0)
            {
                TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Access_Balance_Null"));
                return;
            }
            PutInMoney(m_OpMoney);
        }
        else if (!isClickSaveMoney && isClickGetMoney)
        {
            //提取
            if (m_OpMoney <= 0)
            {
                TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Get_Balance_Null"));
                return;
            }
            PutOutMoney(m_OpMoney);
        }
    }

    private void Button_ModifyPsd(GameObject go)
    {
        SoundManager.Instance.PlaySound("ButtonClick");
        ShowModifyPsd(true);
    }

    public void OnBtnClosePress()
    {
        // Parameterless overload for callers without a GameObject; it forwards null, which the
        // handler does not read.
        OnBtnClosePress(null);
    }

    public void OnBtnClosePress(GameObject obj)
    {
        Debug.Log("OnBtnClosePress");
        SoundManager.Instance.PlaySound("ButtonClick");
        TSingleton<UIManager>.Instance.HidePanel(PanelID);
    }

    public override void OnLanguageChanged()
    {
        // Refreshes every text of both the bank and the password dialog from TextManager; the
        // dialog's field names get a trailing colon.
        base.OnLanguageChanged();
        //bank 
        mLabel_BankTitle.text = TextManager.GetTextByKey("Bank");
        mLabel_GoldName.text = TextManager.GetTextByKey("Account_Money");
        mLabel_BankGoldName.text = TextManager.GetTextByKey("Bank_Money");
        mLabel_SaveGoldName.text = TextManager.GetTextByKey("Save_Money");
        mLabel_GetGoldName.text = TextManager.GetTextByKey("Get_Money");

        mButton_ModifyPsd.transform.FindChild("Label").GetComponent<UILabel>().text = TextManager.GetTextByKey("Psd_Modify");
        mObj_Sure.transform.FindChild("Label").GetComponent<UILabel>().text = TextManager.GetTextByKey("Sure");

        mLabel_MPsdTitle.text = TextManager.GetTextByKey("Modify_Psd");
        mLabel_MPsdOldName.text = TextManager.GetTextByKey("Old_Psd") + ":";
        mLabel_MPsdNewName.text = TextManager.GetTextByKey("New_Psd") + ":";
        mLabel_MPsdSureName.text = TextManager.GetTextByKey("Sure_Psd") + ":";

        mInput_OldPsd.label.text = TextManager.GetTextByKey("Pls_Input_Psd");
        mInput_NewPsd.label.text = TextManager.GetTextByKey("Pls_Input_Psd");
        mInput_SurePsd.label.text = TextManager.GetTextByKey("Pls_Input_Psd_Again");

        mGO_SureModify.transform.FindChild("Label").GetComponent<UILabel>().text = TextManager.GetTextByKey("Sure");
    }
}
