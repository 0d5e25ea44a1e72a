/*
 * Bank panel that shows the player's cash and bank balance from CommonBase._MyUserInfo and wires
 * the close, confirm and all buttons. The balances are read in Start and again whenever
 * ShowBankMoneyInfo is called.
 */
using UnityEngine;

/*******UIGameBank********
*银行面板
**************************/
namespace Game_12101100{
    public class UIGameBank : MonoBehaviour {
        //lable 金额和银行现金的显示
        public UILabel UILbl_Money;
        public UILabel UILbl_BankMoney;
        //UI 输入按钮
        public UIInput UIInput_PutOutMoney;
        public UIInput UIInput_PutOutPass;
        
        public UIButton UIBtn_Close;
        public UIButton UIBtn_Confirm;
        public UIButton UIBtn_All;
        
        
        void Start()
        {
            EventDelegate.Set(UIBtn_Close.onClick, OnBtnClosePress);
            EventDelegate.Set(UIBtn_Confirm.onClick, OnBetConfirmPress);
            EventDelegate.Set(UIBtn_All.onClick, OnBetAllPress);
            
            UILbl_Money.text = CommonBase._MyUserInfo.iMoney.ToString();
            UILbl_BankMoney.text = CommonBase._MyUserInfo.iBank.ToString();
        }
        
        public void OnBetConfirmPress()
        {
        }
        public void OnBtnClosePress()
        {
        }
        
        public void OnBetAllPress()
        {
            // A right-button release in the same frame makes the click do nothing.
            if (Input.GetMouseButtonUp(1))
            {
                return;
            }
            
            // Fills the amount field with the whole bank balance.
            UIInput_PutOutMoney.value = CommonBase._MyUserInfo.iBank.ToString();
        }
        
        /// <summary>
        /// Re-reads both balances; call this after they change, because Start only reads them once.
        /// </summary>
        public void ShowBankMoneyInfo()
        {
            UILbl_Money.text = CommonBase._MyUserInfo.iMoney.ToString(); 
            UILbl_BankMoney.text = CommonBase._MyUserInfo.iBank.ToString();
        }
    }
}
