/*
 * Extension helpers that read a key from a parsed JSON object and convert it, treating a null
 * dictionary, a missing key and a null value the same way: readInt gives 0 and readString gives
 * null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// JSON数据读取
/// </summary>
public static class JSONUtil
{
    /// <summary>
    /// 读取整数，数据为空或没有该键时返回0
    /// </summary>
    public static int readInt(this Dictionary<string, object> data, string key)
    {
        object value = read(data, key);
        if (value == null)
        {
            return 0;
        }
        //数字可能是long、double或字符串
        return (int)Convert.ToDouble(value, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// 读取字符串，没有该键时返回null
    /// </summary>
    public static string readString(this Dictionary<string, object> data, string key)
    {
        object value = read(data, key);
        if (value == null)
        {
            return null;
        }
        return Convert.ToString(value, CultureInfo.InvariantCulture);
    }

    private static object read(Dictionary<string, object> data, string key)
    {
        object value = null;
        if (data != null)
        {
            data.TryGetValue(key, out value);
        }
        return value;
    }
}
