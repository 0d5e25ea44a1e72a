/*
 * Generic lazily created singleton base for components. Instance returns the cached object,
 * otherwise searches the scene for an existing T, and only as a last resort creates a new
 * GameObject carrying T.
 */
using UnityEngine;

namespace Game_12205500
{
    /// <summary>
    /// 单例模式
    /// 继承可以继续单例
    /// </summary>
    public abstract class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
    {
        private static T _instance;
        public static T Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = FindObjectOfType(typeof(T)) as T;
                    if (_instance == null)
                    {
                        // The created object is named after T's type name, and nothing here marks
                        // it to survive scene loads.
                        _instance = new GameObject("Singleton of " + typeof(T).ToString(), typeof(T)).GetComponent<T>();
                    }
                }
                return _instance;
            }
        }

        //引核退出时设置为null 否则组件为null
        void OnApplicationQuit()
        {
            _instance = null;
        }

        protected MonoSingleton()
        { }
    }
}
