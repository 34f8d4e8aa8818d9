/*
 * Searches a GameObject's descendants by name. GetChildsWithEnd walks the tree depth-first,
 * visiting each child before that child's own descendants, and GetChild and GetChildComponent
 * build on that list.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 显示对象工具：按名字查找子孙节点
/// </summary>
public class DisplayUtil
{
    /// <summary>
    /// 查找名字为name的子孙节点（深度优先），找不到返回null
    /// </summary>
    public static GameObject GetChild(GameObject parent, string name)
    {
        //名字为name的节点也以name结尾
        foreach (GameObject child in GetChildsWithEnd(parent, name))
        {
            // The first exact match in walk order wins; with children A (holding a child named
            // "x") and C named "x", the child of A is returned.
            if (child.name == name)
            {
                return child;
            }
        }
        return null;
    }

    public static T GetChildComponent<T>(GameObject parent, string name) where T : Component
    {
        GameObject child = GetChild(parent, name);
        if (child == null)
        {
            // With no such child, no component lookup is made.
            return null;
        }
        return child.GetComponent<T>();
    }

    /// <summary>
    /// 名字以suffix结尾的所有子孙节点
    /// </summary>
    public static List<GameObject> GetChildsWithEnd(GameObject parent, string suffix)
    {
        List<GameObject> result = new List<GameObject>();
        if (parent != null)
        {
            Transform trans = parent.transform;
            for (int i = 0; i < trans.childCount; i++)
            {
                GameObject child = trans.GetChild(i).gameObject;
                if (child.name.EndsWith(suffix))
                {
                    result.Add(child);
                }
                // The recursion runs for every child, matched or not, so descendants of a match
                // are searched too; a null parent gives an empty list.
                result.AddRange(GetChildsWithEnd(child, suffix));
            }
        }
        return result;
    }
}
