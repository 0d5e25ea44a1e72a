/*
 * Settlement popup that shows winnings, the player's total and per-item counts, with a countdown
 * that closes it on its own. Continue, Close and the timer all fade the panel out and then destroy
 * it through GameManager_12101100.
 */
using UnityEngine;

namespace Game_12101100{
    /// <summary>
    /// User interface settlement. 显示獒王争霸 自由落体海面时结算信息
    /// </summary>
    public class UISettlement : MonoBehaviour {
        /// <summary>  显示捕鱼数量信息 </summary>
        public UILabel[] UILbl_FishJieSuan;
        /// <summary>  显示倒计时 </summary>
        public UILabel UILbl_CloseTime;
        /// <summary>  显示输赢的钱 </summary>
        public UILabel UILbl_WinMoney;
        public UILabel UILbl_MyMoney;
        /// <summary> UILbl_Waiting </summary>
        public UILabel UILbl_Waiting;
        /// <summary> UIBtn_Continue </summary>
        public UIButton UIBtn_Continue;
        /// <summary>  退出按钮 </summary>
        public UIButton UIBtn_Exit;
        /// <summary> UIBtn_Close </summary>
        public UIButton UIBtn_Close;
        
        /// <summary>
        /// Seconds left before the popup closes itself.
        /// </summary>
        private int CloseTime = 20;
        
        void Start () {
            UILbl_CloseTime.text = CloseTime.ToString();
            // Ticks once per second after 1 s. Starting from 20, the label counts down to 0 over
            // 20 ticks, and the 21st tick, about 21 s after Start, stops the timer and closes the
            // popup.
            InvokeRepeating("InvokeClose", 1, 1);
            
            EventDelegate.Set(UIBtn_Continue.onClick, OnBtnContinue);
            EventDelegate.Set(UIBtn_Exit.onClick, OnBtnExitGame);
            EventDelegate.Set(UIBtn_Close.onClick, OnBtnContinue);
        }
        
        void InvokeClose()
        {
            if(CloseTime <= 0){
                CancelInvoke("InvokeClose");
                OnBtnContinue();
            }else{
                CloseTime--;
                UILbl_CloseTime.text = CloseTime.ToString();
            }
        }
        
        /// <summary>
        /// Fills only as many labels as both arrays allow. Example: 5 values with 4 labels sets 4
        /// labels; the fifth value is dropped.
        /// </summary>
        public void ShowInfo(int winMoney, int mytotalMoney, uint[] settleInfos)
        {
            UILbl_WinMoney.text = winMoney.ToString();
            UILbl_MyMoney.text = mytotalMoney.ToString();
            UILbl_Waiting.gameObject.SetActive(false);
            for (int i = 0; (i < settleInfos.Length) && (i < UILbl_FishJieSuan.Length); i ++ ){
                UILbl_FishJieSuan[i].text = settleInfos[i].ToString();
            }
        }
        
        public void OnBtnClose()
        {
            GameManager_12101100.Instance.DestroyGameObject(gameObject);			//销毁本脚本依附的gameobject
        }
        
        void OnBtnExitGame()
        {
        }
        
        void OnBtnContinue()
        {
            TweenAlpha Alpha = GetComponent<TweenAlpha>();
            // Plays the fade in reverse and destroys the object only when the fade finishes, so
            // the popup fades out before it is removed.
            Alpha.PlayReverse();
            Alpha.SetOnFinished(OnBtnClose);
        }
    }
}
