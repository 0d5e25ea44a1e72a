/*
 * Countdown clock. StartClock shows the start value and cancels any tick already scheduled, so a
 * restart never runs two countdowns at once. ReduceTime then schedules itself once a second. When
 * the count reaches zero, it runs the stored timeout action, if any, and hides the clock. A
 * warning sound plays on every tick at 5 or below, including the final one. IsMute simply follows
 * whether the component is enabled.
 */
using UnityEngine;
using Game_10900200;

public class UIClock_10900200 : MonoBehaviour {

    private TimeOutEvent OnTimeOut;             //超时过后，是否有其他处理

    private int ClockTime;                      //正在倒计时的时间

    [SerializeField]
    private UILabel Label_ClockTime;

    // fields about music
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

    //重置TimeOutEvent
    public void ResetTimeOutEvent()
    {
        OnTimeOut = null;
    }

    public void StartClock(int time, TimeOutEvent timeOutEvent)
    {
        Label_ClockTime.text = time.ToString();
        ClockTime = time;
        CancelInvoke("ReduceTime");
        OnTimeOut = null;
        if (timeOutEvent != null)
        {
            OnTimeOut = timeOutEvent;
        }
        // The first decrement comes one second later, so StartClock(10) shows 10 for a full second
        // before showing 9.
        Invoke("ReduceTime", 1);
    }



    private void ReduceTime()
    {
        ClockTime -= 1;
        if (ClockTime > 0)
        {
            Label_ClockTime.text = ClockTime.ToString();
            Invoke("ReduceTime", 1);
        }
        else //倒计时完成
        {
            //超时过后的处理
            if (OnTimeOut != null)
            {
                OnTimeOut();
            }

            //把倒计时关掉
            this.gameObject.SetActive(false);
        }

        // With StartClock(10), the sound plays on the ticks that reach 5, 4, 3, 2, 1 and 0. The
        // last one comes after the callback has run and the clock has been hidden.
        if (ClockTime <= 5)
        {
            GameUIManager_10900200.Instance.PlayGameMusic("/Audio/Game/Effect/countdown1.u3d");
        }
          
        
    }



    //声明委托
    public delegate void TimeOutEvent();
}
