/*
 * Gives each subclass T one lazily found instance. The first Instance read searches the scene for
 * a T and, if none exists, creates a new GameObject carrying a T. The cached reference is cleared
 * when the application quits.
 */
using UnityEngine;

namespace TorriZa_Shuihu
{
    public abstract class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
    {
        private static T m_Instance = null;

        /// <summary>
        /// 保证instance在任何时候都存在一个实例
        /// </summary>
        public static T Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = FindObjectOfType(typeof(T)) as T;

                    if (m_Instance == null)                    
                    {
                        m_Instance = new GameObject("Singleton of " + typeof(T).ToString(), typeof(T)).GetComponent<T>();
                    }
                }
                return m_Instance;
            }
        }

        void OnApplicationQuit()
        {
            m_Instance = null;
        }
    }
}
