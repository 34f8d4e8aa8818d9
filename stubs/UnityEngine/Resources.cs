// Stand-in for the Unity engine's Resources and AssetBundle (UnityEngine): assets are read from
// <output folder>/Resources (<path>.prefab, .mat, .wav) or from a bundle, a zip of <asset>.prefab (.mat, .wav)
// entries.
// A prefab is text, one line per object: its path from the root ("." for the root, "A/B" nested) and then
// its component type names, e.g. "FillImage Image". It loads as an asset GameObject outside the scene.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Reflection;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            Object asset;
            if (loaded.TryGetValue(path, out asset) && asset) return asset;
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            foreach (string ext in Kinds)
            {
                if (!File.Exists(file + ext)) continue;
                loaded[path] = asset = Make(Path.GetFileName(path), ext, File.ReadAllBytes(file + ext));
                return asset;
            }
            return null;
        }

        internal static readonly string[] Kinds = { ".prefab", ".mat", ".wav" };

        // An asset from a file's bytes: .prefab a GameObject asset, .mat a Material, .wav an AudioClip.
        internal static Object Make(string name, string ext, byte[] bytes)
        {
            if (ext == ".prefab") return Prefab.Build(name, System.Text.Encoding.UTF8.GetString(bytes));
            if (ext == ".wav") return AudioClip.FromWav(name, bytes);
            return new Material { name = name };
        }

        /// <summary>
        /// Nothing is unloaded here: the operation is returned at once, while in Unity this call
        /// frees the assets that nothing references any more.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation();
    }

    // Entries <asset name>.prefab, .mat or .wav; LoadAsset<T> picks the entry that gives a T.
    public class AssetBundle : Object
    {
        readonly Dictionary<string, byte[]> entries = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, Object> assets = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);
        bool unloaded;

        public static AssetBundle LoadFromFile(string path)
        {
            try
            {
                AssetBundle bundle = new AssetBundle { name = Path.GetFileName(path) };
                using (ZipArchive zip = ZipFile.OpenRead(path))
                {
                    foreach (ZipArchiveEntry e in zip.Entries)
                    {
                        if (Array.IndexOf(Resources.Kinds, Path.GetExtension(e.Name).ToLowerInvariant()) < 0) continue;
                        using (MemoryStream m = new MemoryStream())
                        using (Stream s = e.Open())
                        {
                            s.CopyTo(m);
                            bundle.entries[e.Name] = m.ToArray();
                        }
                    }
                }
                return bundle;
            }
            catch (Exception e)
            {
                Debug.LogError("Unable to open archive file: " + path + " (" + e.Message + ")");
                return null;
            }
        }

        public T LoadAsset<T>(string name) where T : Object
        {
            if (unloaded) return null;
            foreach (string ext in Resources.Kinds)
            {
                string key = name + ext;
                Object asset;
                byte[] bytes;
                if (!assets.TryGetValue(key, out asset) && entries.TryGetValue(key, out bytes))
                    assets[key] = asset = Resources.Make(name, ext, bytes);
                if (asset is T) return (T)asset;
            }
            return null;
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            unloaded = true;
            if (unloadAllLoadedObjects)
                foreach (Object o in assets.Values) o.destroyed = true;
            assets.Clear();
        }
    }

    internal static class Prefab
    {
        internal static GameObject Build(string name, string text)
        {
            GameObject root = new GameObject(name, true, new RectTransform());
            foreach (string raw in text.Split('\n'))
            {
                string[] parts = raw.Split(new[] { ' ', '\t', '\r' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 0) continue;
                GameObject go = parts[0] == "." ? root : Child(root, parts[0]);
                for (int i = 1; i < parts.Length; i++)
                {
                    Type t = FindType(parts[i]);
                    if (t == null) Debug.LogError("Prefab " + name + ": unknown component " + parts[i]);
                    else go.AddComponent(t);
                }
            }
            return root;
        }

        static GameObject Child(GameObject root, string path)
        {
            Transform t = root.transform;
            foreach (string part in path.Split('/'))
            {
                Transform next = t.Find(part);
                if (next == null)
                {
                    next = new GameObject(part, true, new RectTransform()).transform;
                    next.SetParent(t);
                }
                t = next;
            }
            return t.gameObject;
        }

        // UnityEngine.<name>, UnityEngine.UI.<name>, else a type of that (full) name in any loaded assembly.
        static Type FindType(string name)
        {
            Assembly engine = typeof(Object).Assembly;
            Type t = engine.GetType("UnityEngine." + name) ?? engine.GetType("UnityEngine.UI." + name);
            if (t == null)
                foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
                    if ((t = a.GetType(name)) != null) break;
            return t != null && typeof(Component).IsAssignableFrom(t) ? t : null;
        }
    }
}
