// Shared set-up for the tests: the stand-in servers as the HTTP proxy, a fresh engine and scene per test,
// a fresh persistentDataPath, and the log lines the game printed.
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Static state shared by all tests, which run one at a time because the assembly attribute above
/// disables parallel runs.
/// </summary>
public static class TestHost
{
    public static readonly string Root = FindRoot();
    /// <summary>
    /// Picked once per test run; both proxy variables and the server process use it.
    /// </summary>
    public static readonly int Port = FreePort();
    /// <summary>
    /// Collects all console output. Readers and the Tee lock on this writer, so a read never sees
    /// half a write.
    /// </summary>
    static readonly StringWriter output = new StringWriter();
    static Process server;

    /// <summary>
    /// Runs before the first use of TestHost: console output is copied into output, and the proxy
    /// variables send the game's HTTP traffic to the local server on Port.
    /// </summary>
    static TestHost()
    {
        TextWriter console = Console.Out;
        Console.SetOut(new Tee(console, output));
        Environment.SetEnvironmentVariable("HTTP_PROXY", "http://127.0.0.1:" + Port);
        Environment.SetEnvironmentVariable("HTTPS_PROXY", "http://127.0.0.1:" + Port);
        AppDomain.CurrentDomain.ProcessExit += (s, e) => StopServer();
    }

    /// <summary>What the game printed since the last Fresh().</summary>
    public static string Output
    {
        get { lock (output) return output.ToString(); }
    }

    /// <summary>A new engine, scene (the example's) and persistentDataPath; the game's singletons forgotten.</summary>
    public static string Fresh(bool withGameMain = false)
    {
        EngineLoop.Reset();
        // Clears the static _instance of every type whose direct base is Singleton<T>, so the next
        // Instance access builds a new one. DataManager and ResourceManager keep their state in
        // other statics, which are reset by hand below.
        foreach (Type t in typeof(UIManager).Assembly.GetTypes())
        {
            Type b = t.BaseType;
            if (b != null && b.IsGenericType && b.GetGenericTypeDefinition() == typeof(Singleton<>))
                b.GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }
        typeof(DataManager).GetField("_Instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        ((System.Collections.IDictionary)typeof(ResourceManager).GetField("bags", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
        string dir = TempDir();
        // A new directory per call keeps files written by earlier tests out of reach.
        Application.persistentDataPath = dir;
        Application.platform = RuntimePlatform.Android;
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        if (withGameMain)
        {
            Program.BuildScene();
        }
        else
        {
            // Without GameMain, only a Canvas with an empty child per Program.Layers name is
            // built.
            GameObject canvas = new GameObject("Canvas");
            foreach (string layer in Program.Layers) new GameObject(layer).transform.SetParent(canvas.transform);
        }
        // Cleared last, so lines logged during set-up are not in Output.
        lock (output) output.GetStringBuilder().Clear();
        return dir;
    }

    /// <summary>GameMain in the example's scene against the stand-in servers serving `folder`, until the Lua start is over.</summary>
    public static string StartGame(string folder = null)
    {
        string pd = Fresh(withGameMain: true);
        StartServer(folder);
        // Waits for the first Lua message or a Lua start error, either of which ends the wait;
        // timing out after the default 20 s fails the test.
        Assert.True(Run(() => Output.Contains("GameMain.OnMsg") || Output.Contains("lua初始化出错")));
        return pd;
    }

    /// <summary>Starts the stand-in servers serving the given folder (default: src/StreamingAssets).</summary>
    public static void StartServer(string folder = null)
    {
        // Any running server is stopped first, so only one holds Port.
        StopServer();
        string dll = Path.Combine(AppContext.BaseDirectory, "StubServer.dll");
        ProcessStartInfo info = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, UseShellExecute = false };
        info.ArgumentList.Add(dll);
        info.ArgumentList.Add(Port.ToString());
        info.ArgumentList.Add(folder ?? Path.Combine(Root, "src", "StreamingAssets"));
        server = Process.Start(info);
        server.StandardOutput.ReadLine(); // "stand-in servers on ..." once it listens
        StreamReader rest = server.StandardOutput;
        // The rest of its output is drained in the background so the redirected pipe cannot fill
        // up and stall the server.
        System.Threading.Tasks.Task.Run(() => rest.ReadToEnd());
    }

    public static void StopServer()
    {
        if (server != null && !server.HasExited)
        {
            server.Kill();
            server.WaitForExit();
        }
        server = null;
    }

    /// <summary>
    /// Pumps engine frames until the condition holds or the seconds pass, and returns whether it
    /// held; callers wrap it in Assert.True where it must.
    /// </summary>
    public static bool Run(Func<bool> condition, float seconds = 20)
    {
        return EngineLoop.RunUntil(condition, seconds);
    }

    /// <summary>Lets queued work (Loom, then a coroutine) finish and Destroy calls happen.</summary>
    public static void Settle(int frames = 3)
    {
        for (int i = 0; i < frames; i++) EngineLoop.Frame();
    }

    public static void Lua(string chunk) { LuaManager.Instance.DoSttring(chunk); }

    public static T Get<T>(string path) { return LuaManager.Instance.luaEnv.Global.GetInPath<T>(path); }

    public static string TempDir()
    {
        // A GUID in "N" format makes each directory unique under the temp folder.
        return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "gametests", Guid.NewGuid().ToString("N"))).FullName;
    }

    public static void Write(string dir, string name, string text)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(dir, name)));
        File.WriteAllText(Path.Combine(dir, name), text);
    }

    /// <summary>dir/files.txt listing the named files of dir as the loader reads it: path|md5|size.</summary>
    public static void WriteFileList(string dir, params string[] names)
    {
        string list = "";
        foreach (string name in names)
        {
            byte[] b = File.ReadAllBytes(Path.Combine(dir, name));
            // Each line reads name|md5|size, with the md5 in lower-case hex and the size in bytes.
            list += name + "|" + Convert.ToHexString(System.Security.Cryptography.MD5.HashData(b)).ToLowerInvariant() + "|" + b.Length + "\n";
        }
        File.WriteAllText(Path.Combine(dir, "files.txt"), list);
    }

    static string FindRoot([CallerFilePath] string source = "")
    {
        // CallerFilePath gives this file's compile-time path, .../tests/TestHost.cs; two parent
        // steps lead to the root that holds src.
        return Path.GetDirectoryName(Path.GetDirectoryName(source));
    }

    static int FreePort()
    {
        // Port 0 lets the system pick a free port; the listener is stopped at once so the server
        // can bind it.
        TcpListener l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    class Tee : TextWriter
    {
        readonly TextWriter a, b;
        public Tee(TextWriter a, TextWriter b) { this.a = a; this.b = b; }
        public override Encoding Encoding { get { return Encoding.UTF8; } }
        /// <summary>
        /// Each write goes to the real console and to output under output's lock.
        /// </summary>
        public override void Write(char value) { lock (b) { a.Write(value); b.Write(value); } }
        public override void Write(string value) { lock (b) { a.Write(value); b.Write(value); } }
        public override void WriteLine(string value) { lock (b) { a.WriteLine(value); b.WriteLine(value); } }
    }
}
