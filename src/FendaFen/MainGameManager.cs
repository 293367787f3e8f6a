/*
 * Owns one instance of each match subsystem and exposes them through static properties that read
 * MainGameManager.Instance. Init must run first: it creates the subsystems, restores the saved
 * play log, builds placeholder top-info and operation windows, and then calls Initialize to load
 * resources. The Set...Win methods later replace the window wrappers with ones whose fields are
 * read from Lua tables of the same name. Update is the per-frame tick. It drives the controllers,
 * both windows and the timer, and runs the pieces controller only on every fifth call.
 */
using UnityEngine;
using Framework.Utils;
using Framework;

namespace FendaFen
{
    /// <summary>
    /// Singleton&lt;MainGameManager&gt; supplies Instance, which every static property below reads
    /// through.
    /// </summary>
    public class MainGameManager : Singleton<MainGameManager>
    {
        /// <summary>
        /// Builds a fresh set of subsystems each time it is called, replacing any from an earlier
        /// call along with their state.
        /// </summary>
        public void Init()
        {
            m_BattleMgr = new BattleManager();
            m_ChessPiecesSpawner = new ChessPiecesSpawner();
            m_PlayinfoSpawner = new PlayinfoSpawner();
            m_ChessSupporter = new ChessSupporter();
            m_ChessController = new ChessController();
            m_ChessPiecesController = new ChessPiecesController();
            m_ChessEffectSpawner = new ChessEffectSpawner();
            m_PlayInfoData = new PlayInfoData();
            m_MonstAndTrapController = new MonstAndTrapController();
            m_ChessLayerManager = new ChessLayerManager();

            // Both timer objects are created here. Only TimerUpdate is ticked by Update, while
            // Timer is reached through its static property.
            m_TimerUpdate = new TimerUpdate();
            m_Timer = new Timer();

            m_PlayingGameLogStatisticalManager = new PlayingGameLogStatisticalManager();
            // Restores the persisted log entries as soon as the manager exists, so new entries
            // continue numbering after the saved count.
            m_PlayingGameLogStatisticalManager.GetLastPlayingGameLog();

            // Plain wrappers are created here because Update calls both windows without a null
            // check. SetPlayingTopInfoWin and SetPlayingOperationWin later replace them with
            // Lua-backed ones.
            m_PlayingTopInfoWin = new PlayingTopInfoWin();
            m_PlayingOperationWin = new PlayingOperationWin();
            m_ClearChessPiecesSlotListManager = new ClearChessPiecesSlotListManager();
            m_PlayingLogData = new PlayingLogData();
            // Runs last, because it calls InitResources on objects constructed above and would hit
            // null references if run earlier.
            Initialize();
        }

        public void LoadMonstOrYanj()
        {

        }

        /// <summary>
        /// 全局所需的lua界面映射到C#
        /// </summary>
        public PlayInfoWin m_PlayInfoWin;
        public PlayingOperationWin m_PlayingOperationWin;
        public PlayingTopInfoWin m_PlayingTopInfoWin;
        public WinConditionInfoWin m_WinConditionInfoWin;
        public HeroProInfoWin m_HeroProInfoWin;

        /// <summary>
        /// 消除管理
        /// </summary>
        public ClearChessPiecesSlotListManager m_ClearChessPiecesSlotListManager;

        /// <summary>
        /// Init does not create this window, so this returns null until SetPlayInfo has run.
        /// </summary>
        public PlayInfoWin GetPlayInfoWin()
        {
            return m_PlayInfoWin;
        }

        public PlayingOperationWin GetPlayingOperationWin()
        {
            return m_PlayingOperationWin;
        }

        public PlayingTopInfoWin GetPlayingTopInfoWin()
        {
            return m_PlayingTopInfoWin;
        }

        /// <summary>
        /// Returns null until SetWinConditionInfoWin has run, since Init does not create this
        /// window.
        /// </summary>
        public WinConditionInfoWin GetWinConditionInfoWin()
        {
            return m_WinConditionInfoWin;
        }


        /// <summary>
        /// Returns null until SetHeroProInfoWin has run, since Init does not create this window.
        /// </summary>
        public HeroProInfoWin GetHeroProInfoWin()
        {
            return m_HeroProInfoWin;
        }


        /// <summary>
        /// Fills a new wrapper from the PlayInfoWin Lua table through GetLuaFeild. Unlike the
        /// operation, top-info and hero windows, no OnCreate call follows.
        /// </summary>
        public void SetPlayInfo()
        {
            Util.Log("_________________________________");
            if (m_PlayInfoWin != null)
            {
                m_PlayInfoWin = null;
            }
            // A new wrapper is built on every call, so it reflects the Lua table as it stands at
            // the time of the call.
            m_PlayInfoWin = new PlayInfoWin();
            // Each value is cast to the field's type. Null passes the cast, while a value of
            // another type throws InvalidCastException.
            m_PlayInfoWin.gameObject = (GameObject)this.GetLuaFeild("gameObject");
            m_PlayInfoWin.m_SelectSpr = (GameObject)this.GetLuaFeild("m_SelectSpr");
            m_PlayInfoWin.mPlayMap = (UITexture)this.GetLuaFeild("mPlayMap");
            m_PlayInfoWin.mChessBGObj = (GameObject)this.GetLuaFeild("mChessBGObj");
            m_PlayInfoWin.mChessBoardObj = (GameObject)this.GetLuaFeild("mChessBoardObj");
            m_PlayInfoWin.mChessPiecesObj = (GameObject)this.GetLuaFeild("mChessPiecesObj");
            m_PlayInfoWin.mChessFrameObj = (GameObject)this.GetLuaFeild("mChessFrameObj");
            m_PlayInfoWin.mChessPiecesParent = (GameObject)this.GetLuaFeild("mChessPiecesParent");
            m_PlayInfoWin.m_MonstOrYanjiaParent = (GameObject)this.GetLuaFeild("m_MonstOrYanjiaParent");
            m_PlayInfoWin.mNoMoreMove = (GameObject)this.GetLuaFeild("mNoMoreMove");
            m_PlayInfoWin.Effparent = (GameObject)this.GetLuaFeild("Effparent");
            m_PlayInfoWin.ChessCrashParent = (GameObject)this.GetLuaFeild("ChessCrashParent");
        }


        public void SetPlayingOperationWin()
        {
            if (m_PlayingOperationWin != null)
            {
                m_PlayingOperationWin = null;
            }
            // A new object replaces the old one on every call, so any reference kept to the
            // previous wrapper no longer matches what the getter returns.
            m_PlayingOperationWin = new PlayingOperationWin();
            m_PlayingOperationWin.gameObject = (GameObject)this.GetLuaPlayingOperationWinFeild("gameObject");
            m_PlayingOperationWin.m_BtnPlayerSkill = (GameObject)this.GetLuaPlayingOperationWinFeild("m_BtnPlayerSkill");
            m_PlayingOperationWin.m_PlayerIcon = (UITexture)this.GetLuaPlayingOperationWinFeild("m_PlayerIcon");
            m_PlayingOperationWin.m_PlayerCD = (UISprite)this.GetLuaPlayingOperationWinFeild("m_PlayerCD");
            m_PlayingOperationWin.m_PlayerCDFull = (GameObject)this.GetLuaPlayingOperationWinFeild("m_PlayerCDFull");
            m_PlayingOperationWin.m_ItemType1 = (GameObject)this.GetLuaPlayingOperationWinFeild("m_ItemType1");
            m_PlayingOperationWin.m_ItemType2 = (GameObject)this.GetLuaPlayingOperationWinFeild("m_ItemType2");
            m_PlayingOperationWin.m_ItemType3 = (GameObject)this.GetLuaPlayingOperationWinFeild("m_ItemType3");
            m_PlayingOperationWin.m_SprIconSlot = (GameObject)this.GetLuaPlayingOperationWinFeild("m_SprIconSlot");
            m_PlayingOperationWin.m_eff_YS_001 = (GameObject)this.GetLuaPlayingOperationWinFeild("m_eff_YS_001");
            m_PlayingOperationWin.m_eff_SkillPrt_01 = (GameObject)this.GetLuaPlayingOperationWinFeild("m_eff_SkillPrt_01");
            // OnCreate runs only after every field is assigned, so it sees the complete set of Lua
            // objects.
            m_PlayingOperationWin.OnCreate();
        }

        public void SetPlayingTopInfoWin()
        {
            if (m_PlayingTopInfoWin != null)
            {
                m_PlayingTopInfoWin = null;
            }

            m_PlayingTopInfoWin = new PlayingTopInfoWin();
            // Fields come from the PlayingTopInfoWin Lua table through
            // GetLuaPlayingTopInfoWinFeild.
            m_PlayingTopInfoWin.gameObject = (GameObject)this.GetLuaPlayingTopInfoWinFeild("gameObject");
            m_PlayingTopInfoWin.m_BtnStop = (GameObject)this.GetLuaPlayingTopInfoWinFeild("m_BtnStop");
            m_PlayingTopInfoWin.m_LbCountValue = (UILabel)this.GetLuaPlayingTopInfoWinFeild("m_LbCountValue");
            m_PlayingTopInfoWin.m_LvClearanceTrem = (UILabel)this.GetLuaPlayingTopInfoWinFeild("m_LvClearanceTrem");
            m_PlayingTopInfoWin.m_LbScoredValue = (UILabel)this.GetLuaPlayingTopInfoWinFeild("m_LbScoredValue");
            m_PlayingTopInfoWin.ClearnConditionsObj = (GameObject)this.GetLuaPlayingTopInfoWinFeild("ClearnConditionsObj");
            m_PlayingTopInfoWin.ConditionShapeObj = (GameObject)this.GetLuaPlayingTopInfoWinFeild("ConditionShapeObj");
            m_PlayingTopInfoWin.ProgressBar = (UISlider)this.GetLuaPlayingTopInfoWinFeild("ProgressBar");
            m_PlayingTopInfoWin.m_SprStep = (GameObject)GetLuaPlayingTopInfoWinFeild("m_SprStep");
            m_PlayingTopInfoWin.m_SprLine = (GameObject)GetLuaPlayingTopInfoWinFeild("m_SprLine");
            m_PlayingTopInfoWin.m_SprLine_Bg = (GameObject)GetLuaPlayingTopInfoWinFeild("m_SprLine_Bg");

            // Called last for the same reason as in SetPlayingOperationWin: every field is filled
            // before OnCreate reads them.
            m_PlayingTopInfoWin.OnCreate();
        }

        public void SetWinConditionInfoWin()
        {
            if (m_WinConditionInfoWin != null)
            {
                m_WinConditionInfoWin = null;
            }
            // Fills the wrapper from the WinConditionInfoWin table. No OnCreate call follows.
            m_WinConditionInfoWin = new WinConditionInfoWin();
            m_WinConditionInfoWin.gameObject = (GameObject)this.GetLuaWinConditionInfoWinFeild("gameObject");
            m_WinConditionInfoWin.BtnBackground = (GameObject)this.GetLuaWinConditionInfoWinFeild("BtnBackground");
            m_WinConditionInfoWin.OneStarScoreTitleObj = (GameObject)this.GetLuaWinConditionInfoWinFeild("OneStarScoreTitleObj");
            m_WinConditionInfoWin.GetChessObj = (GameObject)this.GetLuaWinConditionInfoWinFeild("GetChessObj");
            m_WinConditionInfoWin.BattleMonsterObj = (GameObject)this.GetLuaWinConditionInfoWinFeild("BattleMonsterObj");
            m_WinConditionInfoWin.HaveScoredObj = (GameObject)this.GetLuaWinConditionInfoWinFeild("HaveScoredObj");
            m_WinConditionInfoWin.TimeHaveScoredObj = (GameObject)this.GetLuaWinConditionInfoWinFeild("TimeHaveScoredObj");
            m_WinConditionInfoWin.GetDropItemObj = (GameObject)this.GetLuaWinConditionInfoWinFeild("GetDropItemObj");
        }

        public void SetHeroProInfoWin()
        {
            if (m_HeroProInfoWin != null)
            {
                m_HeroProInfoWin = null;
            }
            m_HeroProInfoWin = new HeroProInfoWin();
            // Only the root gameObject is read from the HeroProInfoWin table before OnCreate runs.
            m_HeroProInfoWin.gameObject = (GameObject)this.GetLuaHeroProInfoWinFeild("gameObject");

            m_HeroProInfoWin.OnCreate();
        }


        /// <summary>
        /// Each static property reads through MainGameManager.Instance, so all of them return null
        /// until Init has run on that instance.
        /// </summary>
        public static BattleManager BattleMgr
        {
            get
            {
                return MainGameManager.Instance.GetBattleMgr();
            }
        }

        public static BattleLogMgr battleLogMgr
        {
            get
            {
                return MainGameManager.Instance.GetBattleLogMgr();
            }
        }

        public static ChessPiecesSpawner ChessPiecesSpawner
        {
            get
            {
                return MainGameManager.Instance.GetChessPiecesSpawner();
            }
        }

        public static PlayinfoSpawner PlayinfoSpawner
        {
            get
            {
                return MainGameManager.Instance.GetPlayinfoSpawner();
            }
        }

        public static ChessSupporter ChessSupporter
        {
            get
            {
                return MainGameManager.Instance.GetChessSupporter();
            }
        }

        public static ChessController ChessController
        {
            get
            {
                return MainGameManager.Instance.GetChessController();
            }
        }

        public static ChessPiecesController ChessPiecesController
        {
            get
            {
                return MainGameManager.Instance.GetChessPiecesController();
            }
        }

        public static ChessEffectSpawner ChessEffectSpawner
        {
            get
            {
                return MainGameManager.Instance.GetChessEffectSpawner();
            }
        }

        public static PlayInfoData PlayInfoData
        {
            get
            {
                return MainGameManager.Instance.GetPlayInfoData();
            }
        }

        public static MonstAndTrapController MonstAndTrapController
        {
            get
            {
                return MainGameManager.Instance.GetMonstAndTrapController();
            }
        }

        public static ChessLayerManager ChessLayerManager
        {
            get
            {
                return MainGameManager.Instance.GetChessLayerManager();
            }
        }

        /// <summary>
        /// Returns the clear queue created in Init. That queue reaches the pieces controller
        /// through the ChessPiecesController property above.
        /// </summary>
        public static ClearChessPiecesSlotListManager ClearChessPiecesSlotListManager
        {
            get
            {
                return MainGameManager.Instance.GetClearChessPiecesSlotListManager();
            }
        }
        public static PlayingLogData PlayingLogData
        {
            get
            {
                return MainGameManager.Instance.GetPlayingLogData();
            }
        }

        public static TimerUpdate TimerUpdate
        {
            get
            {
                return MainGameManager.Instance.GetTimerUpdate();
            }
        }

        public static Timer Timer
        {
            get
            {
                return MainGameManager.Instance.GetTimer();
            }
        }

        public static PlayingGameLogStatisticalManager PlayingGameLogStatisticalManager
        {
            get
            {
                return MainGameManager.Instance.GetPlayingGameLogStatisticalManager();
            }
        }

        public string LogInfo;
        private int RefTimes;//特殊时期使用 只数次循环进行查找更新
        /// <summary>
        /// 刷新
        /// </summary>
        /// <returns></returns>
        public bool Update()
        {
            // RefTimes starts at 0, so the pieces controller runs on the first call. After four
            // skipped calls the counter reaches 5, runs again and resets, giving calls 1, 6, 11
            // and so on.
            if (RefTimes % 5 == 0)
            {
                // Resetting to 0 keeps the counter from growing without bound.
                RefTimes = 0;
                m_ChessPiecesController.Update();
            }
            RefTimes++;

            // These run on every call, after the throttled pieces update.
            m_ChessSupporter.Update();
            m_ChessController.Update();
            m_PlayingTopInfoWin.Update();
            m_PlayingOperationWin.Update();//里面有判断
            // TimerUpdate is ticked after both windows, so within one call they see the timer
            // state left by the previous call.
            m_TimerUpdate.Update();
            Util.unityAndroid(true);
            // Always returns true, whatever the subsystems did.
            return true;
        }

        /// <summary>
        /// 私有成员
        /// </summary>
        private BattleManager m_BattleMgr;
        private ChessPiecesSpawner m_ChessPiecesSpawner;
        private PlayinfoSpawner m_PlayinfoSpawner;
        private ChessSupporter m_ChessSupporter;
        private ChessController m_ChessController;
        private ChessPiecesController m_ChessPiecesController;
        private ChessEffectSpawner m_ChessEffectSpawner;
        private PlayInfoData m_PlayInfoData;
        private MonstAndTrapController m_MonstAndTrapController;
        private ChessLayerManager m_ChessLayerManager;
        private BattleLogMgr m_battleLogMgr;

        private TimerUpdate m_TimerUpdate;
        private Timer m_Timer;

        private PlayingGameLogStatisticalManager m_PlayingGameLogStatisticalManager;
        private PlayingLogData m_PlayingLogData;

        public BattleManager GetBattleMgr()
        {
            return m_BattleMgr;
        }

        public BattleLogMgr GetBattleLogMgr()
        {
            return m_battleLogMgr;
        }

        public ChessPiecesSpawner GetChessPiecesSpawner()
        {
            return m_ChessPiecesSpawner;
        }

        public PlayinfoSpawner GetPlayinfoSpawner()
        {
            return m_PlayinfoSpawner;
        }

        public ChessSupporter GetChessSupporter()
        {
            return m_ChessSupporter;
        }

        public ChessController GetChessController()
        {
            return m_ChessController;
        }

        public ChessPiecesController GetChessPiecesController()
        {
            return m_ChessPiecesController;
        }

        public ChessEffectSpawner GetChessEffectSpawner()
        {
            return m_ChessEffectSpawner;
        }

        public PlayInfoData GetPlayInfoData()
        {
            return m_PlayInfoData;
        }

        public MonstAndTrapController GetMonstAndTrapController()
        {
            return m_MonstAndTrapController;
        }

        public ChessLayerManager GetChessLayerManager()
        {
            return m_ChessLayerManager;
        }

        public ClearChessPiecesSlotListManager GetClearChessPiecesSlotListManager()
        {
            return m_ClearChessPiecesSlotListManager;
        }

        public PlayingLogData GetPlayingLogData()
        {
            return m_PlayingLogData;
        }

        public TimerUpdate GetTimerUpdate()
        {
            return m_TimerUpdate;
        }

        public Timer GetTimer()
        {
            return m_Timer;
        }

        public PlayingGameLogStatisticalManager GetPlayingGameLogStatisticalManager()
        {
            return m_PlayingGameLogStatisticalManager;
        }

        /// <summary>
        /// Loads resources for six subsystems in a fixed order, then calls LoadMonstOrYanj. The
        /// other objects created in Init get no InitResources call here.
        /// </summary>
        public void Initialize()
        {
            m_ChessPiecesSpawner.InitResources();
            m_PlayinfoSpawner.InitResources();
            m_ChessSupporter.InitResources();
            m_ChessController.InitResources();
            m_ChessPiecesController.InitResources();
            m_PlayInfoData.InitResources();
            LoadMonstOrYanj();
        }

        /// <summary>
        /// 成员方法
        /// </summary>
        /// <param name="func"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        protected object[] CallMethod(string func, params object[] args)
        {
            // Always addresses the PlayInfoWin target, handing func and args to Util.CallMethod as
            // given.
            return Util.CallMethod("PlayInfoWin", func, args);
        }

        /// <summary>
        /// 设置Lua表成员
        /// </summary>
        /// <param name="feildName"></param>
        /// <param name="feildValue"></param>
        protected void SetLuaFeild(string feildName, object feildValue)//Lua表
        {
            // Writes into the same PlayInfoWin table that GetLuaFeild and SetPlayInfo read from.
            Util.SetLuaFeild("PlayInfoWin", feildName, feildValue);
        }

        /// <summary>
        /// Returns whatever Util.GetLuaFeild yields for the name in the PlayInfoWin table, and
        /// callers cast it to the expected Unity type.
        /// </summary>
        protected object GetLuaFeild(string feildName)//Lua表
        {
            object feild = Util.GetLuaFeild("PlayInfoWin", feildName);
            return feild;
        }

        /// <summary>
        /// This and the readers below differ only in the table name passed to Util.GetLuaFeild, one
        /// for each window wrapper.
        /// </summary>
        protected object GetLuaPlayingOperationWinFeild(string feildName)//Lua表
        {
            object feild = Util.GetLuaFeild("PlayingOperationWin", feildName);
            return feild;
        }

        protected object GetLuaPlayingTopInfoWinFeild(string feildName)//Lua表
        {
            object feild = Util.GetLuaFeild("PlayingTopInfoWin", feildName);
            return feild;
        }

        protected object GetLuaWinConditionInfoWinFeild(string feildName)//Lua表
        {
            object feild = Util.GetLuaFeild("WinConditionInfoWin", feildName);
            return feild;
        }

        protected object GetLuaHeroProInfoWinFeild(string feildName)//Lua表
        {
            object feild = Util.GetLuaFeild("HeroProInfoWin", feildName);
            return feild;
        }
    }
}
