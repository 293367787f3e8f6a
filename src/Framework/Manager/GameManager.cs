/*
 * Boots the client as a persistent MonoBehaviour. Awake stores the static instance, takes the UI
 * camera and root from GameRoot, starts the Lua runtime and sets up skills. Startup can then go
 * through GotoLogin, which loads the login and loading-window bundles from the build manifest
 * before starting Lua. It can also go through CheckVersion, whose download callback swaps between
 * a confirm prompt and a progress bar and, on "ok", runs FinishDownload to load game scripts,
 * views and data. Each path sets a target percent, and Update moves the shown percent toward it
 * every frame, closing the loading window at 100 once no download is running.
 */
using System.Collections;
using System.Collections.Generic;
using FendaFen;
using UnityEngine;
using Framework.Utils;
using System;

namespace Framework.Manager
{
    /// <summary>
    /// Keeps its live instance in m_Instance. The static helpers below go through it, so they need
    /// Awake to have run first.
    /// </summary>
    public class GameManager : LuaBehaviour
    {
        public const string GAME_VERSION_FILE = "Version";
        public const string GUI_ROOT_NAME = "GUIRoot";
        public const string LOADING_NAME = "LoadingWin";
        public const string LOGIN_NAME = "LoginWin";
        public const string DEBUG_NAME = "DebugWin";
        /// <summary>
        /// Set in Awake. MyStartCoroutine and other static callers reach the component through it.
        /// </summary>
        public static GameManager m_Instance;

        private MainGameManager m_MaingameManager;
        public GameObject m_GuiRoot;
        public Camera m_UICamera;
        GameObject m_DebugObj;
        public bool m_isLoading;
        public bool m_isDownloading;
        /// <summary>
        /// Percent points per second: Update adds Time.deltaTime * m_loadingSpeed each frame.
        /// InitLoadingWin overwrites it with 300 and InitDownloadWin with 200.
        /// </summary>
        public float m_loadingSpeed = 30; //百分比
        /// <summary>
        /// Cap for the shown percent. The bar stops here until a later step raises it, and the
        /// window closes only once this is 100.
        /// </summary>
        public int m_targetPercent = 80; //百分比
        public AssetBundle m_loginAsset;
        public AssetBundle m_loadingAsset;
        GameObject m_loadingWin;
		/// <summary>
		/// Shown percent from 0 to 100. Update moves it toward m_targetPercent and divides it by
		/// 100 for the bar.
		/// </summary>
		public float m_currentPercent;
        UIProgressBar m_processBar;
        /// <summary>
        /// Manifest paths of the bundles GotoLogin has loaded: the login prefab's dependencies
        /// first, then the login and loading windows.
        /// </summary>
        public List<string> loadedResource = new List<string>();

        /// <summary>
        /// The instance is stored before Init, so code reached from Init can already use
        /// m_Instance.
        /// </summary>
        void Awake()
        {
            m_Instance = this;
            Init();
        }

        void Init()
        {
            Util.Log("persistentDataPath=" + Application.persistentDataPath);
            Util.Log("streamingAssetsPath=" + Application.streamingAssetsPath);
            Util.Log("dataPath=" + Application.dataPath);
            Util.Log("Application.platform=" + Application.platform);
            // The object outlives scene loads, so the loading window, coroutines and Lua ticking
            // keep running across scenes.
            DontDestroyOnLoad(gameObject); //防止销毁自己
            InitGui();
            InitNew();
          
            // Runs last, after InitNew has started Lua and loaded the startup scripts.
            SkillManager.Instance.Init();


        }
        public void InitGui()
        {
            // Copied once here, so later changes on GameRoot are not seen through UiCamera.
            m_UICamera = GameRoot.Instance.m_UICamera;
            m_GuiRoot = GameRoot.Instance.m_GuiRoot;

        }

        /// <summary>
        /// Lets static code start a coroutine on the live instance. It needs Awake to have set
        /// m_Instance.
        /// </summary>
        public static Coroutine MyStartCoroutine(IEnumerator routine)
        {
            return m_Instance.StartCoroutine_Auto(routine);
        }

        public Camera UiCamera
        {
            get
            {

                return m_UICamera;
            }
        }

        //加载UI界面时显示
        public void InitLoadingWin()
        {
            // In the new bundle mode the window comes from Resources. Otherwise it comes from
            // m_loadingAsset, so GotoLogin must have loaded that bundle first.
            if (AppConst.IsUseNewBundle)
            {
                UnityEngine.Object obj = Util.LoadResource("ResExport/Windows/LoadingWin");
                m_loadingWin = GameObject.Instantiate(obj) as GameObject;
            }
            else
            {
                m_loadingWin = GameObject.Instantiate(m_loadingAsset.LoadAsset(LOADING_NAME)) as GameObject;

            }
            m_loadingWin.name = LOADING_NAME;
            m_isLoading = true;
            m_currentPercent = 0;
            // Starting at 0 with target 80 and 300 points per second, the bar reaches 80 in about
            // 0.27 s and holds there until something sets the target to 100.
            m_targetPercent = 80;
            m_loadingSpeed = 300;
            Util.SetParent(Util.GetUIRoot(), m_loadingWin);
            // The high depth draws the window above other NGUI panels.
            m_loadingWin.GetComponent<UIPanel>().depth = 99999;
            // Shows the progress part and hides the update prompt.
            m_loadingWin.transform.FindChild("LoadResBarObj").gameObject.SetActive(true);
            m_loadingWin.transform.FindChild("UpdateResObj").gameObject.SetActive(false);
            m_processBar = m_loadingWin.transform.FindChild("LoadResBarObj/Progress Bar").GetComponent<UIProgressBar>();
        }
        //升级下载界面时显示
        public void InitDownloadWin(bool showLoading, bool showProcess)
        {
            // "loading" follows "confirm": the confirm window gives way to the new one.
            if (m_loadingWin != null) Destroy(m_loadingWin);
            // Any earlier window is destroyed first, so each call leaves a single LoadingWin. Its
            // source follows the same bundle-mode rule as InitLoadingWin.
            m_loadingWin = GameObject.Instantiate(AppConst.IsUseNewBundle ? Util.LoadResource("ResExport/Windows/LoadingWin") : m_loadingAsset.LoadAsset(LOADING_NAME)) as GameObject;
            m_loadingWin.name = LOADING_NAME;
            m_isLoading = true;
            m_currentPercent = 0;
            // A target of 0 keeps the bar still until CheckVersion receives a "download|n" or
            // "www|n" message that raises it.
            m_targetPercent = 0;
            m_loadingSpeed = 200;
            Util.SetParent(Util.GetUIRoot(), m_loadingWin);
            m_loadingWin.GetComponent<UIPanel>().depth = 99999;
            // showLoading chooses the progress part over the update prompt. CheckVersion passes
            // (false, true) for "confirm" and (true, true) for "loading".
            m_loadingWin.transform.FindChild("LoadResBarObj").gameObject.SetActive(showLoading);
            m_loadingWin.transform.FindChild("Texture").gameObject.SetActive(showProcess);
            m_loadingWin.transform.FindChild("UpdateResObj").gameObject.SetActive(!showLoading);
            if (showLoading)
            {
                // With both flags true, the cover panel is hidden and the bar, its texture and
                // sprite are shown. The Lua SetLoadingText call receives the label and
                // !showProcess.
                m_loadingWin.transform.FindChild("LoadResBarObj/CoverPanel").gameObject.SetActive(!showProcess);
                CallMethod("SetLoadingText",m_loadingWin.transform.FindChild("LoadResBarObj/Label").gameObject, !showProcess);
                NGUITools.SetActiveChildren(m_loadingWin.transform.FindChild("LoadResBarObj/Progress Bar").gameObject, showProcess);
                m_loadingWin.transform.FindChild("LoadResBarObj/Texture").gameObject.SetActive(showProcess);
                m_loadingWin.transform.FindChild("LoadResBarObj/Sprite").gameObject.SetActive(showProcess);
            }

            // Looked up even when the prompt is shown, so Update always has a bar to set.
            m_processBar = m_loadingWin.transform.FindChild("LoadResBarObj/Progress Bar").GetComponent<UIProgressBar>();
            if (!showLoading)
            {
                UILabel tip = m_loadingWin.transform.FindChild("UpdateResObj/bg/Tip").GetComponent<UILabel>();
                // Both buttons call ConfirmDownload, which tells them apart by object name.
                m_loadingWin.transform.FindChild("UpdateResObj/BtnRepeatPlay").GetComponent<UIEventListener>().onClick = ConfirmDownload;
                m_loadingWin.transform.FindChild("UpdateResObj/BtnExit").GetComponent<UIEventListener>().onClick = ConfirmDownload;
            }

        }

        /// <summary>
        /// Clears waitNext to release the waiting downloader, then acts on the button name. The
        /// object named BtnExit hides the prompt, shows the bar and sets confirm true; any other
        /// name sets confirm false and quits the application.
        /// </summary>
        public void ConfirmDownload(GameObject obj)
        {
            ResourceManager rm = LuaHelper.GetResManager();
            rm.resouceInfo.waitNext = false;
            if (obj.name.CompareTo("BtnExit") == 0)
            {
                m_loadingWin.transform.FindChild("LoadResBarObj").gameObject.SetActive(true);
                m_loadingWin.transform.FindChild("UpdateResObj").gameObject.SetActive(false);
                rm.resouceInfo.confirm = true;
            }
            else
            {
                rm.resouceInfo.confirm = false;
                Application.Quit();
            }
        }

        //检查版本更新，在线下载游戏最新资源
        public void CheckVersion()
        {
            ResourceManager rm = LuaHelper.GetResManager();
            // The callback receives status strings from checkDownload. A plain status is handled
            // in the if-chain and still reaches the split below, where it matches neither prefix;
            // only "failed" returns early.
            StartCoroutine(rm.checkDownload(delegate(string str)
            {
                if (str.CompareTo("confirm") == 0)
                {
                    this.InitDownloadWin(false, true);
                }
                else if (str.CompareTo("loading") == 0)
                {
                    this.InitDownloadWin(true, true);
                }
                else if (str.CompareTo("ok") == 0)
                {
                    // No "www" message follows when no bundle is to be loaded: the download is over.
                    m_isDownloading = false;
                    // The resources are in place: GameRoot.InitCopyFinish starts the pool (bundle manifest).
                    EventCore.dispathRMetaEventByParms(GlobalManager.G_Event_FirstCopyServerFileFinish);
                    // FinishDownload later raises the target to 100, which lets Update close the
                    // window.
                    StartCoroutine(FinishDownload());
                }
                else if (str.CompareTo("failed") == 0)
                {
                    return;
                }if( str.CompareTo( "getWWW" ) == 0 )
				{
					LuaManager.DoFile("Logic/WWWList");
				}
                // For "download|45", strs is ["download", "45"]: the target becomes 45 and
                // m_isDownloading turns true, which keeps the window open even at 100. "www|n"
                // sets the target the same way but clears the flag.
                string[] strs = str.Split('|');
                if (strs.Length > 0)
                {
                    if (strs[0].CompareTo("download") == 0)
                    {
                        m_targetPercent = int.Parse(strs[1]);
                        m_isDownloading = true;
                    }
                    else if (strs[0].CompareTo("www") == 0)
                    {
                        m_isDownloading = false;
                        m_targetPercent = int.Parse(strs[1]);
                    }
                }
            }));
        }

        /// <summary>
        /// Loads game logic once resources are ready, pausing 0.02 s between steps so the work
        /// spreads over several frames. It ends by setting the target to 100, which lets Update
        /// close the loading window, and by calling the Lua EnterGame.
        /// </summary>
        IEnumerator FinishDownload()
        {
            yield return new WaitForEndOfFrame();

            LuaManager.DoFile("Logic/Require");

            yield return new WaitForSeconds(0.02f);

            m_MaingameManager = Singleton<MainGameManager>.Instance;
            m_MaingameManager.Init();
            yield return new WaitForSeconds(0.02f);

            // Each view name returned by Lua is run as View/<name>. Empty names and the loading
            // and login windows are skipped; the login view was already run at startup.
            object[] views = CallMethod("GetLuaViews");

            foreach (object view in views)
            {
                string viewName = view.ToString();
                if (string.IsNullOrEmpty(viewName) || viewName.CompareTo(GameManager.LOADING_NAME) == 0 || viewName.CompareTo(GameManager.LOGIN_NAME) == 0)
                    continue;
                LuaManager.DoFile("View/" + viewName);
                yield return new WaitForSeconds(0.02f);
            }
            DataManager.InitMusic();
            DataManager.InitData();
            // The plot MD5 build runs as a coroutine on PoolManager, so it can carry on after this
            // coroutine ends.
            PoolManager.Instance.StartCoroutine( EditorPlot.Instance.BuildPlotMd5IE() );
            m_targetPercent = 100;
            CallMethod("EnterGame");
        }

        //游戏第1次进入时加载，仅仅加载登录和加载界面资源
        public IEnumerator GotoLogin()
        {
            // Dropping the last character of BundlePath makes the path point at the platform's
            // manifest bundle, which is named after the bundle folder. On a load error the routine
            // logs and stops, leaving the windows and Lua unstarted.
            string path = ResouceInfo.GetFilePath(Util.BundlePath.Substring(0, Util.BundlePath.Length - 1));//当前游戏选择的 iOS或Android 

            DBG.DEBUG_MSG("manifest  path:" + path);
            WWW wwwd = new WWW(path);
            yield return wwwd;

            if (wwwd.error != null)
            {
                Util.LogError(wwwd.error + ", url = " + wwwd.url);
                yield break;
            }
            AssetBundleManifest manifest = wwwd.assetBundle.LoadAsset("AssetBundleManifest") as AssetBundleManifest;
            DBG.DEBUG_MSG("manifest:" + manifest);
            // Unload(false) frees the bundle but keeps the already loaded manifest object usable.
            wwwd.assetBundle.Unload(false);
            wwwd.Dispose();

            string loginStr = "assets/resources/resexport/windows/loginwin.prefab";
            string loadingStr = "assets/resources/resexport/windows/loadingwin.prefab";
            // The login prefab's dependencies are loaded one request at a time. Each bundle stays
            // loaded so the login prefab can resolve its references, and its path is recorded in
            // loadedResource.
            string[] dps = manifest.GetAllDependencies(loginStr);
            for (int i = 0; i < dps.Length; i++)
            {
                WWW www0 = new WWW(ResouceInfo.GetFilePath(dps[i]));
                yield return www0;
                AssetBundle ab = www0.assetBundle;
                loadedResource.Add(dps[i]);
            }
            //普通加载
            WWW www = new WWW(ResouceInfo.GetFilePath(loginStr));
            yield return www;
            WWW www2 = new WWW(ResouceInfo.GetFilePath(loadingStr));
            yield return www2;
            // Both bundles stay loaded, and InitLoadingWin reads the loading window from
            // m_loadingAsset right after.
            m_loginAsset = www.assetBundle;
            m_loadingAsset = www2.assetBundle;
            www.Dispose();
            www2.Dispose();
            loadedResource.Add(loginStr);
            loadedResource.Add(loadingStr);

            InitLoadingWin();
            // From here on, Update, LateUpdate and FixedUpdate tick the Lua manager.
            m_Initialize = true;
            Caching.CleanCache();

            Util.Log("init lua");
            // Lua search paths are added in this order: the writable folder, the project data
            // folder, then a relative Lua folder.
            Util.AddLuaPath(Util.WritePath + "Lua/");
            Util.AddLuaPath(Application.dataPath + "/Lua/");
            Util.AddLuaPath("Lua/");
            LuaManager.Init();
            LuaManager.DoFile("Logic/GameManager");         //加载游戏
            LuaManager.DoFile("View/LoginWin");//加载登录
            LuaManager.DoFile("Request/RequestDispatch");
            LuaManager.DoFile("Response/ResponseDispatch");
            LuaManager.DoFile("Core/BattleLogMgr");
            LuaManager.DoFile("Core/BagCore");


            CallMethod("OnInitFrameWork"); //初始化网络
            CallMethod("GotoLogin");
            yield return new WaitForEndOfFrame();

            // A target of 100 lets the loading window close once the bar catches up.
            m_targetPercent = 100;
             MusicManager.Initialize();
             DataManager.InitMusic();

             NetManager.OnInit(); //初始化网络
             MusicManager.PlayBacksoundID(13);

        }

        void Update()
        {
            // In log mode, Space toggles the debug object when one is set.
            if (AppConst.LogMode && Input.GetKeyDown(KeyCode.Space) && m_DebugObj != null)
            { //按空格键开关调试信息
                m_DebugObj.SetActive(!m_DebugObj.activeSelf);
            }


            if (LuaManager != null && m_Initialize)
                LuaManager.Update();

            if (m_MaingameManager != null)
                m_MaingameManager.Update();

            if (m_isLoading && m_loadingWin)
            {
				// Example: at 30 fps with speed 300, the percent grows by 10 per frame and never
				// passes the target.
				m_currentPercent     = System.Math.Min( m_currentPercent + Time.deltaTime * m_loadingSpeed, m_targetPercent );
                // The window closes only at 100 and never while a download runs. m_loadingWin is
                // cleared at once so this block stops, while the object itself is destroyed after
                // 0.5 s.
                if (m_currentPercent >= 100 && !m_isDownloading)
                {
                    m_isLoading = false;
                    Destroy(m_loadingWin, 0.5f);
                    m_loadingWin = null;
                }
                // The bar's value runs from 0 to 1, hence the division.
                m_processBar.value = m_currentPercent / 100;
            }
        }

        void LateUpdate()
        {
            if (LuaManager != null && m_Initialize) LuaManager.LateUpate();
        }

        void FixedUpdate()
        {
            if (LuaManager != null && m_Initialize) LuaManager.FixedUpdate();
        }

        /// <summary>
        /// Shuts down networking and then Lua when the object is destroyed.
        /// </summary>
        void OnDestroy()
        {
            if (NetManager != null)
            {
                NetManager.Unload();
            }

            if (LuaManager != null)
            {
                LuaManager.Destroy();
            }
        }

        /// <summary>
        /// Startup path run from Awake. It starts Lua without loading any bundles, runs the startup
        /// scripts and sets the target to 100. Unlike GotoLogin, it neither runs Core/BagCore nor
        /// creates a loading window.
        /// </summary>
        void InitNew()
        {
            m_Initialize = true;
            Caching.CleanCache();

            Util.AddLuaPath(Util.WritePath + "Lua/");
            Util.AddLuaPath(Application.dataPath + "/Lua/");
            Util.AddLuaPath("Lua/");
            LuaManager.Init();
            LuaManager.DoFile("Logic/GameManager"); //加载游戏
            LuaManager.DoFile("View/LoginWin"); //加载登录
            LuaManager.DoFile("Request/RequestDispatch");
            LuaManager.DoFile("Response/ResponseDispatch");
            LuaManager.DoFile("Core/BattleLogMgr");
            CallMethod("OnInitFrameWork"); //初始化网络
            CallMethod("GotoLogin");
            m_targetPercent = 100;

            MusicManager.Initialize();
            DataManager.InitMusic();
            NetManager.OnInit(); //初始化网络
            MusicManager.PlayBacksoundID(13);

        }

        /// <summary>
        /// Starts the same FinishDownload coroutine that the "ok" status in CheckVersion starts.
        /// </summary>
        public void EnterGame()//用于保证管理器都已经加载后加载主要内容
        {
            StartCoroutine(FinishDownload());
        }

        public LuaScriptMgr GetLuaManager()
        {
            return LuaManager;
        }
    }
}
