/*
 * The exception Singleton<T> throws when another instance of T is constructed.
 */
using System;

namespace Game_12205500 {
    /// <summary>
    /// Singleton异常类
    /// </summary>
    public class SingletonException : Exception
    {
        public SingletonException(string msg) : base(msg) { }
    }
}
