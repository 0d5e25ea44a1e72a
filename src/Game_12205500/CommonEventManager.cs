/*
 * Wraps one multicast EventHandler behind a custom event, so EventManager can keep one per key,
 * add or remove handlers, and call them all through Excute.
 */
using System;

namespace Game_12205500
{
    /// <summary>
    /// 定义一个功能性定义的委托对象，公用委托对象的组合,与EventManager一起使用
    /// </summary>
    public class CommonEventManager
    {
        /// <summary>
        /// 正在响应的委托
        /// </summary>
        private EventHandler _mHandler;
        /// <summary>
        /// 注册委托信息
        /// </summary>
        public event EventHandler Handler
        {


            add
            {
                _mHandler += value;
            }
            remove
            {
                if (_mHandler != null)
                {
                    _mHandler -= value;
                }
            }
        }

        /// <summary>
        /// 执行委托
        /// </summary>
        public void Excute(object sender, EventArgs e)
        {
            // With no handlers this does nothing. Otherwise the handlers run in the order they
            // were added, and an exception from one stops the rest.
            if (_mHandler != null)
            {
                _mHandler(sender, e);
            }
        }
    }
}
