/*
 * Routes table-button events by uint key through one shared instance. Each key maps to a
 * CommonEventManager_10003100 that holds that key's handlers. Add appends a handler, and Set drops
 * the key's entry before adding a fresh one. The two Remove forms drop either the whole entry or a
 * single handler. Excute runs the key's handlers and returns false when the key has no entry.
 */
using System;
using System.Collections.Generic;

namespace _10003100
{
	public class EventManager_10003100
	{
		/// <summary>
		/// 牌桌按钮的事件：MessageTypeClient 的值
		/// </summary>
		public enum Event_Type : uint
		{
			Event_Exit = (uint)MessageTypeClient.GameQuit,
			Event_OutCard = (uint)MessageTypeClient.PutCard,
			Event_Pass = (uint)MessageTypeClient.Pass,
			Event_CallLandlordRate = (uint)MessageTypeClient.Rate,
			Event_Advise = (uint)MessageTypeClient.Advise,
			Event_ReChoose = (uint)MessageTypeClient.ReChoose,
		}

		private static EventManager_10003100 _instance;

		private readonly Dictionary<uint, CommonEventManager_10003100> _messageEvents =
			new Dictionary<uint, CommonEventManager_10003100>();

		public EventManager_10003100()
		{
			// Checks _instance but never assigns it; only the Instance getter stores the created
			// object.
			if (_instance != null)
			{
				throw new Exception(" Singleton Instance is not null!");
			}
		}

		private static readonly object Locker = new object(); 

		public static EventManager_10003100 Instance
		{
			get
			{
				// The lock makes the check and the creation one step across threads; the inner
				// lock on the same object re-enters it.
				lock (Locker)
				{
					if (_instance == null)
					{
						lock (Locker)
						{
							_instance = new EventManager_10003100();
						}
					}
					return _instance;
				}
			}
		}

		#region Set
		/// <summary>
		/// 设置并添加 若已存在则覆盖
		/// </summary>
		public bool Set(uint key, EventHandler messageEvent)
		{
			// 移除已存在的
			Remove(key);

			// 添加新的
			return Add(key, messageEvent);
		}

		#endregion

		#region Add
		/// <summary>
		/// 添加对象的处理函数
		/// </summary>
		public bool Add(uint key, EventHandler messageEvent)
		{
			if (_messageEvents == null)
			{
				return false;
			}

			if (_messageEvents.ContainsKey(key))
			{
				var messageEvents = _messageEvents[key];
				if (messageEvents == null)
				{
					messageEvents = new CommonEventManager_10003100();
				}

				messageEvents.Handler += messageEvent;
			}
			else
			{
				var messageEvents = new CommonEventManager_10003100();
				{
					messageEvents.Handler += messageEvent;
				}

				_messageEvents.Add(key, messageEvents);
			}

			return true;
		}

		#endregion

		#region Remove

		public bool Remove(uint key)
		{
			if (_messageEvents == null || !_messageEvents.ContainsKey(key))
			{
				return false;
			}

			// Drops every handler under the key at once; Set relies on this to replace handlers
			// rather than append to them.
			_messageEvents.Remove(key);
			return true;
		}

		public bool Remove(uint key, EventHandler messageEvent)
		{
			if (_messageEvents == null || !_messageEvents.ContainsKey(key))
			{
				return false;
			}

			var messageEvents = _messageEvents[key];
			if (messageEvents == null)
			{
				return false;
			}

			// The entry stays even after its last handler is removed, so Excute on that key still
			// returns true.
			messageEvents.Handler -= messageEvent;
			return true;
		}

		#endregion

		#region UIExcute
		/// <summary>
		/// 触发
		/// </summary>
		public bool Excute(uint key, object sender = null, EventArgs e = null)
		{
			if (_messageEvents == null || !_messageEvents.ContainsKey(key))
			{
				return false;
			}

			var messageEvents = _messageEvents[key];
			if (messageEvents == null)
			{
				return false;
			}

			// Handlers run synchronously on the caller's thread, in the order they were added.
			messageEvents.Excute(sender, e);
			return true;
		}
		#endregion

	}
}
