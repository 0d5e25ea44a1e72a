/*
 * Counts down whole seconds with Invoke, showing the remaining time on a label and playing tick
 * sounds near the end. When the count runs out it calls the stored timeout callback, then
 * deactivates itself. StartClock restarts the count and replaces the callback. StopClock and
 * ResetTimeOutEvent drop the callback.
 */
using UnityEngine;

public class UIClock_10306600 : MonoBehaviour 
{
    public delegate void TimeOutEvent();

    [SerializeField]
    private UILabel Label_ClockTime;

    private int ClockTime = 0;

    /// <summary>
    /// 时间到了的事件释放委托
    /// </summary>
    private TimeOutEvent OnTimeOut;


    void Start () 
    {
	    
	}

   
    /// <summary>
    /// 重置时间到了，事件释放委托。
    /// </summary>
    public void ResetTimeOutEvent()
    {
        OnTimeOut = null;
    }

    /// <summary>
    /// 开始时间，秒单位
    /// </summary>
    /// <param name="time"></param>
    public void StartClock(int time, TimeOutEvent timeOutEvent)
    {
        if (Label_ClockTime)
        {
            Label_ClockTime.text = time.ToString();
        }

        ClockTime = time;
        // Cancelling any pending tick first keeps a restart from running two countdowns at once.
        CancelInvoke("ReduceTime");

        OnTimeOut = null;

        if (timeOutEvent != null)
        {
            OnTimeOut = timeOutEvent;
        }


        // The first tick comes one second after start.
        Invoke("ReduceTime", 1);
    }

    /// <summary>
    /// 停止时间
    /// </summary>
    public void StopClock()
    {
        OnTimeOut = null;
        ClockTime = 0;
        if (IsInvoking("ReduceTime"))
        {
            CancelInvoke("ReduceTime");
        }

    }
	
	/// <summary>
    /// 时间减少
	/// </summary>
	private void ReduceTime()
    {

        //通用出牌时间
        if (ClockTime == 2)
        {
            //响计时音乐
            GameUIManager_10306600.Instance.PlayGameSound(Game_10306600.Game_Audio.MUSIC_DAOJISHI5);
        }
        else if (ClockTime <= 6 && ClockTime > 0)
        {
            //响计时音乐
            GameUIManager_10306600.Instance.PlayGameSound(Game_10306600.Game_Audio.MUSIC_DAOJISHI1);
        }

        // Trace for StartClock(3): tick 1 shows 2, tick 2 shows 1, and tick 3 reaches 0 and times
        // out, so the label never shows 0. StartClock(0) times out on its first tick.
        ClockTime--;
        if (ClockTime > 0)
        {
            if (Label_ClockTime)
            {
                Label_ClockTime.text = ClockTime.ToString();
            }

            Invoke("ReduceTime", 1);
        }
        else
        {
            // BiPaiBack is hidden and isBiPai is cleared only when a callback was set; the clock
            // hides itself either way.
            if (OnTimeOut != null)
            {
                OnTimeOut();
                GameUIManager_10306600.Instance.BiPaiBack.gameObject.SetActive(false);
                GameUIManager_10306600.Instance.isBiPai = false;
            }

            if (gameObject)
            {
                gameObject.SetActive(false);
            }
        }

    }
}
