using System.Collections.Generic;
using Framework;
using Framework.Manager;
using Framework.Utils;
using UnityEngine;

namespace FendaFen
{
    /// <summary>
    /// The hero's skills in battle: the main skill cast on its target, and the passive skills (the
    /// active-skill list after the main one) cast when their condition is met. One instance serves
    /// Singleton&lt;HeroSkillManager&gt;.Instance and HeroSkillManager.Instance.
    /// </summary>
    public class HeroSkillManager : Singleton<HeroSkillManager>
    {
        /// <summary>
        /// The last skill cast this round (zeroed when the board settles); a passive casts at most
        /// once a round.
        /// </summary>
        public int m_nlastCaseHeroSkillID;
        public int m_nCurCastHeroSkillID;
        public Dictionary<string, GameObject> m_dicObjs = new Dictionary<string, GameObject>();
        public List<int> m_listDefBuff = new List<int>();
        /// <summary>
        /// The hero's active skills, set on entering a battle; [0] is the main skill.
        /// </summary>
        public List<int> m_ListActiveSkill = new List<int>();
        /// <summary>
        /// 1 while a main-skill cast waits for G_Event_CastSkillFinish.
        /// </summary>
        public int m_nIsCastActiveSkill;
        public bool m_bIsFrontSkillFinish;

        /// <summary>
        /// Per passive skill: its condition counter when it was last cast this battle.
        /// </summary>
        private Dictionary<int, int> m_dicPassiveCast = new Dictionary<int, int>();

        public HeroSkillManager()
        {
            EventCore.addRMetaEventListener(GlobalManager.G_Event_EnterBattle, e => m_dicPassiveCast.Clear());
        }

        /// <summary>
        /// Casts the hero skill on the target the tap left in DataManager (a monster, a barrier, a
        /// piece, a countdown barrier), or untargeted for a quick skill (Obj -1), unless the row's
        /// Effect chooses another cast (CastEffect); nSkillStep goes to the countdown-barrier cast.
        /// The charge is spent when the cast goes ahead.
        /// </summary>
        public void CastHeroSkill(int skillId, bool bIsFront = false, int nSkillStep = 1)
        {
            DataManager dm = LuaHelper.GetDataManager();
            HeroSkillItem row = dm.mHeroSkillList.FindItem<HeroSkillItem>(skillId, "ID");
            if (skillId <= 0 || row == null)
            {
                Util.LogError("CastHeroSkill: no hero skill " + skillId);
                return;
            }
            m_nCurCastHeroSkillID = skillId;
            m_nlastCaseHeroSkillID = skillId;
            dm.mClickSkill = skillId;
            SkillPortManager port = Singleton<SkillPortManager>.Instance;
            int act = MainGameManager.MonstAndTrapController.Acthero;
            int obj;
            Util.StrConvertInt(row.Obj, out obj);
            if (CastEffect(row))
            {
                // Steps, obstacles or a power piece: the target plays no part.
            }
            else if (obj == -1)
            {
                GameManager.MyStartCoroutine(port.WaitTimeCutScreenMonstSkill(act));
            }
            else if (dm.MonstBattleData != null)
            {
                port.OnSkillBattleMonst(act);
            }
            else if (dm.YanJiaBattleData != null)
            {
                GameManager.MyStartCoroutine(port.WaitTimeCutScreen(dm.YanJiaBattleData));
            }
            else if (dm.ChessPiecesSlot != null)
            {
                port.OnSkillBattleChess();
            }
            else if (dm.YanJTimesBattleData != null)
            {
                GameManager.MyStartCoroutine(port.WaitTimeCutScreenYanJiaSkill(nSkillStep));
            }
            else
            {
                Util.LogError("CastHeroSkill: no target for hero skill " + skillId);
                return;
            }
            // Every cast that goes ahead has started MainSkillPub, which sets IsHeroSkilling.
            if (MainGameManager.BattleMgr.IsHeroSkilling)
            {
                Singleton<MainGameManager>.Instance.GetPlayingOperationWin().MinusPowerSum();
                m_nIsCastActiveSkill = 1;
            }
        }

        /// <summary>
        /// Casts the first passive skill whose condition counter has grown by the first number of
        /// its CdtData since its last cast; the cast is the row's Effect (CastEffect), or damage
        /// untargeted (a random monster, or a 2x2 blast). Nothing happens outside a battle or while
        /// a hero skill runs.
        /// </summary>
        public void CheckHeroPassiveSkill()
        {
            DataManager dm = LuaHelper.GetDataManager();
            BattleManager battle = MainGameManager.Instance.GetBattleMgr();
            if (dm == null || battle == null || !battle.IsPlaying || battle.IsHeroSkilling || battle.mbIsClearan)
            {
                return;
            }
            // Condition n reads the n-th skill counter of DataManager in declaration order;
            // 1 (the main skill) and 9 (defence buffs, GetBuffId) are no passive triggers.
            int[] counters = { 0, dm.mClickSkill, dm.mClickValue, dm.mYanJia3NumBL, dm.mYanJia3NumLEWW, dm.mIsUpOneScoreStar,
                dm.mFiveStep1Num, dm.mCombosNum, dm.mWoodenOneNum, dm.mWoodenThreeNum, dm.mWoodenNum5, dm.mOpertional,
                dm.mGetFallingObjects, dm.mCrossDiamondExchange, dm.mHengshuHuhuan, dm.mShuLingHuHuan, dm.mLevelFinish,
                dm.mOpenTreasure, dm.ProtectHeroSkill, dm.m_nLianSkillID, dm.m_nSkillTargetNum, dm.m_nMonsterDead };
            for (int i = 1; i < m_ListActiveSkill.Count; i++)
            {
                int id = m_ListActiveSkill[i];
                HeroSkillItem row = dm.mHeroSkillList.FindItem<HeroSkillItem>(id, "ID");
                int condition;
                int need;
                int cast;
                if (row == null || id == m_nlastCaseHeroSkillID || !Util.StrConvertInt(row.Condition.Split('|')[0], out condition) || condition <= 1 || condition == 9
                    || condition >= counters.Length || !Util.StrConvertInt(row.CdtData.Split('|')[0], out need) || need <= 0)
                {
                    continue;
                }
                m_dicPassiveCast.TryGetValue(id, out cast);
                if (counters[condition] - cast >= need)
                {
                    m_dicPassiveCast[id] = counters[condition];
                    m_nlastCaseHeroSkillID = id;
                    if (!CastEffect(row))
                    {
                        GameManager.MyStartCoroutine(Singleton<SkillPortManager>.Instance.WaitTimeCutScreenMonstSkill(MainGameManager.MonstAndTrapController.Acthero));
                    }
                    return;
                }
            }
        }

        /// <summary>
        /// Starts the cast that the row's Effect names, other than damage: Data1 more steps, Data1
        /// obstacles of the Data2 kinds (ChessLv codes) broken, or the tapped piece
        /// (DataManager.ChessPiecesSlot) turned into the power piece of kind Data1. Tells whether it
        /// started one; damage (1, an empty or another code) is left to the caller.
        /// </summary>
        private bool CastEffect(HeroSkillItem row)
        {
            int effect;
            int data1;
            Util.StrConvertInt(row.Effect, out effect);
            Util.StrConvertInt(row.Data1, out data1);
            SkillPortManager port = Singleton<SkillPortManager>.Instance;
            // Effect codes: 1 damage, 2 steps, 3 obstacles, 4 power piece.
            if (effect == 2)
            {
                GameManager.MyStartCoroutine(port.WaitTimeCutScreenAddOrReduceStep(data1));
            }
            else if (effect == 3)
            {
                GameManager.MyStartCoroutine(port.WaitTimeCutScreenDesWall10025(data1, SkillManager.Instance.ChessLvTrans(Util.strsConvertArr(row.Data2, ','))));
            }
            else if (effect == 4)
            {
                port.PowerDestroyChess(LuaHelper.GetDataManager().ChessPiecesSlot, (ChessType)data1);
            }
            else
            {
                return false;
            }
            return true;
        }
    }
}
