/*
 * Keeps an ordered list of search patterns and resolves a module name by putting its relative file
 * path in place of each "?", trying patterns in turn and returning the first result that exists on
 * disk. AddSearchPath turns backslashes into slashes and ignores empty or duplicate patterns, and
 * FindLuaScript is a yes/no form of FindFile.
 */
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Lua文件查找：按搜索路径（以"/?"结尾）查找模块文件
/// </summary>
public class LuaFileUtils : Singleton<LuaFileUtils>
{
    private List<string> searchPaths = new List<string>();

    /// <summary>
    /// 添加搜索路径，front为true时放到最前面
    /// </summary>
    public void AddSearchPath(string path, bool front)
    {
        if (string.IsNullOrEmpty(path))
        {
            return;
        }
        path = path.Replace('\\', '/');
        if (searchPaths.Contains(path))
        {
            return;
        }
        if (front)
        {
            // Front insertion gives this pattern priority over all earlier ones in FindFile.
            searchPaths.Insert(0, path);
        }
        else
        {
            searchPaths.Add(path);
        }
    }

    /// <summary>
    /// 查找模块文件（模块名中的"."为目录），返回完整路径，找不到返回null
    /// </summary>
    public string FindFile(string name)
    {
        if (string.IsNullOrEmpty(name))
        {
            return null;
        }
        if (name.EndsWith(".lua"))
        {
            // The extension is stripped first so the dot replacement below doesn't turn ".lua"
            // into "/lua".
            name = name.Substring(0, name.Length - 4);
        }
        // "ui.login.lua" becomes "ui/login.lua", and a pattern "data/lua/?" then gives
        // "data/lua/ui/login.lua".
        string fileName = name.Replace('\\', '/').Replace('.', '/') + ".lua";
        for (int i = 0; i < searchPaths.Count; i++)
        {
            string fullPath = searchPaths[i].Replace("?", fileName);
            if (File.Exists(fullPath))
            {
                return fullPath;
            }
        }
        return null;
    }

    /// <summary>
    /// 是否有该界面的Lua脚本
    /// </summary>
    public bool FindLuaScript(string uiName)
    {
        return FindFile(uiName) != null;
    }
}
