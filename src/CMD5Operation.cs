/*
 * Loads a list of path, md5 and optional size lines into a dictionary keyed by trimmed path, and
 * appends new entries to a text file under persistentDataPath. The name-only constructor reads
 * that local file. The server constructor instead parses text it is handed, through UptateWWWText.
 * Resolver fills m_dic. WriteOneMd5 holds one appending StreamWriter open until Close or
 * DeleteFile releases it. GetKey and GetMd5Info serve lookups from m_dic only, so lines written
 * after the last Resolver call are not visible until Resolver runs again.
 */
using System;
using System.IO;
using UnityEngine;
using System.Collections.Generic;
public class CMD5Operation
{
    public string m_strName;
    public Dictionary<string, CMD5ItemInfo> m_dic = new Dictionary<string, CMD5ItemInfo>();
    StreamWriter m_swMD5;
    public string filepath = string.Empty;
    public bool m_bIsRosolver = false;
    bool isServerFile = false;
    string m_strHouzhui = ".txt";

    public CMD5Operation(string name)
    {
        this.m_strName = name;
        this.filepath = UnityEngine.Application.persistentDataPath + "/" + this.m_strName + this.m_strHouzhui;
        Resolver();
    }
    /// <summary>
    /// Starts as an empty array, so Resolver on a local file that does not exist parses nothing and
    /// leaves m_dic empty.
    /// </summary>
    string[] strs = new string[0];
    public CMD5Operation(string text, bool isServer, string fileName)
    {
        // filepath is left empty here, because server data comes only from the given text.
        m_strName = fileName;
        isServerFile = isServer;
        UptateWWWText(text);
    }
    public void UptateWWWText(string wwwText)
    {
  
        // Lines ending in "\r\n" keep the '\r', which the Trim in Resolver removes.
        strs = wwwText.Split('\n');
        Resolver();
    }

    public void Close()
    {
        if (this.m_swMD5 != null)
        {
            this.m_swMD5.Close();
            this.m_swMD5 = null;
        }
    }

    public void Resolver()
    {
        // Close runs before the file is read so the open appending writer does not hold the file.
        Close();

        if (!isServerFile)
        {

            // For a local file, strs is replaced only when the file exists. Otherwise the previous
            // contents of strs are parsed again.
            if (File.Exists(this.filepath))
            {
                strs = File.ReadAllLines(this.filepath);
            }
        }


        // Entries are only added, never removed, so calling this again merges. For a repeated path
        // the last line wins: a new md5 that WriteOneMd5 appended replaces the old one.
        for (int i = 0; i < strs.Length; i++)
        {
            string str = strs[i].Trim();
            if (string.IsNullOrEmpty(str))
            {
                continue;
            }
            // Example: "a/b.bundle,abc,1024" gives path "a/b.bundle", md5 "abc" and size 1024.
            // "a/b.bundle,abc" gives size 0.
            string[] arr = str.Split(',');

            if (arr.Length >= 2)
            {
                string path = arr[0];
                string md5 = arr[1];
                int size = 0;

                if (arr.Length > 2)
                {
                    // A non-numeric third field makes int.Parse throw, which stops Resolver before
                    // m_bIsRosolver is set.
                    size = int.Parse(arr[2]);
                }

                CMD5ItemInfo info = new CMD5ItemInfo();
                info.path = path.Trim();
                info.md5 = md5.Trim();
                info.size = size;
                m_dic[path.Trim()] = info;
            }
            else
            {
                DBG.ImportantError("md5码格式不");
            }
        }
        DBG.DEBUG_MSG(m_strName + "  解析完成 总共:" + m_dic.Count);
        m_bIsRosolver = true;
    }

    /// <summary>
    /// A path already in m_dic with this md5 is skipped, but a written line is not added to m_dic.
    /// Writing the same path twice appends two lines, and Resolver keeps the last.
    /// </summary>
    public void WriteOneMd5(string path, string md5, int lenth = 0)
    {
        // A path that is not in m_dic gives an empty string, so any non-empty md5 for a new path
        // is written.
        if (GetKey(path) == md5.Trim())
        {
            return;
        }
        try
        {
            // The writer is opened in append mode the first time and then reused. Exceptions from
            // opening or writing are caught and dropped, so a failed write leaves no line and
            // raises no error.
            if (m_swMD5 == null)
                m_swMD5 = new StreamWriter(this.filepath, true);

            m_swMD5.WriteLine(path.Trim() + "," + md5.Trim() + "," + lenth);
            m_swMD5.Flush();

        }
        catch { }
        finally
        {

        }
    }
    public void DeleteFile()
    {
        // Close releases the appending writer so the file can be deleted.
        Close();
        string temppath = UnityEngine.Application.persistentDataPath + "/" + m_strName + m_strHouzhui;

        if (File.Exists(temppath))
        {
            File.Delete(temppath);
        }
    }


    public string GetKey(string key)
    {
        CMD5ItemInfo info = null;
        // Lookup trims the key the same way Resolver trimmed stored paths. A missing key gives an
        // empty string, never null.
        if (m_dic.TryGetValue(key.Trim(), out info))
        {

        }
        if (info == null)
        {
            return string.Empty;
        }
        else
        {
            return info.md5;
        }
    }


    /// <summary>
    /// Returns null for a missing key; with log set, it also reports the key.
    /// </summary>
    public CMD5ItemInfo GetMd5Info(string key, bool log = false)
    {
        CMD5ItemInfo info = null;
        if (m_dic.TryGetValue(key.Trim(), out info))
        {

        }
        if (log && info == null)
        {
            DBG.ImportantError("key没找到:" + key);
        }

        return info;
    }


}
