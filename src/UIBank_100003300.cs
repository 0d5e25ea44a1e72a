/*
 * Runs the bank panel, with three toggled sections for deposit, withdraw and transfer. Start binds
 * the controls and fills both balance labels from CommonBase_100003300._MyUserInfo. Each confirm
 * button checks its input against those cached balances, shows a note and stops on the first
 * failure, and only then builds a request struct and sends it on
 * NetController_100003300.ZServerSocket. Withdraw and transfer turn the typed password into a hex
 * string and send it; deposit sends no password.
 */
using UnityEngine;

public class UIBank_100003300 : MonoBehaviour
{
    //取钱布局按钮
    public UIToggle UIToggle_PutIn;//存钱按钮
    public UIToggle UIToggle_PutOut;//取钱按钮

    public UIToggle UIToggle_ZengSong;//赠送类型
    public UILabel UILbl_Money;
    public UILabel UILbl_BankMoney;

    public UIButton UIBtn_Close;//关闭窗体按钮
    public UIButton UIBtn_BackClose;//恢复关闭窗体按钮
    public UIButton UIBtn_PutOutAll;//全部取出按钮
    public UIButton UIBtn_PutOutOK;//取出按钮
    public UIButton UIBtn_PutInAll;//全部存入按钮
    public UIButton UIBtn_PutInOK;//存钱按钮

    public UIButton UIBtn_ZZAll;//转账全部按钮
    public UIButton UIBtn_ZZConfirm;//转账确认按钮

    public UIInput UIInput_InMoney;//存入金额
    public UIInput UIInput_PutOutMoney;//取出金额
    public UIInput UIInput_PutOutPass;//取出口令
    public UIInput UIInput_ZZAcount;//转账目标账号
    public UIInput UIInput_ZZReAcount;//再次输入转账账号
    public UIInput UIInput_ZZMoney;//转账金额
    public UIInput UIInput_ZZPass;//安全口令

    public GameObject Obj_PutInTeam; //存钱
    public GameObject Obj_PutOutTeam;//取出
    public GameObject Obj_ZengSongTeam;//赠送

    void Start()
    {
        InitEvent();

        ShowBankMoneyInfo();
    }
    public void ShowBankMoneyInfo()
    {
        // Reads the cached balances each time it is called; nothing in this class changes them.
        UILbl_Money.text = CommonBase_100003300._MyUserInfo.iMoney.ToString();
        UILbl_BankMoney.text = CommonBase_100003300._MyUserInfo.iBank.ToString();
        // A transfer flag of 0 hides both the transfer toggle and its section.
        if (HallManager_100003300.MONEY_TRANS_CONFIG.iTransFlag == 0)
        {
            UIToggle_ZengSong.gameObject.SetActive(false);
            Obj_ZengSongTeam.SetActive(false);
        }
    }
    void InitEvent()
    {
        // Close, back-close and the two withdraw buttons are bound without a null check, so the
        // prefab must assign them; the rest are optional.
        EventDelegate.Set(UIBtn_Close.onClick, OnBtnClosePress);
        EventDelegate.Set(UIBtn_BackClose.onClick, OnBtnClosePress);
        EventDelegate.Set(UIBtn_PutOutAll.onClick, OnBtnPutOutAllPress);
        EventDelegate.Set(UIBtn_PutOutOK.onClick, OnBtnPutOutPress);

        if (UIBtn_PutInAll != null)
        {
            EventDelegate.Set(UIBtn_PutInAll.onClick, OnBtnPutInAllPress);
        }
        if (UIBtn_PutInOK != null)
        {
            EventDelegate.Set(UIBtn_PutInOK.onClick, OnBtnPutInPress);
        }
        if (UIToggle_PutIn != null)
        {
            EventDelegate.Set(UIToggle_PutIn.onChange, OnTogglePutInChange);
        }
        if (UIToggle_PutOut != null)
        {
            EventDelegate.Set(UIToggle_PutOut.onChange, OnTogglePutOutChange);
        }
        if (UIToggle_ZengSong != null)
        {
            EventDelegate.Set(UIToggle_ZengSong.onChange, OnToggleZengSongChange);
        }

        if (UIBtn_ZZAll != null)
        {
            EventDelegate.Set(UIBtn_ZZAll.onClick, OnBtnZZAllPress);
        }

        if (UIBtn_ZZConfirm != null)
        {
            EventDelegate.Set(UIBtn_ZZConfirm.onClick, OnBtnZZConfirmPress);
        }
    }

    void OnTogglePutInChange()
    {
        // Each toggle simply shows its section while on and hides it while off.
        if (UIToggle_PutIn.value)
        {
            Obj_PutInTeam.SetActive(true);
        }
        else
        {
            Obj_PutInTeam.SetActive(false);
        }
    }
    void OnTogglePutOutChange()
    {
        if (UIToggle_PutOut.value)
        {
            Obj_PutOutTeam.SetActive(true);
        }
        else
        {
            Obj_PutOutTeam.SetActive(false);
        }
    }
    void OnToggleZengSongChange()
    {
        if (UIToggle_ZengSong.value)
        {
            Obj_ZengSongTeam.SetActive(true);
        }
        else
        {
            Obj_ZengSongTeam.SetActive(false);
        }
    }
    //取出全部
    void OnBtnPutOutAllPress()
    {
        // Fills in the full bank balance; the amount is still checked again on confirm.
        UIInput_PutOutMoney.value = CommonBase_100003300._MyUserInfo.iBank.ToString();
    }

    //我的取出
    void OnBtnPutOutPress()
    {
        string szMoney = UIInput_PutOutMoney.value.Trim();
        uint dwMoney = 0;
        // TryParse into uint fails on empty text, signs, decimals or values above uint.MaxValue,
        // and all of these show the same note.
        if (!uint.TryParse(szMoney, out dwMoney) || dwMoney <= 0)
        {
            Loading_100003300.Instance.ShowNoteMsg("请输入正确的取出数量！");
            return;
        }

        // Checked against the cached bank balance: typing 500 with 300 in the bank shows this note
        // and sends nothing.
        if (dwMoney > CommonBase_100003300._MyUserInfo.iBank)
        {
            Loading_100003300.Instance.ShowNoteMsg("输入的取出数量不能大于银行中的" + CommonManager.GetMoneyName() + "！");
            return;
        }

        PutOutMoney(dwMoney);
    }

    /// <summary>
    /// 取出钱
    /// </summary>
    /// <param name="money"></param>
    void PutOutMoney(uint money)
    {
        string strPass = UIInput_PutOutPass.value;
        // The password is not trimmed, unlike the amount fields.
        if (string.IsNullOrEmpty(strPass))
        {
            Loading_100003300.Instance.ShowNoteMsg("请输入安全口令！");
            return;
        }
        string szMD5Pass = string.Empty;
        byte[] cbBuffer = CommonManager.EncryptPwd(strPass);
        // Takes at most the first 16 bytes and writes each as two lowercase hex digits, so 0x0A
        // becomes "0a" and the result is at most 32 characters.
        for (int i = 0; i < 16 && i < cbBuffer.Length; i++)
        {
            szMD5Pass += cbBuffer[i].ToString("x2");
        }

        MSG_GR_S_CheckMoneyWithPwd_t sendData = new MSG_GR_S_CheckMoneyWithPwd_t(0);
        sendData.uCount = money;
        sendData.UserID = CommonBase_100003300._MyUserInfo.uiUserID;
        // The hex string goes into a 50-byte field.
        sendData.szMD5Pass = CommonManager.StringToByteArray(szMD5Pass, 50);

        NetController_100003300.Instance.ZServerSocket.SendData<MSG_GR_S_CheckMoneyWithPwd_t>(sendData, 16777218, 2);
    }

    //全部存入
    void OnBtnPutInAllPress()
    {
        // Fills in all money on hand; the deposit check still runs on confirm.
        UIInput_InMoney.value = CommonBase_100003300._MyUserInfo.iMoney.ToString();
    }

    //存钱
    void OnBtnPutInPress()
    {
        Debug.Log("存钱");
        string szMoney = UIInput_InMoney.value.Trim();
        uint dwMoney = 0;
        if (!uint.TryParse(szMoney, out dwMoney) || dwMoney <= 0)
        {
            Loading_100003300.Instance.ShowNoteMsg("请输入正确的存入数量！");
            return;
        }

        // Deposits are limited by money on hand, iMoney, not by the bank balance.
        if (dwMoney > CommonBase_100003300._MyUserInfo.iMoney)
        {
            Loading_100003300.Instance.ShowNoteMsg("输入的存入数量不能大于身上的" + CommonManager.GetMoneyName() + "！");
            return;
        }

        PutInMoney(dwMoney);
    }

    //转账全部
    void OnBtnZZAllPress()
    {
        UIInput_ZZMoney.value = CommonBase_100003300._MyUserInfo.iBank.ToString();
    }
    
    //转账确认
    void OnBtnZZConfirmPress()
    {
        string ZZAcount = UIInput_ZZAcount.value.Trim();
        string ZZReAcount = UIInput_ZZReAcount.value.Trim();
        string sztransMoney = UIInput_ZZMoney.value.Trim();
        string ZZPass = UIInput_ZZPass.value;
        // Checks run in this order: account, repeated account, match, amount, bank balance,
        // password; only the first failure is shown.
        if (string.IsNullOrEmpty(ZZAcount))
        {
            Loading_100003300.Instance.ShowNoteMsg("转入账号不能为空！");
            return;
        }
        if (string.IsNullOrEmpty(ZZReAcount))
        {
            Loading_100003300.Instance.ShowNoteMsg("再次输入转入账号不能为空！");
            return;
        }
        // Equals here compares exactly, so the two entries must match in case as well as spelling.
        if (!ZZAcount.Equals(ZZReAcount))
        {
            Loading_100003300.Instance.ShowNoteMsg("两次输入的转入账号不相同！");
            return;
        }
        uint transMoney = 0;
        if (!uint.TryParse(sztransMoney, out transMoney) || transMoney <= 0)
        {
            Loading_100003300.Instance.ShowNoteMsg("请输入正确的赠送数量！");
            return;
        }

        // A transfer is drawn from the bank balance, the same limit as a withdrawal.
        if (transMoney > CommonBase_100003300._MyUserInfo.iBank)
        {
            Loading_100003300.Instance.ShowNoteMsg("输入的赠送数量不能大于银行中的" + CommonManager.GetMoneyName() + "！");
            return;
        }
        if (string.IsNullOrEmpty(ZZPass))
        {
            Loading_100003300.Instance.ShowNoteMsg("请输入安全口令！");
            return;
        }

        string szMD5Pass = string.Empty;
        byte[] cbBuffer = CommonManager.EncryptPwd(ZZPass);
        // Same password encoding as PutOutMoney.
        for (int i = 0; i < 16 && i < cbBuffer.Length; i++)
        {
            szMD5Pass += cbBuffer[i].ToString("x2");
        }

        //发送转账消息
        Define_100003300.MSG_TRANS_MONEY sendData = new Define_100003300.MSG_TRANS_MONEY();
        // The target account is packed into a 61-byte field.
        sendData.szDestName = CommonManager.StringToByteArray(ZZAcount, 61);
        sendData.uMoney = transMoney;
        sendData.szMD5Pass = CommonManager.StringToByteArray(szMD5Pass, 50);
        sendData.szCertifyCode = new byte[50];
        NetController_100003300.Instance.ZServerSocket.SendData<Define_100003300.MSG_TRANS_MONEY>(sendData, 16777218, 21);
    }

    void PutInMoney(uint money)
    {
        //发送存钱消息
        Define_100003300.MSG_GR_S_CheckMoney sendData = new Define_100003300.MSG_GR_S_CheckMoney();
        sendData.uCount = money;
        sendData.UserID = CommonBase_100003300._MyUserInfo.uiUserID;
        // The deposit request carries only the amount and user ID, with no password.
        NetController_100003300.Instance.ZServerSocket.SendData<Define_100003300.MSG_GR_S_CheckMoney>(sendData, 16777218, 3);

    }

    public void OnBtnClosePress()
    {
        Loading_100003300.Instance.DestroyGameObject(gameObject);
    }
}
