/*
 * Loads prefabs through Util.LoadResource and instantiates them, mostly under the UI root object
 * named "GUIRoot". When AppConst.IsUseNewBundle is set, resources are addressed by a bundle key
 * without extension; otherwise by the full Assets/Resources path ending in ".prefab". ShowWin also
 * attaches a LuaBehaviour to each window and calls OnLoaded on it.
 */
using UnityEngine;
using System;
using LuaInterface;
using Framework.Core;

namespace Framework.Manager
{
    /// <summary>
    /// UI面板管理
    /// </summary>
    public class PanelManager : View
    {
        Transform m_Parent;

        /// <summary>
        /// The root is looked up by name and cached. While no "GUIRoot" exists this returns null,
        /// and each access searches again.
        /// </summary>
        public Transform Parent
        {
            get
            {
                if (m_Parent == null)
                {
                    GameObject go = GameObject.Find("GUIRoot");
                    if (go != null)
                    {
                        m_Parent = go.transform;
                    }
                }
                return m_Parent;
            }
        }


        /// <summary>
        /// Instantiates a prefab from ResExport under parentObj. If a script callback is given, it
        /// runs after parenting and receives the new object and the table.
        /// </summary>
        public void ShowPrefab(GameObject parentObj, 
            string prefabName, LuaFunction func = null,LuaTable table = null)
        {
            string pNamePath = "Assets/Resources/ResExport/" + prefabName +".prefab";
            if(AppConst.IsUseNewBundle)
            {
                pNamePath = "ResExport/" + prefabName;
            }
            else
            {
                pNamePath = "Assets/Resources/ResExport/" + prefabName + ".prefab";
            }
            UnityEngine.Object pNameRes = Util.LoadResource(pNamePath);
            if (pNameRes == null)
            {
                Debug.LogError("prefabName:" + prefabName + "   布存在");
            }
            // The missing-resource branch above only logs, so a null resource still reaches
            // Instantiate.
            GameObject _go = GameObject.Instantiate(pNameRes) as GameObject;
            _go.name = prefabName;
            Util.SetParent(parentObj, _go);
            // The callback runs after the object is named and parented, so the script sees it in
            // place.
            if (func != null)
            {
                func.Call(_go, table);
            }
        }

        /// <summary>
        /// 加载游戏各种window
        /// </summary>
        /// <param name="prefabName"></param>
        public GameObject ShowWin(string prefabName)
        {
            string pName;
            // Windows live under ResExport/Windows. For example, "Bag" becomes
            // "ResExport/Windows/Bag" in bundle mode, or
            // "Assets/Resources/ResExport/Windows/Bag.prefab" otherwise.
            if(AppConst.IsUseNewBundle)
            {
                pName = "ResExport/Windows/" + prefabName;
            }
            else
            {
                pName = "Assets/Resources/ResExport/Windows/" + prefabName + ".prefab";
            }
            GameObject pNameRes = Util.LoadResource(pName,true) as GameObject;
            // Returns null when the resource is missing or is not a GameObject.
            if (!pNameRes)
            {
                return null;
            }
            GameObject pNameObj = GameObject.Instantiate<GameObject>(pNameRes);
            pNameObj.name = prefabName;
            // Names containing "Plot" are attached by transform.parent and then have their
            // transform reset. "MainPoint" stays at the scene root. Every other window goes
            // through Util.SetParent. Both parented paths need "GUIRoot" to exist.
            if (prefabName.IndexOf("Plot") != -1)
            {
                pNameObj.transform.parent = this.Parent.gameObject.transform;
                Util.ResetTransorm(pNameObj);
            }
            else if (!string.Equals(prefabName, "MainPoint"))
            {
                Util.SetParent(this.Parent.gameObject, pNameObj);
            }

            // Each window gets a LuaBehaviour, and OnLoaded is called with a null second argument.
            LuaBehaviour behaviour = Util.AddComponent<LuaBehaviour>(pNameObj);
            behaviour.OnLoaded(pNameObj, null);

            return pNameObj;
        }

        /// <summary>
        /// Creates an unparented instance and returns null when loading fails. The object is named
        /// after the last path segment, so "ResExport/Heroes/Knight" gives "Knight".
        /// </summary>
        public GameObject CreatePrefab(string prefabName)
        {
            if (!prefabName.StartsWith("ResExport/"))
            {
                prefabName = "ResExport/" + prefabName;
            }
            var hero = Util.LoadResource(prefabName);
            if (!hero)
            {
                return null;
            }

            GameObject heroObj = GameObject.Instantiate(hero) as GameObject;
            var start = prefabName.LastIndexOf("/") + 1;
            prefabName = prefabName.Substring(start, prefabName.Length - start);
            heroObj.name = prefabName;
            // Takes the UI root's layer, so "GUIRoot" must exist.
            heroObj.layer = this.Parent.gameObject.layer;
            return heroObj;
        }

        /// <summary>
        /// Loads the resource at prefabName + str and discards the result. CreateAtlas below does
        /// the same.
        /// </summary>
        public void CreatePrefab(string prefabName, string str)
        {
            string name = prefabName + str;
            Util.LoadResource(name);
        }
        public void CreateAtlas(string prefabName, string str)
        {
            string name = prefabName + str;
            Util.LoadResource(name);
        }

        /// <summary>
        /// The ".prefab" extension is added only in the non-bundle layout. The result is null if
        /// the asset is not a GameObject.
        /// </summary>
        public GameObject GetObjAssetBundleObj(string key)
        {
            string key2 = key;
            if(!AppConst.IsUseNewBundle)
            {
                key2 = key2 + ".prefab";
            }
            return Util.LoadResource(key2) as GameObject;
        }
    }
}
