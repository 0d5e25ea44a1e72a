/*
 * Counts down whole seconds on a label, using Invoke to call ReduceTime once a second until the
 * count reaches zero. At zero it hides the icon and runs the time-out delegate. StartClock and
 * StopClock both go through ResetTimeOutEvent, which clears the stored state and cancels any
 * pending tick, so only one countdown runs per component. With shaking enabled, the final seconds
 * play the clock animation and fire an optional one-time callback.
 */
using UnityEngine;

namespace TorriZa
{
    public class UIClock : MonoBehaviour
    {
        public delegate void TimeOutEvent();
        public const int LastTime = 5;

        public UILabel _labelClockTime;
        public UISprite ClockIcon;
        public UISpriteAnimation ClockAnim;
        
        private TimeOutEvent _onTimeOut;
        private int _clockTime;

        [HideInInspector]
        private bool _isEnableShake;
        private EventDelegate.Callback _lastTimeCallback;

        /// <summary>
        /// 重置定时器事件
        /// </summary>
        void ResetTimeOutEvent()
        {
            _onTimeOut = null;
            _clockTime = 0;
            _isEnableShake = false;
            _lastTimeCallback = null;
            if (null != ClockAnim)
            {
                ClockAnim.enabled = false;
                ClockAnim.framesPerSecond = 0;
            }

            // Without this cancel, a restart would leave the old tick chain running beside the new
            // one, and the count would drop twice a second.
            if (IsInvoking("ReduceTime"))
            {
                CancelInvoke("ReduceTime");
            }
        }

        /// <summary>
        /// 开启定时器
        /// </summary>
        /// <param name="time"></param>
        /// <param name="timeOutEvent"></param>
        public void StartClock(int time, TimeOutEvent timeOutEvent, bool isEnableShake, EventDelegate.Callback LastTimeCallback = null)
        {
            UICommonHelp.SetIconActiveStatus(true, ClockIcon);
            ResetTimeOutEvent();
            // Negative times become 0. A start at 0 still waits one tick, goes to -1 and times out
            // after one second.
            int tim = time > 0 ? time : 0;
            if (null != _labelClockTime)
            {
                this._labelClockTime.text = tim.ToString();
            }

            this._clockTime = tim;
            this._onTimeOut = timeOutEvent;
            this._isEnableShake = isEnableShake;
            this._lastTimeCallback = LastTimeCallback;

            if (null != ClockIcon)
            {
                ClockIcon.spriteName = "naozhong_1";
            }

            Invoke("ReduceTime", 1.0f);
        }

        /// <summary>
        /// 停止定时器
        /// </summary>
        public void StopClock()
        {
            ResetTimeOutEvent();
            UICommonHelp.SetIconActiveStatus(false, ClockIcon);  
        }

        private void ReduceTime()
        {
            this._clockTime -= 1;

            // Trace for StartClock(3, ...): the ticks show 2, then 1, then the count reaches 0 and
            // the time-out path runs, three seconds after the start.
            if (this._clockTime > 0)
            {
                if (null != _labelClockTime)
                {
                    _labelClockTime.text = _clockTime.ToString();
                }
                // 时间增加抖动
                if (_clockTime <= UIClock.LastTime && null != ClockAnim && _isEnableShake)
                {
                    // From LastTime (5) seconds left down to 1, each tick restarts the animation
                    // at 16 frames per second. The callback fires on the first such tick and is
                    // then cleared, so it runs only once.
                    ClockAnim.enabled = true;
                    ClockAnim.framesPerSecond = 16;
                    ClockAnim.ResetToBeginning();
                    if (_lastTimeCallback != null)
                    {
                        _lastTimeCallback.Invoke();
                        _lastTimeCallback = null;
                    }
                }
                Invoke("ReduceTime", 1.0f);
            }
            else
            {
                // The callback runs after StopClock, so a callback that calls StartClock keeps its
                // new countdown.
                TimeOutEvent onTimeOut = _onTimeOut;
                this.StopClock();
                if (onTimeOut != null)
                {
                    onTimeOut();
                }
            }
        }
    }
}
