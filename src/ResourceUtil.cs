using UnityEngine;

/// <summary>
/// 资源路径工具
/// </summary>
public class ResourceUtil
{
    /// <summary>
    /// StreamingAssets路径（WWW可直接读取）
    /// </summary>
    public static string GetStreamingAssetsPath()
    {
        return Application.streamingAssetsPath;
    }

    /// <summary>
    /// StreamingAssets的WWW地址，以/结尾
    /// </summary>
    public static string GetWWWStreamingAssetsPath()
    {
        return "file://" + Application.streamingAssetsPath + "/";
    }
}
