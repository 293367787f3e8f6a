// Stand-in for UnityEngine's data side: Application, PlayerPrefs, Resources, TextAsset, WWW, AssetBundle, AssetBundleManifest, Caching.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor,
        OSXPlayer,
        WindowsPlayer,
        IPhonePlayer,
        Android,
        LinuxPlayer,
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork,
    }

    /// <summary>
    /// The player's paths and settings: dataPath is the repository's Assets folder, persistentDataPath
    /// &lt;repo&gt;/persistent unless the host sets another (UnityHost.PersistentDataPath).
    /// </summary>
    public static class Application
    {
        internal static string s_persistentDataPath;
        private static string s_repoRoot;

        /// <summary>The repository root, baked into this assembly by Stubs.csproj.</summary>
        internal static string RepoRoot
        {
            get
            {
                if (s_repoRoot == null)
                {
                    string baked = typeof(Application).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>()
                        .FirstOrDefault(a => a.Key == "RepoRoot")?.Value;
                    s_repoRoot = Path.GetFullPath(baked ?? Directory.GetCurrentDirectory()).TrimEnd('/');
                }
                return s_repoRoot;
            }
        }

        public static string dataPath
        {
            get { return RepoRoot + "/Assets"; }
        }

        public static string streamingAssetsPath
        {
            get { return dataPath + "/StreamingAssets"; }
        }

        public static string persistentDataPath
        {
            get
            {
                string path = s_persistentDataPath ?? RepoRoot + "/persistent";
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static RuntimePlatform platform
        {
            get { return RuntimePlatform.LinuxPlayer; }
        }

        public static bool isEditor
        {
            get { return false; }
        }

        public static bool isPlaying
        {
            get { return true; }
        }

        public static int targetFrameRate { get; set; }

        public static bool runInBackground { get; set; }

        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

        /// <summary>Logs the request; the host decides when a run ends (its quit command).</summary>
        public static void Quit()
        {
            Debug.Log("Application.Quit");
        }
    }

    /// <summary>Player settings kept in persistentDataPath/PlayerPrefs.txt, read on first use, written on each change and on Save.</summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, object> s_values;
        private static string s_file;

        private static Dictionary<string, object> Values
        {
            get
            {
                if (s_values == null)
                {
                    s_values = new Dictionary<string, object>();
                    s_file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
                    if (File.Exists(s_file))
                    {
                        foreach (string line in File.ReadAllLines(s_file))
                        {
                            string[] f = line.Split('\t');
                            string key = Uri.UnescapeDataString(f[1]), value = Uri.UnescapeDataString(f[2]);
                            s_values[key] = f[0] == "i" ? int.Parse(value) : (object)value;
                        }
                    }
                }
                return s_values;
            }
        }

        internal static void ClearCache()
        {
            s_values = null;
        }

        private static void Set(string key, object value)
        {
            Values[key] = value;
            Save();
        }

        public static void Save()
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, object> pair in Values)
            {
                string type = pair.Value is int ? "i" : "s";
                string value = pair.Value.ToString();
                sb.Append(type).Append('\t').Append(Uri.EscapeDataString(pair.Key)).Append('\t').Append(Uri.EscapeDataString(value)).Append('\n');
            }
            File.WriteAllText(s_file, sb.ToString());
        }

        public static void SetInt(string key, int value)
        {
            Set(key, value);
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Set(key, value ?? "");
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            if (Values.Remove(key))
            {
                Save();
            }
        }
    }

    /// <summary>
    /// Loads from Assets/Resources by path without extension, the same object each time (see LoadFile).
    /// </summary>
    public static class Resources
    {
        private static readonly Dictionary<string, Object> s_cache = new Dictionary<string, Object>();
        internal static void ClearCache()
        {
            s_cache.Clear();
        }

        public static Object Load(string path)
        {
            if (!s_cache.TryGetValue(path, out Object asset) || asset == null)
            {
                asset = LoadFile(Application.dataPath + "/Resources/" + path);
                asset.name = Path.GetFileName(path);
                s_cache[path] = asset;
            }
            return asset;
        }

        /// <summary>
        /// The asset a file at path (any extension) stands for: a .txt or .bytes file a TextAsset, an image a
        /// blank Texture2D, a sound a blank AudioClip; a prefab, other art, or no file a placeholder prefab.
        /// </summary>
        private static Object LoadFile(string path)
        {
            string dir = Path.GetDirectoryName(path);
            string[] files = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*") : new string[0];
            foreach (string file in files)
            {
                string ext = Path.GetExtension(file).ToLowerInvariant();
                if (Path.GetFileNameWithoutExtension(file) != Path.GetFileName(path) || ext == ".meta")
                {
                    continue;
                }
                if (ext == ".txt" || ext == ".bytes")
                {
                    return new TextAsset(File.ReadAllBytes(file));
                }
                return Placeholder.For(file);
            }
            return Placeholder.Prefab(Path.GetFileName(path));
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            return new AsyncOperation();
        }
    }

    /// <summary>The blank stand-ins for art that has no file (see Resources.Load and AssetBundle.LoadAsset).</summary>
    internal static class Placeholder
    {
        private static readonly string[] s_images = { ".png", ".jpg", ".tga", ".psd" };
        private static readonly string[] s_sounds = { ".mp3", ".ogg", ".wav" };

        /// <summary>The blank asset an art file stands for, by its extension: Texture2D, AudioClip, else a prefab.</summary>
        internal static Object For(string file)
        {
            string ext = Path.GetExtension(file).ToLowerInvariant();
            string name = Path.GetFileNameWithoutExtension(file);
            if (Array.IndexOf(s_images, ext) >= 0)
            {
                return new Texture2D(0, 0) { name = name };
            }
            if (Array.IndexOf(s_sounds, ext) >= 0)
            {
                return new AudioClip { name = name };
            }
            return Prefab(name);
        }

        /// <summary>A prefab asset (outside the scene) that builds missing children and components when asked.</summary>
        internal static GameObject Prefab(string name)
        {
            return new GameObject(name, false) { m_placeholder = true };
        }
    }

    public class TextAsset : Object
    {
        private readonly byte[] m_bytes;

        internal TextAsset(byte[] bytes)
        {
            m_bytes = bytes;
        }

        public byte[] bytes
        {
            get { return m_bytes; }
        }

        public string text
        {
            get { return WWW.Decode(m_bytes); }
        }

        public override string ToString()
        {
            return text;
        }
    }

    /// <summary>
    /// A download: a plain path or file:// is read from disk at once, http(s):// is fetched with HttpClient
    /// off the frame loop; isDone turns true when the answer is in (a coroutine yielding it waits for that).
    /// </summary>
    public class WWW : IDisposable
    {
        private static readonly HttpClient s_http = new HttpClient();
        private string m_url;
        private volatile bool m_done;
        private byte[] m_bytes;
        private string m_error;
        private AssetBundle m_bundle;
        private Texture2D m_texture;

        public WWW(string url)
        {
            m_url = url;
            Start();
        }

        private void Start()
        {
            if (m_url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || m_url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                Task.Run(Fetch);
                return;
            }
            string path = m_url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? Uri.UnescapeDataString(m_url.Substring(7)) : m_url;
            try
            {
                m_bytes = File.ReadAllBytes(path);
            }
            catch (Exception e)
            {
                m_bytes = new byte[0];
                m_error = "cannot read " + path + ": " + e.Message;
            }
            m_done = true;
        }

        private async Task Fetch()
        {
            try
            {
                using (HttpResponseMessage response = await s_http.GetAsync(m_url))
                {
                    m_bytes = await response.Content.ReadAsByteArrayAsync();
                    if (!response.IsSuccessStatusCode)
                    {
                        m_error = (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                }
            }
            catch (Exception e)
            {
                m_bytes = new byte[0];
                m_error = e.Message;
            }
            m_done = true;
        }

        /// <summary>Starts the request again on a new URL, reusing the object (the callers send no post data or headers).</summary>
        public void InitWWW(string url, byte[] postData, string[] iHeaders)
        {
            m_url = url;
            m_done = false;
            m_error = null;
            m_bytes = null;
            m_bundle = null;
            m_texture = null;
            Start();
        }

        public string url
        {
            get { return m_url; }
        }

        public bool isDone
        {
            get { return m_done; }
        }

        public float progress
        {
            get { return m_done ? 1f : 0f; }
        }

        public string error
        {
            get { return m_done ? m_error : null; }
        }

        public byte[] bytes
        {
            get { return m_done ? m_bytes : new byte[0]; }
        }

        public int size
        {
            get { return bytes.Length; }
        }

        public string text
        {
            get { return Decode(bytes); }
        }

        /// <summary>A blank texture named after the file (images are not decoded).</summary>
        public Texture2D texture
        {
            get
            {
                if (m_texture == null && m_done)
                {
                    m_texture = new Texture2D(2, 2) { name = Path.GetFileNameWithoutExtension(m_url) };
                }
                return m_texture;
            }
        }

        /// <summary>The downloaded file opened as a bundle (see AssetBundle).</summary>
        public AssetBundle assetBundle
        {
            get
            {
                if (m_bundle == null && m_done && m_error == null)
                {
                    m_bundle = new AssetBundle(m_bytes) { name = Path.GetFileName(m_url) };
                }
                return m_bundle;
            }
        }

        public void Dispose()
        {
        }

        internal static string Decode(byte[] data)
        {
            if (data == null)
            {
                return "";
            }
            int skip = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
            return Encoding.UTF8.GetString(data, skip, data.Length - skip);
        }
    }

    /// <summary>
    /// A bundle. Its file is UTF-8 text: one asset name a line (GetAllAssetNames), or, for the manifest
    /// bundle, the manifest text. The assets' contents are missing art: LoadAsset gives blank ones.
    /// </summary>
    public class AssetBundle : Object
    {
        private readonly string m_text;
        private readonly Dictionary<string, Object> m_loaded = new Dictionary<string, Object>();

        internal AssetBundle(byte[] data)
        {
            m_text = WWW.Decode(data);
        }

        public static AssetBundle CreateFromMemoryImmediate(byte[] binary)
        {
            return new AssetBundle(binary);
        }

        public string[] GetAllAssetNames()
        {
            return m_text.Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0).ToArray();
        }

        /// <summary>A blank asset for the name (by its extension, see Placeholder.For); the manifest for "AssetBundleManifest". The same object each time.</summary>
        public Object LoadAsset(string name)
        {
            if (!m_loaded.TryGetValue(name, out Object asset) || asset == null)
            {
                asset = name == "AssetBundleManifest" ? new AssetBundleManifest(m_text) { name = name } : Placeholder.For(name);
                m_loaded[name] = asset;
            }
            return asset;
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects)
            {
                foreach (Object o in m_loaded.Values)
                {
                    o.m_destroyed = true;
                }
            }
            m_loaded.Clear();
            m_destroyed = true;
        }
    }

    /// <summary>The dependencies between bundles, read from the manifest text (Info_N / Name / Dependency_M lines).</summary>
    public class AssetBundleManifest : Object
    {
        private readonly Dictionary<string, List<string>> m_deps = new Dictionary<string, List<string>>();

        internal AssetBundleManifest(string text)
        {
            List<string> current = null;
            foreach (string raw in text.Split('\n'))
            {
                string line = raw.Trim();
                int colon = line.IndexOf(':');
                if (colon < 0)
                {
                    continue;
                }
                string value = line.Substring(colon + 1).Trim();
                if (line.StartsWith("Name:"))
                {
                    current = new List<string>();
                    m_deps[value] = current;
                }
                else if (line.StartsWith("Dependency_") && current != null)
                {
                    current.Add(value);
                }
            }
        }

        public string[] GetDirectDependencies(string assetBundleName)
        {
            return m_deps.TryGetValue(assetBundleName, out List<string> list) ? list.ToArray() : new string[0];
        }

        /// <summary>Every bundle the named one needs, directly or through others.</summary>
        public string[] GetAllDependencies(string assetBundleName)
        {
            List<string> all = new List<string>();
            Queue<string> todo = new Queue<string>(GetDirectDependencies(assetBundleName));
            while (todo.Count > 0)
            {
                string d = todo.Dequeue();
                if (!all.Contains(d) && d != assetBundleName)
                {
                    all.Add(d);
                    foreach (string n in GetDirectDependencies(d))
                    {
                        todo.Enqueue(n);
                    }
                }
            }
            return all.ToArray();
        }
    }

    /// <summary>The bundle download cache; nothing is cached here, so cleaning it always succeeds.</summary>
    public static class Caching
    {
        public static bool CleanCache()
        {
            return true;
        }
    }
}
