/*
 * Holds the bosses, barriers, grass and mouse entries of one 9×9 board battle, fills them from the
 * current stage configuration, spawns their scene objects, and applies player strikes to them.
 * InitMonst must run first to build the lists; the Load* methods then create bodies and HP bars
 * placed from each entry's anchor cell. Strikes arrive as board coordinates through the Act*Battle
 * methods, which test each entry's footprint and pass a hit count to a per-kind handler. Monster
 * and grass handlers turn that count into HP loss and popups, then start coroutines that play hurt
 * or death and later clear board cells and remove the entry. Each entry's bIsAgain flag links
 * these steps: it blocks duplicate death coroutines and, for mice, records a hit that
 * ChooseActMouseBattleData consumes at round end.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

using Framework.Manager;
using Framework;
using Framework.Utils;

namespace FendaFen
{
    /// <summary>
    /// Instance state only. The lists are shared by the Act* hit methods, the Load* spawners and
    /// the delayed coroutines, so a killed entry stays in ListMonst, ListGrass or ListYanJiaTimes
    /// for a while after the hit that killed it.
    /// </summary>
    public class MonstAndTrapController
    {
        //怪物列表
        public List<MonstBattleData> ListMonst = new List<MonstBattleData>();

        //结界列表
        public List<YanJiaBattleData > ListYanJia= new List<YanJiaBattleData > ();

        //结界次数列表
        public List<YanJTimesBattleData> ListYanJiaTimes = new List<YanJTimesBattleData>();

        //灵草列表
        public List<GrassBattleData > ListGrass =new List<GrassBattleData >();

        //本轮发芽的灵草列表
        public List<GrassBattleData > ListActGrassBattleData = new List<GrassBattleData>();

        //沙尘暴列表
        public List<MouseBattleData> ListMouse = new List<MouseBattleData>();

        /// <summary>
        /// Rebuilt on each ChooseActMouseBattleData call from the 9×9 piece grid. It keeps only
        /// slots that exist, are not locked, pass ChessController.IsChess and are not changing
        /// type.
        /// </summary>
        public List<ChessPiecesSlot> ListMouseSlot = new List<ChessPiecesSlot>();


        //有多少种棋子
        public int ChessTypeCount = 6;

        //现有行动力(包含技能影响)
        public int Acthero
        {
            // Read again on every access, so ActCount and GrassActCount use current values: a base
            // ACT of 10 with an AddActMySelf bonus of 2 gives 12.
            get
            {
                return LuaHelper.GetDataManager().mHeroSkillData.RolePropertyACT + MainGameManager.BattleMgr.AddActMySelf;
            }
        }

        //初始化资源
        public void InitResources()
        {
        }

        //载入怪物
        public void InitMonst(ActItem act1base)
        {
            // Only these five lists are cleared. ListActGrassBattleData and ListMouseSlot are
            // rebuilt by the round-end Choose* methods instead.
            ListMonst.Clear();
            ListYanJia.Clear();
            ListYanJiaTimes.Clear();
            ListGrass.Clear();
            ListMouse.Clear();

            //载入怪物
            if (act1base.ListBossDataS_3[LuaHelper.GetDataManager().mCache.SubMissIndex - 1][0].Monster != 0)//非空怪
            {
                // Boss and barrier lists are indexed with SubMissIndex - 1, so the cached index is
                // 1-based. The guard above treats a first entry with Monster 0 as an empty stage
                // and skips the whole list.
                foreach (MonsterPointID mons in act1base.ListBossDataS_3[LuaHelper. GetDataManager().mCache.SubMissIndex - 1])
                {
                    //计算boss占位子棋盘坐标
                    MonstBattleData BattleData = new MonstBattleData();
                    BattleData.MonsterPointID = mons;   
                    // BattleMin and BattleMax bound x+y for cells on or beside the footprint,
                    // treating ListPoint[0] as the low corner and the last point as the high one.
                    // For a size 2 boss from (2,3) to (3,4), they are 2+3-1 = 4 and 3+4+1 = 8. A
                    // touch at (1,3) (sum 4) or (4,4) (sum 8) passes this band, while the corner
                    // (1,2) (sum 3) is rejected before ActMonstBattle does its box test.
                    BattleData.BattleMin = mons.ListPoint[0].Point_x + mons.ListPoint[0].Point_y-1;
                    BattleData.BattleMax = mons.ListPoint[mons.ListPoint.Count - 1].Point_x + mons.ListPoint[mons.ListPoint.Count - 1].Point_y+1;
                    // HP and its maximum start equal. If the ID is not in mBaseMonsterList, both
                    // keep their defaults and the bar starts from those.
                    BaseMonsterItem monItem = ObjetExtensions.FindItem<BaseMonsterItem>(LuaHelper.GetDataManager().mBaseMonsterList, mons.Monster, "ID");
                    if (monItem != null)
                    {
                        BattleData.MonsterHP = monItem.Life;
                        BattleData.MonsterHPCount = monItem.Life;                    
                    }
                    // Assigned again for every loaded monster, grass and mouse, but always to the
                    // same stage value. A stage with none of these keeps 6 or whatever an earlier
                    // call set.
                    ChessTypeCount = act1base.NumberOfColours;//棋子种类城区配置值
                    BattleData.monsterItem = ObjetExtensions.FindItem<BaseMonsterItem>(LuaHelper.GetDataManager().mBaseMonsterList, BattleData.MonsterPointID.Monster, "ID");
                    BattleData.listSkill.Clear();//清除旧数据
                    // Three comma-separated columns of the monster row are parsed side by side:
                    // skill IDs, their cooldowns and move-AI IDs. The skill loop reads TraceCDs
                    // with the same index as MSKills, so the two columns are paired by position.
                    int[] MSKills = Framework.Util.strsConvertArr(BattleData.monsterItem.MSkill1, ',');//技能id数组
                    int[] TraceCDs = Framework.Util.strsConvertArr(BattleData.monsterItem.SkillCD1, ',');//技能计数
                    int[] MonAIId = Framework.Util.strsConvertArr(BattleData.monsterItem.SwhC, ',');//移动AI编号数组
                    for (int i = 0; i < MSKills.Length; i++)//策划说一个怪物不会超过5个技能！
                    {
                        SMonsterSkillItem skilitem =new SMonsterSkillItem();//编号0的是战斗静止状态
                        // Every skill after the first stores the previous skill ID as
                        // FrontSkillId, forming a chain. With "101,102,103", 102 points back to
                        // 101 and 103 to 102, while 101 keeps the default value.
                        if(i >= 1)
                        {
                            skilitem.FrontSkillId = MSKills[i-1];
                        }           
                        skilitem.SkillGroupId = MSKills[i];
                        skilitem.SkillGroupCD = TraceCDs[i];
                        skilitem.statue = 0;//战斗状态0,战斗阈值1，命中率2
                        BattleData.listSkill.Add(skilitem);                       
                    }
                    //Boss移动AI
                    for (int i = 0; i < MonAIId.Length; i++)//跳过编号为-1的AI
                    {
                        // An AI value of -1 adds nothing. "3,-1,5" yields two CMonsterAI objects
                        // with BossAIId 3 and 5, in that order.
                        if(MonAIId[i] == -1)
                        {
                            continue;
                        }
                        CMonsterAI sMAI = new CMonsterAI();
                        sMAI.BossAIId = MonAIId[i];
                        BattleData.m_listMonsterAI.Add(sMAI);
                    }
                    // Entries are added in configuration order. LoadMonster and every Act* loop
                    // walk ListMonst in this same order.
                    ListMonst.Add(BattleData);
                }
            }
                
            //载入结界
            if (act1base.ListPuzzleS_3[LuaHelper.GetDataManager().mCache.SubMissIndex - 1][0].Monster != 0)//非空结界
            {
                //结界
                foreach (MonsterPointID mons in act1base.ListPuzzleS_3[LuaHelper.GetDataManager().mCache.SubMissIndex - 1])
                {

                    // YanJiaTimes1 in the barrier row decides the kind. 0 makes a plain barrier in
                    // ListYanJia, which gets no hit band and is not reached by any Act* method
                    // here. Any other value makes a hit-counted barrier in ListYanJiaTimes, whose
                    // required count is set from that value.
                    YanJItem yangjiaItem = ObjetExtensions.FindItem<YanJItem>(LuaHelper.GetDataManager().mYanJList, mons.Monster, "ID");
                    if (yangjiaItem.YanJiaTimes1 == 0)
                    {
                        YanJiaBattleData SpedYanJiaBattle = new YanJiaBattleData();
                        SpedYanJiaBattle.MonsterPointID = mons;
                        SpedYanJiaBattle.YanjStateIndex = mons.Monster;
                        ListYanJia.Add(SpedYanJiaBattle);
                    }
                    else
                    {
                        YanJTimesBattleData SSpedYanJiaBattle = new YanJTimesBattleData();
                        // ListPoint is assigned as a reference, so the data model and the
                        // configuration entry share one point list. YanJiaTimesWaitTime later
                        // passes this same list to ChangeMapData.
                        SSpedYanJiaBattle.YanJiaTimesDataModel.ListPoint = mons.ListPoint;
                        SSpedYanJiaBattle.YanJiaTimesDataModel.Monster = mons.Monster;
                        SSpedYanJiaBattle.YanJiaTimesDataModel.MonstSize = mons.MonstSize;
                        SSpedYanJiaBattle.YanjStateIndex = mons.Monster;
                        // Same x+y band as for bosses, derived from the first and last point, so
                        // the four Act*Battle methods can filter barriers the same way.
                        SSpedYanJiaBattle.BattleMin = mons.ListPoint[0].Point_x + mons.ListPoint[0].Point_y - 1;
                        SSpedYanJiaBattle.BattleMax = mons.ListPoint[mons.ListPoint.Count - 1].Point_x + mons.ListPoint[mons.ListPoint.Count - 1].Point_y + 1;                        
                        SSpedYanJiaBattle.SetNeedTimes(yangjiaItem.YanJiaTimes1);
                        ListYanJiaTimes.Add(SSpedYanJiaBattle);
                    }
                }
            }

            //载入灵草
            if (act1base.ListGrassData.Count > 0)//非空灵草
            {
                // Grass comes from ListGrassData as a whole, with no SubMissIndex lookup, unlike
                // bosses and barriers. An empty list skips this block.
                foreach (GrassDataModel GrassBoss in act1base.ListGrassData)
                {
                    //计算boss占位子棋盘坐标
                    GrassBattleData GrassBattle = new GrassBattleData();
                    GrassBattle.GrassDataModel = GrassBoss;
                    GrassBattle.BattleMin = GrassBoss.ListPoint[0].Point_x + GrassBoss.ListPoint[0].Point_y - 1;
                    GrassBattle.BattleMax = GrassBoss.ListPoint[GrassBoss.ListPoint.Count - 1].Point_x + GrassBoss.ListPoint[GrassBoss.ListPoint.Count - 1].Point_y + 1;
                    // HP and maximum come from GrassLife in mSoulGrassList. An unmatched ID leaves
                    // both at their defaults.
                    SoulGrassItem GrassMonItem = ObjetExtensions.FindItem<SoulGrassItem>(LuaHelper.GetDataManager().mSoulGrassList, GrassBoss.Monster, "ID");
                    if (GrassMonItem != null)
                    {
                        GrassBattle.MonsterHP = GrassMonItem.GrassLife;
                        GrassBattle.MonsterHPCount = GrassMonItem.GrassLife;                        
                    }
                    ChessTypeCount = act1base.NumberOfColours;//棋子种类城区配置值
                    ListGrass.Add(GrassBattle);
                }
            }

            //载入沙尘暴
            if (act1base.ListMouseData.Count > 0)//非空沙尘暴
            {
                // Mice get a hit band but no HP. A hit on a mouse only flags it and may show its
                // red tag (see MouseActCount).
                foreach (MouseDataModel MouseBoss in act1base.ListMouseData)
                {
                    //计算boss占位子棋盘坐标
                    MouseBattleData MouseBattle = new MouseBattleData();
                    MouseBattle.MouseDataModel = MouseBoss;
                    MouseBattle.BattleMin = MouseBoss.ListPoint[0].Point_x + MouseBoss.ListPoint[0].Point_y - 1;
                    MouseBattle.BattleMax = MouseBoss.ListPoint[MouseBoss.ListPoint.Count - 1].Point_x + MouseBoss.ListPoint[MouseBoss.ListPoint.Count - 1].Point_y + 1;                    
                    ChessTypeCount = act1base.NumberOfColours;//棋子种类城区配置值
                    ListMouse.Add(MouseBattle);
                }
            }
        }

        //工具函数：对指定的格子进行战斗逻辑
        //对指定的格子进行战斗逻辑，尝试对怪物的Rect上的点进行战斗逻辑
        public void ActMonstBattle(int x, int y)
        {
            // Ordinary single-cell hit. The x+y band is a cheap first filter, OnRoundPoint limits
            // it to the footprint's box grown by one cell, and IsDiagonal removes the two diagonal
            // corners the band cannot reject. What remains is the footprint and the cells touching
            // it edge to edge.
            int BTemp = x + y;
            if (ListMonst != null)
            {
                for (int i = 0; i < ListMonst.Count; i++)
                {
                    if (ListMonst[i] != null)
                    {
                        // Example for a size 2 boss listed (2,3),(2,4),(3,3),(3,4). The cell (1,5)
                        // has sum 6, inside band 4..8 and inside box x 1..4, y 2..5, but it is the
                        // corner next to (2,4), so it is dropped. The cell (1,3) passes all tests
                        // and yields ActCount with count 1 and IsPower false, so defence can
                        // reduce it to 0.
                        if (BTemp >= ListMonst[i].BattleMin && BTemp <= ListMonst[i].BattleMax && OnRoundPoint(x, y, ListMonst[i].MonsterPointID.ListPoint) && !IsDiagonal(x, y, ListMonst[i].MonsterPointID.ListPoint, ListMonst[i].MonsterPointID.MonstSize))
                        {
                            ActCount(ListMonst[i], 1, false);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same three filters as ActMonstBattle, over ListGrass. A hit also raises
        /// BattleMgr.IsBattleGrass through GrassActCount.
        /// </summary>
        public void ActGrassBattle(int x, int y)
        {
            int BTemp = x + y;
            if (ListGrass != null)
            {
                for (int i = 0; i < ListGrass.Count; i++)
                {
                    if (ListGrass[i] != null)
                    {
                        if (BTemp >= ListGrass[i].BattleMin && BTemp <= ListGrass[i].BattleMax && OnRoundPoint(x, y, ListGrass[i].GrassDataModel.ListPoint) && !IsDiagonal(x, y, ListGrass[i].GrassDataModel.ListPoint, ListGrass[i].GrassDataModel.MonstSize))
                        {
                            GrassActCount(ListGrass[i], 1, false);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same three filters, over ListMouse. A hit only marks the mouse for the round-end check.
        /// </summary>
        public void ActMouseBattle(int x, int y)
        {
            int BTemp = x + y;
            if (ListMouse != null)
            {
                for (int i = 0; i < ListMouse.Count; i++)
                {
                    if (ListMouse[i] != null)
                    {
                        if (BTemp >= ListMouse[i].BattleMin && BTemp <= ListMouse[i].BattleMax && OnRoundPoint(x, y, ListMouse[i].MouseDataModel.ListPoint) && !IsDiagonal(x, y, ListMouse[i].MouseDataModel.ListPoint, ListMouse[i].MouseDataModel.MonstSize))
                        {
                            MouseActCount(ListMouse[i], 1, false);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same three filters, over hit-counted barriers, plus the row-or-column test below.
        /// </summary>
        public void ActYanjiaTimesBattle(int x, int y)
        {
            int BTemp = x + y;
            if (ListYanJiaTimes != null)
            {
                for (int i = 0; i < ListYanJiaTimes.Count; i++)
                {
                    if (ListYanJiaTimes[i] != null)
                    {
                        
                        if (BTemp >= ListYanJiaTimes[i].BattleMin && BTemp <= ListYanJiaTimes[i].BattleMax && OnRoundPoint(x, y, ListYanJiaTimes[i].YanJiaTimesDataModel.ListPoint)&&!IsDiagonal(x, y, ListYanJiaTimes[i].YanJiaTimesDataModel.ListPoint, ListYanJiaTimes[i].YanJiaTimesDataModel.MonstSize))//同时节约性能
                        {
                            // A cell passes when its x lies in the barrier's columns x0..x0+size-1
                            // or its y lies in its rows y0..y0+size-1. For a size 2 barrier at
                            // (2,3), (1,3) passes on y and (2,5) passes on x, while a corner such
                            // as (1,2) fails both.
                            if ((x >= ListYanJiaTimes[i].YanJiaTimesDataModel.ListPoint[0].Point_x && x <= ListYanJiaTimes[i].YanJiaTimesDataModel.ListPoint[0].Point_x + (ListYanJiaTimes[i].YanJiaTimesDataModel.MonstSize - 1)) ||
                            (y >= ListYanJiaTimes[i].YanJiaTimesDataModel.ListPoint[0].Point_y && y <= ListYanJiaTimes[i].YanJiaTimesDataModel.ListPoint[0].Point_y + (ListYanJiaTimes[i].YanJiaTimesDataModel.MonstSize - 1)))//仅与结界同行或同列的格子才算影响
                            {
                                YanJiaTimesActCount(ListYanJiaTimes[i], 1, false);
                            }
                        }
                    }
                }
            }
        }

        //是否落在怪物在斜角部分
        public bool IsDiagonal(int x,int y,List<Point> ListPoint,int MonstSize)
        {
            // An empty point list or a size of 0 counts as not diagonal. This also keeps the two
            // index expressions below within range.
            if(ListPoint.Count<=0||MonstSize==0)
            {
                return false;
            }
            // The two cells tested are the outer corners beside ListPoint[size-1] (x-1, y+1) and
            // beside ListPoint[count-size] (x+1, y-1). For a size 3 square from (0,0) listed with
            // y changing fastest, these are (-1,3) and (3,-1). The other two corners, (-1,-1) with
            // sum -2 and (3,3) with sum 6, already fall outside the band -1..5.
            if(x == ListPoint[MonstSize - 1].Point_x - 1 && y == ListPoint[MonstSize - 1].Point_y + 1)
            {
                return true;
            }
            else if(x == ListPoint[ListPoint.Count - MonstSize].Point_x + 1 && y == ListPoint[ListPoint.Count - MonstSize].Point_y - 1)
            {
                return true;
            }
            return false;
        }

        //对当前怪兽进行一次普通攻击(计算一次伤害)
        public void ActCount(MonstBattleData monstbattledata, int count, bool IsPower = true)
        {           
            //计算真正的生成行动数
            int BAct = Acthero + MainGameManager .BattleMgr.GetAct ();//攻击强度=所有次数*单次攻击力(表格赋予攻击力+技能因素）,当为技能时，此时不再他助
            // Ordinary hits (IsPower false) deal 0 while BattleMgr.GetCountStep is below a
            // non-zero DefanceStep on the HP bar; power hits ignore this. With DefanceStep 3 and
            // step 2, BAct becomes 0, yet the call below still runs, so AddMonstAct still applies
            // and the popups still show.
            if (MainGameManager.BattleMgr.GetCountStep < monstbattledata.MonstHpObj.DefanceStep && monstbattledata.MonstHpObj.DefanceStep != 0 && !IsPower)
            {
                BAct = 0;
            }
            //对怪物攻击
            ActMonstBattleData(monstbattledata, count, BAct);
        }
        public void GrassActCount(GrassBattleData monstbattledata, int count, bool IsPower = true)
        {
            //计算真正的生成行动数
            int BAct = Acthero + MainGameManager.BattleMgr.GetAct();//攻击强度=所有次数*单次攻击力(表格赋予攻击力+技能因素）,当为技能时，此时不再他助
            if (MainGameManager.BattleMgr.GetCountStep < monstbattledata.MonstHpObj.DefanceStep && monstbattledata.MonstHpObj.DefanceStep != 0 && !IsPower)
            {
                BAct = 0;
            }
            // Raised on every grass hit, including hits that deal 0. ChooseActGrassBattleData
            // reads it to hold back its random pick from non-Type-0 grass. No method in this class
            // lowers it.
            MainGameManager.BattleMgr.IsBattleGrass = true;
            //对怪物攻击
            GrassActMonstBattleData(monstbattledata, count, BAct);
        }
        public void MouseActCount(MouseBattleData mousebattledata, int count, bool IsPower = true)
        {
            // count and IsPower are not used. Any hit, whatever its size, only sets bIsAgain,
            // which ChooseActMouseBattleData reads and clears at round end.
            mousebattledata.bIsAgain = true;
            //接触到点上显示红点提示
            if (System.DateTime.Now > mousebattledata.StaticTime)
            {
                // StaticTime limits the red tag to one showing per 1.5 seconds of wall-clock time.
                // Several strikes on the same mouse in quick succession show it once.
                mousebattledata.RedTag();
                mousebattledata.StaticTime = System.DateTime.Now.AddSeconds(1.5);
            }
        }
        /// <summary>
        /// IsPower is not used, so defence steps never zero barrier hits. The count goes straight
        /// to the barrier's FuncBattleSelf.
        /// </summary>
        public void YanJiaTimesActCount(YanJTimesBattleData monstbattledata, int count, bool IsPower = true)
        {
            //对怪物攻击
            ActYanJTimesBattleData(monstbattledata, count );
        }
        
        //对特定怪物的Rect上的点进行对应的影响(伤害数值同时起作用)
        public void ActMonstBattleData(MonstBattleData monstbattledata, int count, int battlehp)
        {
            //行动x次数全部计算掉结果，伤害可以
            int Act = count * battlehp;
            // Total loss is count × battlehp + BattleMgr.AddMonstAct, with the bonus added once
            // per call and not once per hit. Count 3, battlehp 5 and bonus 2 remove 17 through
            // RedMonstHp.
            monstbattledata.RedMonstHp(Act + MainGameManager.BattleMgr.AddMonstAct);
            // The bar shows the new HP at once, before any popup or hurt animation plays.
            monstbattledata.MonstHpObj.PreHp(monstbattledata.MonsterHP, monstbattledata.MonsterHPCount);
            //控制Hp特效是否要走马灯
            if (count == 1)//单次攻击，直接播放
            {
                // A single hit shows one popup of battlehp in the same frame.
                ChessTimeHp(monstbattledata.MonstHpObj.gameObject, monstbattledata.MonsterPointID.MonstSize, battlehp, 1);
            }
            else//多次攻击，需要间隔播放
            {
                // Each of the count popups shows battlehp, not the total, spaced 0.05 s apart by
                // WaitTimeHp. Three hits of 5 show three popups of 5.
                GameManager.MyStartCoroutine(WaitTimeHp(monstbattledata.MonstHpObj.gameObject, monstbattledata.MonsterPointID.MonstSize, battlehp, count));
            }
            // WaitTime raises bIsAgain while it runs. Hits landing during the hurt sequence or the
            // 1.5-second death wait still lower HP and show popups, but they start no second
            // WaitTime for the same boss.
            if (!monstbattledata.bIsAgain)
            {
                //延迟处理受击与死亡
                GameManager.MyStartCoroutine(WaitTime(monstbattledata, battlehp, count));
            }
        }
        public void GrassActMonstBattleData(GrassBattleData monstbattledata, int count, int battlehp)
        {
            //行动x次数全部计算掉结果，伤害可以
            int Act = count * battlehp;
            // Same total as ActMonstBattleData, but subtracted from MonsterHP directly rather than
            // through RedMonstHp. HP can go below zero; GrassWaitTime treats any value at or under
            // 0 as death.
            monstbattledata.MonsterHP = monstbattledata.MonsterHP - (Act + MainGameManager.BattleMgr.AddMonstAct);
            monstbattledata.MonstHpObj.PreHp(monstbattledata.MonsterHP, monstbattledata.MonsterHPCount);
            //控制Hp特效是否要走马灯
            if (count == 1)//单次攻击，直接播放
            {
                ChessTimeHp(monstbattledata.MonstHpObj.gameObject, monstbattledata.GrassDataModel.MonstSize, battlehp, 1);
            }
            else//多次攻击，需要间隔播放
            {
                GameManager.MyStartCoroutine(WaitTimeHp(monstbattledata.MonstHpObj.gameObject, monstbattledata.GrassDataModel.MonstSize, battlehp, count));
            }
            // Same guard as for bosses: GrassWaitTime keeps bIsAgain raised while it runs.
            if (!monstbattledata.bIsAgain)
            {
                GameManager.MyStartCoroutine(GrassWaitTime(monstbattledata, battlehp, count));
            }

        }
        public void ActYanJTimesBattleData(YanJTimesBattleData monstbattledata,int count)
        {
            // Passes the hit count to the delegate held by the barrier data. No HP or counter is
            // changed in this class at this point.
            monstbattledata.FuncBattleSelf.Invoke(count);
        }

        //对一行或者一列进行影响
        public void ActLineBattle(int x, int y, ChessType power)
        {
            // Line strikes from a power piece at (x,y). ROW compares y with each entry's rows, COL
            // compares x with its columns, and the cross case does both. The count passed on is
            // the entry's MonstSize, one per footprint cell on the struck line. Any other
            // ChessType value does nothing.
            if (ListMonst != null)
            {
                if (power == ChessType.PowerChessROW)//行攻击
                {
                    for (int i = 0; i < ListMonst.Count; i++)
                    {
                        MonsterPointID TempMonser = ListMonst[i].MonsterPointID;
                        if (ListMonst[i] != null)
                        {
                            // Row test: y must lie within y0..y0+size-1. A size 3 boss with y0 2
                            // is hit by y 2, 3 or 4 and missed by 5.
                            if (y >= TempMonser.ListPoint[0].Point_y && y < TempMonser.ListPoint[0].Point_y + TempMonser.MonstSize )//命中OBJree
                            {
                                ActCount(ListMonst[i], TempMonser.MonstSize, true);
                            }
                        }
                    }
                    // Grass, mice and hit-counted barriers follow with the same test. Plain
                    // barriers in ListYanJia are not visited by this method.
                    for (int i = 0; i < ListGrass.Count; i++)
                    {
                        GrassDataModel Temp = ListGrass[i].GrassDataModel;
                        if (ListGrass[i] != null)
                        {
                            if (y >= Temp.ListPoint[0].Point_y && y < Temp.ListPoint[0].Point_y + Temp.MonstSize)//命中OBJree
                            {
                                GrassActCount(ListGrass[i], Temp.MonstSize, true);
                            }
                        }
                    }
                    // MouseActCount ignores the size passed here, so a struck mouse is only
                    // flagged.
                    for (int i = 0; i < ListMouse.Count; i++)
                    {
                        MouseDataModel Temp = ListMouse[i].MouseDataModel;
                        if (ListMouse[i] != null)
                        {
                            if (y >= Temp.ListPoint[0].Point_y && y < Temp.ListPoint[0].Point_y + Temp.MonstSize)//命中OBJree
                            {
                                MouseActCount(ListMouse[i], Temp.MonstSize, true);
                            }
                        }                       
                    }
                    for (int i = 0; i < ListYanJiaTimes.Count; i++)
                    {
                        YanJiaTimesDataModel Temp = ListYanJiaTimes[i].YanJiaTimesDataModel;
                        if (ListYanJiaTimes[i] != null)
                        {
                            if (y >= Temp.ListPoint[0].Point_y && y < Temp.ListPoint[0].Point_y + Temp.MonstSize)//命中OBJree
                            {
                                YanJiaTimesActCount(ListYanJiaTimes[i], Temp.MonstSize, true);
                            }
                        }
                    }
                }
                else if (power == ChessType.PowerChessCOL)//列攻击
                {
                    // Column test on x, mirroring the row case: x must lie within x0..x0+size-1.
                    for (int i = 0; i < ListMonst.Count; i++)
                    {
                        MonsterPointID TempMonser = ListMonst[i].MonsterPointID;
                        if (ListMonst[i] != null)
                        {
                            if (x >= TempMonser.ListPoint[0].Point_x && x < TempMonser.ListPoint[0].Point_x + TempMonser.MonstSize )//命中OBJree
                            {
                                ActCount(ListMonst[i], TempMonser.MonstSize, true);
                            }
                        }
                    }
                    for (int i = 0; i < ListGrass.Count; i++)
                    {
                        GrassDataModel Temp = ListGrass[i].GrassDataModel;
                        if (ListGrass[i] != null)
                        {
                            if (x >= Temp.ListPoint[0].Point_x && x < Temp.ListPoint[0].Point_x + Temp.MonstSize)//命中OBJree
                            {
                                GrassActCount(ListGrass[i], Temp.MonstSize, true);
                            }
                        }
                    }
                    for (int i = 0; i < ListMouse.Count; i++)
                    {
                        MouseDataModel Temp = ListMouse[i].MouseDataModel;
                        if (ListMouse[i] != null)
                        {
                            if (x >= Temp.ListPoint[0].Point_x && x < Temp.ListPoint[0].Point_x + Temp.MonstSize)//命中OBJree
                            {
                                MouseActCount(ListMouse[i], Temp.MonstSize, true);
                            }
                        }
                    }
                    for (int i = 0; i < ListYanJiaTimes.Count; i++)
                    {
                        YanJiaTimesDataModel Temp = ListYanJiaTimes[i].YanJiaTimesDataModel;
                        if (ListYanJiaTimes[i] != null)
                        {
                            if (x >= Temp.ListPoint[0].Point_x && x < Temp.ListPoint[0].Point_x + Temp.MonstSize)//命中OBJree
                            {
                                YanJiaTimesActCount(ListYanJiaTimes[i], Temp.MonstSize, true);
                            }
                        }
                    }
                }
                else if (power == ChessType.ROW_COLLUMN_LIGHTING)//十字刺雷攻击
                {
                    // Cross strike. It hits entries whose rows contain y or whose columns contain
                    // x. Through the branch below, it also hits entries whose footprint lies right
                    // next to either struck line.
                    for (int i = 0; i < ListMonst.Count; i++)
                    {
                        MonsterPointID TempMonser = ListMonst[i].MonsterPointID;
                        if (ListMonst[i] != null)
                        {
                            if ((y >= TempMonser.ListPoint[0].Point_y && y < TempMonser.ListPoint[0].Point_y + TempMonser.MonstSize) ||(x >= TempMonser.ListPoint[0].Point_x && x < TempMonser.ListPoint[0].Point_x + TempMonser.MonstSize))//命中OBJree
                            {
                                ActCount(ListMonst[i], TempMonser.MonstSize, true);
                            }
                            else if (ListMonst[i] != null && (y == TempMonser.ListPoint[0].Point_y - 1 || y == TempMonser.ListPoint[0].Point_y + TempMonser.MonstSize) || (x == TempMonser.ListPoint[0].Point_x - 1  || x == TempMonser.ListPoint[0].Point_x + TempMonser.MonstSize))//命中Box
                            {
                                // Reached when the struck row is just below or above the footprint
                                // (y0-1 or y0+size), or the struck column is just beside it (x0-1
                                // or x0+size). The count is still MonstSize. A size 2 boss at
                                // (2,3) struck at (6,5) misses both lines, but 5 equals 3+2, so it
                                // still takes 2.
                                ActCount(ListMonst[i], TempMonser.MonstSize, true);      
                            }
                        }
                    }
                    // Same two-tier cross test for grass, through GrassActCount.
                    for (int i = 0; i < ListGrass.Count; i++)
                    {
                        GrassDataModel Temp = ListGrass[i].GrassDataModel;
                        if (ListGrass[i] != null)
                        {
                            if ((y >= Temp.ListPoint[0].Point_y && y < Temp.ListPoint[0].Point_y + Temp.MonstSize) || (x >= Temp.ListPoint[0].Point_x && x < Temp.ListPoint[0].Point_x + Temp.MonstSize))//命中OBJree
                            {
                                GrassActCount(ListGrass[i], Temp.MonstSize, true);
                            }
                            else if (ListGrass[i] != null && (y == Temp.ListPoint[0].Point_y - 1 || y == Temp.ListPoint[0].Point_y + Temp.MonstSize) || (x == Temp.ListPoint[0].Point_x - 1 || x == Temp.ListPoint[0].Point_x + Temp.MonstSize))//命中Box
                            {
                                GrassActCount(ListGrass[i], Temp.MonstSize, true);
                            }
                        }
                    }
                    // Same cross test for mice, which are only flagged.
                    for (int i = 0; i < ListMouse.Count; i++)
                    {
                        MouseDataModel Temp = ListMouse[i].MouseDataModel;
                        if (ListMouse[i] != null)
                        {
                            if ((y >= Temp.ListPoint[0].Point_y && y < Temp.ListPoint[0].Point_y + Temp.MonstSize) || (x >= Temp.ListPoint[0].Point_x && x < Temp.ListPoint[0].Point_x + Temp.MonstSize))//命中OBJree
                            {
                                MouseActCount(ListMouse[i], Temp.MonstSize, true);
                            }
                            else if (ListMouse[i] != null && (y == Temp.ListPoint[0].Point_y - 1 || y == Temp.ListPoint[0].Point_y + Temp.MonstSize) || (x == Temp.ListPoint[0].Point_x - 1 || x == Temp.ListPoint[0].Point_x + Temp.MonstSize))//命中Box
                            {
                                MouseActCount(ListMouse[i], Temp.MonstSize, true);
                            }
                        }
                    }
                    // Same cross test for hit-counted barriers; the size is passed to
                    // FuncBattleSelf.
                    for (int i = 0; i < ListYanJiaTimes.Count; i++)
                    {
                        YanJiaTimesDataModel Temp = ListYanJiaTimes[i].YanJiaTimesDataModel;
                        if (ListYanJiaTimes[i] != null)
                        {
                            if ((y >= Temp.ListPoint[0].Point_y && y < Temp.ListPoint[0].Point_y + Temp.MonstSize) || (x >= Temp.ListPoint[0].Point_x && x < Temp.ListPoint[0].Point_x + Temp.MonstSize))//命中OBJree
                            {
                                YanJiaTimesActCount(ListYanJiaTimes[i], Temp.MonstSize, true);
                            }
                            else if (ListYanJiaTimes[i] != null && (y == Temp.ListPoint[0].Point_y - 1 || y == Temp.ListPoint[0].Point_y + Temp.MonstSize) || (x == Temp.ListPoint[0].Point_x - 1 || x == Temp.ListPoint[0].Point_x + Temp.MonstSize))//命中Box
                            {
                                YanJiaTimesActCount(ListYanJiaTimes[i], Temp.MonstSize, true);
                            }
                        }
                    }
                }
            }
        }

        //对九宫格进行影响
        public void ActLinePowerBattle(int x, int y)
        {
            // 3×3 burst centred on (x,y), applied to all four lists in turn.
            if (ListMonst != null)
            {
                for (int i = 0; i < ListMonst.Count; i++)
                {
                    MonsterPointID TempMonser = ListMonst[i].MonsterPointID;
                    if (ListMonst[i] != null)
                    {
                        // count is built per axis. Each of x-1, x, x+1 that lies on the 0..8 board
                        // adds one when x itself falls in the entry's columns; y and its rows work
                        // the same way. A burst at (4,6) on a size 2 boss in columns 4..5 and rows
                        // 2..3 gives 3 from x and 0 from y. At x 0 the off-board -1 is skipped, so
                        // the x part is 2.
                        int count = 0;
                        for (int j = x - 1; j <= x + 1; j++)
                        {
                            if (j >= 0 && j <= 8)
                            {
                                if (x >= TempMonser.ListPoint[0].Point_x && x < TempMonser.ListPoint[0].Point_x + TempMonser.MonstSize)
                                {
                                    count++;
                                }
                            }
                        }
                        for (int j = y - 1; j <= y + 1; j++)
                        {
                            if (j >= 0 && j <= 8)
                            {
                                if (y >= TempMonser.ListPoint[0].Point_y && y < TempMonser.ListPoint[0].Point_y + TempMonser.MonstSize )
                                {
                                    count++;
                                }
                            }
                        }
                        if (count > 0)
                        {
                            // The axis count is scaled by MonstSize. The (4,6) example passes 3 ×
                            // 2 = 6. A size 3 entry matched on both axes away from the edges takes
                            // (3+3) × 3 = 18.
                            ActCount(ListMonst[i], count * TempMonser.MonstSize, true);
                        }
                    }
                }
            }
            // Same per-axis count for grass, raising IsBattleGrass through GrassActCount.
            if (ListGrass != null)
            {
                for (int i = 0; i < ListGrass.Count; i++)
                {
                    GrassDataModel TempMonser = ListGrass[i].GrassDataModel;
                    if (ListGrass[i] != null)
                    {
                        int count = 0;
                        for (int j = x - 1; j <= x + 1; j++)
                        {
                            if (j >= 0 && j <= 8)
                            {
                                if (x >= TempMonser.ListPoint[0].Point_x && x < TempMonser.ListPoint[0].Point_x + TempMonser.MonstSize)
                                {
                                    count++;
                                }
                            }
                        }
                        for (int j = y - 1; j <= y + 1; j++)
                        {
                            if (j >= 0 && j <= 8)
                            {
                                if (y >= TempMonser.ListPoint[0].Point_y && y < TempMonser.ListPoint[0].Point_y + TempMonser.MonstSize)
                                {
                                    count++;
                                }
                            }
                        }
                        if (count > 0)
                        {
                            GrassActCount(ListGrass[i], count * TempMonser.MonstSize, true);
                        }
                    }
                }
            }
            // Same count for mice, though MouseActCount ignores it.
            if (ListMouse != null)
            {
                for (int i = 0; i < ListMouse.Count; i++)
                {
                    MouseDataModel TempMonser = ListMouse[i].MouseDataModel;
                    if (ListMouse[i] != null)
                    {
                        int count = 0;
                        for (int j = x - 1; j <= x + 1; j++)
                        {
                            if (j >= 0 && j <= 8)
                            {
                                if (x >= TempMonser.ListPoint[0].Point_x && x < TempMonser.ListPoint[0].Point_x + TempMonser.MonstSize)
                                {
                                    count++;
                                }
                            }
                        }
                        for (int j = y - 1; j <= y + 1; j++)
                        {
                            if (j >= 0 && j <= 8)
                            {
                                if (y >= TempMonser.ListPoint[0].Point_y && y < TempMonser.ListPoint[0].Point_y + TempMonser.MonstSize)
                                {
                                    count++;
                                }
                            }
                        }
                        if (count > 0)
                        {
                            MouseActCount(ListMouse[i], count * TempMonser.MonstSize, true);
                        }
                    }
                }
            }
            // Same count for hit-counted barriers, passed to FuncBattleSelf.
            if (ListYanJiaTimes != null)
            {
                for (int i = 0; i < ListYanJiaTimes.Count; i++)
                {
                    YanJiaTimesDataModel TempMonser = ListYanJiaTimes[i].YanJiaTimesDataModel;
                    if (ListYanJiaTimes[i] != null)
                    {
                        int count = 0;
                        for (int j = x - 1; j <= x + 1; j++)
                        {
                            if (j >= 0 && j <= 8)
                            {
                                if (x >= TempMonser.ListPoint[0].Point_x && x < TempMonser.ListPoint[0].Point_x + TempMonser.MonstSize)
                                {
                                    count++;
                                }
                            }
                        }
                        for (int j = y - 1; j <= y + 1; j++)
                        {
                            if (j >= 0 && j <= 8)
                            {
                                if (y >= TempMonser.ListPoint[0].Point_y && y < TempMonser.ListPoint[0].Point_y + TempMonser.MonstSize)
                                {
                                    count++;
                                }
                            }
                        }
                        if (count > 0)
                        {
                            YanJiaTimesActCount(ListYanJiaTimes[i], count * TempMonser.MonstSize, true);
                        }
                    }
                }
            }
        }
        //对xy<n的格子进行影响
        public void ActBoomPowerBattle(int x, int y,bool IsPower)
        {
            // Round blast at (x,y). For each footprint cell, the squared distance decides whether
            // it is inside, and count is the number of cells inside.
            if (ListMonst != null)
            {
                for (int i = 0; i < ListMonst.Count; i++)
                {
                    MonsterPointID TempMonser = ListMonst[i].MonsterPointID;
                    if (ListMonst[i] != null)
                    {
                        int count = 0;                        
                        foreach (Point point in ListMonst[i].MonsterPointID.ListPoint)
                        {
                            // Squared distance is kept, so the tests below compare against 9, 8
                            // and 4 rather than radii. Integer offsets within the blast give only
                            // 0, 1, 2, 4, 5, 8 or 9.
                            float MinR= Mathf.Pow((x - point.Point_x), 2) + Mathf.Pow((y - point.Point_y), 2);//求的是半径的平方
                            if(IsPower)
                            {
                                // Power blast: radius 3 minus squared distance 8. This drops the
                                // four (±2,±2) cells and keeps (±3,0), (0,±3), (±2,±1), (±1,±2)
                                // and everything nearer.
                                if (MinR <= 9 && MinR != 8)
                                {
                                    count++;
                                }
                            }
                            else
                            {
                                // Smaller blast: radius 2, which covers (±2,0), (0,±2), (±1,±1)
                                // and nearer cells.
                                if (MinR <= 4)
                                {
                                    count++;
                                }
                            }                           
                        }
                        // Size 2 boss at (3,3),(3,4),(4,3),(4,4) and a blast at (5,5): squared
                        // distances are 8, 5, 5, 2. That gives count 1 for the small blast and 3
                        // for the power blast, since 8 is excluded there. The hit is passed with
                        // IsPower true either way, so defence never zeroes it.
                        if (count > 0)
                        {
                            ActCount(ListMonst[i], count, true);
                        }
                    }
                }
            }
            // Same cell count for grass.
            if (ListGrass != null)
            {
                for (int i = 0; i < ListGrass.Count; i++)
                {
                    MonsterPointID TempMonser = ListGrass[i].GrassDataModel;
                    if (ListGrass[i] != null)
                    {
                        int count = 0;
                        foreach (Point point in ListGrass[i].GrassDataModel.ListPoint)
                        {
                            float MinR = Mathf.Pow((x - point.Point_x), 2) + Mathf.Pow((y - point.Point_y), 2);//求的是半径的平方
                            if (IsPower)
                            {
                                if (MinR <= 9 && MinR != 8)
                                {
                                    count++;
                                }
                            }
                            else
                            {
                                if (MinR <= 4)
                                {
                                    count++;
                                }
                            }
                        }
                        if (count > 0)
                        {
                            GrassActCount(ListGrass[i], count, true);
                        }
                    }
                }
            }
            // Same cell count for mice, only to flag them.
            if (ListMouse != null)
            {
                for (int i = 0; i < ListMouse.Count; i++)
                {
                    MouseDataModel TempMonser = ListMouse[i].MouseDataModel;
                    if (ListMouse[i] != null)
                    {
                        int count = 0;
                        foreach (Point point in ListMouse[i].MouseDataModel.ListPoint)
                        {
                            float MinR = Mathf.Pow((x - point.Point_x), 2) + Mathf.Pow((y - point.Point_y), 2);//求的是半径的平方
                            if (IsPower)
                            {
                                if (MinR <= 9 && MinR != 8)
                                {
                                    count++;
                                }
                            }
                            else
                            {
                                if (MinR <= 4)
                                {
                                    count++;
                                }
                            }
                        }
                        if (count > 0)
                        {
                            MouseActCount(ListMouse[i], count, true);
                        }
                    }
                }
            }
            // Same cell count for hit-counted barriers.
            if (ListYanJiaTimes != null)
            {
                for (int i = 0; i < ListYanJiaTimes.Count; i++)
                {
                    YanJiaTimesDataModel TempMonser = ListYanJiaTimes[i].YanJiaTimesDataModel;
                    if (ListYanJiaTimes[i] != null)
                    {
                        int count = 0;
                        foreach (Point point in ListYanJiaTimes[i].YanJiaTimesDataModel.ListPoint)
                        {
                            float MinR = Mathf.Pow((x - point.Point_x), 2) + Mathf.Pow((y - point.Point_y), 2);//求的是半径的平方
                            if (IsPower)
                            {
                                if (MinR <= 9 && MinR != 8)
                                {
                                    count++;
                                }
                            }
                            else
                            {
                                if (MinR <= 4)
                                {
                                    count++;
                                }
                            }
                        }
                        if (count > 0)
                        {
                            YanJiaTimesActCount(ListYanJiaTimes[i], count, true);
                        }
                    }
                }
            }
        }

        //全盘法术
        public void ActPowerMagicBattle()
        {
            // Whole-board spell with no coordinates. Each entry gets size² + 4 × size hits, its
            // footprint cells plus the cells along its four sides: size 1 gives 5, size 2 gives
            // 12, size 3 gives 21.
            if (ListMonst != null)
            {
                for (int i = 0; i < ListMonst.Count; i++)
                {
                    MonsterPointID TempMonser = ListMonst[i].MonsterPointID;
                    if (ListMonst[i] != null)
                    {
                        int count = ListMonst[i].MonsterPointID.MonstSize;                        
                        ActCount(ListMonst[i], count * count + count * 4, true);
                    }
                }
            }
            if (ListGrass != null)
            {
                for (int i = 0; i < ListGrass.Count; i++)
                {
                    GrassDataModel TempMonser = ListGrass[i].GrassDataModel;
                    if (ListGrass[i] != null)
                    {
                        int count = ListGrass[i].GrassDataModel.MonstSize;
                        GrassActCount(ListGrass[i], count * count + count * 4, true);
                    }
                }
            }
            if (ListMouse != null)
            {
                for (int i = 0; i < ListMouse.Count; i++)
                {
                    MouseDataModel TempMonser = ListMouse[i].MouseDataModel;
                    if (ListMouse[i] != null)
                    {
                        int count = ListMouse[i].MouseDataModel.MonstSize;
                        MouseActCount(ListMouse[i], count * count + count * 4, true);
                    }
                }
            }
            if (ListYanJiaTimes != null)
            {
                for (int i = 0; i < ListYanJiaTimes.Count; i++)
                {
                    YanJiaTimesDataModel TempMonser = ListYanJiaTimes[i].YanJiaTimesDataModel;
                    if (ListYanJiaTimes[i] != null)
                    {
                        int count = ListYanJiaTimes[i].YanJiaTimesDataModel.MonstSize;
                        YanJiaTimesActCount(ListYanJiaTimes[i], count * count + count * 4, true);
                    }
                }
            }
        }

        //延迟计时器
        public IEnumerator WaitTimeHp(GameObject TarObj, int Size, int Hp, int times)
        {
            // Coroutine that shows times popups of Hp on the target, 0.05 s apart. It is used for
            // multi-hit damage so the numbers appear in sequence.
            for (int i = 0; i < times; i++)
            {
                // Unity's overloaded null check makes a destroyed target compare equal to null.
                // From then on, the remaining turns run with no popup and no wait.
                if (TarObj != null)
                {
                    GameManager.MyStartCoroutine(Singleton<HPPopup>.Instance.ShowHP(TarObj.transform, Hp, Size));
                    yield return new WaitForSeconds(0.05f);
                }
            }
        }
        public void ChessTimeHp(GameObject TarObj, int Size, int Hp, int times)
        {
            // Runs in the same frame as its caller: every popup goes through ChessShowHP at once.
            // The damage methods call it only with times 1.
            for (int i = 0; i < times; i++)
            {
                if (TarObj != null)
                {
                    Singleton<HPPopup>.Instance.ChessShowHP(TarObj.transform, Hp, Size);
                }
            }
        }

        //普通延迟计时器
        public IEnumerator WaitTime(MonstBattleData monstbattledata,int Hp, int times)
        {
            // Hurt or death sequence for one boss, started from ActMonstBattleData. It does
            // nothing if the body has already been destroyed.
            if (monstbattledata.MonstObj != null)
            {
                // Raised first, so ActMonstBattleData starts no further WaitTime for this boss
                // until one of the branches below lowers it.
                monstbattledata.bIsAgain = true;
                //获得属性
                BaseMonsterItem skillitem = ObjetExtensions.FindItem<BaseMonsterItem>(LuaHelper.GetDataManager().mBaseMonsterList, monstbattledata.MonsterPointID.Monster, "ID");
                //普通怪有一个保护血皮，
                if (monstbattledata.MonsterHP > 0)
                {
                    // With HP above 0, the hurt animation, the hit sounds and the break effect
                    // play; the MonDef sound comes from the table row looked up above.
                    monstbattledata.MonstObj.GetComponent<AnimationController>().Oni_hurt();
                    LuaHelper.GetMusicManager().GanelBattleMon(54);
                    //破块特效                
                    MainGameManager.ChessEffectSpawner.BattleMonstEff(monstbattledata.MonstObj.transform.localPosition);
                    LuaHelper.GetMusicManager().MonstBattle(skillitem.MonDef);
                }
                //死亡判断
                if (monstbattledata.MonsterHP <= 0)
                {
                    // The death path needs both the body and its HP bar to be present; otherwise
                    // nothing further happens here.
                    if (monstbattledata.MonstObj)
                    {
                        if (monstbattledata.MonstHpObj.gameObject != null)
                        {
                            // IsMonstDeading stays true through the 1.5-second wait below and is
                            // lowered only after the entry is removed.
                            MainGameManager.BattleMgr.IsMonstDeading = true;//开启怪物死亡冷却
                            MainGameManager.ChessEffectSpawner.MonstEffDied(monstbattledata.MonstObj.transform.localPosition);
                            monstbattledata.MonstObj.GetComponent<AnimationController>().Oni_death();
                            LuaHelper.GetMusicManager().Play(skillitem.MonDie);
                            Singleton<StatisticalChessData>.Instance.AddMonst(1);//增加统计数  
                            
                            LuaHelper.GetDataManager().m_nMonsterDead++;//杀死怪物
                            Singleton<HeroSkillManager>.Instance.CheckHeroPassiveSkill();//怪物死亡的时候检查一次被动技能
                            // The boss stays in ListMonst during this wait, so later strikes can
                            // still reach it and lower its HP further.
                            yield return new WaitForSeconds(1.5f);

                            //清除棋盘数据格子
                            MainGameManager.PlayInfoData.ChangeMapData(monstbattledata.MonsterPointID.ListPoint);
                            // Board cells are handed to ChangeMapData first, then the manager
                            // receives this boss's Monster ID.
                            MainGameManager.BattleMgr.BattleBoss(monstbattledata.MonsterPointID.Monster);//通知管理器怪物丢失数量
                            monstbattledata.bIsAgain = false;

                            //怪物生命周期结束
                            UnityEngine.Object.Destroy(monstbattledata.MonstObj);
                            UnityEngine.Object.Destroy(monstbattledata.MonstHpObj.gameObject);
                            // Removal happens only after the wait, outside the Act* loops that
                            // index ListMonst, so those loops never see the list shrink while they
                            // run.
                            ListMonst.Remove(monstbattledata);
                            MainGameManager.BattleMgr.IsMonstDeading = false;//关闭怪物死亡冷却
                        }
                    }
                }
                else
                {
                    monstbattledata.bIsAgain = false;
                }
            }
        }
        /// <summary>
        /// Grass version of WaitTime. It plays no table sounds, does not raise the kill counter,
        /// does not check passive skills and does not call BattleBoss; it adds a grass statistic
        /// instead.
        /// </summary>
        public IEnumerator GrassWaitTime(GrassBattleData monstbattledata, int Hp, int times)
        {
            if (monstbattledata.MonstObj != null)
            {
                AnimatorStateInfo animatorInfo;
                // Raised at the start so GrassActMonstBattleData starts no second GrassWaitTime
                // while this one runs.
                monstbattledata.bIsAgain = true;           
                animatorInfo = monstbattledata.MonstObj.GetComponent<AnimationController>().m_Animator.GetCurrentAnimatorStateInfo(0);
                SoulGrassItem skillitem = ObjetExtensions.FindItem<SoulGrassItem>(LuaHelper.GetDataManager().mSoulGrassList, monstbattledata.GrassDataModel.Monster, "ID");
                //普通怪有一个保护血皮，
                if (monstbattledata.MonsterHP > 0)
                {
                    monstbattledata.MonstObj.GetComponent<AnimationController>().Oni_hurt();
                    //破块特效
                    MainGameManager.ChessEffectSpawner.BattleMonstEff(monstbattledata.MonstObj.transform.localPosition);
                    // Surviving grass plays the hurt animation, the hit effect and a fixed grass
                    // hit sound.
                    LuaHelper.GetMusicManager().BattleGrass(157);
                }
                //死亡判断
                if (monstbattledata.MonsterHP <= 0)
                {
                    // The death path is taken whenever HP is at or below 0, including HP pushed
                    // negative by the direct subtraction above.
                    if (monstbattledata.MonstObj.gameObject != null)
                    {
                        MainGameManager.BattleMgr.IsMonstDeading = true;//开启怪物死亡冷却
                        MainGameManager.ChessEffectSpawner.MonstEffDied(monstbattledata.MonstObj.transform.localPosition);
                        monstbattledata.MonstObj.GetComponent<AnimationController>().Oni_death();
                        LuaHelper.GetMusicManager().GrassDied(158);
                        Singleton<StatisticalChessData>.Instance.AddGrass(1);//增加统计数                                             
                        // Same 1.5-second delay as for bosses before the board cells and objects
                        // are cleared.
                        yield return new WaitForSeconds(1.5f);

                        //清除棋盘数据格子
                        MainGameManager.PlayInfoData.ChangeMapData(monstbattledata.GrassDataModel.ListPoint);
                        monstbattledata.bIsAgain = false;

                        //怪物生命周期结束
                        UnityEngine.Object.Destroy(monstbattledata.MonstObj);
                        UnityEngine.Object.Destroy(monstbattledata.MonstHpObj.gameObject);
                        // Removed only after the wait, so ChooseActGrassBattleData can still see
                        // the dying grass during that time.
                        ListGrass.Remove(monstbattledata);
                        MainGameManager.BattleMgr.IsMonstDeading = false;//关闭怪物死亡冷却
                    }
                }
                else
                {
                    monstbattledata.bIsAgain = false;
                }
            }
        }
        /// <summary>
        /// Level-down sequence for a hit-counted barrier once GetLastTimes() is 0 or below. Each
        /// run removes one size level.
        /// </summary>
        public IEnumerator YanJiaTimesWaitTime(YanJTimesBattleData monstbattledata)
        {
            if (monstbattledata.MonstObj != null)
            {
                // Raised for the whole sequence. It is lowered again only when the barrier
                // survives at a smaller size, or when hits remain.
                monstbattledata.bIsAgain = true;
                if (monstbattledata.GetLastTimes() <= 0)
                {
                    if (monstbattledata.MonstObj)
                    {
                        monstbattledata.MonstObj.GetComponent<AnimationController>().Oni_crack();
                        //破块特效
                        MainGameManager.ChessEffectSpawner.BattleYanJiaEff(monstbattledata.MonstObj.transform.localPosition);
                        LuaHelper.GetMusicManager().Play(55);
                        if (monstbattledata != null && monstbattledata.MonstObj != null)
                        {
                            Singleton<StatisticalChessData>.Instance.AddYanJ(1);
                            //结界缩小一级
                            monstbattledata.YanJiaTimesDataModel.MonstSize--;
                            // Size and Monster both drop by one. The new Monster value is used
                            // below as the YanJItem ID for the smaller barrier, so levels are read
                            // from consecutive IDs: 205 at size 3 becomes 204 at size 2.
                            monstbattledata.YanJiaTimesDataModel.Monster--;
                            // Waits 0.5 s for the crack animation before the board data changes.
                            yield return new WaitForSeconds(0.5f);//延迟动画
                            //清除棋盘数据格子
                            MainGameManager.PlayInfoData.ChangeMapData(monstbattledata.YanJiaTimesDataModel.ListPoint, monstbattledata.YanJiaTimesDataModel.ListPoint[0], monstbattledata.YanJiaTimesDataModel.MonstSize);
                            //重置棋盘范围检查器
                            monstbattledata.BattleMin = monstbattledata.YanJiaTimesDataModel.ListPoint[0].Point_x + monstbattledata.YanJiaTimesDataModel.ListPoint[0].Point_y - 1;
                            // The band is rebuilt from the anchor ListPoint[0] and the new size.
                            // Anchor (2,3) with new size 2 gives min 4 and max 2 + 2 + 3 + 1 = 8,
                            // the same values InitMonst gives a 2×2 square there.
                            monstbattledata.BattleMax = monstbattledata.YanJiaTimesDataModel.ListPoint[0].Point_x + (2 * (monstbattledata.YanJiaTimesDataModel.MonstSize - 1)) + monstbattledata.YanJiaTimesDataModel.ListPoint[0].Point_y + 1;
                            // The old body is kept here so it can be destroyed after its
                            // replacement spawns; its count label is a child and goes with it.
                            GameObject Temp = monstbattledata.MonstObj;
                            if (monstbattledata.YanJiaTimesDataModel.MonstSize > 0)
                            {
                                // Spawns a new body and label for the smaller level under the same
                                // parent and overwrites MonstObj.
                                LoadYanJiaTimesInit(monstbattledata.MonstObj.transform.parent, monstbattledata);
                                //重置敌人击破条件时间
                                YanJItem yangjiaItem = ObjetExtensions.FindItem<YanJItem>(LuaHelper.GetDataManager().mYanJList, monstbattledata.YanJiaTimesDataModel.Monster, "ID");
                                // The required hit count is reset from the smaller level's table
                                // row.
                                monstbattledata.SetNeedTimes(yangjiaItem.YanJiaTimes1);
                                monstbattledata.bIsAgain = false;                        
                            }
                            else
                            {
                                // At size 0 the entry leaves ListYanJiaTimes, and no replacement
                                // object is spawned.
                                ListYanJiaTimes.Remove(monstbattledata);
                                monstbattledata = null;
                            }
                            // Both counters rise once per level broken, whether or not the barrier
                            // survives.
                            LuaHelper.GetDataManager().mYanJia3NumBL++;
                            LuaHelper.GetDataManager().mYanJia3NumLEWW++;
                            //结界死亡检查
                            EventCore.dispathRMetaEventByParms("G_Event_CheckHeroPassiveSkill");
                            // The old body is destroyed 0.3 s after the passive-skill event.
                            yield return new WaitForSeconds(0.3f);
                            //怪物生命周期结束

                            UnityEngine.Object.Destroy(Temp);//防止出现BUG
                        }
                    }
                }
                else
                {
                    // Hits remain, so nothing breaks and the flag is simply lowered again.
                    monstbattledata.bIsAgain = false;
                }
            }
        }
        //延迟计时器L
        public IEnumerator WaitTime(YanJiaBattleData yanjiabattledata)
        {
            // Plain barrier break. There is no hit-count check here: each run shrinks the barrier
            // by one level.
            if (yanjiabattledata.YanJiaObj != null)
            {
                yanjiabattledata.YanJiaObj.GetComponent<AnimationController>().Oni_crack();
                //破块特效
                MainGameManager.ChessEffectSpawner.BattleYanJiaEff(yanjiabattledata.YanJiaObj.transform.localPosition);


                // Repeats the body check made above, after the crack animation and effect have
                // started.
                if (yanjiabattledata != null && yanjiabattledata.YanJiaObj != null)
                {
                    Singleton<StatisticalChessData>.Instance.AddYanJ(1);
                    //结界缩小一级
                    yanjiabattledata.MonsterPointID.MonstSize--;
                    // As with hit-counted barriers, the decremented Monster value selects the next
                    // level's YanJItem in LoadYanJiaInit.
                    yanjiabattledata.MonsterPointID.Monster--;                  
                    //清除棋盘数据格子
                    MainGameManager.PlayInfoData.ChangeMapData(yanjiabattledata.MonsterPointID.ListPoint, yanjiabattledata.MonsterPointID.ListPoint[0], yanjiabattledata.MonsterPointID.MonstSize);
                    // The old object is kept for a delayed destroy. LoadYanJiaInit replaces
                    // YanJiaObj only while size stays above 0.
                    GameObject Temp = yanjiabattledata.YanJiaObj;
                    if (yanjiabattledata.MonsterPointID.MonstSize > 0)
                    {
                        LoadYanJiaInit(yanjiabattledata.YanJiaObj.transform.parent, yanjiabattledata);
                    }
                    LuaHelper.GetMusicManager().Play(55);
                    // 0.8 s for the break animation, then the old object is destroyed. At size 0
                    // nothing replaces it.
                    yield return new WaitForSeconds(0.8f);//延迟动画
                    UnityEngine.Object.Destroy(Temp);//防止出现BUG
                    LuaHelper.GetDataManager().mYanJia3NumBL++;
                    LuaHelper.GetDataManager().mYanJia3NumLEWW++;
                    //结界死亡检查
                    EventCore.dispathRMetaEventByParms("G_Event_CheckHeroPassiveSkill");



                    if (yanjiabattledata.MonsterPointID.MonstSize <= 0)
                    {
                        yanjiabattledata = null;
                    }
                }
            }
        }


        //判断点是否范围内
        private bool OnRoundPoint(int x, int y, List<Point> listpoint)
        {
            // Box from ListPoint[0] to the last point, grown by one cell on every side. For
            // (2,3)..(3,4) it accepts x 1..4 and y 2..5. It relies on the first and last points
            // being the low and high corners.
            if (x >= (listpoint[0].Point_x - 1) && x <= listpoint[listpoint.Count - 1].Point_x + 1 && y >= (listpoint[0].Point_y - 1) && y <= listpoint[listpoint.Count - 1].Point_y + 1)
            {
                return true;
            }
            return false;
        }

        //加载怪物资源
        public void LoadMonster(Transform MonstTra)
        {
            // Needs InitMonst to have filled ListMonst. Spawns one body and one HP bar per entry,
            // both under MonstTra.
            foreach (MonstBattleData Mons in ListMonst)
            {
                //創建怪物
                BaseMonsterItem monsterItem = ObjetExtensions.FindItem<BaseMonsterItem>(LuaHelper.GetDataManager().mBaseMonsterList, Mons.MonsterPointID.Monster, "ID");
                //獲取怪物
                string path = "ResExport/ItemRes/Monster/" + monsterItem.ResName;
                GameObject go = LuaHelper.GetPanelManager().GetObjAssetBundleObj(path);
                // AnimationController is added at spawn time; WaitTime later fetches it to play
                // the hurt and death animations.
                Mons.MonstObj = UnityEngine.Object.Instantiate(go).AddComponent<AnimationController>().gameObject;
                go = LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/ItemRes/HpProgress");
                // MonstHp is added to the HP bar prefab; the damage methods call PreHp on it and
                // read DefanceStep from it.
                Mons.MonstHpObj = UnityEngine.Object.Instantiate(go).AddComponent<MonstHp>().GetComponent<MonstHp>();
                Mons.MonstObj.transform.parent = MonstTra;
                Mons.MonstHpObj.transform.parent = MonstTra;
                // Maps board cells to local space at 78 units per cell, with cell 4 at 0, so the
                // 9×9 board is centred on the parent. Anchor (2,3) gives (-156, -78).
                Vector3 Pos = new Vector3(Mons.MonsterPointID.ListPoint[0].Point_x - 4, Mons.MonsterPointID.ListPoint[0].Point_y - 4, 0) * 78;
                // Half the extra width of a multi-cell body, using integer division: 0 for size 1,
                // 39 for size 2, 78 for size 3. It moves the body to the footprint centre, while
                // the HP bar stays at the anchor cell.
                int Buff = (Mons.MonsterPointID.MonstSize - 1) * 78 / 2;
                // Bosses sit at z 200; grass, mice and barriers use 0.
                Mons.MonstObj.transform.localPosition = Pos + new Vector3(Buff, Buff, 200);
                Mons.MonstObj.transform.localScale = Vector3.one * Mons.MonsterPointID.MonstSize;
                Mons.MonstHpObj.transform.localPosition = Pos;
                Mons.MonstHpObj.transform.localScale = Vector3.one;
                Mons.MonstHpObj.SetSpr(Mons.MonsterPointID.MonstSize);
                // The bar starts from the current and maximum HP set in InitMonst.
                Mons.MonstHpObj.PreHp(Mons.MonsterHP, Mons.MonsterHPCount);
            }
        }

        //加载结界资源
        public void LoadYanJia(Transform YanjiaTra)
        {         
            // Spawns each plain barrier under YanjiaTra through LoadYanJiaInit.
            foreach (YanJiaBattleData yanjia in ListYanJia)
            {
                //獲取結界
                LoadYanJiaInit(YanjiaTra, yanjia);
            }
        }
        public void LoadYanJiaTimes(Transform YanjiaTra)
        {           
            // Spawns each hit-counted barrier, with its count label, through LoadYanJiaTimesInit.
            foreach (YanJTimesBattleData yanjia in ListYanJiaTimes)
            {
                //獲取結界
                LoadYanJiaTimesInit(YanjiaTra, yanjia);
            }
        }

        //加载灵草资源
        public void LoadGrass(Transform GrassTra)
        {                  
            // Same layout as LoadMonster, using the mSoulGrassList row and the SoulGrass folder.
            foreach (GrassBattleData Grass in ListGrass)
            {
                //創建灵草               
                SoulGrassItem grassItem = ObjetExtensions.FindItem<SoulGrassItem>(LuaHelper.GetDataManager().mSoulGrassList, Grass.GrassDataModel.Monster, "ID");
                //獲取灵草
                string path = "ResExport/ItemRes/SoulGrass/" + grassItem.GrassResName;
                GameObject go = LuaHelper.GetPanelManager().GetObjAssetBundleObj(path);
                Grass.MonstObj = UnityEngine.Object.Instantiate(go).AddComponent<AnimationController>().gameObject;
                go = LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/ItemRes/HpProgress");
                Grass.MonstHpObj = UnityEngine.Object.Instantiate(go).AddComponent<MonstHp>().GetComponent<MonstHp>();
                Grass.MonstObj.transform.parent = GrassTra;
                Grass.MonstHpObj.transform.parent = GrassTra;
                Vector3 Pos = new Vector3(Grass.GrassDataModel.ListPoint[0].Point_x - 4, Grass.GrassDataModel.ListPoint[0].Point_y - 4, 0) * 78;
                int Buff = (Grass.GrassDataModel.MonstSize - 1) * 78 / 2;
                // Uses the same centring offset as bosses, but at z 0.
                Grass.MonstObj.transform.localPosition = Pos + new Vector3(Buff, Buff, 0);
                Grass.MonstObj.transform.localScale = Vector3.one * Grass.GrassDataModel.MonstSize;
                Grass.MonstHpObj.transform.localPosition = Pos;
                Grass.MonstHpObj.transform.localScale = Vector3.one;
                Grass.MonstHpObj.SetSpr(Grass.GrassDataModel.MonstSize);
                Grass.MonstHpObj.PreHp(Grass.MonsterHP, Grass.MonsterHPCount);
            }
        }

        //加载烟尘兽资源
        public void LoadMouse(Transform MouseTra)
        {
            // Mice also look up mSoulGrassList and the SoulGrass folder, using the mouse's Monster
            // ID.
            foreach (MouseBattleData Mouse in ListMouse)
            {
                //獲取烟尘兽
                SoulGrassItem mouseItem = ObjetExtensions.FindItem<SoulGrassItem>(LuaHelper.GetDataManager().mSoulGrassList, Mouse.MouseDataModel.Monster, "ID");
                //獲取灵草
                string path = "ResExport/ItemRes/SoulGrass/" + mouseItem.GrassResName;
                GameObject go = LuaHelper.GetPanelManager().GetObjAssetBundleObj(path);
                Mouse.MonstObj = UnityEngine.Object.Instantiate(go).AddComponent<AnimationController>().gameObject;
                go = LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/ItemRes/HpProgress");
                // The HP bar prefab gets MouseEvent instead of MonstHp. Its background sprite and
                // foreground are turned off, and PreHp is never called for mice.
                Mouse.MonstHpObj = UnityEngine.Object.Instantiate(go).AddComponent<MouseEvent>().GetComponent<MouseEvent>();
                Mouse.MonstHpObj.transform.FindChild("ProgressBar/Background").GetComponent<UISprite>().enabled = false;
                Mouse.MonstHpObj.transform.FindChild("ProgressBar/Foreground").gameObject.SetActive(false);
                Mouse.MonstObj.transform.parent = MouseTra;
                Mouse.MonstHpObj.transform.parent = MouseTra;
                Vector3 Pos = new Vector3(Mouse.MouseDataModel.ListPoint[0].Point_x - 4, Mouse.MouseDataModel.ListPoint[0].Point_y - 4, 0) * 78;
                int Buff = (Mouse.MouseDataModel.MonstSize - 1) * 78 / 2;
                Mouse.MonstObj.transform.localPosition = Pos + new Vector3(Buff, Buff, 0);
                Mouse.MonstObj.transform.localScale = Vector3.one * Mouse.MouseDataModel.MonstSize;
                Mouse.MonstHpObj.transform.localPosition = Pos;
                Mouse.MonstHpObj.transform.localScale = Vector3.one;
                // The idle animation is chosen by the data model's State.
                Mouse.MonstObj.GetComponent<AnimationController>().OnAni_Idle_x(Mouse.MouseDataModel.State);
                Mouse.MonstHpObj.SetSpr(Mouse.MouseDataModel.MonstSize);
            }
        }

        /// <summary>
        /// Spawns and places one plain barrier from its current Monster ID and size. WaitTime also
        /// calls it to spawn the next smaller level. It returns the object it was given.
        /// </summary>
        public YanJiaBattleData LoadYanJiaInit(Transform YanjiaTra, FendaFen.YanJiaBattleData yanjiabattledata)
        {
            //獲取結界
            YanJItem yanjiaItem = ObjetExtensions.FindItem<YanJItem>(LuaHelper.GetDataManager().mYanJList, yanjiabattledata.MonsterPointID.Monster, "ID");
            //結界路徑
            GameObject go = LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/ItemRes/Obstruction/" + yanjiaItem.JgImage);
            // YanJia and AnimationController are both added at spawn time; WaitTime later uses the
            // controller for the crack animation.
            yanjiabattledata.YanJiaObj = UnityEngine.Object.Instantiate(go).AddComponent<YanJia>().gameObject;
            yanjiabattledata.YanJiaObj.AddComponent<AnimationController>();
            yanjiabattledata.YanJiaObj.transform.parent = YanjiaTra;
            Vector3 Pos = new Vector3(yanjiabattledata.MonsterPointID.ListPoint[0].Point_x - 4, yanjiabattledata.MonsterPointID.ListPoint[0].Point_y - 4, 0) * 78;
            int Buff = (yanjiabattledata.MonsterPointID.MonstSize - 1) * 78 / 2;
            yanjiabattledata.YanJiaObj.transform.localPosition = Pos + new Vector3(Buff, Buff, 0);
            yanjiabattledata.YanJiaObj.transform.localScale = Vector3.one * yanjiabattledata.MonsterPointID.MonstSize;
            // Caches the YanJia component added above on the data object.
            yanjiabattledata.YanJia = yanjiabattledata.YanJiaObj.GetComponent<YanJia>();
            return yanjiabattledata;
        }

        /// <summary>
        /// Hit-counted version of LoadYanJiaInit. It also builds a number label as a child of the
        /// body.
        /// </summary>
        public YanJTimesBattleData LoadYanJiaTimesInit(Transform YanjiaTra, FendaFen.YanJTimesBattleData yanjiabattledata)
        {
            //獲取結界
            YanJItem yanjiaItem = ObjetExtensions.FindItem<YanJItem>(LuaHelper.GetDataManager().mYanJList, yanjiabattledata.YanJiaTimesDataModel.Monster, "ID");
            //結界路徑
            GameObject go = LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/ItemRes/Obstruction/" + yanjiaItem.JgImage);
            yanjiabattledata.MonstObj = UnityEngine.Object.Instantiate(go).AddComponent<YanJiaTimes>().gameObject;
            yanjiabattledata.MonstObj.AddComponent<AnimationController>();
            yanjiabattledata.MonstObj.transform.parent = YanjiaTra;
            //添加台面层级
            #region 添加台面层级
            yanjiabattledata.YanjiaTimeLabel = UnityEngine.Object.Instantiate(LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/ItemRes/YanJTimesTitle")) as GameObject;
            // The label is parented before the body's scale is set, so the body's size multiplies
            // the label's local scale set below.
            yanjiabattledata.YanjiaTimeLabel.transform.parent = yanjiabattledata.MonstObj.transform;
            // The label panel's starting render queue is fixed at 3001.
            yanjiabattledata.YanjiaTimeLabel.GetComponent<UIPanel>().startingRenderQueue = 3001;
            yanjiabattledata.YanjiaTimeLabel.transform.localPosition = new Vector3(-28f, -30f, -5);
            // Shows the table's full YanJiaTimes1 for this level, not a running remainder.
            yanjiabattledata.YanjiaTimeLabel.GetComponentInChildren<UILabel>().text = yanjiaItem.YanJiaTimes1.ToString();
            // Local scale is 2.5 − 0.5 × size: 2 at size 1, 1.5 at size 2, 1 at size 3. Multiplied
            // by the body's scale, the label ends up at 2, 3 and 3.
            yanjiabattledata.YanjiaTimeLabel.transform.localScale = Vector3.one * (-0.5f * yanjiabattledata.YanJiaTimesDataModel.MonstSize + 2.5f);
            #endregion

            Vector3 Pos = new Vector3(yanjiabattledata.YanJiaTimesDataModel.ListPoint[0].Point_x - 4, yanjiabattledata.YanJiaTimesDataModel.ListPoint[0].Point_y - 4, 0) * 78;
            int Buff = (yanjiabattledata.YanJiaTimesDataModel.MonstSize - 1) * 78 / 2;
            yanjiabattledata.MonstObj.transform.localPosition = Pos + new Vector3(Buff, Buff, 0);
            yanjiabattledata.MonstObj.transform.localScale = Vector3.one * yanjiabattledata.YanJiaTimesDataModel.MonstSize;
            // Caches the YanJiaTimes component added above on the data object.
            yanjiabattledata.YanJiaTimes = yanjiabattledata.MonstObj.GetComponent<YanJiaTimes>();
            return yanjiabattledata;
        }

        
        //选择走禁咒用来出怪的怪
        public bool ChooseActMouseBattleData()
        {
            // Round-end step for mice. It returns false only when ListMouse is empty and true
            // otherwise.
            bool IsChooseAct = false;
            if (ListMouse == null || ListMouse.Count == 0)
            {
                return IsChooseAct;
            }
            // The slot list is rebuilt from scratch each round, before any mouse is processed.
            ListMouseSlot.Clear();
            
            for (int i = 0; i < 9; i++)
            {
                for (int j = 0; j < 9; j++)
                {
                    // A slot qualifies only if it holds a piece, is not locked, passes IsChess and
                    // is not already changing type.
                    if (MainGameManager.ChessPiecesSpawner.ChessGribScript[i, j] != null && !MainGameManager.ChessPiecesSpawner.ChessGribScript[i, j].IsLock && MainGameManager.ChessController.IsChess
                        (MainGameManager.ChessPiecesSpawner.ChessGribScript[i, j])&&!MainGameManager.ChessPiecesSpawner.ChessGribScript[i, j].IsChangeType)
                    {
                        ListMouseSlot.Add(MainGameManager.ChessPiecesSpawner.ChessGribScript[i, j]);
                    }
                }
            }            
            List<MouseBattleData> TempActMouseBattleDatas = new List<MouseBattleData>();
            foreach (MouseBattleData Mouse in ListMouse)
            {
                // A mouse with no hit this round gets AddTag. A hit mouse skips it once and has
                // its flag cleared, so it is tagged next round unless it is hit again.
                if (!Mouse.bIsAgain)
                {
                    Mouse.AddTag();
                }
                else
                {
                    Mouse.bIsAgain = false;
                }
                IsChooseAct = true;
            }
            // After tagging, refreshes the access-path objects for the current sub-mission's map,
            // using the same 1-based index.
            MainGameManager.PlayinfoSpawner.InitChessAccessPathObj(MainGameManager.PlayInfoData.mListMapScecond[LuaHelper.GetDataManager().mCache.SubMissIndex - 1], false);
            return IsChooseAct;
        }

        //选择到发芽灵草，然后进行发芽
        public bool ChooseActGrassBattleData()
        {
            // Round-end step for grass. It returns true when at least one selected grass had a
            // FuncChangeChessType to run.
            bool IsChooseAct = false;
            if (ListGrass == null || ListGrass.Count == 0)
            {
                return IsChooseAct;
            }
            //进行系数更新（也代表这个轮次结束，下个轮次开始）
            ListActGrassBattleData.Clear();
            // Pool of non-Type-0 grass with pieces; at most one of them is chosen per round.
            List<GrassBattleData> TempActListGrassBattleData = new List<GrassBattleData>();
            foreach (GrassBattleData Grass in ListGrass)
            {
                // The round callback runs for every grass before its ListChess is read below.
                if(Grass.FuncGrassRoundChess != null)
                {
                    Grass.FuncGrassRoundChess();
                }
                if(Grass.ListChess .Count >0)
                {
                    // Type 0 grass with at least one piece is always selected; other types go into
                    // the random pool.
                    if(Grass.GrassDataModel .Type == 0)
                    {
                        ListActGrassBattleData.Add(Grass);
                    }
                    else
                    {                        
                        TempActListGrassBattleData.Add(Grass);
                    }
                }               
            }
            //策划让结晶草优先与野草
            if (TempActListGrassBattleData.Count > 0 && !MainGameManager.BattleMgr.IsBattleGrass)
            {
                // Random.Range with ints excludes the upper bound, so rIndex is always a valid
                // index. The whole pick is skipped while IsBattleGrass is set by any grass hit.
                int rIndex = UnityEngine.Random.Range(0, TempActListGrassBattleData.Count);
                ListActGrassBattleData.Add(TempActListGrassBattleData[rIndex]);
            }
            // Only selected grass whose FuncChangeChessType is set acts and counts toward the
            // result.
            foreach (GrassBattleData Grass in ListActGrassBattleData)
            {                
                if (Grass.FuncChangeChessType != null)
                {
                    Grass.FuncChangeChessType();
                    IsChooseAct = true;                    
                }
            }           
            return IsChooseAct;
        }
    }
}
