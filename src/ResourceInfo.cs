/// <summary>
/// 可由LoaderManager加载的资源信息
/// </summary>
public class ResourceInfo : AssetBundleInfo
{
    public ResourceInfo(string id, string name, int type, string url) : base(id, name, type, url)
    {
    }

    /// <summary>
    /// 释放已加载的资源
    /// </summary>
    public virtual void dispose()
    {
        if (assetBundle != null)
        {
            // Unload(false) frees the bundle's data but keeps assets already loaded from it, such
            // as an AudioClip cached by SoundInfo.
            assetBundle.Unload(false);
            assetBundle = null;
        }
        // Clearing both flags lets LoaderManager load this info again.
        isLoaded = false;
        isLoading = false;
    }
}
