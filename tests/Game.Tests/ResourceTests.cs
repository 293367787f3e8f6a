using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Framework;
using Framework.Manager;
using UnityEngine;
using Xunit;

/// <summary>
/// Resources: the hot-update download (HttpThread) over content the test serves from an
/// HttpListener on 127.0.0.1, and the local copy of the packaged zip (ZipManager).
/// </summary>
public class ResourceTests
{
    /// <summary>
    /// Serves the given paths (404 for any other) until disposed.
    /// </summary>
    sealed class WebRoot : IDisposable
    {
        readonly HttpListener m_listener = new HttpListener();
        public readonly string Url;

        public WebRoot(Dictionary<string, string> files)
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Url = "http://127.0.0.1:" + port + "/";
            m_listener.Prefixes.Add(Url);
            m_listener.Start();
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
                        return;
                    }
                    string text;
                    if (files.TryGetValue(ctx.Request.Url.AbsolutePath.TrimStart('/'), out text))
                    {
                        byte[] bytes = Encoding.UTF8.GetBytes(text);
                        ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    }
                    else
                    {
                        ctx.Response.StatusCode = 404;
                    }
                    ctx.Response.Close();
                }
            });
        }

        public void Dispose()
        {
            m_listener.Close();
        }
    }

    [Fact]
    public void HotUpdateDownloadsTheChangedFilesOfTheNewList()
    {
        string dir = Path.Combine(Path.GetTempPath(), "res-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        string oldDir = UnityHost.PersistentDataPath;
        string list = "1|1.0|2\nres/a.txt|h1|5\nres/missing.txt|h3|4\nresources/resexport/x.prefab|h2|3\n";
        Dictionary<string, string> files = new Dictionary<string, string>
        {
            { "Android/resource.bytes", list },
            { "Android/res/a.txt", "hello" },
            { "Android/resources/resexport/x.prefab", "abc" },
        };
        using (WebRoot web = new WebRoot(files))
        {
            try
            {
                UnityHost.Reset();
                UnityHost.PersistentDataPath = dir;
                // The list the package had: version 0, nothing in it.
                File.WriteAllText(Path.Combine(dir, "resource.bytes"), "0|0.0|0\n");
                Program.BuildScene(web.Url);
                UnityHost.Step();
                AppConst.UpdateMode = true;

                ResourceManager rm = LuaHelper.GetResManager();
                List<string> states = new List<string>();
                rm.StartCoroutine(rm.checkDownload(delegate(string s)
                {
                    states.Add(s);
                    if (s == "confirm")
                    {
                        rm.resouceInfo.waitNext = false;
                    }
                }));
                for (int i = 0; i < 2000 && !states.Contains("ok"); i++)
                {
                    UnityHost.Step();
                    Thread.Sleep(2);
                }

                Assert.Contains("ok", states);
                Assert.Equal("hello", File.ReadAllText(Path.Combine(dir, "res/a.txt")));
                Assert.Equal("abc", File.ReadAllText(Path.Combine(dir, "resources/resexport/x.prefab")));
                Assert.False(File.Exists(Path.Combine(dir, "res/missing.txt")));
                // Three tries, the failed one counted; 8 bytes came down. The new list is kept.
                Assert.Equal("download|100|3|8", states.Last(s => s.StartsWith("download|")));
                Assert.Equal(list, File.ReadAllText(Path.Combine(dir, "resource.bytes")));
            }
            finally
            {
                AppConst.UpdateMode = false;
                UnityHost.Reset();
                UnityHost.PersistentDataPath = oldDir;
                Directory.Delete(dir, true);
            }
        }
    }

    [Fact]
    public void LocalCopyExtractsThePackagedZipIntoTheWritePath()
    {
        string dir = Path.Combine(Path.GetTempPath(), "zip-" + Guid.NewGuid().ToString("N"));
        string oldDir = UnityHost.PersistentDataPath;
        string zip = Application.streamingAssetsPath + "/Android.zip";
        Directory.CreateDirectory(Application.streamingAssetsPath);
        using (ZipArchive archive = ZipFile.Open(zip, ZipArchiveMode.Create))
        using (StreamWriter w = new StreamWriter(archive.CreateEntry("Lua/a.bytes").Open()))
        {
            w.Write("packaged");
        }
        try
        {
            UnityHost.PersistentDataPath = dir;
            Directory.CreateDirectory(dir + "/Lua");
            File.WriteAllText(dir + "/Lua/a.bytes", "old");
            AppConst.isUseResZip = true;

            LocalResManager.Instance.CopyLocalFile();

            Assert.Equal("packaged", File.ReadAllText(dir + "/Lua/a.bytes"));
        }
        finally
        {
            AppConst.isUseResZip = false;
            File.Delete(zip);
            UnityHost.PersistentDataPath = oldDir;
            Directory.Delete(dir, true);
        }
    }
}
