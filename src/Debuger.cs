// Stand-in for the missing log helper the hall and the games call (Debuger.Log/LogError/LogTip).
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
