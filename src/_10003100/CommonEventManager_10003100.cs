/*
 * Holds one multicast EventHandler. Added handlers are combined, and Excute calls each one with
 * the given sender and args, or does nothing when none are attached.
 */
using System;
namespace _10003100
{
	public class CommonEventManager_10003100
	{
		/// <summary>
		/// 事件处理程序
		/// </summary>
		private EventHandler _mHandler;

		/// <summary>
		/// 事件
		/// </summary>
		public event EventHandler Handler
		{
			add { _mHandler += value; }

			remove
			{
				if (_mHandler != null)
				{
					_mHandler -= value;
				}
			}
		}

		/// <summary>
		/// 触发事件
		/// </summary>
		public void Excute(object sender, EventArgs e)
		{
			if (_mHandler != null)
			{
				_mHandler(sender, e);
			}
		}
	}
}
