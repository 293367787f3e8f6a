/*
 * Spawns short-lived floating number labels: damage popups at a random offset inside a character's
 * transform, score labels on the board, and coloured gain or loss titles on the player skill
 * button. Each label is instantiated or fetched and given its text. It is then shrunk to 0.6 scale
 * while drifting upward with iTween, and removed when the tween ends. ShowHP is the coroutine form
 * that a caller can yield on for the 1.5 s lifetime, while ChessShowHP does the same work but
 * returns at once and leaves removal to a delayed Destroy. Score labels are handed back to the
 * effect spawner instead of being destroyed.
 */
using System;
using System.Collections;
using System.Linq;
using Framework.Manager;
using Framework.Utils;
using UnityEngine;
using Object = UnityEngine.Object;

namespace FendaFen
{
    /// <summary>
    ///  角色血量动画控制
    /// </summary>
    public class HPPopup : Singleton<HPPopup>
    {
        /// <summary>
        ///  显示对象角色血量, 
        /// 其它无需数值显示，必须为2
        /// </summary>
        public IEnumerator ShowHP(Transform Tras, int Power, int size)
        {
            var HpPopup =
                Object.Instantiate(Framework.LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/ItemRes/HpTitle")) as GameObject;
            // Parenting comes first so that the zero position and unit scale below are local to
            // Tras.
            HpPopup.transform.parent = Tras;
            HpPopup.transform.localPosition = Vector3.zero;
            HpPopup.transform.localScale = Vector3.one;
            HpPopup.transform.FindChild("LbHpValue").GetComponent<UILabel>().text = "- " + Power;

            // The offset range grows with size at 78 units per cell; size 2 gives 156.
            RandomPostion(HpPopup.transform, 78 * size);
            iTween.ScaleTo(HpPopup.gameObject,
                iTween.Hash(
                    "scale", new Vector3(0.6f, 0.6f, 0.6f),
                    "time", 1.5f,
                    "islocal", true,
                    "easetype", iTween.EaseType.linear
                    ));
            iTween.MoveAdd(HpPopup.gameObject,
                iTween.Hash(
                    "y", 0.2185792,
                    "time", 1.5f,
                    "islocal", true,
                    "easetype", iTween.EaseType.linear
                    ));
            // A caller that yields on this coroutine resumes only after the popup is gone.
            yield return new WaitForSeconds(1.5f);
            Object.Destroy(HpPopup.gameObject);
        }

        /// <summary>
        ///  显示对象角色血量, 
        /// 其它无需数值显示，必须为2
        /// </summary>
        public void ChessShowHP(Transform Tras, int Power, int size)
        {
            var HpPopup =
                Object.Instantiate(Framework.LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/ItemRes/HpTitle")) as GameObject;
            HpPopup.transform.parent = Tras;
            HpPopup.transform.localPosition = Vector3.zero;
            HpPopup.transform.localScale = Vector3.one;
            HpPopup.transform.FindChild("LbHpValue").GetComponent<UILabel>().text = "- " + Power;

            RandomPostion(HpPopup.transform, 78 * size);
            iTween.ScaleTo(HpPopup.gameObject,
                iTween.Hash(
                    "scale", new Vector3(0.6f, 0.6f, 0.6f),
                    "time", 1.5f,
                    "islocal", true,
                    "easetype", iTween.EaseType.linear
                    ));
            iTween.MoveAdd(HpPopup.gameObject,
                iTween.Hash(
                    "y", 0.2185792,
                    "time", 1.5f,
                    "islocal", true,
                    "easetype", iTween.EaseType.linear
                    ));
            // The delayed Destroy ends the popup at the same 1.5 s as the tweens, without needing
            // a coroutine.
            Object.Destroy(HpPopup.gameObject, 1.5f);
        }

        public void RandomPostion(Transform mObjTra,int xRound)
        {
            var XRandom = new System.Random(DateTime.Now.Millisecond);
            var ZRandom = new System.Random(DateTime.Now.Millisecond);
            // Each axis takes one value from a shuffled range. For xRound 156, x comes from
            // 39..155 and the -39 below shifts it to 0..116, while the second value, 0..155,
            // becomes the local y. size must be at least 1, since at size 0 the first range count
            // is -39 and Enumerable.Range throws.
            int[] x = Enumerable.Range(39, xRound - 39).OrderBy(i => XRandom.Next()).Take(1).ToArray();
            int[] z = Enumerable.Range(0, xRound).OrderBy(i => ZRandom.Next()).Take(1).ToArray();
            mObjTra.localPosition = new Vector3(x[0] - 39, z[0], 0);
        }

        public void ShowScored(Vector3 Tras,int scored)
        {
            var effact = ChessEffProfab.ScoredTitle;
            var Scored = MainGameManager.ChessEffectSpawner.ChooseEffGameObj(effact);
            Scored.transform.parent = Singleton<MainGameManager>.Instance.GetPlayInfoWin().mChessPiecesParent.transform;
            Scored.transform.localPosition = Tras;
            Scored.transform.localScale = Vector3.one;
            // The shown value adds BattleMgr.DoubleCount() to scored: scored 10 with a count of 2
            // displays +12.
            Scored.transform.FindChild("LbScoredValue").GetComponent<UILabel>().text = "+" + (scored + MainGameManager.BattleMgr.DoubleCount());
            iTween.ScaleTo(Scored.gameObject,
            iTween.Hash(
                "scale", new Vector3(0.6f, 0.6f, 0.6f),
                "time", 1f,
                "islocal", true,
                "easetype", iTween.EaseType.linear
                ));
            iTween.MoveAdd(Scored.gameObject,
                iTween.Hash(
                    "y", 0.12177984,
                    "time", 1f,
                    "islocal", true,
                    "easetype", iTween.EaseType.linear
                    ));
            // The object came from ChooseEffGameObj, so it is passed to FalseActEff after 1.1 s,
            // just past the 1 s tween, instead of being destroyed.
            GameManager.MyStartCoroutine(MainGameManager.ChessEffectSpawner.FalseActEff(effact, Scored, 1.1f));
        }

        public void ShowAddTitle(int State,int Power)
        {
            var Titile =
                Object.Instantiate(Framework.LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/ItemRes/StateTitle")) as GameObject;
            Titile.transform.parent = Singleton<MainGameManager>.Instance.GetPlayingOperationWin().m_BtnPlayerSkill.transform;
            Titile.transform.localPosition = Vector3.zero;
            Titile.transform.localScale = Vector3.one;
            // The NGUI colour tag depends only on whether State is 1, and [-] closes it. The sign
            // comes from Power, so -5 shows as "- 5" and 0 also shows as "- 0".
            Titile.transform.FindChild("LbTitle").GetComponent<UILabel>().text = (State == 1 ? "[00FFE9]" : "[FF3535]") +
                   (Power > 0 ? "+ " : "- ") + (Math.Abs(Power)) + "[-]";
            iTween.ScaleTo(Titile.gameObject,
                iTween.Hash(
                    "scale", new Vector3(0.6f, 0.6f, 0.6f),
                    "time", 0.5f,
                    "islocal", true,
                    "easetype", iTween.EaseType.linear
                    ));
            iTween.MoveAdd(Titile.gameObject,
                iTween.Hash(
                    "y", 0.2185792,
                    "time", 0.5f,
                    "islocal", true,
                    "easetype", iTween.EaseType.linear
                    ));
            // The title lives 0.8 s, which is 0.3 s beyond the 0.5 s tweens.
            Object.Destroy(Titile.gameObject, 0.8f);
        }
    }
}
