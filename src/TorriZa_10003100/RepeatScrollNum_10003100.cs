using UnityEngine;

using System;

namespace TorriZa_10003100
{
	/// <summary>
	/// 单列滚动值
	/// </summary>
	public class RepeatScrollNum_10003100 : MonoBehaviour
	{
		[SerializeField]
		private SpringPanel SpringPnl;
		private EventDelegate.Callback _repeatCallback;
		private float _time;
		private float _repeateRate;

		/// <summary>
		/// Both ItemHeight and the stop maths assume ten digit rows per reel.
		/// </summary>
		[SerializeField] private int ItemHeight = 160;//每条数据的高度
		[SerializeField] private int MoveDistance = 50;//滚动距离
		[SerializeField] private bool IsPositive = true;//向上滚动

		private Vector3 _tempVector3;

		/// <summary>
		/// 滚动状态 （0：停 1：开始）
		/// </summary>
		[HideInInspector]
		public int Status { get; set; }

		/// <summary>
		/// 开始滚动
		/// </summary>
		/// <param name="time">延迟时间</param>
		/// <param name="repeateRate">滚动频率 （越小越快）</param>
		/// <param name="loopTime">滚动次数</param>
		public void StartRoll(float time = 0, float repeateRate = 1, int loopTime = 1)
		{
			// Clears any running repeat first so a restart does not stack two rolls.
			ResetRoll();
			_tempVector3 = SpringPnl.transform.localPosition;

			RegRepeatCallback(Roll, time, repeateRate);
			Excute();
			Status = 1;
		}

		/// <summary>
		/// 终止滚动
		/// index == -1  随机停
		/// </summary>
		/// <param name="index"> 0~9</param>
		public void StopRoll(int index = -1)
		{
			CancelExcute();
			_tempVector3 = SpringPnl.transform.localPosition;
			var result = IsPositive ? 1 : -1;
			if (index < 0)
			{
				// Random stop snaps to the nearest row: with ItemHeight 160 and y 250, temp is 1
				// and the remainder 90 exceeds 16, so y becomes 320 when rolling upward.
				var temp = (int)_tempVector3.y / ItemHeight;
				// Note this snapped y is passed to the spring panel, so the reel rests on a row.
				if (Math.Abs((int)_tempVector3.y % ItemHeight) > ItemHeight / 10)
				{
					_tempVector3.y = (temp + (1 * result)) * ItemHeight;
				}
				SetSpringPanelTarget(_tempVector3, 5);
			}
			else
			{
				// Target for digit index: index 3 with height 160 gives y = -(10-3)*160 = -1120;
				// index 0 gives -1600.
				_tempVector3.y = (10 - index) * ItemHeight * -1;
				SetSpringPanelTarget(_tempVector3, 5);

			}

			Status = 0;
		}

		/// <summary>
		/// 重置滚动
		/// </summary>
		public void ResetRoll()
		{
			Status = 0;
			CancelExcute();
			_repeatCallback = null;
			_time = 0;
			_repeateRate = 0;
			_tempVector3 = Vector3.zero;
		}

		private void Roll()
		{
			// Each tick moves the target by MoveDistance from the stored value, not from the
			// panel's current position.
			var result = IsPositive ? 1 : -1;
			if (result > 0)
				_tempVector3.y += MoveDistance;
			else
				_tempVector3.y -= MoveDistance;
			SetSpringPanelTarget(_tempVector3, 20);
		}

		private void SetSpringPanelTarget(Vector3 target, int strength = 10)
		{
			if (SpringPnl)
			{
				SpringPanel.Begin(SpringPnl.gameObject, target, strength);
			}
		}

		/// <summary>
		/// 第三步 注册触发回调信息
		/// </summary>
		/// <param name="repeatCallback"></param>
		/// <param name="time"></param>
		/// <param name="repeateRate"></param>
		private void RegRepeatCallback(EventDelegate.Callback repeatCallback, float time = 0, float repeateRate = 1)
		{
			_repeatCallback = repeatCallback;
			_time = time;
			_repeateRate = repeateRate;
		}

		/// <summary>
		/// 第五步 调用
		/// </summary>
		private void Excute()
		{
			InvokeRepeating("InvokeRepeatCallback", _time, _repeateRate);
		}

		/// <summary>
		/// 第五步 取消调用
		/// </summary>
		private void CancelExcute()
		{
			if (IsInvoking("InvokeRepeatCallback"))
			{
				CancelInvoke("InvokeRepeatCallback");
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

		/// <summary>
		/// Cancels the repeat so no Roll fires against a destroyed panel.
		/// </summary>
		void OnDestroy()
		{
			ResetRoll();
		}
	}
}
