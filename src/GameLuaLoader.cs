/*
 * Adds the persistentDataPath lua folder to LuaManager's search paths and fires
 * LoadLuaScriptComplete one frame later through a coroutine. ReadFile resolves a module name
 * through LuaFileUtils' search paths and returns the file's raw bytes.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;

/// <summary>
/// Lua脚本加载：热更新后的Lua目录（persistentDataPath/lua）
/// </summary>
public class GameLuaLoader : SingletonMono<GameLuaLoader>
{
    //加载完成的回调（LuaManager在调用LoadLuaScript之后才赋值，所以在下一帧回调）
    public Action LoadLuaScriptComplete;

    public void LoadLuaScript()
    {
        LuaManager.Instance.AddSearchPath(Application.persistentDataPath + "/lua");
        StartCoroutine(LoadComplete());
    }

    private IEnumerator LoadComplete()
    {
        yield return null;
        if (LoadLuaScriptComplete != null)
        {
            LoadLuaScriptComplete();
        }
    }

    /// <summary>
    /// 读取Lua文件，找不到返回null
    /// </summary>
    public byte[] ReadFile(string name)
    {
        // FindFile also returns null for an empty name, so that case logs the same warning and
        // returns null.
        string path = LuaFileUtils.Instance.FindFile(name);
        if (path == null)
        {
            LogUtil.warn("没有找到Lua文件：" + name);
            return null;
        }
        return File.ReadAllBytes(path);
    }
}
