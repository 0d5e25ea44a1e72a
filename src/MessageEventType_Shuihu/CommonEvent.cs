/*
 * Dispatches events by numeric message ID. EventManager is a lazily created singleton that maps
 * each ID to a CommonEventManager, which wraps one multicast EventHandler. Add appends a handler,
 * and Set replaces every handler for an ID. The two Remove overloads drop a whole ID or one
 * handler, and Excute calls all handlers of an ID in subscription order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using MessageIdentity = System.UInt32;

namespace MessageEventType_Shuihu
{
    #region Event Type

    

    public class CommonEventManager
    {
        /// <summary>
        /// 根据唯一id确定
        /// 调用对应事件
        /// </summary>
        public void Excute(object sender, EventArgs e)
        {
            if (_mHandler != null)
            {
                _mHandler(sender, e);
            }
        }

        public event EventHandler Handler
        {
            add { _mHandler += value; }
            remove
            {
                if (_mHandler != null)
                {
                    // Unsubscribing a handler that was never added leaves the list unchanged;
                    // removing the last one sets _mHandler to null.
                    _mHandler -= value;
                }
            }
        }
        private EventHandler _mHandler;
    }
    #endregion

    #region Event Manager
    public class EventManager
    {
        public EventManager()
        {
            // Only Instance should construct this; any construction after the singleton exists
            // throws.
            if (_instance != null)
            {
                throw new System.Exception(" Singleton Instance is not null!");
            }
        }

        private readonly Dictionary<MessageIdentity, CommonEventManager> _messageEvents =
            new Dictionary<MessageIdentity, CommonEventManager>();

        private static EventManager _instance;

        private static readonly object Locker = new object();

        public static EventManager Instance
        {
            get
            {
                // The lock makes concurrent first reads create a single instance.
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
        /// 设置消息事件
        /// </summary>
        /// <returns></returns>
        public bool Set(MessageIdentity key, EventHandler messageEvent)
        {
            // Removes the whole entry first, so all earlier handlers for key are dropped and only
            // messageEvent remains.
            Remove(key);
            return Add(key, messageEvent);

        }

        /// <summary>
        /// 添加消息事件
        /// </summary>
        /// <returns></returns>
        public bool Add(MessageIdentity key, EventHandler messageEvent)
        {

            if (_messageEvents == null) return false;

            if (_messageEvents.ContainsKey(key))
            {
                var value = _messageEvents[key];
                if (value == null)
                {
                    value = new CommonEventManager();
                }
                // Adding the same handler twice makes it run twice per Excute.
                value.Handler += messageEvent;
            }
            else
            {
                CommonEventManager commonManager = new CommonEventManager();
                commonManager.Handler += messageEvent;
                _messageEvents.Add(key, commonManager);
            }

            return true;
        }

        /// <summary>
        /// 移除某一类型事件
        /// </summary>
        /// <returns></returns>
        public bool Remove(MessageIdentity key)
        {
            if (_messageEvents == null || !_messageEvents.ContainsKey(key))
                return false;
            // Drops every handler for the ID; a later Excute on it returns false.
            _messageEvents.Remove(key);
            return true;
        }

        /// <summary>
        /// 移除消息事件
        /// </summary>
        /// <returns></returns>
        public bool Remove(MessageIdentity key, EventHandler messageEvent)
        {
            if (_messageEvents == null || !_messageEvents.ContainsKey(key))
                return false;
            var value = _messageEvents[key];
            if (value == null) return false;
            // The entry stays even after its last handler is gone, so Excute still returns true
            // for this ID while calling nothing.
            value.Handler -= messageEvent;
            return true;
        }

        /// <summary>
        /// 触发消息,外部引用
        /// </summary>
        /// <returns></returns>
        public bool Excute(MessageIdentity key, object sender = null, EventArgs e =null)
        {
            if (_messageEvents == null || !_messageEvents.ContainsKey(key))
                return false;
            var value = _messageEvents[key];
            if (value == null) return false;
            // sender and e default to null and are passed to every handler unchanged.
            value.Excute(sender,e);
            return true;
        }
    }
    #endregion

}
