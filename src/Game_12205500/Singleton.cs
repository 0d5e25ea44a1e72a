/*
 * A generic base for classes with one shared instance, created eagerly by the static field
 * initializer. Instance returns that object, and the protected constructor throws
 * SingletonException for any later new T().
 */
namespace Game_12205500 { 
    /// <summary>
    /// 单利，继承，可以指定new
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class Singleton<T> where T : class,new()
    {
        protected Singleton()
        {
            if (m_Instance != null)
            {
                throw new SingletonException("This " + typeof(T).ToString() + " Singleton Instance is not null !!!");
            }
        }
        /// <summary>
        /// This runs the first time Singleton&lt;T&gt; is used for a given T. m_Instance is still
        /// null during that construction, so the constructor check passes. Each closed type T has
        /// its own field.
        /// </summary>
        private static T m_Instance = new T();
        static object locker = new object();


        /// <summary>
        /// 获取实例
        /// </summary>
        public static T Instance
        {
            get
            {
                // The null check and the assignment run under locker, so concurrent readers cannot
                // create two instances.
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
        /// 初始化
        /// </summary>
        public virtual void Init()
        {

        }
    }
}
