/*
 * Tests the resource and hot-update paths end to end, using game content that each test builds
 * itself. WebRoot serves a dictionary of texts over a local HttpListener and records each
 * requested path. Scene boots the game through TestHost.Boot on a new temporary persistent folder,
 * and Restart boots it again on that same folder. Each test sets AppConst flags after its Scene
 * exists, polls with StepUntil, and checks written files, Lua fields and the requests made.
 * WebRoot is created before Scene because Scene needs its Url, and the using blocks dispose them
 * in reverse order.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using FendaFen;
using Framework;
using Framework.Manager;
using UnityEngine;
using Xunit;
using static TestHost;

/// <summary>
/// Resources and hot update: the resource check and download, asset and bundle loads, the Lua
/// update, plots, ads, web images and the local copy, on content each test makes, served by an
/// HttpListener on 127.0.0.1.
/// </summary>
public class ResourceTests
{
    /// <summary>
    /// Serves the given paths (404 for any other) until disposed, and records what was asked.
    /// </summary>
    internal sealed class WebRoot : IDisposable
    {
        /// <summary>
        /// Closing this listener in Dispose is the only thing that ends the serving loop.
        /// </summary>
        readonly HttpListener m_listener = new HttpListener();
        /// <summary>
        /// Built in the field initialiser, so it is set before the constructor passes it to
        /// Prefixes.Add. The trailing slash is required for an HttpListener prefix.
        /// </summary>
        public readonly string Url = "http://127.0.0.1:" + FreePort() + "/";
        /// <summary>
        /// Concurrent because the loop adds to it on a pool thread while the test thread reads it.
        /// Each path is added before the reply, including paths that get a 404.
        /// </summary>
        public readonly ConcurrentQueue<string> Asked = new ConcurrentQueue<string>();

        /// <summary>
        /// The dictionary is looked up again on every request, so a test that edits it after start
        /// has the new text served.
        /// </summary>
        public WebRoot(Dictionary<string, string> files)
        {
            m_listener.Prefixes.Add(Url);
            m_listener.Start();
            // GetContext blocks, so the loop runs on a background task and the constructor returns
            // at once.
            Task.Run(() =>
            {
                while (m_listener.IsListening)
                {
                    HttpListenerContext ctx;
                    try
                    {
                        ctx = m_listener.GetContext();
                    }
                    catch (Exception)
                    {
                        // GetContext throws once the listener is closed, and returning here ends
                        // the task.
                        return;
                    }
                    string path = ctx.Request.Url.AbsolutePath.TrimStart('/');
                    Asked.Enqueue(path);
                    string text;
                    if (files.TryGetValue(path, out text))
                    {
                        byte[] bytes = Encoding.UTF8.GetBytes(text);
                        ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    }
                    else
                    {
                        // Any key not in the dictionary gets a 404 with an empty body, as
                        // res/missing.txt does in the first test.
                        ctx.Response.StatusCode = 404;
                    }
                    // Closing the response sends it; without this the client would wait for the
                    // reply.
                    ctx.Response.Close();
                }
            });
        }

        /// <summary>
        /// Binding port 0 makes the OS pick a free port, which is read back and released. The port
        /// is only known to be free at the moment of probing; the second test uses one with no
        /// listener as a server that cannot be reached.
        /// </summary>
        public static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public void Dispose()
        {
            m_listener.Close();
        }
    }

    /// <summary>
    /// The scene booted as run/ does, on a fresh persistent folder holding the given files.
    /// </summary>
    sealed class Scene : IDisposable
    {
        /// <summary>
        /// Captured once, before any Scene changes the path, so that Dispose can put back the
        /// original folder.
        /// </summary>
        static readonly string s_defaultDir = UnityHost.PersistentDataPath;
        /// <summary>
        /// A new folder name for each scene, such as res- followed by 32 hex digits, so tests never
        /// share persistent files.
        /// </summary>
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "res-" + Guid.NewGuid().ToString("N"));

        readonly string m_url;
        /// <summary>
        /// Kept so that Restart can hand Boot exactly the same setup again.
        /// </summary>
        readonly Action m_setup;

        /// <summary>
        /// A null files means the persistent folder starts empty.
        /// </summary>
        public Scene(string url, Dictionary<string, string> files = null)
        {
            m_url = url;
            m_setup = () =>
            {
                // The persistent path is switched before the files are written, because they are
                // written under Dir.
                UnityHost.PersistentDataPath = Dir;
                foreach (KeyValuePair<string, string> file in files ?? new Dictionary<string, string>())
                {
                    // Creates the parent folders for nested keys such as res/a.txt.
                    Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(Dir, file.Key)));
                    // Runs on every boot, Restart included, so seeded files are rewritten with
                    // their first text. Files that a download added are left in place.
                    File.WriteAllText(Path.Combine(Dir, file.Key), file.Value);
                }
                // A player starts with fresh statics: the initialisers read AppConst.WebUrl once a
                // process, and the hot-update singletons keep the paths and lists of the test before.
                AsyncImageDownload.Url = url + "Res/";
                // Plot downloads go to the same server's Android/ keys.
                PlotResource.ServerPath = url + "Android/";
                // Clears the static list so that entries left by an earlier test are not carried
                // over.
                PlotResource.wwwList.Clear();
                // The field must exist under this exact name. Otherwise GetField returns null and
                // the call throws NullReferenceException.
                typeof(HotUpdateMgr).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
                typeof(PlotManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            };
            // The game is already booted when the constructor returns.
            Boot(url, m_setup);
        }

        /// <summary>
        /// The player starts the game again on the same persistent folder.
        /// </summary>
        public void Restart()
        {
            // Same folder and URL as before: the seeded files and statics are reset, and files
            // that were downloaded stay.
            Boot(m_url, m_setup);
        }

        public void Dispose()
        {
            // Sets back the flags that tests change (UpdateMode on, IsUseNewBundle off), so later
            // tests start from the defaults.
            AppConst.UpdateMode = false;
            AppConst.IsUseNewBundle = true;
            UnityHost.Reset();
            UnityHost.PersistentDataPath = s_defaultDir;
            // Deletes the folder recursively, including everything downloaded into it.
            Directory.Delete(Dir, true);
        }
    }

    /// <summary>
    /// Lowercase hex of the MD5 of the UTF-8 bytes, 32 characters long. Tests use it to fill the
    /// hash columns of the lists they serve.
    /// </summary>
    static string Md5(string text)
    {
        return Convert.ToHexStringLower(MD5.HashData(Encoding.UTF8.GetBytes(text)));
    }

    /// <summary>
    /// True only when the Lua field holds the boolean true; null or any other value gives false.
    /// </summary>
    static bool InGame()
    {
        return true.Equals(Util.GetLuaFeild("GameManager", "inGame"));
    }

    [Fact]
    public void HotUpdateConfirmedDownloadsTheChangedFilesAndEntersTheGame()
    {
        string manifest = "ManifestFileVersion: 0\n";
        // Lines after the header read path|hash|size. The sizes match the served texts: "hello" is
        // 5 and the manifest text is 23.
        string list = "1|1.0|2\nres/a.txt|h1|5\nres/missing.txt|h3|4\nresources/resexport/x.prefab|h2|3\nAndroid|h4|23\n";
        Dictionary<string, string> files = new Dictionary<string, string>
        {
            { "Android/resource.bytes", list },
            { "Android/res/a.txt", "hello" },
            { "Android/resources/resexport/x.prefab", "abc" },
            { "Android/Android", manifest },
        };
        using (WebRoot web = new WebRoot(files))
        using (Scene scene = new Scene(web.Url))
        {
            // Set after the Scene exists, so that Scene.Dispose sets it back.
            AppConst.UpdateMode = true;
            GameManager gm = LuaHelper.GetGameManager();
            gm.CheckVersion();

            // The package's list is version 0: the confirm window asks first.
            Assert.True(StepUntil(() => GameObject.Find("GUIRoot/LoadingWin/UpdateResObj") != null));
            // The load bar stays inactive while the confirm window is waiting.
            Assert.Contains("LoadResBarObj (inactive)", Program.Tree("GUIRoot/LoadingWin"));
            // In this window, clicking BtnExit is what starts the download that the next steps
            // observe.
            Assert.True(UICamera.Click(Program.FindPath("GUIRoot/LoadingWin/UpdateResObj/BtnExit")));

            // The bar and the size are sampled on every step and only their maximum is kept, so a
            // value reset at the end is not lost.
            float bar = 0, downSize = 0;
            Assert.True(StepUntil(() =>
            {
                bar = Math.Max(bar, gm.m_currentPercent);
                downSize = Math.Max(downSize, LuaHelper.GetResManager().resouceInfo.downSize);
                return InGame();
            }));
            Assert.Equal("hello", File.ReadAllText(Path.Combine(scene.Dir, "res/a.txt")));
            Assert.Equal("abc", File.ReadAllText(Path.Combine(scene.Dir, "resources/resexport/x.prefab")));
            Assert.NotNull(LuaHelper.GetResManager().resouceInfo.manifest);
            // The server answered 404 for this file, so nothing was written for it.
            Assert.False(File.Exists(Path.Combine(scene.Dir, "res/missing.txt")));
            // res/missing.txt failed, so the new list is not kept: the next start asks again.
            Assert.False(File.Exists(Path.Combine(scene.Dir, "resource.bytes")));
            Assert.True(bar > 0);
            // 31 = 5 + 3 + 23, the sizes of the three files that were served; the 4 of
            // res/missing.txt is not counted.
            Assert.Equal(31, downSize);
            // The bar ends full and its window closes: none is left over the game.
            Assert.True(StepUntil(() => GameObject.Find("GUIRoot/LoadingWin") == null, 300));
        }
    }

    [Fact]
    public void HotUpdateEntersOnAnUnchangedListAndWaitsOnAnUnreachableServer()
    {
        // The same text is seeded locally, so the two lists match and nothing should be fetched.
        string list = "1|1.0|1\nres/a.txt|h1|5\n";
        Dictionary<string, string> files = new Dictionary<string, string>
        {
            { "Android/resource.bytes", list },
            { "Android/res/a.txt", "hello" },
        };
        using (WebRoot web = new WebRoot(files))
        using (Scene scene = new Scene(web.Url, new Dictionary<string, string> { { "resource.bytes", list } }))
        {
            AppConst.UpdateMode = true;
            LuaHelper.GetGameManager().CheckVersion();

            Assert.True(StepUntil(InGame));
            Assert.False(File.Exists(Path.Combine(scene.Dir, "res/a.txt")));
            // The request log shows the file was never even asked for, not merely left unwritten.
            Assert.DoesNotContain("Android/res/a.txt", web.Asked);
        }

        TextWriter stdout = Console.Out;
        StringWriter log = new StringWriter();
        // No listener is bound to this port, so every request fails.
        string url = "http://127.0.0.1:" + WebRoot.FreePort() + "/";
        using (Scene scene = new Scene(url))
        {
            Console.SetOut(log);
            try
            {
                AppConst.UpdateMode = true;
                LuaHelper.GetGameManager().CheckVersion();
                // The result is ignored here; the assertions after the finally block check the
                // outcome.
                StepUntil(() => log.ToString().Contains("http failed:"), 600);
                // More steps after the failure show that the game still does not enter later on.
                UnityHost.Step(120);
            }
            finally
            {
                // Restored in finally so that a throwing step does not leave console output
                // captured.
                Console.SetOut(stdout);
            }
            Assert.Contains("http failed:" + url + "Android/resource.bytes", log.ToString());
            Assert.False(InGame());
        }
    }

    [Fact]
    public void PoolManagerLoadsABundleAfterItsDependencyOrFallsBackToResources()
    {
        Dictionary<string, string> persistent = new Dictionary<string, string>
        {
            { "Android.manifest", "ManifestFileVersion: 0\nAssetBundleManifest:\n  AssetBundleInfos:\n    Info_0:\n"
                + "      Name: resexport/windows/shopwin.assetbundle\n      Dependencies:\n"
                + "        Dependency_0: resexport/atlas/common.assetbundle\n" },
            { "resexport/windows/shopwin.assetbundle", "assets/resources/resexport/windows/shopwin.prefab\n" },
            { "resexport/atlas/common.assetbundle", "assets/resources/resexport/atlas/common.prefab\n" },
        };
        // No WebRoot listens on this URL; everything this test loads is seeded in the folder.
        using (Scene scene = new Scene("http://127.0.0.1:8123/", persistent))
        {
            // The resource check's end starts the pool, which reads the manifest.
            LuaHelper.GetGameManager().CheckVersion();
            Assert.True(StepUntil(InGame));
            ResourceManager rm = LuaHelper.GetResManager();

            // A bundle's asset is named after the bundle; Resources keeps the path's case.
            Assert.Equal("shopwin", rm.LoadGameObject("ResExport/Windows/ShopWin").name);
            // MailWin is in no bundle, so it comes from Resources with the case of the path.
            Assert.Equal("MailWin", rm.LoadGameObject("ResExport/Windows/MailWin").name);
            Dictionary<string, AssetBundle> bundles = (Dictionary<string, AssetBundle>)typeof(PoolManager)
                .GetField("m_dicAssetBundle", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(PoolManager.Instance);
            // The keys carry no .assetbundle suffix, and the dependency atlas comes before
            // shopwin.
            Assert.Equal(new[] { "resexport/atlas/common", "resexport/windows/shopwin" }, bundles.Keys);
        }
    }

    [Fact]
    public void OnDemandBundleOfTheResourceListLoadsThroughUtilLoadResourceAsyn()
    {
        Dictionary<string, string> persistent = new Dictionary<string, string>
        {
            { "resource.bytes", "1|1.0|0\nresources/resexport/windows/shopwin.prefab|h|50\n" },
            { "resources/resexport/windows/shopwin.prefab", "assets/resources/resexport/windows/shopwin.prefab\n" },
        };
        using (Scene scene = new Scene("http://127.0.0.1:8123/", persistent))
        {
            // Switches to the resource-list path; Dispose turns it back on.
            AppConst.IsUseNewBundle = false;
            ResourceManager rm = LuaHelper.GetResManager();
            List<string> states = new List<string>();
            // The callback records each state reported, and the test waits for "ok".
            rm.StartCoroutine(rm.checkDownload(states.Add));
            Assert.True(StepUntil(() => states.Contains("ok")));

            UnityEngine.Object loaded = null;
            Util.LoadResourceAsyn("ResExport/Windows/ShopWin", o => loaded = o);
            Assert.True(StepUntil(() => loaded != null));

            BundleInfo bundle = rm.resouceInfo.FindAsset("ResExport/Windows/ShopWin");
            Assert.True(bundle.isLoaded);
            // Loading on demand marks the bundle as needed, with isNeed equal to 1.
            Assert.Equal(1, bundle.isNeed);
            Assert.Same(bundle.assetBundle.LoadAsset("ResExport/Windows/ShopWin"), loaded);
        }
    }

    [Fact]
    public void GotoLoginLoadsTheLoginBundlesAfterTheirDependencies()
    {
        string login = "assets/resources/resexport/windows/loginwin.prefab";
        string loading = "assets/resources/resexport/windows/loadingwin.prefab";
        string atlas = "assets/resources/resexport/atlas/common.prefab";
        Dictionary<string, string> persistent = new Dictionary<string, string>
        {
            { "Android", "ManifestFileVersion: 0\nAssetBundleManifest:\n  AssetBundleInfos:\n    Info_0:\n"
                + "      Name: " + login + "\n      Dependencies:\n        Dependency_0: " + atlas + "\n" },
            { login, login + "\n" },
            { loading, loading + "\n" },
            { atlas, atlas + "\n" },
        };
        using (Scene scene = new Scene("http://127.0.0.1:8123/", persistent))
        {
            AppConst.IsUseNewBundle = false;
            GameManager gm = LuaHelper.GetGameManager();
            // GotoLogin runs as a coroutine on the manager, so the test steps until it is done.
            gm.StartCoroutine(gm.GotoLogin());

            // Waits at most 60 steps for all three bundles.
            Assert.True(StepUntil(() => gm.loadedResource.Count == 3, 60));
            // The atlas is loaded before login, which depends on it; the loading bundle comes
            // last.
            Assert.Equal(new List<string> { atlas, login, loading }, gm.loadedResource);
            Assert.Equal(new[] { login }, gm.m_loginAsset.GetAllAssetNames());
            // The loading window came from the loading bundle.
            Assert.NotNull(GameObject.Find("GUIRoot/LoadingWin/LoadResBarObj"));
        }
    }

    [Fact]
    public void LuaUpdateDownloadsTheChangedLuaFilesAndReportsProgressToLoginWin()
    {
        // Only A differs from the local copy ("a1" against "a2"); B matches it, so only A is
        // fetched.
        string a = "print('a2')\n", b = "print('b')\n";
        Dictionary<string, string> files = new Dictionary<string, string>
        {
            { "Android/version.bytes", "1.2" },
            { "Android/Lua/LuaConfig.bytes", "Lua/Logic/A.bytes|" + Md5(a) + "|" + a.Length + "\nLua/Logic/B.bytes|" + Md5(b) + "|" + b.Length + "\n" },
            { "Android/Lua/Logic/A.bytes", a },
            { "Android/Lua/Logic/B.bytes", b },
        };
        Dictionary<string, string> persistent = new Dictionary<string, string>
        {
            { "versionLocal.bytes", "1.1" },
            { "Lua/Logic/A.bytes", "print('a1')\n" },
            { "Lua/Logic/B.bytes", b },
        };
        using (WebRoot web = new WebRoot(files))
        using (Scene scene = new Scene(web.Url, persistent))
        {
            LuaResource lr = GameObject.Find("GameRoot").GetComponent<LuaResource>();
            lr.CheckVersion();
            Assert.True(StepUntil(() => lr.GetDownLuaConfigState() == 1));
            // Only A is counted: its text "print('a2')\n" is 12 characters long.
            Assert.Equal(a.Length, lr.GetDownloadLuaSize());

            lr.StartDownloadLua();
            // The Lua number comes back as a double, so 100.0 is compared with Equals.
            Assert.True(StepUntil(() => 100.0.Equals(Util.GetLuaFeild("LoginWin", "percent"))));
            Assert.Equal(a, File.ReadAllText(Path.Combine(scene.Dir, "Lua/Logic/A.bytes")));
            // The byte count comes back from Lua as a long.
            Assert.Equal((long)a.Length, Util.GetLuaFeild("LoginWin", "down"));
            Assert.DoesNotContain("Android/Lua/Logic/B.bytes", web.Asked);
            // The package's list was read: no error went to Network.
            Assert.Null(Util.GetLuaFeild("Network", "downloadCode"));
        }
    }

    [Fact]
    public void PlotResourceDownloadsOnePlotsBundlesAndReportsTheirSize()
    {
        string p1 = "assets/resources/resexport/plot/plot_01.prefab\n", bg = "assets/resources/resexport/plot/bg.png\n", p2 = "x\n";
        Dictionary<string, string> files = new Dictionary<string, string>
        {
            { "Android/PlotDepends.bytes", "2001|2|" + (p1.Length + bg.Length) + "\n"
                + "resexport/plot/plot_01.assetbundle|" + Md5(p1) + "|" + p1.Length + "\n"
                + "resexport/plot/bg.assetbundle|" + Md5(bg) + "|" + bg.Length + "\n"
                + "2002|1|2\nresexport/plot/plot_02.assetbundle|" + Md5(p2) + "|2\n" },
            { "Android/Android", "ManifestFileVersion: 0\n" },
            { "Android/resexport/plot/plot_01.assetbundle", p1 },
            { "Android/resexport/plot/bg.assetbundle", bg },
            { "Android/resexport/plot/plot_02.assetbundle", p2 },
        };
        using (WebRoot web = new WebRoot(files))
        using (Scene scene = new Scene(web.Url))
        {
            PlotResource pr = GameObject.Find("GameRoot").AddComponent<PlotResource>();
            // Set to remote so the lists come from the server.
            pr.isLocal = false;
            // The manifest comes from Android/Android; nothing is asked for until it has loaded.
            Assert.True(StepUntil(() => pr.manifest != null));
            // The size reported equals p1 plus bg, the total given in plot 2001's header.
            Assert.Equal(p1.Length + bg.Length, pr.GetPlotDownSize(2001));

            pr.StartDownLoad(2001);
            Assert.True(StepUntil(() => 100.0.Equals(Util.GetLuaFeild("PlotCore", "percent"))));
            Assert.Equal((long)(p1.Length + bg.Length), Util.GetLuaFeild("PlotCore", "down"));
            Assert.Equal(p1, File.ReadAllText(Path.Combine(scene.Dir, "resexport/plot/plot_01.assetbundle")));
            Assert.Equal(bg, File.ReadAllText(Path.Combine(scene.Dir, "resexport/plot/bg.assetbundle")));
            // Only the plot that was asked for is downloaded; 2002's bundle stays on the server.
            Assert.False(File.Exists(Path.Combine(scene.Dir, "resexport/plot/plot_02.assetbundle")));
            // With both bundles present, nothing is left to download.
            Assert.Equal(0, pr.GetPlotDownSize(2001));
            Assert.Contains("resexport/plot/bg.assetbundle|" + Md5(bg), File.ReadAllText(Path.Combine(scene.Dir, "PlotLocalMd5.bytes")));
        }
    }

    [Fact]
    public void AdConfigDownloadsItsImagesAndLoadsThem()
    {
        Dictionary<string, string> files = new Dictionary<string, string>
        {
            { "Android/advertisement/config.bytes", "advertisement/ad_01.png|" + Md5("one") + "\nadvertisement/ad_02.png|" + Md5("two") + "\n" },
            { "Android/advertisement/ad_01.png", "one" },
            { "Android/advertisement/ad_02.png", "two" },
        };
        using (WebRoot web = new WebRoot(files))
        using (Scene scene = new Scene(web.Url))
        {
            PlotResource pr = GameObject.Find("GameRoot").AddComponent<PlotResource>();
            // Gives the newly added component one frame to run before the call.
            UnityHost.Step();
            pr.DownloadAdConfig();

            Assert.True(StepUntil(() => pr.bLoadAdFinish && pr.GetAdTexture("advertisement/ad_02.png") != null));
            // Paths are joined with '|' in the order of the config.
            Assert.Equal("advertisement/ad_01.png|advertisement/ad_02.png", pr.GetAdList());
            // The texture takes the file's name without its extension.
            Assert.Equal("ad_01", pr.GetAdTexture("advertisement/ad_01.png").name);
            Assert.Equal("two", File.ReadAllText(Path.Combine(scene.Dir, "advertisement/ad_02.png")));
        }
    }

    [Fact]
    public void PlotManagerDownloadsAPlotWithItsDependencyThenOnlyWhatChanged()
    {
        string p1 = "assets/resources/resexport/plot/plot_01.prefab\n", bg = "assets/resources/resexport/plot/bg.prefab\n", m = "ManifestFileVersion: 0\n";
        // This list is comma separated, path,md5,length, unlike the '|' lists above.
        Func<string, string, string> line = (path, text) => path + "," + Md5(text) + "," + text.Length;
        Dictionary<string, string> files = new Dictionary<string, string>
        {
            { "Android/resexport/plot/plot_01.assetbundle", p1 },
            { "Android/resexport/plot/plot_01.assetbundle.manifest", m },
            { "Android/resexport/plot/bg.assetbundle", bg },
            { "Android/resexport/plot/bg.assetbundle.manifest", m },
        };
        // Substring(8) removes "Android/", giving for example
        // "resexport/plot/bg.assetbundle,<md5>,45". Join reads every key before the assignment, so
        // PlotMd5 does not list itself. It is served at the root, outside Android/.
        files["PlotMd5"] = string.Join("\n", files.Keys.Select(k => line(k.Substring(8), files[k])));
        // The package's manifest: plot_01 depends on bg.
        Dictionary<string, string> persistent = new Dictionary<string, string>
        {
            { "Android.manifest", "ManifestFileVersion: 0\nAssetBundleManifest:\n  AssetBundleInfos:\n    Info_0:\n"
                + "      Name: resexport/plot/plot_01.assetbundle\n      Dependencies:\n"
                + "        Dependency_0: resexport/plot/bg.assetbundle\n" },
        };
        using (WebRoot web = new WebRoot(files))
        using (Scene scene = new Scene(web.Url, persistent))
        {
            // Each start: the resource check, the game entered, then the plot's size and download.
            Func<bool, string> start = download =>
            {
                LuaHelper.GetGameManager().CheckVersion();
                Assert.True(StepUntil(InGame));
                Lua("Sizes = {}; Framework.Util.GetPoltSize('ResExport/Plot/Plot_01', function(s) table.insert(Sizes, s) end, 3)");
                // GetPoltSize reports once, so the test waits until Sizes has one entry.
                Assert.True(StepUntil(() => 1L.Equals(Lua("return #Sizes")[0])));
                if (download)
                {
                    Lua("Framework.Util.DownloadPlot('ResExport/Plot/Plot_01', function(s) table.insert(Sizes, s) end, 3)");
                    // A final -1 marks the end of the download.
                    Assert.True(StepUntil(() => (-1L).Equals(Lua("return Sizes[#Sizes]")[0])));
                }
                return (string)Lua("return table.concat(Sizes, ',')")[0];
            };

            int total = p1.Length + m.Length + bg.Length + m.Length;
            // First the total from the size query, then each file's size in download order, then
            // -1.
            Assert.Equal(total + "," + p1.Length + "," + m.Length + "," + bg.Length + "," + m.Length + ",-1", start(true));
            Assert.Equal(bg, File.ReadAllText(Path.Combine(scene.Dir, "resexport/plot/bg.assetbundle")));

            // The server's bg changes: the next start fetches it alone, the one after nothing.
            string bg2 = bg + "v2\n";
            // Because WebRoot reads the dictionary on each request, the new bg is served without a
            // restart.
            files["Android/resexport/plot/bg.assetbundle"] = bg2;
            files["PlotMd5"] = files["PlotMd5"].Replace(line("resexport/plot/bg.assetbundle", bg), line("resexport/plot/bg.assetbundle", bg2));
            // The manifest seeded by the Scene is rewritten, while the bundles downloaded earlier
            // stay.
            scene.Restart();
            // Only bg2 is fetched: its size from the query, its size from the download, then -1.
            Assert.Equal(bg2.Length + "," + bg2.Length + ",-1", start(true));
            Assert.Equal(bg2, File.ReadAllText(Path.Combine(scene.Dir, "resexport/plot/bg.assetbundle")));
            scene.Restart();
            // The size query gives 0, so no download is started.
            Assert.Equal("0", start(false));
        }
    }

    [Fact]
    public void WebImageLandsOnItsTextureAndTheCacheIsClearedOnPause()
    {
        // The key starts with Res/ because Scene sets AsyncImageDownload.Url to url + "Res/".
        using (WebRoot web = new WebRoot(new Dictionary<string, string> { { "Res/banner.png", "png" } }))
        using (Scene scene = new Scene(web.Url))
        {
            UITexture tex = new GameObject("Banner").AddComponent<UITexture>();
            Util.SetAsyncImage("banner.png", tex);

            Assert.True(StepUntil(() => tex.mainTexture != null));
            Assert.Equal("banner", tex.mainTexture.name);
            // The cached file is named by Util.MD5 of the full image URL.
            Assert.Equal("png", File.ReadAllText(Path.Combine(scene.Dir, "ImageCache", Util.MD5(web.Url + "Res/banner.png"))));
            UnityHost.SendMessageToAll("OnApplicationPause", true);
            // Pausing removes the whole cache folder, not just this image.
            Assert.False(Directory.Exists(Path.Combine(scene.Dir, "ImageCache")));
        }
    }

    [Fact]
    public void LocalCopyExtractsThePackagedZipIntoTheWritePath()
    {
        // No Scene is used here, so the persistent path is changed and restored by hand.
        string dir = Path.Combine(Path.GetTempPath(), "zip-" + Guid.NewGuid().ToString("N"));
        string oldDir = UnityHost.PersistentDataPath;
        string zip = Application.streamingAssetsPath + "/Android.zip";
        Directory.CreateDirectory(Application.streamingAssetsPath);
        // The inner writer is disposed first, which flushes the entry before the archive is
        // closed.
        using (ZipArchive archive = ZipFile.Open(zip, ZipArchiveMode.Create))
        using (StreamWriter w = new StreamWriter(archive.CreateEntry("Lua/a.bytes").Open()))
        {
            w.Write("packaged");
        }
        try
        {
            UnityHost.PersistentDataPath = dir;
            Directory.CreateDirectory(dir + "/Lua");
            // An existing file is seeded so the test can show the copy overwrites it.
            File.WriteAllText(dir + "/Lua/a.bytes", "old");
            AppConst.isUseResZip = true;

            LocalResManager.Instance.CopyLocalFile();

            Assert.Equal("packaged", File.ReadAllText(dir + "/Lua/a.bytes"));
        }
        finally
        {
            // Reset in finally, together with the path and the zip, so that a failed assertion
            // still leaves clean state for later tests.
            AppConst.isUseResZip = false;
            File.Delete(zip);
            UnityHost.PersistentDataPath = oldDir;
            Directory.Delete(dir, true);
        }
    }
}
