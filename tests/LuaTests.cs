// The Lua start (LuaManager.Init -> GameLuaLoader -> DoFile("GameMain") -> GameMain.Start) and Lua
// calling the game through CS, with their error paths.
using System;
using System.IO;
using System.IO.Compression;
using UnityEngine;
using UnityEngine.UI;
using XLua;
using Xunit;
using static TestHost;

/// <summary>
/// Most tests go through StartGame and check the login flow and the CS bindings. StartLua starts
/// only LuaManager on a written GameMain.lua. Lua(...) and Get read and write the same Lua globals
/// as LuaManager.
/// </summary>
public class LuaTests
{
    /// <summary>
    /// A UI counts as open as long as UIManager still holds a GameObject for it; closing it makes
    /// this false.
    /// </summary>
    static bool Open(string ui) { return UIManager.Instance.GetUIGameObject(ui) != null; }

    // LuaManager as GameMain sets it up, started (LuaManager.Init) with this GameMain.lua in persistentDataPath/lua.
    static string StartLua(string gameMain)
    {
        string pd = TestHost.Fresh();
        // The caller's text is appended after the GameMain table and its Start, so it can add
        // fields and functions to GameMain or run extra code.
        Write(pd, "lua/GameMain.lua", "GameMain = {}\nfunction GameMain.Start() print('lua started') end\n" + gameMain);
        // FileLoad is set before Init, so Init reads the GameMain.lua just written in
        // persistentDataPath/lua.
        new GameObject("GameMain").AddComponent<LuaManager>().SetEnumScript(EnumScript.FileLoad);
        LuaManager.Instance.Init();
        // Init is only known to be done once GameMain.Start has printed, so every caller waits
        // here up to 10 s.
        Assert.True(TestHost.Run(() => TestHost.Output.Contains("lua started"), 10));
        return pd;
    }

    [Fact]
    public void StartRunsGameMainLuaFromTheUpdatedFiles()
    {
        // The expected result covers the whole path: the downloaded GameMain.lua ran without the
        // init error, the GameMain table and the NeteaseNetLogin command exist, the config loaded,
        // the login UI opened, and the SDK login reached GameMain.OnNetLogin with Status 100.
        string pd = StartGame();

        Assert.True(File.Exists(Path.Combine(pd, "lua", "GameMain.lua")));
        Assert.DoesNotContain("lua初始化出错", TestHost.Output);
        Assert.NotNull(LuaManager.Instance.GetLuaVariable<LuaTable>("GameMain"));
        Assert.True(HttpEventHandle.Instance.GetNetCommandAction(HttpURL.NeteaseNetLogin));
        Assert.NotNull(DataManager.GetInstance().getStringByConfigId("Q_AssetRegisterData"));
        Assert.True(Open("UILoginModule"));
        Assert.Contains("SdkU3d.ntLogin", TestHost.Output);
        Assert.Contains("GameMain.OnNetLogin: {\"Status\":100,\"username\":\"test", TestHost.Output);
    }

    [Fact]
    public void AGameMainLuaWhoseStartRaisesIsLoggedAndTheLoginPanelOpensFromCSharp()
    {
        // the update brings a GameMain.lua whose Start raises
        string folder = TempDir();
        string lua = "GameMain = {}\nfunction GameMain.Start() error('broken start') end\n";
        Write(folder, "lua/GameMain.lua", lua);
        string config = Path.Combine(TestHost.Root, "src", "StreamingAssets", "config", "Q_AssetRegisterData.json");
        // The server folder holds only these two files, so the shipped config is copied in
        // verbatim for the update to deliver it.
        Write(folder, "config/Q_AssetRegisterData.json", File.ReadAllText(config));
        WriteFileList(folder, "lua/GameMain.lua", "config/Q_AssetRegisterData.json");

        string pd = StartGame(folder);

        // The update wrote the server's GameMain.lua byte for byte over the shipped one.
        Assert.Equal(lua, File.ReadAllText(Path.Combine(pd, "lua", "GameMain.lua")));
        Assert.Contains("LuaException: [string \"GameMain\"]:2: broken start", TestHost.Output);
        Assert.Contains("lua初始化出错", TestHost.Output);
        // A failing Start is logged, not thrown: C# still opens the login panel, but the Lua-side
        // SDK login never runs.
        Assert.True(TestHost.Run(() => Open("UILoginModule"), 10));
        Assert.DoesNotContain("SdkU3d.ntLogin", TestHost.Output);
    }

    [Fact]
    public void LuaCallsTheGameThroughCS()
    {
        StartGame();
        // UI: open with a parameter, get, move between layers, hide, close
        Lua("H = CS.LuaHelper H.OpenUI('UIPopWinModule', 1, 'hi') open = H.GetUI('UIPopWinModule')");
        Assert.True(Get<bool>("open"));
        Text label = DisplayUtil.GetChildComponent<Text>(UIManager.Instance.GetUIGameObject("UIPopWinModule"), "MessageLabel");
        Assert.True(TestHost.Run(() => label.text == "hi", 10));
        Lua(@"local go = H.GetUIObj('UIPopWinModule')
            local label = go.transform:Find('MessageLabel').gameObject:GetComponent('Text')
            H.ChangeTextLength(label, string.rep('abcdefghij', 5))
            H.LayerChangeUI(go, 5) layer = go.transform.parent.name
            H.HideUI('UIPopWinModule') shown = go.activeSelf
            H.CloseUI('UIPopWinModule') open = H.GetUI('UIPopWinModule')");
        // The 50 characters are broken after the 39th: three runs of ten plus 'abcdefghi', a
        // newline, then the remaining 'jabcdefghij'. Layer 5 puts the UI under the KeyWindow
        // parent.
        Assert.Equal("abcdefghijabcdefghijabcdefghijabcdefghi\njabcdefghij", label.text);
        Assert.Equal("KeyWindow", Get<string>("layer"));
        Assert.False(Get<bool>("shown"));
        Assert.False(Get<bool>("open"));

        // a popup whose OK runs a Lua function
        EngineLoop.Frame();
        // The second argument is a Lua function; pressing OK from C# below must call it exactly
        // once and close the popup.
        Lua("ok = 0 H.PoPwinShowProgram1('sure?', function() ok = ok + 1 end)");
        Assert.True(TestHost.Run(() => UIManager.Instance.GetUI<UIPopWinModule>("UIPopWinModule") != null
            && DisplayUtil.GetChildComponent<Text>(UIManager.Instance.GetUIGameObject("UIPopWinModule"), "MessageLabel").text == "sure?", 2));
        UIManager.Instance.GetUI<UIPopWinModule>("UIPopWinModule").OnOk();
        Assert.Equal(1, Get<int>("ok"));
        Assert.False(Open("UIPopWinModule"));

        // timers: one-shot and repeating, then DelTimer
        Lua(@"once, rep = 0, 0 H.AddTimeHeap(30, 0, function() once = once + 1 end)
            tid = H.AddTimeHeap(0, 20, function() rep = rep + 1 end)");
        // The first timer must fire exactly once and the repeating one at least three times before
        // DelTimer.
        Assert.True(TestHost.Run(() => Get<int>("rep") >= 3 && Get<int>("once") == 1, 10));
        Lua("H.DelTimer(tid) stopped = rep");
        TestHost.Run(() => false, 0.2f);
        // After 0.2 s more, rep has not moved, so DelTimer stopped the repeating timer, and the
        // one-shot has not fired again.
        Assert.Equal(Get<int>("stopped"), Get<int>("rep"));
        Assert.Equal(1, Get<int>("once"));

        // values, objects and prefs
        Lua(@"s = H.GetUnitString(65, 90) .. '|' .. H.GetUnitString(64, 66) .. '|'
                .. H.GetUnitAugment('AB') .. H.GetUnitAugment('AB', false) .. '|' .. H.GetTimeBySecond(86400)
            local a, seen = H.UseDoubleArrayToNonRepeatedRandom(6), 0
            for i = 0, a.Length - 1 do if a[i] >= 1 and a[i] <= 6 then seen = seen | (1 << a[i]) end end
            perm = a.Length == 6 and seen == 126
            local V3 = CS.UnityEngine.Vector3
            arrow = H.NewGameObject('Arrow')
            H.SetDirect(arrow, V3(0, 0, 0), V3(0, 1, 0)) z = arrow.transform.localEulerAngles.z
            H.AddCanvasDepth(arrow, 7) local c = arrow:GetComponent('Canvas')
            depth = c.overrideSorting and c.sortingOrder and arrow:GetComponent('GraphicRaycaster') ~= nil and c.sortingOrder
            H.RemoveCanvasDepth(arrow) active = arrow.activeSelf
            rc = arrow:GetComponent('RectTransform') rc.sizeDelta = CS.UnityEngine.Vector2(100, 100) H.DoSize(arrow.transform)
            local music = H.NewSoundController().transform:Find('Main_Music').gameObject:GetComponent('AudioSource')
            loop = music.loop and music.pitch == 1
            H.ClearPlayerManager() p = tostring(H.isFirstEnterPlayerManager())
            H.EnterPlayerManager() p = p .. tostring(H.isFirstEnterPlayerManager())
            H.ClearPlayerManager() p = p .. tostring(H.isFirstEnterPlayerManager())");
        // 86400 s is one day after the Unix epoch, shown eight hours ahead of UTC as 1970-01-02
        // 08:00.
        Assert.Equal("AZ||ACAA|1970-01-02 08:00", Get<string>("s"));
        Assert.True(Get<bool>("perm"));
        Assert.Equal(270, Get<double>("z"), 3);
        // The 'and' chain in Lua yields sortingOrder only if overrideSorting is on and a
        // GraphicRaycaster was added; otherwise it would be false, so 7 proves all three.
        Assert.Equal(7, Get<int>("depth"));
        Assert.False(Get<bool>("active"));
        Assert.True(Get<bool>("loop"));
        Assert.Equal("falsetruefalse", Get<string>("p"));
        // Time runs ten times faster so that DoSize's change from 100x100 to 42x22 ends within the
        // 10 s wait.
        Time.timeScale = 10;
        RectTransform rc = Get<RectTransform>("rc");
        Assert.True(TestHost.Run(() => rc.sizeDelta.x == 42 && rc.sizeDelta.y == 22, 10));
        // The Canvas and GraphicRaycaster are checked only after frames have run since
        // RemoveCanvasDepth, which by then has also deactivated the arrow.
        Lua("gone = arrow:GetComponent('Canvas') == nil and arrow:GetComponent('GraphicRaycaster') == nil");
        Assert.True(Get<bool>("gone"));

        // an HTTP listener in Lua (a second one refused), its message to GameMain.OnMsg; DataManager's config
        Lua(@"local login = CS.GameController.login
            login:AddHttpServerListener('lua/test', function(r) got = r.message end)
            login:AddHttpServerListener('lua/test', function(r) got = 'second' end)
            local r = CS.ClientResponse() r.httpUrl = 'lua/test' r.message = 'm1'
            handled = CS.HttpEventHandle.Instance:CallNetResponse(r)
            cfg = CS.DataManager.GetInstance():getStringByConfigId('Q_AssetRegisterData').url");
        // The response is routed by httpUrl to the first listener, so got is 'm1', never 'second';
        // the refused second registration is only logged.
        Assert.True(Get<bool>("handled"));
        Assert.Equal("m1", Get<string>("got"));
        Assert.Contains("命令重复注册：lua/test", TestHost.Output);
        Assert.Equal("config/Q_AssetRegisterData.json", Get<string>("cfg"));
    }

    [Fact]
    public void LuaAddsAComponentByTypeofAndPostsATableAsTheForm()
    {
        StartGame();
        // typeof(CS.GridAndLoop) passes a System.Type to AddComponent, and GetComponent with the
        // same type returns that very instance. The doubled quotes are C# verbatim escaping, so
        // Lua gets '{"username":"lua"}' as the form field.
        Lua(@"local go = CS.UnityEngine.GameObject('List')
            grid = go:AddComponent(typeof(CS.GridAndLoop)) same = go:GetComponent(typeof(CS.GridAndLoop)) == grid
            CS.HttpManager.Instance:POSTRequest('/user/netlogin', { sauth_json = '{""username"":""lua""}' }, 'tok')");
        Assert.IsType<GridAndLoop>(Get<object>("grid"));
        Assert.True(Get<bool>("same"));
        // The login reply echoes the username from sauth_json, which proves the Lua table was sent
        // as the form.
        Assert.True(TestHost.Run(() => TestHost.Output.Contains("GameMain.OnNetLogin: {\"Status\":100,\"username\":\"lua\"}"), 10));
    }

    [Fact]
    public void LuaManagerRunsChunksCallsFunctionsAndLuaErrorsComeBackAsLuaException()
    {
        StartLua(@"GameMain.n = 7
            function GameMain.Echo(args) GameMain.last = args[0] .. ' ' .. args[1] end
            function GameMain.Twice(a) return a * 2 end
            function GameMain.Fail() error('lua boom') end");
        LuaManager lua = LuaManager.Instance;
        lua.DoSttring("x = 1 + 2");
        Assert.Equal(3, Get<long>("x"));
        // A missing function, or a path through missing tables, makes CallFunction return without
        // throwing.
        lua.CallFunction("GameMain.Missing");
        lua.CallFunction("Nothing.At.All", 1);
        // The call's arguments reach Lua as one array indexed from 0, so args[0] is 5 and args[1]
        // is 'hi'.
        lua.CallFunction("GameMain.Echo", 5, "hi");
        Assert.Equal("5 hi", lua.GetLuaVariable<string>("GameMain.last"));
        Assert.Equal(7, lua.GetLuaVariable<int>("GameMain.n"));
        // A Lua function can be fetched as a C# delegate and called directly: 21 gives 42.
        Assert.Equal(42, lua.GetLuaVariable<Func<int, int>>("GameMain.Twice")(21));
        Assert.Null(lua.GetLuaVariable<LuaTable>("Missing.Table"));

        // AddSearchPath rejects a relative path with a LuaException.
        Assert.Contains("lua is not a full path", Assert.Throws<LuaException>(() => lua.AddSearchPath("lua")).Message);
        Assert.Contains("lua boom", Assert.Throws<LuaException>(() => lua.CallFunction("GameMain.Fail")).Message);
        // Lua -> C# -> a Lua error: raised back in Lua, then a LuaException to the outer caller
        Assert.Contains("lua boom", Assert.Throws<LuaException>(() => lua.DoSttring("CS.LuaManager.Instance:CallFunction('GameMain.Fail')")).Message);
        Assert.Contains("NullReferenceException", Assert.Throws<LuaException>(() => lua.DoSttring("CS.LuaHelper.GetUnitAugment(nil)")).Message);
        Assert.Contains("near '='", Assert.Throws<LuaException>(() => lua.DoSttring("x = = 1")).Message);
        // The errors above leave the Lua state usable: a new chunk still runs and sets x.
        lua.DoSttring("x = 'alive'");
        Assert.Equal("alive", Get<string>("x"));
    }

    [Fact]
    public void RequireFindsModulesThroughTheLoader()
    {
        string pd = StartLua("");
        Write(pd, "lua/ui/util.lua", "print('util loaded') return { twice = function(x) return x * 2 end }");
        Write(pd, "lua/broken.lua", "return {");
        // The dot in 'ui.util' maps to the folder lua/ui. The second require returns the cached
        // table without running the file again, so 'util loaded' appears once and Split gives two
        // parts.
        Lua(@"local u = require 'ui.util' v = u.twice(21) same = require('ui.util') == u
            okm, errm = pcall(require, 'nomod') okb, errb = pcall(require, 'broken')");
        Assert.Equal(42, Get<int>("v"));
        Assert.True(Get<bool>("same"));
        Assert.Equal(2, TestHost.Output.Split("util loaded").Length);
        Assert.True(LuaFileUtils.Instance.FindLuaScript("ui.util"));
        Assert.False(Get<bool>("okm"));
        // A name with no file fails in the loader search; a file with a syntax error fails while
        // loading instead.
        Assert.Contains("no module 'nomod' in custom loaders", Get<string>("errm"));
        Assert.False(Get<bool>("okb"));
        Assert.Contains("error loading module 'broken'", Get<string>("errb"));
    }

    [Fact]
    public void AUIWithALuaModuleOfItsNameRunsItAsLuaBaseUI()
    {
        string pd = StartLua("");
        Write(pd, "lua/UILuaPanel.lua", @"local M = {}
            function M.SetUI(args)
                local title = CS.LuaHelper.GetUIObj('UILuaPanel').transform:Find('Title').gameObject:GetComponent('Text')
                title.text = args[0] .. ' ' .. args[1]
            end
            return M");
        // The config maps the UI name UILuaPanel to bundle ui.ab, and L_AssetBundle below makes
        // UIManager load the panel from that bundle.
        Write(pd, "config/Q_AssetRegisterData.json", "[{\"id\":\"uiluapanel\",\"name\":\"UILuaPanel\",\"type\":2,\"url\":\"ui.ab\"}]");
        using (ZipArchive zip = ZipFile.Open(Path.Combine(pd, "ui.ab"), ZipArchiveMode.Create))
        using (StreamWriter w = new StreamWriter(zip.CreateEntry("uiluapanel.prefab").Open()))
            w.Write(".\nTitle Text\n");
        UIManager.Instance.loadtype = EnumLoadType.L_AssetBundle;

        // The extra arguments reach the module's SetUI as args[0] = 'level' and args[1] = 3, which
        // the module joins into "level 3".
        Lua("CS.LuaHelper.OpenUI('UILuaPanel', 1, 'level', 3)");
        Assert.True(TestHost.Run(() => Open("UILuaPanel"), 10));
        GameObject panel = UIManager.Instance.GetUIGameObject("UILuaPanel");
        LuaBaseUI ui = panel.GetComponent<LuaBaseUI>();
        Assert.NotNull(ui);
        Assert.True(TestHost.Run(() => DisplayUtil.GetChildComponent<Text>(panel, "Title").text == "level 3", 10));
        Lua("CS.LuaHelper.HideUI('UILuaPanel')");
        Assert.False(panel.activeSelf);
        // Hiding deactivates the panel and sets the LuaBaseUI state to Disable; closing then
        // removes it from UIManager.
        Assert.Equal(EnumObjectState.Disable, ui.State);
        Lua("CS.LuaHelper.CloseUI('UILuaPanel')");
        Assert.False(Open("UILuaPanel"));
    }
}
