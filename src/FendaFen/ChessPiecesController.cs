/*
 * Runs the board's settle cycle after each step. DropChess or Th_DropChess raises bIsUpdateDrop,
 * and Update then calls UpdateDrop every frame. UpdateDrop waits until every playable cell of the
 * 9x9 grid holds a still piece or has no drop path, and no skill or monster death is running. Once
 * settled, pending clears run first; only when there are none does the end-of-step work run.
 * StaticChessFunc's mouse, grass and gas turns return a delay that times the no-more-move check,
 * which can lead to a reshuffle through ReSpawnGrib.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Framework.Utils;
using Framework.Manager;
using Framework;

namespace FendaFen {

	public class ChessPiecesController {

		/// <summary>
		/// Only raised while the battle has begun; UpdateDrop lowers it once the board settles with
		/// nothing left to clear.
		/// </summary>
		public bool bIsUpdateDrop = false;
		public DateTime ClearnDate = new DateTime();
		public bool bIsSteady = true;                       //主要用来判断当前的是否能进行操作
		public bool IsTagMonstSkill = false;
		public bool IsTagBomb = false;
		public bool IsControlFuncChess = false;         //主要用来控制走动时攻击的
		public bool IsControlDrop = false;
		/// <summary>
		/// While true, UpdateDrop never enters its settled branch, so the drop pass keeps polling.
		/// </summary>
		public bool IsLastStepMag = false;              //用来控制通过最后的随投和恢复
        /// <summary>
        /// Set by the first mouse move of a step and cleared 0.2 s after its animation; while set,
        /// checkNomoremove will not reshuffle.
        /// </summary>
        public bool IsMoustMove = false;
        /// <summary>
        /// Holds the delay in seconds returned by StaticChessFunc; WaitMoveIscheckNomoremove waits
        /// this long and then resets it to 0.
        /// </summary>
        public float IsChangeBoard = 0f;           //当鼠标行走时是不需要判断
        public bool IsChangeBoardState = false;
        /// <summary>
        /// Set by ReSpawnGrib so only one reshuffle starts; nothing in this class resets it.
        /// </summary>
        public bool IsRefChess = false;

		public void InitResources(){
			
		}
		
		public void Update () {
			// Dropping is suspended while IsMagToPowerOrGena is set; bIsUpdateDrop stays raised,
			// so polling resumes afterwards.
			if (bIsUpdateDrop && !MainGameManager.BattleMgr.IsMagToPowerOrGena) {
				UpdateDrop();
			}
		}

		public void DropChess(){
			if (!bIsUpdateDrop && MainGameManager.BattleMgr.IsBegin) {
				bIsUpdateDrop=true;
			}
		}

		/// <summary>
		/// Same effect as DropChess, but after 0.3 s; hit pieces such as the gas piece start it.
		/// </summary>
		public IEnumerator Th_DropChess(){
			yield return new WaitForSeconds (0.3f);
			if (!bIsUpdateDrop && MainGameManager.BattleMgr.IsBegin) {
				bIsUpdateDrop=true;
			}
		}
		
		public void UpdateDrop () {
			bIsSteady = true;
			for (int x = 0; x < 9; ++x) { 
				for (int y = 0; y < 9; ++y) {
                    ChessPiecesSlot Slot = MainGameManager.ChessPiecesSpawner.ChessGribScript[x, y];
					if (MainGameManager.PlayinfoSpawner.ChessAccessCellSlot[x, y] != null) {
						if (Slot != null) {
							if (Slot.isMove || Slot.IsNeedDes) {
								bIsSteady = false;
								// The break leaves only the y loop, so later columns are still
								// scanned, but bIsSteady stays false for this frame.
								break;
							}
						}
						
						if (Slot == null) {
							// An empty playable cell counts as unsettled unless its drop path is
							// NONE (nothing can feed it).
							if (MainGameManager.PlayinfoSpawner.ChessAccessCellSlot[x, y].ChessDropPath != ChessDropPos.NONE) {
								bIsSteady = false;
								break;
							}
						}

						//判断人物在释放技能
						if (MainGameManager.BattleMgr.IsMonstDeading || MainGameManager.BattleMgr.IsSkilling || MainGameManager.BattleMgr.IsHeroSkilling) {
							bIsSteady = false;
							break;
						}
					}
				}
			}

			if (bIsSteady && !IsLastStepMag) {
				// A true result means clears were queued; returning here leaves bIsUpdateDrop
				// raised so the settle check repeats next frame.
				if (MainGameManager.ClearChessPiecesSlotListManager.FuncClearChessPiecesSlot ()) {
					return;
				}

                // Its result is not used here.
                IsIsBeginSteady();
                Singleton<StatisticalChessData>.Instance.SetMaxMonstHp();
				bIsUpdateDrop = false;

				MainGameManager.BattleMgr.bIsClearnBattle();
				Singleton<ChessBoardManager>.Instance.OperationBoardStable ();
				Singleton<MainGameManager>.Instance.GetPlayingTopInfoWin ().OneStepActRef ();
				MainGameManager.ChessEffectSpawner.ComboEffCrash (LuaHelper.GetDataManager().ComboNumber);
                IsChangeBoard = StaticChessFunc();
                // Example: a mouse move gives 1.1, so the check waits 1.1 s; with no turns the
                // delay is 0, the check starts at once and IsBoardStatic is set after 0.01 s.
                if (IsChangeBoard > 0.1f)
                {
                    GameManager.MyStartCoroutine(WaitMoveIscheckNomoremove());
                }
                else {
                    GameManager.MyStartCoroutine(checkNomoremove());
                }
                GameManager.MyStartCoroutine(WaitChangeBoard(IsChangeBoard > 0.1f ?IsChangeBoard : 0.01f));
			}
		}


        public IEnumerator WaitChangeBoard(float time)
        {
            yield return new WaitForSeconds(time);
            MainGameManager.BattleMgr.IsBoardStatic = true;
        }

        /// <summary>
        /// Scans the whole grid without stopping early; returns true when any unlocked normal piece
        /// passes IsRuleChecker.
        /// </summary>
        public bool IsIsBeginSteady()
        {
            bool IsIsBeginSteady = false;

            for (int x = 0; x < 9; ++x)
            {
                for (int y = 0; y < 9; ++y)
                {
                    ChessPiecesSlot Slot = MainGameManager.ChessPiecesSpawner.ChessGribScript[x, y];

                    if (Slot != null && Slot.ChessTypeFunc == ChessSelectType.CHESSPIECES  && !Slot.IsLock && Slot.IsRuleChecker())
                    {
                        IsIsBeginSteady = true;
                    }
                }
            }
            return IsIsBeginSteady;
        }
        
        /// <summary>
        /// Runs the same settle test as UpdateDrop without acting on it, but it still overwrites
        /// bIsSteady.
        /// </summary>
        public bool IsSteadyChessBoard()
        {
            bIsSteady = true;
            for (int x = 0; x < 9; ++x)
            {
                for (int y = 0; y < 9; ++y)
                {
                    ChessPiecesSlot Slot = MainGameManager.ChessPiecesSpawner.ChessGribScript[x, y];
                    if (MainGameManager.PlayinfoSpawner.ChessAccessCellSlot[x, y] != null)
                    {
                        if (Slot != null)
                        {
                            if (Slot.isMove || Slot.IsNeedDes)
                            {
                                bIsSteady = false;
                                break;
                            }
                        }

                        if (Slot == null)
                        {
                            if (MainGameManager.PlayinfoSpawner.ChessAccessCellSlot[x, y].ChessDropPath != ChessDropPos.NONE)
                            {
                                bIsSteady = false;
                                break;
                            }
                        }

                        //判断人物在释放技能
                        if (MainGameManager.BattleMgr.IsMonstDeading || MainGameManager.BattleMgr.IsSkilling || MainGameManager.BattleMgr.IsHeroSkilling)
                        {
                            bIsSteady = false;
                            break;
                        }
                    }
                }
            }
            return bIsSteady;
        }

		public void CheckOutMonstSkill(){
			if (!MainGameManager.BattleMgr.mbIsClearan) {
				// Monster passives run only when tagged and the step was not a drop; hero passives
				// and the round resets run on every call outside clearing.
				if (IsTagMonstSkill && !IsControlDrop) {
					/*--先去判断怪物的技能问题-*/
					List<MonstBattleData> ListMonst =  MainGameManager.MonstAndTrapController.ListMonst;
					for (int I = 0; I < ListMonst.Count; I++) {
						MonsterSKillManager.Instance.CheckMonsterPassiveSkill (ListMonst [I]);
					}
				}
				
				Singleton<HeroSkillManager>.Instance.CheckHeroPassiveSkill (); //检测英雄被动技能
				LuaHelper.GetDataManager().m_RoundFlat = 0;
				Singleton<HeroSkillManager>.Instance.m_nlastCaseHeroSkillID = 0;
			}

		}

		/// <summary>
		/// Works only when steps have been counted and no gas was hit this step; RemoveEff on a gas
		/// piece sets IsBattleGas.
		/// </summary>
		public bool GasSteadeFunc(){
			bool IsCanSteady = false;

			if (!MainGameManager.BattleMgr.mbIsClearan) {
				int ten = 0;
				if (MainGameManager.BattleMgr.GetCountStep > 0 && !MainGameManager.BattleMgr.IsBattleGas) {
					// Tries tiers 0, 1 and 2 in order and keeps the first non-empty list; ten
					// records that tier for GetFuncListChessP.
					List<ChessPiecesSlot> ChessGasList = MainGameManager.ChessController.GetListChessG (0);
					if (ChessGasList.Count <= 0) {
						ten=1;
						ChessGasList = MainGameManager.ChessController.GetListChessG (1);
						if(ChessGasList.Count <= 0){
							ten=2;
							ChessGasList = MainGameManager.ChessController.GetListChessG (2);
						}
					}
					
					MainGameManager.ChessController.GetFuncListChessP (ChessGasList ,ten);
					// The count is read after GetFuncListChessP, which receives the list and may
					// change it.
					if (ChessGasList.Count > 0) {
						IsCanSteady = true;
					}
				}
			}
			
			return IsCanSteady;
		}

        public bool MouseSteadeFunc ()
        {
            // tmpT collects slots marked as mice; tmpF collects unlocked, unconverted pieces that
            // IsChess accepts as move targets.
            List<ChessPiecesSlot> tmpT = new List<ChessPiecesSlot>();
            List<ChessPiecesSlot> tmpF = new List<ChessPiecesSlot>();

            if (!MainGameManager.BattleMgr.mbIsClearan)
            {
                for (int x = 0; x < 9; ++x)
                {
                    for (int y = 0; y < 9; ++y)
                    {
                        ChessPiecesSlot Slot = MainGameManager.ChessPiecesSpawner.ChessGribScript[x, y];
                        if (Slot != null)
                        {
                            if (Slot.mThirdChessType == ThirdChessType.MOUSE)
                            {
                                tmpT.Add(Slot);
                            }
                            else if(!Slot.IsLock && MainGameManager.ChessController.IsChess(Slot) && !Slot.IsChangeType){
                                tmpF.Add(Slot);
                            }
                        }
                    }
                }
            }

            bool IsSteadyMouse = false;

            for (int i = 0; i < tmpT.Count; i++)
            {
                // Each mouse takes a distinct random target. Example: with 3 mice and 2 targets,
                // two move and the third stays put.
                if (tmpF.Count > 0)
                {
                    int RandV = UnityEngine.Random.Range(0, tmpF.Count);
                    var t = tmpF[RandV];
                    t.IsChangeType = true;

                    tmpF.Remove(tmpF[RandV]);
                    // Only the first move while no move is running reports true, so the caller
                    // waits once for the shared animation.
                    if (!IsMoustMove)
                    {
                        IsMoustMove = true;
                        IsSteadyMouse = true;
                    }
                    ChessDataReturn(tmpT[i], t);
                    MainGameManager.ClearChessPiecesSlotListManager.IsAddList(tmpT[i]);

                    GameManager.MyStartCoroutine(WaitTimeChange(tmpT[i], t));
                }
            }
            // Rebuilds the access paths from the current sub-mission map, whose index is 1-based;
            // this runs even when no mouse moved.
            MainGameManager.PlayinfoSpawner.InitChessAccessPathObj(MainGameManager.PlayInfoData.mListMapScecond[LuaHelper.GetDataManager().mCache.SubMissIndex - 1], false);
            return IsSteadyMouse;
        }

        IEnumerator WaitMoveIscheckNomoremove()
        {
            yield return new WaitForSeconds(IsChangeBoard);
            GameManager.MyStartCoroutine(checkNomoremove());
            IsChangeBoard = 0;
        }

        /// <summary>
        /// Moves the mouse's effect object, marker, lock, link flag and collider from tmp to tag,
        /// leaving tmp an unlocked, linkable slot. tmp.EffObj must be non-null, because the last
        /// two lines use it through tag.
        /// </summary>
        public void ChessDataReturn(ChessPiecesSlot tmp,ChessPiecesSlot tag)
        {
            tag.EffObj = tmp.EffObj;
            tmp.EffObj = null;

            tag.mThirdChessType = tmp.mThirdChessType;
            tmp.mThirdChessType = ThirdChessType.NONE;

            tag.IsLock = true;
            tmp.IsLock = false;

            tag.IsCanLinkXC = false;
            tmp.IsCanLinkXC = true;

            tag.GetComponent<Collider>().enabled = false;
            tmp.GetComponent<Collider>().enabled = true;

            tag.EffObj.gameObject.transform.parent = tag.gameObject.transform;
            tag.EffObj.GetComponent<SortUtil>().SetRender();
        }

        IEnumerator WaitTimeChange(ChessPiecesSlot tmp, ChessPiecesSlot tag)
        {
            // The screen stays locked for 1.1 s while the effect moves over 0.5 s; tag is released
            // afterwards so it can be chosen again.
            MainGameManager.BattleMgr.IsLockScreen = true;
            MainGameManager.ChessEffectSpawner.MoveMouse(tmp, tag , 0.5f);
            yield return new WaitForSeconds(1.1f);
            tag.IsChangeType = false;
            MainGameManager.BattleMgr.IsLockScreen = false;
            yield return new WaitForSeconds(0.2f);
            if (IsMoustMove)
            {
                IsMoustMove = false;
            }
        }

        public IEnumerator checkNomoremove()
        {   
            yield return new WaitForSeconds(0.5f);
            // A reshuffle starts only when no destroy type is pending, no mouse is moving,
            // isNoMoreMove returns false and the battle is not clearing.
            if (LuaHelper.GetDataManager().NowDesType == DESTROY_TYPE.NONE && !IsMoustMove && !MainGameManager.ChessSupporter.isNoMoreMove() && !MainGameManager.BattleMgr.mbIsClearan)
            {
                GameManager.MyStartCoroutine(ReSpawnGrib());
            }
        }
		
		public float StaticChessFunc(){
			float SteadyTime = 0;
            // Delays combine as follows: a mouse attack gives 1 and a mouse move 1.1, while grass
            // and gas raise it to at least 0.4. Example: a mouse attack plus gas gives 1, and
            // grass alone gives 0.4.
            if (IsControlFuncChess && MainGameManager.BattleMgr.IsMoveChess)
            { //加入当鼠标关时走动
				MainGameManager.BattleMgr.IsMoveChess=false;
				
				if(MainGameManager.MonstAndTrapController.ChooseActMouseBattleData()) {
					SteadyTime=1;
				}
				
                if (MouseSteadeFunc())
                {
                    SteadyTime=1.1f;
                }
				
				if(MainGameManager.MonstAndTrapController.ChooseActGrassBattleData()) {
					SteadyTime=SteadyTime>0.4f ? SteadyTime:0.4f;
				}
				
				if(GasSteadeFunc()) {
					SteadyTime=SteadyTime>0.4f ? SteadyTime:0.4f;
                }
            }
            if (IsControlFuncChess || IsControlDrop)
            {
                try
                {
                    CheckOutMonstSkill();
                }
                catch (Exception)
                {
                    Debug.LogError("节能报错了");
                    // Rethrowing skips the flag resets below, and the rest of UpdateDrop is
                    // aborted after bIsUpdateDrop was already lowered.
                    throw;
                }
                Singleton<MainGameManager>.Instance.GetPlayingOperationWin().StepRefEff();
                IsControlFuncChess = false;
                IsControlDrop = false;
            }

            return SteadyTime;
		}

        public IEnumerator ReSpawnGrib()
        {
            // IsRefChess makes every later call do nothing.
            if (IsRefChess == false)
            {
                MainGameManager.BattleMgr.IsConver = true;
                IsRefChess = true;
                GameManager.MyStartCoroutine(MainGameManager.ChessEffectSpawner.ChessStateTitle(NoMoreMove.NOMOREMOVE));

                for (int x = 0; x < 9; ++x)
                {
                    for (int y = 0; y < 9; ++y)
                    {
                        ChessPiecesSlot temp = MainGameManager.ChessPiecesSpawner.ChessGribScript[x, y];

                        // Only default-power pieces are disabled before the respawn, which starts
                        // after 1.01 s.
                        if (temp != null && temp.Chess.JewelPower == ChessType.Default)
                        {
                            temp.JewelDisable();
                        }
                    }
                }
                yield return new WaitForSeconds(1.01f);
                GameManager.MyStartCoroutine(MainGameManager.ChessPiecesSpawner.RefRespawn(false));
            }
        }


		//摧毁棋子时使用
		public void MonstDestroyChess(NumType ChessType,int Count,ChessType Power=ChessType.Default){
			// Picks up to Count random distinct cells whose piece matches both the NumType and the
			// power. Example: with Count 3 and two matches, both are taken; setting Count to 0
			// just ends the loop.
			List<Framework.Manager.Point> testListD = new List<Framework.Manager.Point> ();
			for (int Indexx = 0; Indexx < 9; ++Indexx) {
				for (int Indexy = 0; Indexy < 9; ++Indexy) {
					ChessPiecesSlot tmp = MainGameManager.ChessPiecesSpawner.ChessGribScript [Indexx, Indexy];
					if(tmp!=null&&tmp.Chess.JewelType==ChessType&&tmp.Chess.JewelPower==Power){
						Point tmpP=new Point();
						tmpP.Point_x=Indexx;
						tmpP.Point_y=Indexy;
						testListD.Add(tmpP);
					}
				}
			}
			
			List<Point> tagList=new List<Point>();
			while (tagList.Count < Count) {
				if(testListD.Count==0){
					Count=0;
					break;
				}
				int index=UnityEngine.Random.Range(0, testListD.Count);
				tagList.Add(testListD[index]);
				testListD.RemoveAt(index);	
			}
			
			GameManager.MyStartCoroutine (MonstDestroyChess (tagList));
		}
		
		IEnumerator MonstDestroyChess(List<Framework.Manager.Point> testList){
			// Hides each piece's first child at once and destroys the pieces 0.5 s later; the
			// chosen cells must still hold pieces at that time.
			for (int Index = 0; Index < testList.Count; ++Index) {
				ChessPiecesSlot tmp = MainGameManager.ChessPiecesSpawner.ChessGribScript [testList [Index].Point_x, testList [Index].Point_y];
				tmp.transform.GetChild (0).gameObject.SetActive (false);
			}
			yield return new WaitForSeconds (0.5f);
			for (int Index = 0; Index < testList.Count; ++Index) {
				ChessPiecesSlot tmp = MainGameManager.ChessPiecesSpawner.ChessGribScript [testList [Index].Point_x, testList [Index].Point_y];
				// Destroys the piece object; the grid entry then reads as null because of
				// Unity's destroyed-object check.
				GameObject.Destroy(tmp.gameObject);	
			}
		}

		public bool ChangeGanelPower(int Count,GameObject Obj){
			List<ChessPiecesSlot> ListCSP = Singleton<SkillPortManager>.Instance.GetFuncListChessP(Count ,Singleton<SkillPortManager>.Instance.
			                                                             GetListChessAll(ChessType.GeneralChess,GetTypeItem.TypeSecond)	);
			// Returns false when no general piece qualifies; otherwise the conversion coroutine
			// runs with Obj.
			if(ListCSP.Count==0){
				return false;
			}
			GameManager.MyStartCoroutine(Singleton<SkillPortManager>.Instance.RandomChangeTypePowerPro(Obj ,ListCSP,Count, false));
			return true;
		}


        public bool IsHavePowerChess()
        {
            for (int x = 0; x < 9; x++)
            {
                for (int y = 0; y < 9; y++)
                {
                    ChessPiecesSlot temp = MainGameManager.ChessPiecesSpawner.ChessGribScript[x, y];
                    if (temp != null)
                    {
                        // Returns on the first power piece found; false only after all 81 cells
                        // are checked.
                        if (temp.IsPowerChess())
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
    }
}
