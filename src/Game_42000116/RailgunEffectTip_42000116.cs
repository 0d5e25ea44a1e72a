/*
 * Shows a railgun tip whose countdown appears tipShowTime seconds after Show, unless the gun has
 * already fired. Each time the scale tween ends, the number drops and the tween restarts. For the
 * local player, running out forces a shot through auto-fire. ShowScore reveals the score and
 * starts the whole tip fading three seconds later.
 */
using UnityEngine;

namespace Game_42000116
{
    public class RailgunEffectTip_42000116 : MonoBehaviour
    {
        public UILabel baseRateTxt;
        public UILabel scoreTxt;
        public UILabel countDownTxt;
        public TweenScale countDownTS;
        public TweenPosition logoTP;
        public TweenAlpha scoreTA;
        public TweenAlpha thisTA;
        public float tipShowTime = 5;   //显示射击提示的时间
        public int countDownTime = 9;   //显示倒计时的时间
        public bool isShot;
        private float _startTime;

        private bool _isMine;

        void Start()
        {
        }

        void Update()
        {
            // The activeSelf test stops this from registering the callback again on every frame
            // once the countdown is showing.
            if (!isShot && !countDownTS.gameObject.activeSelf && (Time.time - _startTime) > tipShowTime)
            {
                //显示倒计时
                countDownTS.gameObject.SetActive(true);
                countDownTS.SetOnFinished(CountDownTxtChange);
                countDownTxt.text = countDownTime.ToString();
            }
        }

        private void CountDownTxtChange()
        {
            countDownTime -= 1;
            // With the default of 9, the label counts 9 down to 0; the next finish drops the value
            // to -1, which is clamped and ends the loop without restarting the tween.
            if (countDownTime < 0)
            {
                countDownTime = 0;
                if (_isMine)
                {
                    HasShot();
                    GameUIManager_42000116.Instance.IsAutoShot = true;
                }
                return;
            }

            countDownTxt.text = countDownTime.ToString();
            countDownTS.ResetToBeginning();
            countDownTS.enabled = true;
        }

        public void Show(int baseRate, bool isMine)
        {
            baseRateTxt.text = baseRate.ToString();
            _isMine = isMine;
            _startTime = Time.time;
        }

        public void ShowScore(int score)
        {
            scoreTxt.text = score.ToString();
            logoTP.enabled = true;
            scoreTA.enabled = true;
            Invoke("HideThis", 3f);
        }
        void HideThis()
        {
            thisTA.enabled = true;
        }

        public void HasShot()
        {
            // Hiding the countdown and setting isShot keeps Update from showing it again.
            countDownTS.gameObject.SetActive(false);
            isShot = true;
        }
    }
}
