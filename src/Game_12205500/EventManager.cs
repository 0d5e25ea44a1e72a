/*
 * A process-wide registry that maps uint keys to CommonEventManager handler lists. Add appends
 * handlers, Set replaces every handler on a key, and the two Remove overloads drop a whole key or
 * a single handler. Excute calls everything registered under a key. The single instance is created
 * lazily inside a lock on the first read of Instance.
 */
using System;
using System.Collections.Generic;

namespace Game_12205500
{
    /// <summary>
    /// 事件管理类,直接公用委托对象,这种方式，主要针对于某些委托确实使用，定义不便造成也用.比较方便.
    /// 缺点:容易冲突,功能不好控制.
    /// </summary>
    public class EventManager
    {
        /// <summary>
        /// 单例
        /// </summary>
        private static EventManager _instance;

        public EventManager()
        {
            // Once the shared instance exists, calling new EventManager() throws. A call made
            // before the first Instance read succeeds, but it creates a separate object, not the
            // shared one.
            if (_instance != null)
            {
                throw new Exception(" Singleton Instance is not null!");
            }
        }

        private static readonly object Locker = new object();
        public static EventManager Instance
        {
            get
            {
                // The whole check and creation run under Locker, so simultaneous first reads
                // create only one instance. The inner lock re-enters the same monitor.
                lock (Locker)
                {
                    if (_instance == null)
                    {
                        lock (Locker)
                        {
                            _instance = new EventManager();
                        }
                    }
                    return _instance;
                }
            }
        }

        /// <summary>
        /// 消息事件存储器,其中键只能是unit
        /// </summary>
        private readonly Dictionary<uint, CommonEventManager> _messageEvents = new Dictionary<uint, CommonEventManager>();

        /// <summary>
        /// 设置响应
        /// </summary>
        /// <param name="key">键</param>
        /// <param name="messageEvent">响应事件</param>
        /// <returns>是否成功</returns>
        public bool Set(uint key, EventHandler messageEvent)
        {
            // Set removes the key's existing handlers completely, so afterwards only messageEvent
            // is registered there.
            Remove(key);
            return Add(key, messageEvent);
        }

        /// <summary>
        /// 添加响应
        /// </summary>
        /// <param name="key">键</param>
        /// <param name="messageEvent">响应事件</param>
        /// <returns>是否成功</returns>
        public bool Add(uint key, EventHandler messageEvent)
        {
            if (_messageEvents == null) return false;

            if (_messageEvents.ContainsKey(key))
            {
                CommonEventManager ev = _messageEvents[key];
                if (ev == null)
                {
                    ev = new CommonEventManager();
                }
                // Adding to an existing key appends, and a handler added twice runs twice.
                ev.Handler += messageEvent;
            }
            else
            {
                CommonEventManager ev = new CommonEventManager();
                ev.Handler += messageEvent;
                _messageEvents.Add(key, ev);
            }
            return true;
        }

        /// <summary>
        /// 移除响应
        /// </summary>
        /// <param name="key">键</param>
        /// <returns>是否成功</returns>
        public bool Remove(uint key)
        {
            // False means the key was not registered. Otherwise all of the key's handlers are
            // dropped at once.
            if (_messageEvents == null || !_messageEvents.ContainsKey(key)) return false;

            _messageEvents.Remove(key);
            return true;
        }

        /// <summary>
        /// 移除响应
        /// </summary>
        /// <param name="key">键</param>
        /// <param name="messageEvent">响应事件</param>
        /// <returns>是否成功</returns>
        public bool Remove(uint key, EventHandler messageEvent)
        {
            if (_messageEvents == null || !_messageEvents.ContainsKey(key)) return false;

            CommonEventManager eventMannager = _messageEvents[key];
            if (eventMannager == null) return false;

            // Only one occurrence of the handler is removed. The key stays even when no handlers
            // are left, so Excute still returns true for it.
            eventMannager.Handler -= messageEvent;
            return true;
        }

        /// <summary>
        /// 执行响应
        /// </summary>
        /// <param name="key">键</param>
        /// <param name="sender">发送对象</param>
        /// <param name="e">消息参数</param>
        /// <returns>成功失败</returns>
        public bool Excute(uint key, object sender = null, EventArgs e = null)
        {
            // True is returned once the key exists, whether or not any handler ran. Exceptions
            // thrown by handlers reach the caller.
            if (_messageEvents == null || !_messageEvents.ContainsKey(key)) return false;

            CommonEventManager eventMannager = _messageEvents[key];
            if (eventMannager == null) return false;

            eventMannager.Excute(sender, e);
            return true;
        }
    }
}
