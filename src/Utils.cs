/*
 * Holds a shortcut that fetches a Transform's RectTransform through GetComponent.
 */
using UnityEngine;

/// <summary>
/// 通用工具
/// </summary>
public class Utils
{
    public static RectTransform rect(Transform t)
    {
        return t.GetComponent<RectTransform>();
    }
}
