// Stand-in for the Unity engine's Application, PlayerPrefs, Screen, Handheld and Debug (UnityEngine):
// the player's folders and platform (settable here), preferences kept in a file under
// persistentDataPath, a 720x1280 screen, and log output on standard output.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public enum RuntimePlatform { Android, IPhonePlayer }

    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        static string dataPath;

        // Default: env GAME_PERSISTENT_DATA_PATH, else <LocalApplicationData>/GameClient; made on demand.
        public static string persistentDataPath
        {
            get
            {
                if (string.IsNullOrEmpty(dataPath))
                {
                    dataPath = Environment.GetEnvironmentVariable("GAME_PERSISTENT_DATA_PATH");
                    if (string.IsNullOrEmpty(dataPath))
                    {
                        string local = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                        dataPath = Path.Combine(string.IsNullOrEmpty(local) ? Path.GetTempPath() : local, "GameClient");
                    }
                }
                Directory.CreateDirectory(dataPath);
                return dataPath;
            }
            // Settable here, unlike Unity's read-only property.
            set { dataPath = value; }
        }

        public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "StreamingAssets");

        /// <summary>
        /// Settable here and Android by default, unlike Unity, whose platform is read-only and
        /// reports the real player.
        /// </summary>
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;

        /// <summary>
        /// Settable here and set from GAME_NETWORK, unlike Unity's read-only value, which reports
        /// the device's network.
        /// </summary>
        public static NetworkReachability internetReachability { get; set; } =
            Environment.GetEnvironmentVariable("GAME_NETWORK") == "none" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;

        /// <summary>
        /// Only logs here; Unity opens the URL.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("Application.OpenURL: " + url);

        // Ends EngineLoop.Run / RunUntil.
        public static void Quit()
        {
            Debug.Log("Application.Quit");
            EngineLoop.quit = true;
        }
    }

    // Kept as JSON (key -> text) in <persistentDataPath>/PlayerPrefs.json, written on every change.
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string loadedFrom;

        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        static Dictionary<string, string> Values
        {
            get
            {
                string file = FilePath;
                if (values == null || file != loadedFrom)
                {
                    loadedFrom = file;
                    values = new Dictionary<string, string>();
                    try
                    {
                        if (File.Exists(file)) values = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file));
                    }
                    catch (Exception e) { Debug.LogError("PlayerPrefs: cannot read " + file + ": " + e.Message); }
                }
                return values;
            }
        }

        static void Save() => File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));

        public static bool HasKey(string key) => Values.ContainsKey(key);

        public static string GetString(string key)
        {
            string v;
            return Values.TryGetValue(key, out v) ? v : "";
        }

        public static void SetString(string key, string value) { Values[key] = value ?? ""; Save(); }

        public static void SetInt(string key, int value) { Values[key] = value.ToString(); Save(); }

        public static void DeleteKey(string key) { if (Values.Remove(key)) Save(); }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed and settable here, unlike Unity, where these are read-only and report the real
        /// screen.
        /// </summary>
        public static int width { get; set; } = 720;
        public static int height { get; set; } = 1280;
    }

    public static class Handheld
    {
        /// <summary>
        /// Only logs; Unity vibrates the device.
        /// </summary>
        public static void Vibrate() => Debug.Log("Handheld.Vibrate");
    }

    public static class Debug
    {
        public static void Log(object message) => Write("", message);
        public static void LogWarning(object message) => Write("[Warning] ", message);
        public static void LogError(object message) => Write("[Error] ", message);

        static void Write(string prefix, object message)
        {
            Console.Out.WriteLine(prefix + (message == null ? "Null" : message.ToString()));
            Console.Out.Flush();
        }
    }
}
