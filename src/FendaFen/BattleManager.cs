/*
 * Tracks the state of one board battle: the clearance target built from the level config, the
 * steps spent against a move limit or a running timer, the score, killed bosses and collected
 * pieces. After moves, bIsClearnBattle checks the current target through CalculationCondition and
 * SettleAccounts, which end in ClearanceWin or ClearanceFail. A win sets the destroy mode to
 * POWER_DES, and ClearnPower then destroys power pieces one per pass. After that, SelectLastBang
 * and LanstBang turn leftover steps into power pieces, DesLastBang blows them up, and WaitClearn
 * reports the score and switches scene. SetBattleData must run first, because every target lookup
 * indexes ListClearanceTarget with mCache.SubMissIndex - 1. Several booleans, including the window
 * flags, gate IsConvered and IsCanStop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Framework;
using Framework.Manager;
using Framework.Utils;

namespace FendaFen
{
    public class BattleManager
    {
        /// <summary>
        /// Level config for the current battle, replaced by SetBattleData. ListScoreTargets is read
        /// at indices 0 to 2, so the config needs at least three score thresholds.
        /// </summary>
        public ActItem ActBase = new ActItem();
        /// <summary>
        /// One entry per game mode of the level. Every lookup uses mCache.SubMissIndex - 1, so the
        /// index is 1-based: 1 reads element 0, and 0 or a value past the count throws.
        /// </summary>
        public List<BattleGameModel> ListClearanceTarget = new List<BattleGameModel>();
        public int AddMonstAct;
        public int AddOnceCount;
        public int AddTime;
        /// <summary>
        /// Set from ActBase.NumberOfColours in SetBattleData.
        /// </summary>
        public int ChessBoardCount;
        public bool bIsComplex;
        /// <summary>
        /// Step budget compared against CountStep. AddMoveLimit with type 1 raises it.
        /// </summary>
        public int MoveLimit;
        private int mBattleScoreCount;
        /// <summary>
        /// Together with GetNeedFallNum, caps how many drop objects CanInitGetChess allows.
        /// ResetData sets it to zero.
        /// </summary>
        public int mHaveFalledNum;
        /// <summary>
        /// Number of drop objects currently counted. The BattleDrop branch of BattleChessType
        /// lowers it through HaveFallObj, and SetBattleData zeroes it.
        /// </summary>
        private int mHaveFallObj;
        public int PlayingCountStep;
        /// <summary>
        /// Must be true for IsConvered and IsCanStop to allow play.
        /// </summary>
        public bool IsBoardStatic = true;
        /// <summary>
        /// Steps spent. SetCountStep adds one per move, and LanstBang keeps adding until it reaches
        /// MoveLimit.
        /// </summary>
        private int CountStep;
        /// <summary>
        /// False while waittimelastbangover runs, so bIsClearnBattle cannot start a second
        /// LanstBang during the step-to-power conversion.
        /// </summary>
        private bool LastBangOver = true;
        /// <summary>
        /// Set once a result has been decided. From then on, bIsClearnBattle switches from checking
        /// targets to driving the win clean-up. AddMoveLimit clears it so play can resume.
        /// </summary>
        private bool bIsClearan;
        public bool IsPlaying;
        public bool IsConver;
        public bool IsMagToPowerOrGena;
        public bool IsSkilling;
        public bool IsHeroSkilling;
        public bool IsMonstDeading;
        private bool _IsMonsterProInfoWin;
        public bool IsLockScreen;
        public bool IsMainSkillActive;
        /// <summary>
        /// Set to 0 on the fail path and to 1 by WaitTime(false). GetBattleState exposes it.
        /// </summary>
        private int BattleState;
        /// <summary>
        /// Boss ids passed to BattleBoss. Duplicates are kept, and ResetData empties the list.
        /// </summary>
        private List<int> DieBooslist = new List<int>();
        public bool IsBattleGas = false;
        public bool IsBegin = false;
        public bool IsMoveChess = false;
        public bool IsTagerMove = false;
        public bool IsWaitNextGuide = false;
        public bool IsWaitGuideBegin = false;
        public bool IsBattleGrass = false;

        // 技能需要
        public int SkillAddStep;
        public int SkillAddDropScored;
        /// <summary>
        /// Accumulated by AddAct and zeroed by ResetData.
        /// </summary>
        public int AddActMySelf;
		/// <summary>
		/// Written by FailCause and put back to None only by ResetData, so a FailCause run where no
		/// condition matches keeps the previous tag.
		/// </summary>
		public FailResult FailResultTag = FailResult.None;
        public bool IsItemCreatePower = false;

        // 窗口状态
        private bool ShowShop2Win;
        /// <summary>
        /// The flag fields from ShowShop2Win to ShowStepInfoWin are ORed by IsShowWin and cleared
        /// together by SetFalseWin. ShowUpgradeWin is not part of either.
        /// </summary>
        private bool ShowPayTipsWin;
        private bool ShowPayWin;
        private bool ShowBuyStaminaWin1;
        private bool ShowStepInfoWin;
        private bool ShowUpgradeWin;

        /// <summary>
        /// Read-only outside the class. It changes through BattleScore, AddBattleScored, LanstBang
        /// and CountBattleScoreCount.
        /// </summary>
        public int BattleScoreCount
        {
            get
            {
                return mBattleScoreCount;
            }
        }

        public int HaveFallObj
        {
            get
            {
                return mHaveFallObj;
            }
            set
            {
                mHaveFallObj = value;
            }
        }

        /// <summary>
        /// Copies the score held by the instance at MainGameManager.BattleMgr into this one. Every
        /// path that reports the score to the data manager calls it first.
        /// </summary>
        public void CountBattleScoreCount()
        {
            mBattleScoreCount = MainGameManager.BattleMgr.BattleScoreCount;
        }

        public int GetCountStep
        {
            get
            {
                return CountStep;
            }
        }
        /// <summary>
        /// Read-only view of bIsClearan. A true value blocks IsConvered and IsCanStop.
        /// </summary>
        public bool mbIsClearan
        {
            get
            {
                return this.bIsClearan;
            }
        }

        /// <summary>
        /// Setting the value also sets IsLockScreen and passes the inverse to Seteff_YS_001, so the
        /// effect shows while the window is closed. Later changes to IsLockScreen do not touch this
        /// flag.
        /// </summary>
        public bool IsMonsterProInfoWin
        {
            set
            {
                IsLockScreen = value;
                _IsMonsterProInfoWin = value;
                Singleton<MainGameManager>.Instance.m_PlayingOperationWin.Seteff_YS_001(!value);
            }
            get
            {
                return _IsMonsterProInfoWin;
            }
        }

        /// <summary>
        /// Clears per-attempt state: score, steps, result flag, the game timer, boss kills, skill
        /// bonuses and the fail tag. It leaves MoveLimit, the targets and mHaveFallObj untouched,
        /// which SetBattleData sets before calling it.
        /// </summary>
        public void ResetData()
        {
            MainGameManager.ChessSupporter.RefreshTime();
            this.mBattleScoreCount = 0;
            this.CountStep = 0;
            this.bIsClearan = false;
            this.IsConver = false;
            IsBegin = false;
            IsMoveChess = false;
            IsTagerMove = false;
            this.IsWaitGuideBegin = false;
            this.IsBoardStatic = true;
            this.mHaveFalledNum = 0;
            this.BattleState = 0;
            this.PlayingCountStep = 0;
            this.LastBangOver = true;
            MainGameManager.Timer.GameTime = 0;
            MainGameManager.BattleMgr.IsBattleGrass = false;
            MainGameManager.ChessPiecesController.bIsUpdateDrop = false;
            LuaHelper.GetDataManager().SetLuaFeild("bIsLastbang", false);
            DieBooslist.Clear();
            LuaHelper.GetDataManager().NowDesType = DESTROY_TYPE.NONE;

            SkillAddStep =  0;
            SkillAddDropScored = 0;
            AddActMySelf = 0;
			FailResultTag = FailResult.None;
        }

        /// <summary>
        /// Grants a continue. Type 1 adds count steps, type 2 adds count to the game time, and type
        /// 3 passes count to the bomb counters through BombFailWin. Any other type only clears the
        /// result. bIsClearan is reset in every case so the battle can be settled again.
        /// </summary>
        public void AddMoveLimit(int count, int type, bool isBuy)
        {
            if (type == 1)
            {
                MoveLimit += count;
            }
            else if (type == 2)
            {
                MainGameManager.Timer.GameTime += count;
            }
            else if (type == 3)
            {
                this.BombFailWin(count);
            }
            this.bIsClearan = false;
            Singleton<MainGameManager>.Instance.GetPlayingTopInfoWin().RefPlayingInfo();
            // If this is a step battle and the steps are still used up, the result is re-checked
            // after a delay and fails again. Otherwise a purchase triggers the no-more-moves check
            // and a power refresh.
            if (ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].BattleType == LimiteType.Battle_Step && CountStep >= MoveLimit)
            {
                GameManager.MyStartCoroutine(waitclearn());
            }
            else if (isBuy)
            {
                GameManager.MyStartCoroutine(MainGameManager.ChessPiecesController.checkNomoremove());
                Singleton<MainGameManager>.Instance.m_PlayingOperationWin.GetPowerPre(0, false);
            }
        }

        /// <summary>
        /// Waits one second, then re-runs bIsClearnBattle. With bIsClearan now false, that call
        /// evaluates the targets afresh.
        /// </summary>
        IEnumerator waitclearn()
        {
            yield return new WaitForSeconds(1);

            bIsClearnBattle();
        }

        /// <summary>
        /// Loads a level. It copies BattleType, GameType and NeedNum from each game mode into a new
        /// target, and bIsComplex is true for any PartID other than 1. MoveLimit and the static
        /// per-piece score are set before ResetData, and the top info refresh runs last so it shows
        /// the reset values.
        /// </summary>
        public void SetBattleData(ActItem _ActBase)
        {
            ActBase = _ActBase;
            ActBase.ModelData();
            this.ChessBoardCount = ActBase.NumberOfColours;
            this.ListClearanceTarget.Clear();
            this.bIsComplex = ActBase.PartID != 1;
            for (int i = 0; i < ActBase.ListGameModeName.Count; i++)
            {
                BattleGameModel Model = new BattleGameModel();
                Model.BattleType = ActBase.ListGameModeName[i].BattleType;
                Model.GameType = ActBase.ListGameModeName[i].GameType;
                Model.NeedNum = ActBase.ListGameModeName[i].NeedNum;
                ListClearanceTarget.Add(Model);
            }

            Singleton<MainGameManager>.Instance.GetPlayingTopInfoWin().ClearTime();

            this.mHaveFallObj = 0;
            this.MoveLimit = ActBase.MoveLimit;
            // OneChessScore is static on DataManager, so it is shared by every user of that field,
            // not only this battle.
            DataManager.OneChessScore = LuaHelper.GetDataManager().mHeroSkillData.RolePropertyScored;
            this.ResetData();
            Singleton<MainGameManager>.Instance.GetPlayingTopInfoWin().ResPlayingInfo();
        }

        /// <summary>
        /// Called once per player move. PlayingCountStep mirrors CountStep, and the data manager's
        /// step counter advances with it.
        /// </summary>
        public void SetCountStep()
        {
            CountStep++;
            PlayingCountStep = CountStep;
            LuaHelper.GetDataManager().mFiveStep1Num++;
            Singleton<MainGameManager>.Instance.GetPlayingOperationWin().GetPowerPre(true);
        }

        /// <summary>
        /// Each cleared piece scores the base value plus AddOnceCount plus the current combo. For
        /// example, Count 3, base 10, AddOnceCount 2 and combo 1 add 3 × 13 = 39.
        /// </summary>
        public void BattleScore(int Count)
        {
            mBattleScoreCount += Count * (DataManager.OneChessScore + AddOnceCount + DoubleCount()); 
        }

        /// <summary>
        /// Returns the combo number held by the data manager, used as a per-piece bonus in
        /// BattleScore.
        /// </summary>
        public int DoubleCount()
        {
            return LuaHelper.GetDataManager().ComboNumber;
        }

        /// <summary>
        /// Adds a flat amount, with no combo or base multiplier, and refreshes the top display.
        /// </summary>
        public void AddBattleScored(int count)
        {
            this.mBattleScoreCount += count;
            Singleton<MainGameManager>.Instance.GetPlayingTopInfoWin().RefPlayingInfo();
        }

        /// <summary>
        /// Records a killed boss. IsHaveMonst later matches it against the target's BoosId.
        /// </summary>
        public void BattleBoss(int BoosID)
        {
            DieBooslist.Add(BoosID);
        }
        
        /// <summary>
        /// Central check after the board changes. Before a result, it may first explode a bomb and
        /// fail. It then settles when no clean-up is running: at once for step battles, and only
        /// once the timer has run out for time battles. After a result, repeated calls drive the
        /// win clean-up: POWER_DES runs ClearnPower, and in step battles LASTBANG_DES runs
        /// LanstBang once LastBangOver is true.
        /// </summary>
        public void bIsClearnBattle()
        {
            if (!this.bIsClearan)
            {
                // Bomb counters only tick while the target is still unmet and the controller has
                // tagged a bomb. The tag is cleared first, so each tag ticks the counters once, by
                // -1.
                if (!MainGameManager.BattleMgr.IsHaveClearing() && MainGameManager.ChessPiecesController.IsTagBomb)
                {
                    MainGameManager.ChessPiecesController.IsTagBomb = false;
                    if (BombFailWin(-1))
                    {
                        this.bIsClearan = true;
                        this.ClearanceFail();
                        return;
                    }
                }
                // NowDesType NONE means no win clean-up is in progress. Settling during one would
                // judge the board mid-animation.
                if (LuaHelper.GetDataManager().NowDesType == DESTROY_TYPE.NONE && ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].BattleType == LimiteType.Battle_Step)
                {
                    CalculationCondition();
                }
                else if (LuaHelper.GetDataManager().NowDesType == DESTROY_TYPE.NONE && ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].BattleType == LimiteType.Battle_Time)
                {
                    if (MainGameManager.Timer.IsOverTime())
                    {
                        CalculationCondition();
                    }
                }
            }
            else if (ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].BattleType == LimiteType.Battle_Step)
            {
                // Step battles repeat ClearnPower until SelectLastBang switches the mode to
                // LASTBANG_DES. LanstBang then either converts steps or, with none left, calls
                // DesLastBang again.
                if (LuaHelper.GetDataManager().NowDesType == DESTROY_TYPE.POWER_DES)
                {
                    GameManager.MyStartCoroutine(ClearnPower());
                }
                else if (LuaHelper.GetDataManager().NowDesType == DESTROY_TYPE.LASTBANG_DES && LastBangOver)//最后一击的处理
                {
                    GameManager.MyStartCoroutine(LanstBang());
                }
            }
            else if (LuaHelper.GetDataManager().NowDesType == DESTROY_TYPE.POWER_DES || LuaHelper.GetDataManager().NowDesType == DESTROY_TYPE.LASTBANG_DES)
            {
                // Time battles have no step conversion, so both destroy modes go through
                // ClearnPower. It ends in SelectLastBang and then WaitClearn.
                GameManager.MyStartCoroutine(ClearnPower());
            }
        }

        /// <summary>
        /// True if any recorded boss id equals the current target's BoosId. It scans the whole list
        /// without stopping early, and an empty list gives false.
        /// </summary>
        public  bool IsHaveMonst()
        {
            bool bIsOver = false;
            for (int i = 0; i < DieBooslist.Count; i++)
            {
                if (ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].BoosId == DieBooslist[i])
                {
                    bIsOver = true;
                }
            }
            return bIsOver;
        }

        /// <summary>
        /// Decides win or loss by target type. Boss targets need the target boss dead and the first
        /// score threshold reached. Score targets need NeedNum reached. Collect and drop targets
        /// need the first threshold and every item full. A false result still fails only when
        /// SettleAccounts sees the steps or time are used up.
        /// </summary>
        public void CalculationCondition()
        {
            if (ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].GameType == ClearanceType.BattleBoss)
            {
                if (DieBooslist.Count > 0)
                {
                    this.SettleAccounts(IsHaveMonst() && FirstStart());
                }
                else
                {
                    this.SettleAccounts(false);
                }
            }
            else if (ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].GameType == ClearanceType.BattleScore)
            {
                this.SettleAccounts(ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].NeedNum <= mBattleScoreCount);
            }
            else if (ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].GameType == ClearanceType.BattleGetChess || ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].GameType == ClearanceType.BattleDrop)
            {
                this.SettleAccounts(FirstStart() && ContentmentChessType());
            }
            else if (CountStep >= MoveLimit)
            {
                // Any other target type never wins here. It only ends the battle as a loss once
                // CountStep reaches MoveLimit.
                this.SettleAccounts(false);
            }
        }

        /// <summary>
        /// Same per-type win test as CalculationCondition, but it only reports the result without
        /// settling. A boss target with no recorded kills gives false.
        /// </summary>
        public bool IsHaveClearing()
        {
            if (ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].GameType == ClearanceType.BattleBoss)
            {
                if (DieBooslist.Count > 0)
                {
                    return IsHaveMonst() && FirstStart();
                }
            }
            else if (ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].GameType == ClearanceType.BattleScore)
            {
                return ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].NeedNum <= mBattleScoreCount;
            }
            else if (ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].GameType == ClearanceType.BattleGetChess || ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].GameType == ClearanceType.BattleDrop)
            {
                return FirstStart() && ContentmentChessType();
            }
            return false;
        }

        /// <summary>
        /// Starts the bomb-explosion loss sequence.
        /// </summary>
        public void BombFaidEff()
        {
            GameManager.MyStartCoroutine(BombFaidWin());
        }

        /// <summary>
        /// Plays the explosion at the bomb position stored by BombFailWin and waits the same 1.5
        /// seconds as the effect. It then reports the score with a false state and runs the loss
        /// handling of WaitTime.
        /// </summary>
        IEnumerator BombFaidWin()
        {
            float Time = 1.5f;
            LuaHelper.GetMusicManager().Play(178); 
            MainGameManager.ChessEffectSpawner.BombFaidEff(MainGameManager.ChessPiecesSpawner.BombChessPos, "Obstacle06_Bang", Time);
            yield return new WaitForSeconds(Time);
            MainGameManager.BattleMgr.CountBattleScoreCount();
            LuaHelper.GetDataManager().SetBattleScorerCount(mBattleScoreCount);
            LuaHelper.GetDataManager().SetLuaFeild("BattleState", false);
            WaitTime(false);
        }

        /// <summary>
        /// Credits collected pieces to matching target items. For collect targets, an item also
        /// needs a matching count kind, and a change in its full state triggers a drop. For drop
        /// targets, each matching item removes one fall object from the board count and triggers a
        /// drop whenever its count is at the need.
        /// </summary>
        public void BattleChessType(GetTypeItem GetType, ChessType chesstype, NumType type, int Count)
        {
            if (ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].GameType == ClearanceType.BattleGetChess || ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].GameType == ClearanceType.BattleDrop)
            {
                if (ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].GameType == ClearanceType.BattleGetChess)
                {
                    foreach (var item in ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].ListGetChessClear)
                    {
                        if (item.TypeItem == GetType)
                        {
                            if (item.ChessType == ChessType.GeneralChess)
                            {
                                // Targets asking for general pieces also accept the bomb, row and
                                // column power pieces. The parameter is overwritten here, so later
                                // items in the same loop see the converted type.
                                if (chesstype == ChessType.PowerChessBOOM || chesstype == ChessType.PowerChessROW || chesstype == ChessType.PowerChessCOL)
                                {
                                    chesstype = ChessType.GeneralChess;
                                }
                            }
                            if (item.ChessType == chesstype && item.ChessTypeOrCount == type)
                            {
                                // bIsFull is sampled before the add so that only a change of state
                                // starts Th_DropChess. Counts are clamped to NeedCount: need 5,
                                // have 4 and Count 3 gives 5.
                                var tmpIsFull = item.bIsFull;
                                item.HaveCount += Count;
                                if (item.HaveCount >= item.NeedCount)
                                {
                                    item.HaveCount = item.NeedCount;
                                }
                                if (tmpIsFull != item.bIsFull)
                                {
                                    GameManager.MyStartCoroutine(MainGameManager.ChessPiecesController.Th_DropChess());
                                }
                            }
                        }
                    }
                }
                else if (ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].GameType == ClearanceType.BattleDrop)
                {
                    foreach (var item in ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].ListGetChessClear)
                    {
                        if (item.TypeItem == GetType && item.ChessType == chesstype)
                        {
                            item.HaveCount += Count;
                            if (item.HaveCount >= item.NeedCount)
                            {
                                item.HaveCount = item.NeedCount;
                                GameManager.MyStartCoroutine(MainGameManager.ChessPiecesController.Th_DropChess());
                            }
                            // Decremented once for every matching item, even after the item is
                            // already full.
                            HaveFallObj--;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads only the first target item: its ChessType when it is of the second item kind, and
        /// GeneralChess otherwise. An empty item list throws.
        /// </summary>
        public ChessType GetChessID()
        {
            if (ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].ListGetChessClear[0].TypeItem == GetTypeItem.TypeSecond)
            {
                return ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].ListGetChessClear[0].ChessType;
            }
            return ChessType.GeneralChess;
        }

        /// <summary>
        /// True only when every target item is full. An empty item list counts as satisfied.
        /// </summary>
        public bool ContentmentChessType()
        {
            foreach (var item in ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].ListGetChessClear)
            {
                if (!item.bIsFull)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// With bIsSet true, a step battle wins unless CountStep exceeds MoveLimit: limit 20 with
        /// 20 spent still wins, and 21 spent fails. A time battle always wins. With bIsSet false,
        /// the battle fails only when the steps are used up or, in time battles, the timer has
        /// expired while not paused. Otherwise nothing changes.
        /// </summary>
        public void SettleAccounts(bool bIsSet)
        {
            if (bIsSet)
            {
                if (ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].BattleType == LimiteType.Battle_Step)
                {
                    this.bIsClearan = true;
                    if (CountStep > MoveLimit)
                    {
                        this.ClearanceFail();
                    }
                    else if (CountStep <= MoveLimit)
                    {
                        this.ClearanceWin();
                    }
                }
                else if (ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].BattleType == LimiteType.Battle_Time)
                {
                    this.bIsClearan = true;
                    this.ClearanceWin();
                }
            }
            else if (ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].BattleType == LimiteType.Battle_Step)
            {
                if (CountStep >= MoveLimit)
                {
                    this.bIsClearan = true;
                    this.ClearanceFail();
                }
            }
            else if (ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].BattleType == LimiteType.Battle_Time)
            {
                if (MainGameManager.Timer.IsOverTime())
                {
                    if (!LuaHelper.GetDataManager().IsPause)
                    {
                        this.bIsClearan = true;
                        this.ClearanceFail();
                    }
                }
            }
        }

        /// <summary>
        /// Starts the win clean-up. The bonus-time effect shows only when no clean-up is already
        /// running, and only if the step battle has steps left or the time battle has a power piece
        /// on the board. ClearnPower starts at once only on a steady board; otherwise a later
        /// bIsClearnBattle call picks it up through POWER_DES.
        /// </summary>
        public void ClearanceWin()
        {
            Singleton<MainGameManager>.Instance.GetPlayingOperationWin().ClosePlayerCDFull();
            LuaHelper.GetDataManager().SetLuaFeild("bIsLastbang", true);
            if (LuaHelper.GetDataManager().NowDesType == DESTROY_TYPE.NONE)
            {
                if (this.ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].BattleType == LimiteType.Battle_Step && CountStep < MoveLimit)
                {
                    MainGameManager.ChessEffectSpawner.ShowBonustime();
                }
                else if (this.ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].BattleType == LimiteType.Battle_Time && MainGameManager.ChessPiecesController.IsHavePowerChess())
                {
                    MainGameManager.ChessEffectSpawner.ShowBonustime();
                }
            }
            LuaHelper.GetDataManager().NowDesType = DESTROY_TYPE.POWER_DES;
            if (MainGameManager.ChessPiecesController.bIsSteady)
            {
                GameManager.MyStartCoroutine(ClearnPower());
            }
        }

        /// <summary>
        /// Reports the final score with a false battle state, then runs the loss handling of
        /// WaitTime.
        /// </summary>
        public void ClearanceFail()
        {
            Singleton<MainGameManager>.Instance.GetPlayingOperationWin().ClosePlayerCDFull();
            MainGameManager.BattleMgr.CountBattleScoreCount();
            LuaHelper.GetDataManager().SetBattleScorerCount(mBattleScoreCount);
            LuaHelper.GetDataManager().SetLuaFeild("BattleState", false);
            WaitTime(true);
        }

        /// <summary>
        /// FailCause runs on both outcomes, so a fail reason is sent to the data manager even after
        /// a win. A loss opens the step-info scene, and a win turns off the effect and opens the
        /// upgrade scene.
        /// </summary>
        private void WaitTime(bool isFail)
        {
            FailCause();
            if (isFail)
            {
                this.BattleState = 0;
                LuaHelper.GetMusicManager().Play(22);
                Singleton<FuncManagerProxy>.Instance.CallChangeScene("SCENE_STEPINFOWIN", 2, false);
            }
            else
            {
                this.BattleState = 1;
                Singleton<MainGameManager>.Instance.GetPlayingOperationWin().Seteff_YS_001(false);
                Singleton<FuncManagerProxy>.Instance.CallChangeScene("SCENE_UPGRADEWIN", 2, false);
            }
        }

        /// <summary>
        /// Picks the fail reason in priority order. A triggered bomb wins over everything.
        /// Otherwise, missing the first threshold sets No_First_Star, and a target-type check can
        /// then overwrite it. For unfinished collect or drop items, it also builds a
        /// comma-separated list of texture paths for the missing items.
        /// </summary>
        public void FailCause()
        {
            string sunItem = string.Empty;
            // BombFailWin is called with 0 here, and its result alone decides whether the bomb
            // reason applies.
            if (MainGameManager.BattleMgr.BombFailWin(0))
            {
                FailResultTag = FailResult.No_Bomb_Bang;
            }
            else
            {
                if (mBattleScoreCount < ActBase.ListScoreTargets[0])
                {
                    FailResultTag = FailResult.No_First_Star;
                }
                if (ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].GameType == ClearanceType.BattleBoss)
                {
                    if (!IsHaveMonst())
                    {
                        FailResultTag = FailResult.No_BattleMonst_Die;
                    }
                }
                else if (ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].GameType == ClearanceType.BattleScore)
                {
                    if (ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].NeedNum > mBattleScoreCount)
                    {
                        FailResultTag = FailResult.No_Scored_Have;
                    }
                }
                else if (ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].GameType == ClearanceType.BattleGetChess || ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].GameType == ClearanceType.BattleDrop)
                {
                    if (!ContentmentChessType())
                    {
                        if (ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].GameType == ClearanceType.BattleGetChess)
                        {
                            FailResultTag = FailResult.No_CountChess_Have;
                        }
                        else
                        {
                            FailResultTag = FailResult.No_CountDrop_Have;
                        }
                        // Items already full are skipped, so only missing goals get an icon. D2
                        // pads the count to two digits, so 3 becomes 03.
                        foreach (var item in ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].ListGetChessClear)
                        {
                            if (item.bIsFull)
                            {
                                continue;
                            }
                            if (item.TypeItem == GetTypeItem.TypeFirst)
                            {
                                sunItem += "ResExport/Textures/Obstruction/strone/strone_" + ((int)item.ChessTypeOrCount).ToString("D2") + ",";
                            }
                            else if (item.TypeItem == GetTypeItem.TypeSecond)
                            {
                                if (item.ChessType == ChessType.GeneralChess)
                                {
                                    sunItem += "ResExport/Textures/PT/pt_1_" + ((int)item.ChessTypeOrCount) + "T".ToString() + ",";
                                }
                                else if (item.ChessType == ChessType.ObstacleWall)
                                {
                                    sunItem += "ResExport/Textures/Obstruction/Wall/wall_" + ((int)item.ChessTypeOrCount).ToString("D2") + ",";
                                }
                                else if (item.ChessType == ChessType.ObstacleMAGICGAS)
                                {
                                    sunItem += "ResExport/Textures/Obstruction/Gas/Gas" + ((int)item.ChessTypeOrCount).ToString("D2") + ",";
                                }
                                else if (item.ChessType == ChessType.ObstacCASE)
                                {
                                    sunItem += "ResExport/Textures/Obstruction/Case/Case" + ((int)item.ChessTypeOrCount).ToString("D2") + ",";
                                }
                                else if ((int)item.ChessType >= 12 && (int)item.ChessType <= 16)
                                {
                                    sunItem += "ResExport/Textures/Drop/Drop_" + LuaHelper.GetDataManager().GetItemID(item.ChessType) + ",";
                                }
                            }
                        }
                    }
                }
            }
            // Drops the trailing comma. A list with one path "a," becomes "a", and an empty string
            // stays empty.
            if (sunItem.Length > 1)
            {
                sunItem = sunItem.Remove(sunItem.Length - 1, 1);
            }
            LuaHelper.GetDataManager().SetFailCause((int)FailResultTag, sunItem);
        }

        /// <summary>
        /// Ends the battle when the board can no longer continue. A time battle counts as passed if
        /// the first threshold is reached. In every other case, it reports a false state with cause
        /// 407. Both branches wait and open the upgrade scene.
        /// </summary>
        public void ChessBoardDead()
        {
            this.bIsClearan = true;
            if (ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].BattleType == LimiteType.Battle_Time)
            {
                if (FirstStart())
                {
                    LuaHelper.GetDataManager().SetLuaFeild("BattleState", true);
                    GameManager.MyStartCoroutine(WaitTime());
                }
                else
                {
                    LuaHelper.GetDataManager().SetLuaFeild("BattleState", false);
                    LuaHelper.GetDataManager().SetFailCause(407, string.Empty);
                    GameManager.MyStartCoroutine(WaitTime());
                }
            }
            else
            {
                LuaHelper.GetDataManager().SetLuaFeild("BattleState", false);
                LuaHelper.GetDataManager().SetFailCause(407, string.Empty);
                GameManager.MyStartCoroutine(WaitTime());
            }
        }

        /// <summary>
        /// Delays 1.5 seconds, turns off the effect, then opens the upgrade scene. Unlike
        /// WaitTime(bool), it sets neither BattleState nor the fail reason.
        /// </summary>
        IEnumerator WaitTime()
        {
            yield return new WaitForSeconds(1.5f);
            Singleton<MainGameManager>.Instance.GetPlayingOperationWin().Seteff_YS_001(false);
            Singleton<FuncManagerProxy>.Instance.CallChangeScene("SCENE_UPGRADEWIN", 2, false);
        }
        /// <summary>
        /// 胜利清除
        /// </summary>
        IEnumerator ClearnPower()
        {
            // Speeds up time to 1.3 for the clean-up; WaitClearn puts it back to 1. The scan adds
            // every visible power piece on the 9x9 grid to ChessDesList. If that list has entries,
            // it waits 0.9 seconds and destroys one. Once the list is empty, it moves on to
            // SelectLastBang. Later bIsClearnBattle calls repeat the pass.
            Time.timeScale = 1.3f;
            List<ChessPiecesSlot> testList = new List<ChessPiecesSlot>();
            for (int y = 0; y < 9; y++)
            {
                for (int x = 0; x < 9; x++)
                {
                    ChessPiecesSlot temp = MainGameManager.ChessPiecesSpawner.ChessGribScript[x, y];
                    // A slot counts only when its first child is active, so empty or hidden slots
                    // are ignored.
                    if (temp != null && temp.transform.GetChild(0).gameObject.active)
                    {
                        if (temp.IsPowerChess())
                        {
                            testList.Add(temp);
                        }
                    }
                }
            }
            Singleton<ChessDesList>.Instance.AddRangeChesses(testList);
            if (Singleton<ChessDesList>.Instance.GetRangeListChesses().Count > 0)
            {
                yield return new WaitForSeconds(0.9f);
            }
            if (Singleton<ChessDesList>.Instance.GetRangeListChesses().Count == 0)
            {//清除结束，准备选择最后一击
                this.SelectLastBang();
            }
            else
            {
                // Passes 1 whenever the list has any entries, so each pass destroys one piece.
                Singleton<ChessDesList>.Instance.DestroyChessCount(Singleton<ChessDesList>.Instance.GetRangeListChesses().Count > 1 ? 1 : Singleton<ChessDesList>.Instance.GetRangeListChesses().Count);
            }
        }

        /// <summary>
        /// Switches the mode to LASTBANG_DES. Only step battles with unused steps get the
        /// step-to-power conversion; all other cases finish through WaitClearn.
        /// </summary>
        private void SelectLastBang()
        {
            LuaHelper.GetDataManager().NowDesType = DESTROY_TYPE.LASTBANG_DES;
            if (this.ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].BattleType == LimiteType.Battle_Step)
            {
                if (CountStep < MoveLimit)
                {
                    GameManager.MyStartCoroutine(LanstBang());
                }
                else
                {
                    WaitClearn();
                }
            }
            else
            {
                WaitClearn();
            }
        }

        IEnumerator LanstBang()
        {
            CommonItem com = LuaHelper.GetDataManager().mCommonList.FindItem<CommonItem>(2, "ID");
            List<ChessPiecesSlot> Listtmp = new List<ChessPiecesSlot>();
            for (int y = 0; y < 9; y++)
            {
                for (int x = 0; x < 9; x++)
                {
                    if (MainGameManager.ChessPiecesSpawner.ChessGribScript[x, y] != null)
                    {
                        // Candidates are unlocked plain pieces, which RandmLastSpawnJewelPower can
                        // turn into power pieces.
                        if (MainGameManager.ChessPiecesSpawner.ChessGribScript[x, y].Chess.JewelPower == ChessType.GeneralChess
                            && !MainGameManager.ChessPiecesSpawner.ChessGribScript[x, y].IsLock)
                        {
                            Listtmp.Add(MainGameManager.ChessPiecesSpawner.ChessGribScript[x, y]);
                        }
                    }
                }
            }
            // Each unused step adds one base piece score and one power piece every 0.2 seconds.
            // For example, MoveLimit 20 and CountStep 17 give 3 rounds, +3 × OneChessScore, and
            // LastBangOver held false for 0.6 seconds. The loop ends with CountStep equal to
            // MoveLimit, so a re-entry goes straight to DesLastBang.
            if ((MoveLimit - CountStep) > 0)//保证次数大于零次
            {
                GameManager.MyStartCoroutine(this.waittimelastbangover((MoveLimit - CountStep) * 0.2f));
                while ((MoveLimit - CountStep) > 0)
                {
                    CountStep++;
                    mBattleScoreCount += DataManager.OneChessScore;
                    MainGameManager.ChessPiecesSpawner.RandmLastSpawnJewelPower(Listtmp);
                    yield return new WaitForSeconds(0.2f);
                    Singleton<MainGameManager>.Instance.GetPlayingTopInfoWin().StapRefData();
                }
                yield return new WaitForSeconds(1);
                DesLastBang();
            }
            else
            {
                DesLastBang();
            }
        }

        /// <summary>
        /// Clears LastBangOver for the given time, then sets it back. bIsClearnBattle checks it
        /// before restarting LanstBang.
        /// </summary>
        IEnumerator waittimelastbangover(float time)
        {
            this.LastBangOver = false;
            yield return new WaitForSeconds(time);
            this.LastBangOver = true;
        }

        /// <summary>
        /// Detonates up to two randomly picked visible power pieces per call. When none are left,
        /// it finishes with WaitClearn. Otherwise, later bIsClearnBattle calls in LASTBANG_DES mode
        /// come back here through LanstBang until the board has no power pieces.
        /// </summary>
        public void DesLastBang()
        {
            List<ChessPiecesSlot> Listtmp = new List<ChessPiecesSlot>();
            for (int y = 0; y < 9; y++)
            {
                for (int x = 0; x < 9; x++)
                {
                    ChessPiecesSlot temp = MainGameManager.ChessPiecesSpawner.ChessGribScript[x, y];
                    if (temp != null && temp.transform.GetChild(0).gameObject.active)
                    {
                        if (temp.IsPowerChess())
                        {
                            Listtmp.Add(temp);
                        }
                    }
                }
            }
            for (int x = 0; x < 2 && x < Listtmp.Count; x++)
            {
                int test = UnityEngine.Random.Range(0, Listtmp.Count - 1);
                ChessPiecesSlot temp = Listtmp[test];
                temp.mDestroy(true);
            }
            if (Listtmp.Count == 0)
            {
                WaitClearn();
            }
        }

        /// <summary>
        /// Final win step: restores normal time, reports the score with a true state, records the
        /// item counts, then runs the win handling of WaitTime.
        /// </summary>
        private void WaitClearn()
        {
            Time.timeScale = 1;
            MainGameManager.BattleMgr.CountBattleScoreCount();
            LuaHelper.GetDataManager().SetBattleScorerCount(mBattleScoreCount);
            LuaHelper.GetDataManager().SetLuaFeild("BattleState", true);
            Singleton<StatisticalChessData>.Instance.SetItemCount();
            WaitTime(false);
        }

        /// <summary>
        /// Returns the skill counter of the operation window.
        /// </summary>
        public int GetAct()
        {
            return Singleton<MainGameManager>.Instance.GetPlayingOperationWin().ActSkillCount;
        }

        /// <summary>
        /// Adds to AddActMySelf, which ResetData zeroes.
        /// </summary>
        public void AddAct(int count)
        {
            AddActMySelf += count;
        }

        /// <summary>
        /// 获取星级
        /// </summary>
        /// <returns></returns>
        public int ManyStars()
        {
            // Thresholds are compared with strictly greater, and any score below them still
            // returns 1. With targets 100, 200 and 300, a score of 250 gives 2, and exactly 300
            // also gives 2.
            if (mBattleScoreCount > ActBase.ListScoreTargets[2])
            {
                return 3;
            }
            else if (mBattleScoreCount > ActBase.ListScoreTargets[1])
            {
                return 2;
            }
            else if (mBattleScoreCount > ActBase.ListScoreTargets[0])
            {
                return 1;
            }
            return 1;
        }

        /// <summary>
        /// Unlike ManyStars, this uses greater-or-equal, so a score of exactly the first threshold
        /// passes.
        /// </summary>
        public bool FirstStart()
        {
            return mBattleScoreCount >= ActBase.ListScoreTargets[0];
        }

        /// <summary>
        /// 进行中的状态判断
        /// </summary>
        public bool IsConvered()
        {
            // All conditions must hold: the battle has begun, no skill, death animation, info
            // window, lock, conversion or clean-up is active, the board is steady and static, the
            // game is not paused, no shop or pay window is open, and no refresh is running.
            return IsBegin && !IsSkilling
                && !IsMonstDeading
                && !IsMonsterProInfoWin
                && !IsLockScreen
                && IsBoardStatic
                && !IsHeroSkilling
                && !IsConver
                && !IsMagToPowerOrGena
                && !mbIsClearan
                && MainGameManager.ChessPiecesController.bIsSteady
                && !LuaHelper.GetDataManager().IsPause
                && !IsShowWin()
                && !MainGameManager.ChessPiecesController.IsRefChess;
        }

        /// <summary>
        /// 进入下一步引导需要满足的条件
        /// </summary>
        public bool IsOtherGuideOrWait()
        {
            // Uses the shared BattleMgr instance rather than this one. It requires the guide wait
            // to have begun, no guide running and no next-guide wait pending.
            return MainGameManager.BattleMgr.IsBegin
                && MainGameManager.BattleMgr.IsWaitGuideBegin
                && !MainGameManager.PlayInfoData.IsGuide
                && !MainGameManager.BattleMgr.IsWaitNextGuide;
        }

        /// <summary>
        /// Same conjunction of conditions as IsConvered.
        /// </summary>
        public bool IsCanStop()
        {
            return IsBegin && !IsSkilling
                && !IsMonstDeading
                && !IsMonsterProInfoWin
                && !IsLockScreen
                && IsBoardStatic
                && !IsHeroSkilling
                && !IsConver
                && !IsMagToPowerOrGena
                && !mbIsClearan
                && MainGameManager.ChessPiecesController.bIsSteady
                && !LuaHelper.GetDataManager().IsPause
                && !IsShowWin()
                && !MainGameManager.ChessPiecesController.IsRefChess;
        }

        /// <summary>
        /// Reads the monster maximum HP kept by StatisticalChessData.
        /// </summary>
        public int GetMonstHp()
        {
            return Singleton<StatisticalChessData>.Instance.MaxMonstHp;
        }

        /// <summary>
        /// Returns 0 after a loss and 1 after a win from WaitTime(bool), and 0 after ResetData.
        /// </summary>
        public int GetBattleState()
        {
            return BattleState;
        }

        /// <summary>
        /// Another drop object may spawn only while the count on the board is below FallObjMax and
        /// the total fallen is below the first target item's need.
        /// </summary>
        public bool CanInitGetChess()
        {
            return mHaveFallObj < ActBase.FallObjMax && mHaveFalledNum < GetNeedFallNum();
        }

        /// <summary>
        /// Need count of the first target item only. It throws if that item list is empty.
        /// </summary>
        public int GetNeedFallNum()
        {
            return ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].ListGetChessClear[0].NeedCount;
        }

        /// <summary>
        /// Applies StateCount to the counter of every bomb piece on the 9x9 grid and reports
        /// whether any counter returned true. The position of the first such bomb is saved in
        /// BombChessPos for the explosion effect. Later bombs still get ChangeCount but do not move
        /// the saved position.
        /// </summary>
        public bool BombFailWin(int StateCount = -1)
        {
            bool bIsOver = false;
            for (int x = 0; x < 9; x++)
            {
                for (int y = 0; y < 9; y++)
                {
                    ChessPiecesSlot ChessScript = MainGameManager.ChessPiecesSpawner.ChessGribScript[x, y];
                    if (ChessScript != null)
                    {
                        if (ChessScript.Chess.JewelPower == ChessType.SpecialGeneralChessBomb)
                        {
                            if (!bIsOver)
                            {
                                bIsOver = ChessScript.GetComponent<PosTitleCount>().ChangeCount(StateCount, true);
                                if (bIsOver)
                                {
                                    MainGameManager.ChessPiecesSpawner.BombChessPos.Point_x = (int)ChessScript.Chess.JewelPosition.x;
                                    MainGameManager.ChessPiecesSpawner.BombChessPos.Point_y = (int)ChessScript.Chess.JewelPosition.y;
                                }
                            }
                            else
                            {
                                ChessScript.GetComponent<PosTitleCount>().ChangeCount(StateCount, true);
                            }
                        }
                    }
                }
            }
            return bIsOver;

        }

        /// <summary>
        /// Each window setter stores its flag and passes it to Seteff_YS_001, which inverts it, so
        /// the effect hides while the window is open.
        /// </summary>
        public void SetIsShowShop2Win(bool IsTag)
        {
            this.ShowShop2Win = IsTag;
            Seteff_YS_001(IsTag);
        }

        public void SetIsShowPayTipsWin(bool IsTag)
        {
            this.ShowPayTipsWin = IsTag;
            // While the pay window is open, the pay-tips window leaves the effect as the pay
            // window set it.
            if (ShowPayWin)
            {
                return;
            }
            Seteff_YS_001(IsTag);
        }

        public void SetIsShowPayWin(bool IsTag)
        {
            this.ShowPayWin = IsTag;
            Seteff_YS_001(IsTag);
        }

        public void SetIsShowBuyStaminaWin1(bool IsTag)
        {
            this.ShowBuyStaminaWin1 = IsTag;
            Seteff_YS_001(IsTag);
        }

        public void SetIsShowStepInfoWin(bool IsTag)
        {
            this.ShowStepInfoWin = IsTag;
            Seteff_YS_001(IsTag);
        }

        /// <summary>
        /// Passes the inverse of IsState to the operation window's effect.
        /// </summary>
        public void Seteff_YS_001(bool IsState)
        {
            Singleton<MainGameManager>.Instance.m_PlayingOperationWin.Seteff_YS_001(!IsState);
        }

        /// <summary>
        /// True while any of the five shop, pay, stamina or step-info windows is flagged open.
        /// </summary>
        public bool IsShowWin()
        {
            return ShowShop2Win || ShowPayTipsWin || ShowPayWin || ShowBuyStaminaWin1 || ShowStepInfoWin;
        }


        /// <summary>
        /// Holds IsConver true for the given seconds, which blocks IsConvered and IsCanStop for
        /// that time.
        /// </summary>
        public IEnumerator WaitTimeIsConverReturn(float time)
        {
            IsConver = true;
            yield return new WaitForSeconds(time);
            IsConver = false;
        }

        /// <summary>
        /// Clears all five window flags without calling Seteff_YS_001, so the effect stays in its
        /// current state.
        /// </summary>
        public void SetFalseWin()
        {
            if (ShowShop2Win || ShowPayTipsWin || ShowPayWin || ShowBuyStaminaWin1 || ShowStepInfoWin)
            {
                ShowShop2Win = false;
                ShowPayTipsWin = false;
                ShowPayWin = false;
                ShowBuyStaminaWin1 = false;
                ShowStepInfoWin = false;
            }
        }
    }
}
