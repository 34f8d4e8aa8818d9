// The first-run unpack and the hot update of UILoadingModule, started by GameMain against the
// stand-in resource server, and their error paths.
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HotUpdateTests
{
    static GameObject Loading()
    {
        return GameObject.Find("UILoadingModule");
    }

    static string Label()
    {
        GameObject go = Loading();
        return go == null ? null : DisplayUtil.GetChildComponent<Text>(go, "BarLabel").text;
    }

    static bool Done()
    {
        GameObject go = Loading();
        return go != null && go.GetComponent<UILoadingModule>().isOverUpdateAB;
    }

    // Times the update step began (CheckUpdateHotData's first log line).
    static int Attempts()
    {
        return Regex.Matches(TestHost.Output, "main_1:").Count;
    }

    static void AssertSameFile(string expected, string actual)
    {
        Assert.True(File.Exists(actual), actual);
        Assert.Equal(File.ReadAllBytes(expected), File.ReadAllBytes(actual));
    }

    // A copy of the shipped files where GameMain.lua changed and data/new.bin (1.5 MiB) is new, with a true files.txt
    // that ends without a newline on a file that is already up to date.
    static string ChangedServerFolder()
    {
        string dir = TestHost.TempDir();
        string shipped = Path.Combine(TestHost.Root, "src", "StreamingAssets");
        foreach (string f in Directory.GetFiles(shipped, "*", SearchOption.AllDirectories))
        {
            string to = Path.Combine(dir, Path.GetRelativePath(shipped, f));
            Directory.CreateDirectory(Path.GetDirectoryName(to));
            File.Copy(f, to);
        }
        File.AppendAllText(Path.Combine(dir, "lua", "GameMain.lua"), "\nprint(\"GameMain.lua v2\")\n");
        Directory.CreateDirectory(Path.Combine(dir, "data"));
        byte[] data = new byte[1536 * 1024];
        new Random(3).NextBytes(data);
        File.WriteAllBytes(Path.Combine(dir, "data", "new.bin"), data);
        TestHost.WriteFileList(dir, "lua/GameMain.lua", "data/new.bin", "config/Q_AssetRegisterData.json");
        File.WriteAllText(Path.Combine(dir, "files.txt"), File.ReadAllText(Path.Combine(dir, "files.txt")).TrimEnd('\n'));
        return dir;
    }

    [Fact]
    public void FirstStartUnpacksTheShippedFilesThenEntersTheUpdate()
    {
        string pd = TestHost.Fresh(withGameMain: true);
        TestHost.StartServer();
        Assert.True(TestHost.Run(Done));

        string shipped = Application.streamingAssetsPath;
        AssertSameFile(Path.Combine(shipped, "files.txt"), Path.Combine(pd, "files.txt"));
        foreach (string line in File.ReadAllLines(Path.Combine(shipped, "files.txt")))
        {
            string name = line.Split('|')[0];
            AssertSameFile(Path.Combine(shipped, name), Path.Combine(pd, name));
        }
        Assert.True(File.Exists(Path.Combine(pd, "successfiles.txt")));
        string output = TestHost.Output;
        Assert.Matches(@"BarLabel: 正在解压资源\.\.\.[1-9]\d\.\d%", output);
        Assert.Contains("BarLabel: 正在解压资源...100%", output);
        // The update step fetched the server's list; it equals the unpacked one, so it ends at once.
        AssertSameFile(Path.Combine(TestHost.Root, "src", "StreamingAssets", "files.txt"), Path.Combine(pd, "config", "files.txt"));
        Assert.Contains("更新完成", output);
        Assert.DoesNotContain("下载路径", output);
    }

    [Fact]
    public void UpdateDownloadsChangedAndNewFilesThenTheNextStartFinishesAtOnce()
    {
        string pd = TestHost.Fresh(withGameMain: true);
        string server = ChangedServerFolder();
        TestHost.StartServer(server);
        Assert.True(TestHost.Run(Done));

        foreach (string name in new[] { "files.txt", "lua/GameMain.lua", "data/new.bin" })
            AssertSameFile(Path.Combine(server, name), Path.Combine(pd, name));
        string output = TestHost.Output;
        Assert.Contains("BarLabel: 正在下载资源...0.00M/1.50M", output);
        Assert.Contains("BarLabel: 正在下载资源...1.50M/1.50M", output);
        // InitResourseConfig reached GameMain: LuaManager ran the downloaded GameMain.lua.
        Assert.Contains("GameMain.lua v2", output);

        // Second start on the same folder: no unpack, nothing downloaded, the updated Lua starts.
        TestHost.Fresh(withGameMain: true);
        Application.persistentDataPath = pd;
        Assert.True(TestHost.Run(Done));
        output = TestHost.Output;
        Assert.DoesNotContain("正在解压资源", output);
        Assert.DoesNotContain("下载路径", output);
        Assert.Contains("更新完成", output);
        Assert.Contains("GameMain.lua v2", output);
    }

    [Fact]
    public void UpdateRetriesEvery3sWithoutNetworkAndWhileTheServerIsDown()
    {
        TestHost.Fresh(withGameMain: true);
        TestHost.StopServer();
        Application.internetReachability = NetworkReachability.NotReachable;
        Time.timeScale = 4;
        Assert.True(TestHost.Run(() => Label() == "当前没有网络!", 10));
        float failedAt = Time.time;
        int attempts = Attempts();
        Assert.True(TestHost.Run(() => Attempts() > attempts, 10));
        Assert.InRange(Time.time - failedAt, 2.9f, 4.5f);
        GameObject popup = GameObject.Find("UIPopWinModule");
        Assert.NotNull(popup);
        Assert.Equal("当前网络不可用，请检查手机设置是否打开WIFI或移动网络!", DisplayUtil.GetChildComponent<Text>(popup, "MessageLabel").text);

        // Network back, server still down: the next timed retry fails with the error and retries 3s later.
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Assert.True(TestHost.Run(() => Label() == "下载资源错误", 10));
        failedAt = Time.time;
        attempts = Attempts();
        Assert.True(TestHost.Run(() => Attempts() > attempts, 10));
        Assert.InRange(Time.time - failedAt, 2.9f, 4.5f);
        Assert.False(Done());

        // The server comes back: a retry gets through and the update ends.
        TestHost.StartServer();
        Assert.True(TestHost.Run(Done, 10));
        Assert.Contains("更新完成", TestHost.Output);
    }

    [Fact]
    public void MissingShippedFileListShowsTheErrorAndCopiesNothing()
    {
        string pd = TestHost.Fresh(withGameMain: true);
        string list = Path.Combine(Application.streamingAssetsPath, "files.txt");
        File.Move(list, list + ".away");
        try
        {
            Assert.True(TestHost.Run(() => Label() == "下载资源错误", 10));
            TestHost.Run(() => false, 0.3f);
        }
        finally
        {
            File.Move(list + ".away", list);
        }
        Assert.Equal("下载资源错误", Label());
        Assert.False(File.Exists(Path.Combine(pd, "files.txt")));
        Assert.False(File.Exists(Path.Combine(pd, "successfiles.txt")));
        Assert.False(Directory.Exists(Path.Combine(pd, "lua")));
        Assert.Equal(0, Attempts());
    }
}
