/*
 * Marks the info as loading, then queues the work on Loom so it runs in a later frame's Update.
 * There, an info not yet loaded is read from persistentDataPath plus its url: type 1 as text into
 * JSONInfo.text, any other type through AssetBundle.LoadFromFile. isLoading is then cleared, and
 * onLoaded gets the same info whether or not loading succeeded.
 */
using System;
using System.IO;
using UnityEngine;

/// <summary>
/// 资源加载：在之后的帧里于主线程加载，完成后回调同一个info
/// </summary>
public class LoaderManager : Singleton<LoaderManager>
{
    public static LoaderManager instance()
    {
        return Instance;
    }

    public void loadInfo(ResourceInfo info, Action<ResourceInfo> onLoaded)
    {
        info.isLoading = true;
        Loom.QueueOnMainThread(() =>
        {
            if (!info.isLoaded)
            {
                // An info already loaded is not read again, but the callback still fires.
                Load(info);
            }
            info.isLoading = false;
            if (onLoaded != null)
            {
                onLoaded(info);
            }
        });
    }

    private void Load(ResourceInfo info)
    {
        string path = Path.Combine(Application.persistentDataPath, info.url);
        if (!File.Exists(path))
        {
            // A missing file leaves isLoaded false, and the caller's callback still runs.
            LogUtil.error("资源文件不存在：" + path);
            return;
        }
        if (info.type == 1)
        {
            // If the info is not a JSONInfo the text is not stored, yet isLoaded is still set.
            JSONInfo json = info as JSONInfo;
            string text = File.ReadAllText(path);
            if (json != null)
            {
                json.text = text;
            }
            info.isLoaded = true;
        }
        else
        {
            info.assetBundle = AssetBundle.LoadFromFile(path);
            info.isLoaded = info.assetBundle != null;
            if (!info.isLoaded)
            {
                LogUtil.error("AssetBundle加载失败：" + path);
            }
        }
    }
}
