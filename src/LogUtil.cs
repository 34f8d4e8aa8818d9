/*
 * Static wrappers that map four log levels onto UnityEngine.Debug: debug and info both go to
 * Debug.Log, warn to LogWarning and error to LogError.
 */
using UnityEngine;

/// <summary>
/// 日志工具
/// </summary>
public static class LogUtil
{
    public static void debug(string msg)
    {
        Debug.Log(msg);
    }

    public static void info(string msg)
    {
        Debug.Log(msg);
    }

    public static void warn(string msg)
    {
        Debug.LogWarning(msg);
    }

    public static void error(string msg)
    {
        Debug.LogError(msg);
    }
}
