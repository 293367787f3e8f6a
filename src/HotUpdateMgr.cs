/*
 * Starts the hot-update flow and defines the record type for MD5 list lines. The manager is
 * created on first access. Init fixes two resource roots, the writable persistentDataPath and the
 * platform folder under streamingAssets, then opens the loading window with a parsing message.
 * LocalResCopy copies the packaged files through LocalResManager and then broadcasts
 * G_Event_FirstCopyLocalFileFinish.
 */
using UnityEngine;
using System.Collections;
using FendaFen;
using Framework.Utils;
using System.Collections.Generic;
using Framework.Manager;

public class HotUpdateMgr
{
    private static HotUpdateMgr instance;

    public string m_strResInRoot = string.Empty;
    public string m_strResOutRoot = string.Empty;
    private string m_strClientMD5File = "ResMd5";
    private string m_strClientCloneMD5File = "ResCloneMd5";

    private CMD5Operation m_ClientMD5;
    private CMD5Operation m_ClientCloneMD5;
    private CMD5Operation m_ServerMD5;

    private string m_strServerVersion = string.Empty;
    private string m_strClientVersion = string.Empty;

    private List<CMD5ItemInfo> m_listDownloadFile = new List<CMD5ItemInfo>();

    public bool m_bVerverCompareFinish = false;

    /// <summary>
    /// Created on first access and kept for the rest of the process.
    /// </summary>
    public static HotUpdateMgr Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new HotUpdateMgr();
            }
            return instance;
        }
    }

    public void Init()
    {
        // Both roots end with '/', so file names can be appended directly.
        m_strResOutRoot = Application.persistentDataPath + "/";
        m_strResInRoot = Application.streamingAssetsPath + "/" + Framework.Util.GetPlatformPath() + "/";
        DBG.DEBUG_MSG("out path:" + m_strResOutRoot);
        LoadingWin.Instance.StartLoading(1, true, true, "解析中...");
    }

    private bool CheckNet()
    {
        return false;
    }

    private void NoWifiContinueDownload()
    {
    }

    public void LocalResCopy()
    {
        LocalResManager.Instance.CopyLocalFile();
        // Dispatched right after CopyLocalFile returns.
        EventCore.dispathRMetaEventByParms(GlobalManager.G_Event_FirstCopyLocalFileFinish);
    }

    private void FirstCopyLocalFileFinish(RMetaEvent e = null)
    {
    }

    private void FirstCopyLocalFileFinish2()
    {
    }

    private void DownloadVersionFinish( WWW www, bool isSuccess, object[] objs )
    {
    }

    private void DownloadResConfigFinish( WWW www, bool isSuccess, object[] objs )
    {
    }

    private void CompareVersionFinish( bool isNeedUpdate )
    {
    }

    private void CopyServerFile()
    {
    }

	private IEnumerator LoadBundleIE( string path, System.Action<int, bool> action, int index, bool isServer )
	{
		yield break;
	}

  	private void LoadServerOneFinish( int index, bool isDownloadSuccess = false )
	{
	}

    public void CompareVersion( System.Action<bool> action )
    {
    }

	private IEnumerator CompareVersionIE( System.Action<bool> action )
    {
		yield break;
	}

	private bool IsNeedUpdateNew( string serverVersion )
	{
        return false;
	}

	public int GetVersionInt( string version )
	{
        return 0;
    }

	private void ClearList()
	{
	}

    public string GetClientVersion()
    {
        return string.Empty;
    }

    public void Close()
    {
    }
}

public class CMD5ItemInfo
{
	public string path;
	public string md5;
	public int isCompare;
	public int size;

	/// <summary>
	/// Expects a comma-separated line whose first two fields are path and MD5. For example,
	/// "ui/login,3f2a" gives path "ui/login" and md5 "3f2a". Further fields are ignored, and
	/// isCompare and size stay 0.
	/// </summary>
	public static CMD5ItemInfo Resolver( string str )
	{
		string[] infostrs = str.Split( ',' );
		return new CMD5ItemInfo(){ path = infostrs[0], md5 = infostrs[1] };
	}
}
