/*
 * Shows a bomb-fish tip with a countdown. After tipShowTime seconds without a shot, a countdown
 * label appears and ticks down each time its scale tween finishes. If the count passes zero on the
 * local player's client, the tip marks itself as shot and turns on auto-shooting in the UI
 * manager. HasShot hides the countdown, and ShowScore displays the final score and fades the tip
 * after three seconds.
 */
using UnityEngine;
namespace Game_42000116
{
    /// <summary>
    /// 召唤炸弹鱼展示
    /// </summary>
    public class ZTPEffectTip_42000116 : MonoBehaviour
    {        
        public UILabel baseRateTxt;
        public UILabel scoreTxt;
        public UILabel countDownTxt;
        public TweenScale countDownTS;
        public TweenPosition logoTP;
        public TweenAlpha scoreTA;
        public TweenAlpha thisTA;
        /// <summary>
        /// 点击触发后播放的时间
        /// </summary>
        public float tipShowTime = 5;
        /// <summary>
        /// 倒计时
        /// </summary>
        public int countDownTime = 9;
        /// <summary>
        /// 是否已经射击了
        /// </summary>
        public bool isShot;

        /// <summary>
        /// 开始时间
        /// </summary>
        private float _startTime;
        private bool _isMine;

        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {
            //炸弹鱼提示倒计时
            if (!isShot && !countDownTS.gameObject.activeSelf && (Time.time - _startTime) > tipShowTime)
            {
                // Activating the countdown object keeps this block from running again, because the
                // check reads activeSelf.
                countDownTS.gameObject.SetActive(true);
                countDownTS.SetOnFinished(CountDownTxtChange);
                countDownTxt.text = countDownTime.ToString();
            }
        }
        private void CountDownTxtChange()
        {
            countDownTime--;
            // With countDownTime 9, the label shows 9, then 8 and so on down to 0. The next finish
            // takes the count below zero, which triggers the auto shot.
            if (countDownTime < 0)
            {
                countDownTime = 0;
                if (_isMine)
                {
                    HasShot();
                    // On another player's client, nothing happens at zero and the countdown stays
                    // visible showing 0.
                    GameUIManager_42000116.Instance.IsAutoShot = true;
                }
            }
            else
            {
                countDownTxt.text = countDownTime.ToString();
                countDownTS.ResetToBeginning();
                countDownTS.enabled = true;
            }
        }

        public void Show(int baseRate, bool isMine)
        {
            baseRateTxt.text = baseRate.ToString();
            _isMine = isMine;
            // The tipShowTime delay is measured from this call, so Show should run when the tip
            // appears.
            _startTime = Time.time;
        }
        public void ShowScore(int score)
        {
            scoreTxt.text = score.ToString();
            logoTP.enabled = true;
            scoreTA.enabled = true;
            Invoke("HideThis", 3);
        }
        private void HideThis()
        {
            thisTA.enabled = true;
        }
        public void HasShot()
        {
            countDownTS.gameObject.SetActive(false);
            isShot = true;
        }
    }

}
