/*
 * Counts down in seconds by scheduling ReduceTime one second ahead each time. When the count
 * reaches zero it runs the stored callback once and deactivates its own GameObject. IsMute is
 * cleared when the object is enabled and set when it is disabled.
 */
using UnityEngine;
using Game_10900500;

/// <summary>
/// 此类是基本计时器的类，每局游戏中用于每个阶段，声明句柄，开始时间，到时间执行相应的事件
/// </summary>
public class UIClock_10900500 : MonoBehaviour
{
    public delegate void TimeOutEvent();
    TimeOutEvent OnTimeOut;
    private int ClockTime;

    [SerializeField]
    private UILabel Label_ClockTime;

    // 游戏时倒计时最后5秒音效
    public AudioSource Audio_Game;
    private bool isMute;

    public bool IsMute
    {
        get { return isMute; }
        set { isMute = value; }
    }

    void Start()
    {
    }
    
    void OnEnable()
    {
        IsMute = false;
    }

    void OnDisable()
    {
        IsMute = true;
    }

    /// <summary>
    /// 重置到时触发的事件
    /// </summary>
    public void ResetTimeOutEvent()
    {
        OnTimeOut = null;
    }

    /// <summary>
    /// StartClock，开始计时
    /// </summary>
    /// <param name="time">时间，单位：秒</param>
    /// <param name="timeOutEvent">到时后执行的事件</param>
    public void StartClock(int time, TimeOutEvent timeOutEvent)
    {
        Label_ClockTime.text = time.ToString();
        ClockTime = time;

        // Any pending tick is cancelled, so restarting a running clock does not leave two
        // countdown chains going at the same time.
        CancelInvoke("ReduceTime");
        OnTimeOut = null;
        if (timeOutEvent != null)
        {
            OnTimeOut = timeOutEvent;
        }
        Invoke("ReduceTime", 1f);
    }

    // 每秒递减，并显示出来，到时间0的时候，回调timeOut方法
    private void ReduceTime()
    {
        // Worked example: StartClock(3) shows 3, then 2 after one second and 1 after two seconds.
        // After three seconds it runs the callback and deactivates without showing 0.
        ClockTime--;

        if (ClockTime > 0)
        {
            Label_ClockTime.text = ClockTime.ToString();
            Invoke("ReduceTime", 1f);
        }
        else
        {
            if (OnTimeOut != null)
            {
                OnTimeOut();
            }
            this.gameObject.SetActive(false);
        }

        // 最后5秒音效
        if (ClockTime <= 5)
        {
            GameUIManager_10900500.Instance.PlayGameMusic("/Audio/Game/Effect/countdown1.u3d");
        }
    }
}
