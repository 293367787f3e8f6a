using System;
using System.Collections;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace Framework.Manager
{
    /// <summary>
    /// Downloads one file over HTTP off the main thread and calls back on the main thread with
    /// the save path on success, or "failed " + url.
    /// </summary>
    public class HttpThread
    {
        static readonly HttpClient s_client = new HttpClient();

        public string assetName;
        public BundleInfo bundleInfo;
        public RFileInfo fileInfo;

        public void Download(string url, string savePath, Action<string, HttpThread> callback)
        {
            if (string.IsNullOrEmpty(assetName))
            {
                assetName = url;
            }
            Task<bool> task = Task.Run(() => Fetch(url, savePath));
            GameManager.MyStartCoroutine(WaitDone(task, url, savePath, callback));
        }

        /// <summary>
        /// Writes the body to savePath on a 2xx answer; writes nothing otherwise.
        /// </summary>
        static async Task<bool> Fetch(string url, string savePath)
        {
            try
            {
                using (HttpResponseMessage response = await s_client.GetAsync(url))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        return false;
                    }
                    byte[] bytes = await response.Content.ReadAsByteArrayAsync();
                    string dir = Path.GetDirectoryName(savePath);
                    if (!string.IsNullOrEmpty(dir))
                    {
                        Directory.CreateDirectory(dir);
                    }
                    File.WriteAllBytes(savePath, bytes);
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        IEnumerator WaitDone(Task<bool> task, string url, string savePath, Action<string, HttpThread> callback)
        {
            while (!task.IsCompleted)
            {
                yield return null;
            }
            callback(task.Result ? savePath : "failed " + url, this);
        }
    }
}
