/*
 * Runs a registered callback repeatedly through Unity's InvokeRepeating. It starts and stops on
 * demand through Excute and CancelExcute, or while the object is pressed when OnCallPress is true.
 * RegRepeatCallback sets the callback, delay and rate used when it starts.
 */
using UnityEngine;

public class RepeatCallback : MonoBehaviour
{

    private EventDelegate.Callback _repeatCallback;
    private float _time;
    private float _repeateRate;
    public bool OnCallPress = true;

    public void RegRepeatCallback(EventDelegate.Callback repeatCallback, float time = 0, float repeateRate = 1)
    {
        _repeatCallback = repeatCallback;
        _time = time;
        _repeateRate = repeateRate;
    }

    public void Excute()
    {
        // Calling this again while already running schedules a second repeat, so the callback
        // fires twice per interval.
        InvokeRepeating("InvokeRepeatCallback",_time,_repeateRate);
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
                // With the defaults, the first call comes at once on press and then one every
                // second until release.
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
