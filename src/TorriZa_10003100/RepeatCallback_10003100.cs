using UnityEngine;


namespace TorriZa_10003100
{
	/// <summary>
	/// 重复回调
	/// 如两秒一次重复调用某个方法
	/// </summary>
	public class RepeatCallback_10003100 : MonoBehaviour
	{
		/// <summary>
		/// Holds a callback fired repeatedly while the widget is held down, or between Excute and
		/// CancelExcute.
		/// </summary>
		private EventDelegate.Callback _repeatCallback;
		private float _time;
		private float _repeateRate;
		/// <summary>
		/// When false, pressing the widget no longer starts or stops the repeat; Excute still
		/// works.
		/// </summary>
		public bool OnCallPress = true;

		/// <summary>
		/// 第三步 注册触发回调信息
		/// </summary>
		/// <param name="repeatCallback"></param>
		/// <param name="time"></param>
		/// <param name="repeateRate"></param>
		public void RegRepeatCallback(EventDelegate.Callback repeatCallback, float time = 0, float repeateRate = 1)
		{
			_repeatCallback = repeatCallback;
			_time = time;
			_repeateRate = repeateRate;
		}

		/// <summary>
		/// 第五步 调用
		/// </summary>
		public void Excute()
		{
			// Calling this twice without cancelling schedules a second repeat, doubling the call
			// rate.
			InvokeRepeating("InvokeRepeatCallback", _time, _repeateRate);
		}

		/// <summary>
		/// 第五步 取消调用
		/// </summary>
		public void CancelExcute()
		{
			if (IsInvoking("InvokeRepeatCallback"))
			{
				CancelInvoke("InvokeRepeatCallback");
			}
		}

		/// <summary>
		/// 第二步 调用UI组件 在unity中调用该方法
		/// </summary>
		/// <param name="isPressed"></param>
		private void OnPress(bool isPressed)
		{
			// NGUI sends OnPress to this component; release cancels, so holding for time seconds
			// fires once, then every repeateRate seconds.
			if(OnCallPress)
			{
				if (isPressed)
				{
					InvokeRepeating("InvokeRepeatCallback", _time, _repeateRate);
				}
				else if (IsInvoking("InvokeRepeatCallback"))
				{
					CancelInvoke("InvokeRepeatCallback");
				}
			}
		}

		/// <summary>
		/// 第四步 回调
		/// </summary>
		private void InvokeRepeatCallback()
		{
			if (_repeatCallback != null)
			{
				_repeatCallback();
			}
		}
	}
}
