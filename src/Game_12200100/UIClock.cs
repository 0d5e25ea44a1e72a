// The car-logo wheel's countdown clock (main view and bet area), written from GameMainView_12200100's calls: StartClock with a two-digit option, SetTimeOver.
using UnityEngine;

namespace Game_12200100
{
    public class UIClock : MonoBehaviour
    {
        public delegate void TimeOutEvent();

        /// <summary>
        /// 剩余秒数小于等于此值时开始抖动
        /// </summary>
        public const int LastTime = 5;

        public UILabel Label_Time;
        public UISpriteAnimation ClockAnim;

        private TimeOutEvent mTimeOutEvent;
        private int mTime;
        private bool mIsEnableShake;
        private bool mIsAddZero;

        public void StartClock(int time, TimeOutEvent timeOutEvent, bool isAddZero = true)
        {
            StartClock(time, timeOutEvent, true, isAddZero);
        }

        /// <summary>
        /// Any pending tick is cancelled first, so only one countdown runs; a negative time is
        /// treated as zero, which shows 00 and never ticks or raises the timeout.
        /// </summary>
        public void StartClock(int time, TimeOutEvent timeOutEvent, bool isEnableShake, bool isAddZero)
        {
            CancelInvoke("ReduceTime");
            mTime = time > 0 ? time : 0;
            mTimeOutEvent = timeOutEvent;
            mIsEnableShake = isEnableShake;
            mIsAddZero = isAddZero;
            SetShake(false);
            ShowTime();
            if (mTime > 0)
            {
                // Ticks run one at a time, each ReduceTime scheduling the next one a second later.
                Invoke("ReduceTime", 1.0f);
            }
        }

        /// <summary>
        /// 立即结束计时（不触发超时事件）
        /// </summary>
        public void SetTimeOver()
        {
            CancelInvoke("ReduceTime");
            mTime = 0;
            // The callback is dropped here, so a stop made by hand never reports a timeout.
            mTimeOutEvent = null;
            SetShake(false);
            ShowTime();
        }

        private void ReduceTime()
        {
            mTime--;
            ShowTime();
            if (mTime > 0)
            {
                // Shaking starts once the remaining seconds reach LastTime, at 5 on a 15-second
                // clock, and only if this run enabled it.
                if (mTime <= LastTime && mIsEnableShake)
                {
                    SetShake(true);
                }
                Invoke("ReduceTime", 1.0f);
                return;
            }
            SetShake(false);
            if (mTimeOutEvent != null)
            {
                // The callback is cleared before it runs, so it fires at most once per start, and
                // a callback that starts the clock again keeps its new callback.
                TimeOutEvent timeOutEvent = mTimeOutEvent;
                mTimeOutEvent = null;
                timeOutEvent();
            }
        }

        private void ShowTime()
        {
            // With padding, 7 shows as 07 and 12 stays 12.
            Label_Time.text = mIsAddZero ? mTime.ToString().PadLeft(2, '0') : mTime.ToString();
        }

        private void SetShake(bool bShake)
        {
            // ClockAnim may be left unset, and shaking is then skipped.
            if (null != ClockAnim)
            {
                ClockAnim.enabled = bShake;
            }
        }
    }
}
