/*
 * Keeps a registry that maps uint keys to handler lists and invokes the list for a key on demand.
 * Add, Set and Remove maintain the registry, and Excute fires the handlers for a key. Each key's
 * handlers live in a CommonEventManager, which holds one multicast delegate. EventManager shares a
 * single process-wide object through Instance. After Instance has been read once, a direct `new
 * EventManager()` throws.
 */
using System;
using System.Collections.Generic;

public class CommonEventManager
{
    /// <summary>
    /// Holds every subscribed handler as one multicast delegate. It is null when nothing is
    /// subscribed or when the last handler has been removed.
    /// </summary>
    private EventHandler _mHandler;

    public event EventHandler Handler
    {
        add {
            _mHandler += value;
        }
        remove
        {
            // Removing a handler that was never added leaves the delegate unchanged.
            if (_mHandler!=null)
            {
                _mHandler -= value;
            }
        }
    }

    public void Excute(object sender, EventArgs e)
    {
        if (_mHandler != null)
        {
            // Handlers run in the order they were added. An exception in one handler stops the
            // rest.
            _mHandler(sender, e);
        }
    }
}

public partial class EventManager
{
    private static EventManager _instance;
    private readonly Dictionary<uint, CommonEventManager> _messageEvents = new Dictionary<uint, CommonEventManager>();

    /// <summary>
    /// The constructor only checks _instance and never assigns it. Until Instance has been read,
    /// public construction still succeeds and creates a separate registry.
    /// </summary>
    public EventManager()
    {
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
            lock (Locker)
            {
                if (_instance == null)
                {
                    lock (Locker)
                    {
                        // This is the only place _instance is assigned, so every later read of
                        // Instance returns this same object.
                        _instance = new EventManager();
                    }
                }
                return _instance;
            }
        }
    }

    public bool Set(uint key, EventHandler messageEvent)
    {
        // The key keeps only the new handler, because the old entry and all its handlers are
        // dropped first.
        Remove(key);
        return Add(key, messageEvent);
    }

    public bool Add(uint key, EventHandler messageEvent)
    {
        if (_messageEvents == null)
        {
            return false;
        }
        if (_messageEvents.ContainsKey(key))
        {
            var eve = _messageEvents[key];
            if (eve == null)
            {
                eve = new CommonEventManager();
            }
            // Adding the same handler twice makes it run twice per Excute.
            eve.Handler += messageEvent;
        }
        else
        {
            var eve = new CommonEventManager();
            eve.Handler += messageEvent;
            _messageEvents.Add(key, eve);
        }
        return true;
    }

    /// <summary>
    /// 根据消息的类型 来判断这条消息是否已注册
    /// </summary>
    /// <param name="key">消息的类型</param>
    public bool Remove(uint key)
    {
        if (_messageEvents == null || !_messageEvents.ContainsKey(key))
        {
            return false;
        }
        // This drops the entry and all of its handlers. The summary calls it a check, but the code
        // removes the entry.
        _messageEvents.Remove(key);
        return true;
    }

    /// <summary>
    /// 根据消息的类型 来移除这个方法里面的其中一个方法
    /// </summary>
    public bool Remove(uint key, EventHandler messageEvent)
    {
        if (_messageEvents == null || !_messageEvents.ContainsKey(key))
        {
            return false;
        }
        var eve = _messageEvents[key];
        if (eve == null)
        {
            return false;
        }
        // When the last handler is removed, the entry stays with an empty delegate. Excute then
        // still returns true and calls nothing.
        eve.Handler -= messageEvent;
        return true;
    }

    /// <summary>
    /// 触发事件
    /// </summary>
    public bool Excute(uint key, object sender = null, EventArgs e = null)
    {
        // This returns false only for an unknown key. A true result does not mean any handler ran.
        if (_messageEvents == null || !_messageEvents.ContainsKey(key))
        {
            return false;
        }
        var eve = _messageEvents[key];
        if (eve == null)
        {
            return false;
        }
        eve.Excute(sender, e);
        return true;
    }
}
