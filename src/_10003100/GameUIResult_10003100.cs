/*
 * Result panel for the _10003100 game that fills the score and multiplier labels, runs timed in
 * and out phases and offers follow-up choice buttons. ResetUI shows the panel with the choice
 * group hidden and calls its callback after TimeAnim seconds, or with no delay. UpdateFun reveals
 * the group and routes each button to EventManager_10003100. PlayAnimOut hides the group and calls
 * its callback after TimeAnim. Both callbacks are kept in fields and run through Invoke by method
 * name.
 */
using UnityEngine;

namespace _10003100
{
    public class GameUIResult_10003100 : MonoBehaviour
    {
        /// <summary>
        /// Delay in seconds that Invoke waits before running the stored in or out callback.
        /// </summary>
        public const float TimeAnim = 1f;

        public UILabel LblCredit;
        public UILabel LblScore;
        public UILabel LblKingBomb;
        public UILabel LblNormalBomb;
        public UILabel LblChangeCard;
        public UILabel LblManGuan;
        public UILabel LblTotalMulty;
        public UILabel LblBet;
        public UILabel LblBaseScore;

        public GameObject FunGroup;
        public UIButton BtnXuWanDouble;
        public UIButton BtnXuWan;
        public UIButton BtnXuWanHalf;
        public UIButton BtnDeFen;

        EventDelegate.Callback _onFinishAnimIn;
        EventDelegate.Callback _onFinishAnimOut;

        public void UpdateResultValue(long credit, int playerScore)
        {
            LblCredit.text = credit.ToString();
            LblScore.text = playerScore.ToString();
        }

        /// <summary>
        /// 倍数为0的一行不显示；winScore/loseScore 为-1表示没有
        /// </summary>
        public void UpdataUI(long credit, int kingBombMultiply, int normalBombMultiply, int changeCardMultiply, int manGuanMultiply,
            int totalMulty, int landlordFlag, int winScore, int loseScore, int minScore, int playerBet, int baseScore, int realTotalMulty)
        {
            LblCredit.text = credit.ToString();
            // Multiplier rows of zero or below become empty text: 0 king bombs shows nothing, and
            // 2 shows x2.
            LblKingBomb.text = kingBombMultiply > 0 ? "x" + kingBombMultiply : string.Empty;
            LblNormalBomb.text = normalBombMultiply > 0 ? "x" + normalBombMultiply : string.Empty;
            LblChangeCard.text = changeCardMultiply > 0 ? "x" + changeCardMultiply : string.Empty;
            LblManGuan.text = manGuanMultiply > 0 ? "x" + manGuanMultiply : string.Empty;
            LblTotalMulty.text = "x" + realTotalMulty;
            LblBet.text = playerBet.ToString();
            LblBaseScore.text = baseScore.ToString();
            // winScore takes priority; when both are -1, LblScore keeps whatever text it had
            // before, such as the value from UpdateResultValue.
            if (winScore >= 0)
            {
                LblScore.text = "+" + winScore;
            }
            else if (loseScore >= 0)
            {
                LblScore.text = "-" + loseScore;
            }
        }

        public void ResetUI(EventDelegate.Callback onFinishAnimIn, bool isPlayAnim = true)
        {
            gameObject.SetActive(true);
            FunGroup.SetActive(false);
            _onFinishAnimIn = onFinishAnimIn;
            // Invoke finds OnFinishAnimIn by name, so renaming that method silently stops the
            // callback. A delay of 0 still runs it later from Unity, not inside this call.
            Invoke("OnFinishAnimIn", isPlayAnim ? TimeAnim : 0f);
        }

        /// <summary>
        /// 显示赌胜、通过的按钮
        /// </summary>
        public void UpdateFun()
        {
            FunGroup.SetActive(true);
            // EventDelegate.Set replaces the button's earlier handlers, so calling UpdateFun again
            // does not stack duplicate events.
            EventDelegate.Set(BtnXuWanDouble.onClick, delegate { EventManager_10003100.Instance.Excute(GameLogicEvent.XuWanDouble, this, null); });
            EventDelegate.Set(BtnXuWan.onClick, delegate { EventManager_10003100.Instance.Excute(GameLogicEvent.XuWanPass, this, null); });
            EventDelegate.Set(BtnXuWanHalf.onClick, delegate { EventManager_10003100.Instance.Excute(GameLogicEvent.XuWanHalf, this, null); });
            EventDelegate.Set(BtnDeFen.onClick, delegate { EventManager_10003100.Instance.Excute(GameLogicEvent.DeFen, this, null); });
        }

        public void PlayAnimOut(EventDelegate.Callback onFinishAnimOut)
        {
            FunGroup.SetActive(false);
            _onFinishAnimOut = onFinishAnimOut;
            Invoke("OnFinishAnimOut", TimeAnim);
        }

        void OnFinishAnimIn()
        {
            if (_onFinishAnimIn != null)
            {
                _onFinishAnimIn();
            }
        }

        void OnFinishAnimOut()
        {
            if (_onFinishAnimOut != null)
            {
                _onFinishAnimOut();
            }
        }
    }
}
