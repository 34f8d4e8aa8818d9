/*
 * Hands out one ResourceBag per name, created on first request and kept in a static map, and
 * builds resource infos from the manifest at persistentDataPath plus GameContext.assetRegisterURL.
 * getInfoById reads and parses the manifest with fastJSON on every call and returns a new info for
 * the first entry whose id matches, so two calls give two separate objects.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// 资源管理：按名字取资源包，按id从资源清单创建资源信息
/// </summary>
public class ResourceManager
{
    private static Dictionary<string, ResourceBag> bags = new Dictionary<string, ResourceBag>();

    public static ResourceBag getResourceBag(string name)
    {
        ResourceBag bag;
        if (!bags.TryGetValue(name, out bag))
        {
            bag = new ResourceBag();
            bags.Add(name, bag);
        }
        return bag;
    }

    /// <summary>
    /// 资源清单（JSON数组 {"id","name","type","url"}）中id对应的资源信息，没有返回null
    /// </summary>
    public static ResourceInfo getInfoById(string id)
    {
        string path = Path.Combine(Application.persistentDataPath, GameContext.assetRegisterURL);
        if (!File.Exists(path))
        {
            LogUtil.error("资源清单不存在：" + path);
            return null;
        }
        List<object> list = fastJSON.JSON.Parse(File.ReadAllText(path)) as List<object>;
        if (list == null)
        {
            return null;
        }
        foreach (object item in list)
        {
            Dictionary<string, object> entry = item as Dictionary<string, object>;
            // Items that are not JSON objects are skipped; readString returns the id as text, so a
            // numeric id matches its digit string.
            if (entry == null || entry.readString("id") != id)
            {
                continue;
            }
            string typeText = entry.readString("type");
            // A missing type defaults to 2; "type": 1 becomes "1" and then 1, giving a JSONInfo,
            // while a non-integer text such as "1.5" throws FormatException.
            int type = typeText == null ? 2 : Convert.ToInt32(typeText);
            string name = entry.readString("name");
            if (name == null)
            {
                // An entry without a name takes its id as the name.
                name = id;
            }
            if (type == 1)
            {
                return new JSONInfo(id, name, type, entry.readString("url"));
            }
            return new ResourceInfo(id, name, type, entry.readString("url"));
        }
        return null;
    }
}
