/*
 * Keeps one static T reachable from a MonoBehaviour base; callers must assign it, because the
 * getter never creates one.
 */
using UnityEngine;

//------------------------------------------------
//			Mono 单例
//------------------------------------------------

public class MSingleton<T>:MonoBehaviour where T:class,new()
{
    private static T mInstance = null;

    public static T Instance
    {
        get { return mInstance; }
        set { mInstance = value; }
    }
    
	
}
