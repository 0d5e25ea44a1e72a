/*
 * A Unity component that calls a registered callback again and again through InvokeRepeating. It
 * runs while the object is held down (the OnPress message, when OnCallPress is set) or between
 * explicit Excute and CancelExcute calls. RegRepeatCallback should be called first to set the
 * delay and interval, which default to 0 and 1. With no callback set, each tick does nothing.
 */
using UnityEngine;
namespace Game_12205500
{
    /// <summary>
    /// 重复相应回调
    /// </summary>
    public class RepeatCallback : MonoBehaviour
    {
        private EventDelegate.Callback _repeatCallback;
        private float _time;
        private float _repeateRate;
        /// <summary>
        /// 是否按下的时候执行,在OnPress时起作用
        /// </summary>
        public bool OnCallPress = true;
        /// <summary>
        /// 重复逻辑的注册方法
        /// </summary>
        /// <param name="repeatCallback">逻辑dayle</param>
        /// <param name="time">延时时间</param>
        /// <param name="repeateRate">重复间隔时间</param>
        public void RegRepeatCallback(EventDelegate.Callback repeatCallback, float time = 0, float repeateRate = 1)
        {
            _repeatCallback = repeatCallback;
            _time = time;
            _repeateRate = repeateRate;
        }
        /// <summary>
        /// 执行重复方法
        /// </summary>
        public void Excute()
        {
            // Each call starts another repeating invoke, so calling Excute twice without
            // cancelling makes the callback run twice per interval. One CancelInvoke by name stops
            // all of them.
            InvokeRepeating("InvokeRepeatCallback", _time, _repeateRate);
        }

        /// <summary>
        /// 取消执行重复方法
        /// </summary>
        public void CancelExcute()
        {
            if (IsInvoking("InvokeRepeatCallback"))
            {
                CancelInvoke("InvokeRepeatCallback");
            }
        }

        /// <summary>
        /// 按下此注册事件的时候触发
        /// </summary>
        /// <param name="isPressed"></param>
        void OnPress(bool isPressed)
        {
            if (OnCallPress)
            {
                if (isPressed)
                {
                    // With the defaults, the callback runs right away on press and then every
                    // second while held. Turning OnCallPress off ignores presses and releases but
                    // does not stop a repeat already running.
                    InvokeRepeating("InvokeRepeatCallback", _time, _repeateRate);
                }
                else
                {
                    if (IsInvoking("InvokeRepeatCallback"))
                    {
                        CancelInvoke("InvokeRepeatCallback");
                    }
                }
            }
        }
        /// <summary>
        /// repeate时触发的重复方法
        /// </summary>
        void InvokeRepeatCallback()
        {
            if (_repeatCallback != null)
            {
                _repeatCallback();
            }
        }
    }
}
