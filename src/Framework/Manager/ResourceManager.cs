/*
 * Supplies path constants and thin loaders that cast whatever Util.LoadResource returns to a
 * GameObject, TextAsset, Texture2D, Sprite or UIAtlas, so a missing asset and one of another type
 * both come back as null. checkDownload attaches a ResouceInfo component on first use and waits on
 * its CheckVersion coroutine. The remaining classes model a version listing. ResouceFileInfo.Read
 * parses a header line 'version|text|count', then count RFileInfo lines, then BundleInfo lines
 * until end of stream, each entry line being 'name|hash|size'. The listing comes from
 * Util.WritePath when the file exists there, otherwise from a TextAsset in Resources.
 */
using UnityEngine;
using System.Collections;
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using Framework.Core;

namespace Framework.Manager
{
    /// <summary>
    /// 资源管理器
    /// </summary>
    public class ResourceManager : View
    {
        /// <summary>
        /// Folder prefixes, each ending in a slash so an asset name can be appended directly to
        /// form a load path.
        /// </summary>
        public const string RootPathResourcesTexturesStore = "ResExport/Textures/Obstruction/strone/";
        public const string RootPathResourcesTexturesWall = "ResExport/Textures/Obstruction/Wall/";
        public const string RootPathResourcesTexturesGas = "ResExport/Textures/Obstruction/Gas/";
        public const string RootPathResourcesTexturesCase = "ResExport/Textures/Obstruction/Case/";

        public const string RootPathResourcesTexturesPT = "ResExport/Textures/PT/";
        public const string RootPathResourcesTextures = "ResExport/Textures/";
        public const string RootPathResourcesTexturesItem = "ResExport/Textures/Item/";
        public const string RootPathResourcesTexturesDrop = "ResExport/Textures/Drop/";
        public const string RootPathResourcesTexturesHead = "ResExport/Textures/Role/Head/";
        public const string RootPathResourcesTexturesSkill = "ResExport/Textures/Skill/";
        public const string RootPathResourcesTexturesMonstYanJ = "ResExport/Textures/MonsterOrYanJia/";
        public const string RootPathResourcesTexturesCommon = "ResExport/Textures/Common/";
        public const string RootPathResourcesTexturesUI_Effect = "ResExport/Textures/UI_Effect/";
        public const string RootPathResourcesTexturesBuff = "ResExport/Textures/Buff/";

        public const string RootPathResourcesItemRes = "ResExport/ItemRes/";
        public const string RootPathResourcesItemResUI_Effect = "ResExport/ItemRes/UI_Effect/";
        public const string RootPathResourcesItemResPT = "ResExport/ItemRes/PT/";
        public const string RootPathResourcesItemResEffect = "ResExport/ItemRes/Effect/";
        public const string RootPathResourcesItemResObstruction = "ResExport/ItemRes/Obstruction/";
        public const string RootPathResourcesItemResMonster = "ResExport/ItemRes/Monster/";
        public const string RootPathResourcesItemResGrass = "ResExport/ItemRes/SoulGrass/";

        public const string RootPathResourcesWindows = "ResExport/Windows/";
        public const string RootPathResourcesWindowsPrefab = "ResExport/Windows/Prefab/";
        public const string RootPathResourcesWindowsPrefabFrame = "ResExport/Windows/Prefab/Frame/";

        /// <summary>
        /// Set by checkDownload and stays null until that coroutine has run.
        /// </summary>
        public ResouceInfo resouceInfo;

        public ResourceManager()
        {
        }

        //加载一个GameObject
        public GameObject LoadGameObject(string prefPath)
        {
            // The as cast gives null both when nothing was loaded and when the asset is not a
            // GameObject, so callers must check for null.
            GameObject temp =  Util.LoadResource(prefPath) as GameObject;
            return temp;
        }

        //加载一个文本
        public TextAsset LoadTextAsset(string path)
        {
            TextAsset temp=Util.LoadResource(path) as TextAsset;
            return temp;
        }

        //实例化一个GameObject
        public GameObject InstantiateGameObject(string prefPath)
        {
            // Exceptions from loading or from Instantiate, such as the one Instantiate throws when
            // the load returns null, are caught and logged, so callers get null rather than an
            // exception.
            GameObject instance = null;
            try
            {
                instance = UnityEngine.Object.Instantiate(Util.LoadResource(prefPath)) as GameObject;
            }
            catch
            {
                Util.LogError("InstantiateGameObject error:" + prefPath);
            }
            return instance;
        }

        //偿试根据资源加载texture.
        public Texture2D LoadResourceTexture(string resPath)
        {
            // Returns null when the asset is missing or is not a Texture2D, the same rule the
            // Sprite and UIAtlas loaders below follow for their types.
            Texture2D result = Util.LoadResource(resPath) as Texture2D;

            return result;
        }

        public Sprite LoadResourceSprite(string resPath)
        {
            Sprite result = Util.LoadResource(resPath) as Sprite;

            return result;
        }

        //偿试根据资源加载UIAtlas.
        public UIAtlas LoadResourceAtlas(string resPath)
        {
            UIAtlas result = Util.LoadResource(resPath) as UIAtlas;

            return result;
        }

        /// <summary>
        /// Acts only on the first call: when this object has no ResouceInfo it adds one and waits
        /// for CheckVersion(calfun) to finish. On later calls the existing component is stored and
        /// the coroutine ends at once without passing calfun on.
        /// </summary>
        public IEnumerator checkDownload(calFunc calfun)
        {
            resouceInfo = transform.GetComponent<ResouceInfo>();
            if (resouceInfo == null)
            {
                resouceInfo = transform.gameObject.AddComponent<ResouceInfo>();
                yield return StartCoroutine(resouceInfo.CheckVersion(calfun));
            }
        }
    }

    /// <summary>
    /// Pairs a load path with the loaded UnityEngine.Object.
    /// </summary>
    public class CLoadItem
    {
        public enum EStatue
        {
            NoLoad,
            Loaded,
        }
        public string path;
        public UnityEngine.Object o;
    }

    /// <summary>
    /// One bundle entry of the version listing. Read fills only name, hashCode and size, and leaves
    /// the bundle, audio, texture and status fields to be set by other code.
    /// </summary>
    public class BundleInfo
    {
        public int size = 0;
        public string name = string.Empty;
        public string hashCode = string.Empty;
        public AssetBundle assetBundle = null;
        public AudioClip audioClip = null;
        public Texture2D texture = null;
        public int isNeed;

        public bool isLoading;
        public bool isLoaded;
        public bool isSkip = false;
        public List<string> list = new List<string>();

        /// <summary>
        /// Consumes exactly one line and accepts it only when it splits into exactly three '|'
        /// fields. For example, 'ui.assetbundle|ab12|2048' gives name 'ui.assetbundle', hash 'ab12'
        /// and size 2048. Any other field count is logged and returns false with the fields
        /// unchanged, and a non-numeric size makes Convert.ToInt32 throw.
        /// </summary>
        public bool Read(StreamReader sr)
        {
            string line = sr.ReadLine();
            string[] split = line.Split('|');
            if (split.Length == 3)
            {
                name = split[0];
                hashCode = split[1];
                size = System.Convert.ToInt32(split[2]);
                return true;
            }
            else
            {
                Util.LogError("parse BundleInfo error");
                return false;
            }
        }

        //重载Equals
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
                return true;

            if (obj == null)
                return false;

            BundleInfo other = obj as BundleInfo;

            //将一个文件名与哈希码组成的字符串哈希，这样如果文件内容一旦改动，则这个哈希码肯定会改变
            return (name.CompareTo(other.name) == 0
                && hashCode.CompareTo(other.hashCode) == 0);               
        }

        /// <summary>
        /// Hashes hashCode alone while Equals also compares name; entries that are equal always
        /// share hashCode, so they still fall in the same bucket.
        /// </summary>
        public override int GetHashCode()
        {
            return this.hashCode.GetHashCode();
        }
    }

    public class RFileInfo
    {
        public int size = 0;
        public string name = string.Empty;
        public string hashCode = string.Empty;

        /// <summary>
        /// Unlike BundleInfo.Read, this accepts three or more fields and ignores any after the
        /// third, so 'a.txt|h|10|extra' parses with size 10.
        /// </summary>
        public bool Read(StreamReader sr)
        {
            string line = sr.ReadLine();
            string[] split = line.Split('|');
            if (split.Length > 2)
            {
                name = split[0];
                hashCode = split[1];
                size = System.Convert.ToInt32(split[2]);
                return true;
            }
            else
            {
                Util.LogError("parse RFileInfo error");
                return false;
            }
        }

        //重载Equals
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
                return true;

            if (obj == null)
                return false;

            RFileInfo other = obj as RFileInfo;

            //将一个文件名与哈希码组成的字符串哈希，这样如果文件内容一旦改动，则这个哈希码肯定会改变
            return (name.CompareTo(other.name) == 0
                && hashCode.CompareTo(other.hashCode) == 0);
        }

        public override int GetHashCode()
        {
            return this.hashCode.GetHashCode();
        }
    }

    public class ResouceFileInfo
    {
        public int version = 0;
        public string versionTxt = string.Empty;
        public List<BundleInfo> bundleList = new List<BundleInfo>();
        public List<RFileInfo> fileList = new List<RFileInfo>();

        /// <summary>
        /// path is relative. The copy under Util.WritePath takes priority, and only when it is
        /// absent is the built-in copy loaded from Resources, with '.bytes' removed because
        /// Resources.Load takes paths without extensions.
        /// </summary>
        public bool Read(string path)
        {
            FileStream fs = null;
            StreamReader sr = null;

            if (!File.Exists(Util.WritePath + path))
            {
                path = path.Replace(".bytes", string.Empty);
                TextAsset txt = UnityEngine.Resources.Load(path) as TextAsset;
                // The TextAsset text is re-encoded to UTF-8 and wrapped in a MemoryStream, so both
                // sources are parsed by the same StreamReader code below.
                Byte[] byteArray = System.Text.Encoding.UTF8.GetBytes(txt.ToString());
                MemoryStream ms = new MemoryStream(byteArray);

                //仿造文件流读出来.
                sr = new StreamReader(ms);
            }
            else
            {
                //读取Version
                fs = new FileStream(Util.WritePath + path, FileMode.Open, FileAccess.Read);
            sr = new StreamReader(fs, System.Text.Encoding.UTF8);
            }

            // The header is 'version|versionTxt|fileCount'. For example, '3|1.0.3|2' gives version
            // 3 and makes the loop read exactly two file lines before the bundle lines. With fewer
            // than three fields, the field count is logged and false is returned.
            string line = sr.ReadLine();
            string[] split = line.Split('|');
            
            if (split.Length < 3)
            {
                Util.LogError("" + split.Length);
                return false;
            }

            version = System.Convert.ToInt32(split[0]);
            versionTxt = split[1];
            int fileCount = System.Convert.ToInt32(split[2]);
            // File entries are added even when their Read fails, so fileList always gains
            // fileCount entries.
            for (int i = 0; i < fileCount; ++i)
            {
                RFileInfo fileInfo = new RFileInfo();
                fileInfo.Read(sr);
                fileList.Add(fileInfo);
            }

            //读取bundlelist下载，如果读到末尾，break
            while (!sr.EndOfStream)
            {
                BundleInfo bi = new BundleInfo();
                bi.Read(sr);
                bundleList.Add(bi);
            }
            // Closing the StreamReader also closes the stream beneath it; fs is closed explicitly
            // only in the file case.
            sr.Close();

            if (fs != null)
                fs.Close();

            return true;
        }
    }
}
