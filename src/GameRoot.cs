/*
 * Bootstraps the game from a scene MonoBehaviour. Awake publishes a static Instance and sets
 * AppConst flags on real devices. It registers the preload and first-copy event listeners,
 * initializes GlobalManager, and finds or builds the NGUI root. It then applies screen and input
 * settings, resolves the web host to an IP to rewrite the server URLs, and calls GameFacade
 * StartUp. Each event handler removes its own listener, so it runs once. The pause and focus
 * callbacks share two flags so that the image cache is cleared once per pause cycle.
 */
using UnityEngine;
using Framework;
using System.Net;
using Framework.Utils;

public class GameRoot : MonoBehaviour
{
    public const string GUI_ROOT_NAME = "GUIRoot";
    public static GameRoot Instance;
    public GameObject m_GuiRoot;
    public Camera m_UICamera;

    private void Awake()
    {
        Instance = this;

        // On a real device, DebugMode follows IsUseNewBundle, logging is forced on, and time stats
        // are off.
        if (Util.IsRealDevice())
        {
            if (AppConst.IsUseNewBundle == true)
            {
                AppConst.DebugMode = true;
            }
            else
            {
                AppConst.DebugMode = false;
            }
            AppConst.LogMode = true;
            AppConst.OpenTimeStatsSwith = false;
            AppConst.isEditorReadOutPath = true;
        }

        // Listeners are added before GlobalManager.Init and StartUp, so the handlers are already
        // in place if those calls raise the events.
        EventCore.addRMetaEventListener("G_Event_PreLoadFinish", PreLoadFinish);
        EventCore.addRMetaEventListener("G_Event_FirstCopyServerFileFinish", InitCopyFinish);
        GlobalManager.Instance.Init();

        InitGui();

        
        //临时分辨率
        if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.OSXPlayer)
        {            
            Screen.SetResolution(450, 800, false);
        }

        Application.targetFrameRate = 60;
        RenderSettings.ambientLight = Color.white;
        Input.multiTouchEnabled = false;        //关闭多点输入（清理战场时，否则会有连点bug）
        Application.runInBackground = true;
        Screen.sleepTimeout = -1;

        // Called directly to reset the pause flags before the first pause or focus callback.
        OnEnable();

        //先把域名解析了, 减低第一个请求的延迟, 用静态变量缓存
        IPAddress ipAdress = Util.DnsGetHost(AppConst.WebUrl);
        if(ipAdress != null)
        {
            AppConst.WebUrl = "http://" + ipAdress.ToString() + "/";
            FendaFen.AsyncImageDownload.Url = AppConst.WebUrl + "Res/";
            PlotResource.ServerPath = AppConst.WebUrl + PlotResource.PlatformString + "/";
        }

        Singleton<GameFacade>.Instance.StartUp();
    }

    /// <summary>
    /// 初始化资源拷贝完成后（首次启动）
    /// </summary>
    void InitCopyFinish(RMetaEvent e = null)
    {
        // Removing itself makes this handler a one-shot.
        EventCore.removeRMetaEventListener("G_Event_FirstCopyServerFileFinish", InitCopyFinish);
        HotUpdateMgr.Instance.Close();
        DBG.DEBUG_MSG("资源拷贝完成");
        PoolManager.Instance.Init();        //池管理器
    }

    /// <summary>
    /// 热更新资源下载完成
    /// </summary>
    void PreLoadFinish(RMetaEvent e = null)
    {
        DBG.DEBUG_MSG("PreLoadFinish");

        EventCore.removeRMetaEventListener("G_Event_PreLoadFinish", PreLoadFinish);

        Singleton<GameFacade>.Instance.StartUp();             //初始化Puremvc框架
    }

    /// <summary>
    /// 初始化UI 主要是初始化了UI摄像机和UI根節點
    /// </summary>
    public void InitGui()
    {
        m_GuiRoot = GameObject.Find(GUI_ROOT_NAME);
        // When a GUIRoot already exists in the scene it is reused as is, and m_UICamera and the
        // Util fields are left unset.
        if (m_GuiRoot != null) return;

        GameObject prefab = Resources.Load(GUI_ROOT_NAME) as GameObject;
        m_GuiRoot = (GameObject)Instantiate(prefab);
        m_GuiRoot.name = GUI_ROOT_NAME;

        m_UICamera = m_GuiRoot.GetComponentInChildren<Camera>();
        UIRoot component = m_GuiRoot.GetComponent<UIRoot>();
        // Equal minimum and maximum heights of 1280 keep the UI laid out at 1280 units high on any
        // screen.
        component.scalingStyle = UIRoot.Scaling.Flexible;
        component.minimumHeight = 1280;
        component.maximumHeight = 1280;


        Util.m_objGuiRoot = m_GuiRoot;
        Util.m_transjUICamera = m_GuiRoot.transform.FindChild("Camera");
    }

    #region 游戏暂停逻辑

    /// <summary>
    /// 游戏是否暂停
    /// </summary>
    private bool _isPause;
    private bool _isFocus;

    void OnEnable()
    {
        _isPause = false;
        _isFocus = false;
    }

    //游戏暂停机制
    //unity 安卓返回键会调用2次，一次pause，一次focus
    //经测试 返回键 ispause 是false， focus是true
    //       出此次app，  ispause 是true，  focus 是false
    void OnApplicationPause()
    {
        // Only the first pause of a cycle clears the cache; a repeated pause only sets _isFocus.
        if (_isPause == false)
        {
            //此处的代码一个生命周期只执行一次
            FendaFen.AsyncImageDownload.Instance.DeleteImageCache();
        }
        else
        {
            _isFocus = true;
        }

        _isPause = true;
    }

    //游戏焦点改变
    void OnApplicationFocus()
    {
        // After a pause, the first focus call sets _isFocus and the next one clears both flags, so
        // the following pause clears the cache again.
        if (_isFocus)
        {
            _isPause = false;
            _isFocus = false;
        }
        if (_isPause)
        {
            _isFocus = true;
        }
    }
    #endregion
}
