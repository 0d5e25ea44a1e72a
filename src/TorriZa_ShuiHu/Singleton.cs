/*
 * Keeps one T per closed generic type: the static initializer builds m_Instance, and Instance
 * returns it under a lock.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.ComponentModel;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;

namespace TorriZa_ShuiHu
{
    #region Singleton
    /// <summary>
    /// m_Instance is created in the static initializer. Any later direct construction throws,
    /// because the instance already exists.
    /// </summary>
    public abstract class Singleton<T> where T : class, new()
    {
        protected Singleton()
        {
            // Even the first direct new T() throws. Reaching this check runs the type initializer,
            // whose own new T() sees a null m_Instance and succeeds, so the outer construction
            // then finds m_Instance set.
            if (m_Instance != null)
            {
                throw new SingletonException("This " + typeof(T).ToString() + " Singleton Instance is not null !!!");
            }
        }

        private static T m_Instance = new T();
        private static object locker = new object();
        /// <summary>
        /// Returns the object made during type initialization and never calls Init.
        /// </summary>
        public static T Instance
        {
            get
            {
                lock (locker)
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
        /// 初始化接口
        /// </summary>
        public virtual void Init()
        {

        }
    };

    public class SingletonException : Exception
    {
        public SingletonException(string msg)
            : base(msg)
        {
        }
    }

    #endregion



}
