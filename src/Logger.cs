/*
 * Info writes the message to Debug.Log and ignores the LoggerType.
 */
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
