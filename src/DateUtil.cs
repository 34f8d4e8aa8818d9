/*
 * Returns the current UTC Unix time stamp, in whole seconds or in milliseconds, taken from
 * DateTimeOffset.UtcNow.
 */
using System;

/// <summary>
/// 时间工具
/// </summary>
public class DateUtil
{
    /// <summary>
    /// Unix时间戳：true为秒，false为毫秒
    /// </summary>
    public static long GetTimeStamp(bool isSecond)
    {
        DateTimeOffset now = DateTimeOffset.UtcNow;
        return isSecond ? now.ToUnixTimeSeconds() : now.ToUnixTimeMilliseconds();
    }
}
