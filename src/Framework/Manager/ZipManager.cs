/*
 * Uses one lazily made shared instance whose StartDownload unpacks the platform's resource archive
 * from the packaged folder, or logs and returns when the archive is absent.
 */
using System.IO;
using System.IO.Compression;
using UnityEngine;

namespace Framework.Manager
{
    /// <summary>
    /// Copies the packaged resources to the write path: extracts StreamingAssets/&lt;platform&gt;.zip
    /// into Util.WritePath, overwriting.
    /// </summary>
    public class ZipManager
    {
        static ZipManager instance;

        public static ZipManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ZipManager();
                }
                return instance;
            }
        }

        public void StartDownload()
        {
            // An iPhone player reads iOS.zip, and every other platform reads Android.zip.
            string zip = Application.streamingAssetsPath + "/" + Util.GetPlatformPath() + ".zip";
            if (!File.Exists(zip))
            {
                Util.Log("no resource zip: " + zip);
                return;
            }
            // Overwrite on: archive entries replace same-named files from an earlier extraction,
            // while files not in the archive stay.
            ZipFile.ExtractToDirectory(zip, Util.WritePath, true);
        }
    }
}
