/*
 * Runs a monster's skills on the chess board. CheckMonsterPassiveSkill counts down the monster's
 * buff rounds and lets a boss AI rule swap in a new skill list. It then walks that list in order
 * to find the one skill group whose cooldown has run out, and picks a weighted random skill from
 * the group. It stores the monster data and hp object in the shared data manager and schedules
 * CastMonsterSkill one frame later. CastMonsterSkill reads both back and applies each column of
 * the skill row as a buff, a chess destroy or a chess transform, mostly through SkillPortManager
 * coroutines.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

//怪物技能策划配置规则：
//同时释放几个技能就在表头一横排顺序配置 (不同的横向技能是同时释放，同一个横向技能的 不同列的技能是按照从左往右的顺序释放，横向间隔需要间隔几个技能位需要配置一个-->不填)
//同一个技能组内有相同的技能，释放的时候随机取技能id
namespace FendaFen
{
    public class MonsterSKillManager
    {

        /// <summary>
        /// Raised once for each destroy or transform effect that CastMonsterSkill starts as a
        /// coroutine. That method clears BattleMgr.IsSkilling at its end only while this is still
        /// zero, and nothing in this class lowers it.
        /// </summary>
        public int m_nSkillDeley;
        /// <summary>
        /// Set to 0 at the start of every CheckMonsterPassiveSkill call and to the chosen skill id
        /// when a group fires; a cast is scheduled only when it ends up above 0.
        /// </summary>
        public int m_curCastSkillId;

        private static MonsterSKillManager instance;
        public MonsterSKillManager()
        {
            
        }

        public static MonsterSKillManager Instance
        {
            get
            {
                // The instance is created on first access and reused afterwards, so both public
                // fields keep their values from one call to the next.
                if (null == instance)
                {
                    instance = new MonsterSKillManager();
                }
                return instance;
            }
        }

        /// <summary>
        /// Puts the cast off by one frame: the coroutine first yields null, and CastMonsterSkill
        /// runs when Unity resumes it.
        /// </summary>
        IEnumerator CastMonsterSkillIE(int skillId)
        {
            yield return null;
            CastMonsterSkill(skillId);
        }

        //释放技能
        public void CastMonsterSkill(int skillId)
        {
            StatisticsManager.Instance.StartStatistics("StatCastMonsterSkill");
            Framework.Manager.MSkillItem skillItem = Framework.LuaHelper.GetDataManager().mMSkillList.FindItem<Framework.Manager.MSkillItem>(skillId, "ID");
            // A missing skill row is logged, and the method returns before IsSkilling or any other
            // state is touched.
            if (skillItem == null)
            {
                Framework.Util.LogError("skillid:" + skillId + "   没找到 ");
                return;
            }
            // Set before any effect runs; the check after the column loop clears it again only
            // when no destroy or transform coroutine was counted.
            MainGameManager.BattleMgr.IsSkilling = true;
            // Both were written by CheckMonsterPassiveSkill: the monster data when its check
            // starts, and the hp object when it picks a skill.
            var monstHp = Framework.LuaHelper.GetDataManager().m_MosterSkillHP;
            MonstBattleData monsterData = Framework.LuaHelper.GetDataManager().m_MonstData;
            monsterData.MonstObj.GetComponent<AnimationController>().Oni_att();

            // Values at the same index across the '|'-separated columns form one effect, so Target
            // "1|2" with Effect "2|1" gives two effects, applied left to right. Only the first
            // Obstacle value is read, and every transform effect in the row uses it.
            char ch = '|';
            string[] Target = skillItem.Target.Split(ch);
            string[] Num = skillItem.Num.Split(ch);
            string[] Effect = skillItem.Effect.Split(ch);
            string[] ChessColor = skillItem.ChessColor.Split(ch);
            string[] BuffId = skillItem.BuffId.Split(ch);
            string[] Round = skillItem.Round.Split(ch);
            string[] ChessLv = skillItem.ChessLv.Split(ch);
            string[] Obstacle = skillItem.Obstacle.Split(ch);
            int nObstacle = 0;
            Framework.Util.StrConvertInt(Obstacle[0], out nObstacle);
            // A value that is absent at index i or fails the SkillManager checks stays 0. An
            // effect code of 0 therefore triggers no branch below.
            for (int i = 0; i < Target.Length; i++)
            {
                int nTarget = 0;
                int nNum = 0;
                int nEffect = 0;
                int nChessColor = 0;
                int nBuffId = 0;
                int nRound = 0;

                if (SkillManager.Instance.IsLegitimate2(Target, i))
                {
                    if (!SkillManager.Instance.IsLegitimate(Target[i], out nTarget))
                    {
                        nTarget = 0;
                    }

                }
                if (SkillManager.Instance.IsLegitimate2(Effect, i))
                {
                    if (!SkillManager.Instance.IsLegitimate(Effect[i], out nEffect))
                    {
                        nEffect = 0;
                    }

                }
                if (SkillManager.Instance.IsLegitimate2(Num, i))
                {
                    if (!SkillManager.Instance.IsLegitimate(Num[i], out nNum))
                    {
                        nNum = 0;
                    }

                }
                if (SkillManager.Instance.IsLegitimate2(ChessColor, i))
                {
                    if (!SkillManager.Instance.IsLegitimate(ChessColor[i], out nChessColor))
                    {
                        nChessColor = 0;
                    }

                }
                if (SkillManager.Instance.IsLegitimate2(BuffId, i))
                {
                    if (!SkillManager.Instance.IsLegitimate(BuffId[i], out nBuffId))
                    {
                        nBuffId = 0;
                    }

                }
                if (SkillManager.Instance.IsLegitimate2(Round, i))
                {
                    if (!SkillManager.Instance.IsLegitimate(Round[i], out nRound))
                    {
                        nRound = 0;
                    }
                }

                // ChessLv is indexed by i directly. Its comma list is turned into chess types only
                // for destroy effects.
                string strChessLv = ChessLv[i];
                int[] ChessLv1 = Framework.Util.strsConvertArr(strChessLv, ',');

                int nMonstPre = 0;

                nMonstPre = nNum;

                // Target 1 with effect code 4 shows the Num value as a negative change, so Num 3
                // is shown and applied as -3.
                if (nTarget == 1 && nEffect == 4)
                {
                    //实力
                    Framework.Utils.Singleton<HPPopup>.Instance.ShowAddTitle(1, -nNum);

                    Framework.Utils.Singleton<MainGameManager>.Instance.GetPlayingOperationWin().GetPowerPre(-nNum, false);
                }

                if (nTarget == 1 || nTarget == 2)
                {
                    // Buff effects need target 1 or 2, effect code 2 and SkillManager.CanBuff to
                    // agree on the buff id.
                    if (nEffect == 2 && SkillManager.Instance.CanBuff(nBuffId))
                    {
                        // The buff id packs a type in its hundreds, e.g. 205 gives buffTypeID 2
                        // and nBuffID 5, and the type picks the branch below.
                        int buffTypeID = nBuffId / 100;
                        int nBuffID = nBuffId % 100;

                        if (buffTypeID == 1)//英灵延缓2
                        {
                            int addPercent = MainGameManager.MonstAndTrapController.Acthero + Framework.Utils.Singleton<MainGameManager>.Instance.m_PlayingOperationWin.ActSkillCount;
                            CBuffInfo buffItem = GetBuffResult(nBuffId);
                            if (buffItem.ebuffType == CBuffInfo.EBuffDataType.Percentage)
                            {
                                // A percentage result is read in ten-thousandths and applied to
                                // the hero act count, truncated: result 5000 with addPercent 7
                                // gives 0.5, then 3.5, then 3. A non-percentage result is passed
                                // on as is.
                                float percent = (float)buffItem.result / 10000;
                                nMonstPre = (int)(addPercent * percent);
                                Framework.Utils.Singleton<SkillPortManager>.Instance.RedActMonstStep(nRound, nMonstPre);
                            }
                            else
                            {
                                Framework.Utils.Singleton<SkillPortManager>.Instance.RedActMonstStep(nRound, buffItem.result);
                            }
                        }
                        else if (buffTypeID == 2)//无形盾减速1
                        {
                            if (monstHp == null)
                            {
                                Debug.LogError("怪物技能 hp obj 为空");
                                break;
                            }
                            // CheckMonsterPassiveSkill counts this down once per call. It is
                            // stored before the clamp below, so a negative value stays stored and
                            // is never counted down.
                            monsterData.m_nMonsterWuxingdunRoundNum = nRound;

                            float f = monsterData.MonstObj.transform.localScale.x;
                            // The effect's scale is 2 divided by the monster's x scale, so their
                            // product is always 2; for example, a monster scale of 0.5 gives 4.
                            float l = 2 / f;

                            SkillManager.Instance.CastEffect("ResExport/ItemRes/Effect/eff_Mskill_001",
                                EEffectType.DelayMonster, Vector3.zero, new Vector3(l, l, l), monsterData.MonstObj.transform, 0f);

                            if (nRound < 0)
                            {
                                nRound = 0;
                            }
                            Framework.Utils.Singleton<SkillPortManager>.Instance.MonstDebuffDefance(monstHp, nRound);
                            Framework.LuaHelper.GetDataManager().m_MosterSkillHP = null;

                        }
                        else if (buffTypeID == 3)//无形盾免疫2
                        {
                            if (monstHp == null)
                            {
                                Debug.LogError("怪物技能 hp obj 为空");
                                break;
                            }
                            SkillManager.Instance.CastEffect("ResExport/ItemRes/Effect/eff_Mskill_004",
EEffectType.Nodelay, 3);
                            Framework.Utils.Singleton<SkillPortManager>.Instance.StopHeroPowerAdd(nRound);
                            Framework.LuaHelper.GetDataManager().m_MosterSkillHP = null;

                        }
                        else if (buffTypeID == 4)//巨力1
                        {
                            Framework.Utils.Singleton<MainGameManager>.Instance.m_PlayingOperationWin.Seteff_YS_001(false);
                            // CheckMonsterPassiveSkill counts this down and raises
                            // G_Event_AddRoleBuffFinish on the call that brings it to 0.
                            Framework.LuaHelper.GetDataManager().m_MonstData.m_nRoleRoundNum = nRound;
                            SkillManager.Instance.CastEffect("ResExport/ItemRes/Effect/eff_Mskill_002", EEffectType.Delay, 0f);
                            Framework.Utils.Singleton<SkillPortManager>.Instance.HeroSkillActStep(nRound);
                        }
                    }
                }

                if (nEffect == 1)//破坏
                {
                    if (monstHp == null)
                    {
                        Debug.LogError("怪物技能 hp obj 为空");
                        break;
                    }
                    // The counter goes up before the coroutine starts, so IsSkilling stays set for
                    // the rest of this cast.
                    m_nSkillDeley++;
                    List<ChessType> lnChessType = SkillManager.Instance.ChessLvTrans(ChessLv1);
                    // Color code 20 destroys by chess type alone. Any other code is resolved by
                    // JudgeChessColor, so 8 or 10 become a random board color.
                    if (nChessColor == 20) //三色
                    {
                        Framework.Manager.GameManager.MyStartCoroutine(Framework.Utils.Singleton<SkillPortManager>.Instance.DestroyChessTypeChess(monstHp.gameObject, nNum, lnChessType, true, GetTypeItem.TypeSecond));
                    }
                    else
                    {
                        Framework.Manager.GameManager.MyStartCoroutine(Framework.Utils.Singleton<SkillPortManager>.Instance.DestroyTypePowerChess(monstHp.gameObject, nNum, (NumType)JudgeChessColor(nChessColor), lnChessType, true, GetTypeItem.TypeSecond));
                    }
                    Framework.LuaHelper.GetDataManager().m_MosterSkillHP = null;

                }
                if (nEffect == 3)
                {
                    if (monstHp == null)
                    {
                        Debug.LogError("怪物技能 hp obj 为空");
                        break;
                    }

                    m_nSkillDeley++;
                    Framework.Manager.ChessData fromChess = new Framework.Manager.ChessData();
                    Framework.Manager.ChessData toChess = new Framework.Manager.ChessData();
                    fromChess.chesstype = ChessType.GeneralChess;
                    int color = JudgeChessColor(nChessColor);
                    fromChess.numtype = (NumType)color;
                    fromChess.gettypeitem = GetTypeItem.TypeSecond;
                    // The first Obstacle value encodes the target chess, e.g. 205 gives
                    // GetTypeItem 2 and ChessType 5.
                    toChess.gettypeitem = (GetTypeItem)(nObstacle / 100);
                    toChess.chesstype = (ChessType)(nObstacle % 100);
                    // A Level of -1 gives the new chess NumType.ZERO. Bombs, step bags and time
                    // bags keep the source color. Other types take Level itself as the NumType.
                    // int.Parse throws if Level is not integer text.
                    if (int.Parse(skillItem.Level) == -1)
                    {
                        toChess.numtype = NumType.ZERO;
                    }
                    else if (toChess.chesstype == ChessType.SpecialGeneralChessBomb || toChess.chesstype == ChessType.SpecialGeneralStepBag || toChess.chesstype == ChessType.SpecialGeneralTimeBag)
                    {
                        toChess.numtype = fromChess.numtype;
                    }
                    else
                    {
                        toChess.numtype = (NumType)(int.Parse(skillItem.Level));
                    }

                    int nLevel = (int.Parse(skillItem.Level));

                    DBG.DEBUG_MSG("怪物破坏城墙 破坏的是:" + GetChessColor(color) + "  色棋子");
                    Framework.Manager.GameManager.MyStartCoroutine(Framework.Utils.Singleton<SkillPortManager>.Instance.ChangeChessType(monstHp.gameObject, nNum,
                        fromChess, toChess, true, GetTypeItem.TypeSecond, nLevel));
                    Framework.LuaHelper.GetDataManager().m_MosterSkillHP = null;

                }
            }

            // Once a destroy or transform effect has raised m_nSkillDeley, this method leaves
            // IsSkilling true.
            if (m_nSkillDeley == 0)
            {
                MainGameManager.BattleMgr.IsSkilling = false;
            }
            // The board lock check starts after every cast that found its skill row, including
            // casts whose column loop stopped early.
            Framework.Manager.GameManager.MyStartCoroutine(SkillManager.Instance.CheckerboardLock());

            StatisticsManager.Instance.StopStatistics("StatCastMonsterSkill");
        }

        //13属性棋子，需要判断随机属性
        public int JudgeChessColor(int nChessColor)
        {
            //20 三个属性   8和10 表示随机一个属性
            if (nChessColor == 20)
            {
                // Random.Range with int bounds excludes the upper bound, so a ChessBoardCount of 5
                // gives 1 to 5. Codes other than 20, 8 and 10 come back unchanged.
                nChessColor = UnityEngine.Random.Range(1, MainGameManager.BattleMgr.ChessBoardCount + 1);
            }
            else if (nChessColor == 8)
            {
                nChessColor = UnityEngine.Random.Range(1, MainGameManager.BattleMgr.ChessBoardCount + 1);
            }
            else if (nChessColor == 10)
            {
                nChessColor = UnityEngine.Random.Range(1, MainGameManager.BattleMgr.ChessBoardCount + 1);
            }
            return nChessColor;
        }


        //检测怪物是否可以  并选择如何使用被动  人改变血量时释放被动   
        public void CheckMonsterPassiveSkill(MonstBattleData monsterData, bool bSkipBossAI = false)
        {
            // Cleared so that a call in which no group fires schedules no cast.
            m_curCastSkillId = 0;
            StatisticsManager.Instance.StartStatistics("StatMonsterBeidong");
            // CastMonsterSkill reads the monster data from here, not from a parameter.
            Framework.LuaHelper.GetDataManager().m_MonstData = monsterData;
            // A counter of 3 falls by one per call and raises its finish event on the third call.
            // Counters already at 0 are left alone.
            if (monsterData.m_nMonsterWuxingdunRoundNum > 0)
            {
                monsterData.m_nMonsterWuxingdunRoundNum--;
                if (monsterData.m_nMonsterWuxingdunRoundNum <= 0)
                {
                    monsterData.m_nMonsterWuxingdunRoundNum = 0;
                    EventCore.dispathRMetaEventByParms("G_Event_AddMonsterBuffFinish", null);
                }
            }

            if (monsterData.m_nRoleRoundNum > 0)
            {
                monsterData.m_nRoleRoundNum--;
                if (monsterData.m_nRoleRoundNum <= 0)
                {
                    monsterData.m_nRoleRoundNum = 0;
                    EventCore.dispathRMetaEventByParms("G_Event_AddRoleBuffFinish", null);
                }
            }

            for (int i = 0; i < monsterData.m_listMonsterAI.Count; i++)
            {
                var item = monsterData.m_listMonsterAI[i];
                // Condition 6 fires when the monster's HP is below the rule's CData, unless
                // bSkipBossAI is set.
                var bossAI = Framework.LuaHelper.GetDataManager().mListBossAI.FindItem<Framework.Manager.BossAIItem>(item.BossAIId, "ID");
                int condition = bossAI.Condition;
                if (!bSkipBossAI && condition == 6 && monsterData.MonsterHP < bossAI.CData)
                {
                    bool ff = false;

                    // Repeat 2 fires only while isTrigger is still 0, and the flag set below
                    // blocks it afterwards. Repeat 1 fires on every qualifying call, and other
                    // Repeat values never fire.
                    if (bossAI.Repeat == 2 && item.isTrigger == 0)
                    {
                        ff = true; //不可重复
                    }
                    if (bossAI.Repeat == 1)
                    {
                        ff = true; //可重复
                    }
                    if (ff)
                    {
                        item.isTrigger = 1;
                       
                        // Only Type 2 rules act. Other firing rules just set isTrigger, and the
                        // scan goes on to the next rule.
                        if (bossAI.Type == 2)
                        {
                            var monsterSkillList = ResetSkillGroup(bossAI);
                            monsterData.listSkill = monsterSkillList;

                            // After the skill list is swapped, the method runs again from the
                            // start on the new list, without the AI rules, so a repeating rule does
                            // not fire again. This means the buff round counters above are
                            // counted down twice during this call. The return stops the caller
                            // from going on with the old list.
                            CheckMonsterPassiveSkill(monsterData, true);
                            return;
                        }
                    }
                }
            }

            // An entry whose statue is 1 has already fired this cycle and is skipped. The check
            // below stops at the first entry still at 0. With statues [1,0,0], entry 1 is examined
            // and entry 2 is not reached, so only one entry's cooldown counts down per call.
            for (int i = 0; i < monsterData.listSkill.Count; i++)
            {
                bool isCanCast = false;
                SMonsterSkillItem item = monsterData.listSkill[i];

                if (item.statue == 1)
                {
                    continue;
                }

                if (i > 0 && monsterData.listSkill[i - 1].statue == 0)
                {
                    break;
                }
                // The ready effect appears when the cooldown is 2 before the decrement, one call
                // before the entry can fire. The prefab depends on MonstSize: 2, 3 or any other
                // value.
                if (item.SkillGroupCD == 2)
                {
                    if (monsterData.MonsterPointID.MonstSize == 2)
                    {                      
                        SkillManager.Instance.CastEffectNew("ResExport/ItemRes/Effect/eff_MReady_001",
                            monsterData,
                        EEffectType.Delay, Vector3.zero, Vector3.one, monsterData.MonstObj.transform, 0f);
                    }
                    else if (monsterData.MonsterPointID.MonstSize == 3)
                    {
                        SkillManager.Instance.CastEffectNew("ResExport/ItemRes/Effect/eff_MReady_004",
                            monsterData,
                        EEffectType.Delay, Vector3.zero, Vector3.one, monsterData.MonstObj.transform, 0f);
                    }
                    else
                    {
                        SkillManager.Instance.CastEffectNew("ResExport/ItemRes/Effect/eff_MReady_005",
                            monsterData,
                     EEffectType.Delay, Vector3.zero, Vector3.one, monsterData.MonstObj.transform, 0f);
                    }
                }

                if (item.SkillGroupCD > 0)
                {
                    item.SkillGroupCD--;
                }

                // Entry 0 fires once its cooldown reaches 0. A later entry also needs FrontSkillId
                // above 0.
                if (i == 0 && item.SkillGroupCD <= 0)
                {
                    isCanCast = true;
                }
                if (i != 0 && item.SkillGroupCD <= 0 && item.FrontSkillId > 0)
                {
                    isCanCast = true;
                }

                if (isCanCast)
                {
                   
                    // The ready effect that matches the monster's size is removed, using the same
                    // size choice as when it was shown.
                    if (monsterData.MonsterPointID.MonstSize == 2)
                    {
                        SkillManager.Instance.RemoveEffectFinish("ResExport/ItemRes/Effect/eff_MReady_001",
                            monsterData);
                    }
                    else if (monsterData.MonsterPointID.MonstSize == 3)
                    {
                        SkillManager.Instance.RemoveEffectFinish("ResExport/ItemRes/Effect/eff_MReady_004",
                            monsterData);
                    }
                    else
                    {
                        SkillManager.Instance.RemoveEffectFinish("ResExport/ItemRes/Effect/eff_MReady_005",
                            monsterData);
                    }
                    //先找到是在哪组 技能组里面的？？然后 随机去里面的技能  使用 不一定用第一个技能

                    int skillid = GetSkillIdByGroupId(item.SkillGroupId);

                    // The new cooldown comes from monsterItem.SkillCD1 at the same index, so "2,3"
                    // gives entry 1 a cooldown of 3. This holds even after a boss AI rule has
                    // swapped the list.
                    int[] monsterSkillCd = Framework.Util.strsConvertArr(monsterData.monsterItem.SkillCD1, ',');

                    item.SkillGroupCD = monsterSkillCd[i];

                    m_curCastSkillId = skillid;

                    item.statue = 1;

                    // After the last entry fires, every statue, including this one, goes back to
                    // 0, so the next cycle starts again at entry 0.
                    if (i == monsterData.listSkill.Count - 1)
                    {
                        ResetSkill(monsterData);
                    }


                    // The cast effects read this hp object and set it back to null once they have
                    // used it. If it is null when a buff, destroy or transform effect runs, that
                    // effect logs an error and the cast skips its remaining effects.
                    Framework.LuaHelper.GetDataManager().m_MosterSkillHP = monsterData.MonstHpObj;

                    MainGameManager.ChessPiecesController.IsTagMonstSkill = false;
                    break;
                }
            }
            // The cast is run on a coroutine hosted by PoolManager, since this class is not a
            // MonoBehaviour.
            if (m_curCastSkillId > 0)
            {
                EventCore.dispathRMetaEventByParms("G_Event_RemoveReadyMSkill", null);
                PoolManager.Instance.StartCoroutine(CastMonsterSkillIE(m_curCastSkillId));
            }
            StatisticsManager.Instance.StopStatistics("StatMonsterBeidong");
        }
        /// <summary>
        /// 根据技能组随机出要释放的技能id
        /// </summary>
        int GetSkillIdByGroupId(int skillGroupId)
        {
            // A group id of -1 means there is no group, and the caller treats the returned 0 as
            // "no cast".
            if (skillGroupId == -1)
            {
                DBG.printLog("skillGroupId  == " + skillGroupId);
                return 0;
            }
            Framework.Manager.MonsterSkillGroupItem groupItem = Framework.LuaHelper.GetDataManager().mMonsterSkillGroupList.FindItem<Framework.Manager.MonsterSkillGroupItem>(skillGroupId, "ID");
            if (groupItem == null)
            {
                UnityEngine.Debug.LogError("技能组id 没找到:" + skillGroupId);
                return 0;
            }

            // Skill holds "id,weight" pairs, and the list keeps running weight totals. For
            // "101,30|102,70" the totals are [30,100]; a roll of 45 first falls below 100, so 102
            // is chosen. A pair with no weight adds nothing and so is never chosen, and if every
            // weight is missing, the roll is 0 and the first id is returned.
            string[] strSkillInfo = groupItem.Skill.Split('|');
            List<int> skillPoolInfo = new List<int>();
            int sumRate = 0;
            for (int i = 0; i < strSkillInfo.Length; i++)
            {
                int[] skill = Framework.Util.strsConvertArr(strSkillInfo[i], ',');
                if (skill.Length > 1)
                {
                    sumRate += skill[1];
                }
                else
                {
                    UnityEngine.Debug.LogError("数组越界");
                }
               
                skillPoolInfo.Add(sumRate);
            }
            System.Random rd = new System.Random();
            int index = rd.Next(0, sumRate);
            int skillindex = 0;
            for (int i = 0; i < skillPoolInfo.Count; i++)
            {
                if (index < skillPoolInfo[i])
                {
                    skillindex = i;
                    break;
                }
            }
            int[] skillInfo = Framework.Util.strsConvertArr(strSkillInfo[skillindex], ',');
            return skillInfo[0];
        }

        //重置技能状态
        public void ResetSkill(MonstBattleData monsterData)
        {
            // Every entry goes back to statue 0, which makes all of them eligible to fire again.
            for (int i = 0; i < monsterData.listSkill.Count; i++)
            {
                monsterData.listSkill[i].statue = 0;
            }
        }

        //初始化AI技能
        public List<SMonsterSkillItem> ResetSkillGroup(Framework.Manager.BossAIItem bossAI)
        {
            // Group ids from TData1 are paired with cooldowns from TData2 by index, so TData2
            // needs at least as many values as TData1. New entries start at statue 0.
            int[] monsterSkillGroups = Framework.Util.strsConvertArr(bossAI.TData1, ',');
            int[] monsterSkillCd = Framework.Util.strsConvertArr(bossAI.TData2, ',');


            List<SMonsterSkillItem> tListSkill = new List<SMonsterSkillItem>();

            for (int i = 0; i < monsterSkillGroups.Length; i++)
            {
                SMonsterSkillItem tskill = new SMonsterSkillItem();
              
                tskill.SkillGroupId = monsterSkillGroups[i];
                tskill.SkillGroupCD = monsterSkillCd[i];
                tskill.statue = 0;
                tListSkill.Add(tskill);
            }

            return tListSkill;
        }

        public CBuffInfo GetBuffResult(int buffid)
        {
            // Returns null when the buff id has no row.
            Framework.Manager.MSkillBuff buffItem = Framework.LuaHelper.GetDataManager().mMSkillBuff.FindItem<Framework.Manager.MSkillBuff>(buffid, "ID");
            if (buffItem == null)
            {
                Framework.Util.LogError("buffID:" + buffid + "   没找到 ");
                return null;
            }
            CBuffInfo cbuffInfo = new CBuffInfo();


            // NumType 1 marks Data as a percentage in ten-thousandths, as the caller reads it, and
            // 2 marks it as a plain amount. Any other NumType leaves ebuffType at its default.
            if (buffItem.NumType == 1)
            {
                cbuffInfo.ebuffType = CBuffInfo.EBuffDataType.Percentage;
            }
            else if (buffItem.NumType == 2)
            {
                cbuffInfo.ebuffType = CBuffInfo.EBuffDataType.Inteage;
            }
            cbuffInfo.result = buffItem.Data;
            cbuffInfo.buffname = buffItem.Name;
            cbuffInfo.bufficon = buffItem.Icon;
            return cbuffInfo;

        }

        public string GetChessColor(int color)
        {
            string chessColor = string.Empty;
            // Color codes 1 to 6 are shifted down by one to pick one of six names, for use in the
            // debug log. Any other code returns an empty string.
            color -= 1;
            switch (color)
            {
                case 0:
                    chessColor = "绿";
                    break;
                case 1:
                    chessColor = "红";
                    break;
                case 2:
                    chessColor = "紫";
                    break;
                case 3:
                    chessColor = "黄";
                    break;
                case 4:
                    chessColor = "蓝";
                    break;
                case 5:
                    chessColor = "橙";
                    break;
            }
            return chessColor;
        }

    }
}
