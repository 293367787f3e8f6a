/*
 * Shows a shared loading window that reports progress in one of three ways: counted by events,
 * stepped on a timer, or set directly. StartLoading builds the window from the FirstLoadingWin
 * resource on first use, switches between its progress view and its download-confirm view, and
 * subscribes to G_Event_UpdateOne. CloseLoading hides the window, unsubscribes and schedules its
 * destruction. The class is not a MonoBehaviour, so its coroutines run on PoolManager.Instance.
 */
using UnityEngine;
using System.Collections;
using Framework;
using Framework.Manager;

public class LoadingWin
{
    /// <summary>
    /// 实例
    /// </summary>
    private static LoadingWin instance;
    /// <summary>
    /// Created on first access and kept for the rest of the run.
    /// </summary>
    public static LoadingWin Instance
    {
        get
        {
            if( instance == null)
            {
                instance = new LoadingWin();
            }
            return instance;
        }
    }
    private GameObject m_objLoadingWin;

    private UIProgressBar m_processBar;
    /// <summary>
    /// Together with m_ftotleNum, drives UpdateOneFinish: the bar shows m_fcurNum / m_ftotleNum.
    /// </summary>
    private float m_fcurNum = 0;
    private float m_ftotleNum = 0;
    private bool m_bIsLoading = false;
    /// <summary>
    /// 更新信息
    /// </summary>
    private UILabel m_lblUpdateInfo;
    /// <summary>
    /// 更新版本
    /// </summary>
    private UILabel m_lblVersionInfo;
    private string m_strInfo;

    /// <summary>
    /// While set, CloseLoading does nothing, so other callers cannot close a timed load before the
    /// bar fills.
    /// </summary>
    private bool m_bAutoLoading = false;

    private bool m_showLoading;
    private bool m_showProcess;
    /// <summary>
    /// 开始加载
    /// </summary>
    /// <param name="totleNum">Totle number.</param>
    public void StartLoading(int totleNum, bool showLoading = false, bool showProcess = false, string info = "更新中")
    {
        // A zero total returns before any state changes or the window appears.
        // StartLoadingFixedTime passes -1 to get past this check.
        if ( totleNum == 0)
        {
            return;
        }
        m_showLoading = showLoading;
        m_showProcess = showProcess;
        m_strInfo = info;
        m_bIsLoading = true;
        m_fcurNum = 1;
        m_ftotleNum = totleNum;
        //注册监听事件
        EventCore.addRMetaEventListener("G_Event_UpdateOne", UpdateOneFinish);
        if (m_objLoadingWin == null)
        {
            var prefab = Resources.Load("FirstLoadingWin");
            m_objLoadingWin = GameObject.Instantiate(prefab) as GameObject;
            m_objLoadingWin.name = "UILoading";
            GameObject uiRoot = null;
            // Parents under GameRoot's GUI root when GameRoot exists, otherwise under the scene
            // object named UI Root.
            if (GameRoot.Instance == null)
            {
                uiRoot = GameObject.Find("UI Root");
            }
            else
            {
                uiRoot = GameRoot.Instance.m_GuiRoot;
            }
            Util.SetParent(uiRoot, m_objLoadingWin);
            m_processBar = m_objLoadingWin.transform.FindChild("LoadResBarObj/Progress Bar").GetComponent<UIProgressBar >();
           
        }
        // A very high NGUI panel depth keeps the window drawn above other panels.
        m_objLoadingWin.GetComponent<UIPanel>().depth = 99999;
        // showLoading picks the progress view over the update prompt. showProcess turns on the
        // bar, version label and extra visuals inside the progress view.
        m_objLoadingWin.transform.FindChild("LoadResBarObj").gameObject.SetActive(showLoading);
        m_objLoadingWin.transform.FindChild("Texture").gameObject.SetActive(showProcess);
        m_objLoadingWin.transform.FindChild("UpdateResObj").gameObject.SetActive(!showLoading);
        m_lblUpdateInfo = m_objLoadingWin.transform.FindChild("LoadResBarObj/Label").GetComponent<UILabel>();

        m_lblVersionInfo = m_objLoadingWin.transform.FindChild("lblversion").GetComponent<UILabel>();
        if ( showLoading)
        {
            m_lblVersionInfo.gameObject.SetActive(showProcess);
            m_objLoadingWin.transform.FindChild("LoadResBarObj/CoverPanel").gameObject.SetActive(!showProcess);
            NGUITools.SetActiveChildren(m_objLoadingWin.transform.FindChild("LoadResBarObj/Progress Bar").gameObject, showProcess);
            m_objLoadingWin.transform.FindChild("LoadResBarObj/Texture").gameObject.SetActive(showProcess);
            m_objLoadingWin.transform.FindChild("LoadResBarObj/Sprite").gameObject.SetActive(showProcess);
        }
        else
        {
          var lblTip = m_objLoadingWin.transform.FindChild("UpdateResObj/bg/Tip").GetComponent<UILabel>();

            // Both prompt buttons share one handler, which tells them apart by object name.
            m_objLoadingWin.transform.FindChild("UpdateResObj/BtnRepeatPlay").GetComponent<UIEventListener>().onClick = ConfirmDownload;
            m_objLoadingWin.transform.FindChild("UpdateResObj/BtnExit").GetComponent<UIEventListener>().onClick = ConfirmDownload;
        }
        m_objLoadingWin.SetActive(true);
        m_lblUpdateInfo.text = info;
        // Each start resets the bar to empty.
        m_processBar.value = 0;
    }

    private void CreateLoadingWin()
    {
    }
    /// <summary>
    /// 定时加载
    /// </summary>
    /// <param name="time"></param>
    public void StartLoadingFixedTime(int time)
    {
       
        m_bAutoLoading = true;
        StartLoading(-1, true, false, "加载中..");

        // Each tick adds 0.02, so about 50 ticks fill the bar. With time 200, ticks are 2 seconds
        // apart and the load takes about 100 seconds, so the total in seconds is roughly time / 2.
        float fTime = (float)time / 100;
        PoolManager.Instance.StartCoroutine(StartLoadingFixedTimeIE(fTime));
    }

    IEnumerator StartLoadingFixedTimeIE(float fTime)
    {
        while (true)
        {
            yield return new WaitForSeconds(fTime);
            if (m_processBar != null)
            {
                m_processBar.value += 0.02f;
                if (m_processBar.value >= 1)
                {
                    // The flag is cleared first so this CloseLoading call is not blocked by it.
                    m_bAutoLoading = false;
                    CloseLoading();
                    yield break;
                }
            }
        }
    }
    public void ConfirmDownload(GameObject obj)
    {
        ResourceManager m_resMgr = LuaHelper.GetResManager();
        m_resMgr.resouceInfo.waitNext = false;
        // waitNext is cleared for both buttons. The button named BtnExit shows the progress view
        // and sets confirm; any other button sets confirm false and quits the application.
        if (obj.name.CompareTo("BtnExit") == 0)
        {
            m_objLoadingWin.transform.FindChild("LoadResBarObj").gameObject.SetActive(true);
            m_objLoadingWin.transform.FindChild("UpdateResObj").gameObject.SetActive(false);
            m_resMgr.resouceInfo.confirm = true;
        }
        else
        {
            m_resMgr.resouceInfo.confirm = false;
            Application.Quit();
        }
    }
    /// <summary>
    /// 更新进度
    /// </summary>
    /// <param name="e"></param>
    private void UpdateOneFinish(RMetaEvent e = null)
    {
        if (!m_bIsLoading)
        {
            return;
        }
        // The ratio is taken before the increment. With a total of 4, the first event shows 0.25,
        // the counter becomes 2 and the label shows the info text followed by 2.
        m_processBar.value = m_fcurNum / m_ftotleNum;
        m_fcurNum++;
        m_lblUpdateInfo.text = m_strInfo + m_fcurNum;
    }
    /// <summary>
    /// 停止加载
    /// </summary>
    public void CloseLoading()
    {
        if ( !m_bAutoLoading && m_objLoadingWin != null)
        {
            m_bIsLoading = false;
            m_objLoadingWin.SetActive(false);
            // The window is destroyed later in DestroyLoading, not here.
            PoolManager.Instance.StartCoroutine(DestroyLoading());
            EventCore.removeRMetaEventListener("G_Event_UpdateOne", UpdateOneFinish);
        }
    }

    /// <summary>
    /// Both setters are null-guarded so they can be called before any window exists.
    /// </summary>
    public void SetProgress(float value, string info)
    {
        if (m_processBar != null)
        {
            m_processBar.value = value;
        }
        if (m_lblUpdateInfo != null)
        {
            m_lblUpdateInfo.text = info;
        }
    }

    public void SetVersion(string version)
    {
        if (m_lblVersionInfo != null)
        {
            m_lblVersionInfo.text = "版本号:" + version;
        }
    }
    /// <summary>
    /// 释放资源
    /// </summary>
    /// <returns></returns>
    IEnumerator DestroyLoading()
    {
        yield return new WaitForSeconds(5);
        // Destroys the window only if it is still hidden after five seconds, so a StartLoading in
        // between keeps it. Once it is destroyed, Unity's null check makes the next StartLoading
        // build a new one.
        if (m_objLoadingWin != null && !m_objLoadingWin.activeInHierarchy)
        {
            GameObject.DestroyImmediate(m_objLoadingWin);
        }
    }
}
