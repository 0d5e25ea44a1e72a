/*
 * A generic base that creates the single T instance in its static initializer and hands it out
 * through the locked Instance property. The protected constructor throws SingletonException
 * whenever an instance already exists, so any direct new T() after type initialization fails.
 */
using System;

namespace TorriZa_10003100
{
    public abstract class Singleton_10003100<T> where T : class, new()
    {
        static T m_Instance = new T();

        private static object locker = new object();

        protected Singleton_10003100()
        {
            // During the static initializer m_Instance is still null, so that first construction
            // passes.
            if (m_Instance != null)
            {
                throw new SingletonException("This " + typeof(T).ToString() + " Singleton Instance is not null !!!");
            }
        }

        public static T Instance
        {
            get
            {
                lock (locker)
                {
                    if (m_Instance == null)
                    {
                        lock (locker) { m_Instance = new T(); }
                    }
                    
                    return m_Instance; 
                }
            }
        }

        public virtual void Init()
        {
            
        }
    }

    public class SingletonException : Exception
    {
        public SingletonException(string msg) : base(msg) { }
    }
}
