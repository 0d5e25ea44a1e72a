/*
 * Runs a registered callback repeatedly through Unity's InvokeRepeating, either on demand via
 * Excute and CancelExcute or, when OnCallPress is set, while the object is held down.
 * RegRepeatCallback must be called first to store the callback, start delay and interval that both
 * paths use.
 */
using UnityEngine;

namespace Game_12300100
{
    public class RepeatCallback : MonoBehaviour
    {

        public bool OnCallPress = true;

        private EventDelegate.Callback _repeatCallback;
        private float _time;
        private float _repeateRate;

        public void RegRepeatCallback(EventDelegate.Callback repeatCallback, float time = 0, float repeateRate = 1)
        {
            _repeatCallback = repeatCallback;
            _time = time;
            _repeateRate = repeateRate;
        }

        public void Excute()
        {
            // Each call schedules another repetition by method name, so the string must match
            // InvokeRepeatCallback; CancelInvoke stops all of them at once.
            InvokeRepeating("InvokeRepeatCallback", _time, _repeateRate);
        }

        public void CancelExcute()
        {
            if (IsInvoking("InvokeRepeatCallback"))
            {
                CancelInvoke("InvokeRepeatCallback");
            }
        }

        void OnPress(bool isPressed)
        {
            if (OnCallPress)
            {
                if (isPressed)
                {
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

        void InvokeRepeatCallback()
        {
            if (_repeatCallback != null)
            {
                _repeatCallback();
            }
        }

    }
}
