/*
 * Shared helper, created on first use, for loading, file and random-pick chores. StartWWW runs a
 * download coroutine on PoolManager.Instance and reports the outcome to a callback. CopyFile and
 * CombineFile rewrite the old-path text file from the new-path file and then delete the new-path
 * file. GetDir trims a path down to its folder. The CalPre overloads make threshold-based random
 * picks.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System;

public class CYTAVELUtilManager
{
    private static CYTAVELUtilManager instance = null;

    public static CYTAVELUtilManager Instance
    {
        get
        {
            if (instance == null)
                {
                instance = new CYTAVELUtilManager();
                }
            return instance;
        }
    }

    /// <summary>
    /// Returns at once because the load runs as a coroutine hosted on PoolManager.Instance, so the
    /// callback fires on a later frame.
    /// </summary>
    public void StartWWW(string path, Action<WWW, bool, object[]> action, bool isServer = false, object[] objs = null)
    {
        PoolManager.Instance.StartCoroutine(StartWWWIE(path, action, isServer, objs));
    }

    IEnumerator StartWWWIE(string path, Action<WWW, bool, object[]> action, bool isServer = false, object[] objs = null)
    {
        bool isDownloadSuccess = true;

        if (!isServer)
        {
            if (Application.platform != RuntimePlatform.Android)
                {
                path = "file:///" + path;
                }
        }

        WWW www = new WWW(path);
        yield return www;

        // A failed load still reaches the callback with the flag set to false, so callers must
        // check that flag before reading the data.
        if (www.error != null)
                {
            DBG.DEBUG_MSG("下载 path:" + path + "   时出错");
            isDownloadSuccess = false;
                }
        action.Invoke(www, isDownloadSuccess, objs);
        // Disposed as soon as the callback returns, so the callback must read what it needs from
        // www right away.
        www.Dispose();
            }

    /// <summary>
    /// 拷贝文件
    /// </summary>
    /// <param name="oldpath"></param>
    /// <param name="newpath"></param>
    public void CopyFile(string oldpath, string newpath)
    {
        // Replaces oldpath with newpath's lines and deletes newpath; when newpath is missing,
        // nothing happens.
        if (File.Exists(newpath))
        {
            string[] str = File.ReadAllLines(newpath);

            if (File.Exists(oldpath))
                    {
                File.Delete(oldpath);
            }
            File.WriteAllLines(oldpath, str);
            File.Delete(newpath);
                    }
                }

    /// <summary>
    /// 合并两个文件，如果存在就选用新的
    /// </summary>
    /// <param name="oldpath"></param>
    /// <param name="newpath"></param>
    public void CombineFile(string oldpath, string newpath)
    {
        if (File.Exists(oldpath) && File.Exists(newpath))
        {
            string[] update = File.ReadAllLines(oldpath);
            string[] server = File.ReadAllLines(newpath);

            Dictionary<string, string> dic = new Dictionary<string, string>();

            // Lines from newpath are added first, so for a duplicate parsed path the newpath line
            // wins. Example: newpath holds A, and oldpath holds A and B; the result is newpath's A
            // plus oldpath's B, giving 2 lines from 3.
            for (int i = 0; i < server.Length; i++)
            {
                string s = server[i];
                CMD5ItemInfo info = CMD5ItemInfo.Resolver(s);
                string path = info.path;
                if (!dic.ContainsKey(path))
                {
                    dic.Add(path, s);
                }
            }

            for (int i = 0; i < update.Length; i++)
            {
                string s = update[i];
                CMD5ItemInfo info = CMD5ItemInfo.Resolver(s);
                string path = info.path;
                if (!dic.ContainsKey(path))
                {
                    dic.Add(path, s);
                }
            }

            DBG.DEBUG_MSG("合并文件 总行数:" + (update.Length + server.Length) + "    合并后行数:" + dic.Count);

            File.Delete(oldpath);
            string[] tmp = new string[dic.Count];
            int index = 0;
            foreach (KeyValuePair<string, string> item in dic)
                    {
                tmp[index] = item.Value;
                index++;
                    }

            File.WriteAllLines(oldpath, tmp);
            File.Delete(newpath);
                }
            }

    /// <summary>
    /// Strips the m_strBundleHouzhui text, then drops the last slash segment: a/b/c gives a/b, and
    /// a path without a slash gives an empty string.
    /// </summary>
    public string GetDir(string path)
    {
        string tmp = path.Replace(PoolManager.Instance.m_strBundleHouzhui, string.Empty);
        string[] nn = tmp.Split('/');
        string dir = string.Empty;

        for (int i = 0; i < nn.Length - 1; i++)
        {
            dir += nn[i];

            if (i != nn.Length - 2)
            {
                dir += "/";
            }
        }

        return dir;
    }

    /// <summary>
    /// Returns the first entry greater than a random draw in [0, totle), or 0. With {3000, 7000}, a
    /// draw of 5000 gives 7000 and a draw of 8000 gives 0.
    /// </summary>
    public int CalPre(List<int> listPre, int totle = 10000)
    {
        System.Random r = new System.Random();
        int pre = r.Next(0, totle);

        int currValue = 0;
        for (int i = 0; i < listPre.Count; i++)
        {
            if (pre < listPre[i])
            {
                currValue = listPre[i];
                break;
            }
        }

        return currValue;
    }
    /// <summary>
    /// pre值为在总量totle中所占的份额
    /// </summary>
    /// <param name="pre"></param>
    /// <returns></returns>
    public int CalPre(int pre, int totle = 10000)
    {
        // Returns pre with a chance of pre/totle and 0 otherwise; pre 2500 against 10000 is a
        // one-in-four chance.
        List<int> listPre = new List<int>();
        listPre.Add(pre);

        return CalPre(listPre, totle);
    }
}
