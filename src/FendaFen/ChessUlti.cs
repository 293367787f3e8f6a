/*
 * Static helpers for board pieces. ListPlus joins two slot lists around an optional middle slot.
 * The three MoveTo overloads build a throwaway legacy clip that slides a GameObject's local
 * position linearly. GetChessDrop checks the current sub-mission's drop map at a piece's grid cell
 * and, on a hit, runs the collect sequence. WaitTime is a coroutine that plays an entry after a
 * delay.
 */
namespace FendaFen
{
    using Framework;
    using Framework.Manager;
    using Framework.Utils;
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;

    public class ChessUlti
    {
        /// <summary>
        /// Builds a new list of l1 in reverse order, then bonus if it is not null, then l2 in
        /// order; for l1 [a,b], bonus c and l2 [d,e] the result is [b,a,c,d,e]. Neither input list
        /// is changed.
        /// </summary>
        public static List<ChessPiecesSlot> ListPlus(List<ChessPiecesSlot> l1, List<ChessPiecesSlot> l2, ChessPiecesSlot bonus)
        {
            List<ChessPiecesSlot> list = new List<ChessPiecesSlot>();
            for (int i = l1.Count - 1; i >= 0; i--)
            {
                list.Add(l1[i]);
            }
            if (bonus != null)
            {
                list.Add(bonus);
            }
            for (int i = 0; i < l2.Count; i++)
            {
                list.Add(l2[i]);
            }
            return list;
        }

        /// <summary>
        /// Activates obj, but animates nothing when it has no Animation component. X and Y run
        /// linearly from the current local position to NewPos, and Z is not animated.
        /// </summary>
        public static void MoveTo(GameObject obj, Vector2 NewPos, float duration)
        {
            obj.SetActive(true);
            Animation component = obj.GetComponent<Animation>();
            if (component != null)
            {
                component.enabled = true;
                AnimationClip clip = new AnimationClip();
                clip.legacy = true;
                AnimationCurve curveX = AnimationCurve.Linear(0f, obj.transform.localPosition.x, duration, NewPos.x);
                AnimationCurve curveY = AnimationCurve.Linear(0f, obj.transform.localPosition.y, duration, NewPos.y);
                AnimationCurve curve = AnimationCurve.Linear(0f, 1f, duration, 0f);
                clip.SetCurve("", typeof(Transform), "localPosition.x", curveX);
                clip.SetCurve("", typeof(Transform), "localPosition.y", curveY);
                // Also animates the Animation component's own enabled flag from 1 down to 0 over
                // the same duration.
                clip.SetCurve("", typeof(Animation), "m_Enabled", curve);
                component.AddClip(clip, "Moveto");
                component.Play("Moveto");
                // The clip is scheduled for destruction once the move has had its full duration to
                // play.
                Object.Destroy(clip, duration);
            }
        }

        /// <summary>
        /// Same as the first overload, but it neither activates obj nor checks the Animation
        /// component for null, and it holds Z at the given value for the whole move.
        /// </summary>
        public static void MoveTo(GameObject obj, Vector2 NewPos, float duration, float z)
        {
            Animation component = obj.GetComponent<Animation>();
            component.enabled = true;
            AnimationClip clip = new AnimationClip();
            clip.legacy = true;
            AnimationCurve curveX = AnimationCurve.Linear(0f, obj.transform.localPosition.x, duration, NewPos.x);
            AnimationCurve curveY = AnimationCurve.Linear(0f, obj.transform.localPosition.y, duration, NewPos.y);
            AnimationCurve curveZ = AnimationCurve.Linear(0f, z, duration, z);
            AnimationCurve curve = AnimationCurve.Linear(0f, 1f, duration, 0f);
            clip.SetCurve("", typeof(Transform), "localPosition.x", curveX);
            clip.SetCurve("", typeof(Transform), "localPosition.y", curveY);
            clip.SetCurve("", typeof(Transform), "localPosition.z", curveZ);
            clip.SetCurve("", typeof(Animation), "m_Enabled", curve);
            component.AddClip(clip, "Moveto");
            component.Play("Moveto");
            Object.Destroy(clip, duration);
        }

        /// <summary>
        /// Starts the slide from startpos rather than the object's current local position, so the
        /// object is placed there when playback begins.
        /// </summary>
        public static void MoveTo(GameObject obj, Vector2 startpos, Vector2 NewPos, float duration, float z)
        {
            Animation component = obj.GetComponent<Animation>();
            component.enabled = true;
            AnimationClip clip = new AnimationClip();
            clip.legacy = true;
            AnimationCurve curveX = AnimationCurve.Linear(0f, startpos.x, duration, NewPos.x);
            AnimationCurve curveY = AnimationCurve.Linear(0f, startpos.y, duration, NewPos.y);
            AnimationCurve curveZ = AnimationCurve.Linear(0f, z, duration, z);
            AnimationCurve curve = AnimationCurve.Linear(0f, 1f, duration, 0f);
            clip.SetCurve("", typeof(Transform), "localPosition.x", curveX);
            clip.SetCurve("", typeof(Transform), "localPosition.y", curveY);
            clip.SetCurve("", typeof(Transform), "localPosition.z", curveZ);
            clip.SetCurve("", typeof(Animation), "m_Enabled", curve);
            component.AddClip(clip, "Moveto");
            component.Play("Moveto");
            Object.Destroy(clip, duration);
        }

        public static void SetMoveState(ChessPiecesSlot script)
        {
            if (script.GetComponent<Collider>() != null)
            {
                script.GetComponent<Collider>().enabled = true;
            }
        }

        /// <summary>
        /// Returns true only when the drop map for the current sub-mission, taken at index
        /// SubMissIndex minus 1, holds 1 at the piece's grid cell; otherwise nothing is changed.
        /// </summary>
        public static bool GetChessDrop(ChessPiecesSlot script)
        {
            if (MainGameManager.PlayInfoData.mDropPickMap[LuaHelper.GetDataManager().mCache.SubMissIndex - 1][(int)script.Chess.JewelPosition.x, (int)script.Chess.JewelPosition.y] == 1)
            {
                SetMoveState(script);
                script.IsNeedDes = true;
                MainGameManager.BattleMgr.BattleChessType(GetTypeItem.TypeSecond, script.Chess.JewelPower, (NumType) script.Chess.JewelPower, 1);
                // Grid cell to popup position: cell (6,2) gives ((6-4)*78, (2-4)*78) = (156,
                // -156).
                Vector3 pos = new Vector3((script.Chess.JewelPosition.x - 4f) * 78f, (script.Chess.JewelPosition.y - 4f) * 78f, 0f);
               
                Singleton<HPPopup>.Instance.ShowScored(pos, 0);
                Singleton<MainGameManager>.Instance.GetPlayingTopInfoWin().FlyItem(script.gameObject);
                MainGameManager.BattleMgr.AddBattleScored(0);
                return true;
            }
            return false;
        }

        /// <summary>
        /// The caller must start this coroutine; it waits time seconds, then plays entry ID through
        /// the music manager.
        /// </summary>
        public static IEnumerator WaitTime(int ID, float time)
        {
            yield return new WaitForSeconds(time);
            LuaHelper.GetMusicManager().Play(ID);
            yield break;
        }
    }
}
