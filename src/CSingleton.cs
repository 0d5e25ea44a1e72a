//------------------------------------------------
//			Class 单例
//------------------------------------------------
public class CSingleton<T>  where T :class,new()
{
    /// <summary>
    /// Starts null and is never filled by this class; every value comes from an outside assignment.
    /// </summary>
    private static T mInstance = null;
    
    /// <summary>
    /// Reads return null until a caller sets Instance.
    /// </summary>
    public static T Instance
    {
        get { return mInstance; }
        set { mInstance = value; }
    }
	
	
}
