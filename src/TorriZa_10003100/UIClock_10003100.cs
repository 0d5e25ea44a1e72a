/*
 * Counts down whole seconds on a label, then raises a timeout. StartClock resets state and
 * schedules ReduceTime one second later. Each ReduceTime call lowers the count, refreshes the
 * label, fires the near-end effects once the count is at or under LastTime, and schedules itself
 * again. Example: StartClock(3) shows 3, 2, 1, 0 a second apart and calls the timeout after four
 * seconds.
 */
using UnityEngine;

namespace TorriZa_10003100
{
	public class UIClock_10003100 : MonoBehaviour
	{
		public UILabel _labelClockTime;
		public UISprite ClockIcon;
		public UISpriteAnimation ClockAnim;
		private TimeOutEvent _onTimeOut;
		private int _clockTime;
		[HideInInspector]
		private bool _isEnableEffect;
		private EventDelegate.Callback _lastTimeCallback;

		public int FramesPerSecond = 16;
		public int LastTime = 5;
		/// <summary>
		/// Written before the number, not after it, and only for counts at or under LastTime.
		/// </summary>
		public string TempSuffix = string.Empty;

		private void ResetTimeOutEvent()
		{
			_onTimeOut = null;
			_clockTime = 0;//时间刷新
			_isEnableEffect = false;
			_lastTimeCallback = null;
			if (ClockAnim != null)
			{
				ClockAnim.enabled = false;
				ClockAnim.framesPerSecond = 0;
			}
			if (IsInvoking("ReduceTime"))
			{
				CancelInvoke("ReduceTime");
			}
		}

		public void StartClock(int time, TimeOutEvent timeOutEvent, bool isEnableEffect = false,EventDelegate.Callback lastTimeCallback = null)
		{
			UICommonHelp_10003100.SetIconActiveStatus(true, ClockIcon);
			ResetTimeOutEvent();
			// A negative time starts at 0, so the clock times out on the first tick.
			int temptime = time > 0 ? time : 0;
			if (_labelClockTime != null)
			{
				_labelClockTime.text = temptime.ToString();
			}
			_clockTime = temptime;
			_onTimeOut = timeOutEvent;
			_isEnableEffect = isEnableEffect;
			_lastTimeCallback = lastTimeCallback;
			Invoke("ReduceTime", 1f);
		}

		public void StopClock()
		{
			ResetTimeOutEvent();
			UICommonHelp_10003100.SetIconActiveStatus(false, ClockIcon);
		}

		private void ReduceTime()
		{
			_clockTime--;
			if (_clockTime >= 0)
			{

				if (_labelClockTime != null)
				{
					if (_clockTime > LastTime)
					{
						_labelClockTime.text = string.Format("{0}",_clockTime);
					}
					else
					{
						_labelClockTime.text = string.Format("{0}{1}", TempSuffix, _clockTime);
					}
				}
				if (_clockTime <= LastTime)
				{
					if (_lastTimeCallback != null)
					{
						_lastTimeCallback();
						_lastTimeCallback = null;
					}
					if (_isEnableEffect)
					{
						PlayClockAnim();
						// A looping animation keeps the flag set, so it restarts on every
						// remaining tick; otherwise it plays once.
						_isEnableEffect = ClockAnim.loop; 
					}
				}
				Invoke("ReduceTime", 1f);
			}
			else
			{
				// Copied first because StopClock clears _onTimeOut.
				TimeOutEvent timeOut = _onTimeOut;
				// StopClock runs before the timeout, so a timeout handler may restart the clock.
				StopClock();
				if (timeOut != null)
				{
					timeOut();
				}
			}
		}

		public void PlayClockAnim()
		{
			if (ClockAnim != null)
			{
				ClockAnim.enabled = true;
				ClockAnim.framesPerSecond = FramesPerSecond;
				ClockAnim.ResetToBeginning();
			}
		}

		public delegate void TimeOutEvent();
	}
}
