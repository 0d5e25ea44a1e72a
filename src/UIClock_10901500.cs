/*
 * Countdown shown on the table. StartClock sets the seconds and an optional callback, and
 * ReduceTime runs once a second to count down. At zero it runs the callback and hides itself.
 */
using UnityEngine;

public class UIClock_10901500 : MonoBehaviour {
	/// <summary>
	/// 时间为零的时候回调
	/// </summary>
	TimeOutEvent OnTimeOut;
	/// <summary>
	/// 当前闹钟剩余的时间
	/// </summary>
	int ClockTime;
	/// <summary>
	/// 显示时间的label
	/// </summary>
	[SerializeField]
	private UILabel	Label_ClockTime;
	public AudioSource Audio_Game;
	private bool isMute;
	public bool IsMute {
		get {
			return isMute;
		}
		set {
			isMute = value;
		}
	}

	void Start () {

	}
	void OnEnable()
	{
		// IsMute is cleared when the clock is enabled and set when it is disabled.
		IsMute=false;
	}
	void OnDisable()
	{
		IsMute=true;
	}
	/// <summary>
	/// 重置时间为零的回调
	/// </summary>
	public void ResetTimeOutEvent()
	{
		OnTimeOut = null;
	}
	/// <summary>
	/// 开始闹钟计时
	/// </summary>
	/// <param name="time">从多少秒开始</param>
	/// <param name="timeOutEvent">时间为零回调</param>
	public void StartClock(int time,TimeOutEvent timeOutEvent)
	{
		Label_ClockTime.text=time.ToString();
		ClockTime=time;
		//从新开始时结束掉，上面的计时
		this.CancelInvoke("ReduceTime");
		//重置回调
		OnTimeOut=null;
		if(timeOutEvent!=null)
		{
			OnTimeOut=timeOutEvent;
		}
		// Cancelling any pending ReduceTime first keeps a restart from running two countdowns at
		// once.
		this.Invoke("ReduceTime",1);
	}
	public delegate void TimeOutEvent();
	private void ReduceTime()
	{
		
		ClockTime--;
		if(ClockTime>0)
		{
			Label_ClockTime.text=ClockTime.ToString();
			this.Invoke("ReduceTime",1);
		}
		else{
			if(OnTimeOut!=null)OnTimeOut();
			this.gameObject.SetActive(false);
		}
		// The countdown sound plays on every tick at or below 5, including the tick that reaches
		// zero. For example, a start of 3 plays it on the ticks that reach 2, 1 and 0.
		if(ClockTime<=5){
			Game_10901500.GameUIManager_10901500.Instance.PlayGameMusic("/Audio/Game/Effect/countdown1.u3d");
		}
		
	}
	

}
