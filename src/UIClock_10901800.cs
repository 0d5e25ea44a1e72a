/*
 * Counts a UILabel down once per second with Invoke, plays the countdown sound for the last
 * values, and calls the stored delegate when the count reaches zero.
 */
using UnityEngine;


public class UIClock_10901800 : MonoBehaviour
{
    public delegate void TimeOutEvent();

    /// <summary>
    /// 时钟走完的事件
    /// </summary>
    private TimeOutEvent OnTimeOut;
    /// <summary>
    /// 时钟还剩的时长
    /// </summary>
    private int ClockTime;
    /// <summary>
    /// 用来显示的Label
    /// </summary>
    [SerializeField]
    private UILabel Label_ClockTime;

    void Start()
    {
    }

    //重置时钟委托
    public void ResetTimeOutEvent()
    {
        OnTimeOut = null;
    }
    /// <summary>
    /// 时间开始。time表示时钟时长，timeOutEvent为时钟结束时执行的委托
    /// </summary>
    /// <param name="time"></param>
    /// <param name="timeOutEvent"></param>
    public void StartClock(int time, TimeOutEvent timeOutEvent)
    {
        Label_ClockTime.text = time.ToString();
        ClockTime = time;
        // Cancelling any pending tick lets StartClock restart a running clock without starting a
        // second chain of ticks.
        CancelInvoke("ReduceTime");
        OnTimeOut = null;
        if (timeOutEvent != null)
        {
            OnTimeOut = timeOutEvent;
        }
        Invoke("ReduceTime", 1);
    }


    private void ReduceTime()
    {
        ClockTime--;
        Label_ClockTime.text = ClockTime.ToString();
        // Example: StartClock(3, f) shows 3, then 2, 1 and 0 a second apart with the sound on
        // each, then calls f. A start of 0 ticks to -1 and calls f at once, with no sound.
        if (ClockTime <= 5 && ClockTime >= 0)
        {
            GameUIManager_10901800.Instance.PlayCountdownSound();
        }

        if (ClockTime > 0)
        {
            Invoke("ReduceTime", 1);
        }
        else if (OnTimeOut != null)
        {
            OnTimeOut();
        }
    }
}
