// Stand-in for the missing typed log helper (Logger.Info(LoggerType, message), GameMainView_12200100).
using UnityEngine;

public enum LoggerType
{
    LOG_CLIENT,
}

public class Logger
{
    public static void Info(LoggerType type, object message)
    {
        Debug.Log(message);
    }
}
