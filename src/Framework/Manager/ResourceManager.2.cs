/*
 * Loads typed Unity assets by path: every loader asks the resouceInfo field for the resource and
 * as-casts it to the requested type. Apart from LoadResourceAtlas, each logs an error and returns
 * null when nothing of that type comes back. resouceInfo must be assigned before any load or
 * checkDownload call, since each one dereferences it. The read-only prefix properties give folder
 * paths that callers join with file names, as PanelManager.CreateAtlas does with
 * RootPathResourcesTexturesCommon.
 */
using Framework.Core;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;

namespace Framework.Manager
{
    public class ResourceManager : View
    {

        #region 路径
        /// <summary>
        /// Each prefix ends with a slash so a bare file name can be appended, e.g.
        /// RootPathResourcesTexturesCommon + "UIRoot.prefab" gives
        /// "ResExport/Textures/Common/UIRoot.prefab".
        /// </summary>
        public string RootPathResourcesTexturesStore
        {
            get
            {
                return "ResExport/Textures/Obstruction/strone/";
            }
        }

        public string RootPathResourcesTexturesWall
        {
            get
            {
                return "ResExport/Textures/Obstruction/Wall/";
            }
        }

        public string RootPathResourcesTexturesGas
        {
            get
            {
                return "ResExport/Textures/Obstruction/Gas/";
            }
        }
        public string RootPathResourcesTexturesCase
        {
            get
            {
                return "ResExport/Textures/Obstruction/Case/";
            }
        }
        public string RootPathResourcesTexturesPT
        {
            get
            {
                return "ResExport/Textures/PT/";
            }
        }
        /// <summary>
        /// Every RootPathResourcesTextures prefix in this region starts with this one.
        /// </summary>
        public string RootPathResourcesTextures
        {
            get
            {
                return "ResExport/Textures/";
            }
        }
        public string RootPathResourcesTexturesItem
        {
            get
            {
                return "ResExport/Textures/Item/";
            }
        }

        public string RootPathResourcesTexturesDrop
        {
            get
            {
                return "ResExport/Textures/Drop/";
            }
        }

        public string RootPathResourcesTexturesHead
        {
            get
            {
                return "ResExport/Textures/Role/Head/";
            }
        }
        public string RootPathResourcesTexturesSkill
        {
            get
            {
                return "ResExport/Textures/Skill/";
            }
        }

        public string RootPathResourcesTexturesMonstYanJ
        {
            get
            {
                return "ResExport/Textures/MonsterOrYanJia/";
            }
        }
        public string RootPathResourcesTexturesCommon
        {
            get
            {
                return "ResExport/Textures/Common/";
            }
        }
        public string RootPathResourcesTexturesUI_Effect
        {
            get
            {
                return "ResExport/Textures/UI_Effect/";
            }
        }
        public string RootPathResourcesTexturesBuff
        {
            get
            {
                return "ResExport/Textures/Buff/";
            }
        }

        /// <summary>
        /// Likewise, every RootPathResourcesItemRes prefix starts with this one.
        /// </summary>
        public string RootPathResourcesItemRes
        {
            get
            {
                return "ResExport/ItemRes/";
            }
        }

        public string RootPathResourcesItemResUI_Effect
        {
            get
            {
                return "ResExport/ItemRes/UI_Effect/";
            }
        }

        public string RootPathResourcesItemResPT
        {
            get
            {
                return "ResExport/ItemRes/PT/";
            }
        }
        public string RootPathResourcesItemResEffect
        {
            get
            {
                return "ResExport/ItemRes/Effect/";
            }
        }
        public string RootPathResourcesItemResObstruction
        {
            get
            {
                return "ResExport/ItemRes/Obstruction/";
            }
        }
        public string RootPathResourcesItemResMonster
        {
            get
            {
                return "ResExport/ItemRes/Monster/";
            }
        }
        public string RootPathResourcesItemResGrass
        {
            get
            {
                return "ResExport/ItemRes/SoulGrass/";
            }
        }
        public string RootPathResourcesWindows
        {
            get
            {
                return "ResExport/Windows/";
            }
        }
        public string RootPathResourcesWindowsPrefab
        {
            get
            {
                return "ResExport/Windows/Prefab/";
            }
        }
        public string RootPathResourcesWindowsPrefabFrame
        {
            get
            {
                return "ResExport/Windows/Prefab/Frame/";
            }
        }
        #endregion

        /// <summary>
        /// Public and settable from Lua through the binding's setter; every loader and
        /// checkDownload here depends on it.
        /// </summary>
        public ResouceInfo resouceInfo;

        /// <summary>
        /// 获取游戏对象
        /// </summary>
        /// <param name="path">路径</param>
        public GameObject LoadGameObject(string path) {
            // The as-cast turns a resource of another type into null, so a path naming, for
            // example, a TextAsset is reported as not found, just like a missing path.
            GameObject _gameObj = resouceInfo.LoadResource(path) as GameObject;
            if (null == _gameObj) {
                Debuger.LogError("程序没有找到这个资源:" + path);
                return null;
            }
            return _gameObj;
        }

        /// <summary>
        /// 获取游戏对象
        /// </summary>
        /// <param name="path">路径</param>
        public TextAsset LoadTextAsset(string path)
        {
            // Unlike the other loaders, this one also logs each requested path before loading.
            Debuger.Log("LoadTextAsset Path:" + path);
            TextAsset _gameObj = resouceInfo.LoadResource(path) as TextAsset;
            if (null == _gameObj)
            {
                Debuger.LogError("程序没有找到这个资源:" + path);
                return null;
            }
            return _gameObj;
        }

        /// <summary>
        /// 获取游戏对象
        /// </summary>
        /// <param name="path">路径</param>
        public GameObject InstantiateGameObject(string path) {
            // Each call makes a new clone at the scene root. A failed load has already been logged
            // by LoadGameObject, so only null is returned here.
            GameObject _gameObj = LoadGameObject(path);
            if (_gameObj != null)
            {
                return GameObject.Instantiate(_gameObj);
            }
            return null;
        }


        public Texture2D LoadResourceTexture(string path) {
            // Same pattern with a Texture2D cast; a Sprite stored under the path comes back null
            // here.
            Texture2D _gameObj = resouceInfo.LoadResource(path) as Texture2D;
            if (null == _gameObj)
            {
                Debuger.LogError("程序没有找到这个资源:" + path);
                return null;
            }
            return _gameObj;
        }

        public Sprite LoadResourceSprite(string path)
        {
            Sprite _gameObj = resouceInfo.LoadResource(path) as Sprite;
            if (null == _gameObj)
            {
                Debuger.LogError("程序没有找到这个资源:" + path);
                return null;
            }
            return _gameObj;
        }

        public UIAtlas LoadResourceAtlas(string path)
        {
            // A missing or mistyped atlas returns null without any log entry.
            UIAtlas _gameObj = resouceInfo.LoadResource(path) as UIAtlas;
            if (null != _gameObj)
            {
                return _gameObj;
            }    
            return null;
        }

        #region 检测并下载文件
        /// <summary>
        /// Steps resouceInfo's enumerator and yields null after each successful MoveNext, so when
        /// run as a coroutine it advances one step per frame; what the inner enumerator yields is
        /// not passed on. A final null follows the loop. For example, an inner enumerator with
        /// three steps gives three yields in the loop, then a fourth MoveNext returning false, then
        /// one more yield, four in total.
        /// </summary>
        public IEnumerator checkDownload(calFunc call)
        {
           IEnumerator Download= resouceInfo.checkDownload(call);
            while (Download.MoveNext())
            {
                yield return null;
            }
            yield return null;
        } 
        #endregion
    }
}
