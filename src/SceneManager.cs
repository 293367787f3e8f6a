/*
 * Maps game view ids to two scene views and runs a Lua callback once the asset list for the
 * requested view is found, clearing the pool when switching between different views.
 */
using UnityEngine;
using LuaInterface;
using Framework;
using System.Collections.Generic;

/// <summary>
/// Single lazily created instance. Init must run exactly once before views change, since
/// Dictionary.Add throws on a repeated key and a view change fires the callback only when the view
/// has an entry.
/// </summary>
public class SceneManager
{
    LuaFunction m_luaFunc;

    public enum EView
    {
        None,
        MainView,
        BattleView,
    }


    public Dictionary<EView, string[]> m_dicSceneAsset = new Dictionary<EView, string[]>();

    public EView m_ECurView;
    public EView m_ELastView;

    private bool m_bFirstLoading;
    private static SceneManager instance;
    public static SceneManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new SceneManager();
            }
            return instance;
        }
    }

    public void Init()
    {
        //初始化各个场景资源需求
        m_dicSceneAsset.Add(EView.MainView, PoolManager.Instance.m_strsMainAsset);
        m_dicSceneAsset.Add(EView.BattleView, PoolManager.Instance.m_strsBattleAsset);
    }

    /// <summary>
    /// Ids 1 and 2 map to MainView and 3 to BattleView; any other id returns with func stored but
    /// not called. Repeating the current view skips the pool clear and fires the callback at once.
    /// </summary>
    public void ChangeView(int id, LuaFunction luaFunc)
    {

        m_luaFunc = luaFunc;

        if (id == 1 || id == 2)
        {
            m_ECurView = EView.MainView;
        }
        else if (id == 3)
        {
            m_ECurView = EView.BattleView;
        }
        else
        {
            return;
        }

        if (m_ECurView == m_ELastView)
        {
            if (Util.IsRealDevice())
            {
                if (id == 1 || id == 2)
                {
                    Util.StartLoading(1);
                }
            }

            LoadFinish();
            return;
        }

        if (m_ELastView != EView.None)
        {
            PoolManager.Instance.SceneClear();
        }


        string[] strs = null;

        if (m_dicSceneAsset.TryGetValue(m_ECurView, out strs))
        {
            LoadFinish();
        }

        if (!m_bFirstLoading)
        {
            m_bFirstLoading = true;
        }

        m_ELastView = m_ECurView;
    }

    /// <summary>
    /// Calls the stored callback at most once, then forgets it.
    /// </summary>
    void LoadFinish()
    {
        if (m_luaFunc != null)
        {
            m_luaFunc.Call();
            m_luaFunc = null;
        }
    }


}
