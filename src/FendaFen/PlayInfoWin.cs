/*
 * Holds the scene objects for the board view; WaitTime is a coroutine that hides the combo effect
 * after the given delay.
 */
using System.Collections;
using UnityEngine;

namespace FendaFen
{
    public class PlayInfoWin
    {
        public GameObject gameObject;
        public GameObject m_SelectSpr;
        public UITexture mPlayMap;
        public GameObject mChessBGObj;
        public GameObject mChessBoardObj;
        public GameObject mChessPiecesObj;
        public GameObject mChessFrameObj;
        public GameObject mChessPiecesParent;

        public GameObject m_MonstOrYanjiaParent;
        public GameObject mNoMoreMove;
        public GameObject Effparent;
        public GameObject ChessCrashParent;

        public GameObject meff_Combo;
        public IEnumerator WaitTime(float time)
        {
            yield return new WaitForSeconds(time);
            // Skips the hide when no combo effect object has been assigned.
            if (meff_Combo != null)
            {
                meff_Combo.gameObject.SetActive(false);
            }
        }


    }
}
