/*
 * Gives each subclass T one component, reached through the static Instance property, which is
 * found in the scene or created on first use.
 */
using UnityEngine; 

namespace TorriZa
{
    /// <summary>
    /// Unity的游戏对象单例抽象类
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
    {
        private static T _instance;
        public static T Instance
        {
            get
            {
                // _instance is static per closed type T, so each subclass keeps its own. Unity's
                // null check is also true for a destroyed instance, so a destroyed one triggers a
                // new lookup.
                if (MonoSingleton<T>._instance == null)
                {
                    MonoSingleton<T>._instance = FindObjectOfType(typeof(T)) as T;
                    
                    if (MonoSingleton<T>._instance == null)
                    {
                        // When no T exists in the scene, a new GameObject named after the type is
                        // created with T attached, and that component is used.
                        MonoSingleton<T>._instance = new GameObject("Singleton of " + typeof(T).ToString(), typeof(T)).GetComponent<T>();
                    }
                }
                return MonoSingleton<T>._instance;
            }
        }

        private void OnApplicationQuit()
        {
            // Drops the cached reference on quit, so the next Instance read does the lookup again.
            MonoSingleton<T>._instance = null;
        }
    }
}
