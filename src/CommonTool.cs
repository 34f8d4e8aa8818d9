using UnityEngine;

/// <summary>
/// 常用工具
/// </summary>
public class CommonTool
{
    /// <summary>
    /// 是否有网络
    /// </summary>
    public static bool GetInterChect()
    {
        return Application.internetReachability != NetworkReachability.NotReachable;
    }
}
