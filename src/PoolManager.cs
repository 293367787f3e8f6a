/*
 * Central asset loader that chooses between AssetBundles on disk and Resources according to
 * AppConst.LoadType, and caches results in dictionaries keyed by a lower-cased path. Init must run
 * first, because it parses the platform manifest into m_dicBundleDependency. Both the synchronous
 * LoadBundle and the coroutine PreLoadArrIE use that table to open each dependency bundle before
 * the bundle that needs it. Opened bundles stay in m_dicAssetBundle for reuse. When bundles are
 * off, the bundle file is missing or the asset fails to load, both loaders fall back to
 * Resources.Load. The preload coroutine raises G_Event_UpdateOne once per path and then runs an
 * optional callback.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using Framework;

public class PoolManager : MonoBehaviour
{
    /// <summary>
    /// Compared as an int with AppConst.LoadType; only the Bundle value enables the bundle route,
    /// and any other value loads straight from Resources.
    /// </summary>
    public enum ELoadType
    {
        Resources,
        Bundle
    }

    public AssetBundleManifest manifest;

    /// <summary>
    /// Backing field for Instance.
    /// </summary>
    private static PoolManager instance;

    /// <summary>
    /// 永久缓存的资源
    /// </summary>
    public Dictionary<string, Object> m_dicPermanentObjs = new Dictionary<string, Object>();

    /// <summary>
    /// 临时缓存的资源
    /// </summary>
    public Dictionary<string, Object> m_dicTempCacheObjs = new Dictionary<string, Object>();

    /// <summary>
    /// 场景缓存的资源
    /// </summary>
    public Dictionary<string, Object> m_dicSceneCacheObjs = new Dictionary<string, Object>();

    /// <summary>
    /// 主依赖文件里面的 包含依赖关系的字典
    /// </summary>
    public Dictionary<string, CBundleDependency> m_dicBundleDependency = new Dictionary<string, CBundleDependency>();

    /// <summary>
    /// 从内存中清理的时间
    /// </summary>
    private int m_nDestroyTime = 5;

    /// <summary>
    /// Bundle包的后缀名
    /// </summary>
    public string m_strBundleHouzhui = ".assetbundle";

    /// <summary>
    /// 存放bundle包的 字典
    /// </summary>
    private Dictionary<string, AssetBundle> m_dicAssetBundle = new Dictionary<string, AssetBundle>();

    /// <summary>
    /// 需要进行常驻内存的资源  路径相对于  框架资源文件夹 即  Framework/Resources
    /// </summary>
    public string[] m_strsPermanentAsset = new string[]{
       "ResExport/ItemRes/PT/pt_1_1",
       "ResExport/ItemRes/PT/pt_1_2",
       "ResExport/ItemRes/PT/pt_1_3",
       "ResExport/ItemRes/PT/pt_1_4",
       "ResExport/ItemRes/PT/pt_1_5",
       "ResExport/ItemRes/PT/pt_1_6",
       "ResExport/ItemRes/PT/pt_1_7",
       "ResExport/ItemRes/PT/BoardCell",
       "ResExport/ItemRes/PT/Cage",
       "ResExport/ItemRes/PT/pt_4_Wall",
       "ResExport/ItemRes/PT/pt_6_1",
       "ResExport/ItemRes/PT/pt_8_Bomb",
       "ResExport/ItemRes/PT/pt_8_Chest",
       "ResExport/ItemRes/PT/pt_8_StepsBag",
       "ResExport/ItemRes/PT/pt_8_TimesBag",
       "ResExport/ItemRes/PT/pt_9_Case",
       "ResExport/ItemRes/PT/pt_eff001",
       "ResExport/ItemRes/PT/pt_sub_eff01",

	};

    /// <summary>
    /// Paths in the form the loaders accept, in original case and without the bundle suffix; the
    /// loaders lower-case them and append the suffix themselves.
    /// </summary>
    public string[] m_strsMainAsset = new string[]
    {
		"ResExport/Windows/MainPoint", 
		"ResExport/ItemRes/Building/ChapAni_01_PF", 
		"ResExport/ItemRes/MissTitle", 
		"ResExport/ItemRes/Building/Clouds", 
		"ResExport/ItemRes/Building/ChapAni_00_PF", 
		"ResExport/Sounds/BgmCommon01", 
		"ResExport/Windows/PlayerInfoWin", 
		"ResExport/Windows/MainFunctionWin", 
		"ResExport/Textures/Role/Head/Head_01", 
		"ResExport/Windows/SubMissionWin", 
		"ResExport/ItemRes/SubMissionMapBG/PointBG01", 
		"ResExport/ItemRes/Effect/eff_xc_010", 
		"ResExport/Sounds/Bgm01", 
		"ResExport/Sounds/UiCommon02", 
		"ResExport/Sounds/UiCommon01",
		"ResExport/Windows/DungeonInfoWin",
		"ResExport/Windows/SettingWin",
		"ResExport/Windows/MailWin",
		"ResExport/Windows/FriendWin",
		"ResExport/Windows/HeroInfoWin",
		"ResExport/Windows/ShopWin",
		"ResExport/Windows/PayWin",
		"ResExport/Windows/BuyStaminaWin1",
    };

    /// <summary>
    /// Head_01 and eff_xc_010 also appear in m_strsMainAsset. A second preload does not duplicate
    /// them, because opened bundles are reused from m_dicAssetBundle and the ContainsKey checks
    /// skip keys that are already cached.
    /// </summary>
    public string[] m_strsBattleAsset = new string[]
    {
        "ResExport/Windows/PlayingTopInfoWin", 
        "ResExport/Windows/PlayingOperationWin", 
        "ResExport/Windows/WinConditionInfoWin", 
        "ResExport/ItemRes/CoverPanel", 
        "ResExport/Textures/Role/Head/Head_01", 
        "ResExport/Windows/PlayInfoWin", 
        "ResExport/ItemRes/Effect/eff_xc_001", 
        "ResExport/ItemRes/Effect/eff_center_001", 
        "ResExport/ItemRes/Effect/eff_xc_002", 
        "ResExport/ItemRes/Effect/eff_xc_004", 
        "ResExport/ItemRes/Effect/eff_xc_006", 
        "ResExport/ItemRes/Effect/eff_xc_007", 
        "ResExport/ItemRes/Effect/eff_xc_008", 
        "ResExport/ItemRes/Effect/eff_xc_009", 
        "ResExport/ItemRes/Effect/eff_xc_010", 
        "ResExport/ItemRes/Effect/eff_xc_011", 
        "ResExport/ItemRes/Effect/eff_xc_012", 
        "ResExport/ItemRes/Effect/eff_xc_014", 
        "ResExport/ItemRes/Effect/eff_xc_015", 
        "ResExport/ItemRes/Effect/eff_Xctishi_01", 
        "ResExport/ItemRes/ScoredTitle", 
        "ResExport/Sounds/BgmCommon02", 
        "ResExport/Windows/Prefab/BgLight", 
        "ResExport/ItemRes/Active",
        "ResExport/Textures/Buff/Buff_02", 
        "ResExport/Windows/Prefab/BgDark", 
        "ResExport/Windows/Prefab/Frame/left", 
        "ResExport/Windows/Prefab/Frame/bot", 
        "ResExport/Windows/Prefab/Frame/c_b_l", 
        "ResExport/Windows/Prefab/Frame/top", 
        "ResExport/Windows/Prefab/Frame/c_t_l", 
        "ResExport/Windows/Prefab/Frame/in_c_b_r", 
        "ResExport/Windows/Prefab/Frame/right", 
        "ResExport/Windows/Prefab/Frame/c_t_r", 
        "ResExport/Windows/Prefab/Frame/in_c_b_l", 
        "ResExport/Windows/Prefab/Frame/c_b_r", 
        "ResExport/Sounds/UiCommon12", 
        "ResExport/ItemRes/Obstruction/YanJa_01", 
        "ResExport/Sounds/BatSucApp", 
        "ResExport/Sounds/BatPieNot01",

    };

    /// <summary>
    /// Chooses which dictionary PreLoadArrIE fills: nothing in this class clears Permanent entries,
    /// while SceneClear drops SceneCache entries.
    /// </summary>
    public enum EResourcesStore
    {
        Permanent, // 常驻内存
        SceneCache,// 放在场景缓存里面
    }

    /// <summary>
    /// Lazily creates the shared instance by reusing a GameObject named GameRoot, or creating one,
    /// and adding a PoolManager to it. If that component is later destroyed, Unity's overloaded ==
    /// makes the field compare equal to null, and the next call adds a fresh one.
    /// </summary>
    public static PoolManager Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject gameRoot=GameObject.Find("GameRoot");
                if(gameRoot==null)
                {
                    gameRoot=new GameObject("GameRoot");
                }
                instance = gameRoot.AddComponent<PoolManager>();
            }

            return instance;
        }
    }

    /// <summary>
    /// Once started with StartCoroutine, every m_nDestroyTime seconds (5 by default) this empties
    /// the temporary cache and asks Unity to unload assets nothing references. It loops until the
    /// coroutine is stopped or the object is destroyed.
    /// </summary>
    IEnumerator autoClearIE()
    {
        while (true)
        {
            yield return new WaitForSeconds(m_nDestroyTime);
            m_dicTempCacheObjs.Clear();
            Resources.UnloadUnusedAssets();
        }
    }

    /// <summary>
    /// 场景切换的时候 清理场景专用的 内存
    /// </summary>
    public void SceneClear()
    {
        // Clearing the dictionary first drops the cache's own references, which lets
        // UnloadUnusedAssets free those objects unless something else still holds them.
        m_dicSceneCacheObjs.Clear();
        Resources.UnloadUnusedAssets();
    }

    public void Init()
    {
        // Parsing the manifest first means the dependency table is filled before
        // G_Event_PreLoadFinish is raised; loads issued before Init see an empty table and skip
        // dependencies.
        LoadMainManifestIE();
        InitAsset();
    }

    /// <summary>
    /// Does no loading itself and goes straight to InitAssetFinish, so G_Event_PreLoadFinish is
    /// raised within the Init call.
    /// </summary>
    private void InitAsset()
    {
        InitAssetFinish();
    }

    private void InitAssetFinish()
    {
        EventCore.dispathRMetaEventByParms("G_Event_PreLoadFinish", null);
    }

    public void LoadBundleAsny(string[] path,System.Action action)
    {
        // Returns at once. The coroutine waits 0.1 seconds before the first path, fills the scene
        // cache, and calls action only after every path has been handled.
        StartCoroutine(PreLoadArrIE(path, EResourcesStore.SceneCache, action));
    }

    /// <summary>
    /// 加载数据
    /// </summary>
    public Object LoadAsset(string path)
    {
        Object resultObj = null;
        string key = GetKeyByPath(path);

        // The result comes entirely from LoadBundle(path). No object cache is consulted here, so
        // each call loads the asset again from the bundle or from Resources.
        if (resultObj == null)
            resultObj = LoadBundle(path);

        return resultObj;
    }

    /// <summary>
    /// Synchronous and recursive. For a main asset it first calls itself with isDepend true for
    /// each dependency listed in the manifest, which opens and stores those bundles without loading
    /// assets. It then opens its own bundle, from m_dicAssetBundle or from the file bytes, and
    /// loads the named asset. mainpath carries the top-level bundle path down the recursion only
    /// for error messages. Dependency calls return null.
    /// </summary>
    public Object LoadBundle(string path, bool isDepend = false, string mainpath = "")
    {
        bool isLoadFinish = false;
        Object tempObj = null;
        // Keeps the caller's path with its original case for the Resources fallback, since path is
        // lower-cased and prefixed below.
        string pathMain = path;
        if (AppConst.LoadType == (int)ELoadType.Bundle)
        {
            // Bundle files are matched in lower case. For example, 'ResExport/Windows/ShopWin'
            // becomes key 'resexport/windows/shopwin' and file GetBundlePath() +
            // 'resexport/windows/shopwin.assetbundle'.
            path = path.ToLower();

            var key = GetKeyByPath(path);

            // DependenciesName keeps the relative lower-case form used for the
            // m_dicBundleDependency lookup, while path becomes the full file path.
            var DependenciesName = path;
            path = Util.GetBundlePath() + path;

            //没有写后缀的时候 加入 后缀
            if (!path.EndsWith(m_strBundleHouzhui))
                path = path + m_strBundleHouzhui;

            if (File.Exists(path) == true)
            {
                // Only the outermost non-dependency call sets mainpath; the recursive calls below
                // pass it on unchanged.
                if (string.IsNullOrEmpty(mainpath) && !isDepend)
                    mainpath = path;
                AssetBundle ab = null;

                if (!DependenciesName.EndsWith(m_strBundleHouzhui))
                    DependenciesName = DependenciesName + m_strBundleHouzhui;

                // The asset name requested from the bundle is GetNameByPath(path), passed through
                // Util.RemoveHuizhui when it still ends with the bundle suffix.
                var bundleName = GetNameByPath(path);

                if (bundleName.EndsWith(m_strBundleHouzhui))
                    bundleName = Util.RemoveHuizhui(bundleName);

                CBundleDependency tempbundle = null;
                // Dependencies are opened before this bundle, so they are already loaded when its
                // asset is requested. There is no cycle check, so the recursion requires the
                // manifest's dependency graph to be acyclic.
                if (m_dicBundleDependency.TryGetValue(DependenciesName, out tempbundle))
                {
                    for (int i = 0; i < tempbundle.Dependency.Count; i++)
                    {
                        var temp = tempbundle.Dependency[i];
                        LoadBundle(temp, true, mainpath);
                    }
                }

                // Unity refuses to load a bundle that is already loaded, so opened bundles are
                // kept by key and reused here.
                if (m_dicAssetBundle.TryGetValue(key, out ab))
                {
                    //获取成功 
                }
                else
                {
                    byte[] abBuffer = File.ReadAllBytes(path);
                    // Reads the whole file into memory and creates the bundle synchronously, which
                    // blocks the calling frame until it is done.
                    ab = AssetBundle.CreateFromMemoryImmediate(abBuffer);
                }

                if (ab == null)
                {
                    DBG.ImportantError("下载 assetBundle:" + path + "   时出错  主资源为:" + mainpath);
                }
                else
                {
                    if (!m_dicAssetBundle.ContainsKey(key))
                    {
                        m_dicAssetBundle.Add(key, ab);
                    }
                }

                // Dependency calls stop after opening their bundle. Only the main call loads an
                // asset, and a successful load is cached in m_dicTempCacheObjs unless the key is
                // already present.
                if (isDepend == false && ab != null)
                {
                    tempObj = ab.LoadAsset(bundleName);
                    if (tempObj != null)
                    {
                        if (!m_dicTempCacheObjs.ContainsKey(key))
                        {
                            m_dicTempCacheObjs.Add(key, tempObj);
                        }

                        isLoadFinish = true;
                    }
                    else
                    {
                        DBG.ImportantError("load bundleName:" + bundleName + "   时出错");
                    }
                }
                Util.Instance.Invoke(m_nDestroyTime, Upload, ab, key);

            }
        }

        // The fallback also covers non-bundle mode, where everything above is skipped and pathMain
        // is loaded from Resources exactly as given.
        if (isDepend == false && isLoadFinish == false)
        {
            tempObj = Resources.Load(pathMain);
            if (tempObj == null)
            {
                DBG.ImportantError("*********************** resources加载不到:" + pathMain);
            }
        }
        return tempObj;
    }

    /// <summary>
    /// 异步加载常驻【相对】内存的资源
    /// </summary>
    /// <param name="ResourcesStroe">默认放在场景缓存里面</param>
    IEnumerator PreLoadArrIE(string[] paths, EResourcesStore ResourcesStroe = EResourcesStore.SceneCache, System.Action action = null)
    {
        // After the initial wait, the paths are handled one after another. In bundle mode, a list
        // is built holding the main bundle last with its dependencies before it, and each entry is
        // opened from m_dicAssetBundle or read through WWW, suspending until each read finishes.
        yield return new WaitForSeconds(0.1f);
        for (int i = 0; i < paths.Length; i++)
        {
            string pathMain = paths[i];

            bool isLoadFinish = false;
            if (AppConst.LoadType == (int)ELoadType.Bundle)
            {
                string filePath = Framework.Util.GetBundlePath() + pathMain;
                if (!filePath.EndsWith(m_strBundleHouzhui))
                    filePath = filePath + m_strBundleHouzhui;
                // The bundle route is taken only when the main bundle file exists; otherwise the
                // path goes straight to the Resources fallback below.
                if (File.Exists(filePath) == true)
                {
                    //获取该包里面的所有需要加载的 包括 自己！

                    List<CBundleListItem> list = new List<CBundleListItem>();

                    var keyMain = GetKeyByPath(pathMain);

                    pathMain = pathMain.ToLower();
                    //没有写后缀的时候 加入 后缀
                    if (!pathMain.EndsWith(m_strBundleHouzhui))
                        pathMain = pathMain + m_strBundleHouzhui;
                    string DependenciesNameMain = pathMain;

                    CBundleListItem cteaitem = new CBundleListItem();
                    cteaitem.isDepend = false;
                    cteaitem.path = pathMain;
                    list.Insert(0, cteaitem);

                    // The main entry goes in first, and each dependency is then inserted at index
                    // 0. For example, if M needs A and B and A needs C, the list becomes [B, C, A,
                    // M], so every bundle comes before the one that needs it. A dependency shared
                    // by several bundles can appear more than once.
                    LoadDependency(DependenciesNameMain, list);

                    for (int j = 0; j < list.Count; j++)
                    {
                        var path = list[j].path;
                        AssetBundle ab = null;
                        Object tempObj = null;
                        var key = GetKeyByPath(path);

                        path = path.ToLower();
                        var DependenciesName = path + m_strBundleHouzhui;

                        var bundleName = GetNameByPath(path);

                        if (bundleName.EndsWith(m_strBundleHouzhui))
                            bundleName = Util.RemoveHuizhui(bundleName);

                        // Reuses a bundle opened by an earlier path, by LoadBundle or by an
                        // earlier occurrence in this list, which is how a dependency listed twice
                        // avoids a second load.
                        if (m_dicAssetBundle.TryGetValue(key, out ab))
                        {
                            //获取成功 
                        }
                        else
                        {
                            //路径
                            string singlepath = Framework.Util.GetBundlePath() + path;
                            singlepath = "file:///" + singlepath;
                            //没有写后缀的时候 加入 后缀
                            if (!singlepath.EndsWith(m_strBundleHouzhui))
                                singlepath = singlepath + m_strBundleHouzhui;
                            WWW www = new WWW(singlepath);
                            yield return www;

                            // A load error is only logged, and the iteration carries on with
                            // whatever bundle WWW returned.
                            if (www.error != null)
                                DBG.DEBUG_MSG("下载 path:" + singlepath + "   时出错");

                            ab = www.assetBundle;

                            www.Dispose();
                            www = null;
                        }

                        if (ab == null)
                        {
                            DBG.DEBUG_MSG("下载 assetBundle:" + path + "   时出错");
                        }
                        else
                        {
                            if (!m_dicAssetBundle.ContainsKey(key))
                            {
                                m_dicAssetBundle.Add(key, ab);
                            }
                        }

                        // Only the main entry loads an asset and stores it in the permanent or
                        // scene dictionary chosen by ResourcesStroe, where the first object stored
                        // for a key is kept. Dependency entries only leave their bundle open.
                        if (list[j].isDepend == false && ab != null)
                        {

                            tempObj = ab.LoadAsset(bundleName);
                            if (tempObj != null)
                            {
                                if (ResourcesStroe == EResourcesStore.Permanent)
                                {
                                    if (!m_dicPermanentObjs.ContainsKey(key))
                                    {
                                        m_dicPermanentObjs.Add(key, tempObj);
                                    }
                                }
                                else if (ResourcesStroe == EResourcesStore.SceneCache)
                                {
                                    if (!m_dicSceneCacheObjs.ContainsKey(key))
                                    {
                                        m_dicSceneCacheObjs.Add(key, tempObj);
                                    }
                                }

                                isLoadFinish = true;
                            }
                            else
                            {
                                Debug.LogError("load bundleName:" + bundleName + "   时出错");
                            }
                        }
                        Util.Instance.Invoke(m_nDestroyTime, Upload, ab, key);

                    }
                }
            }

            // Reached when bundles are off, the main file is missing or its asset failed to load;
            // the result goes into the same store that ResourcesStroe selects.
            if (isLoadFinish == false)
            {
                Object tempObj = Resources.Load(pathMain);
                string key = GetKeyByPath(pathMain);
                if (tempObj != null)
                {
                    if (ResourcesStroe == EResourcesStore.Permanent)
                    {
                        if (!m_dicPermanentObjs.ContainsKey(key))
                        {
                            m_dicPermanentObjs.Add(key, tempObj);
                        }
                    }
                    else if (ResourcesStroe == EResourcesStore.SceneCache)
                    {
                        if (!m_dicSceneCacheObjs.ContainsKey(key))
                        {
                            m_dicSceneCacheObjs.Add(key, tempObj);
                        }
                    }

                    isLoadFinish = true;
                }
                else
                {

                    DBG.ImportantError("Resources 加载出错 path:" + pathMain);
                }
            }

            // The short pause after each path spreads the work over frames. G_Event_UpdateOne is
            // raised once per path whether or not it loaded, so a listener can count up to
            // paths.Length.
            yield return new WaitForSeconds(0.01f);

            EventCore.dispathRMetaEventByParms("G_Event_UpdateOne", null);
        }

        // Runs once after the last path, and also when the array is empty.
        if (action != null)
            action();
    }

    /// <summary>
    /// Appends key, or inserts it at index when index is non-zero, unless an item with the same
    /// path is already present; index 0 therefore means append, not insert at the front.
    /// </summary>
    private void AddList(CBundleListItem key, List<CBundleListItem> list, int index = 0)
    {
        //不加入重复的 一个!

        for (int i = 0; i < list.Count; i++)
        {
            if (key.path == list[i].path)
            {
                return;
            }
        }

        if (index == 0)
        {
            list.Add(key);
        }
        else
        {
            list.Insert(index, key);
        }


    }

    private void Upload(UnityEngine.Object o, string path)
    {

        // The cast throws for a non-null object that is not an AssetBundle; a null o casts to
        // null.
        var ab=((AssetBundle)o);
    }

    /// <summary>
    /// Depth-first walk of the manifest table. Each direct dependency is inserted at the front, and
    /// its own dependencies are then inserted in front of it. There is no duplicate or cycle check,
    /// so a cycle in the table would recurse without end.
    /// </summary>
    private void LoadDependency(string DependenciesName, List<CBundleListItem> list)
    {
        if (!DependenciesName.EndsWith(m_strBundleHouzhui))
            DependenciesName = DependenciesName + m_strBundleHouzhui;

        CBundleDependency tempbundle = null;
        if (m_dicBundleDependency.TryGetValue(DependenciesName, out tempbundle))
        {
            for (int i = 0; i < tempbundle.Dependency.Count; i++)
            {
                CBundleListItem cteaitem = new CBundleListItem();

                cteaitem.isDepend = true;
                cteaitem.path = tempbundle.Dependency[i];
                list.Insert(0, cteaitem);

                LoadDependency(cteaitem.path, list);
            }
        }
    }

    /// <summary>
    /// 加载资源描述文件
    /// </summary>
    public void LoadMainManifestIE()
    {
        // Clearing first makes a repeat call rebuild the table instead of keeping stale entries.
        m_dicBundleDependency.Clear();

        string filePath = Framework.Util.GetBundlePath() + Framework.Util.GetPlatformPath() + ".manifest";

        DBG.DEBUG_MSG("LoadMainManifestIE  path:" + filePath);


        if (File.Exists(filePath) == true)
        {
            DBG.DEBUG_MSG("存在 主依赖文件:" + filePath);
            string[] lines = System.IO.File.ReadAllLines(filePath);
            DBG.ImportantError("依赖文件读取的数组数量:" + lines.Length);
            // Parses the text by position. A line whose trimmed text starts with 'Info_' is
            // followed by a line whose text after ':' is the bundle name, then a line that ends
            // with '{}' when there are no dependencies. The consecutive 'Dependency_' lines after
            // that are then collected. For example, 'Info_0:', 'Name: ui/shop.assetbundle',
            // 'Dependencies:', 'Dependency_0: ui/common.assetbundle' maps ui/shop.assetbundle to
            // [ui/common.assetbundle].
            for (int i = 0; i < lines.Length; i++)
            {
                string temp = lines[i];
                if (temp.Trim().StartsWith("Info_"))
                {
                    CBundleDependency tempInfo = new CBundleDependency();


                    string det = lines[i + 2];
                    // Bundles without dependencies are skipped entirely, so only bundles with at
                    // least one dependency get a table entry, and lookups for the others simply
                    // miss.
                    if (det.EndsWith("{}")) continue;
                    for (int j = i + 3; j < lines.Length; j++)
                    {
                        if (j >= lines.Length) break;
                        string tempj = lines[j].Trim();
                        if (tempj.StartsWith("Dependency_") == false)
                        {
                            break;
                        }
                        else
                        {
                            string tempDependency = lines[j];
                            // Split(':') keeps only the text between the first and any second
                            // colon, trimmed of spaces.
                            string[] ll = tempDependency.Split(':');
                            tempDependency = ll[1].Trim();
                            tempInfo.Dependency.Add(tempDependency);
                        }
                    }

                    string tempName = lines[i + 1];
                    string[] l = tempName.Split(':');
                    tempName = l[1].Trim();
                    tempInfo.bundlename = tempName;

                    // The first entry for a name wins, and later duplicates are ignored.
                    if (!m_dicBundleDependency.ContainsKey(tempName))
                        m_dicBundleDependency.Add(tempName, tempInfo);
                }
            }
        }
        else
        {
            DBG.DEBUG_MSG("不存在 主依赖文件:" + filePath);
        }
    }

    public string GetNameByPath(string path)
    {
        return Framework.Util.GetNameByPath(path);
    }

    /// <summary>
    /// 获取将要存放到内存中的唯一的Key  //没有么有后缀，都是小写
    /// </summary>
    public string GetKeyByPath(string key)
    {
        // Lower-casing makes keys case-insensitive, so 'ResExport/Windows/ShopWin' and
        // 'resexport/windows/shopwin' share one cache entry; a path ending in the bundle suffix is
        // also passed through Framework.Util.RemoveHuizhui.
        key = key.ToLower();
        if (key.EndsWith(m_strBundleHouzhui))
            key = Framework.Util.RemoveHuizhui(key);

        return key;
    }

    /// <summary>
    /// Returns path followed by all its transitive dependencies in depth-first order, with each
    /// bundle before the ones it needs. For example, if M needs A and B and A needs C, the result
    /// is [M, A, C, B], the reverse of LoadDependency's order. Lookups lower-case the name, but
    /// entries keep their given case, and a shared dependency is added once per occurrence.
    /// </summary>
    public List<string> GetDependencies(string path, List<string> list1 = null)
    {
        List<string> list = null;
        if (list1 == null)
            list = new List<string>();
        else
            list = list1;

        list.Add(path);

        string DependenciesName = path;
        if (!DependenciesName.EndsWith(m_strBundleHouzhui))
            DependenciesName = DependenciesName + m_strBundleHouzhui;

        CBundleDependency tempbundle = null;
        DependenciesName = DependenciesName.ToLower();
        if (m_dicBundleDependency.TryGetValue(DependenciesName, out tempbundle))
        {
            for (int i = 0; i < tempbundle.Dependency.Count; i++)
            {
                GetDependencies(tempbundle.Dependency[i], list);
            }
        }

        return list;
    }
}

/// <summary>
/// One manifest entry: the bundle name read from the line after the Info_ line, and its direct
/// dependencies in file order.
/// </summary>
public class CBundleDependency
{
    public string bundlename;
    public List<string> Dependency = new List<string>();
}

/// <summary>
/// Entry in PreLoadArrIE's load list. isDepend true means only open the bundle; false means also
/// load the asset and cache it.
/// </summary>
public class CBundleListItem
{
    public bool isDepend = false;
    public string path;
}
