using System.Collections;
using System.IO;
using UnityEngine;
using Framework;
using Framework.Manager;

namespace FendaFen
{
    /// <summary>
    /// Loads images from the web server's Res/ folder into UITextures, keeping each one in a disk
    /// cache under persistentDataPath/ImageCache/.
    /// </summary>
    public class AsyncImageDownload
    {
        public static string Url = AppConst.WebUrl + "Res/";

        private static AsyncImageDownload m_instance;
        public static AsyncImageDownload Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new AsyncImageDownload();
                }
                return m_instance;
            }
        }

        private static string CachePath
        {
            get { return Application.persistentDataPath + "/ImageCache/"; }
        }

        public void DeleteImageCache()
        {
            if (Directory.Exists(CachePath))
            {
                Directory.Delete(CachePath, true);
            }
        }

        /// <summary>
        /// Shows image name on tex: from the cache if it is there, else from the server, saving
        /// it to the cache.
        /// </summary>
        public void SetAsyncImage(string name, UITexture tex)
        {
            GameManager.MyStartCoroutine(SetAsyncImageIE(name, tex));
        }

        private IEnumerator SetAsyncImageIE(string name, UITexture tex)
        {
            string url = Url + name;
            string file = CachePath + Util.MD5(url);
            bool cached = File.Exists(file);
            WWW www = new WWW(cached ? "file://" + file : url);
            yield return www;
            if (www.error != null)
            {
                Util.LogError(www.error + ", url = " + url);
                yield break;
            }
            if (!cached)
            {
                Directory.CreateDirectory(CachePath);
                File.WriteAllBytes(file, www.bytes);
            }
            if (tex != null)
            {
                tex.mainTexture = www.texture;
            }
        }
    }
}
