/*
 * Spawns, places and retires the board's visual effects (match explosions, flying magic trails,
 * obstacle smashes, combo banners, skill tips and overlay panels) under parents owned by the
 * MainGameManager's play windows. Most one-shot effects are built from asset-bundle prefabs and
 * removed with a timed Object.Destroy. The frequently used kinds go through a small pool instead:
 * ChooseEffGameObj hands out an inactive pooled object or a fresh instance, and the FalseActEff
 * coroutine later deactivates it and files it in DicEffProfab for reuse. InitResources must run
 * before any pooled effect is requested, because it creates both the prefab table and the pool
 * dictionary. Board cells are turned into local coordinates with the pattern (index - 4) * 78,
 * which sends index 4 to 0 and indices 0..8 to -312..312.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Framework;
using Framework.Manager;
using Utils = Framework.Utils;
using DG.Tweening;
using System;
using Object = UnityEngine.Object;
namespace FendaFen
{
    /// <summary>
    /// Impact 碰撞特效
    /// </summary>
    public class ChessEffectSpawner
    {
        /// <summary>
        /// Seconds a pooled explosion-style effect stays visible before FalseActEff hides it and
        /// returns it to the pool; several effects scale it, e.g. BOOM_TIME * 1.25 gives 1 second.
        /// </summary>
        const float BOOM_TIME = 0.8f;//爆炸碰撞时间
        const float STRONECRASH_TIME = 0.8f;//石头碰撞时间
        const float FILEARROW_TIME = 0.8f;//箭碰撞时间
        /// <summary>
        /// Public so callers can line up their own timing with the flying trail; FlyLastbangTarg
        /// uses it for both the move duration and the pool-return delay, so the trail is hidden
        /// just as it arrives.
        /// </summary>
        public const float MAGICFLY_TIME = 1f;//魔法杖飞行时间 
        /// <summary>
        /// Prefab table indexed by casting a ChessEffProfab value to int; it is sized 17 in
        /// InitResources, so every enum value used as an index must be below 17.
        /// </summary>
        public GameObject[] EffectPrefabs;//特效预制
        /// <summary>
        /// Allocated as a 9 by 9 grid in InitResources; entries start null.
        /// </summary>
        public GameObject[,] ChessCrashArray;//碰撞特效数组
 
        /// <summary>
        /// Created on the first SetCoverPanel call and then only shown or hidden, never recreated
        /// while the reference is alive.
        /// </summary>
        public GameObject mSetCoverPanel;//静止面板 遮挡

		public GameObject ScoredTitle; //飘分

		/// <summary>
		/// Prefab loaded in InitResources; JewelCash clones it on every call, and these clones do
		/// not go through the pool.
		/// </summary>
		public GameObject JewelCashObj;

        /// <summary>
        /// Created lazily by SkillBattleFailInfo and reused for later messages, so only one failure
        /// title exists at a time.
        /// </summary>
        public GameObject TitleInfo;//技能失败

		/// <summary>
		/// Pool of reusable effect instances keyed by effect kind; objects enter a list through
		/// FalseActEff and leave it again when ChooseEffGameObj reactivates them, while the object
		/// itself stays in the list.
		/// </summary>
		public Dictionary<ChessEffProfab, List<GameObject>> DicEffProfab;//特效字典
        /// <summary>
        /// Earliest moment the next combo sound may play; it starts at construction time, so the
        /// first qualifying combo plays its sound at once.
        /// </summary>
        DateTime ComboEffCrashTime = DateTime.Now;

        /// <summary>
        /// 实例化游戏中的特效 动画 
        /// </summary>
        public void InitResources()
        {
            // Calling this again replaces both arrays and the pool dictionary, so previously
            // pooled objects are no longer reachable from here but stay in the scene.
            ChessCrashArray = new GameObject[9, 9];
            EffectPrefabs = new GameObject[17];
			JewelCashObj = (GameObject)LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/ItemRes/Effect/eff_xc_001");
			EffectPrefabs[(int)ChessEffProfab .eff_center_001] = (GameObject)LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/ItemRes/Effect/eff_center_001");
			EffectPrefabs[(int)ChessEffProfab.eff_xc_002] = (GameObject)LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/ItemRes/Effect/eff_xc_002");
			EffectPrefabs[(int)ChessEffProfab.eff_xc_004] = (GameObject)LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/ItemRes/Effect/eff_xc_004");
			EffectPrefabs[(int)ChessEffProfab.eff_xc_006] = (GameObject)LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/ItemRes/Effect/eff_xc_006");
			EffectPrefabs[(int)ChessEffProfab.eff_xc_007] = (GameObject)LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/ItemRes/Effect/eff_xc_007");
			EffectPrefabs[(int)ChessEffProfab.eff_xc_008] = (GameObject)LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/ItemRes/Effect/eff_xc_008");
			EffectPrefabs[(int)ChessEffProfab.eff_xc_009] = (GameObject)LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/ItemRes/Effect/eff_xc_009");
			EffectPrefabs[(int)ChessEffProfab.eff_xc_010] = (GameObject)LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/ItemRes/Effect/eff_xc_010");
			EffectPrefabs[(int)ChessEffProfab.eff_xc_011] = (GameObject)LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/ItemRes/Effect/eff_xc_011");
			EffectPrefabs[(int)ChessEffProfab.pt_sub_eff01] = (GameObject)LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/ItemRes/PT/pt_sub_eff01");
			EffectPrefabs[(int)ChessEffProfab.eff_Xctishi_01] = (GameObject)LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/ItemRes/Effect/eff_Xctishi_01");
			EffectPrefabs[(int)ChessEffProfab.eff_xc_014] = (GameObject)LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/ItemRes/Effect/eff_xc_014");
			EffectPrefabs[(int)ChessEffProfab.eff_xc_015] = (GameObject)LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/ItemRes/Effect/eff_xc_015");
			EffectPrefabs[(int)ChessEffProfab.eff_xc_012] = (GameObject)LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/ItemRes/Effect/eff_xc_012");
			EffectPrefabs[(int)ChessEffProfab.pt_sub_eff03] = (GameObject)LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/ItemRes/PT/pt_sub_eff03");
			EffectPrefabs[(int)ChessEffProfab.ScoredTitle] = (GameObject)LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/ItemRes/ScoredTitle");
			EffectPrefabs[(int)ChessEffProfab.SkillTips] = (GameObject)LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/ItemRes/SkillTips");
            DicEffProfab = new Dictionary<ChessEffProfab, List<GameObject>>();

        }

        /// <summary>
        /// 爆竹 加分
        /// </summary>
        public GameObject JewelCash(Vector2 pos)
        {
            //实例化特效
            GameObject tmp = Object.Instantiate(JewelCashObj) as GameObject;
            // The clone gets a ChessEffController added and is left inactive, so the caller
            // decides when to show it and owns its lifetime.
            tmp.AddComponent<ChessEffController>();
            //设置父类
            tmp.transform.parent = Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().ChessCrashParent.transform;
            //设置Position
            tmp.transform.localScale = Vector3.one;
			// Grid index to local position: pos (6, 2) gives ((6-4)*78, (2-4)*78) = (156, -156).
			tmp.transform.localPosition = new Vector3((pos.x-4)*78, (pos.y -4)*78,0);
            tmp.SetActive(false);
            return tmp;
        }

        /// <summary>
        /// 选中Obj 控制
        /// </summary>
        public GameObject ChooseEffGameObj(ChessEffProfab chesseff)
        {
            // The pool has nothing for this kind yet, so a new instance is cloned; it only joins
            // the pool later, when FalseActEff is run on it.
            if (DicEffProfab.ContainsKey(chesseff) == false || DicEffProfab[chesseff].Count == 0)
            {
                return Object.Instantiate(EffectPrefabs[(int)chesseff]) as GameObject;
            }
            else
            {
                // Linear scan for the first inactive entry; an active entry is still on screen and
                // is skipped, so two live effects of one kind never share an object.
                foreach (GameObject Obj in DicEffProfab[chesseff])
                {
                    // Pooled objects that were destroyed elsewhere compare equal to null under
                    // Unity's overloaded operator and are passed over rather than reused.
                    if (Obj != null)                    
                    {
                        if (!Obj.activeSelf)
                        {
                            Obj.SetActive(true);
                            return Obj;
                        }
                    }
                }
                // Every pooled entry is busy or destroyed, so a fresh clone is made; this clone
                // may be state-shared later, because the pool list grows by one when it is
                // returned.
                return Object.Instantiate(EffectPrefabs[(int)chesseff]) as GameObject;
            }
        }

        /// <summary>
        /// 隐藏特效
        /// </summary>
        public IEnumerator FalseActEff(ChessEffProfab chesseff, GameObject Obj, float Time)
        {
            // The caller's timing decides how long the effect is visible; the object is hidden
            // only after this wait and then offered back for reuse.
            yield return new WaitForSeconds(Time);
            Obj.SetActive(false);

            // Contains guards against adding the same object twice, which would let
            // ChooseEffGameObj hand it out while it is already active elsewhere.
            if (DicEffProfab.ContainsKey(chesseff))
            {
                if (!DicEffProfab[chesseff].Contains(Obj))
                {
                    DicEffProfab[chesseff].Add(Obj);
                }
            }
            else
            {
                // First return for this kind creates the list that later ChooseEffGameObj calls
                // scan.
                List<GameObject> ListEff = new List<GameObject>();
                ListEff.Add(Obj);
                DicEffProfab.Add(chesseff, ListEff);
            }
        }

        /// <summary>
        /// 飞向爆竹碰撞的目标
        /// </summary>
        public void FlyLastbangTarg(GameObject pos, Vector3 target)
        {
            // Plays the flight sound, then sends a pooled eff_xc_009 trail from pos's world
            // position to a board cell and returns it to the pool after MAGICFLY_TIME.
            LuaHelper.GetMusicManager().Play((int)BattleConfigSounds.MAGIC_FLY);
            ChessEffProfab chesseff = ChessEffProfab.eff_xc_009;
			var tmp = ChooseEffGameObj(chesseff);//实例化特效
            tmp.transform.parent = Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().ChessCrashParent.transform;//设置父类
            tmp.transform.position = pos.transform.position;
            tmp.transform.localScale = Vector3.one;//设置Scale

            //控制方向
			float angle = Mathf.Atan2((target.y - 4) * 0.115f - tmp.transform.position.y, ((target.x - 4) * 0.115f - tmp.transform.position.x));
            float Angle = 57.295776f * angle;      //Mathf.Rad2Deg = 57.295776f
            tmp.transform.rotation = Quaternion.Euler(0, 0, Angle);
			// iTween moves in world space here, to the same converted cell used for the heading,
			// so the trail flies along the direction it faces.
			iTween.MoveTo(tmp, iTween.Hash("x", (target.x - 4) * 0.115, "y", (target.y - 4) * 0.115, "time", MAGICFLY_TIME, "easetype", iTween.EaseType.easeInOutExpo));
            // Hide and pool time equals the flight time, so the trail disappears on arrival.
            GameManager.MyStartCoroutine(FalseActEff(chesseff, tmp, MAGICFLY_TIME));
        }

        /// <summary>
        /// 魔法飞行碰撞目标
        /// </summary>
        public void FlyDestroyTarg(GameObject pos, GameObject target, float FlyTime, bool IsMonst)
        {
            // With IsMonst set a separate eff_Mskill_003 clone is used and destroyed after 1
            // second; otherwise a pooled eff_xc_009 trail is taken and later returned to the pool.
            GameObject tmp;
            bool IsMoster = false;
            if (IsMonst)
            {
                tmp = Object.Instantiate((GameObject)LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/ItemRes/Effect/eff_Mskill_003")) as GameObject;
                IsMoster = true;
            }
            else
            {
                tmp = ChooseEffGameObj(ChessEffProfab.eff_xc_009);
            }
            tmp.transform.parent = Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().ChessCrashParent.transform;
            tmp.transform.position = pos.transform.position;
            tmp.transform.localScale = Vector3.one;

            // The heading is aimed at target's world position, while the move below ends at the
            // cell read from target's ChessPiecesSlot, so target must carry a ChessPiecesSlot
            // whose Chess is set.
            float angle = Mathf.Atan2(target.transform.position.y - tmp.transform.position.y, (target.transform.position.x - tmp.transform.position.x));
            float Angle = 57.295776f * angle;      //Mathf.Rad2Deg = 57.295776f
            tmp.transform.rotation = Quaternion.Euler(0, 0, Angle);
            Vector3 BeginPos = target.GetComponent<ChessPiecesSlot>().Chess.JewelPosition;
            // The move lasts FlyTime - 0.2 seconds, e.g. FlyTime 1.0 gives a 0.8 second flight,
            // ending at the converted cell (x - 4) * 0.115, (y - 4) * 0.115.
            iTween.MoveTo(tmp, iTween.Hash("x", (BeginPos.x - 4) * 0.115, "y", (BeginPos.y - 4) * 0.115, "time", FlyTime - (0.2f), "easetype", iTween.EaseType.easeInOutExpo));
            // The pooled trail goes back after MAGICFLY_TIME regardless of FlyTime; the monster
            // version is simply destroyed after 1 second.
            if (IsMoster)
            {
                Object.Destroy(tmp, 1f);
            }
            else
            {
                GameManager.MyStartCoroutine(FalseActEff(ChessEffProfab.eff_xc_009, tmp, MAGICFLY_TIME));
            }
        }

        /// <summary>
        /// 魔法飞行碰撞目标
        /// </summary>
		public void FlyDestroyTarg10025(GameObject target, float FlyTime)
        {
			// Spawns a one-shot eff_skillatt_007 at target's world position and destroys it after
			// 0.5 seconds; nothing here depends on FlyTime.
			GameObject tmp = Object.Instantiate((GameObject)LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/ItemRes/Effect/eff_skillatt_007")) as GameObject;

            tmp.transform.parent = Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().ChessCrashParent.transform;
            tmp.transform.position = target.transform.position;
            tmp.transform.localScale = Vector3.one;

            Object.Destroy(tmp, 0.5f);
        }

        /// <summary>
        /// 爆竹 GasObj 向左上角移动
        /// </summary>
        public GameObject MoveGasObj(Vector3 pos, Vector3 target, float movetime, int Type = 1)
        {
            //实例化特效
            GameObject tmp = Object.Instantiate(LuaHelper.GetResManager().LoadGameObject("ResExport/ItemRes/PT/" + (Type == 1 ? "Gas01" : "Paper"))) as GameObject;
            // Type 1 loads Gas01 and any other value loads Paper, but only Type 2 gets an
            // AnimationController with the jump animation started.
            if (Type == 2)
            {
                AnimationController AniCon = tmp.gameObject.AddComponent<AnimationController>();
                AniCon.OnAniI_Jump();
            }
            //设置父类
            tmp.transform.parent = Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().ChessCrashParent.transform;
            //设置Position
            tmp.transform.position = new Vector3(pos.x, pos.y, -0.22f);
            // World z is pinned to -0.22 before scale is reset; the tween below moves to the full
            // target Vector3, including its z.
            tmp.transform.localScale = Vector3.one;
            iTween.MoveTo(tmp.gameObject, iTween.Hash("position", target, "time", movetime, "easetype", iTween.EaseType.easeInOutExpo));
            // The object is returned unmanaged, so the caller must destroy it; MoveGas below is
            // the self-destroying variant.
            return tmp;
        }

        /// <summary>
        /// 向左上角移动
        /// </summary>
        public void MoveGas(Vector3 pos, Vector3 target, float movetime, int Type = 1)
        {
            //实例化特效
            GameObject tmp = Object.Instantiate(LuaHelper.GetResManager().LoadGameObject("ResExport/ItemRes/PT/" + (Type == 1 ? "Gas01" : "Paper"))) as GameObject;
            // Same creation and Type rules as MoveGasObj, but the object is destroyed as soon as
            // the move time has elapsed.
            if (Type == 2)
            {
                AnimationController AniCon = tmp.gameObject.AddComponent<AnimationController>();
                AniCon.OnAniI_Jump();
            }
            //设置父类
            tmp.transform.parent = Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().ChessCrashParent.transform;
            //设置Position
            tmp.transform.position = new Vector3(pos.x, pos.y, -0.22f);
            tmp.transform.localScale = Vector3.one;
            iTween.MoveTo(tmp.gameObject, iTween.Hash("position", target, "time", movetime, "easetype", iTween.EaseType.easeInOutExpo));

            // Destruction is timed to the tween, so the object vanishes on arrival.
            Object.Destroy(tmp, movetime);
        }

        /// <summary>
        /// zoom, 老鼠移动
        /// </summary>
        public void MoveMouse(ChessPiecesSlot tmp, ChessPiecesSlot tag, float movetime)
        {
            // Moves tag's EffObj to tag's own world position with a jump animation; an
            // AnimationController is added only if EffObj lacks one, so repeat calls do not stack
            // components.
            LuaHelper.GetMusicManager().PaperMove(162);
            if (tag.EffObj.GetComponent<AnimationController>() == null)
                tag.EffObj.AddComponent<AnimationController>();
            tag.EffObj.GetComponent<AnimationController>().OnAniI_Jump();//拿到动画组件  马上播放相応的时间
            // The destination is read once when the tween starts, so later movement of tag is not
            // followed.
            iTween.MoveTo(tag.EffObj.gameObject, iTween.Hash("position", tag.gameObject.transform.position, "time", movetime, "easetype", iTween.EaseType.easeInOutExpo));
        }

        /// <summary>
        /// After the move time plus a 0.1 second margin, puts EffObj back at its parent's origin.
        /// </summary>
        private IEnumerator AnimationEnd(ChessPiecesSlot tag, float movetime)
        {
            yield return new WaitForSeconds(movetime + 0.1f);
            tag.EffObj.transform.localPosition = Vector3.zero;//还原初始的状态
        }

        /// <summary>
        /// Delays the handoff to ChessPiecesSpawner.ChessLastBangChangePower by time seconds; it
        /// must be started as a coroutine to have any effect.
        /// </summary>
        public IEnumerator WaitTimeLastBang(float time, GameObject Obj)
        {
            yield return new WaitForSeconds(time);
            MainGameManager.ChessPiecesSpawner.ChessLastBangChangePower(Obj);
        }

        /// <summary>
        /// 以特效中心点产生特效 横 竖 爆 
        /// </summary>
        public void ProducePowerChess(Vector3 pos)
        {
            // Pooled eff_center_001 at a local position; unlike most effects here pos is used as
            // given, including its z.
            ChessEffProfab chesseff = ChessEffProfab.eff_center_001;
            GameObject tmp = ChooseEffGameObj(chesseff);//实例化特效
            tmp.transform.parent = Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().ChessCrashParent.transform;//设置父类
            tmp.transform.localScale = Vector3.one;//设置Scale
            tmp.transform.localPosition = pos;
            // Returned to the pool after BOOM_TIME, 0.8 seconds.
            GameManager.MyStartCoroutine(FalseActEff(chesseff, tmp, BOOM_TIME));
        }

        /// <summary>
        /// 产生附魔宝石 附魔特效
        /// </summary>
        public void Enchant(GameObject obj)
        {
            // The sound plays only once the battle has begun and the power piece was not created
            // by an item.
            if (MainGameManager.BattleMgr.IsBegin && !MainGameManager.BattleMgr.IsItemCreatePower)
            {
                LuaHelper.GetMusicManager().PowerChessVideo(29); 
            }
            ChessEffProfab chesseff = ChessEffProfab.pt_sub_eff03;
            GameObject tmp = ChooseEffGameObj(chesseff);
            // SetParent with false keeps the clone's local values, and the next two lines reset
            // them, so the effect sits on the piece's first child; no timed return is started, so
            // it stays until the piece is dealt with elsewhere.
            tmp.transform.SetParent(obj.transform.GetChild(0), false);
            tmp.transform.localPosition = Vector3.zero;
            tmp.transform.localScale = Vector3.one;
        }

        /// <summary>
        /// 产生特效横线特效
        /// </summary>
        public void ThunderRow(GameObject obj, ChessType power)
        {
            // Same sound rule as Enchant: only after the battle has begun and when the power piece
            // was not created by an item.
            if (MainGameManager.BattleMgr.IsBegin && !MainGameManager.BattleMgr.IsItemCreatePower)
            {
                LuaHelper.GetMusicManager().PowerChessVideo(29); 
            }
            ChessEffProfab chesseff = ChessEffProfab.pt_sub_eff01;
            GameObject tmp = ChooseEffGameObj(chesseff);//实例化特效
            // Attached to the piece's first child with local values kept, then centred; like
            // Enchant it is not sent back to the pool here.
            tmp.transform.SetParent(obj.transform.GetChild(0), false);
            tmp.transform.localPosition = Vector3.zero;
            tmp.transform.localScale = Vector3.one;
            // The row look is the prefab's own orientation; a column piece turns it 90 degrees
            // about z.
            if (power == ChessType.PowerChessCOL)
            {
                tmp.transform.localEulerAngles = new Vector3(0, 0, 90);
            }
        }

        /// <summary>
        /// 所选宝石执行下一步操作 只建议选中一个
        /// </summary>
        public void ChessPrompt(GameObject obj)
        {
            // Hint effect for the suggested piece, attached to its first child and left there; no
            // sound and no timed return.
            ChessEffProfab chesseff = ChessEffProfab.eff_Xctishi_01;
            GameObject tmp = ChooseEffGameObj(chesseff);//实例化特效
            tmp.transform.SetParent(obj.transform.GetChild(0), false);
            tmp.transform.localPosition = Vector3.zero;
            tmp.transform.localScale = Vector3.one;
        }

        /// <summary>
        /// 以特效中心点产生特效 横 竖
        /// </summary>
        public void R_Or_CLighting(Vector3 pos, bool c)
        {
            // Pooled eff_xc_002 line blast; c selects the column form (turned 90 degrees and the C
            // sound) and false the row form with the R sound.
            ChessEffProfab chesseff = ChessEffProfab.eff_xc_002;
            GameObject tmp = ChooseEffGameObj(chesseff);//实例化特效
            tmp.transform.localRotation = new Quaternion(0f, 0f, 0f, 0f);
            if (tmp == null) return;
            tmp.transform.parent = Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().ChessCrashParent.transform;//设置父类
            tmp.transform.localScale = Vector3.one;//设置Scale
            tmp.transform.localPosition = new Vector3(pos.x, pos.y, -0.1f);
            // The turn is applied after position and scale, so it only changes orientation, not
            // where the effect sits.
            if (c)
            {
                tmp.transform.localEulerAngles = new Vector3(0f, 0f, 90);
            }

            // Pool return after BOOM_TIME, independent of which sound plays.
            GameManager.MyStartCoroutine(FalseActEff(chesseff, tmp, BOOM_TIME));

            if (c)
            {
                LuaHelper.GetMusicManager().DesPowerChessC((int)BattleConfigSounds.C_POWER);
            }
            else
            {
                LuaHelper.GetMusicManager().DesPowerChessR((int)BattleConfigSounds.R_POWER);
            }
        }

        /// <summary>
        /// 以特效中心点产生特效 横 竖
        /// </summary>
        public void R_And_CLighting(Vector3 pos)
        {
            // Row-and-column blast with its own sound; the pooled eff_xc_004 is placed at local z
            // -0.1 and returned after BOOM_TIME.
            LuaHelper.GetMusicManager().Play((int)BattleConfigSounds.ROW_COL_VIDEO);
            ChessEffProfab chesseff = ChessEffProfab.eff_xc_004;
            GameObject tmp = ChooseEffGameObj(chesseff);//实例化特效
            tmp.transform.parent = Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().ChessCrashParent.transform;//设置父类
            tmp.transform.localScale = Vector3.one;//设置Scale
            tmp.transform.localPosition = new Vector3(pos.x, pos.y, -0.1f);
            GameManager.MyStartCoroutine(FalseActEff(chesseff, tmp, BOOM_TIME));
        }

        /// <summary>
        /// 引爆
        /// </summary>
        public void Boom(Vector3 pos)
        {
            // Single bomb blast: pooled eff_xc_006 placed at local z -0.1 and returned after
            // BOOM_TIME.
            LuaHelper.GetMusicManager().DesPowerChessBoom((int)BattleConfigSounds.BOOM_POWER);
            ChessEffProfab chesseff = ChessEffProfab.eff_xc_006;
            GameObject tmp = ChooseEffGameObj(chesseff);//实例化特效
            tmp.transform.parent = Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().ChessCrashParent.transform;//设置父类
            tmp.transform.localScale = Vector3.one;//设置Scale
            tmp.transform.localPosition = new Vector3(pos.x, pos.y, -0.1f);
            GameManager.MyStartCoroutine(FalseActEff(chesseff, tmp, BOOM_TIME));
        }

        /// <summary>
        /// 横竖交叉引爆
        /// </summary>
        public void PowerR_And_CLighting(Vector3 pos)
        {
            // Combined line-and-bomb blast using pooled eff_xc_007, returned after BOOM_TIME.
            LuaHelper.GetMusicManager().Play((int)BattleConfigSounds.ROW_COL_BOOM_VIDEO);
            ChessEffProfab chesseff = ChessEffProfab.eff_xc_007;
            GameObject tmp = ChooseEffGameObj(chesseff);//实例化特效
            tmp.transform.parent = Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().ChessCrashParent.transform;//设置父类
            tmp.transform.localScale = Vector3.one;//设置Scale
            tmp.transform.localPosition = new Vector3(pos.x, pos.y, -0.1f);
            GameManager.MyStartCoroutine(FalseActEff(chesseff, tmp, BOOM_TIME));
        }

        /// <summary>
        /// 引爆+引爆
        /// </summary>
        public void PowerBoom(Vector3 pos)
        {
            // Bomb-with-bomb blast using pooled eff_xc_008, returned after BOOM_TIME.
            LuaHelper.GetMusicManager().Play((int)BattleConfigSounds.BOOM_COL_VIDEO);
            ChessEffProfab chesseff = ChessEffProfab.eff_xc_008;
            GameObject tmp = ChooseEffGameObj(chesseff);//实例化特效
            tmp.transform.parent = Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().ChessCrashParent.transform;//设置父类
            tmp.transform.localScale = Vector3.one;//设置Scale
            tmp.transform.localPosition = new Vector3(pos.x, pos.y, -0.1f);
            GameManager.MyStartCoroutine(FalseActEff(chesseff, tmp, BOOM_TIME));
        }

        //怪物消失的特效
        public void MonstEffDied(Vector3 pos)
        {
            // Monster removal effect uses the pooled eff_xc_015 and stays visible for 2 seconds,
            // longer than the blast effects.
            LuaHelper.GetMusicManager().Play((int)BattleConfigSounds.MONSTER_BOOM_VIDEO);//怪物消失的特效
            ChessEffProfab chesseff = ChessEffProfab.eff_xc_015;
            GameObject tmp = ChooseEffGameObj(chesseff);//实例化特效
            tmp.transform.parent = Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().ChessCrashParent.transform;//设置父类
            tmp.transform.localScale = Vector3.one;//设置Scale
            tmp.transform.localPosition = new Vector3(pos.x, pos.y, -0.1f);
            GameManager.MyStartCoroutine(FalseActEff(chesseff, tmp, 2f));
        }

        /// <summary>
        /// 怪物出现特效
        /// </summary>
        public void BattleMonstEff(Vector3 pos)
        {
            ChessEffProfab chesseff = ChessEffProfab.eff_xc_014;
            GameObject tmp = ChooseEffGameObj(chesseff);//实例化特效
            tmp.transform.parent = Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().ChessCrashParent.transform;//设置父类
            tmp.transform.localScale = Vector3.one;//设置Scale
            tmp.transform.localPosition = new Vector3(pos.x, pos.y, -0.1f);
            // Kept for BOOM_TIME * 1.25, i.e. 0.8 * 1.25 = 1 second, before returning to the pool.
            GameManager.MyStartCoroutine(FalseActEff(chesseff, tmp, BOOM_TIME * 1.25f));
        }

        /// <summary>
        /// 砸罐子 Size 3 连接  4连接 。。。
        /// </summary>
        public void BattleYanJiaTimesEff(Vector3 pos, int Size, bool IsGold)
        {
            // The parameter is overwritten, so the prefab name below always takes the Size branch.
            IsGold = true;
            LuaHelper.GetMusicManager().TimesYanjia((int)BattleConfigSounds.BATTLE_CRASH);
            // The name is built from Size, e.g. Size 3 loads eff_Gear_03; the clone is not pooled.
            GameObject tmp = Object.Instantiate(LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/ItemRes/Effect/eff_Gear_0" + (IsGold ? Size : (Size + 3)))) as GameObject;
            tmp.transform.parent = Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().ChessCrashParent.transform;//设置父类
            // Scale grows with Size, so Size 3 is drawn three times as large, and local z -100
            // places it in front of effects at -0.1.
            tmp.transform.localScale = Vector3.one * Size;
            tmp.transform.localPosition = new Vector3(pos.x, pos.y, -100);
            // Removed after a fixed 1 second whatever Size is.
            Object.Destroy(tmp, 1f);
        }

        /// <summary>
        /// 敲击产生的特效
        /// </summary>
        public void BattleYanJiaEff(Vector3 pos)
        {
            ChessEffProfab chesseff = ChessEffProfab.eff_xc_012;
            GameObject tmp = ChooseEffGameObj(chesseff);//实例化特效
            tmp.transform.parent = Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().ChessCrashParent.transform;//设置父类
            tmp.transform.localScale = Vector3.one;//设置Scale
            tmp.transform.localPosition = new Vector3(pos.x, pos.y, -0.1f);
            // Same 1 second lifetime as BattleMonstEff, then returned to the pool.
            GameManager.MyStartCoroutine(FalseActEff(chesseff, tmp, BOOM_TIME * 1.25f));
        }

        /// <summary>
        /// 技能释放特效
        /// </summary>
        public void BattleSkillEff(Vector3 pos, string name, float time, bool Is2To2Des = false, int Size = 1)
        {
            GameObject ParentObj = null;
            // eff_skillatt_02 gets its own UIRootEffAtt wrapper, created without a parent and
            // destroyed after time; destroying it takes the child effect with it.
            if (name == "eff_skillatt_02")
            {
                ParentObj = Object.Instantiate((GameObject)LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/ItemRes/UIRootEffAtt")) as GameObject;
                ParentObj.transform.localPosition = Vector3.zero;
                ParentObj.transform.localScale = Vector3.one;
                Object.Destroy(ParentObj, time);
            }
            // Any other name is loaded from ResExport/ItemRes/Effect/ and placed under
            // ChessCrashParent instead of a wrapper.
            GameObject tmp = Object.Instantiate((GameObject)LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/ItemRes/Effect/" + name)) as GameObject;
            if (name == "eff_skillatt_02")
            {
                tmp.transform.parent = ParentObj.transform;//设置父类
            }
            else
            {
                tmp.transform.parent = Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().ChessCrashParent.transform;//设置父类
            }

            tmp.transform.localScale = Vector3.one * Size;


            // Is2To2Des shifts the effect by 39, half of 78, on both axes; pos (2, 3) gives (-156
            // + 39, -78 + 39) = (-117, -39).
            int z = 0;
            if (Is2To2Des)
            {
                z = 39;
            }
            tmp.transform.localPosition = new Vector3((pos.x - 4) * 78 + z, (pos.y - 4) * 78 + z, -0.1f);

            // Both the effect and any wrapper expire after time, so neither outlives the other.
            Object.Destroy(tmp, time);
            
        }

        /// <summary>
        /// 技能释放特效
        /// </summary>
        public void SkillDestroyEff(Vector3 pos, string path)
        {
            // The clone is loaded straight from path and renamed with the name SkillManager
            // returns for that path; it lives 2 seconds.
            string name = SkillManager.Instance.GetNameByPath(path);
            GameObject tmp = Object.Instantiate(Util.LoadResource(path)) as GameObject;

            tmp.transform.parent = Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().ChessCrashParent.transform;//设置父类

            tmp.transform.localScale = Vector3.one;

            tmp.transform.localPosition = new Vector3((pos.x - 4) * 78, (pos.y - 4) * 78, -0.1f);
            tmp.name = name;
            Object.Destroy(tmp, 2f);

        }

        /// <summary>
        /// Overload that attaches the effect to an existing object instead of a board cell; every
        /// clone lives 3 seconds.
        /// </summary>
        public void BattleSkillEff(GameObject Obj, string name)
        {
            // Scale and local position are captured before Obj may be swapped for the wrapper, so
            // the wrapper branch can reproduce them.
            Vector3 tmpScale = Obj.transform.localScale;
            Vector3 tmpPos = new Vector3(Obj.transform.localPosition.x, Obj.transform.localPosition.y, 0);
            if (name == "eff_skillatt_02")
            {
                GameObject ParentObj = Object.Instantiate((GameObject)LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/ItemRes/UIRootEffAtt")) as GameObject;
                ParentObj.transform.localPosition = Vector3.zero;
                ParentObj.transform.position = Obj.transform.position;
                ParentObj.transform.localScale = Vector3.one;

                // From here Obj refers to the wrapper, which sits at the original object's world
                // position, so the effect is parented to it rather than to the caller's object.
                Obj = ParentObj;
                Object.Destroy(ParentObj, 3f);
            }

            GameObject tmp = Object.Instantiate((GameObject)LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/ItemRes/Effect/" + name)) as GameObject;
            tmp.transform.parent = Obj.transform;//设置父类
            tmp.transform.localScale = Vector3.one;

            // Wrapper case: the effect takes the original object's scale and local x, y; otherwise
            // it sits at its parent's origin; both use z -80.
            if (name == "eff_skillatt_02")
            {
                tmp.transform.localScale = tmpScale;
                tmp.transform.localPosition = new Vector3(tmpPos.x, tmpPos.y, -80);
            }
            else
            {
                tmp.transform.localPosition = new Vector3(0, 0, -80);

            }

            // The wrapper is also destroyed after 3 seconds, so the two expire together.
            Object.Destroy(tmp, 3f);
        }

        /// <summary>
        /// Shows the failure title with TitleStr for about 2 seconds, reusing one lazily created
        /// instance.
        /// </summary>
        public void SkillBattleFailInfo(string TitleStr)
        {
            if (TitleInfo == null)
            {
                TitleInfo = Object.Instantiate((GameObject)LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/ItemRes/SetFailSkillInfo")) as GameObject;
            }
            TitleInfo.gameObject.SetActive(true);
            TitleInfo.transform.parent = (Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().ChessCrashParent.transform);
            TitleInfo.transform.localScale = Vector3.one;

            TitleInfo.transform.localPosition = Vector3.zero;

            // Background width follows the text length: a 4-character string gives (4 + 2) * 35 =
            // 210.
            TitleInfo.transform.FindChild("Bg").GetComponent<UITexture>().width = (TitleStr.Length + 2) * 35;
            TitleInfo.transform.FindChild("LbTitle").GetComponent<UILabel>().text = TitleStr;

            // Each call starts its own 2 second hide timer, so a timer from an earlier call can
            // hide a message shown by a later one before its full 2 seconds.
            GameManager.MyStartCoroutine(waittime(TitleInfo));
        }

        /// <summary>
        /// Hides Obj after 2 seconds; used as SkillBattleFailInfo's timer.
        /// </summary>
        private IEnumerator waittime(GameObject Obj)
        {
            yield return new WaitForSeconds(2f);
            Obj.gameObject.SetActive(false);
        }

        /// <summary>
        /// 显示静止面板
        /// </summary>
        public void SetCoverPanel(bool bIsShow)
        {
            // The cover panel is created only once and reused; later calls just toggle it.
            if (mSetCoverPanel == null)
            {
                PanelManager panelMgr = LuaHelper.GetPanelManager();
                GameObject Obj = panelMgr.GetObjAssetBundleObj("ResExport/ItemRes/SetCoverPanel");

                mSetCoverPanel = Object.Instantiate(Obj) as GameObject;
                mSetCoverPanel.transform.parent = Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().ChessCrashParent.transform;
                mSetCoverPanel.transform.localScale = Vector3.one;
                mSetCoverPanel.transform.localPosition = Vector3.zero;
            }
            // The panel's visibility and BattleMgr.IsConver are always set together, so game logic
            // can read the flag instead of the panel.
            mSetCoverPanel.SetActive(bIsShow);
            MainGameManager.BattleMgr.IsConver = bIsShow;
        }

        #region 客户端技能特效
        /// <summary>
        /// Takes a pooled eff_xc_009 and attaches it to the first child of obj with its local
        /// values kept; no position reset and no timed return happen here.
        /// </summary>
        public void Clock(GameObject obj)
        {
            ChessEffProfab chesseff = ChessEffProfab.eff_xc_009;
            GameObject tmp = ChooseEffGameObj(chesseff);//实例化特效
            tmp.transform.SetParent(obj.transform.GetChild(0), false);
        }
        /// <summary>
        /// 结束产生星星特效
        /// </summary>
        public void StarWinEffect(Vector3 pos)
        {
            ChessEffProfab chesseff = ChessEffProfab.eff_xc_010;
            GameObject tmp = ChooseEffGameObj(chesseff);
            // Parented with its local values kept, then moved in world space on the next line.
            tmp.transform.SetParent(Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().Effparent.transform, false);
            // Only world x and y come from pos; z stays whatever the parenting produced.
            tmp.transform.position = new Vector3(pos.x, pos.y, tmp.transform.position.z);
            // The prefab must carry an Animation component and a child with a SpriteRenderer,
            // since StarEffectAnim uses both without checks.
            Animation anim = tmp.GetComponent<Animation>();
            StarEffectAnim(anim, tmp);
            // The 1 second destroy matches the clip length, so the pooled object is destroyed
            // rather than returned to the pool.
            Object.Destroy(tmp, 1f);
        }
        /// <summary>
        /// Builds and plays a one-off legacy clip on tmp: over 1 second it scales up, slides to its
        /// parent's origin and fades out.
        /// </summary>
        private void StarEffectAnim(Animation anim, GameObject tmp)
        {
            anim.enabled = true;
            // Legacy is required because the clip is played through the Animation component, not
            // an Animator.
            AnimationClip clip = new AnimationClip();
            clip.legacy = true;
            // Scale runs from the current x scale to 3 over one second, and the same curve drives
            // both x and y.
            AnimationCurve scale = AnimationCurve.Linear(0, tmp.transform.localScale.x, 1, 3);
            AnimationCurve x = AnimationCurve.Linear(0, tmp.transform.localPosition.x, 1, 0);
            AnimationCurve y = AnimationCurve.Linear(0, tmp.transform.localPosition.y, 1, 0);
            AnimationCurve z = AnimationCurve.Linear(0, tmp.transform.localPosition.z, 1, tmp.transform.localPosition.z);
            // Alpha runs from 1 to 0 and is applied to the SpriteRenderer on tmp's first child,
            // found by that child's name.
            AnimationCurve a = AnimationCurve.Linear(0, 1, 1, 0);
            clip.SetCurve(string.Empty, typeof(Transform), "m_LocalScale.x", scale);
            clip.SetCurve(string.Empty, typeof(Transform), "m_LocalScale.y", scale);
            clip.SetCurve(string.Empty, typeof(Transform), "localPosition.x", x);
            clip.SetCurve(string.Empty, typeof(Transform), "localPosition.y", y);
            clip.SetCurve(string.Empty, typeof(Transform), "localPosition.z", z);
            clip.SetCurve(tmp.transform.GetChild(0).name, typeof(SpriteRenderer), "m_Color.a", a);
            // Once makes the clip stop after one pass instead of looping.
            anim.wrapMode = WrapMode.Once;
            anim.AddClip(clip, "Startwin");
            anim.Play("Startwin");
        }
        /// <summary>
        /// 魔法杖普通携带消除
        /// </summary>
        public void MagicGeneral(Vector3 pos, Vector3 target)
        {
            // Pooled trail placed at pos with world z -0.22, turned to face target and moved there
            // in 0.5 seconds, then pooled after the same 0.5 seconds.
            ChessEffProfab chesseff = ChessEffProfab.eff_xc_009;
            GameObject tmp = ChooseEffGameObj(chesseff);//实例化特效
            tmp.transform.parent = Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().ChessCrashParent.transform;//设置父类
            tmp.transform.position = new Vector3(pos.x, pos.y, -0.22f);
            tmp.transform.localScale = Vector3.one;//设置Scale

            // Heading from the raw world points: pos (0, 0) to target (1, 1) gives Atan2 of 45
            // degrees.
            float angle = Mathf.Atan2(target.y - pos.y, target.x - pos.x);   
            float Angle = 57.295776f * angle;      //Mathf.Rad2Deg = 57.295776f
            tmp.transform.rotation = Quaternion.Euler(0, 0, Angle);
            // Flight and pool-return times match, so the trail is hidden on arrival.
            iTween.MoveTo(tmp.gameObject, iTween.Hash("position", target, "time", 0.5f, "easetype", iTween.EaseType.easeInOutExpo));
            GameManager.MyStartCoroutine(FalseActEff(chesseff, tmp, 0.5f));
        }
        /// <summary>
        /// 魔法杖携带强化宝石碰撞 飞向目标点
        /// </summary>
        public void MagicPower(Vector3 pos, Vector3 target)
        {
            // Same flight as MagicGeneral: face target, move over 0.5 seconds, pool after 0.5
            // seconds.
            ChessEffProfab chesseff = ChessEffProfab.eff_xc_009;
            GameObject tmp = ChooseEffGameObj(chesseff);//实例化特效
            tmp.transform.parent = Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().ChessCrashParent.transform;//设置父类
            tmp.transform.position = new Vector3(pos.x, pos.y, -0.22f);
            tmp.transform.localScale = Vector3.one;//设置Scale

            float angle = Mathf.Atan2(target.y - pos.y, target.x - pos.x);
            float Angle = 57.295776f * angle;      //Mathf.Rad2Deg = 57.295776f
            tmp.transform.rotation = Quaternion.Euler(0, 0, Angle);
            iTween.MoveTo(tmp.gameObject, iTween.Hash("position", target, "time", 0.5f, "easetype", iTween.EaseType.easeInOutExpo));
            GameManager.MyStartCoroutine(FalseActEff(chesseff, tmp, 0.5f));
        }
        /// <summary>
        /// 两个魔法杖碰撞互相飞向对方
        /// </summary>
        public void MagicPowerFly(GameObject SerObj, GameObject TargObj)
        {
            // Trail from SerObj toward TargObj; both positions are read once here, so later
            // movement of either object is not followed.
            ChessEffProfab chesseff = ChessEffProfab.eff_xc_009;
            GameObject tmp = ChooseEffGameObj(chesseff);//实例化特效
            tmp.transform.parent = Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().ChessCrashParent.transform;//设置父类
            tmp.transform.position = new Vector3(SerObj.transform.position.x, SerObj.transform.position.y, -0.22f);
            tmp.transform.localScale = Vector3.one;//设置Scale

            float angle = Mathf.Atan2(TargObj.transform.position.y - SerObj.transform.position.y, TargObj.transform.position.x - SerObj.transform.position.x);
            float Angle = 57.295776f * angle;      //Mathf.Rad2Deg = 57.295776f
            tmp.transform.rotation = Quaternion.Euler(0, 0, Angle);
            // The start z is forced to -0.22, but the destination uses TargObj's full position
            // including its z.
            iTween.MoveTo(tmp.gameObject, iTween.Hash("position", TargObj.transform.position, "time", 0.5f, "easetype", iTween.EaseType.easeInOutExpo));
            GameManager.MyStartCoroutine(FalseActEff(chesseff, tmp, 0.5f));
        }
        /// <summary>
        /// 魔法对撞魔法
        /// </summary>
        public GameObject MagicToMagic(Vector3 pos)
        {
            // The object is returned to the caller yet goes back to the pool after 1 second, so a
            // held reference may point to a reused effect after that.
            ChessEffProfab chesseff = ChessEffProfab.eff_xc_011;
            GameObject tmp = ChooseEffGameObj(chesseff);//实例化特效
            tmp.transform.parent = Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().Effparent.transform;//设置父类
            tmp.transform.localPosition = new Vector3(pos.x, pos.y, 0f);
            tmp.transform.localScale = Vector3.one;//设置Scale
            // Parented under Effparent rather than ChessCrashParent, with local z 0.
            GameManager.MyStartCoroutine(FalseActEff(chesseff, tmp, 1f));
            return tmp;
        }
        #endregion

        #region 客户端障碍物特效
        /// <summary>
        /// No sound is played here, unlike the other obstacle smashes.
        /// </summary>
        public void StroneCrash(Vector2 pos)
        {
            InitEachCrash(pos, "Obstacle02_Smash");
        }

        public void CageCrash(Vector2 pos)
        {
            LuaHelper.GetMusicManager().Play((int)BattleConfigSounds.OBSTACLE04_CRASH);
            InitEachCrash(pos, "Obstacle04_Smash");
        }

        public void MouseCrash(Vector2 pos)
        {
            LuaHelper.GetMusicManager().Play((int)BattleConfigSounds.MOUSE_DIED );
            InitEachCrash(pos, "Ani_Paper_Die01");
        }

        /// <summary>
        /// Picks a sound and a smash prefab per obstacle type; any other type leaves the name
        /// empty, and InitEachCrash then logs an error and spawns nothing.
        /// </summary>
        public void SpecialCrash(Vector2 pos, ChessType chesstype)
        {
            string name = string.Empty;
            if (chesstype == ChessType.ObstacleWall)
            {
                LuaHelper.GetMusicManager().OverlapVideo((int)BattleConfigSounds.OBSTACLE01_CRASH, chesstype);
                name = "Obstacle01_Smash";
            }
            else if (chesstype == ChessType.ObstacCASE)
            {
                LuaHelper.GetMusicManager().OverlapVideo((int)BattleConfigSounds.OBSTACLECASE, chesstype);
                name = "Obstacle03_Smash";
            }
            else if (chesstype == ChessType.ObstacleMAGICGAS)
            {
                LuaHelper.GetMusicManager().OverlapVideo((int)BattleConfigSounds.MAGIC_POWDER, chesstype);
                name = "Obstacle05_Smash";
            }
            else if (chesstype == ChessType.SpecialGeneralChessBomb)
            {
                LuaHelper.GetMusicManager().OverlapVideo((int)BattleConfigSounds.BOMB_BREAK, chesstype);
                name = "Obstacle06_Smash";
            }
            else if (chesstype == ChessType.SpecialGeneralBox)
            {
                LuaHelper.GetMusicManager().OverlapVideo((int)BattleConfigSounds.MAGIC_SMASH, chesstype);
                name = "Obstacle07_Smash";
            }
            else if (chesstype == ChessType.SpecialGeneralStepBag)
            {
                LuaHelper.GetMusicManager().OverlapVideo((int)BattleConfigSounds.MAGIC_SMASH, chesstype);
                name = "Obstacle08_Smash";
            }
            else if (chesstype == ChessType.SpecialGeneralTimeBag)
            {
                LuaHelper.GetMusicManager().OverlapVideo((int)BattleConfigSounds.MAGIC_SMASH, chesstype);
                name = "Obstacle09_Smash";
            }
            // Shared by every branch above, so the sound has already played even if the spawn is
            // skipped.
            InitEachCrash(pos, name);
        }

        /// <summary>
        /// Spawns a named smash effect at a board cell under Effparent and destroys it after 0.8
        /// seconds.
        /// </summary>
        public void InitEachCrash(Vector2 pos, string tmpName)
        {
            if(tmpName != string.Empty)
            {
                GameObject tmp = Object.Instantiate((GameObject)LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/ItemRes/Effect/" + tmpName)) as GameObject;

                // UIAdapter with Method 4 and AdaptNow set is added before parenting, so its
                // adaptation applies to the new clone.
                UIAdapter _UIAdapter = tmp.AddComponent<UIAdapter>();
                _UIAdapter.Method = 4;
                tmp.GetComponent<UIAdapter>().AdaptNow = true;

                tmp.transform.SetParent(Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().Effparent.transform, false);
                // Cell to local position: pos (0, 8) gives (-312, 312).
                tmp.transform.localPosition = new Vector3((pos.x - 4) * 78, (pos.y - 4) * 78, 0);
                Object.Destroy(tmp, 0.8f);
            }else
            {
                Debug.LogError("资源有误 或什么地方有误");
            }
        }
        #endregion

        #region combo
        /// <summary>
        /// combo 显示
        /// </summary>
        public void ComboEffCrash(int num)
        {
            // A pending board-state change consumes this call: the flag is cleared and nothing is
            // shown, so only the next combo after it displays.
            if (MainGameManager.ChessPiecesController.IsChangeBoardState)
            {
                MainGameManager.ChessPiecesController.IsChangeBoardState = false;
                return;
            }
            string path = string.Empty;
            int video = -1;
            Vector2 Vec  = new Vector2();
            // Combo tiers: 7–10, 11–15, 16–20, 21–30 and 31 or more; e.g. num 12 selects
            // eff_Combo_05_Tur sized 274 by 128 with COMBO_5.
            if (num >= 7 && num <= 10)
            {
                path = "ResExport/Textures/UI_Effect/eff_Combo_04_Tur";
                Vec.x = 321f;
                Vec.y = 126f;
                video = (int)BattleConfigSounds.COMBO_4;
            }
            else if (num >= 11 && num <= 15)
            {
                path = "ResExport/Textures/UI_Effect/eff_Combo_05_Tur";
                Vec.x = 274f;
                Vec.y = 128f;
                video = (int)BattleConfigSounds.COMBO_5;
            }
            else if (num >= 16 && num <= 20)
            {
                path = "ResExport/Textures/UI_Effect/eff_Combo_06_Tur";
                Vec.x = 491f;
                Vec.y = 151f;
                video = (int)BattleConfigSounds.COMBO_6;
            }
            else if (num >= 21 && num <= 30)
            {
                path = "ResExport/Textures/UI_Effect/eff_Combo_07_Tur";
                Vec.x = 512f;
                Vec.y = 155f;
                video = (int)BattleConfigSounds.COMBO_7;
            }
            else if (num >= 31)
            {
                path = "ResExport/Textures/UI_Effect/eff_Combo_08_Tur";
                Vec.x = 634f;
                Vec.y = 182f;
                video = (int)BattleConfigSounds.COMBO_8;
            }
            // Below 7 no tier matches, so the stored combo count is reset and no banner appears.
            if (video == -1)
            {            
                LuaHelper.GetDataManager().ComboNumber = 0;
                return;
            }
            // Banners show only in ordinary play (NONE) and while the board is not clearing.
            if (path != string.Empty && LuaHelper.GetDataManager().NowDesType == DESTROY_TYPE.NONE && MainGameManager.BattleMgr.mbIsClearan == false)
            {
                // Throttles the sound to at most once every 2 seconds, while the banner itself can
                // still be refreshed on each qualifying call.
                if(System.DateTime.Now > ComboEffCrashTime)
                {
                    ComboEffCrashTime = System.DateTime.Now.AddSeconds(2);

                    LuaHelper.GetMusicManager().Play(video);
                }
                // The banner object is stored on the play window and created only on the first
                // combo; later combos reactivate it.
                if (Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().meff_Combo == null)//第一次combo
                {
                    Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().meff_Combo = Object.Instantiate((GameObject)LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/ItemRes/UI_Effect/eff_Combo")) as GameObject;
                    Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().meff_Combo.transform.SetParent(Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().Effparent.transform, false);
                    Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().meff_Combo.transform.localPosition = new Vector3(0, 0, 0);
                }
                else
                {
                    Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().meff_Combo.gameObject.SetActive(true);
                }
                // Only the texture, depth and size of this child change per tier; the rest of the
                // banner is reused as is.
                UITexture tmpTexture = Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().meff_Combo.transform.FindChild("eff_Combo_sub/eff_Combo_tu4").GetComponent<UITexture>();
                if (tmpTexture != null)
                {
                    tmpTexture.depth = 3;
                    tmpTexture.mainTexture = LuaHelper.GetResManager().LoadResourceTexture(path);
                    tmpTexture.width = (int)Vec.x;
                    tmpTexture.height = (int)Vec.y;
                }
                // The play window's WaitTime handles the 2 second display; the combo count is
                // reset only on this path, not when the state check above fails.
                GameManager.MyStartCoroutine(Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().WaitTime(2f));
                LuaHelper.GetDataManager().ComboNumber = 0;
            }
        }

        /// <summary>
        /// Shows num on a single combo counter effect owned by the top info window, creating it at
        /// local (240, 410) on first use.
        /// </summary>
        public void ComboRffNum(int num)
        {
            if(Utils.Singleton<MainGameManager>.Instance.GetPlayingTopInfoWin().meff_Combo_Number_Eff == null)
            {
                Utils.Singleton<MainGameManager>.Instance.GetPlayingTopInfoWin().meff_Combo_Number_Eff = Object.Instantiate((GameObject)LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/ItemRes/UI_Effect/eff_Combo_Number_Eff")) as GameObject;
                Utils.Singleton<MainGameManager>.Instance.GetPlayingTopInfoWin().meff_Combo_Number_Eff.transform.SetParent(Utils.Singleton<MainGameManager>.Instance.GetPlayingTopInfoWin().gameObject.transform, false);
                Utils.Singleton<MainGameManager>.Instance.GetPlayingTopInfoWin().meff_Combo_Number_Eff.transform.localPosition = new Vector3(240, 410, 0);
              
            }else
            {
                // Turning it off and on again sends the existing object through disable and
                // enable, so its effect runs again for each new number.
                Utils.Singleton<MainGameManager>.Instance.GetPlayingTopInfoWin().meff_Combo_Number_Eff.gameObject.SetActive(false);
                Utils.Singleton<MainGameManager>.Instance.GetPlayingTopInfoWin().meff_Combo_Number_Eff.gameObject.SetActive(true);
            }
            Utils.Singleton<MainGameManager>.Instance.GetPlayingTopInfoWin().meff_Combo_Number_Eff.gameObject.transform.FindChild("eff_Combo_Number/Label").GetComponent<UILabel>().text = num.ToString();
        }
        #endregion

        /// <summary>
        /// 显示最后一炸
        /// </summary>
        public void ShowBonustime()
        {
            // Plays the bonus-time sound and places LastPang_PF at Effparent's origin; nothing
            // here destroys it.
            LuaHelper.GetMusicManager().Play((int)BattleConfigSounds.LAST_BONUS_TIME);
            GameObject tmpLastBang = Object.Instantiate((GameObject)LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/ItemRes/UI_Effect/LastPang_PF")) as GameObject;

            tmpLastBang.transform.SetParent(Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().Effparent.transform, false);
            tmpLastBang.transform.localPosition = new Vector3(0, 0, 0);
        }

        /// <summary>
        /// 没有剩余步骤 不会产生移动
        /// </summary>
        public IEnumerator ChessStateTitle(NoMoreMove Type)
        {
            // Coroutine: shows the no-more-move window with a texture for Type, waits, then hides
            // it.
            float time = 1.5f;
            string Str = string.Empty;
			UITexture texture = Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().mNoMoreMove.transform.FindChild("shuaZ01ani").GetComponent<UITexture>();

            // LASTBANG uses the lastpang texture at 380 by 288 and stays one extra second, 2.5 in
            // total; every other value shows tishi at 512 by 256 for 1.5 seconds.
            if (Type == NoMoreMove.LASTBANG)
            {
                Str = "ResExport/Textures/Common/lastpang";
                texture.width = 380;
                texture.height = 288;
                time += 1;
            }
            else if (Type == NoMoreMove.NOMOREMOVE)
            {
                Str = "ResExport/Textures/Common/tishi";
                texture.width = 512;
                texture.height = 256;
            }
            else
            {
                Str = "ResExport/Textures/Common/tishi";
                texture.width = 512;
                texture.height = 256;
            }
            texture.mainTexture = LuaHelper.GetResManager().LoadResourceTexture(Str);
            Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().mNoMoreMove.SetActive(true);
            // The window is hidden after the wait whatever happened meanwhile, so overlapping runs
            // can hide one another's display.
            yield return new WaitForSeconds(time);
			Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().mNoMoreMove.SetActive(false);
        }

        /// <summary>
        /// Spawns the named effect at a grid Point under Effparent, at local z -80, and destroys it
        /// after time.
        /// </summary>
        public void BombFaidEff(Point pointPos, string name, float time)
        {
            GameObject tmp = Object.Instantiate((GameObject)LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/ItemRes/Effect/" + name)) as GameObject;

            tmp.transform.parent = Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().Effparent.transform;

            tmp.transform.localScale = Vector3.one;
            // Point (4, 4) lands at (0, 0); each step away moves 78 units.
            tmp.transform.localPosition = new Vector3((pointPos.Point_x - 4) * 78, (pointPos.Point_y - 4) * 78, -80);

            Object.Destroy(tmp, time);
        }

        /// <summary>
        /// 宿藏项 的特效
        /// </summary>
        public void ItemType1Eff(Vector2 pos, string name)
        {
            GameObject tmp = Object.Instantiate((GameObject)LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/ItemRes/Effect/" + name)) as GameObject;

            tmp.transform.parent = Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().Effparent.transform;
            // pos is used as a local position directly, not converted from a grid cell; the clone
            // lives 1 second.
            tmp.transform.localPosition = new Vector3(pos.x, pos.y, 0);
            tmp.transform.localScale = Vector3.one;

            Object.Destroy(tmp, 1f);
        }

        //技能Tips
        public IEnumerator SkillTips(int ID, string Title)
        {
            // Coroutine: starts the operation window's WaitTimeEffSkill, then shows a stacked
            // skill tip that floats up and is destroyed.
            GameManager.MyStartCoroutine(Utils.Singleton<MainGameManager>.Instance.GetPlayingOperationWin().WaitTimeEffSkill());
            ChessEffProfab chesseff = ChessEffProfab.SkillTips;
            GameObject tmp = Object.Instantiate(EffectPrefabs[(int)chesseff]) as GameObject;
            tmp.transform.parent = Utils.Singleton<MainGameManager>.Instance.GetPlayingOperationWin().gameObject.transform;
            tmp.transform.localScale = Vector3.one;

            // Base local y of a tip; tips shown while the shared timer is still running are pushed
            // further down.
            int state = -200;
            // Without timer 4 a new one-second period is created and the tip sits at the base
            // height.
            if (TimePeriod.Get(4) == null)
            {
                TimePeriod period = new TimePeriod(System.DateTime.Now, System.DateTime.Now.AddSeconds(1));
                period.Init(0, TIMER_CATEGORY.SKILLTIPS);
                tmp.transform.localPosition = new Vector3(0, state, 0);
            }
            else if (TimePeriod.Get(4).Entries[0].IsOver)
            {
                tmp.transform.localPosition = new Vector3(0, state, 0);
                TimePeriod.Get(4).Entries[0].AddTime(1);
            }
            else if (TimePeriod.Get(4).Entries[0].IsOver == false)
            {
                int Seconds = TimePeriod.Get(4).Entries[0].GetInterval();
                Debug.LogError(Seconds + "  Seconds");
                tmp.transform.localPosition = new Vector3(0, state - 70 * Seconds, 0);
                TimePeriod.Get(4).Entries[0].AccAddTime(1);
            }
            else
            {
                tmp.transform.localPosition = new Vector3(0, state, 0);
            }
            // With a non-empty Title, 8 is subtracted from the text length when sizing, which
            // shortens the background and icon offset.
            int stitic = 8;
            if (Title == null || Title == string.Empty)
            {
                stitic = 0;
            }
            tmp.transform.FindChild("Bg/Icon").GetComponent<UITexture>().mainTexture = LuaHelper.GetResManager().LoadResourceTexture("ResExport/Textures/Skill/Skill_" + ID);
            HeroSkillItem skillbase = LuaHelper.GetDataManager().mHeroSkillList.FindItem(ID, "ID");
            tmp.transform.FindChild("Bg/LbTitle").GetComponent<UILabel>().text = skillbase.Name + "，" + Title;
            //缩进技能框的长度 适配真正的文字长度
            tmp.transform.FindChild("Bg").GetComponent<UITexture>().width = ((skillbase.Name + Title).Length + 2 - stitic) * 24;

            // Icon x for the same example: -(14 + 3 - 8) * 24 / 2 = -108, keeping the icon to the
            // left of the text.
            tmp.transform.FindChild("Bg/Icon").gameObject.transform.localPosition = new Vector3(-((skillbase.Name + Title).Length + 3 - stitic) * 24 / 2, 0, 0);

            // The tip holds for 1.5 seconds before it starts shrinking and drifting upward.
            yield return new WaitForSeconds(1.5f);
            iTween.ScaleTo(tmp, iTween.Hash("scale", new Vector3(0.9f, 0.9f, 0.9f), "time", 2f, "islocal", true, "easetype", iTween.EaseType.linear));
            iTween.MoveAdd(tmp, iTween.Hash("y", 0.3122560f, "time", 1f, "islocal", true, "easetype", iTween.EaseType.linear));

            // Destroyed 1 second after the tweens start, which ends the 2 second scale tween
            // early.
            Object.Destroy(tmp, 1.0f);
        }

        //Buff描述
        public GameObject StateTitle(string Title)
        {
            // Places a buff description tip under the player skill button at (290, 330); the
            // caller owns the returned object and must destroy it.
            GameObject tmp = Object.Instantiate((GameObject)LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/ItemRes/SkillDescribeTips")) as GameObject;
            tmp.transform.parent = Utils.Singleton<MainGameManager>.Instance.GetPlayingOperationWin().m_BtnPlayerSkill.transform;
            tmp.transform.localPosition = new Vector3(290, 330, 0);
            tmp.transform.localScale = Vector3.one;
            tmp.transform.FindChild("Obj/LbTitle").GetComponent<UILabel>().text = Title; 
            return tmp;
        }

        /// <summary>
        /// Coroutine: shows the monkey advice animation on the top info window, plays its sound,
        /// keeps it for 4 seconds, then slides it up and destroys it.
        /// </summary>
        public IEnumerator Ani_Monkey_Advice02()
        {
            GameObject Ani = Object.Instantiate((GameObject)LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/ItemRes/Effect/Ani_Monkey_Advice02")) as GameObject;
            UIAdapter uiadapter = Ani.AddComponent<UIAdapter>();
            uiadapter.Method = 4;
            Ani.transform.parent = Utils.Singleton<MainGameManager>.Instance.GetPlayingTopInfoWin().gameObject.transform;
            Ani.transform.localPosition = new Vector3(140, 540, 0);
            Ani.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            LuaHelper.GetMusicManager().Play((int)BattleConfigSounds.MONKEYANGERY_VIDEO);
            // The 4 second wait is how long the animation is fully visible.
            yield return new WaitForSeconds(4f);
            iTween.MoveAdd(Ani, iTween.Hash("y", 0.39032, "time", 0.5f, "islocal", true, "easetype", iTween.EaseType.easeOutCubic));
            // The 0.6 second destroy outlasts the 0.5 second slide, so the move can finish first.
            Object.Destroy(Ani, 0.6f);
        }

        /// <summary>
        /// Everything runs before the single yield, so starting it as a coroutine or stepping it
        /// once gives the same result: an effect at Parant's origin destroyed after time.
        /// </summary>
        public IEnumerator ShowBMZYEff(GameObject Parant, string name, float time)
        {
            GameObject tmp = Object.Instantiate((GameObject)LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/ItemRes/Effect/" + name)) as GameObject;
            tmp.transform.parent = Parant.transform;
            tmp.transform.localScale = Vector3.one;
            tmp.transform.localPosition = Vector3.zero;

            Object.Destroy(tmp, time);
            yield return null;
        }

        public void PlayInfoSelectTag(GameObject Obj)
        {
            // Unity's bool conversion treats a null or destroyed object as false, so either hides
            // the selection marker.
            if (Obj)//选中状态 通过碰撞器选中的 就会有选中的图片
            {
                Vector2 v2 = Obj.GetComponent<ChessPiecesSlot>().Chess.JewelPosition;
                Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().m_SelectSpr.gameObject.transform.localPosition = new Vector3((v2.x - 4) * 78, (v2.y - 4) * 78, 0f);
                Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().m_SelectSpr.gameObject.SetActive(true);
            }
            else
            {
                Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().m_SelectSpr.gameObject.SetActive(false);
            }

        }

        /// <summary>
        /// buff释放
        /// </summary>
        public void BuffEff()
        {
            // Spawns eff_Mskill_006 at the monster area parent's origin and destroys it after 2
            // seconds.
            GameObject Ani = Object.Instantiate((GameObject)LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/ItemRes/Effect/eff_Mskill_006")) as GameObject;
            Ani.transform.parent = Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().m_MonstOrYanjiaParent.transform;
            Ani.transform.localPosition = Vector3.zero;
            Ani.transform.localScale = Vector3.one;

            Object.Destroy(Ani, 2f);
        }
        /// <summary>
        /// 特效 2 to 2 破坏
        /// </summary>
        public void Eff2To2Des(Point Vec)
        {
            GameObject Ani = Object.Instantiate((GameObject)LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/ItemRes/Effect/eff_SkillPrt_05")) as GameObject;
            Ani.transform.parent = Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().m_MonstOrYanjiaParent.transform;
            Ani.transform.localScale = Vector3.one;
            // Centres the effect on the corner shared by a 2 by 2 block: Point (3, 5) gives (-78 +
            // 39, 78 + 39) = (-39, 117).
            Ani.transform.localPosition = new Vector3((Vec.Point_x - 4) * 78 + (78 * 0.5f), (Vec.Point_y - 4) * 78 + (78 * 0.5f), 0);

            Object.Destroy(Ani, 2f);
        }

        /// <summary>
        /// 技能特效释放
        /// </summary> 
        public void EffPosition(Point pos, float time, string StrName)
        {
            GameObject tmp = Object.Instantiate((GameObject)LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/ItemRes/Effect/" + StrName)) as GameObject;
            
            tmp.transform.parent = Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().Effparent.transform;
            tmp.transform.localScale = Vector3.one;
            // Same cell conversion as EffPositionMag but lowered 51 units, e.g. Point (4, 4) lands
            // at (0, -51).
            tmp.transform.localPosition = new Vector3((pos.Point_x - 4) * 78, (pos.Point_y - 4) * 78 - 51, 0);
            Object.Destroy(tmp, time);
        }

        /// <summary>
        /// Cell-centred version of EffPosition without the downward offset; destroyed after time.
        /// </summary>
        public void EffPositionMag(Point pos, float time, string StrName)
        {
            GameObject tmp = Object.Instantiate((GameObject)LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/ItemRes/Effect/" + StrName)) as GameObject;

            tmp.transform.parent = Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().Effparent.transform;
            tmp.transform.localScale = Vector3.one;
            tmp.transform.localPosition = new Vector3((pos.Point_x - 4) * 78, (pos.Point_y - 4) * 78, 0);
            Object.Destroy(tmp, time);
        }

        /// <summary>
        /// 爆竹碰撞后的特效
        /// </summary>
        public void EffLastBang(float time)
        {
            // Places eff_xcbc_02 at the play window's own origin, outside the effect parents, and
            // destroys it after time.
            GameObject tmp = Object.Instantiate((GameObject)LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/ItemRes/Effect/eff_xcbc_02")) as GameObject;

            tmp.transform.parent = Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().gameObject.transform;
            tmp.transform.localScale = Vector3.one;

            tmp.transform.localPosition = Vector3.zero;
            Object.Destroy(tmp, time);
        }
    }
}
