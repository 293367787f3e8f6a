/*
 * Drives resource updating and asset bundle loading on a Unity MonoBehaviour. CheckVersion
 * downloads the remote resource list and collects bundles and files that are absent from the local
 * list. It asks the caller to confirm, fetches them through DownloadHttp, then loads the manifest
 * and every queued bundle through DownloadWWW. Each bundle keeps a reference count in isNeed:
 * AddWWWResource raises it and ClearWWWResource lowers it across manifest dependencies, and a
 * bundle is unloaded when its count reaches zero. Progress flows through the shared currentNum and
 * maxFileNum counters into DownloadFinish and WWWFinish, which report strings to a C# callback or
 * to a Lua function.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LuaInterface;
using System.IO;
using Framework;

namespace Framework.Manager
{
    public class ResouceInfo : MonoBehaviour
    {
        /// <summary>
        /// Filled by DownloadManifest. AddWWWResource reads it without a null check, so it must be
        /// set before that method is called; ClearWWWResource skips dependencies when it is null.
        /// </summary>
        public AssetBundleManifest manifest = null;
        /// <summary>
        /// Running byte total of finished downloads, reported as the last field of download
        /// progress strings; DownloadHttp and DownloadWWW reset it to 0.
        /// </summary>
        public float downSize = 0;

        /// <summary>
        /// Progress counters shared by the download phase and the WWW phase. Each phase resets
        /// them, and the finish handlers raise currentNum once per item, whether it succeeded or
        /// failed.
        /// </summary>
        public int currentNum = 0, maxFileNum = 0;

        /// <summary>
        /// Callback given to CheckVersion; it receives stage names and progress strings.
        /// </summary>
        calFunc PorcessCalfun = null;

        /// <summary>
        /// When loadWWWResource sets these, WWW progress goes to this Lua function instead of the
        /// C# callback.
        /// </summary>
        public string luaModule = null;
        public string luaFunc = null;

        public List<BundleInfo> bundleList = new List<BundleInfo>();
        public List<RFileInfo> fileList = new List<RFileInfo>();
        /// <summary>
        /// CheckVersion polls this every 0.2 seconds and waits while it stays true, once for the
        /// resource list download and once for the confirm answer.
        /// </summary>
        public bool waitNext = true;

        /// <summary>
        /// Read after the confirm wait; false stops CheckVersion before any files are fetched.
        /// </summary>
        public bool confirm = true;

        private bool downloadFailed = false;

        /// <summary>
        /// Byte totals computed by CheckVersion: the size of the changed bundles and files to
        /// fetch, and the size of all listed bundles. Both are reset to 0 when CheckVersion starts.
        /// </summary>
        public int totalDownloadSize = 1;
        public int totalWWWSize = 1;
        /// <summary>
        /// Completion handler for every HttpThread. The resource list download only releases the
        /// wait in CheckVersion. Every other download, failed or not, counts one step and reports
        /// 'download|percent|count|bytes'; for example, 3 of 8 done gives 0.375 and a percent of
        /// 37.
        /// </summary>
        public void DownloadFinish(string str,HttpThread http)
        {
            if (str.EndsWith("resourceNew.bytes"))
            {                
                waitNext = false;
            }
            else 
            {
                // A failure still counts as done, so the wait loop in DownloadHttp can end. It
                // also marks the run as failed, so CheckVersion keeps the old list.
                if(str.IndexOf("failed") != -1)
                {
                    Util.LogError("http failed:" + http.assetName);
                    downloadFailed = true;
                    currentNum++;
                    float num = (float)currentNum / maxFileNum;
                    if (PorcessCalfun != null)
                    {
                        PorcessCalfun("download|" + (int)(num * 100) + "|" + currentNum+ "|" + downSize);
                    }
                    Util.Log("download " + http.assetName + " ok:" + num);
                }
                else
                {
                    // Only successful downloads add their listed size to downSize.
                    if (http.bundleInfo != null)
                    {
                        downSize += http.bundleInfo.size;
                    }
                    if (http.fileInfo != null)
                    {
                        downSize += http.fileInfo.size;
                    }
                    currentNum++;
                    float num = (float)currentNum / maxFileNum;
                    if (PorcessCalfun != null)
                    {
                        PorcessCalfun("download|" + (int)(num * 100) + "|" + currentNum+ "|" + downSize);
                    }
                    Util.Log("download " + http.assetName + " ok,\t" + currentNum + ", \t" + maxFileNum);                                        
                }
                                
            }
        }

        /// <summary>
        /// Counts one finished bundle load. Failures are counted too, so DownloadWWW stops waiting
        /// once every started load has reported.
        /// </summary>
        public void WWWFinish(string str,BundleInfo bundleInfo)
        {
            if (str.IndexOf("failed") != -1)
            {
                Util.LogError("www failed:" + (bundleInfo != null ? bundleInfo.name : str));
                if(luaModule != null)
                {
                    Util.CallMethod(luaModule, luaFunc, "www failed:"+str);
                }
            }

            currentNum++;
            float num = (float)currentNum / maxFileNum;
            if(luaModule != null)
            {                                
                Util.CallMethod(luaModule, luaFunc, "www|" + (int)(num * 100) + "|" + currentNum + "|" + maxFileNum);
            }else{                
                // call c# func
                if(num >= 1)
                {
                    // On the C# path progress is capped at 0.99, so 4 of 4 reports 99 and the
                    // caller learns of completion only from the later 'ok' stage in CheckVersion.
                    num = 0.99f;
       
                }
                PorcessCalfun("www|" + (int)(num * 100) + "|" + currentNum + "|" + maxFileNum);
            }
            Util.Log("www " + str + ",\t" + currentNum + ", \t" + maxFileNum);
        }

        /// <summary>
        /// Lowers each bundle's count by one without unloading anything; counts already at zero
        /// stay at zero.
        /// </summary>
        public void ClearAllNeedFlag()
        {
            foreach (BundleInfo info in bundleList)
            {
                if(info.isNeed > 0)
                {                    
                    info.isNeed--;
                }
            }
        }
        /// <summary>
        /// Raises every count and marks every bundle for the next DownloadWWW batch.
        /// </summary>
        public void SetAllNeedFlag()
        {
            foreach (BundleInfo info in bundleList)
            {
                info.isNeed++;
                info.isLoading = true;
            }
        }
        /// <summary>
        /// Joins names with '|', so bundles a and b give 'a|b'.
        /// </summary>
        public string GetAllBundleName()
        {
            string result = string.Empty;

            foreach (BundleInfo info in bundleList)
            {
                result += info.name + "|";
            }
            // Drops the trailing separator; an empty list gives an empty string.
            if (result.Length > 0)
            {
                result = result.Remove(result.Length - 1);
            }
            return result;
        }

        /// <summary>
        /// Same join as GetAllBundleName, over the file list.
        /// </summary>
        public string GetAllFileName()
        {
            string result = string.Empty;
            foreach (RFileInfo info in fileList)
            {
                result += info.name + "|";
            }

            if (result.Length > 0)
            {
                result = result.Remove(result.Length - 1);
            }
            return result;
        }

        /// <summary>
        /// Releases one reference per listed bundle, plus the references each of those holds on its
        /// dependencies.
        /// </summary>
        public void ClearAllWWWResource()
        {
            foreach (BundleInfo info in bundleList)
            {
                ClearWWWResource(info.name);
            }
        }
        /// <summary>
        /// Mirrors AddWWWResource: releases one reference on each direct dependency, recursively,
        /// and then one on this bundle. A bundle whose count is already zero is left alone, and its
        /// dependencies are not touched.
        /// </summary>
        public void ClearWWWResource(string name)
        {
            BundleInfo info = FindAsset(name);
            if (info != null)
            {               
                if (info.isNeed == 0)
                {
                    return;
                }
                if (manifest != null)
                {
                    string[] deps = manifest.GetDirectDependencies(info.name);
                    for (int i = 0; i < deps.Length; ++i)
                    {
                        ClearWWWResource(deps[i]);
                    }
                }
                // At zero the bundle is unloaded with Unload(false), which keeps objects already
                // loaded from it, and its state returns to not loaded and not queued.
                if (--info.isNeed == 0)
                {
                    info.isLoaded = false;
                    if (info.assetBundle != null)
                    {
                        info.assetBundle.Unload(false);
                        info.assetBundle = null;
                    }

                    info.audioClip = null;
                    info.texture = null;
                    info.isLoading = false;
                }                
            }
        }
        public void LoadAllMusic()
        {
            foreach(BundleInfo info in bundleList)
            {
                // Raises the count of every bundle starting with the sounds path; position 0
                // means the name starts with it.
                if(info.name.IndexOf("resources/resexport/sounds") == 0)
                {
                    info.isNeed++;
                }
            }
        }

        /// <summary>
        /// Works like LoadAllMusic for the textures path. Neither method sets isLoading, which
        /// DownloadWWW also requires before it loads a bundle.
        /// </summary>
        public void LoadAllPic()
        {
            foreach (BundleInfo info in bundleList)
            {
                if(info.name.IndexOf("resources/resexport/textures") == 0)
                {
                    info.isNeed++;
                }
            }                                       
        }
        /// <summary>
        /// Takes one reference on the bundle and, recursively, on each direct dependency, and
        /// queues them for DownloadWWW. A shared dependency gains one count per bundle that
        /// references it, and ClearWWWResource gives those counts back in the same pattern.
        /// </summary>
        public void AddWWWResource(string name)
        {
            BundleInfo info = FindAsset(name);
            if (info != null)
            {
                string[] strAll = manifest.GetDirectDependencies(info.name);
                for (int i = 0; i < strAll.Length; ++i)
                {
                    AddWWWResource(strAll[i]);
                }

                info.isNeed++;
                info.isLoading = true;
            }
        }

        public bool IsBundleLoaded(string name)
        {
            BundleInfo info = FindAsset(name);
            if (info != null)
            {
                return info.isLoaded;
            }
            return false;
        }
        /// <summary>
        /// Routes progress to the given Lua function and loads all queued bundles.
        /// </summary>
        public void loadWWWResource(string module,string func)
        {
            luaModule = module;
            luaFunc = func;            
            StartCoroutine(DownloadWWW());
        }
        public void SetBundleSkip(string name,bool skip)
        {
            BundleInfo info = FindAsset(name);
            if(info != null)
            {
                info.isSkip = skip;
            }
        }
        /// <summary>
        /// 检查更新
        /// </summary>
        /// <returns></returns>
        public IEnumerator CheckVersion(calFunc calfun)
        {                                    
            // In update mode the remote list is fetched to resourceNew.bytes and compared with
            // resource.bytes; otherwise only the local list is read. In both cases the bundles are
            // then sorted, and the callback hears 'loading', 'getWWW' and 'ok' around the manifest
            // and bundle loads.
            PorcessCalfun = calfun;

            totalDownloadSize = 0;
            totalWWWSize = 0;


            ResouceFileInfo newFile = new ResouceFileInfo();
            ResouceFileInfo oldFile = new ResouceFileInfo();
	        if (AppConst.UpdateMode)
	        {
	            waitNext = true;
                // Without a previous new list, the saved resume point and version are reset, so
                // the next download starts from the first item.
                if (!File.Exists(Util.WritePath + "resourceNew.bytes"))
                {
                    PlayerPrefs.SetInt("versionNum", 0);
                    PlayerPrefs.SetInt("version", 0);
                }
		        HttpThread http = new HttpThread();
		        http.Download(Util.ResourceBundleUrl+"resource.bytes", Util.WritePath+ "resourceNew.bytes", DownloadFinish);
		        // DownloadFinish clears waitNext when the list download completes.
		        while (waitNext)
		        {
		            yield return new WaitForSeconds(0.2f);
		        }

                newFile.Read("resourceNew.bytes");
                oldFile.Read("resource.bytes");

                int count = 0;
                const int waitCount = 50;
                // An entry is queued only when the list versions differ and the old list lacks it,
                // yet every bundle still adds to totalWWWSize. The loop yields one frame after
                // every 51 entries, and the count carries over into the file loop.
                foreach(BundleInfo bundle in newFile.bundleList)
                {

                    if (newFile.version != oldFile.version && !oldFile.bundleList.Contains(bundle))
                    {
                        // Names that resolve outside the write folder are logged and skipped.
                        if (IsInsideWritePath(bundle.name))
                        {
                            totalDownloadSize += bundle.size;
                            bundleList.Add(bundle);
                        }
                        else
                        {
                            Util.LogError("invalid resource name:" + bundle.name);
                        }
                    }
                    totalWWWSize += bundle.size;
                    if (++count > waitCount)
                    {
                        count = 0;
                        yield return new WaitForEndOfFrame();
                    }
                }

                foreach (RFileInfo file in newFile.fileList)
                {
                    if (newFile.version != oldFile.version && !oldFile.fileList.Contains(file))
                    {
                        if (IsInsideWritePath(file.name))
                        {
                            totalDownloadSize += file.size;
                            fileList.Add(file);
                        }
                        else
                        {
                            Util.LogError("invalid resource name:" + file.name);
                        }
                    }
                    if (++count > waitCount)
                    {
                        count = 0;
                        yield return new WaitForEndOfFrame();
                    }
                }            

                // A new version resets the resume index that DownloadHttp reads from versionNum.
                if (PlayerPrefs.GetInt("version") != newFile.version)
                {
                    PlayerPrefs.SetInt("versionNum", 0);
                    PlayerPrefs.SetInt("version", newFile.version);
                    
                }
	            // Asks the caller to confirm. The wait ends when waitNext is set false again, and
	            // a false confirm ends the coroutine.
	            if (fileList.Count > 0 || bundleList.Count > 0)
	            {
                    waitNext = true;
                    calfun("confirm");
		            while (waitNext)
		            {
		                yield return new WaitForSeconds(0.2f);
		            }
		            if (!confirm)
		            {
			            yield break;
		            }
		            yield return StartCoroutine(DownloadHttp());
	            }
                // 拷贝下载下来的改下名字
                if (!downloadFailed)
                {
                    // CopyFile takes the destination first, so the downloaded list replaces
                    // resource.bytes only when every download succeeded. After a failure the
                    // resume index goes back to 0 and the old list stays.
                    CopyFile(Util.WritePath + "resource.bytes", Util.WritePath + "resourceNew.bytes");
                }
                else
                {
                    PlayerPrefs.SetInt("versionNum", 0);
                }
                
                // From here on the full new lists are used, not just the changed entries.
                bundleList = newFile.bundleList;
                fileList = newFile.fileList;
	        }
	        else
	        {
                newFile.Read("resource.bytes");

                foreach (BundleInfo bundleInfo in newFile.bundleList)
                {
                    totalWWWSize += bundleInfo.size;
                }
                bundleList = newFile.bundleList;
                fileList = newFile.fileList;
            }            
            // Sort order is plain bundles first, then controllers, then prefabs, each group by
            // name, so a batch in DownloadWWW starts prefabs last. This order also decides which
            // bundle FindAsset matches first.
            bundleList.Sort((BundleInfo s1, BundleInfo s2) => 
            {
                bool isPrefab1 = s1.name.EndsWith(".prefab");
                bool isPrefab2 = s2.name.EndsWith(".prefab");
                if (isPrefab1 == isPrefab2)
                {
                    bool isController1 = s1.name.EndsWith(".controller");
                    bool isController2 = s2.name.EndsWith(".controller");
                    if (isController1 == isController2)
                    {
                        return s1.name.CompareTo(s2.name);
                    }
                    else
                    {
                        return isController1 ? 1 : -1;
                    }
                }
                return isPrefab1 ? 1 : -1;
            });
            calfun("loading");
            yield return StartCoroutine(DownloadManifest());           
            calfun("getWWW");
            yield return StartCoroutine(DownloadWWW());
            calfun("ok");

        }
        /// <summary>
        /// Resolves writePath + name to an absolute path and accepts it only under the write
        /// folder. The added trailing separator keeps a sibling folder such as 'data2' from passing
        /// for 'data', and a name like '../x' fails. Empty names and paths that cannot be resolved
        /// return false.
        /// </summary>
        private static bool IsInsideWritePath(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return false;
            }
            try
            {
                string writePath = Util.WritePath;
                string baseDir = Path.GetFullPath(string.IsNullOrEmpty(writePath) ? "." : writePath);
                baseDir = baseDir.TrimEnd('/', '\\') + Path.DirectorySeparatorChar;
                string fullPath = Path.GetFullPath(writePath + name);
                return fullPath.StartsWith(baseDir, System.StringComparison.Ordinal);
            }
            catch (System.Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Copies fileFrom over fileTo (the destination comes first) with one read of the whole
        /// source file.
        /// </summary>
        private void CopyFile(string fileTo, string fileFrom)
        {
            FileStream to = new FileStream(fileTo, FileMode.Create, FileAccess.Write);
           
            FileStream from = new FileStream(fileFrom, FileMode.Open, FileAccess.Read);


            byte[] bytes = new byte[from.Length];
            from.Read(bytes, 0, bytes.Length);
            to.Write(bytes, 0, bytes.Length);
            to.Flush();
            to.Close();
            from.Close();
            
      
        }
        /// <summary>
        /// Lowercases the query and turns backslashes into slashes, then returns the first bundle
        /// whose name contains it. For example, 'UI\\Main' finds 'ui/main.unity3d' but could also
        /// match 'ui/mainmenu' if that sorts earlier. Stored names are compared as they are.
        /// </summary>
        public BundleInfo FindAsset(string name)
        {
            name = name.ToLower();
            name = name.Replace("\\", "/");
            foreach (BundleInfo info in bundleList)
            {
                if (info.name.IndexOf(name) != -1)
                {
                    return info;
                }
            }
            return null;
        }
        /// <summary>
        /// Downloads queued bundles from ResourceBundleUrl and files from ResourceUrl, one every
        /// 0.1 seconds, skipping the first versionNum items to resume a run. For example,
        /// versionNum 3 with 5 bundles and 2 files gives maxFileNum 7 and starts bundles 4 and 5
        /// and both files.
        /// </summary>
        public IEnumerator DownloadHttp()
        {
            downSize = 0;
            downloadFailed = false;
            maxFileNum = bundleList.Count + fileList.Count;
            int count = 0;
            currentNum = PlayerPrefs.GetInt("versionNum");
            Util.Log("start download :" + currentNum + ", " + maxFileNum);
            foreach (BundleInfo bundle in bundleList)
            {
                
                if(++count > currentNum)
                {                    
                    HttpThread http = new HttpThread();
                    http.bundleInfo = bundle;
                    http.Download(Util.ResourceBundleUrl + bundle.name, Util.WritePath + bundle.name, DownloadFinish);
                    Util.Log("try download :" + Util.ResourceBundleUrl + bundle.name + "[]" + Util.WritePath + bundle.name);
                    yield return new WaitForSeconds(0.1f);
                }


            }
            foreach (RFileInfo file in fileList)
            {

                if (++count > currentNum)
                {                    
                    HttpThread http = new HttpThread();
                    http.fileInfo = file;
                    http.Download(Util.ResourceUrl + file.name, Util.WritePath + file.name, DownloadFinish);
                    Util.Log("try download :" + Util.ResourceUrl + file.name + "[]" + Util.WritePath + file.name);
                    yield return new WaitForSeconds(0.1f);
                }                
            }   
            // Waits for DownloadFinish to count every item, saving the count to versionNum
            // meanwhile so a restart resumes past finished items.
            while(currentNum < maxFileNum)
            {
               PlayerPrefs.SetInt("versionNum", currentNum);
               yield return new WaitForSeconds(0.1f);
            }

        }

        /// <summary>
        /// Loads every bundle that is needed, not loaded, not skipped and queued. It starts up to
        /// six loads per frame, then waits until WWWFinish has counted them all.
        /// </summary>
        public IEnumerator DownloadWWW()
        {
            downSize = 0;
            maxFileNum = 0;
            currentNum = 0;
            foreach(BundleInfo bundle in bundleList)
            {
                if(bundle.isNeed > 0 && !bundle.isLoaded && !bundle.isSkip && bundle.isLoading)
                {                             
                    maxFileNum++;
                }
            }
            int count = 0;
            const int waitCount = 5;
            int realCount = 0;
            foreach(BundleInfo bundle in bundleList)
            {
                if(bundle.isNeed > 0 && !bundle.isLoaded && !bundle.isSkip && bundle.isLoading)
                {
                    
                    StartCoroutine(DownloadWWW(bundle, true));
                    if (++count > waitCount)
                    {
                        count = 0;
                        yield return new WaitForEndOfFrame();
                    }
                    realCount++;
                }
            }
            // Reset to the number actually started, in case flags changed during the yields.
            maxFileNum = realCount;                        
            while(currentNum < maxFileNum && maxFileNum > 0)
            {
                yield return new WaitForEndOfFrame();
            }
            
            // With nothing to load WWWFinish never runs, so Lua gets completion here as
            // 'www|100|0|0'.
            if(maxFileNum == 0 && luaModule != null)
            {
                Util.CallMethod(luaModule,luaFunc,"www|100|" + currentNum + "|" + maxFileNum);
            }
        }

        /// <summary>
        /// Loads the manifest bundle, named by BundlePath without its last character, and keeps the
        /// AssetBundleManifest object. The bundle is unloaded with false so the manifest stays
        /// usable. A failure is reported through WWWFinish and leaves manifest unchanged.
        /// </summary>
        public IEnumerator DownloadManifest()
        {
            string path = GetFilePath(Util.BundlePath.Substring(0, Util.BundlePath.Length - 1));
            WWW wwwd = new WWW(path);
            yield return wwwd;
            if (wwwd.error != null)
            {
                Util.LogError(wwwd.error + ", url = " + wwwd.url);
                WWWFinish("failed DownloadManifest", null);
                yield break;
            }
            manifest = wwwd.assetBundle.LoadAsset("AssetBundleManifest") as AssetBundleManifest;
            wwwd.assetBundle.Unload(false);
            wwwd.Dispose();

        }

        public static string GetFilePath(string name)
        {
            //Module Resource Address
            string file = Util.WritePath + name;
            if (File.Exists(file))
            {
                if (Application.isEditor && !Util.IsApplePlatform)
                    file = file.Replace("/", "\\");
                return "file://" + file;
            }
            file = Util.ReadPath + "AssetBundle/" + name;
            if (Application.isEditor && !Util.IsApplePlatform)
                file = file.Replace("/", "\\");
            if (Application.platform != RuntimePlatform.Android)
                file = "file://" + file;
            return file;

        }

        /// <summary>
        /// 异步加载ORD资源
        /// </summary>
        /// <param name="bundle"></param>
        /// <param name="flag"></param>
        /// <returns></returns>
        public IEnumerator DownloadWWW(BundleInfo bundle,bool flag)
        {
            // With flag set, the load counts toward batch progress through WWWFinish; single loads
            // pass false and report nothing. A bundle whose name appears in the game manager's
            // loadedResource counts as done without being loaded.
            string fullPath = GetFilePath(bundle.name);
            foreach (string str in LuaHelper.GetGameManager().loadedResource)
            {
                string str0 = str.ToLower();
                if (str0.IndexOf(bundle.name) != -1)
                {
                    if (flag)
                    {
                        WWWFinish(fullPath + " ok", bundle);
                    }
                    yield break;
                }
            }


            WWW www = new WWW(fullPath);
            yield return www;
            if (www.error != null)
            {
                Util.LogError(www.error + ",path=" + www.url);
                if (flag)
                {
                    WWWFinish("failed", bundle);
                }
                yield break;
            }

            // Another load may have finished this bundle during the wait; in that case the
            // existing bundle is kept.
            if (bundle.isLoaded)
            {
                if (flag)
                {
                    WWWFinish(fullPath + " ok", bundle);
                }
                yield break;
            }
            bundle.isLoaded = true;
            bundle.assetBundle = www.assetBundle;
            fullPath = fullPath.ToLower();

            // Disposing the request does not drop assetBundle, which stays on the bundle until
            // ClearWWWResource unloads it.
            www.Dispose();

            if(flag)
            {
                WWWFinish(fullPath + " ok", bundle);    
            }            
        }

        /// <summary>
        /// A bundle queued for a batch is assumed ready and its object is loaded at once. Otherwise
        /// the bundle takes one reference, leaves the batch queue and is loaded alone before the
        /// object is passed to func. An unknown name calls nothing.
        /// </summary>
        public IEnumerator _LoadResourceAsynLua(string name, LuaFunction func)
        {
            BundleInfo bundle = FindAsset(name);
            if (bundle != null)
            {
                if (bundle.isLoading)
                {
                    Object tmp = Util.LoadResource(name);
                    if(func != null)
                    {
                        func.Call(tmp);
                    }
                    yield break;
                }

                if (!bundle.isLoaded)
                {
                    ++bundle.isNeed;
                    bundle.isLoading = false;
                    yield return StartCoroutine(DownloadWWW(bundle,false));
                }

                //加载实际资源
                Object obj = Util.LoadResource(name);
                if (func != null)
                {
                    func.Call(obj);
                }
            }
        }

        /// <summary>
        /// Same flow as _LoadResourceAsynLua, with a C# callback.
        /// </summary>
        public IEnumerator _LoadResourceAsyn(string name,callBackFunc func)
        {
            BundleInfo bundle = FindAsset(name);
            if (bundle != null)
            {
                if (bundle.isLoading)
                {
                    Object tmp = Util.LoadResource(name);
                    if(func != null)
                    {
                        func(tmp);
                    }
                    yield break;
                }

                if (!bundle.isLoaded)
                {
                    ++bundle.isNeed;
                    bundle.isLoading = false;
                    yield return StartCoroutine(DownloadWWW(bundle,false));
                }

                //加载实际资源
                Object obj = Util.LoadResource(name);
                if (func != null)
                {
                    func(obj);
                }
            }
        }
        /// <summary>
        /// Runs as a coroutine on this component.
        /// </summary>
        public void LoadResourceAsynLua(string name, LuaFunction func = null)
        {
            StartCoroutine(_LoadResourceAsynLua(name, func));
        }

        public void LoadResourceAsyn(string name, callBackFunc func = null)
        {
            StartCoroutine(_LoadResourceAsyn(name, func));
        }
    }
}
