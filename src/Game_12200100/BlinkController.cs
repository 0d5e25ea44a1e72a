// The wheel's running light on Icon_Team: it runs round the ring and stops on the prize position, then tells the view (GameMainView_12200100).
using System.Collections;
using UnityEngine;

namespace Game_12200100
{
    /// <summary>
    /// Lights the ring through the BlinkCarIcon components of this transform's Icon_ children.
    /// mCurIndex carries the lit position from one round to the next, so each run starts where the
    /// last one stopped.
    /// </summary>
    public class BlinkController : MonoBehaviour
    {
        public delegate void AnimationComplete(int PrizeSpecial, int PrizePoint);

        /// <summary>
        /// 每走一格的时间
        /// </summary>
        public float StepTime = 0.05f;

        /// <summary>
        /// 停下前跑的整圈数
        /// </summary>
        public int Laps = 2;

        /// <summary>
        /// 最后减速的格数
        /// </summary>
        public int SlowSteps = 10;

        /// <summary>
        /// Lit ring position, 0..ICON_COUNT-1.
        /// </summary>
        private int mCurIndex;
        private int mPrizePoints;

        public int GetPrizePoints()
        {
            return mPrizePoints;
        }

        /// <summary>
        /// 熄灭所有车标，停止跑灯
        /// </summary>
        public void InitCarTeam()
        {
            // Stopping coroutines first ends any RunToPrize in progress, so its completion
            // callback never fires.
            StopAllCoroutines();
            CommonTool.StopAllIconLight(transform);
        }

        /// <summary>
        /// 熄灭上一局的中奖车标
        /// </summary>
        public void BinkLastPrize()
        {
            GetIcon(mCurIndex).StopIconBlink();
        }

        public void PlayOpenPrizeAnimation(int PrizeIndex, int PrizeSpecial, int PrizeZXH, AnimationComplete onComplete, int prizePoints = 0)
        {
            mPrizePoints = prizePoints;
            // The ring position wraps, so for example 25 becomes 1.
            StartCoroutine(RunToPrize(PrizeIndex % CommonTool.ICON_COUNT, PrizeSpecial, onComplete));
        }

        /// <summary>
        /// 直接显示开奖位置
        /// </summary>
        public void PlayOpenPrizeResult(int PrizeIndex, int PrizeSpecial, int PrizeZXH)
        {
            InitCarTeam();
            // Setting mCurIndex here means the next animated run starts from this shown result.
            mCurIndex = PrizeIndex % CommonTool.ICON_COUNT;
            GetIcon(mCurIndex).PlayIconBlink(-1, 0.2f, 0);
        }

        private IEnumerator RunToPrize(int prizeIndex, int prizeSpecial, AnimationComplete onComplete)
        {
            int count = CommonTool.ICON_COUNT;
            // Full laps plus the forward distance to the prize. Adding count keeps the modulo
            // non-negative. Example with 24 icons, Laps 2, current 20 and prize 3: 48 +
            // (3-20+24)%24 = 48 + 7 = 55 steps.
            int steps = Laps * count + (prizeIndex - mCurIndex + count) % count;
            for (int i = 0; i < steps; i++)
            {
                GetIcon(mCurIndex).SetLight(false);
                mCurIndex = (mCurIndex + 1) % count;
                GetIcon(mCurIndex).SetLight(true);
                // slow stays negative until the last SlowSteps steps, then the wait grows by one
                // StepTime per step. With 55 steps and SlowSteps 10: i=45 waits 1×StepTime and
                // i=54 waits 10×StepTime.
                int slow = i - (steps - SlowSteps);
                yield return new WaitForSeconds(StepTime * (1 + Mathf.Max(0, slow)));
            }
            // The callback fires only after the light has stopped and the prize icon blinks.
            GetIcon(mCurIndex).PlayIconBlink(-1, 0.2f, 0);
            if (onComplete != null)
            {
                onComplete(prizeSpecial, mPrizePoints);
            }
        }

        private BlinkCarIcon GetIcon(int index)
        {
            // Expects AddBlinkAllIcon to have added the component; without it GetComponent returns
            // null.
            return CommonTool.GetIconByIndex(transform, index).GetComponent<BlinkCarIcon>();
        }
    }
}
