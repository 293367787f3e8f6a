/*
 * Carries out hero and monster skill effects on the 9x9 board held in
 * MainGameManager.ChessPiecesSpawner.ChessGribScript. Target slots are found by the scan helpers
 * at the bottom, cut down to a random subset by GetFuncListChessP, which also marks each pick with
 * IsChangeType. Coroutines then fly an effect from a source object to each target, wait, and
 * destroy or retype the slot, before dropping pieces or rebuilding access paths. Hero active
 * skills share one timeline: MainSkillPub marks the skill as running and shows the cut screen, the
 * caller waits about 2 s, plays the effect and second sound, and applies the result, then
 * WaitTimeFalse clears the running flag 1 s later. The public IsSkillChangeBoard flag is raised
 * for an estimated animation time by WaitChangeIsSkillChangeBoard while board-changing skills
 * play.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Framework;
using Framework.Manager;
using Framework.Utils;
using UnityEngine;
namespace FendaFen
{
    /// <summary>
    /// Reached as Singleton&lt;SkillPortManager&gt;.Instance. Apart from IsSkillChangeBoard it
    /// keeps no state of its own, and reads and writes everything else through MainGameManager, the
    /// data manager reached through LuaHelper, and StatisticalChessData.
    /// </summary>
    public class SkillPortManager : Singleton<SkillPortManager>
    {
        /// <summary>
        /// 标记田忌赛马结束
        /// </summary>
        public bool IsSkillChangeBoard;
        #region 技能
		//种类槽破碎
		public System.Collections.IEnumerator DestroyTypePowerChess(GameObject Obj, int Count, NumType numtype, List<ChessType> chesstypelist, bool IsMonst, GetTypeItem gettypeitem = GetTypeItem.TypeSecond)
        {
            // The flag timer runs as its own coroutine and is not waited on, so it clears the flag
            // after 0.5 s whatever the number of targets handled below.
            Framework.Manager.GameManager.MyStartCoroutine(WaitChangeIsSkillChangeBoard(0.5f));
            // GetListChessP matches a NumType value n against JewelType value n-1, so the value
            // passed in is treated as one step below the NumType searched first.
            numtype += 1;
            var tempList = new List<ChessPiecesSlot>();
            for (int i = 0; i < chesstypelist.Count; i++)
            {
                // Slots from every listed type collect in one list, and Count limits each type
                // separately, so three types with Count 2 can yield up to six targets.
                tempList.AddRange(GetFuncListChessP(Count, GetListChessP(numtype, chesstypelist[i], GetTypeItem.TypeSecond)));//槽
                // The colour fallback runs only while nothing has been collected yet; once an
                // earlier type added slots, a later empty type is not searched in other colours.
                if (tempList.Count <= 0)//如果没有这一种怪物或越界
                {
                    int IsDiead = 0;//用于判断是否挂了
                    // Past SIX the search restarts at ONE and bumps IsDiead, and the loop stops on
                    // the first non-empty result or after the second wrap, which leaves the list
                    // empty if no colour of this type exists. The shifted numtype carries over to
                    // the next type in the list.
                    while (tempList.Count <= 0 && IsDiead <= 1)
                    {
                        numtype++;
                        if (numtype > NumType.SIX)
                        {
                            numtype = NumType.ONE;
                            IsDiead++;
                        }
                        tempList.AddRange(GetFuncListChessP(Count, GetListChessP(numtype, chesstypelist[i], GetTypeItem.TypeSecond)));//槽   
                    }
                }
            }

            //防报错
            for (int i = 0; i < tempList.Count; i++)
            {
                // With no source object the loop plays no effects and does not wait, so the
                // destroy step below follows almost at once.
                if (Obj == null) continue;
                if (tempList[i] == null) continue;
                // Effects are spaced 0.3 s apart: with 4 targets they take 1.2 s before the final
                // 0.5 s pause.
                MainGameManager.ChessEffectSpawner.FlyDestroyTarg(Obj, tempList[i].gameObject, 0.5f, IsMonst);
                yield return new WaitForSeconds(0.3f);
            }
            yield return new WaitForSeconds(0.5f);
            // When the battle manager's mbIsClearan is set, the slots stay on the board, but
            // pieces are still dropped and the finish event still fires.
            if (!MainGameManager.BattleMgr.mbIsClearan)
            {
                for (int i = 0; i < tempList.Count; i++)
                {
                    tempList[i].SkillDestroyChess();
                }
                // Sound 31 plays once for the whole skill, after all slots are destroyed.
                Framework.LuaHelper.GetMusicManager().DesThird(31);
            }
            // G_Event_FinishMonsterSkill is dispatched only after DropChess has been called.
            MainGameManager.ChessPiecesController.DropChess();
            EventCore.dispathRMetaEventByParms("G_Event_FinishMonsterSkill");
        }

        //种类破碎
        public System.Collections.IEnumerator DestroyChessTypeChess(GameObject Obj, int Count, List<ChessType> chesstypelist, bool IsMonst, GetTypeItem gettypeitem = GetTypeItem.TypeSecond)
        {
            // Follows the same sequence as DestroyTypePowerChess, but GetListChessAll ignores
            // colour. No colour fallback is needed, and each type gives up to Count slots of any
            // colour, or all of them when Count is 0.
            Framework.Manager.GameManager.MyStartCoroutine(WaitChangeIsSkillChangeBoard(0.5f));
            var tempList = new List<ChessPiecesSlot>();
            for (int i = 0; i < chesstypelist.Count; i++)
            {
                tempList.AddRange(GetFuncListChessP(Count, GetListChessAll(chesstypelist[i], GetTypeItem.TypeSecond)));
            }
            //防报错
            if (tempList.Count <= 0)
            {
                // yield return null only pauses for one frame and execution falls through. With no
                // targets the coroutine still waits 0.5 s, drops pieces and dispatches the finish
                // event.
                yield return null;
            }
            for (int i = 0; i < tempList.Count; i++)
            { 
                if (Obj == null) continue;
                if (tempList[i] == null) continue;
                MainGameManager.ChessEffectSpawner.FlyDestroyTarg(Obj, tempList[i].gameObject, 0.5f, IsMonst);
                yield return new WaitForSeconds(0.3f);
            }
            yield return new WaitForSeconds(0.5f);
            if (!MainGameManager.BattleMgr.mbIsClearan)
            {
                for (int i = 0; i < tempList.Count; i++)
                {
                    tempList[i].SkillDestroyChess();
                }
                Framework.LuaHelper.GetMusicManager().DesThird(31);
            }
            
            MainGameManager.ChessPiecesController.DropChess();
            EventCore.dispathRMetaEventByParms("G_Event_FinishMonsterSkill");
        }
        //种类变能量珠
        public void ChangeTypePowerChesses(GameObject Obj, int Count, NumType numtype, ChessType chesstype, bool IsMonst, GetTypeItem gettypeitem = GetTypeItem.TypeSecond)
        {
            // Only GeneralChess slots of the given colour are candidates, and chesstype is the
            // type they become, not a search filter. Unlike DestroyTypePowerChess, numtype is used
            // as given, without the +1 shift.
            var tempList = GetFuncListChessP(Count, GetListChessP(numtype, ChessType.GeneralChess, GetTypeItem.TypeSecond));//槽
            if (tempList.Count <= 0)//如果没有这一种怪物或越界
            {
                int IsDiead = 0;//用于判断是否挂了
                // Uses the same colour fallback as DestroyTypePowerChess. The colour finally found
                // is also passed on as the new colour of every converted slot.
                while (tempList.Count <= 0 && IsDiead <= 1)
                {
                    numtype++;
                    if (numtype > NumType.SIX)
                    {
                        numtype = NumType.ONE;
                        IsDiead++;
                    }
                    tempList = GetFuncListChessP(Count, GetListChessP(numtype, ChessType.GeneralChess, GetTypeItem.TypeSecond));//槽   
                }
            }
            // Matches the ChangeTypePowerPro timeline of 0.2 s per target plus 0.3 s: 5 targets
            // give 1.3 s.
            Framework.Manager.GameManager.MyStartCoroutine(WaitChangeIsSkillChangeBoard(tempList.Count * 0.2f + 0.3f));
            // Returns as soon as the coroutine is started, and the conversions happen over the
            // following frames.
            Framework.Manager.GameManager.MyStartCoroutine(ChangeTypePowerPro(Obj, tempList, Count, numtype, chesstype, IsMonst));
        }

        //障碍种类变种类
        public void ChangeTypeObstacleAll(int Count, ChessType Tagtype, NumType Tagnumtype, string SpecialBoxStr = "")
        {
            // The player skill button is the start point of every fly effect.
            GameObject skillobj = Framework.Utils.Singleton<MainGameManager>.Instance.GetPlayingOperationWin().m_BtnPlayerSkill;
			// The time is 0.1 s per requested target plus 0.3 s, based on Count rather than on how
			// many targets are actually found.
			Framework.Manager.GameManager.MyStartCoroutine(WaitChangeIsSkillChangeBoard(0.1f * Count + 0.3f));
            // IsAll is true, so chesstypelist may be null and NumType.ZERO is not used for any
            // search. Targets come from normal pieces, then power pieces, then any unlocked slot.
            Framework.Manager.GameManager.MyStartCoroutine(ChangeTypeObstacleChesses(skillobj, Count, true, NumType.ZERO, null, Tagtype, Tagnumtype, false, GetTypeItem.TypeSecond, SpecialBoxStr));
        }
		//技能破碎障碍
		public void HeroSkillDestroyObstacle(int Count, List<ChessType> chesstypelist)
        {
			// Allows 0.5 s per requested target. ChangeObstacle itself waits 0.5 s once for all
			// matches, or 1 s for the random fallback.
			Framework.Manager.GameManager.MyStartCoroutine(WaitChangeIsSkillChangeBoard(0.5f * Count));
            Framework.Manager.GameManager.MyStartCoroutine(ChangeObstacle(Count, chesstypelist));
        }
		/// <summary>
		/// Removes up to Count slots of each listed type, including locked ones when the type
		/// counts as an obstacle for GetListChessAll. If nothing matches, it destroys a 2x2 block
		/// at a random unlocked cell instead.
		/// </summary>
		private System.Collections.IEnumerator ChangeObstacle(int Count, List<ChessType> chesstypelist)
        {
            var tempList = new List<ChessPiecesSlot>();
            for (int i = 0; i < chesstypelist.Count; i++)
            {
                tempList.AddRange(GetFuncListChessP(Count, GetListChessAll(chesstypelist[i], GetTypeItem.TypeSecond)));
            }
            if (tempList.Count <= 0)
            {
                // Fallback used when the board has none of the listed types; GetRandomChess
                // supplies the point.
                Point point = new Point();
                point = GetRandomChess();
				// Grid coordinates go straight into the effect position, and the effect plays 1 s
				// before the block is destroyed.
				MainGameManager.ChessEffectSpawner.BattleSkillEff(new UnityEngine.Vector3(point.Point_x, point.Point_y), "eff_skillatt_007", 0.5f, true, 2);
                yield return new UnityEngine.WaitForSeconds(1);
                Des2To2Chess(point);
            }
            else
            {
                for (int i = 0; i < tempList.Count; i++)
                {
                    if (tempList[i] == null) continue;
                    // All removal effects start in the same frame, unlike the 0.3 s spacing in the
                    // other destroy coroutines.
                    MainGameManager.ChessEffectSpawner.FlyDestroyTarg10025(tempList[i].gameObject, 0.5f);
                }
                yield return new UnityEngine.WaitForSeconds(0.5f);
                for (int i = 0; i < tempList.Count; i++)
                {
                    // Resets the IsChangeType mark that GetFuncListChessP put on the picked slot
                    // before the slot is destroyed.
                    tempList[i].IsChangeType = false;
                    tempList[i].mDestroy();
                }
            }                     
            // Pieces are dropped in both branches, after the destroy or the 2x2 fallback.
            MainGameManager.ChessPiecesController.DropChess();
        }

		//技能2*2破碎
		public void Des2To2Chess(Point point, int skillbuchang = 1)
		{
			// The effect plays once at the anchor point, before any cell is cleared.
			MainGameManager.ChessEffectSpawner.Eff2To2Des(point);
			// Offsets run from 0 to skillbuchang inclusive on both axes, so the point is the
			// lowest corner of the block: 1 gives 2x2 and 2 gives 3x3. Cells outside 0..8 are
			// skipped, so point (8, 8) with 1 clears only (8, 8).
			for (int i = 0; i <= skillbuchang; i++)
			{
				for (int j = 0; j <= skillbuchang; j++)
				{
					if (point.Point_x + i < 0 || point.Point_x + i > 8 || point.Point_y + j < 0 || point.Point_y + j > 8)
					{
						continue;
					}
					ChessPiecesSlot chessPos = MainGameManager.ChessPiecesSpawner.ChessGribScript[point.Point_x + i, point.Point_y + j];
					// Empty grid cells are skipped; the sound at the end plays even if no cell
					// held a slot.
					if (chessPos != null)
					{
						chessPos.mDestroy();
					}
				}
			}
			Framework.LuaHelper.GetMusicManager().DesThird(31);
		}
		//种类变种类
		public System.Collections.IEnumerator ChangeTypeObstacleChesses(GameObject Obj, int Count, bool IsAll, NumType numtype, List<ChessType> chesstypelist, ChessType Tagtype, NumType Tagnumtype, bool IsMonst, GetTypeItem gettypeitem, string SpecialBoxStr)
        {          
            // The same one-step shift as DestroyTypePowerChess; it only matters for the per-type
            // search branch.
            numtype += 1;

            var tempList = new List<ChessPiecesSlot>();
            // With IsAll the first non-empty tier wins: normal pieces (JewelPower value 0), else
            // power pieces, else any unlocked slot. Count applies within the chosen tier.
            if (IsAll)
            {
                tempList.AddRange(GetFuncListChessP(Count, GetListChessAllNormal(GetTypeItem.TypeSecond)));
                if (tempList.Count == 0)
                {
                    tempList.AddRange(GetFuncListChessP(Count, GetListChessAllPower(GetTypeItem.TypeSecond)));
                    if (tempList.Count == 0)
                    {
                         tempList.AddRange(GetFuncListChessP(Count, GetListChessAllNoType(GetTypeItem.TypeSecond)));
                    }
                }
            }
            else
            {
                for (int i = 0; i < chesstypelist.Count; i++)
                {
                    tempList.AddRange(GetFuncListChessP(Count, GetListChessP(numtype, chesstypelist[i], GetTypeItem.TypeSecond)));
                    // Colour fallback as in DestroyTypePowerChess, tried only while the list is
                    // still empty.
                    if (tempList.Count <= 0 && !IsAll)//如果没有这一种怪物或越界
                    {
                        int IsDiead = 0;//用于判断是否挂了
                        while (tempList.Count <= 0 && IsDiead <= 1)
                        {
                            numtype++;
                            if (numtype > NumType.SIX)
                            {
                                numtype = NumType.ONE;
                                IsDiead++;
                            }
                            tempList.AddRange(GetFuncListChessP(Count, GetListChessP(numtype, chesstypelist[i], GetTypeItem.TypeSecond)));//槽   
                        }
                    }
                }
            }
            // Special boxes carry a drop table parsed from SpecialBoxStr, in the same format that
            // SetSpecialBoxStr reads.
            if (Tagtype == ChessType.SpecialGeneralBox) //宝箱特殊处理。 主动技吸取特殊宝箱！
            {
                List<ChessTypePre> TempList = new List<ChessTypePre>();
                // Strings of five characters or fewer leave the table empty. Entries are split on
                // '|', and each is 'code,Pre': code / 10 gives the ChessType value and code % 10
                // the NumType value, so '123,50' gives type 12, colour 3, Pre 50.
                if (SpecialBoxStr.Length > 5)
                {
                    var info = SpecialBoxStr;
                    var arrbuf = info.Split('|');
                    for (byte i = 0; i < arrbuf.Length; ++i)
                    {
                        ChessTypePre tep = new ChessTypePre();
                        var arrbuf2 = arrbuf[i].Split(',');
                        tep.chesstype = (ChessType)(int.Parse(arrbuf2[0])/10);
                        tep.numtype = (NumType)(int.Parse(arrbuf2[0]) % 10);
                        tep.Pre = int.Parse(arrbuf2[1]);
                        TempList.Add(tep);
                    }
                }
                // Both branches need a hero skill. The table goes to the skill drop list if that
                // list is empty, otherwise to the monster drop list if that one is empty. If both
                // hold entries, or IsMonst is true, the table is discarded.
                if (MainGameManager.PlayInfoData.ListHeroSkillGiftsDrop.Count == 0 && !IsMonst)
                {
                    MainGameManager.PlayInfoData.ListHeroSkillGiftsDrop.AddRange(TempList);
                }
                else if (MainGameManager.PlayInfoData.ListHeroMonstGiftsDrop.Count == 0 && !IsMonst)
                {
                    MainGameManager.PlayInfoData.ListHeroMonstGiftsDrop.AddRange(TempList);
                }
            }
            //防报错
            for (int i = 0; i < tempList.Count; i++)
            {
                // A null source object skips the retyping as well as the effect, because the
                // change sits inside the same loop body.
                if (Obj == null) continue;
                if (tempList[i] == null) continue;
                MainGameManager.ChessEffectSpawner.FlyDestroyTarg(Obj, tempList[i].gameObject, 0.5f, IsMonst);
                yield return new WaitForSeconds(0.3f);

                // For ordinary retyping each slot keeps its own colour: Tagnumtype is rebuilt from
                // its JewelType, plus 1 to map back to NumType. Walls, magic gas and cases take
                // the Tagnumtype passed in.
                if (gettypeitem == GetTypeItem.TypeSecond && Tagtype != ChessType.ObstacleWall && Tagtype != ChessType.ObstacleMAGICGAS && Tagtype != ChessType.ObstacCASE)
                {
                    Tagnumtype = (NumType)((int)tempList[i].Chess.JewelType + 1);
                   
                }
                // GetSpecialBoxState marks special boxes as owned by the hero or a monster, and
                // every other type gets INIT.
                tempList[i].SkillChangeCheType(Tagnumtype, Tagtype, GetSpecialBoxState(Tagtype, IsMonst), gettypeitem);
            }
            // Access paths are rebuilt from the current sub-mission's map. SubMissIndex is
            // one-based, hence the -1.
            MainGameManager.PlayinfoSpawner.InitChessAccessPathObj(MainGameManager.PlayInfoData.mListMapScecond[LuaHelper.GetDataManager().mCache.SubMissIndex - 1], false);
        }
        
        /// <summary>
        /// 开宝箱时设置主动技吸取特殊宝箱
        /// </summary>
        /// <param name="SpecialBoxStr"></param>
        public void SetSpecialBoxStr(string SpecialBoxStr)
        {
            // Parses the same way as ChangeTypeObstacleChesses, but always appends to the hero
            // skill drop list, even when it already holds entries.
            List<ChessTypePre> TempList = new List<ChessTypePre>();
            if (SpecialBoxStr.Length > 5)
            {
                var info = SpecialBoxStr;
                var arrbuf = info.Split('|');
                for (byte i = 0; i < arrbuf.Length; ++i)
                {
                    ChessTypePre tep = new ChessTypePre();
                    var arrbuf2 = arrbuf[i].Split(',');
                    tep.chesstype = (ChessType)(int.Parse(arrbuf2[0]) / 10);
                    tep.numtype = (NumType)(int.Parse(arrbuf2[0]) % 10);
                    tep.Pre = int.Parse(arrbuf2[1]);
                    TempList.Add(tep);
                }
            }
            MainGameManager.PlayInfoData.ListHeroSkillGiftsDrop.AddRange(TempList);
        }
        /// <summary>
        /// 消除数
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public int GetEachItem(int ID)
        {
            return StatisticalChessData.Instance.GetEachItem(ID);
        }
        /// <summary>
        /// 清除消除数
        /// </summary>
        /// <param name="ID"></param>
        public void ClearnEachItem(int ID,int Num = 0)
        {
            StatisticalChessData.Instance.ClearnEachItem(ID,Num);
        }
        /// <summary>
        /// 获取特殊宝箱状态，主动技（显示绿勾）或怪物技（显示橙叉)
        /// </summary>
        /// <param name="Tagtype"></param>
        /// <param name="IsMonst"></param>
        /// <returns></returns>
        public SpecialGeneralBoxState GetSpecialBoxState(ChessType Tagtype,bool IsMonst)
        {
            // Ownership only matters for SpecialGeneralBox; every other type returns INIT whatever
            // IsMonst is.
            if (Tagtype == ChessType.SpecialGeneralBox)
            {
                if (IsMonst)
                {
                    return SpecialGeneralBoxState.MONSTSKILL;
                }
                else
                {
                    return SpecialGeneralBoxState.HEROSKILL;
                }
            }
            else
            {
                return SpecialGeneralBoxState.INIT;
            }
        }

        /// <summary>
        /// 技能改变棋盘
        /// </summary>
        /// <param name="Obj"></param>
        /// <param name="tempList"></param>
        /// <param name="Count"></param>
        /// <param name="IsMonst"></param>
        /// <returns></returns>
        public System.Collections.IEnumerator ChangeTypePowerPro(GameObject Obj, List<ChessPiecesSlot> tempList, int Count, NumType numtype, ChessType chesstype, bool IsMonst)
        {

            // Each target gets a fly effect and its own WaitTimeChangePower coroutine, started 0.2
            // s apart, and each conversion lands 0.3 s after its effect. With 3 targets the
            // conversions land at 0.3, 0.5 and 0.7 s, the loop ends at 0.6 s, and paths are
            // rebuilt at 1.1 s.
            for (int i = 0; i < tempList.Count; i++)
            {
                MainGameManager.ChessEffectSpawner.FlyDestroyTarg(Obj, tempList[i].gameObject, 0.5f, IsMonst);
                Framework.Manager.GameManager.MyStartCoroutine(WaitTimeChangePower(Obj, tempList[i], Count, numtype, chesstype, IsMonst));
                yield return new WaitForSeconds(0.2f);
            }
            // The 0.5 s pause outlasts the last pending 0.3 s conversion before access paths are
            // rebuilt.
            yield return new WaitForSeconds(0.5f);            
            MainGameManager.PlayinfoSpawner.InitChessAccessPathObj(MainGameManager.PlayInfoData.mListMapScecond[LuaHelper.GetDataManager().mCache.SubMissIndex - 1], false);
        }
        /// <summary>
        /// 技能改变棋子 延迟一段时间
        /// </summary>
        /// <param name="Obj"></param>
        /// <param name="temp"></param>
        /// <returns></returns>
        public System.Collections.IEnumerator WaitTimeChangePower(GameObject Obj, ChessPiecesSlot temp, int Count, NumType numtype, ChessType chesstype, bool IsMonst)
        {
            // The slot changes 0.3 s after its fly effect starts; numtype and chesstype are
            // applied as given.
            yield return new WaitForSeconds(0.3f);
			temp.SkillChangeCheType(numtype, chesstype, GetSpecialBoxState(chesstype, IsMonst), GetTypeItem.TypeSecond);
        }
        /// <summary>
        /// 田忌赛马 需要技能模型特殊处理
        /// </summary>
        /// <param name="Obj"></param>
        /// <param name="tempList"></param>
        /// <param name="Count"></param>
        /// <param name="IsMonst"></param>
        /// <returns></returns>
        public System.Collections.IEnumerator RandomChangeTypePowerPro(GameObject Obj, List<ChessPiecesSlot> tempList, int Count, bool IsMonst)
        {
            // WaitTimeIsConverReturn gets 0.2 s per target, which is the length of this loop.
            Framework.Manager.GameManager.MyStartCoroutine(MainGameManager.BattleMgr.WaitTimeIsConverReturn(0.2f * tempList.Count));
            MainGameManager.BattleMgr.IsConver = true;
            // bItemEffNoing stays true for the whole conversion and is cleared only after access
            // paths are rebuilt.
            Framework.Utils.Singleton<MainGameManager>.Instance.GetPlayingOperationWin().bItemEffNoing = true;
            for (int i = 0; i < tempList.Count; i++)
            {
                MainGameManager.ChessEffectSpawner.FlyDestroyTarg(Obj, tempList[i].gameObject, 0.5f, IsMonst);
                yield return new WaitForSeconds(0.2f);
                ChessType chesstype = ChessType.PowerChessBOOM;
                System.Random rd = new System.Random();
                // Next(0, 4) returns 0 to 3. Values 0 and 1 keep the BOOM default, 2 gives
                // PowerChessROW and 3 gives PowerChessCOL, so BOOM comes up about half the time.
                int IndexNub = rd.Next(0, 4);
                if (IndexNub == 2)
                {
                    chesstype = ChessType.PowerChessROW;
                }
                else if (IndexNub == 3)
                {
                    chesstype = ChessType.PowerChessCOL;
                }
                else if (IndexNub == 4)
                {
                    chesstype = ChessType.PowerChessMAG;
                }

				// The slot keeps its colour (JewelType + 1 as NumType), and only its power type
				// changes.
				tempList[i].SkillChangeCheType((NumType)((int)tempList[i].Chess.JewelType + 1), chesstype, GetSpecialBoxState(chesstype, IsMonst), GetTypeItem.TypeSecond);
            }
            MainGameManager.PlayinfoSpawner.InitChessAccessPathObj(MainGameManager.PlayInfoData.mListMapScecond[LuaHelper.GetDataManager().mCache.SubMissIndex - 1], false);
            Framework.Utils.Singleton<MainGameManager>.Instance.GetPlayingOperationWin().bItemEffNoing = false;
        }
        #endregion


        #region 一次性技能
        /// <summary>
        /// 能量珠相加
        /// </summary>
        /// <param name="Count"></param>
        public void ChangeHeroPowerSum(int Count)
        {
            Framework.Utils.Singleton<MainGameManager>.Instance.GetPlayingOperationWin().GetPowerPre(Count);
        }

        //停止Hp每步增加
        public void StopHeroPowerAdd(int Step)
        {
            SkillTypeModel temp = new SkillTypeModel();
            temp.SkillType = SkillType.SkillStopHP;
            // StepCount is an absolute step number: Step 3 cast at step 10 stores 13.
            temp.StepCount = Step + MainGameManager.BattleMgr.GetCountStep;
            // Any running model of this type is removed first, so a new cast replaces the old one
            // instead of stacking.
            Framework.Utils.Singleton<MainGameManager>.Instance.m_PlayingOperationWin.RemoveSkillTypeModel(SkillType.SkillStopHP);
            Framework.Utils.Singleton<MainGameManager>.Instance.m_PlayingOperationWin.AddSkillTypeModel(temp);
        }
        //停止所有主动技Hp每步增加
        public void HeroSkillActStep(int Step)
        {
            SkillTypeModel temp = new SkillTypeModel();
            temp.SkillType = SkillType.SkillStopSkillAcTag;
            temp.StepCount = Step + MainGameManager.BattleMgr.GetCountStep;
            // Replaces any running model of the same type, as StopHeroPowerAdd does.
            Framework.Utils.Singleton<MainGameManager>.Instance.m_PlayingOperationWin.RemoveSkillTypeModel(SkillType.SkillStopSkillAcTag);
            Framework.Utils.Singleton<MainGameManager>.Instance.m_PlayingOperationWin.AddSkillTypeModel(temp);
        }
        //减少怪物集气
        public void RedActMonstStep(int Step, int Num)
        {
            SkillTypeModel temp = new SkillTypeModel();
            temp.SkillType = SkillType.SkillRedAct;
            temp.StepCount = Step + MainGameManager.BattleMgr.GetCountStep;
            temp.DataNum = Num;
            // Nothing is removed here, so repeated casts add separate SkillRedAct models, each
            // with its own end step and DataNum.
            Framework.Utils.Singleton<MainGameManager>.Instance.m_PlayingOperationWin.AddSkillTypeModel(temp);
        }
        /// <summary>
        /// 对怪物减防御力
        /// </summary>
        /// <param name="monsthp">对象</param>
        /// <param name="Step">步数</param>
        public void MonstDebuffDefance(MonstHp monsthp, int Step)
        {
            // The defence debuff applies only while the protection count set by ProtectHeroSkill
            // is 0. The end step is absolute: Step plus the current step count.
            if (LuaHelper.GetDataManager().ProtectHeroSkill == 0)
            {
                monsthp.DefanceStep = Step + MainGameManager.BattleMgr.GetCountStep;
            }
        }
        /// <summary>
        /// 能量柱变属性
        /// </summary>
        /// <param name="count"></param>
        public void PowerDestroyChess(ChessPiecesSlot chessdata, ChessType chesstype)
        {
            // A null slot is logged and ignored. Otherwise the full cut-screen sequence in
            // ChangeWaitTimeCutScreen runs.
            if (chessdata == null)
            {
                UnityEngine.Debug.LogError("对象为空了 ");
                return;
            }
            Framework.Manager.GameManager.MyStartCoroutine(ChangeWaitTimeCutScreen(chessdata, chesstype));
        }

		/// <summary>
		/// 技能消除改变
		/// </summary>
		/// <param name="count"></param>
        public System.Collections.IEnumerator ChangeChessType(GameObject Obj, int count, ChessData chessdatades, ChessData Targchess, bool IsMonst, GetTypeItem gettypeitem = GetTypeItem.TypeSecond, int Num=1)
        {
            // Searches with the source description's own type, colour and item kind, then falls
            // back through the other colours as in DestroyTypePowerChess, without the +1 shift.
            NumType numtype = chessdatades.numtype;
            var tempList = GetFuncListChessP(count, GetListChessP(numtype, chessdatades.chesstype, chessdatades.gettypeitem));//槽
            if (tempList.Count <= 0)//如果没有这一种怪物或越界
            {
                int IsDiead = 0;//用于判断是否挂了
                while (tempList.Count <= 0 && IsDiead <= 1)
                {
                    numtype++;
                    if (numtype > NumType.SIX)
                    {
                        numtype = NumType.ONE;
                        IsDiead++;
                    }
                    tempList = GetFuncListChessP(count, GetListChessP(numtype, chessdatades.chesstype, chessdatades.gettypeitem));//槽   
                }
            }
            // 0.5 s per target matches the per-target wait below, plus 0.6 s: 4 targets give 2.6
            // s.
            Framework.Manager.GameManager.MyStartCoroutine(WaitChangeIsSkillChangeBoard(0.5f * tempList.Count + 0.6f));
            // The extra i < count bound has no effect once count is positive, because the selected
            // list never holds more than count entries; count 0 means all, so the bound is skipped.
            for (int i = 0; i < tempList.Count && (count == 0 || i < count); i++)
            {
                MainGameManager.ChessEffectSpawner.FlyDestroyTarg(Obj, tempList[i].gameObject, 0.5f, IsMonst);
                yield return new WaitForSeconds(0.5f);
                // Unlike the other retyping paths, the new colour comes from Targchess rather than
                // from the slot itself.
                tempList[i].SkillChangeCheType(Targchess.numtype, Targchess.chesstype, GetSpecialBoxState(Targchess.chesstype, IsMonst), Targchess.gettypeitem, true, Num);
            }
            // Paths are rebuilt only for wall or magic gas targets, or when the gettypeitem
            // argument, not Targchess, is TypeThird.
            if (Targchess.chesstype == ChessType.ObstacleWall || Targchess.chesstype == ChessType.ObstacleMAGICGAS || gettypeitem == GetTypeItem.TypeThird)
            {
                MainGameManager.PlayinfoSpawner.InitChessAccessPathObj(MainGameManager.PlayInfoData.mListMapScecond[LuaHelper.GetDataManager().mCache.SubMissIndex - 1], false);
            }
            EventCore.dispathRMetaEventByParms("G_Event_FinishMonsterSkill"); // 释放技能完成
            yield return null;
        }
        /// <summary>
        /// 准备数据消耗
        /// 等待动画
        /// </summary>
        /// <returns></returns>
        public HeroSkillItem MainSkillPub()
        {
            //整体来说什么技能其实在这里之外判断了。能走到这个方法就是已经确定了这个技能可以执行没错了。
            MainGameManager.ChessPiecesController.IsChangeBoardState = true;
            // Logs one main-skill use per call, so a caller that calls this once per target, as
            // OnSkillBattleChess does through WaitTimeCutScreen, logs several uses.
            MainGameManager.PlayingLogData.SetUseMainSkillTimes();
            // During a guide, the guide window is hidden if it is present.
            if (MainGameManager.PlayInfoData.IsGuide && GameObject.Find("GUIRoot/GuideWin") != null)
            {
                GameObject.Find("GUIRoot/GuideWin").gameObject.SetActive(false);
            }
            // IsHeroSkilling stays true until WaitTimeFalse runs at the end of the calling
            // sequence.
            MainGameManager.BattleMgr.IsHeroSkilling = true;
            HeroSkillItem temp = new HeroSkillItem();
            int SkillMainID = LuaHelper.GetDataManager().mHeroSkillData.SkillMainID;
            // The skill row is looked up by SkillMainID against the ID field; the returned item
            // supplies Screen, Sani, MotSki1 and MotSki2.
            temp = LuaHelper.GetDataManager().mHeroSkillList.FindItem<HeroSkillItem>(SkillMainID, "ID");
            // Voice lines play only when mClickSkill is positive, and an id of -1 means no sound;
            // the same check guards MotSki2 in the callers.
            if (LuaHelper.GetDataManager().mClickSkill > 0)
            {
                int ski1 = temp.MotSki1;
                if (ski1 != -1)
                {
                    LuaHelper.GetMusicManager().Play(ski1);
                }
            }
            // The cut screen runs on its own, and callers wait 2 s themselves before showing the
            // skill effect.
            Framework.Manager.GameManager.MyStartCoroutine(EffCutScreenController.Instance.ShowCutScreen(temp.Screen));
            return temp;
        }
        /// <summary>
        /// 延时
        /// </summary>
        /// <returns></returns>
        public System.Collections.IEnumerator WaitTimeCutScreen(YanJiaBattleData YanJiaBattleData)
        {
            // Sequence: cut screen, 2 s, effect on the target's object and second sound, 3 s, then
            // the target goes to MonstAndTrapController.WaitTime.
            HeroSkillItem heroskill = MainSkillPub();

            yield return new WaitForSeconds(2);
            MainGameManager.ChessEffectSpawner.BattleSkillEff(YanJiaBattleData.YanJiaObj, heroskill.Sani);
            if (LuaHelper.GetDataManager().mClickSkill > 0)
            {
                int ski2 = heroskill.MotSki2;
                if (ski2 != -1)
                {
                    LuaHelper.GetMusicManager().Play(ski2);
                }
            }
            yield return new WaitForSeconds(3);
            Framework.Manager.GameManager.MyStartCoroutine(MainGameManager.MonstAndTrapController.WaitTime(YanJiaBattleData));
            Framework.Manager.GameManager.MyStartCoroutine(WaitTimeFalse());
        }

        /// <summary>
        /// 延时
        /// </summary>
        /// <returns></returns>
        public System.Collections.IEnumerator WaitTimeCutScreenYanJiaSkill(int skillbuchang = 1)
        {
            // State 1 means a ListYanJia entry was chosen and 2 a ListYanJiaTimes entry; Num -1
            // with State 0 means neither. A null entry at the random index counts as no pick, with
            // no retry on another index.
            int State = 0; //判断是否怪物。
            int Num = -1;
            if (MainGameManager.MonstAndTrapController.ListYanJia.Count > 0)
            {
                // The int overload of Random.Range excludes its upper bound, so the index is valid
                // for any non-empty list.
                int NumTrue = UnityEngine.Random.Range(0, MainGameManager.MonstAndTrapController.ListYanJia.Count);
                if (MainGameManager.MonstAndTrapController.ListYanJia[NumTrue] != null)
                {
                    Num = NumTrue;
                    State = 1;
                }
            }
            // ListYanJiaTimes is tried only when no ListYanJia entry was picked.
            if (Num == -1 && MainGameManager.MonstAndTrapController.ListYanJiaTimes.Count > 0)
            {
                int NumTrue = UnityEngine.Random.Range(0, MainGameManager.MonstAndTrapController.ListYanJiaTimes.Count);
                if (MainGameManager.MonstAndTrapController.ListYanJiaTimes[NumTrue] != null)
                {
                    Num = NumTrue;
                    State = 2;
                }
            }

            HeroSkillItem heroskill = MainSkillPub();

            yield return new WaitForSeconds(2);
            Point point = new Point();
            // Without a target, a random unlocked board cell is used for the effect and later for
            // the block destroy.
            if (Num == -1)
            {
                point = GetRandomChess();
            }
            if (Num == -1)
            {
                //主动技
                MainGameManager.ChessEffectSpawner.BattleSkillEff(new UnityEngine.Vector3(point.Point_x, point.Point_y), heroskill.Sani, 3, true, 2);
            }
            else if(State == 1)
            {
                MainGameManager.ChessEffectSpawner.BattleSkillEff(MainGameManager.MonstAndTrapController.ListYanJia[Num].YanJiaObj, heroskill.Sani);
            }
            else if(State == 2)
            {
                MainGameManager.ChessEffectSpawner.BattleSkillEff(MainGameManager.MonstAndTrapController.ListYanJiaTimes[Num].MonstObj, heroskill.Sani); 
            }
            if (LuaHelper.GetDataManager().mClickSkill > 0)
            {
                int ski2 = heroskill.MotSki2;
                if (ski2 != -1)
                {
                    LuaHelper.GetMusicManager().Play(ski2);
                }
            }
            yield return new WaitForSeconds(3);
            // On the board fallback nothing is destroyed unless skillbuchang is 1. In that case
            // the block is 2x2, because Des2To2Chess is called with its default.
            if (Num == -1)
            {
                //1伤害
                 if (skillbuchang == 1)
                 {
                     Des2To2Chess(point);
                 }      
            }
            else if (State == 1)
            { 
				Framework.Manager.GameManager.MyStartCoroutine(MainGameManager.MonstAndTrapController.WaitTime(MainGameManager.MonstAndTrapController.ListYanJia[Num]));
            }
            else if (State == 2)
            {
                //2即秒
                MainGameManager.MonstAndTrapController.ListYanJiaTimes[Num].QuickDied();
            }
            // WaitTimeFalse is started and the finish event sent at once, without waiting for the
            // WaitTime coroutine started above.
            Framework.Manager.GameManager.MyStartCoroutine(WaitTimeFalse());
            EventCore.dispathRMetaEventByParms("G_Event_CastSkillFinish");
        }

        public void MinusPowerSumAndSkillAct()
        {
        }



		/// <summary>
		/// 延时
		/// </summary>
		/// <returns></returns>
		public System.Collections.IEnumerator WaitTimeCutScreenMonstSkill(int Battle)
        {
            // Only ListMonst is searched. A null entry at the random index falls back to a board
            // cell.
            int Num = -1;
            if (MainGameManager.MonstAndTrapController.ListMonst.Count > 0)
            {
                int NumTrue = UnityEngine.Random.Range(0, MainGameManager.MonstAndTrapController.ListMonst.Count);
                if (MainGameManager.MonstAndTrapController.ListMonst[NumTrue] != null)
                {
                    Num = NumTrue;
                }
            }

            HeroSkillItem heroskill = MainSkillPub();

            yield return new WaitForSeconds(2);
            Point point = new Point();
            if (Num == -1)
            {
                point = GetRandomChess();
            }
            if (Num == -1)
            {
                //主动技
                MainGameManager.ChessEffectSpawner.BattleSkillEff(new UnityEngine.Vector3(point.Point_x, point.Point_y), heroskill.Sani, 3, true, 2);
            }
            else
            {
                MainGameManager.ChessEffectSpawner.BattleSkillEff(MainGameManager.MonstAndTrapController.ListMonst[Num].MonstObj, heroskill.Sani);
            }
            if (LuaHelper.GetDataManager().mClickSkill > 0)
            {
                int ski2 = heroskill.MotSki2;
                if (ski2 != -1)
                {
                    LuaHelper.GetMusicManager().Play(ski2);
                }
            }
            // Waits 1 s after the effect, shorter than the 3 s of the YanJia sequence.
            yield return new WaitForSeconds(1);
            if (Num == -1)
            {
                //1伤害
                Des2To2Chess(point);
            }
            else
            {
                MonstBattleData monstbattledata = MainGameManager.MonstAndTrapController.ListMonst[Num];
                int totalAttack = MainGameManager.MonstAndTrapController.Acthero;
                int battle = Battle;
                // Damage scales with the monster's footprint: Battle 30 on a MonstSize 2 monster
                // removes 30 * 2^2 = 120 HP, and count 4 is passed to the hit and HP coroutines.
                monstbattledata.RedMonstHp((int)(battle * Mathf.Pow(monstbattledata.MonsterPointID.MonstSize, 2)));
                int count = (int)(Mathf.Pow(monstbattledata.MonsterPointID.MonstSize, 2));
				Framework.Manager.GameManager.MyStartCoroutine(MainGameManager.MonstAndTrapController.WaitTime(monstbattledata, battle, count));
				Framework.Manager.GameManager.MyStartCoroutine(MainGameManager.MonstAndTrapController.WaitTimeHp(monstbattledata.MonstHpObj.gameObject, monstbattledata.MonsterPointID.MonstSize, battle, count));
                // PreHp refreshes the HP bar from the values left after RedMonstHp.
                monstbattledata.MonstHpObj.PreHp(monstbattledata.MonsterHP, monstbattledata.MonsterHPCount,false);  
            }
			Framework.Manager.GameManager.MyStartCoroutine(WaitTimeFalse());
            EventCore.dispathRMetaEventByParms("G_Event_CastSkillFinish");
        }
        /// <summary>
        /// 随机获取一个棋子
        /// </summary>
        /// <returns></returns>
        public Point GetRandomChess()
        {
            //随机取棋子
            List<Point> pointlist = new List<Point>();
            // Scans the whole 9x9 grid for non-empty, unlocked slots.
            for (int i = 0; i < 9; i++)
            {
                for (int j = 0; j < 9; j++)
                {
                    ChessPiecesSlot chessPos = MainGameManager.ChessPiecesSpawner.ChessGribScript[i, j];
                    if (chessPos != null)
                    {
                        if (chessPos.IsLock == false)
                        {
                            Point point = new Point();
                            point.Point_x = i;
                            point.Point_y = j;
                            pointlist.Add(point);
                        }
                    }
                }
            }
            // Needs at least one unlocked slot. With none, Range(0, 0) returns 0 and indexing the
            // empty list throws.
            int WI = UnityEngine.Random.Range(0, pointlist.Count);
            return pointlist[WI];
        }
       
        /// <summary>
        /// 状态重置
        /// </summary>
        /// <returns></returns>
        private System.Collections.IEnumerator WaitTimeFalse()
        {
            // IsHeroSkilling is cleared and ChessBoardManager.OnSkillOver is called 1 s after this
            // coroutine starts.
            yield return new WaitForSeconds(1);
            MainGameManager.BattleMgr.IsHeroSkilling = false;
            Framework.Utils.Singleton<ChessBoardManager>.Instance.OnSkillOver();
        }
        /// <summary>
        /// 立刻
        /// </summary>
        /// <returns></returns>
        public void  ImmediaWaitTimeCutScreen()
        {
            // Skips this class's timelines and passes the current main skill id to
            // HeroSkillManager.
            Framework.Utils.Singleton<HeroSkillManager>.Instance.CastHeroSkill(LuaHelper.GetDataManager().mHeroSkillData.SkillMainID);
        }
        /// <summary>
        /// 改变周围一圈障碍（2*2这种是另一个）
        /// </summary>
        /// <returns></returns>
        public System.Collections.IEnumerator WaitTimeCutScreenDesWall10025(int Count, List<ChessType> chesstypelist, int skillbuchang = 1)
        {
            // No skill effect plays in this sequence; after the cut screen the obstacle removal
            // runs as its own coroutine.
            HeroSkillItem heroskill = MainSkillPub();
			// The 3.5 s flag time starts before the 2 s cut-screen wait, leaving 1.5 s for
			// ChangeObstacle.
			Framework.Manager.GameManager.MyStartCoroutine(WaitChangeIsSkillChangeBoard(3.5f));
            yield return new WaitForSeconds(2);
            if (LuaHelper.GetDataManager().mClickSkill > 0)
            {
                int ski2 = heroskill.MotSki2;
                if (ski2 != -1)
                {
                    LuaHelper.GetMusicManager().Play(ski2);
                }
            }
			Framework.Manager.GameManager.MyStartCoroutine(ChangeObstacle(Count, chesstypelist));
            // WaitTimeFalse and the finish event start while ChangeObstacle is still running, so
            // the event comes before the removal and DropChess.
            Framework.Manager.GameManager.MyStartCoroutine(WaitTimeFalse());
			EventCore.dispathRMetaEventByParms("G_Event_CastSkillFinish");
        }

        /// <summary>
        /// 延时增减步数
        /// </summary>
        /// <returns></returns>
        public System.Collections.IEnumerator WaitTimeCutScreenAddOrReduceStep(int Count)
        {
            HeroSkillItem heroskill = MainSkillPub();
            yield return new WaitForSeconds(2);
            // (4, 4) is the centre cell of the 9x9 grid.
            MainGameManager.ChessEffectSpawner.BattleSkillEff(new UnityEngine.Vector2(4, 4), heroskill.Sani, 4, false, 1); ;
            if (LuaHelper.GetDataManager().mClickSkill > 0)
            {
                int ski2 = heroskill.MotSki2;
                if (ski2 != -1)
                {
                    LuaHelper.GetMusicManager().Play(ski2);
                }
            }
            // The step change is applied 4 s after the effect, 6 s after the sequence starts.
            yield return new WaitForSeconds(4);
            // Goes through the singleton instance, which is this same object; AddOrReduceStep
            // passes Count to BattleMgr.AddMoveLimit.
            Framework.Utils.Singleton<SkillPortManager>.Instance.AddOrReduceStep(Count);
            Framework.Manager.GameManager.MyStartCoroutine(WaitTimeFalse());
            EventCore.dispathRMetaEventByParms("G_Event_CastSkillFinish");
        }
        /// <summary>
        /// 等待改变属性
        /// </summary>
        /// <returns></returns>
        public System.Collections.IEnumerator ChangeWaitTimeCutScreen(ChessPiecesSlot chess, ChessType power)
        {
            HeroSkillItem heroskill = MainSkillPub();
            yield return new WaitForSeconds(2);
            // The effect is placed at the slot's JewelPosition, the same value OnSkillBattleChess
            // reads as grid coordinates.
            MainGameManager.ChessEffectSpawner.BattleSkillEff(chess.Chess.JewelPosition, heroskill.Sani, 2, false, 1); ;
            if (LuaHelper.GetDataManager().mClickSkill > 0)
            {
                int ski2 = heroskill.MotSki2;
                if (ski2 != -1)
                {
                    LuaHelper.GetMusicManager().Play(ski2);
                }
            }
            yield return new WaitForSeconds(1);
            // The slot becomes the requested power type 3 s after the coroutine starts.
            MainGameManager.ChessPiecesSpawner.SkillPowerChess(chess, power);
            Framework.Manager.GameManager.MyStartCoroutine(WaitTimeFalse());
        }
        /// <summary>
        /// 延时
        /// </summary>
        /// <returns></returns>
        private System.Collections.IEnumerator WaitTimeCutScreen(MonstBattleData item, int battle, int count, UnityEngine.Vector3 vec, bool IsObj)
        {
            // Used by OnSkillBattleChess and OnSkillBattleMonst after the damage has already been
            // subtracted, so this coroutine only shows the hit.
            HeroSkillItem heroskill = MainSkillPub();

            yield return new WaitForSeconds(2);
            // IsObj targets the effect at the monster object; otherwise it is placed at vec.
            if (IsObj)
            {
                MainGameManager.ChessEffectSpawner.BattleSkillEff(item.MonstObj, heroskill.Sani); ;
            }
            else
            {
                MainGameManager.ChessEffectSpawner.BattleSkillEff(vec, heroskill.Sani, 2, false, 1); ;
            }
            if (LuaHelper.GetDataManager().mClickSkill > 0)
            {
                int ski2 = heroskill.MotSki2;
                if (ski2 != -1)
                {
                    LuaHelper.GetMusicManager().Play(ski2);
                }
            }
            yield return new WaitForSeconds(1);
            // A null item skips the hit coroutines, but WaitTimeFalse still runs.
            if (item != null)
            {
                Framework.Manager.GameManager.MyStartCoroutine(MainGameManager.MonstAndTrapController.WaitTime(item, battle, count));
                Framework.Manager.GameManager.MyStartCoroutine(MainGameManager.MonstAndTrapController.WaitTimeHp(item.MonstHpObj.gameObject, item.MonsterPointID.MonstSize, battle, count));
                item.MonstHpObj.PreHp(item.MonsterHP, item.MonsterHPCount,false);
            }
            Framework.Manager.GameManager.MyStartCoroutine(WaitTimeFalse());
        }
        /// <summary>
        /// 爆炸攻击棋子行为
        /// 
        /// </summary>
        public void OnSkillBattleChess()
        {
            // The centre slot is the one stored in the data manager's ChessPiecesSlot.
            ChessPiecesSlot chessdata = LuaHelper.GetDataManager().ChessPiecesSlot;
            Point point = new Point();
            List<Point> pointlist = new List<Point>();
            point.Point_x = (int)chessdata.Chess.JewelPosition.x;
            point.Point_y = (int)chessdata.Chess.JewelPosition.y;
            // Collects the 3x3 area around the slot, clipped to the board: a corner slot gives 4
            // cells, an edge slot 6 and an inner one 9.
            for (int x = (point.Point_x - 1); x <= (point.Point_x + 1); x++)
            {
                for (int y = (point.Point_y - 1); y <= (point.Point_y + 1); y++)
                {
                    if (x >= 0 && x < 9 && y >= 0 && y < 9)
                    {
                        Point TempPoint = new Point();
                        TempPoint.Point_x = x;
                        TempPoint.Point_y = y;
                        pointlist.Add(TempPoint);
                    }
                }
            }
            if (MainGameManager.MonstAndTrapController.ListMonst.Count > 0)
            {
                bool IsSuccess = false;
                for (int i = 0; i < MainGameManager.MonstAndTrapController.ListMonst.Count; i++)
                {
                    MonstBattleData monstbattledata = MainGameManager.MonstAndTrapController.ListMonst[i];

                    //获取压载个数
                    int Num = 0;

                    // Num counts the area cells that lie on the monster's footprint; for example,
                    // a 2x2 monster with two of its cells inside the area gives Num 2.
                    for (int a = 0; a < pointlist.Count; a++)
                    {
                        for (int j = 0; j < monstbattledata.MonsterPointID.ListPoint.Count; j++)
                        {
                            if (pointlist[a].Point_x == monstbattledata.MonsterPointID.ListPoint[j].Point_x && pointlist[a].Point_y == monstbattledata.MonsterPointID.ListPoint[j].Point_y)
                            {
                                Num++;
                            }
                        }
                    }

                    if (Num == 0)
                    {
                        continue;
                    }
                    else
                    {
                        IsSuccess = true;
                    }


                    int totalAttack = MainGameManager.MonstAndTrapController.Acthero;
                    int battle = totalAttack;

                    // Damage is hero attack times the overlapping cells, so Acthero 50 and Num 2
                    // give 100. Each monster hit starts its own WaitTimeCutScreen, so MainSkillPub
                    // runs once per monster.
                    monstbattledata.RedMonstHp(battle * Num);
                    Framework.Manager.GameManager.MyStartCoroutine(WaitTimeCutScreen(monstbattledata, battle, Num, chessdata.Chess.JewelPosition, false));
                }
                // Monsters exist but none overlaps the area: config string 108 is shown and
                // bIsSkillAct is cleared.
                if (IsSuccess == false)
                {
                    MainGameManager.ChessEffectSpawner.SkillBattleFailInfo(ConfigManager.String(108));
                    Framework.Utils.Singleton<MainGameManager>.Instance.GetPlayingOperationWin().bIsSkillAct = false;
                }
            }
            else
            {
                // With no monsters on the board, config string 109 is shown instead.
                MainGameManager.ChessEffectSpawner.SkillBattleFailInfo(ConfigManager.String(109));
                Framework.Utils.Singleton<MainGameManager>.Instance.GetPlayingOperationWin().bIsSkillAct = false;
            }
        }
        /// <summary>
        /// 爆炸攻击怪物行为
        /// </summary>
        public void OnSkillBattleMonst(int str)
        {
            // The target comes from the data manager's MonstBattleData. Damage is str times
            // MonstSize squared: str 40 on size 3 gives 360.
            MonstBattleData monstbattledata = LuaHelper.GetDataManager().MonstBattleData;
            int totalAttack = MainGameManager.MonstAndTrapController.Acthero;
            int battle = str;

            monstbattledata.RedMonstHp((int)(battle * Mathf.Pow(monstbattledata.MonsterPointID.MonstSize, 2)));
            // IsObj is true, so Vector3.one is never used as a position.
            Framework.Manager.GameManager.MyStartCoroutine(WaitTimeCutScreen(monstbattledata, battle, (int)(Mathf.Pow(monstbattledata.MonsterPointID.MonstSize, 2)), UnityEngine.Vector3.one, true));
        }
        /// <summary>
        /// 加减分
        /// </summary>
        /// <param name="Num"></param>
        public void AddOrReduceScore(int Scored)
        {
            MainGameManager.BattleMgr.AddBattleScored(Scored);
        }
        /// <summary>
        /// 主角攻击力增加
        /// </summary>
        public void AddACT(int num, CBuffInfo.EBuffDataType type = CBuffInfo.EBuffDataType.Inteage)
        {
            // DropPercent reads num in ten-thousandths and replaces the attack with the reduced
            // value, truncated: Acthero 200 and num 2500 give 200 * 0.75 = 150. Any other type
            // adds num directly.
            if (type == CBuffInfo.EBuffDataType.DropPercent)
            {
                int Count = MainGameManager.MonstAndTrapController.Acthero;
                float xishu = (10000 - num) / 10000f;
                Count = (int)(Count * xishu);
                LuaHelper.GetDataManager().mHeroSkillData.RolePropertyACT = Count;
            }
            else
            {
                LuaHelper.GetDataManager().mHeroSkillData.RolePropertyACT += num;
            }
        }
        /// <summary>
        /// 添加或减少能量柱
        /// </summary>
        /// <param name="Count"></param>
        public void AddOrReduceSkillPower(int Count)
        {
            Framework.Utils.Singleton<MainGameManager>.Instance.GetPlayingOperationWin().AddOrReduceSkillPower(Count);
        }
        /// <summary>
        /// 改变怪物属性（目前只改变了怪物血量）;
        /// </summary>
        /// <param name="monstbattledata"></param>
        /// <param name="battlehp"></param>
        public void ActMonstBattleData(MonstBattleData monstbattledata, int battlehp)
        {
            // Null data is ignored. The footprint cell count is passed along with the new HP.
            if (monstbattledata == null)
            {
                return;
            }
            MainGameManager.MonstAndTrapController.ActMonstBattleData(monstbattledata, monstbattledata.MonsterPointID.ListPoint.Count, battlehp);
        }
        /// <summary>
        /// 主角攻击力增加或减少攻击力的计算
        /// </summary>
        /// <param name="Count"></param>
        public void AddOrReduceAct(int Count)
        {
            MainGameManager.BattleMgr.AddAct(Count);
        }
        /// <summary>
        /// 主角移动步数增加或减少
        /// </summary>
        /// <param name="Count"></param>
        public void AddOrReduceStep(int Count)
        {
            MainGameManager.BattleMgr.AddMoveLimit(Count, 1, false);
        }
        /// <summary>
        /// 改变属性的能量柱
        /// </summary>
        /// <param name="numtype"></param>
        /// <param name="chesstype"></param>
        /// <param name="count"></param>
        public void ChangeToPowerChess(NumType numtype, ChessType chesstype, int count)
        {
            // Always a hero conversion, with the player skill button as the start point.
            ChangeTypePowerChesses(Framework.Utils.Singleton<MainGameManager>.Instance.GetPlayingOperationWin().m_BtnPlayerSkill, count, numtype, chesstype, false);
        }
        /// <summary>
        /// 设置棋盘保护
        /// </summary>
        /// <param name="count"></param>
        public void ProtectHeroSkill(int count)
        {
            // A non-zero value blocks MonstDebuffDefance.
            LuaHelper.GetDataManager().ProtectHeroSkill = count;
        }
        /// <summary>
        /// 更改棋盘线
        /// </summary>
        public void StapChangeEnableSprLine()
        {
            Framework.Utils.Singleton<MainGameManager>.Instance.GetPlayingTopInfoWin().EnableSprLine();
        }
        /// <summary>
        /// 主动技颜色切换
        /// </summary>
        /// <param name="chesstype"></param>
        public void StapChangeShowRandomPower(ChessType chesstype)
        {
            Framework.Utils.Singleton<MainGameManager>.Instance.GetPlayingTopInfoWin().ShowRandomPower(chesstype);
        }
        /// <summary>
        /// 右下方增加強化按鈕
        /// </summary>
        public void StapChangeDestroytemp13Chess()
        {
            Framework.Utils.Singleton<MainGameManager>.Instance.GetPlayingTopInfoWin().Destroytemp13Chess();
        }
        #endregion

        #region 上层
        /// <summary>
        /// 得到能量柱实体
        /// </summary>
        /// <returns></returns>
        public List<ChessPiecesSlot> GetListChessP(NumType numtype, ChessType chesstype, GetTypeItem gettypeitem = GetTypeItem.TypeSecond)
        {
            // Only TypeSecond is handled; any other value returns null rather than an empty list.
            if (gettypeitem == GetTypeItem.TypeSecond)
            {
                List<ChessPiecesSlot> tempList = new List<ChessPiecesSlot>();
                for (int i = 0; i < 9; i++)
                {
                    for (int j = 0; j < 9; j++)
                    {
                        ChessPiecesSlot chessPos = MainGameManager.ChessPiecesSpawner.ChessGribScript[i, j];
                        if (chessPos != null)
                        {
                            if (chessPos.ChessTypeFunc != ChessSelectType.GETCHESSITEM)
                            {
                                if (chessPos.Chess.JewelPower == chesstype)
                                {
                                    // NumType value n matches JewelType value n - 1: the NumType
                                    // with value 3 matches JewelType 2.
                                    if ((int)chessPos.Chess.JewelType == (int)numtype - 1)
                                    {
                                        // Leaves out locked slots, slots already picked for
                                        // another change (IsChangeType), moving slots and slots
                                        // waiting to be destroyed.
                                        if (chessPos.IsLock == false && chessPos.IsChangeType == false && chessPos.misMove == false && chessPos.IsNeedDes == false)
                                        {
                                            tempList.Add(chessPos);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                return tempList;
            }
            return null;
        }
        /// <summary>
        /// 得到能量柱实体
        /// </summary>
        /// <returns></returns>
        public List<ChessPiecesSlot> GetListChessAll(ChessType chesstype, GetTypeItem gettypeitem = GetTypeItem.TypeSecond)
        {
            if (gettypeitem == GetTypeItem.TypeSecond)
            {
                List<ChessPiecesSlot> tempList = new List<ChessPiecesSlot>();
                for (int i = 0; i < 9; i++)
                {
                    for (int j = 0; j < 9; j++)
                    {
                        ChessPiecesSlot chessPos = MainGameManager.ChessPiecesSpawner.ChessGribScript[i, j];
                        if (chessPos != null)
                        {
                            if (chessPos.ChessTypeFunc != ChessSelectType.GETCHESSITEM)
                            {
                                if (chessPos.Chess.JewelPower == chesstype)
                                {
                                    // Locked slots qualify only when the requested type is an
                                    // obstacle according to IsObstacleChess. Colour, movement and
                                    // pending destruction are not checked here.
                                    if (chessPos.IsLock == false || MainGameManager.ChessPiecesSpawner.IsObstacleChess(chesstype))
                                    {
                                        if (chessPos.IsChangeType == false)
                                        {
                                            tempList.Add(chessPos);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                return tempList;
            }
            return null;
        }

        /// <summary>
        /// Any unlocked, unpicked, non-item slot regardless of type or colour; the last tier of the
        /// IsAll search.
        /// </summary>
        public List<ChessPiecesSlot> GetListChessAllNoType(GetTypeItem gettypeitem = GetTypeItem.TypeSecond)
        {
            if (gettypeitem == GetTypeItem.TypeSecond)
            {
                List<ChessPiecesSlot> tempList = new List<ChessPiecesSlot>();
                for (int i = 0; i < 9; i++)
                {
                    for (int j = 0; j < 9; j++)
                    {
                        ChessPiecesSlot chessPos = MainGameManager.ChessPiecesSpawner.ChessGribScript[i, j];
                        if (chessPos != null)
                        {
                            if (chessPos.ChessTypeFunc != ChessSelectType.GETCHESSITEM)
                            {
                                if (chessPos.IsLock == false)
                                {
                                    if (chessPos.IsChangeType == false)
                                    {
                                        tempList.Add(chessPos);
                                    }
                                }
                            }
                        }
                    }
                }
                return tempList;
            }
            return null;
        }

        /// <summary>
        /// Slots whose JewelPower has underlying value 0; the first tier of the IsAll search.
        /// </summary>
        public List<ChessPiecesSlot> GetListChessAllNormal(GetTypeItem gettypeitem = GetTypeItem.TypeSecond)
        {
            if (gettypeitem == GetTypeItem.TypeSecond)
            {
                List<ChessPiecesSlot> tempList = new List<ChessPiecesSlot>();
                for (int i = 0; i < 9; i++)
                {
                    for (int j = 0; j < 9; j++)
                    {
                        ChessPiecesSlot chessPos = MainGameManager.ChessPiecesSpawner.ChessGribScript[i, j];
                        if (chessPos != null)
                        {
                            if (chessPos.ChessTypeFunc != ChessSelectType.GETCHESSITEM)
                            {
                                if (chessPos.IsLock == false)
                                {
                                    if ((int)chessPos.Chess.JewelPower == 0)
                                    {
                                        if (chessPos.IsChangeType == false)
                                        {
                                            tempList.Add(chessPos);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                return tempList;
            }
            return null;
        }

        /// <summary>
        /// Slots for which IsPowerChess is true; the second IsAll tier.
        /// </summary>
        public List<ChessPiecesSlot> GetListChessAllPower(GetTypeItem gettypeitem = GetTypeItem.TypeSecond)
        {
            if (gettypeitem == GetTypeItem.TypeSecond)
            {
                List<ChessPiecesSlot> tempList = new List<ChessPiecesSlot>();
                for (int i = 0; i < 9; i++)
                {
                    for (int j = 0; j < 9; j++)
                    {
                        ChessPiecesSlot chessPos = MainGameManager.ChessPiecesSpawner.ChessGribScript[i, j];
                        if (chessPos != null)
                        {
                            if (chessPos.ChessTypeFunc != ChessSelectType.GETCHESSITEM)
                            {
                                if (chessPos.IsLock == false)
                                {
                                    if (chessPos.IsPowerChess())
                                    {
                                        if (chessPos.IsChangeType == false)
                                        {
                                            tempList.Add(chessPos);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                return tempList;
            }
            return null;
        }

        /// <summary>
        /// 得到具体数量
        /// </summary>
        /// <param name="count"></param>
        /// <param name="testList"></param>
        /// <returns></returns>
        public List<ChessPiecesSlot> GetFuncListChessP(int count, List<ChessPiecesSlot> testList)
        {
            // A count of 0, or one at least the list size, takes every entry.
            if (count == 0 || count >= testList.Count)
            {
                count = testList.Count;
            }
            // num is how many entries stay behind: with 10 candidates and count 3, num is 7 and
            // the loop picks three times.
            int num = testList.Count - count;          
            if (num < 0)
            {
                num = 0;
            }

            List<ChessPiecesSlot> ffpChessPointList = new List<ChessPiecesSlot>();
            while (testList.Count > num)
            {
                // The int overload of Random.Range excludes its upper bound, so Count - 1 keeps
                // the last entry out of the draw while more than one remains. With a single entry,
                // Range(0, 0) returns 0.
                int indexNum = UnityEngine.Random.Range(0, testList.Count - 1);//随机
                // Picked slots are marked IsChangeType, which the scan helpers then skip, and are
                // removed from testList, so the caller's list is emptied down to num entries.
                testList[indexNum].IsChangeType = true;
                ffpChessPointList.Add(testList[indexNum]);
                testList.RemoveAt(indexNum);
            }

            return ffpChessPointList;
        }

        /// <summary>
        /// 技能执行时每步增加的血量的剩余步数
        /// </summary>
        /// <returns></returns>
        public int GetLastStep()
        {
            // Steps left before the move limit is reached.
            return MainGameManager.BattleMgr.MoveLimit - MainGameManager.BattleMgr.GetCountStep;
        }
        /// <summary>
        /// 获取兑换数量
        /// </summary>
        /// <param name="chesstype"></param>
        /// <param name="listmaterial"></param>
        /// <returns></returns>
        public int GetItemHaveCount(int ID)
        {
            // Same lookup as GetEachItem.
            return StatisticalChessData.Instance.GetEachItem(ID);
        }
        /// <summary>
        /// 获取上层障碍物的种类
        /// </summary>
        /// <returns></returns>
        public int GetObstacleTypeCount()
        {
            return StatisticalChessData.Instance.GetObastacleTypeCount();
        }
        
        /// <summary>
        /// 获得上层障碍物的相关数量
        /// </summary>
        /// <param name="ListChessType"></param>
        /// <returns></returns>
        public int GetObstacleCount(List<int> ListChessType)
        {
            return StatisticalChessData.Instance.HaveChessType(ListChessType);
        }
        #endregion

        /// <summary>
        /// Each call lowers the flag after its own delay, regardless of other running calls: calls
        /// of 1 s and 3 s started together leave it false from 1 s on.
        /// </summary>
        public System.Collections.IEnumerator WaitChangeIsSkillChangeBoard(float time = 0.5f)
        {
            IsSkillChangeBoard = true;
            yield return new WaitForSeconds(time);
            IsSkillChangeBoard = false;
        }
    }  
}
