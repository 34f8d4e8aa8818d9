/*
 * Tests resource loading against files written into a fresh persistentDataPath: DataManager
 * reading JSON configs, and UIManager opening a UI from a zip-based asset bundle listed in a
 * register file. Before each UI test, BundleMode resets the host, optionally writes the register
 * and bundle, and switches UIManager to bundle loading. Loading completes over engine frames, so
 * each test pumps frames through TestHost.Run or Settle before checking results.
 */
using System.IO;
using System.IO.Compression;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static TestHost;

public class ResourceTests
{
    // persistentDataPath with a register listing UIPopWinModule and its bundle, a zip of one prefab that
    // differs from the one in Resources (a FromBundle child).
    static UIManager BundleMode(bool withRegister = true)
    {
        string dir = TestHost.Fresh();
        if (withRegister)
        {
            Write(dir, "config/Q_AssetRegisterData.json",
                "[{\"id\":\"uipopwinmodule\",\"name\":\"UIPopWinModule\",\"type\":2,\"url\":\"bundles/pop.ab\"}]");
            Directory.CreateDirectory(Path.Combine(dir, "bundles"));
            // The bundle is a zip with one entry named by the register id plus .prefab.
            using (ZipArchive zip = ZipFile.Open(Path.Combine(dir, "bundles/pop.ab"), ZipArchiveMode.Create))
            using (StreamWriter w = new StreamWriter(zip.CreateEntry("uipopwinmodule.prefab").Open()))
                w.Write(".\nMessageLabel Text\nFromBundle\n");
        }
        UIManager ui = UIManager.Instance;
        // Set on the singleton Fresh() just reset, so every test picks its load mode anew.
        ui.loadtype = EnumLoadType.L_AssetBundle;
        return ui;
    }

    [Fact]
    public void DataManagerLoadsItsConfigsFromPersistentDataOnce()
    {
        string dir = TestHost.Fresh();
        Write(dir, "config/Alpha.json", "{\"a\":1}");
        Write(dir, "config/Beta.json", "[2,3]");
        DataManager data = DataManager.GetInstance();
        data.AddConfigResource("Alpha");
        data.AddConfigResource("Beta");
        int done = 0;
        data.onConfigLoadComplete = () => done++;
        data.load();
        // load() only starts the work; the configs arrive over frames, so nothing has completed
        // yet.
        Assert.Equal(0, done);
        Assert.True(TestHost.Run(() => done > 0, 10));
        // Extra frames show the completion callback runs once, not once per frame or per config.
        Settle();
        Assert.Equal(1, done);
        Assert.Equal("{\"a\":1}", ((JSONInfo)data.getStringByConfigId("Alpha")).text);
        Assert.Equal("[2,3]", ((JSONInfo)data.getStringByConfigId("Beta")).text);
    }

    [Fact]
    public void DataManagerLookupErrorsMissingFileAndClear()
    {
        string dir = TestHost.Fresh();
        Write(dir, "config/Gamma.json", "{}");
        DataManager data = DataManager.GetInstance();
        // Before Gamma is listed and loaded, the lookup returns null and logs a line naming the
        // id.
        Assert.Null(data.getStringByConfigId("Gamma"));
        Assert.Contains("Gamma配置文件加载失败", TestHost.Output);

        // A listed file that is missing is logged; the load still completes.
        data.AddConfigResource("Gamma");
        data.AddConfigResource("Gone");
        int done = 0;
        data.onConfigLoadComplete = () => done++;
        data.load();
        Assert.True(TestHost.Run(() => done > 0, 10));
        Assert.Contains("config/Gone.json", TestHost.Output);
        Assert.Null(data.getStringByConfigId("Gone"));
        Assert.Null(data.getStringByConfigId("Nope"));
        // An id never listed logs a different line than a listed one whose file is absent.
        Assert.Contains("Nope配置文件不存在", TestHost.Output);

        JSONInfo gamma = (JSONInfo)data.getStringByConfigId("Gamma");
        // Clear also resets the JSONInfo already handed out, not only the manager's map.
        data.Clear();
        Assert.Null(data.getStringByConfigId("Gamma"));
        Assert.Null(gamma.text);
        Assert.False(gamma.isLoaded);

        // Loading again reads the cleared configs anew.
        data.load();
        Assert.True(TestHost.Run(() => done > 1, 10));
        Assert.Equal("{}", ((JSONInfo)data.getStringByConfigId("Gamma")).text);
    }

    [Fact]
    public void UIManagerOpensAUiFromItsBundleAndUnloadsItOnClose()
    {
        UIManager ui = BundleMode();
        ui.OpenUI("UIPopWinModule", true, "来自资源包");
        // OpenUI returns before the bundle has loaded.
        Assert.Null(ui.GetUIGameObject("UIPopWinModule"));
        // opened with parameters twice more while its bundle loads: queued, not thrown
        ui.OpenUI("UIPopWinModule", true, "again");
        // Record.Exception returns null when the call throws nothing.
        Assert.Null(Record.Exception(() => ui.OpenUI("UIPopWinModule", true, "and again")));
        Assert.True(TestHost.Run(() => ui.GetUIGameObject("UIPopWinModule") != null, 10));
        GameObject go = ui.GetUIGameObject("UIPopWinModule");
        Assert.NotNull(DisplayUtil.GetChild(go, "FromBundle"));
        UIPopWinModule pop = go.GetComponent<UIPopWinModule>();
        Assert.True(TestHost.Run(() => pop.State == EnumObjectState.Ready, 10));
        // The label shows the first open's parameter, not those of the later calls.
        Assert.Equal("来自资源包", DisplayUtil.GetChildComponent<Text>(go, "MessageLabel").text);
        AssetBundleInfo info = ui.assetBundleMap["uipopwinmodule"];
        Assert.True(info.isLoaded);

        ui.CloseUI("UIPopWinModule");
        // One frame is enough for the destroy and for the bundle's unload.
        Settle(1);
        Assert.Null(ui.GetUIGameObject("UIPopWinModule"));
        Assert.Null(GameObject.Find("UIPopWinModule"));
        Assert.False(info.isLoaded);

        // Opening it again loads the bundle anew.
        ui.OpenUI("UIPopWinModule", true);
        Assert.True(TestHost.Run(() => ui.GetUIGameObject("UIPopWinModule") != null, 10));
        Assert.NotNull(DisplayUtil.GetChild(ui.GetUIGameObject("UIPopWinModule"), "FromBundle"));
    }

    [Fact]
    public void BundleModeOpensNothingWithoutARegisterEntry()
    {
        UIManager ui = BundleMode();
        // The register lists only UIPopWinModule, so UILoginModule is not opened in bundle mode.
        ui.OpenUI("UILoginModule", true);
        Settle();
        Assert.Null(ui.GetUIGameObject("UILoginModule"));
        Assert.Null(GameObject.Find("UILoginModule"));

        ui = BundleMode(withRegister: false);
        ui.OpenUI("UIPopWinModule", true);
        Settle();
        Assert.Null(GameObject.Find("UIPopWinModule"));
        Assert.Contains("资源清单不存在", TestHost.Output);
    }
}
