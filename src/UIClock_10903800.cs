/*
 * Countdown display. StartClock shows the given seconds and schedules ReduceTime one second later,
 * and each tick lowers and redraws the number, rescheduling while it is above zero. At zero the
 * stored callback runs once. For example, StartClock(3, cb) shows 3, 2, 1, 0 and calls cb about
 * three seconds later.
 */
using UnityEngine;

//时钟显示界面,用来显示下注时间，发牌时间
public class UIClock_10903800 : MonoBehaviour
{
	public delegate void TimeOutEvent();
	TimeOutEvent OnTimeOut; 
	
	
	int ClockTime = 0;
	[SerializeField]
	UILabel Label_ClockTime;
	
	void Start () {
	
	}
	
	public void ResetTimeOutEvent()
	{
		OnTimeOut = null;
	}
	
	public void StartClock(int time,TimeOutEvent timeOutEvent)
	{
        Label_ClockTime.text = time.ToString();
		ClockTime = time;
		// Cancels any countdown already running, so a restart never ticks twice per second.
		CancelInvoke("ReduceTime");
		OnTimeOut = null;
		if(timeOutEvent != null)
		{
			OnTimeOut = timeOutEvent;
		}
		Invoke("ReduceTime",1);
	}
	
	public void StopClock()
	{
		OnTimeOut = null;
		ClockTime = 0;
		if(IsInvoking("ReduceTime"))
		{
			CancelInvoke("ReduceTime");
		}
	}
	
	void ReduceTime()
	{
		// StartClock(0) still ticks once and then shows -1 before firing the callback.
		ClockTime--;
		Label_ClockTime.text = ClockTime.ToString();
		
		if(ClockTime > 0)
		{
			Invoke("ReduceTime",1.0f);
		}
		else if(OnTimeOut != null)
		{
			OnTimeOut();
		}
	}
}
