using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using LuaInterface;
using Framework.Manager;
using Framework.Utils;
using FendaFen;
using Debug = UnityEngine.Debug;
using Object = UnityEngine.Object;

namespace Framework
{
    /// <summary>
    /// The game's helpers: paths, the Lua bridge, loading, hand-offs to the managers, scene
    /// objects, NGUI hooks for Lua, parsing, saved settings and logging. All static but
    /// NumEasingEffect and Invoke.
    /// </summary>
    public class Util
    {
        public const string LAYER_DEFAULT = "Default";
        public const string LAYER_GUI_LAYER = "GUI";
        public const string LAYER_EFFECT_LAYER = "Effect";

        /// <summary>Kept for the Lua layer.</summary>
        public static string wwwlist = "";

        private static GameObject m_guiRoot;
        private static Transform m_uiCamera;
        private static Util m_instance;
        private static bool m_sceneInit;

        public static Util Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new Util();
                }
                return m_instance;
            }
        }

        /// <summary>
        /// The GUI root GameRoot sets, else the scene's "GUIRoot" (GameRoot.InitGui sets nothing
        /// when the scene already holds one).
        /// </summary>
        public static GameObject m_objGuiRoot
        {
            get { return m_guiRoot != null ? m_guiRoot : GameObject.Find(GameRoot.GUI_ROOT_NAME); }
            set { m_guiRoot = value; }
        }

        /// <summary>
        /// The UI camera's transform GameRoot sets, else the GUI root's child "Camera".
        /// </summary>
        public static Transform m_transjUICamera
        {
            get
            {
                if (m_uiCamera != null)
                {
                    return m_uiCamera;
                }
                GameObject root = m_objGuiRoot;
                return root != null ? root.transform.Find("Camera") : null;
            }
            set { m_uiCamera = value; }
        }

        #region Paths

        /// <summary>Writable folder (downloads, saved Lua), with a trailing '/'.</summary>
        public static string WritePath
        {
            get { return Application.persistentDataPath + "/"; }
        }

        /// <summary>Packaged folder, with a trailing '/'.</summary>
        public static string ReadPath
        {
            get { return Application.streamingAssetsPath + "/"; }
        }

        /// <summary>The platform folder name with a trailing '/'; without it, it names the manifest bundle.</summary>
        public static string BundlePath
        {
            get { return GetPlatformPath() + "/"; }
        }

        public static string ResourceUrl
        {
            get { return AppConst.WebUrl + GetPlatformPath() + "/"; }
        }

        public static string ResourceBundleUrl
        {
            get { return AppConst.WebUrl + GetPlatformPath() + "/"; }
        }

        public static string DataPath
        {
            get { return Application.dataPath + "/"; }
        }

        /// <summary>The packaged bundle folder.</summary>
        public static string AssetDataPath
        {
            get { return ReadPath + "AssetBundle/"; }
        }

        public static string AppContentPath()
        {
            return Application.streamingAssetsPath + "/";
        }

        /// <summary>Folder of the bundle files (downloaded or copied there).</summary>
        public static string GetBundlePath()
        {
            return WritePath;
        }

        public static string GetPlatformPath()
        {
            return Application.platform == RuntimePlatform.IPhonePlayer ? "iOS" : "Android";
        }

        #endregion

        #region Flags

        public static bool IsRealDevice()
        {
            return IsAndroidDevice() || IsIOSDevice();
        }

        public static bool IsAndroidDevice()
        {
            return Application.platform == RuntimePlatform.Android;
        }

        public static bool IsIOSDevice()
        {
            return Application.platform == RuntimePlatform.IPhonePlayer;
        }

        public static bool IsEditor()
        {
            return Application.isEditor;
        }

        public static bool IsUnityEditor()
        {
            return Application.isEditor;
        }

        public static bool IsApplePlatform
        {
            get
            {
                return Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer
                    || Application.platform == RuntimePlatform.OSXEditor;
            }
        }

        public static bool NetAvailable
        {
            get { return Application.internetReachability != NetworkReachability.NotReachable; }
        }

        public static bool IsWifi
        {
            get { return Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork; }
        }

        public static bool IsLogin
        {
            get { return SceneManager.Instance.m_ECurView == SceneManager.EView.None; }
        }

        public static bool IsMain
        {
            get { return SceneManager.Instance.m_ECurView == SceneManager.EView.MainView; }
        }

        public static bool IsFight
        {
            get { return SceneManager.Instance.m_ECurView == SceneManager.EView.BattleView; }
        }

        #endregion

        #region Lua

        /// <summary>
        /// Calls Lua module.func(args) and returns its results; null when Lua is not started or
        /// has no such module or function.
        /// </summary>
        public static object[] CallMethod(string module, string func, params object[] args)
        {
            LuaScriptMgr mgr = LuaHelper.GetLuaManager();
            if (mgr == null)
            {
                return null;
            }
            return mgr.CallLuaFunction(module + "." + func, args);
        }

        /// <summary>
        /// Lua module.field as a C# value, or null when it is missing.
        /// </summary>
        public static object GetLuaFeild(string module, string field)
        {
            LuaScriptMgr mgr = LuaHelper.GetLuaManager();
            if (mgr == null || string.IsNullOrEmpty(module) || string.IsNullOrEmpty(field))
            {
                return null;
            }
            return mgr[module + "." + field];
        }

        /// <summary>
        /// Sets Lua module.field, making the module table when it is missing.
        /// </summary>
        public static void SetLuaFeild(string module, string field, object value)
        {
            LuaScriptMgr mgr = LuaHelper.GetLuaManager();
            if (mgr != null)
            {
                mgr[module + "." + field] = value;
            }
        }

        public static void ExcuteLuaString(string chunk)
        {
            LuaScriptMgr mgr = LuaHelper.GetLuaManager();
            if (mgr != null)
            {
                mgr.DoString(chunk);
            }
        }

        /// <summary>
        /// Adds a Lua search path (with a trailing '/'), after those already added; the Lua
        /// manager's DoFile searches them in that order.
        /// </summary>
        public static void AddLuaPath(string path)
        {
            if (!string.IsNullOrEmpty(path))
            {
                LuaScriptMgr.AddSearchPath(path);
            }
        }

        public static void RemoveLuaPath(string path)
        {
            if (!string.IsNullOrEmpty(path))
            {
                LuaScriptMgr.RemoveSearchPath(path);
            }
        }

        /// <summary>
        /// "a.b" or "a/b.lua" as "a/b", as GlobalManager.GetLuaPath names modules.
        /// </summary>
        private static string LuaName(string name)
        {
            if (name.EndsWith(".lua"))
            {
                name = name.Substring(0, name.Length - 4);
            }
            return name.Replace('.', '/');
        }

        /// <summary>
        /// The first file of the module among the added Lua paths (Lua's package.path), or null.
        /// </summary>
        public static string SearchLuaPath(string name)
        {
            LuaScriptMgr mgr = LuaHelper.GetLuaManager();
            if (mgr == null || string.IsNullOrEmpty(name))
            {
                return null;
            }
            object[] found = mgr.CallLuaFunction("package.searchpath", LuaName(name), mgr["package.path"]);
            return found != null && found.Length > 0 ? found[0] as string : null;
        }

        /// <summary>The packaged file of the module.</summary>
        public static string LuaPath(string name)
        {
            return Application.dataPath + "/Lua/" + LuaName(name ?? "") + ".lua";
        }

        #endregion

        #region Loading

        /// <summary>
        /// Loads the asset (not an instance): through PoolManager in new-bundle mode, else from
        /// the loaded bundle holding it, else from Resources.
        /// </summary>
        public static Object LoadResource(string path)
        {
            if (AppConst.IsUseNewBundle)
            {
                return PoolManager.Instance.LoadAsset(path);
            }
            ResourceManager resMgr = LuaHelper.GetResManager();
            if (resMgr != null && resMgr.resouceInfo != null)
            {
                BundleInfo bundle = resMgr.resouceInfo.FindAsset(path);
                if (bundle != null && bundle.isLoaded && bundle.assetBundle != null)
                {
                    Object obj = bundle.assetBundle.LoadAsset(path);
                    if (obj != null)
                    {
                        return obj;
                    }
                }
            }
            return LoadResourceLocal(path);
        }

        /// <summary>
        /// The same load as LoadResource(path); the flag changes nothing.
        /// </summary>
        public static Object LoadResource(string path, bool flag)
        {
            return LoadResource(path);
        }

        /// <summary>
        /// Resources.Load, taking an "Assets/Resources/" prefix and the extension off the path.
        /// </summary>
        public static Object LoadResourceLocal(string path)
        {
            const string resourcesRoot = "Assets/Resources/";
            if (path.StartsWith(resourcesRoot, StringComparison.OrdinalIgnoreCase))
            {
                path = RemoveHuizhui(path.Substring(resourcesRoot.Length));
            }
            return Resources.Load(path);
        }

        public static Object LoadAudioClip(string path)
        {
            return LoadResource(path);
        }

        /// <summary>Preloads the atlas at path.</summary>
        public static void SetSprite(string path)
        {
            LoadResource(path);
        }

        /// <summary>
        /// Loads name and calls f with it: through the downloaded bundles when they are in use,
        /// else at once.
        /// </summary>
        public static void LoadResourceAsynLua(string name, LuaFunction f)
        {
            ResourceManager resMgr = LuaHelper.GetResManager();
            if (!AppConst.IsUseNewBundle && resMgr != null && resMgr.resouceInfo != null)
            {
                resMgr.resouceInfo.LoadResourceAsynLua(name, f);
                return;
            }
            Object obj = LoadResource(name);
            if (f != null)
            {
                f.Call(obj);
            }
        }

        public static void LoadResourceAsyn(string name, callBackFunc f)
        {
            ResourceManager resMgr = LuaHelper.GetResManager();
            if (!AppConst.IsUseNewBundle && resMgr != null && resMgr.resouceInfo != null)
            {
                resMgr.resouceInfo.LoadResourceAsyn(name, f);
                return;
            }
            Object obj = LoadResource(name);
            if (f != null)
            {
                f(obj);
            }
        }

        #endregion

        #region Hand-offs

        /// <summary>
        /// Changes the view (1, 2: main; 3: battle); SceneManager calls f when it is ready.
        /// SceneManager.Init runs before the first change (nothing else starts it).
        /// </summary>
        public static void ChangeScene(int id, LuaFunction f)
        {
            if (!m_sceneInit)
            {
                m_sceneInit = true;
                SceneManager.Instance.Init();
            }
            SceneManager.Instance.ChangeView(id, f);
        }

        /// <summary>Shows the timed loading bar; time is in hundredths of a second per step.</summary>
        public static void StartLoading(int time)
        {
            LoadingWin.Instance.StartLoadingFixedTime(time);
        }

        public static void CloseLoading()
        {
            LoadingWin.Instance.CloseLoading();
        }

        public static void GetPoltSize(string resList, LuaFunction f, int flat)
        {
            PlotManager.Instance.GetPoltSize(resList, f, flat);
        }

        public static void DownloadPlot(string resList, LuaFunction f, int flat)
        {
            GameManager.MyStartCoroutine(PlotManager.Instance.DownloadPlot(resList, f, flat));
        }

        /// <summary>Loads the word list ResExport/Config/file.</summary>
        public static void FilterCtor(string file)
        {
            Filter.Instance.Init(file);
        }

        /// <summary>Masks the listed words of text with the first character of c ('*' if empty).</summary>
        public static string FilterReplace(string text, string c)
        {
            return Filter.Instance.Replace(text, string.IsNullOrEmpty(c) ? '*' : c[0]);
        }

        /// <summary>
        /// Starts the level Lua has chosen, its four battle windows open: binds them, sends
        /// G_Event_EnterBattle, reads the map, marks the battle playing and builds the board.
        /// </summary>
        public static void EnterBattle()
        {
            MainGameManager mgm = MainGameManager.Instance;
            if (mgm.GetBattleMgr() == null)
            {
                LogError("EnterBattle: MainGameManager.Init has not run");
                return;
            }
            mgm.SetPlayInfo();
            mgm.SetPlayingTopInfoWin();
            mgm.SetPlayingOperationWin();
            mgm.SetWinConditionInfoWin();
            EventCore.dispathRMetaEventByParms(GlobalManager.G_Event_EnterBattle);
            LuaHelper.GetDataManager().MapReader();
            MainGameManager.BattleMgr.IsPlaying = true;
            MainGameManager.PlayinfoSpawner.InitPlayInfoSpawner();
        }

        public static void ExitBattle()
        {
            EventCore.dispathRMetaEventByParms(GlobalManager.G_Event_ExitBattle);
            if (MainGameManager.BattleMgr != null)
            {
                MainGameManager.BattleMgr.IsPlaying = false;
            }
        }

        public static void SetAsyncImage(string name, UITexture tex)
        {
            AsyncImageDownload.Instance.SetAsyncImage(name, tex);
        }

        public static void Str2Clipbrd(string text)
        {
            PluginsProxy.copyTextToClipboard(text);
        }

        /// <summary>Tells the Android activity whether a battle frame runs (Android only).</summary>
        public static void unityAndroid(bool b)
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                PluginsProxy.CallActivityFunction("unityAndroid", b);
            }
        }

        public static void ShowDbgLog(string s)
        {
            DBG.printLog(s);
            Debug.Log(s);
        }

        public static void SetAccont(string account)
        {
            AppConst.Account = account;
        }

        #endregion

        #region Scene objects

        public static GameObject GetUIRoot()
        {
            return m_objGuiRoot;
        }

        public static Camera GetUICamera()
        {
            Transform camera = m_transjUICamera;
            if (camera != null)
            {
                return camera.GetComponent<Camera>();
            }
            return GameRoot.Instance != null ? GameRoot.Instance.m_UICamera : null;
        }

        /// <summary>
        /// Puts child under parent (at the root when parent is null) and resets its local
        /// transform.
        /// </summary>
        public static void SetParent(GameObject parent, GameObject child)
        {
            child.transform.parent = parent != null ? parent.transform : null;
            ResetTransorm(child);
        }

        public static void ResetTransorm(GameObject go)
        {
            go.transform.localPosition = Vector3.zero;
            go.transform.localRotation = Quaternion.identity;
            go.transform.localScale = Vector3.one;
        }

        public static T AddComponent<T>(GameObject go) where T : Component
        {
            return go.AddComponent<T>();
        }

        /// <summary>
        /// Adds the component of type ns.cls (cls alone when ns is empty) found among the loaded
        /// assemblies; null, with an error line, when there is no such type.
        /// </summary>
        public static Component AddComponent(GameObject go, string ns, string cls)
        {
            string name = string.IsNullOrEmpty(ns) ? cls : ns + "." + cls;
            foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type type = assembly.GetType(name);
                if (type != null)
                {
                    return go.AddComponent(type);
                }
            }
            LogError("AddComponent: no type " + name);
            return null;
        }

        public static GameObject FindChild(Transform t, string name)
        {
            Transform child = t.Find(name);
            return child != null ? child.gameObject : null;
        }

        public static GameObject FindChild(GameObject go, string name)
        {
            return FindChild(go.transform, name);
        }

        public static GameObject FindPeer(Transform t, string name)
        {
            return t.parent != null ? FindChild(t.parent, name) : null;
        }

        public static GameObject FindPeer(GameObject go, string name)
        {
            return FindPeer(go.transform, name);
        }

        public static GameObject Newobject(string name)
        {
            return new GameObject(name);
        }

        public static void ClearChild(Transform t)
        {
            for (int i = t.childCount - 1; i >= 0; i--)
            {
                Object.Destroy(t.GetChild(i).gameObject);
            }
        }

        public static void DestroyAllChild(Transform t)
        {
            for (int i = t.childCount - 1; i >= 0; i--)
            {
                Object.DestroyImmediate(t.GetChild(i).gameObject);
            }
        }

        /// <summary>Destroys the windows under the GUI root (every child but "Camera").</summary>
        public static void ClearScreen()
        {
            GameObject root = GetUIRoot();
            if (root == null)
            {
                return;
            }
            for (int i = root.transform.childCount - 1; i >= 0; i--)
            {
                Transform child = root.transform.GetChild(i);
                if (child.name != "Camera")
                {
                    Object.Destroy(child.gameObject);
                }
            }
        }

        /// <summary>Moves go and everything under it to the named layer; an unknown name changes nothing.</summary>
        public static void ChangeLayer(GameObject go, string layerName)
        {
            int layer = LayerMask.NameToLayer(layerName);
            if (layer < 0)
            {
                return;
            }
            SetLayer(go.transform, layer);
        }

        private static void SetLayer(Transform t, int layer)
        {
            t.gameObject.layer = layer;
            for (int i = 0; i < t.childCount; i++)
            {
                SetLayer(t.GetChild(i), layer);
            }
        }

        public static GameObject SetUiGridPivot(GameObject go, int pivot)
        {
            UIGrid grid = go.GetComponent<UIGrid>();
            grid.pivot = (UIWidget.Pivot)pivot;
            grid.Reposition();
            return go;
        }

        public static BoxCollider2D SetBoxCollider2DSize(BoxCollider2D collider, float width, float height)
        {
            collider.size = new Vector2(width, height);
            return collider;
        }

        /// <summary>Makes cam draw into a new screen-sized render texture of that name.</summary>
        public static void SetCameraRt(Camera cam, string name)
        {
            RenderTexture rt = new RenderTexture(Screen.width, Screen.height, 24);
            rt.name = name;
            cam.targetTexture = rt;
        }

        #endregion

        #region NGUI and iTween hooks for Lua

        /// <summary>
        /// The Lua function a hook calls; any other value is logged and gives null.
        /// </summary>
        private static LuaFunction AsLuaFunction(object f, string hook)
        {
            LuaFunction func = f as LuaFunction;
            if (func == null)
            {
                LogWarning(hook + ": the handler is not a Lua function");
            }
            return func;
        }

        public static void AddClick(GameObject go, object f)
        {
            LuaFunction func = AsLuaFunction(f, "AddClick");
            if (func != null)
            {
                UIEventListener.Get(go).onClick = g => func.Call(g);
            }
        }

        public static void AddClick2(GameObject go, object f, object a)
        {
            LuaFunction func = AsLuaFunction(f, "AddClick2");
            if (func != null)
            {
                UIEventListener.Get(go).onClick = g => func.Call(g, a);
            }
        }

        public static void AddClick3(GameObject go, object f, object a, object b)
        {
            LuaFunction func = AsLuaFunction(f, "AddClick3");
            if (func != null)
            {
                UIEventListener.Get(go).onClick = g => func.Call(g, a, b);
            }
        }

        public static void AddPress(GameObject go, object f)
        {
            LuaFunction func = AsLuaFunction(f, "AddPress");
            if (func != null)
            {
                UIEventListener.Get(go).onPress = (g, down) => func.Call(g, down);
            }
        }

        public static void AddDrag(GameObject go, object f)
        {
            LuaFunction func = AsLuaFunction(f, "AddDrag");
            if (func != null)
            {
                UIEventListener.Get(go).onDrag = (g, delta) => func.Call(g, delta);
            }
        }

        public static void AddDragStart(GameObject go, object f)
        {
            LuaFunction func = AsLuaFunction(f, "AddDragStart");
            if (func != null)
            {
                UIEventListener.Get(go).onDragStart = g => func.Call(g);
            }
        }

        public static void AddDragEnd(GameObject go, object f)
        {
            LuaFunction func = AsLuaFunction(f, "AddDragEnd");
            if (func != null)
            {
                UIEventListener.Get(go).onDragEnd = g => func.Call(g);
            }
        }

        /// <summary>f(item, wrapIndex, realIndex) fills each item of the NGUI wrap list on go.</summary>
        public static void AddWrapLuaFunc(GameObject go, object f)
        {
            LuaFunction func = AsLuaFunction(f, "AddWrapLuaFunc");
            if (func != null)
            {
                go.GetComponent<UIWrapContent>().onInitializeItem = (g, wrapIndex, realIndex) => func.Call(g, wrapIndex, realIndex);
            }
        }

        public static void AddTweenerLuaFunc(UITweener tw, object f)
        {
            LuaFunction func = AsLuaFunction(f, "AddTweenerLuaFunc");
            if (func != null)
            {
                tw.AddOnFinished(() => func.Call());
            }
        }

        public static void AddTyperFinish(GameObject go, object f)
        {
            LuaFunction func = AsLuaFunction(f, "AddTyperFinish");
            if (func != null)
            {
                EventDelegate.Add(go.GetComponent<TypewriterEffect>().onFinished, () => func.Call());
            }
        }

        /// <summary>
        /// Keeps f on go for iTween, which calls back by message name: Lua passes
        /// oncomplete = "OnITweenComplete", and f(go) is called.
        /// </summary>
        public static void AddiTweenLuaFunc(GameObject go, object f)
        {
            LuaFunction func = AsLuaFunction(f, "AddiTweenLuaFunc");
            if (func != null)
            {
                ITweenLuaCallback callback = go.GetComponent<ITweenLuaCallback>();
                if (callback == null)
                {
                    callback = go.AddComponent<ITweenLuaCallback>();
                }
                callback.m_func = func;
            }
        }

        /// <summary>
        /// The Lua function iTween's oncomplete message reaches (see AddiTweenLuaFunc).
        /// </summary>
        public class ITweenLuaCallback : MonoBehaviour
        {
            public LuaFunction m_func;

            public void OnITweenComplete()
            {
                if (m_func != null)
                {
                    m_func.Call(gameObject);
                }
            }
        }

        #endregion

        #region Parsing and arrays

        /// <summary>
        /// The numbers of s split on sep; empty entries are dropped and a bad one gives 0.
        /// </summary>
        public static int[] strsConvertArr(string s, char sep)
        {
            if (string.IsNullOrEmpty(s))
            {
                return new int[0];
            }
            string[] parts = s.Split(new char[] { sep }, StringSplitOptions.RemoveEmptyEntries);
            int[] result = new int[parts.Length];
            for (int i = 0; i < parts.Length; i++)
            {
                int.TryParse(parts[i], out result[i]);
            }
            return result;
        }

        public static bool StrConvertInt(string s, out int v)
        {
            return int.TryParse(s == null ? null : s.Trim(), out v);
        }

        /// <summary>
        /// True when index is inside the array; despite the name, callers read a[index] only when
        /// this is true.
        /// </summary>
        public static bool IsOutBoundary(string[] a, int index)
        {
            return a != null && index >= 0 && index < a.Length;
        }

        public static bool IsExsitInArr(int v, int[] arr)
        {
            return arr != null && Array.IndexOf(arr, v) >= 0;
        }

        public static int Int(object o)
        {
            return o == null ? 0 : Convert.ToInt32(o, CultureInfo.InvariantCulture);
        }

        public static float Float(object o)
        {
            return o == null ? 0 : Convert.ToSingle(o, CultureInfo.InvariantCulture);
        }

        public static long Long(object o)
        {
            return o == null ? 0 : Convert.ToInt64(o, CultureInfo.InvariantCulture);
        }

        public static bool IsNumeric(string s)
        {
            double d;
            return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d);
        }

        /// <summary>True for a non-empty string of digits only.</summary>
        public static bool IsNumber(string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return false;
            }
            foreach (char c in s)
            {
                if (c < '0' || c > '9')
                {
                    return false;
                }
            }
            return true;
        }

        public static Vector3[] CreateVecList(int n)
        {
            return new Vector3[n];
        }

        public static void ChangeVecList(Vector3[] a, int index, Vector3 v)
        {
            if (a != null && index >= 0 && index < a.Length)
            {
                a[index] = v;
            }
        }

        private static float ParseFloat(string[] parts, int i)
        {
            float v = 0;
            if (i < parts.Length)
            {
                float.TryParse(parts[i], NumberStyles.Float, CultureInfo.InvariantCulture, out v);
            }
            return v;
        }

        /// <summary>"time,value,inTangent,outTangent".</summary>
        public static string KeyFrameToStr(Keyframe k)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}", k.time, k.value, k.inTangent, k.outTangent);
        }

        public static Keyframe StrToFrame(string s)
        {
            string[] parts = (s ?? "").Split(',');
            return new Keyframe(ParseFloat(parts, 0), ParseFloat(parts, 1), ParseFloat(parts, 2), ParseFloat(parts, 3));
        }

        /// <summary>The key frames as KeyFrameToStr gives them, joined with '|'.</summary>
        public static string CurveToStr(AnimationCurve curve)
        {
            if (curve == null)
            {
                return "";
            }
            Keyframe[] keys = curve.keys;
            string[] parts = new string[keys.Length];
            for (int i = 0; i < keys.Length; i++)
            {
                parts[i] = KeyFrameToStr(keys[i]);
            }
            return string.Join(GlobalManager.m_cShuxian.ToString(), parts);
        }

        public static AnimationCurve StrToCurve(string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return new AnimationCurve();
            }
            string[] parts = s.Split(GlobalManager.m_cShuxian);
            Keyframe[] keys = new Keyframe[parts.Length];
            for (int i = 0; i < parts.Length; i++)
            {
                keys[i] = StrToFrame(parts[i]);
            }
            return new AnimationCurve(keys);
        }

        #endregion

        #region Strings, file names, hashes

        /// <summary>
        /// The path without its extension ("a/b.assetbundle" gives "a/b").
        /// </summary>
        public static string RemoveHuizhui(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return "";
            }
            int dot = path.LastIndexOf('.');
            return dot > path.LastIndexOf('/') ? path.Substring(0, dot) : path;
        }

        /// <summary>The text after the last '/' or '\'.</summary>
        public static string GetNameByPath(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return "";
            }
            return path.Substring(path.LastIndexOfAny(new char[] { '/', '\\' }) + 1);
        }

        /// <summary>The folder of the path, with its trailing '/' ("a/b/c.x" gives "a/b/").</summary>
        public static string GePathRemoveName(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return "";
            }
            return path.Substring(0, path.LastIndexOf('/') + 1);
        }

        /// <summary>The path without its first part ("a/b/c" gives "b/c").</summary>
        public static string GetPathRemoveFirstName(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return "";
            }
            return path.Substring(path.IndexOf('/') + 1);
        }

        /// <summary>The path without its last part ("a/b/c" gives "a/b").</summary>
        public static string GetPathRemoveLastName(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return "";
            }
            int slash = path.LastIndexOf('/');
            return slash >= 0 ? path.Substring(0, slash) : "";
        }

        public static string TrimSpace(string s)
        {
            return string.IsNullOrEmpty(s) ? "" : Regex.Replace(s, @"\s", "");
        }

        public static string GetFixString(string s, int len)
        {
            if (string.IsNullOrEmpty(s))
            {
                return "";
            }
            return s.Length > len ? s.Substring(0, Math.Max(len, 0)) : s;
        }

        /// <summary>The text after the last '_' (drops a prefix such as AppConst.AppPrefix).</summary>
        public static string Uid(string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return "";
            }
            return s.Substring(s.LastIndexOf('_') + 1);
        }

        public static string Encode(string s)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(s ?? ""));
        }

        /// <summary>The text of Base64 s; "" when s is not Base64.</summary>
        public static string Decode(string s)
        {
            try
            {
                return Encoding.UTF8.GetString(Convert.FromBase64String(s ?? ""));
            }
            catch (FormatException)
            {
                return "";
            }
        }

        /// <summary>The lower-case hex MD5 of the UTF-8 bytes of s.</summary>
        public static string MD5(string s)
        {
            return LuaResource.ComputeMD5Str(s ?? "");
        }

        public static string HashToMD5Hex(string s)
        {
            return MD5(s);
        }

        public static string GetMD5Code(string s)
        {
            return MD5(s);
        }

        /// <summary>The lower-case hex MD5 of the file; "" when it is missing.</summary>
        public static string GetMD5HashFromFile(string path)
        {
            long size = 0;
            return PlotResource.ComputeMD5(path, ref size);
        }

        /// <summary>The file's size in bytes as text; "0" when it is missing.</summary>
        public static string FileSize(string path)
        {
            return File.Exists(path) ? new FileInfo(path).Length.ToString() : "0";
        }

        public static string GetFileText(string path)
        {
            return File.Exists(path) ? File.ReadAllText(path) : null;
        }

        public static string GetFileDescription(string path)
        {
            if (!File.Exists(path))
            {
                return "";
            }
            return FileVersionInfo.GetVersionInfo(path).FileDescription ?? "";
        }

        /// <summary>True when n is letters, digits and '_' only, of length min to max.</summary>
        public static bool RegexName(string n, int min, int max)
        {
            return n != null && n.Length >= min && n.Length <= max && Regex.IsMatch(n, @"^\w+$");
        }

        #endregion

        #region Saved settings

        public static string GetKey(string key)
        {
            return AppConst.AppPrefix + key;
        }

        public static int GetInt(string key)
        {
            return PlayerPrefs.GetInt(GetKey(key));
        }

        public static bool HasKey(string key)
        {
            return PlayerPrefs.HasKey(GetKey(key));
        }

        public static void SetInt(string key, int value)
        {
            PlayerPrefs.SetInt(GetKey(key), value);
        }

        public static string GetString(string key)
        {
            return PlayerPrefs.GetString(GetKey(key));
        }

        public static void SetString(string key, string value)
        {
            PlayerPrefs.SetString(GetKey(key), value);
        }

        public static void RemoveData(string key)
        {
            PlayerPrefs.DeleteKey(GetKey(key));
        }

        /// <summary>Stores value for the current account.</summary>
        public static void SetPlayerKey(string key, string value)
        {
            SetString(AppConst.Account + "_" + key, value);
        }

        public static string GetPlayerKey(string key)
        {
            return GetString(AppConst.Account + "_" + key);
        }

        #endregion

        #region Time, ids, random

        private static DateTime FromUnixSeconds(string secs)
        {
            long s;
            long.TryParse(secs, out s);
            return DateTimeOffset.FromUnixTimeSeconds(s).LocalDateTime;
        }

        /// <summary>Milliseconds since 1970-01-01 UTC.</summary>
        public static long GetTime()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        }

        /// <summary>The local time of a server time in Unix seconds.</summary>
        public static DateTime GetTime(string secs)
        {
            return FromUnixSeconds(secs);
        }

        public static string GetTimeDay(string secs)
        {
            return FromUnixSeconds(secs).ToString("yyyy-MM-dd");
        }

        /// <summary>Days from the date of a server time (Unix seconds) to today.</summary>
        public static int GetDifferenceDay(int secs)
        {
            return (DateTime.Today - FromUnixSeconds(secs.ToString()).Date).Days;
        }

        public static int GetMillisecond()
        {
            return Environment.TickCount;
        }

        /// <summary>
        /// A Guid whose last 6 bytes are the days since 1900 and the time of day (1/300 s), so
        /// later ones sort later.
        /// </summary>
        public static Guid GenerateComb()
        {
            byte[] guid = Guid.NewGuid().ToByteArray();
            DateTime now = DateTime.Now;
            byte[] days = BitConverter.GetBytes((now - new DateTime(1900, 1, 1)).Days);
            byte[] msecs = BitConverter.GetBytes((long)(now.TimeOfDay.TotalMilliseconds / 3.333333));
            Array.Reverse(days);
            Array.Reverse(msecs);
            Array.Copy(days, days.Length - 2, guid, guid.Length - 6, 2);
            Array.Copy(msecs, msecs.Length - 4, guid, guid.Length - 4, 4);
            return new Guid(guid);
        }

        public static string GuidTo16String()
        {
            byte[] bytes = Guid.NewGuid().ToByteArray();
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < 8; i++)
            {
                sb.Append(bytes[i].ToString("x2"));
            }
            return sb.ToString();
        }

        public static string GuidToLongId()
        {
            return BitConverter.ToInt64(Guid.NewGuid().ToByteArray(), 0).ToString();
        }

        public static float Random(float min, float max)
        {
            return UnityEngine.Random.Range(min, max);
        }

        /// <summary>A value in [min, max).</summary>
        public static int Random(int min, int max)
        {
            return UnityEngine.Random.Range(min, max);
        }

        public static Vector3 GetSphereRandom()
        {
            return UnityEngine.Random.insideUnitSphere;
        }

        #endregion

        #region Logging

        public static void Log(string s)
        {
            if (AppConst.AllLogSwith && AppConst.CommonLogSwith)
            {
                Debug.Log(s);
            }
        }

        public static void Log2(string s)
        {
            if (AppConst.AllLogSwith && AppConst.SpecialLogSwith)
            {
                Debug.Log(s);
            }
        }

        public static void LogImportant(string s)
        {
            if (AppConst.AllLogSwith && AppConst.ImportantLogSwith)
            {
                Debug.Log(s);
            }
        }

        public static void LogWarning(string s)
        {
            Debug.LogWarning(s);
        }

        public static void LogError(string s)
        {
            Debug.LogError(s);
        }

        #endregion

        #region Device and the rest

        /// <summary>
        /// The address of a host: an IP literal as it is, a host name's first IPv4 address;
        /// null for a URL (it is no host name) or when the lookup fails.
        /// </summary>
        public static IPAddress DnsGetHost(string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return null;
            }
            IPAddress ip;
            if (IPAddress.TryParse(s, out ip))
            {
                return ip;
            }
            if (Uri.CheckHostName(s) != UriHostNameType.Dns)
            {
                return null;
            }
            try
            {
                foreach (IPAddress address in Dns.GetHostAddresses(s))
                {
                    if (address.AddressFamily == AddressFamily.InterNetwork)
                    {
                        return address;
                    }
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        public static void Vibrate()
        {
            Handheld.Vibrate();
        }

        public static void ClearMemory()
        {
            Resources.UnloadUnusedAssets();
            GC.Collect();
        }

        /// <summary>Whether bit step of the first-charge flags is set.</summary>
        public static bool CheckfbChargeStep(ushort flags, int step)
        {
            return ((flags >> step) & 1) == 1;
        }

        public static string SetPayComment(string s, int n)
        {
            return s + "|" + n;
        }

        /// <summary>The description (Txt) of hero skill id, or "".</summary>
        public static string GetSkillAttr(int id)
        {
            HeroSkillItem item = LuaHelper.GetDataManager().mHeroSkillList.FindItem(id, "ID");
            return item != null ? item.Txt : "";
        }

        /// <summary>GM commands go to the server from Lua; this only logs them.</summary>
        public static void ExecuteGM(string cmd)
        {
            Log("GM: " + cmd);
        }

        /// <summary>Names nothing to ease, so it does nothing.</summary>
        public void NumEasingEffect(int from, int to)
        {
        }

        /// <summary>
        /// Calls cb(o, key) after seconds, on a PoolManager coroutine.
        /// </summary>
        public void Invoke(int seconds, Action<Object, string> cb, Object o, string key)
        {
            PoolManager.Instance.StartCoroutine(InvokeIE(seconds, cb, o, key));
        }

        private IEnumerator InvokeIE(int seconds, Action<Object, string> cb, Object o, string key)
        {
            yield return new WaitForSeconds(seconds);
            if (cb != null)
            {
                cb(o, key);
            }
        }

        #endregion
    }
}
