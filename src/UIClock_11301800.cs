/*
 * Counts whole seconds down on a label, with one Invoke of ReduceTime per second, and plays a
 * sound for each of the last five. At zero it calls the stored callback and hides the object.
 * StartClock cancels a pending tick first, so a restart replaces the running countdown.
 */
using UnityEngine;

public class UIClock_11301800 : MonoBehaviour {
    public delegate void TimeOutEvent();
    TimeOutEvent OnTimeOut;

    int ClockTime;
    [SerializeField]
    UILabel Label_ClockTime;

    // Use this for initialization
    void Start()
    {
    }

    public void ResetTimeOutEvent()
    {
        OnTimeOut = null;
    }

    public void StartClock(int time,TimeOutEvent timeOutEvent)
    {
        Label_ClockTime.text = time.ToString();
        ClockTime = time;
        CancelInvoke("ReduceTime");
        OnTimeOut = null;
        if(null != timeOutEvent)
        {
            OnTimeOut = timeOutEvent;
        }

        Invoke("ReduceTime", 1.0f);
    }

    public void StopClock()
    {
        CancelInvoke("ReduceTime");
        ClockTime = 0;
        OnTimeOut = null;
        Label_ClockTime.text = string.Empty;
    }


    /// <summary>
    /// Example: StartClock(3) shows 3, then 2 and 1 with the sound, and the third tick calls
    /// OnTimeOut; StartClock(0) times out on the first tick.
    /// </summary>
    void ReduceTime()
    {
        ClockTime--;

        if(ClockTime > 0)
        {
            if(ClockTime <= 5)
            {
                GameUIManager_11301800.Instance.PlayGameSound("/Audio/Game/countdown1");
            }

            Label_ClockTime.text = ClockTime.ToString();
            Invoke("ReduceTime", 1.0f);
        }
        else
        {
            if(null != OnTimeOut)
            {
                OnTimeOut();
            }
            gameObject.SetActive(false);
        }
    }

}
