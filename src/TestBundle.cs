/*
 * Copies the bundled resources from StreamingAssets to persistent storage on start, then loads the
 * asset manifest and opens the login window under parent.
 */
using UnityEngine;

public class TestBundle : MonoBehaviour
{
    public Transform parent;
	// Use this for initialization

    public AssetBundleManifest manifest;
	void Start () 
    {
        // The finish listener is added before LocalResCopy starts, so the completion event is not
        // missed.
        EventCore.addRMetaEventListener("G_Event_FirstCopyLocalFileFinish", FirstCopyLocalFileFinish);
        HotUpdateMgr.Instance.m_strResInRoot = Application.streamingAssetsPath + "/" + Framework.Util.GetPlatformPath() + "/";
        HotUpdateMgr.Instance.m_strResOutRoot = Application.persistentDataPath + "/";
        HotUpdateMgr.Instance.LocalResCopy();
    }
    void FirstCopyLocalFileFinish(RMetaEvent e = null)
    {
        DBG.DEBUG_MSG("拷贝完成");

        LoadingWin.Instance.CloseLoading();
        PoolManager.Instance.LoadMainManifestIE();
        // The login prefab is loaded only after LoadMainManifestIE, then placed under parent at
        // unit scale.
        Object a = PoolManager.Instance.LoadAsset("ResExport/Windows/LoginWin");

        GameObject obj = Instantiate(a) as GameObject;
        DBG.DEBUG_MSG("obj  name:" + obj.name);
        obj.transform.SetParent(parent);
        obj.transform.localScale = Vector3.one;
    }
    public string m_strBundleHouzhui = ".assetbundle";
}
