//------------------------------------------------
//			普通泛型单例基类
//------------------------------------------------
public class TSingleton<T> where T: class ,new()
{
    private static T mInstance = null;

    public static T Instance
    {
        get
        {
            // The first read creates T with its parameterless constructor, and every later read
            // returns that same object.
            if (mInstance == null)
                mInstance = new T();
            return mInstance;
        }
    }
}
