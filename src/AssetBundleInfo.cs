/*
 * Data record for one resource: LoaderManager fills assetBundle and the two flags, and
 * ResourceBag.CreateEnd skips any entry whose isLoaded or isLoading is already true.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 资源信息：类型 1为JSON 2为AssetBundle，url相对于persistentDataPath
/// </summary>
public class AssetBundleInfo
{
    public string id;
    public string name;
    public int type;
    public string url;
    public List<object> assetParams = new List<object>();
    public AssetBundle assetBundle;
    public bool isLoaded;
    public bool isLoading;

    public AssetBundleInfo(string id, string name, int type, string url)
    {
        this.id = id;
        this.name = name;
        this.type = type;
        this.url = url;
    }
}
