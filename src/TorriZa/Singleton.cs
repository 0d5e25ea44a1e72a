/*
 * Generic lazy-access singleton base with a per-T static instance, a constructor guard and an
 * overridable Init hook. The static initializer creates the instance through `new T()` when the
 * type is first used. The protected constructor throws SingletonException once an instance exists.
 * Instance returns the stored object under a lock.
 */
using System;

namespace TorriZa
{
    public abstract class Singleton<T> where T : class,new() {
        /// <summary>
        /// 禁止外部实例化的构造函数
        /// </summary>
        protected Singleton()
        {
            // For a T deriving from this class, the static initializer's `new T()` runs this check
            // while m_Instance is still null, so it passes. Any later construction of T throws.
            if (m_Instance != null)
            {
                throw new SingletonException("This " + typeof(T).ToString() + " Singleton Instance is not null !!!");
            }
        }

        /// <summary>
        /// 安全的锁
        /// </summary>
        private static object locker = new object();

        /// <summary>
        /// 实例
        /// </summary>
        private static T m_Instance = new T();

        /// <summary>
        /// The instance is already created by the static initializer, so the null branch here only
        /// recreates it if the field has become null.
        /// </summary>
        public static T Instance
        {
            get
            {
                lock(locker)
                { 
                    if (m_Instance == null)
                    {
                        lock (locker)
                        {
                            m_Instance = new T();
                        }
                    }
                    return m_Instance;
                }
            }
        }

        /// <summary>
        /// Empty hook for subclasses. Nothing shown calls it, so callers must invoke it themselves
        /// after obtaining Instance.
        /// </summary>
        public virtual void Init()
        {
        }

    }


    public class SingletonException : Exception
    {
        public SingletonException(string msg) : base(msg)
        {
        }
    }



}
