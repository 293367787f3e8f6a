/*
 * Shows a single shared two-button prompt. The first Show instantiates it from the Resources
 * prefab Necessary/UIFirstTips. Each Show writes the message to bg/Tip and stores the callbacks
 * that the confirm and cancel clicks invoke. Neither click hides the prompt.
 */
using System;
using UnityEngine;

/// <summary>
/// 第一次进行玩法的提示 -- 请求提示
/// </summary>
public class UIFirstTips {
    private GameObject m_objUIFirstTips;

    private UILabel m_texTitle;
    private UILabel m_texInfo;

    private UIButton m_btnConfirm;
    private UIButton m_btnCancel;

    private Action m_confirmAct;
    private Action m_cancelAct;
    /// <summary>
    /// Created lazily on first Instance access; the constructor does no work until Show.
    /// </summary>
    private static UIFirstTips instance;
    public static UIFirstTips Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new UIFirstTips();
            }
            return instance;
        }
    }

    private void Init() {
        var prefab = Resources.Load("Necessary/UIFirstTips");
        m_objUIFirstTips = UnityEngine.Object.Instantiate(prefab) as GameObject;
        // Moves the prompt last among its siblings.
        m_objUIFirstTips.transform.SetAsLastSibling();

        m_texTitle = m_objUIFirstTips.transform.FindChild("bg/Tip").GetComponent<UILabel>();

        //btn
        m_btnConfirm = m_objUIFirstTips.transform.FindChild("BtnConfirm").GetComponent<UIButton>();
        m_btnCancel = m_objUIFirstTips.transform.FindChild("BtnCancel").GetComponent<UIButton>();
        // Assigns onClick, replacing any earlier handler rather than adding to it.
        m_btnConfirm.GetComponent<UIEventListener>().onClick = ConfirmOnClick;
        m_btnCancel.GetComponent<UIEventListener>().onClick = CancelOnClick;
    }

    public void Show(string info, Action confirmAct = null, Action cancelAct = null) {
        // A destroyed Unity object compares equal to null, so the prompt is rebuilt when needed.
        if (m_objUIFirstTips == null) {
            Init();
        }

        m_texTitle.text = info;
        m_objUIFirstTips.SetActive(true);
          // Each Show replaces both callbacks; passing none clears them.
          m_confirmAct = confirmAct;
        m_cancelAct = cancelAct;
    }

    private void ConfirmOnClick(GameObject obj) {
        // A missing callback makes the click do nothing.
        if (m_confirmAct != null) {
            m_confirmAct();
        }
    }

    private void CancelOnClick(GameObject obj) {
        if (m_cancelAct != null) {
            m_cancelAct();
        }
    }
}
