/*
 * Builds UI windows by loading prefabs through ResourceManager.Instance, cloning and naming them,
 * then handing them to Lua through a callback or through a script name set on a LuaUIBehaviour or
 * UIAtlasController. ShowWin and the one-argument CreatePrefab return an unparented clone. The
 * other creators return nothing and attach their objects to this manager's transform or to a given
 * parent. CreatePrefab and CreateAtlas register their object with AddLuaTable, except when a
 * parent is passed.
 */
namespace Framework.Manager {
    using Framework.Core;
    using LuaInterface;
    using UnityEngine;

    ///-------------------------------------------
    /// 负责UI面板的载入和卸载
    ///-------------------------------------------
    public class PanelManager : View {

        public Transform Parent {
            get {
                return this.transform;
            }

        }

        #region 显示物体
        /// <summary>
        /// Instantiates the given prefab under Parent and then calls the Lua callback with the
        /// table as self, passing the new instance.
        /// </summary>
        public void ShowPrefab(GameObject go, string name, LuaFunction Interfunc, LuaTable luatable) {
            // SetParent with false keeps the clone's local position, rotation and scale relative
            // to Parent instead of preserving its world placement.
            GameObject child = GameObject.Instantiate(go) as GameObject;
            child.name = name;
            child.transform.SetParent(Parent, false);
            if (Interfunc != null) {
                Interfunc.Call(luatable, child);
            }
        }
        #endregion

        /// <summary>
        /// 显示窗体
        /// </summary>
        public GameObject ShowWin(string path)
        {
            // The result is not parented, so it sits at the scene root. It is null when the load
            // failed.
            GameObject gameObj = this.CreatePrefab(path);
            return gameObj;
        }

        /// <summary>
        /// 创建窗体
        /// </summary>
        public GameObject CreatePrefab(string name) {
            GameObject go = ResourceManager.Instance.LoadGameObject(name);
            if (go != null)
            {
                GameObject child = GameObject.Instantiate(go) as GameObject;
                child.name = Tools.GetFileName(name);
                this.AddLuaTable(name, child);
                return child;
            }
            return null;
        }

        /// <summary>
        /// 创建窗体
        /// </summary>
        public void CreatePrefab(string name, string LuaScriptName, GameObject goparent=null) {
            GameObject go = ResourceManager.Instance.LoadGameObject(name);
       if (go != null) {
                GameObject child = GameObject.Instantiate(go) as GameObject;
                // The prefab must carry a LuaUIBehaviour; otherwise GetComponent yields null and
                // this assignment throws before the clone is named or parented.
                child.gameObject.GetComponent<LuaUIBehaviour>().LuaScript = LuaScriptName;
                child.name = Tools.GetFileName(name);
                // A nested window is attached to goparent and is not registered with AddLuaTable.
                if (goparent == null)
                {
                    this.AddLuaTable(name, child);
                    child.transform.SetParent(Parent, false);
                }
                else {
                    child.transform.SetParent(goparent.transform, false);
                }
                
            }
        }

        /// <summary>
        /// 创建Atlas窗体
        /// </summary>
        public void CreateAtlas(string name, string LuaScriptName, GameObject goparent=null)
        {
            // Always loads the Common UIRoot prefab; name only labels the objects built below,
            // e.g. "Board" gives a panel named "Board" holding an atlas object named "BoardUI".
            GameObject go = ResourceManager.Instance.LoadGameObject(ResourceManager.Instance.RootPathResourcesTexturesCommon + "UIRoot.prefab");
            if (go != null)
            {
                GameObject child = GameObject.Instantiate(go) as GameObject;
                // These settings are fixed values, the same for every atlas window created here.
                child.GetComponent<UIRoot>().manualHeight = 1280;
                child.gameObject.GetComponent<LuaUIBehaviour>().LuaScript = "PanelLuaScript/LuaSynthesisBoardPanel";
                child.name = "UIRoot";

                GameObject goUI = new GameObject(name);
                goUI.AddComponent<UIPanel>();
                goUI.GetComponent<UIPanel>().alpha = 1;
                goUI.GetComponent<UIPanel>().sortingOrder = 2000;
                goUI.gameObject.layer = 11;
                goUI.transform.SetParent(child.transform, false);

                GameObject goAtlasUI = new GameObject(name + "UI");
                goAtlasUI.AddComponent<UIAtlasController>();
                goAtlasUI.AddComponent<SpritesController>();
                goAtlasUI.GetComponent<UIAtlasController>().luaScript = "PanelLuaScript/LuaSynthesisBoardPanel";
                goAtlasUI.gameObject.layer = 11;
                goAtlasUI.transform.SetParent(goUI.transform, false);

                // Here goAtlasUI is the object that gets registered, and SetParent moves it out
                // from under goUI.
                if (goparent == null)
                {
                    this.AddLuaTable(name, goAtlasUI);
                    goAtlasUI.transform.SetParent(Parent, false);
                }
                else
                {
                    goAtlasUI.transform.SetParent(goparent.transform, false);
                }

            }
        }

        /// <summary>
        /// 通过资源包获取对象
        /// </summary>
        public GameObject GetObjAssetBundleObj(string objname)
        {
            // dicBundleObj is indexed with no presence check, and the explicit cast throws
            // InvalidCastException when the stored value is not a GameObject.
            object obj = Framework.Core.AppFacade.Instance.GetManager<ResourceManager>().resouceInfo.dicBundleObj[objname];
            GameObject gob = (GameObject)obj;
            return gob;

        }
    }
}
