/*
 * Decides which plot asset files need downloading by comparing MD5 listings: a server listing
 * fetched from AppConst.WebUrl, a client listing, and a clone listing that records files
 * downloaded since. ResolverPoltResList expands "|"-separated prefab names into bundle and
 * manifest file names, and ComparePlot keeps the server entries that are missing locally or whose
 * MD5 differs. GetPoltSize reports the total size of those entries to a script callback.
 * DownloadPlot fetches them, writes them under m_strResOutRoot, records each in the clone listing,
 * and merges the clone into the client listing when all succeed. Init must run first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Framework.Core;
using LuaInterface;
using System.IO;
using FendaFen;

namespace Framework.Manager
{
    public class PlotManager
    {
        /// <summary>
        /// Client and clone listings are opened in Init. The server listing stays null until a
        /// download of it succeeds.
        /// </summary>
        public CMD5Operation m_plotClientMD5;
        public CMD5Operation m_plotClientCloneMD5;
        CMD5Operation m_plotServerMD5;
        string m_strResOutRoot;




        /// <summary>
        /// Lazily created singleton, not thread-guarded.
        /// </summary>
        static PlotManager instance;

        public static PlotManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new PlotManager();
                }

                return PlotManager.instance;
            }
        }



        List<CMD5ItemInfo> m_listPlotMd5Info = new List<CMD5ItemInfo>();

        bool m_bIsPlotCompare;//是否剧情对比过了
        /// <summary>
        /// Set only after the server listing has been parsed. GetPoltSize checks it to decide
        /// whether to fetch the listing again.
        /// </summary>
        bool m_bIsDownloadPlotServerFinish;//服务器剧情md5是否下载完成



        /// <summary>
        /// Loads both local listings and starts fetching the server listing asynchronously.
        /// DownloadServerPlotMd5Finish handles the result.
        /// </summary>
        public void Init()
        {
            m_strResOutRoot = HotUpdateMgr.Instance.m_strResOutRoot;
            // HotUpdateMgr.Init is never called, so its out root may be empty: the write path stands in.
            if (string.IsNullOrEmpty(m_strResOutRoot)) m_strResOutRoot = Util.WritePath;
            m_plotClientMD5 = new CMD5Operation(EditorPlot.Instance.m_strPlotMd5FileName);
            m_plotClientCloneMD5 = new CMD5Operation(EditorPlot.Instance.m_strPlotCloneMd5FileName);
            CYTAVELUtilManager.Instance.StartWWW(AppConst.WebUrl + EditorPlot.Instance.m_strPlotMd5FileName, DownloadServerPlotMd5Finish, true, null);
        }
        

        //计算每个剧情需要的下载大小
        public void GetPoltSize(string resList, LuaFunction luafunc,int flat = -1)
        {
            //安装包里面自带的ID
            if (Util.IsExsitInArr(flat, EditorPlot.Instance.m_arrChapterID))
            {
                // Chapters in m_arrChapterID, and empty resource lists, report 0 without touching
                // any listing.
                luafunc.Call(0d);
                return;
            }

            if (string.IsNullOrEmpty(resList))
            {
                luafunc.Call(0d);
                return;
            }
            // The argument order here must match the casts in DownloadPlotMd5Finish: callback,
            // flat, resList.
            object[] objs = new object[3];
            objs[0] = luafunc;
            objs[1] = flat;
            objs[2] = resList;
            // If the server listing has not arrived yet, a fresh download is started and the size
            // is computed in its callback.
            if (!m_bIsDownloadPlotServerFinish)
            {
                CYTAVELUtilManager.Instance.StartWWW(AppConst.WebUrl + EditorPlot.Instance.m_strPlotMd5FileName, DownloadPlotMd5Finish, true, objs);
            }
            else
            {
                GetPoltSize2(resList, luafunc, flat);
            }
        }

        /// <summary>
        /// On success this also caches the listing, so later GetPoltSize calls skip the download.
        /// </summary>
        void DownloadPlotMd5Finish(WWW www, bool downloadSuccess,object[] objs)
        {
            LuaFunction luafunc  = (LuaFunction)objs[0];
            int flat  = (int)objs[1];
            string resList  = (string)objs[2];
            if (downloadSuccess)
            {
                m_plotServerMD5 = new CMD5Operation(www.text, true, "plotServer");
                m_bIsDownloadPlotServerFinish = true;
                GetPoltSize2(resList, luafunc, flat, true);
            }
            else
            {
                // The failure path reports -3 to the callback through GetPoltSize2.
                GetPoltSize2(resList, luafunc, flat, false);
                DBG.ImportantError("网络不好 下载剧情Md5失败");
            }
        }
        /// <summary>
        /// Reports -3 when the listing download failed. Otherwise it sums the sizes of the outdated
        /// entries; for example, sizes 120 and 80 report 200 along with flat.
        /// </summary>
        void GetPoltSize2(string resList, LuaFunction luafunc, int flat,bool isDownLoadSuccess = true)
        {
            int downloadPlotSize = 0;
            if (!isDownLoadSuccess)
            {
                luafunc.Call(-3, flat);
                return;
            }
            //只是计算大小算了 没已经对比过了 不需要对比了
            List<CMD5ItemInfo> list = ComparePlot(resList);
            for (int i = 0; i < list.Count; i++)
            {
                downloadPlotSize += list[i].size;
            }
            DBG.DEBUG_MSG("需要下载的总大小:" + downloadPlotSize + "K   需要下载的数量:" + list.Count);
            luafunc.Call(downloadPlotSize, flat);
        }


        /// <summary>
        /// Coroutine that calls luafunc(-3) and stops if the server listing is absent, without
        /// fetching it. Per file it reports the size on success or -2 on failure, and it always
        /// ends with -1.
        /// </summary>
        public IEnumerator DownloadPlot(string resList, LuaFunction luafunc, int flat = -1)
        {
            //还没下载下来就继续下载
            if (m_plotServerMD5 == null)
            {
                DBG.ImportantError("服务器剧情md5还没下载好");
                luafunc.Call(-3, flat);
                yield break;
            }
            List<CMD5ItemInfo> list = ComparePlot(resList);

            // Counts files not yet written. A successful file decrements it, so after the loop it
            // holds the number of failures.
            int arryLength = list.Count;//下载的剧情数量

            // Stays false when nothing needs downloading. In that case the listings are not
            // merged, and the log reports 0 failures.
            bool isDownload = false;
            for (int i = 0; i < list.Count; i++)
            {
                isDownload = true;
                bool isDownloadSuccess = true;
                CMD5ItemInfo md5info = list[i];
                string path = md5info.path; 
                
                // The remote path is the web root, the platform folder and the listed path. The
                // local path is the listed path lowercased.
                string dowloadpath = AppConst.WebUrl + Util.GetPlatformPath() + "/" + path;
                WWW www = new WWW(dowloadpath);
                yield return www;
                if (www.error != null)
                {
                    isDownloadSuccess = false;
                    DBG.ImportantError("下载 path:" + dowloadpath + "   时出错");
                    luafunc.Call(-2, flat);
                }
                // A path that resolves outside the output root, for example one containing "..",
                // is reported as a failure and never written.
                if (isDownloadSuccess && !IsUnderResOutRoot(m_strResOutRoot + path.ToLower()))
                {
                    isDownloadSuccess = false;
                    DBG.ImportantError("下载 path:" + path + "   写入位置无效");
                    luafunc.Call(-2, flat);
                }
                if (isDownloadSuccess)
                {
                    if (!Directory.Exists(m_strResOutRoot))
                    {
                        Directory.CreateDirectory(m_strResOutRoot);
                    }
                    // Missing directories are created before writing, and an existing file is
                    // removed first.
                    string writepath = m_strResOutRoot + path.ToLower();
                    string dir = CYTAVELUtilManager.Instance.GetDir(writepath);
                    if (!Directory.Exists(dir))
                    {
                        Directory.CreateDirectory(dir);
                    }
                    if (File.Exists(writepath))
                    {
                        File.Delete(writepath);
                    }
                    File.WriteAllBytes(writepath, www.bytes);
                    
                    //写在Clone 文件里面
                    m_plotClientCloneMD5.WriteOneMd5(md5info.path, md5info.md5, md5info.size);
                    

                    // Success reports the listing's size for the file, not the number of bytes
                    // received.
                    luafunc.Call(md5info.size, flat);
                    arryLength--;
                }

                // The request is disposed on both success and failure. A 0.01 s wait separates
                // files.
                www.Dispose();
                yield return new WaitForSeconds(0.01f);
            }
            // Both listings are closed before CombineFile reads them by path.
            m_plotClientCloneMD5.Close();
            m_plotClientMD5.Close();
            // Merges only when every file succeeded. After a partial failure, the successful
            // entries stay recorded in the clone listing only.
            if (arryLength == 0 && isDownload)
            {
                CYTAVELUtilManager.Instance.CombineFile(m_plotClientMD5.filepath, m_plotClientCloneMD5.filepath);
                DBG.DEBUG_MSG("剧情全部下载完成 一共 " + list.Count +" 个");
            }
            else
            {
                DBG.DEBUG_MSG("剧情下载失败个数: " + arryLength +" 个");
            }
            // The closing -1 is sent whether or not the merge happened.
            luafunc.Call(-1, flat);
        }

        /// <summary>
        /// Both paths are resolved to absolute form, and the target must start with the root and be
        /// strictly longer. Under root "/data/res/", "/data/res/plot/a" passes, while
        /// "/data/res/../x" resolves to "/data/x" and fails. The root itself also fails.
        /// </summary>
        bool IsUnderResOutRoot(string writepath)
        {
            string root = string.IsNullOrEmpty(m_strResOutRoot) ? Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar : m_strResOutRoot;
            string fullRoot = Path.GetFullPath(root);
            string fullPath = Path.GetFullPath(writepath);
            return fullPath.Length > fullRoot.Length && fullPath.StartsWith(fullRoot, System.StringComparison.Ordinal);
        }

        /// <summary>
        /// Returns the deduplicated file list in first-seen order. Each dependency contributes its
        /// bundle file and that file's ".manifest". The dictionary serves only as a set of trimmed
        /// names.
        /// </summary>
        public List<string> ResolverPoltResList(string resList,bool toLower = true)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            List<string> result = new List<string>();
            // Names are split on '|' and lowercased. Blank entries and names without "plot" are
            // skipped.
            string[] arrResList = resList.Split('|');
            for (int j = 0; j < arrResList.Length; j++)
            {
                string prefabName = arrResList[j].ToLower();
                if (string.IsNullOrEmpty(prefabName.Trim()))
                {
                    continue;
                }
                if (prefabName.IndexOf("plot") == -1)
                {
                    continue;
                }
                // Window prefabs containing "plotwin" or "plotstopwin" are excluded even though
                // they contain "plot".
                if (prefabName.IndexOf("plotwin") != -1 || prefabName.IndexOf("plotstopwin") != -1)
                {
                    continue;
                }
                // The name is already lowercased here, so the prefix is tested in lower case.
                if (!prefabName.StartsWith("resexport"))
                {
                    // With toLower false, this prefix keeps its capitals while the rest of the
                    // name is lowercase.
                    prefabName = "ResExport/" + prefabName;

                }
                if (toLower)
                {
                    prefabName = prefabName.ToLower();
                }
                List<string> arryIn = PoolManager.Instance.GetDependencies(prefabName, null);
                for (int i = 0; i < arryIn.Count; i++)
                {
                    string item = arryIn[i];
                    // A dependency that already ends with the bundle suffix is used as is.
                    // Otherwise the suffix is appended before the ".manifest" name is formed.
                    if (item.EndsWith(PoolManager.Instance.m_strBundleHouzhui))
                    {
                        string key1 = item;
                        string key2 = item + ".manifest";
                        if (!dic.ContainsKey(key1.Trim()))
                        {
                            dic.Add(key1.Trim(), key1);
                            result.Add(key1.Trim());
                        }
                        if (!dic.ContainsKey(key2.Trim()))
                        {
                            dic.Add(key2.Trim(), key2);
                            result.Add(key2.Trim());
                        }
                    }
                    else
                    {
                        string key1 = item + PoolManager.Instance.m_strBundleHouzhui;
                        string key2 = key1 + ".manifest";
                        if (!dic.ContainsKey(key1.Trim()))
                        {
                            dic.Add(key1.Trim(), key1);
                            result.Add(key1.Trim());
                        }
                        if (!dic.ContainsKey(key2.Trim()))
                        {
                            dic.Add(key2.Trim(), key2);
                            result.Add(key2.Trim());
                        }
                    }
                }
            }
            return result;
        }





        
        /// <summary>
        /// 去对比剧情版本的文件
        /// </summary>
        List<CMD5ItemInfo> ComparePlot(string resList)
        {
            // Needs the server listing to be loaded. A file with no server entry is skipped,
            // because there is nothing to fetch.
            List<CMD5ItemInfo> listArray = new List<CMD5ItemInfo>();
            List<string> ResolverPoltResListresults = ResolverPoltResList(resList);
            for (int i = 0; i < ResolverPoltResListresults.Count; i++)
            {
                string prefabName = ResolverPoltResListresults[i];



                CMD5ItemInfo serverInfo = m_plotServerMD5.GetMd5Info((prefabName), true);

                // The clone listing is checked first, so a file downloaded since install is
                // compared by its newer MD5.
                CMD5ItemInfo clientCloneMd5Info = m_plotClientCloneMD5.GetMd5Info((prefabName), false);
                if (clientCloneMd5Info == null)
                {
                    clientCloneMd5Info = m_plotClientMD5.GetMd5Info((prefabName), false);
                }


                if (clientCloneMd5Info == null)
                {
                    if (serverInfo != null)
                    {
                        listArray.Add(serverInfo);
                    }
                }
                else
                {
                    // Matching MD5s mean the local copy is current. A mismatch or a missing local
                    // entry queues the server entry.
                    if (serverInfo != null && serverInfo.md5 == clientCloneMd5Info.md5)
                    {
                        continue;
                    }
                    if (serverInfo != null)
                    {
                        listArray.Add(serverInfo);
                    }
                }
            }
            return listArray;
        }
        /// <summary>
        /// 下载剧情版本描述文件
        /// </summary>
        public void DownloadServerPlotMd5Finish(WWW www,bool flat,object[] objs)
        {
            // On success the listing is cached and the flag set. On failure only an error is
            // logged, and GetPoltSize fetches the listing again later.
            if(flat)
            {
                m_plotServerMD5 = new CMD5Operation(www.text, true, "plotServer");
                m_bIsDownloadPlotServerFinish = true;
            }
            else
            {
                DBG.ImportantError("网络部好  下载剧情md5失败");
            }
        }

    }
}
