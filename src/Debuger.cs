/*
 * Static pass-throughs to Unity's Debug; LogTip writes at the same level as Log.
 */
using UnityEngine;

public class Debuger
{
    public static void Log(object message)
    {
        Debug.Log(message);
    }

    public static void LogError(object message)
    {
        Debug.LogError(message);
    }

    public static void LogTip(object message)
    {
        Debug.Log(message);
    }
}
