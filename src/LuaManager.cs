/*
 * Runs the game's Lua code through one xLua environment. SetEnumScript must pick the load mode
 * before Init asks GameLuaLoader to load scripts and sets LuaAddLoader as its completion callback.
 * LuaAddLoader points require at GameLuaLoader.ReadFile, registers rapidjson, runs GameMain and
 * calls GameMain.Start. Each DoFile replaces the shared scriptEnv table, so CallFunction,
 * CallFunctionStr, GetActionScript and GetLuaVariable look names up in the table of the most
 * recent DoFile.
 */
using System;
using UnityEngine;
using XLua;
using System.IO;
using System.Text;

/// <summary>
/// Lua管理器
/// </summary>
public class LuaManager : MonoBehaviour
{

    /// <summary>
    /// Set in Awake, so it is null until this component has woken.
    /// </summary>
    public static LuaManager Instance;
    public LuaEnv luaEnv = new LuaEnv();
    //脚本的域
    private LuaTable scriptEnv;
    //文件加载的方式
    private EnumScript ScriptLoad;
    void Awake()
    {
        Instance = this;
    }
    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        // For any mode other than these two, nothing is loaded and LuaAddLoader is never called.
        if (ScriptLoad == EnumScript.IphoneLoad)
        {
            GameLuaLoader.Instance.LoadLuaScript();
            GameLuaLoader.Instance.LoadLuaScriptComplete = LuaAddLoader;
        }
        else if (ScriptLoad == EnumScript.FileLoad)
        {
            GameLuaLoader.Instance.LoadLuaScript();
            GameLuaLoader.Instance.LoadLuaScriptComplete = LuaAddLoader;
        }
    }
    public void LuaAddLoader()
    {
        try
        {
            if (ScriptLoad == EnumScript.IphoneLoad)
            {
                // The custom loader gets the name passed to require and returns its bytes from
                // GameLuaLoader.
                luaEnv.AddLoader((ref string filepath) => GameLuaLoader.Instance.ReadFile(filepath));
            }
            else if (ScriptLoad == EnumScript.FileLoad)
            {
                luaEnv.AddLoader((ref string filepath) => GameLuaLoader.Instance.ReadFile(filepath));
            }
            luaEnv.AddBuildin("rapidjson", XLua.LuaDLL.Lua.LoadRapidJson);
            // GameMain runs in its own scriptEnv, so the next call finds GameMain.Start in that
            // table.
            DoFile("GameMain");
            CallFunction("GameMain.Start");
        }
        catch (Exception e)
        {
            // Any failure in loader setup, GameMain or its Start sends the player to the login
            // panel.
            Dispatcher.dispatchEvent(EventName.OpenLoginPanel);
            LogUtil.error(e.ToString() + "lua初始化出错.........");
        }
    }

    public void SetEnumScript(EnumScript _script)
    {
        ScriptLoad = _script;
    }

    #region 加载模式
    //加载模式
    private byte[] myLoader(ref string filePath)
    {
        Debug.Log(filePath);
        return GameLuaLoader.Instance.ReadFile(filePath);
    }
    /// <summary>
    /// Builds a search pattern, for example "C:\game\lua" becomes "C:/game/lua/?"; an empty path
    /// becomes just "?".
    /// </summary>
    private string ToPackagePath(string path)
    {
        StringBuilder sb = new StringBuilder();
        sb.Append(path);
        sb.Replace('\\', '/');
        if (sb.Length > 0 && sb[sb.Length - 1] != '/')
        {
            sb.Append('/');
        }
        sb.Append("?");
        return sb.ToString();
    }
    //默认要加满路径包名和拓展名的，比如gamepath/scriptfile/script/package1/package2/modulename.lua,lua脚本层面只需要require 'package1.package2.modulename'即可
    public void AddSearchPath(string fullPath)
    {
        // Relative paths are rejected with a LuaException before anything is registered.
        if (!Path.IsPathRooted(fullPath))
        {
            throw new LuaException(fullPath + " is not a full path"); ;
        }
        fullPath = ToPackagePath(fullPath);
        LuaFileUtils.Instance.AddSearchPath(fullPath, false);
    }
    #endregion

    /// <summary>
    /// 执行字符串
    /// </summary>
    /// <param name="chunk">字符串的Lua脚本</param>
    /// <param name="chunkName">块的名称</param>
    public void DoSttring(string chunk, string chunkName = "chunk", LuaTable env = null)
    {
        // With env left null the chunk runs in the global table.
        luaEnv.DoString(chunk, chunkName, env);
    }
    /// <summary>
    /// 执行本地Lua脚本的lua环境
    /// </summary>
    /// <param name="filePath">文件路径</param>
    public LuaTable DoFile(string filePath, Type bindClass = null)
    {
        //把脚本放到自己的表中
        scriptEnv = luaEnv.NewTable();
        //成为自己的一张表
        //定义一张原表
        LuaTable meta = luaEnv.NewTable();
        // Reads of missing names fall through to the globals, while assignments stay in scriptEnv.
        meta.Set("__index", luaEnv.Global);
        scriptEnv.SetMetaTable(meta);
        // Only the C# reference is released; scriptEnv still holds the metatable.
        meta.Dispose();
        //self : 类对应的脚本
        if (bindClass != null)
        {
            scriptEnv.Set("self", bindClass);
        }
        //加载游戏文件
        byte[] luaFileByte = null;
        // If ReadFile returns null, nothing runs but the new empty table still replaces scriptEnv
        // and is returned.
        if (ScriptLoad == EnumScript.IphoneLoad)
            luaFileByte = GameLuaLoader.Instance.ReadFile(filePath);
        else if (ScriptLoad == EnumScript.FileLoad)
            luaFileByte = GameLuaLoader.Instance.ReadFile(filePath);

        //执行
        if (luaFileByte != null)
        {
            luaEnv.DoString(luaFileByte, filePath, scriptEnv);
        }
        return scriptEnv;
    }

    /// <summary>
    /// 从LuaManager类的scriptEnv表中调用Lua的方法
    /// </summary>
    /// <param name="funcName">方法名称</param>
    /// <param name="args">参数</param>
    public void CallFunction(string funcName, params object[] args)
    {
        // The path may be dotted, such as "GameMain.Start", to reach a field inside nested tables;
        // when nothing is found the call does nothing.
        Action<object> action = scriptEnv.GetInPath<Action<object>>(funcName);
        if (action != null)
        {
            // The whole args array reaches Lua as one argument, not as separate parameters.
            action(args);
        }
    }
    public void CallFunction(Action<object> action, params object[] args)
    {
        if (action != null)
        {
            action(args);
        }
    }
    public void CallFunctionStr(string funcName, string str)
    {
        Action<string> action = scriptEnv.GetInPath<Action<string>>(funcName);
        if (action != null)
        {
            action(str);
        }
    }

    /// <summary>
    /// 获取脚本中的方法
    /// </summary>
    /// <param name="funcName">方法名称</param>
    /// <returns></returns>
    public Action<object> GetActionScript(string funcName)
    {
        Action<object> action = scriptEnv.GetInPath<Action<object>>(funcName);
        if (action != null)
        {
            return action;
        }
        return null;
    }

    /// <summary>
    /// 获取lua脚本的变量
    /// </summary>
    /// <typeparam name="T">lua中变量的类型</typeparam>
    /// <param name="variableName">lua中变量的名称</param>
    /// <returns></returns>
    public T GetLuaVariable<T>(string variableName)
    {
        T luaVariable = scriptEnv.GetInPath<T>(variableName);
        return luaVariable;
    }

}
