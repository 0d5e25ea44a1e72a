using UnityEngine;
using TorriZa_Shuihu;
using System;

namespace Game_12300100
{
    //下注等级调整
    public class BetRateParam : System.EventArgs
    {
        /// <summary>
        /// Held as a byte, so a rate can only be 0 to 255.
        /// </summary>
        public Byte Rate;
    }

    /// <summary>
    /// Bank withdrawal panel: Start wires the three buttons and shows the balances, and the confirm
    /// handler validates the input before sending a withdrawal request to the game server.
    /// </summary>
    public class GameUIBank_12300100 : MonoBehaviour // 银行
    {

        public UILabel UILbl_Money;               // 游戏币
        public UILabel UILbl_BankMoney;      // 银行钱
        public UIInput UIInput_PutOutMoney;           // 取出的钱 
        public UIInput UIInput_PutOutPass;            // 密码

        public UIButton UIBtn_Close;                // 关闭
        public UIButton UIBtn_Confirm;                  // 确定
        public UIButton UIBtn_All;                  // 全部取出
        void Start()
        {
            EventDelegate.Set(UIBtn_Close.onClick, OnBtnClosePress);
            EventDelegate.Set(UIBtn_Confirm.onClick, OnBetConfirmPress);
            EventDelegate.Set(UIBtn_All.onClick, OnBetAllPress);
            // Balances are read once here from CommonBase._MyUserInfo, so the labels change only
            // if ShowBankMoneyInfo is called again.
            ShowBankMoneyInfo();
        }

        // 确认按钮事件处理
        public void OnBetConfirmPress()
        {
            // A right-button release in the same frame makes the click do nothing.
            if (Input.GetMouseButtonUp(1))
            {
                return;
            }
            AudioManager.PlayEffectAudio("bank2", null);

            //检查下注数
            if (!UIInput_PutOutMoney || UIInput_PutOutMoney.value.Length <= 0)
            {
                TSingleton<UIManager>.Instance.ShowNoteMessage("请输入要取的钱！", 0.5f);
                return;
            }

            int iOut;
            // TryParse leaves iOut at 0 when it fails, so text such as "abc" or an amount beyond
            // int range is rejected by the next check.
            int.TryParse(UIInput_PutOutMoney.value, out iOut);

            if (iOut <= 0)
            {
                TSingleton<UIManager>.Instance.ShowNoteMessage("请输入要取的钱！", 0.5f);
                return;
            }

            // The check uses the cached bank balance, not a fresh value from the server.
            if (iOut > CommonBase._MyUserInfo.iBank)
            {
                TSingleton<UIManager>.Instance.ShowNoteMessage("银行的钱不够，请先存钱！", 0.5f);
                return;
            }

            if (UIInput_PutOutPass.value.Length <= 0)
            {
                TSingleton<UIManager>.Instance.ShowNoteMessage("请输入密码！", 0.5f);
                return;
            }


            //取钱
            //宗旨：处理发送大端小端，返回大端小端
            MSG_GR_S_CheckMoneyWithPwd_t moMsg;
            moMsg = new MSG_GR_S_CheckMoneyWithPwd_t();

            moMsg.UserID = CommonBase._MyUserInfo.uiUserID;
            moMsg.uCount = (uint)iOut;

            string szRealPwd = string.Empty;
            byte[] bpwdData = CommonManager.EncryptPwd(UIInput_PutOutPass.value);
            // At most the first 16 bytes are used, each written as two lowercase hex digits, so
            // the text is up to 32 characters.
            for (int i = 0; i < 16 && i < bpwdData.Length; i++)
            {
                szRealPwd += bpwdData[i].ToString("x2");
            }
            moMsg.szMD5Pass = CommonManager.StringToByteArray(szRealPwd, 50);
            // The request is sent only after every check above has passed.
            GameManager_12300100.Instance.SendGameData(moMsg, (int)MAIN_MSG_TYPE.MDM_GP_MONEY, 2);
        }

        public void OnBtnClosePress()
        {
            if (Input.GetMouseButtonUp(1))
            {
                return;
            }
            Destroy(this.gameObject);
        }

        public void OnBetAllPress()
        {
            if (Input.GetMouseButtonUp(1))
            {
                return;
            }
            // This only fills in the amount; the player must still enter the password and confirm.
            UIInput_PutOutMoney.value = CommonBase._MyUserInfo.iBank.ToString();
        }

        public void ShowBankMoneyInfo()
        {
            UILbl_Money.text = CommonBase._MyUserInfo.iMoney.ToString();
            UILbl_BankMoney.text = CommonBase._MyUserInfo.iBank.ToString();
        }
    }
}
