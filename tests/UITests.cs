// UIManager (Resources mode) and BaseUI states, layers and notch offsets, popups and logout,
// and the small behaviours (spinner, CoroutineController, Adaptive*, EDelay, TimeSpeed, IOSCallTools).
using System;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static TestHost;

/// <summary>
/// The tests drive UIManager through the singleton M and through LuaHelper, then check object
/// state, hierarchy paths under Canvas and logged output. Each test first calls TestHost.Fresh.
/// </summary>
public class UITests
{
    // A red 3x2 PNG.
    const string Png = "iVBORw0KGgoAAAANSUhEUgAAAAMAAAACCAYAAACddGYaAAAAEUlEQVR42mP4z8DwH4YZkDkAm34L9Q9fJiIAAAAASUVORK5CYII=";

    /// <summary>
    /// This reads UIManager.Instance on every access rather than caching it, so each test gets
    /// whatever instance is current after Fresh.
    /// </summary>
    static UIManager M => UIManager.Instance;

    static void Wait(float seconds)
    {
        // The condition never holds, so Run can only end when its time limit passes. Wait
        // therefore always lasts the whole given time.
        TestHost.Run(() => false, seconds);
    }

    static string PathOf(GameObject go)
    {
        string p = go.name;
        // Each parent's name is prepended while walking up. A popup under PopWindow under Canvas
        // gives "Canvas/PopWindow/UIPopWinModule", the form the path asserts compare against.
        for (Transform t = go.transform.parent; t != null; t = t.parent) p = t.name + "/" + p;
        return p;
    }

    static string[] OpenNames()
    {
        Transform canvas = GameObject.Find("Canvas").transform;
        // Only two levels below Canvas are searched: each layer child, then each child of that
        // layer. Objects without a BaseUI are skipped, and the names are sorted so array
        // comparisons don't depend on sibling order.
        return Enumerable.Range(0, canvas.childCount).Select(canvas.GetChild)
            .SelectMany(layer => Enumerable.Range(0, layer.childCount).Select(layer.GetChild))
            .Where(ui => ui.GetComponent<BaseUI>() != null).Select(ui => ui.name).OrderBy(n => n).ToArray();
    }

    /// <summary>
    /// Once the popup is closed this returns null, and later asserts rely on that.
    /// </summary>
    static UIPopWinModule Pop() => M.GetUI<UIPopWinModule>("UIPopWinModule");

    static string Message() => DisplayUtil.GetChildComponent<Text>(Pop().gameObject, "MessageLabel").text;

    [Fact]
    public void OpenHideShowAndCloseAUIFromResources()
    {
        TestHost.Fresh();
        // The arguments are the name, whether to show it, and the message for the popup.
        M.OpenUI("UIPopWinModule", true, "hi");
        BaseUI pop = Pop();
        // Right after OpenUI the UI is still Loading; it only reaches Ready during Settle.
        Assert.Equal(EnumObjectState.Loading, pop.State);
        Settle();
        Assert.Equal(EnumObjectState.Ready, pop.State);
        Assert.Equal("Canvas/PopWindow/UIPopWinModule", PathOf(pop.gameObject));
        Assert.Contains("[UI] Canvas/PopWindow/UIPopWinModule/MessageLabel: hi", TestHost.Output);

        LuaHelper.HideUI("UIPopWinModule");
        // Hiding keeps the object and only deactivates it, so show() on the same component can
        // bring it back without going through UIManager.
        Assert.Equal(EnumObjectState.Disable, pop.State);
        Assert.False(pop.gameObject.activeSelf);
        pop.show();
        Assert.Equal(EnumObjectState.Ready, pop.State);
        Assert.True(pop.gameObject.activeSelf);

        M.CloseUI("UIPopWinModule");
        Assert.Null(M.GetUIGameObject("UIPopWinModule"));
        // After CloseUI the manager no longer knows the name, and the component still held in pop
        // reports None.
        Assert.Equal(EnumObjectState.None, pop.State);
    }

    [Fact]
    public void CloseAllButOneCloseOthersAndCloseAll()
    {
        TestHost.Fresh();
        // All three are opened before any Settle, so they are all loading at the same time.
        foreach (string n in new[] { "UILoginModule", "UIPopWinModule", "UILoadUIModule" }) M.OpenUI(n, true);
        Settle();
        M.CloseUIAllAndBao("UILoginModule");
        Settle();
        Assert.Equal(new[] { "UILoginModule" }, OpenNames());
        Assert.NotNull(M.GetUIGameObject("UILoginModule"));

        // Besides opening the popup, OpenUICloseOther also closes the login UI that the previous
        // call kept.
        M.OpenUICloseOther("UIPopWinModule", true);
        Settle();
        Assert.Equal(new[] { "UIPopWinModule" }, OpenNames());
        Assert.Null(M.GetUIGameObject("UILoginModule"));

        M.OpenUI("UILoadUIModule", true);
        // CloseUIAll is issued while UILoadUIModule is still loading, and nothing may remain open
        // afterwards.
        M.CloseUIAll();
        Settle();
        Assert.Empty(OpenNames());
        Assert.Null(M.GetUIGameObject("UIPopWinModule"));
        Assert.Null(M.GetUIGameObject("UILoadUIModule"));
    }

    [Fact]
    public void OpeningAHiddenUIBringsItBackReadyAndAnOpenUIIsNotOpenedTwice()
    {
        TestHost.Fresh();
        // Opening with false loads the UI straight into Disable and leaves it inactive.
        M.OpenUI("UIPopWinModule", false, "quiet");
        Settle();
        BaseUI pop = Pop();
        Assert.Equal(EnumObjectState.Disable, pop.State);
        Assert.False(pop.gameObject.activeSelf);

        // Reopening a hidden UI reuses the same instance and applies the new message.
        M.OpenUI("UIPopWinModule", true, "first");
        Settle();
        Assert.Same(pop, Pop());
        Assert.Equal(EnumObjectState.Ready, pop.State);
        Assert.True(pop.gameObject.activeSelf);
        Assert.Equal("first", Message());

        // Already open and shown: left as it is.
        M.OpenUI("UIPopWinModule", true, "second");
        Settle();
        Assert.Same(pop, Pop());
        Assert.Equal("first", Message());
        Assert.Equal(new[] { "UIPopWinModule" }, OpenNames());
    }

    [Fact]
    public void UnknownNamesAndAMissingPrefabOpenAndCloseNothing()
    {
        TestHost.Fresh();
        M.OpenUI("UILoginModule", true);
        Settle();
        // Closing or hiding an unknown name must not throw. LuaHelper.GetUI reports its result as
        // a bool.
        M.CloseUI("NoSuchUI");
        LuaHelper.HideUI("NoSuchUI");
        Assert.Null(M.GetUI<BaseUI>("NoSuchUI"));
        Assert.False(LuaHelper.GetUI("NoSuchUI"));
        // No prefab: nothing is made and the name is not left pending.
        Assert.Null(Record.Exception(() => M.OpenUI("NoSuchUI", true)));
        Settle();
        Assert.Null(M.GetUIGameObject("NoSuchUI"));
        // The UI that was already open is untouched by all the calls on the unknown name.
        Assert.Equal(new[] { "UILoginModule" }, OpenNames());
        Assert.Equal(EnumObjectState.Ready, M.GetUI<BaseUI>("UILoginModule").State);
    }

    [Fact]
    public void LayerChangeIntoEachLayerAndNotchOffsetsOnMarkedPanels()
    {
        TestHost.Fresh();
        GameObject probe = new GameObject("Probe");
        foreach (EnumLayer layer in Enum.GetValues(typeof(EnumLayer)))
        {
            // The layer is passed as an int. Each enum value's name is also the name of its child
            // under Canvas.
            LuaHelper.LayerChangeUI(probe, (int)layer);
            Assert.Equal("Canvas/" + layer + "/Probe", PathOf(probe));
            Assert.Same(M.GetLayerObj(layer), probe.transform.parent.gameObject);
        }

        string file = Path.Combine(AppContext.BaseDirectory, "Resources", "Prefabs", "GUI", "UINotchTest.prefab");
        // Two parts end in _TopPanel, one ends in _BottomPanel and one has neither. Some are
        // nested under Body, one of them two levels deep.
        File.WriteAllText(file, ". UILoginModule\nHead_TopPanel\nBody/Deep/Bar_TopPanel\nBody/Foot_BottomPanel\nBody/Middle\n");
        try
        {
            // offsetMin and offsetMax of each part, x and y, with the notch off and on
            string[] parts = { "Head_TopPanel", "Body/Deep/Bar_TopPanel", "Body/Foot_BottomPanel", "Body/Middle" };
            float[] Offsets(bool notch)
            {
                // The flag is set before each open so that this load sees it.
                M.isHaveLiuHaiSceen = notch;
                M.OpenUI("UINotchTest", true);
                Transform ui = M.GetUIGameObject("UINotchTest").transform;
                float[] o = parts.Select(p => (RectTransform)ui.Find(p))
                    .SelectMany(r => new[] { r.offsetMin.x, r.offsetMin.y, r.offsetMax.x, r.offsetMax.y }).ToArray();
                M.CloseUI("UINotchTest");
                // A frame is run after closing, so the next call opens a new instance.
                EngineLoop.Frame();
                return o;
            }
            float[] plain = Offsets(false);
            // The values come in groups of four per part: minX, minY, maxX, maxY. With the notch
            // on, index 3 (Head offsetMax.y) and index 7 (Bar offsetMax.y) drop by 44, and index 9
            // (Foot offsetMin.y) rises by 44. Middle stays the same. Comparing against the
            // notch-off run keeps the base layout out of the check.
            float[] moved = { 0, 0, 0, -44, 0, 0, 0, -44, 0, 44, 0, 0, 0, 0, 0, 0 };
            Assert.Equal(moved, Offsets(true).Zip(plain, (n, p) => n - p).ToArray());
        }
        finally
        {
            // The prefab is deleted even when an assert fails, so the file is not left behind in
            // Resources.
            File.Delete(file);
        }
    }

    [Fact]
    public void PopupsShowTheirMessageAndOkOrCancelClosesThemAndRunsTheCallback()
    {
        TestHost.Fresh();
        // Init is what makes GameController.popwin usable here.
        GameController.Init();
        string log = "";
        GameController.popwin.ShowProgram1("one", () => log += "ok1 ");
        Settle();
        Assert.Contains("[UI] Canvas/PopWindow/UIPopWinModule/MessageLabel: one", TestHost.Output);
        // OnOk removes the popup before any Settle and runs the callback straight away.
        Pop().OnOk();
        Assert.Null(Pop());
        Assert.Equal("ok1 ", log);
        Settle();

        GameController.popwin.ShowProgram2("two", () => log += "ok2 ", () => log += "cancel2 ");
        Settle();
        Assert.Equal("two", Message());
        Pop().OnCancel();
        Assert.Null(Pop());
        Settle();
        GameController.popwin.ShowProgram2("three", () => log += "ok3 ", () => log += "cancel3 ");
        Settle();
        Pop().OnOk();
        Settle();
        // With a null callback, OnOk must still close the popup without throwing and without
        // adding to the log.
        GameController.popwin.ShowProgram1("four", null);
        Settle();
        Pop().OnOk();
        Settle();
        Assert.Equal("ok1 cancel2 ok3 ", log);
        Assert.Empty(OpenNames());
    }

    [Fact]
    public void QuitLoginConfirmResetsToTheLoginScreenAndStopsTheHeartbeat()
    {
        TestHost.Fresh();
        GameController.Init();
        M.OpenUI("UILoginModule", true);
        M.OpenUI("UILoadUIModule", true);
        Settle();
        GameObject oldLogin = M.GetUIGameObject("UILoginModule");
        PlayerPrefs.SetString("playerInfo", "{\"uid\":1}");
        int beats = 0;
        // The repeating timer's id is kept in Defines.CheckHeart, which is what QuitLogin is
        // expected to clear.
        Defines.CheckHeart = TimerHeap.AddTimer(0, 1, () => beats++);

        LuaHelper.QuitLogin("退出登录？");
        Settle();
        Assert.Equal("退出登录？", Message());
        // Cancelling leaves the session as it was: the same login object and a nonzero timer id.
        Pop().OnCancel();
        Settle();
        Assert.Same(oldLogin, M.GetUIGameObject("UILoginModule"));
        Assert.NotEqual(0u, Defines.CheckHeart);

        LuaHelper.QuitLogin("退出登录？");
        Settle();
        Pop().OnOk();
        Settle();
        GameObject login = M.GetUIGameObject("UILoginModule");
        // This uses == rather than Assert.Null because Unity's overloaded == reports a destroyed
        // object as null while the C# reference is still set.
        Assert.True(oldLogin == null);
        Assert.NotNull(login);
        Assert.Equal(EnumObjectState.Ready, login.GetComponent<BaseUI>().State);
        Assert.Equal(new[] { "UILoginModule" }, OpenNames());
        Assert.Equal("", PlayerPrefs.GetString("playerInfo"));
        Assert.Equal(0u, Defines.CheckHeart);
        Thread.Sleep(5);
        TimerHeap.Tick();
        // After the sleep, a Tick would have fired a live timer, so zero beats shows the timer was
        // removed and not just its id cleared.
        Assert.Equal(0, beats);
    }

    [Fact]
    public void LoadUISpinnerTurnsWhileShownAndStopsWhileHidden()
    {
        TestHost.Fresh();
        M.OpenUI("UILoadUIModule", true);
        GameObject ui = M.GetUIGameObject("UILoadUIModule");
        Transform spinner = ui.transform.Find("LoadingAnimation");
        // No Settle runs here; the wait alone must finish loading and turn the spinner.
        Wait(0.2f);
        Assert.Equal("Canvas/KeyWindow/UILoadUIModule", PathOf(ui));
        float z = spinner.localEulerAngles.z;
        Assert.NotEqual(0f, z);

        ui.GetComponent<BaseUI>().hide();
        Wait(0.2f);
        // An unchanged angle after the wait shows the spinner stops while the UI is hidden.
        Assert.Equal(z, spinner.localEulerAngles.z);

        // Opening the hidden UI again makes it Ready and the spinner turns again.
        M.OpenUI("UILoadUIModule", true);
        Wait(0.2f);
        Assert.NotEqual(z, spinner.localEulerAngles.z);
        Assert.Equal(EnumObjectState.Ready, ui.GetComponent<BaseUI>().State);
    }

    [Fact]
    public void CoroutineControllerImageGrayTogglesAndTopLayer()
    {
        TestHost.Fresh();
        CoroutineController cc = CoroutineController.Instance;
        // A unique name keeps repeated or parallel runs from using each other's file.
        string name = "uitest-" + Guid.NewGuid().ToString("N") + ".png";
        string png = Path.Combine(Application.streamingAssetsPath, name);
        File.WriteAllBytes(png, Convert.FromBase64String(Png));
        Image img = new GameObject("Img").AddComponent<Image>();
        try
        {
            // The path starts with "/" and is relative to the streaming assets folder the file was
            // written to. Loading is asynchronous, so Run polls for up to 10 until the sprite is
            // set.
            cc.ChangeImage(img, "/" + name);
            Assert.True(TestHost.Run(() => img.sprite != null, 10));
        }
        finally
        {
            File.Delete(png);
        }
        // Both the sprite rect and the Image's sizeDelta are 3 by 2, so ChangeImage sizes the
        // Image to the loaded picture.
        Assert.Equal(new[] { 3f, 2f, 3f, 2f }, new[] { img.sprite.rect.width, img.sprite.rect.height, img.rectTransform.sizeDelta.x, img.rectTransform.sizeDelta.y });

        cc.ImageGray(img);
        Assert.Equal("UIButtonGray", img.material.name);
        cc.ImageNormal(img);
        Assert.Equal("UIButtonNormal", img.material.name);

        Assert.Equal(new[] { 3, 10 }, new[] { cc.GetItemCount(3, 10), cc.GetItemCount(10, 10) });

        ToggleGroup group = new GameObject("Tabs").AddComponent<ToggleGroup>();
        foreach (string n in new[] { "TabA", "TabB", "TabC" }) new GameObject(n).AddComponent<Toggle>().group = group;
        // With no toggle on, the name is the empty string.
        Assert.Equal("", cc.GetToggleName(group));
        GameObject.Find("TabB").GetComponent<Toggle>().isOn = true;
        Assert.Equal("TabB", cc.GetToggleName(group));

        GameObject gui = M.GetLayerObj(EnumLayer.GUI);
        Assert.Equal(0, cc.SetLayerBestTop(gui));
        M.OpenUI("UILoginModule", true);
        M.OpenUI("UIPopWinModule", false);
        // The count goes from 0 to 1 although two UIs were opened. The popup belongs to PopWindow,
        // as an earlier test shows, and is hidden, so only the login UI counts here.
        Assert.Equal(1, cc.SetLayerBestTop(gui));
    }

    [Fact]
    public void AdaptiveScreenAndAdaptiveIphone()
    {
        TestHost.Fresh();
        foreach (float height in new[] { 600f, 1280f })
        {
            GameObject canvas = new GameObject("Canvas" + height);
            // The canvas stays inactive while its size and components are set, and is activated
            // only afterwards.
            canvas.SetActive(false);
            canvas.GetComponent<RectTransform>().sizeDelta = new Vector2(720, height);
            CanvasScaler scaler = canvas.AddComponent<CanvasScaler>();
            scaler.matchWidthOrHeight = 0.5f;
            canvas.AddComponent<AdaptiveScreen>();
            canvas.SetActive(true);
            EngineLoop.Frame();
            // At 720 by 600 the height is below 635, so match becomes 1; at 720 by 1280 it stays
            // 0.5.
            Assert.Equal(height < 635 ? 1f : 0.5f, scaler.matchWidthOrHeight);
        }

        GameObject panel = new GameObject("Panel");
        for (int i = 0; i < 2; i++) new GameObject("Child" + i).transform.SetParent(panel.transform);
        AdaptiveIphone iphone = panel.AddComponent<AdaptiveIphone>();
        EngineLoop.Frame();
        RectTransform rect = panel.GetComponent<RectTransform>();
        Vector2 min = rect.offsetMin;
        iphone.AndroidScreenAdaptive(false);
        Assert.Equal(min, rect.offsetMin);
        iphone.AndroidScreenAdaptive(true);
        // With true, the panel is inset by 46 at the bottom and the top; with false, its offsets
        // are unchanged.
        Assert.Equal(new Vector2(0, 46), rect.offsetMin);
        Assert.Equal(new Vector2(0, -46), rect.offsetMax);

        Screen.width = 1080;
        Screen.height = 2400;
        // The screen size is put back to 720 by 1280 even if the call throws.
        try
        {
            iphone.SceenAdaptionResotion();
        }
        finally
        {
            Screen.width = 720;
            Screen.height = 1280;
        }
        // For each child, 576 by 1280 matches the 1080 by 2400 screen's proportion at a height of
        // 1280 (1280 × 1080 / 2400 = 576).
        foreach (Transform child in new[] { panel.transform.GetChild(0), panel.transform.GetChild(1) })
            Assert.Equal(new Vector2(576, 1280), child.GetComponent<RectTransform>().sizeDelta);
    }

    [Fact]
    public void EDelayHidesItsObjectsAndShowsEachAfterItsDelay()
    {
        TestHost.Fresh();
        GameObject host = new GameObject("Delayed");
        // The host is kept inactive until its list is assigned, so EDelay sees the entries when it
        // is enabled.
        host.SetActive(false);
        GameObject later = new GameObject("Later"), now = new GameObject("Now");
        host.AddComponent<EDelay>().GameObjectParams = new[]
        {
            new EDelay.GameObjectParam { go = later, delayTime = 0.2f },
            new EDelay.GameObjectParam { go = now }
        };
        float start = Time.time;
        host.SetActive(true);
        Assert.False(later.activeSelf);
        // The entry with no delayTime set stays active, while the delayed one is hidden as soon as
        // the host is enabled.
        Assert.True(now.activeSelf);
        Assert.True(TestHost.Run(() => later.activeSelf, 10));
        // The margin of 0.19 rather than 0.2 allows for frame timing.
        Assert.True(Time.time - start >= 0.19f);
    }

    [Fact]
    public void F2FromTheKeyboardTogglesTimeScaleBetween10And1()
    {
        // withGameMain is needed here because GameMain handles the key.
        TestHost.Fresh(withGameMain: true);
        new GameObject("Keyboard").AddComponent<KeyboardFeed>();
        KeyboardFeed.Keys.Enqueue(KeyCode.F2);
        Settle();
        // The first F2 takes the time scale from 1 to 10, and the second takes it back to 1.
        Assert.Equal(10f, Time.timeScale);
        KeyboardFeed.Keys.Enqueue(KeyCode.F2);
        Settle();
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void BatteryLevelMessageToGameMainDispatchesItsEvent()
    {
        TestHost.Fresh(withGameMain: true);
        object[] got = null;
        Dispatcher.addEventListener(EventName.GetBatteryLevel, args => got = args);
        GameObject.Find("GameMain").SendMessage("GetBatteryLevel", "80");
        // The string sent by SendMessage arrives unchanged as the single event argument.
        Assert.Equal(new object[] { "80" }, got);
    }
}
