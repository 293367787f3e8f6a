/*
 * Builds one end-of-level statistics record from battle, monster, item and player state held by
 * the game's managers, and serializes the whole object to JSON for
 * PlayingGameLogStatisticalManager. ReSet creates a fresh data record. SetExitType stamps the exit
 * type and calls SetLog to fill and queue the record, then saves it and sends it when the network
 * is connected. SetUseMainSkillTimes bumps a counter in the same record during play, so it also
 * needs ReSet to have run first.
 */
namespace FendaFen
{
    using Framework;
    using Framework.Manager;
    using Framework.Utils;
    using LitJson;
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class PlayingLogData
    {
        /// <summary>
        /// Record filled by SetLog. It is null until ReSet runs, and every other method
        /// dereferences it.
        /// </summary>
        public data data;
        /// <summary>
        /// The game and log fields are public, so they are serialized alongside data when SetLog
        /// passes the whole object to JsonMapper.
        /// </summary>
        public string game = "gjmmx";
        public string log = "gamelevel";

        public PlayingLogData()
        {
        }

        public void ReSet()
        {
            // Replaces the record wholesale, discarding everything written for a previous level.
            this.data = new data();
        }

        public void SetLog()
        {
            PlayingGameLogStatisticalManager playingGameLogStatisticalManager = MainGameManager.PlayingGameLogStatisticalManager;
            BattleManager battleMgr = MainGameManager.BattleMgr;
            this.data.logtime = DateTime.Now.ToString("yyyy-MM-dd/HH:mm:ss");
            this.data.starttime = MainGameManager.PlayInfoData.StartChessGame.ToString("yyyy-MM-dd/HH:mm:ss");
            this.data.sid = LoginCore.Instance.LoginInfo.Zone.ZoneId.ToString();
            this.data.uid = LoginCore.Instance.LoginInfo.Pid;
            this.data.username = LuaHelper.GetDataManager().GetUserName();
            this.data.c_role_have = LuaHelper.GetDataManager().hasRecommendRole();
            this.data.content.levelhigh = LuaHelper.GetDataManager().GetOpenStageID().ToString();
            this.data.content.levelid = LuaHelper.GetDataManager().SelectSubLevel.ToString();
            // SubMissIndex is used one-based, so index 1 reads the first clearance target.
            // Step-limited targets log the step count and a zero time, and all others log elapsed
            // time and zero steps.
            if (battleMgr.ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].BattleType == LimiteType.Battle_Step)
            {
                this.data.content.timeconsume = "0";
                this.data.content.step = battleMgr.PlayingCountStep.ToString();
            }
            else
            {
                // Whole seconds since the game started, truncated: 95.8 seconds is logged as "95".
                this.data.content.timeconsume = ((int) (DateTime.Now - MainGameManager.PlayInfoData.StartChessGame).TotalSeconds).ToString();
                this.data.content.step = "0";
            }
            this.data.content.score = MainGameManager.BattleMgr.BattleScoreCount.ToString();
            this.data.content.star = MainGameManager.BattleMgr.ManyStars().ToString();
            // Only collection (BattleGetChess) and drop (BattleDrop) targets report per-item
            // progress.
            if ((battleMgr.ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].GameType == ClearanceType.BattleGetChess) || (battleMgr.ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].GameType == ClearanceType.BattleDrop))
            {
                foreach (ChessTypeData data2 in battleMgr.ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].ListGetChessClear)
                {
                    if (data2.TypeItem == GetTypeItem.TypeFirst)
                    {
                        _item _item = new _item();
                        // First-kind targets map to 100 plus ChessTypeOrCount, so 3 becomes "103".
                        // The count is written only when that ID already exists in the item
                        // dictionary; otherwise it is dropped.
                        _item.ID = (100 + ((int) data2.ChessTypeOrCount)).ToString();
                        _item.count = data2.HaveCount.ToString();
                        if (this.data.content.item.ContainsKey(_item.ID))
                        {
                            this.data.content.item[_item.ID] = _item.count;
                        }
                        continue;
                    }
                    if (data2.TypeItem != GetTypeItem.TypeSecond)
                    {
                        continue;
                    }
                    if (data2.ChessType == ChessType.Rabish)
                    {
                        _item _item2 = new _item();
                        // Rabish targets use ChessTypeOrCount plus one, so 4 becomes "5".
                        _item2.ID = (((int) data2.ChessTypeOrCount) + 1).ToString();
                        _item2.count = data2.HaveCount.ToString();
                        if (this.data.content.item.ContainsKey(_item2.ID))
                        {
                            this.data.content.item[_item2.ID] = _item2.count;
                        }
                        continue;
                    }
                    // Other second-kind targets are kept only for the three obstacle types or a
                    // chess type in the Item_Ziyuancai to Item_Zongzi range inclusive. Anything
                    // else is skipped.
                    if (((data2.ChessType != ChessType.ObstacleWall) && (data2.ChessType != ChessType.ObstacleMAGICGAS)) && ((data2.ChessType != ChessType.ObstacCASE) && ((data2.ChessType < ChessType.Item_Ziyuancai) || (data2.ChessType > ChessType.Item_Zongzi))))
                    {
                        continue;
                    }
                    _item _item3 = new _item();
                    // These use 200 plus the chess type's numeric value, so an enum value of 12
                    // gives "212".
                    _item3.ID = (200 + ((int) data2.ChessType)).ToString();
                    _item3.count = data2.HaveCount.ToString();
                    if (this.data.content.item.ContainsKey(_item3.ID))
                    {
                        this.data.content.item[_item3.ID] = _item3.count;
                    }
                }
            }
            // Each item slot logs its type and remaining count as the playing operation window
            // holds them at logging time.
            this.data.content.useitem.use1 = Singleton<MainGameManager>.Instance.GetPlayingOperationWin().ItemType1.ToString();
            this.data.content.useitem.surplus1 = Singleton<MainGameManager>.Instance.GetPlayingOperationWin().ItemType1Count.ToString();
            this.data.content.useitem.use2 = Singleton<MainGameManager>.Instance.GetPlayingOperationWin().ItemType2.ToString();
            this.data.content.useitem.surplus2 = Singleton<MainGameManager>.Instance.GetPlayingOperationWin().ItemType2Count.ToString();
            this.data.content.useitem.use3 = Singleton<MainGameManager>.Instance.GetPlayingOperationWin().ItemType3.ToString();
            this.data.content.useitem.surplus3 = Singleton<MainGameManager>.Instance.GetPlayingOperationWin().ItemType3Count.ToString();
            int num = 0;
            // Boss is the sum of HP over all listed monsters, and an empty list gives "0".
            if (MainGameManager.MonstAndTrapController.ListMonst.Count == 0)
            {
                num = 0;
            }
            else
            {
                foreach (MonstBattleData data3 in MainGameManager.MonstAndTrapController.ListMonst)
                {
                    num += data3.MonsterHP;
                }
            }
            this.data.content.boss = num.ToString();
            foreach (YanJTimesBattleData data4 in MainGameManager.MonstAndTrapController.ListYanJiaTimes)
            {
                _yanjia _yanjia = new _yanjia();
                // Entries that share a Monster ID are summed: NeedTimes 2 and 3 under one ID give
                // "5". Existing keys are added to, so a second SetLog without ReSet adds onto the
                // earlier totals.
                _yanjia.ID = data4.YanJiaTimesDataModel.Monster.ToString();
                _yanjia.count = data4.YanJiaTimesDataModel.NeedTimes.ToString();
                if (this.data.content.yanjia.ContainsKey(_yanjia.ID))
                {
                    int num2 = Convert.ToInt32(this.data.content.yanjia[_yanjia.ID]) + Convert.ToInt32(_yanjia.count);
                    this.data.content.yanjia[_yanjia.ID] = num2.ToString();
                    continue;
                }
                this.data.content.yanjia.Add(_yanjia.ID, _yanjia.count);
            }
            foreach (GrassBattleData data5 in MainGameManager.MonstAndTrapController.ListGrass)
            {
                _Grass _grass = new _Grass();
                _grass.ID = data5.GrassDataModel.Monster.ToString();
                // Grass tallies remaining HP per Monster ID the same way.
                _grass.LastHp = data5.MonsterHP.ToString();
                if (this.data.content.grass.ContainsKey(_grass.ID))
                {
                    int num3 = Convert.ToInt32(this.data.content.grass[_grass.ID]) + Convert.ToInt32(_grass.LastHp);
                    this.data.content.grass[_grass.ID] = num3.ToString();
                    continue;
                }
                this.data.content.grass.Add(_grass.ID, _grass.LastHp);
            }
            this.data.content.role = Convert.ToInt32(LuaHelper.GetDataManager().CurHeroId).ToString();
            this.data.content.rolelevel = Convert.ToInt32(LuaHelper.GetDataManager().GetRoleLevel()).ToString();
            // The equipment list is read at indexes 0 to 3, so fewer than four entries throws
            // ArgumentOutOfRangeException.
            List<int> list = LuaHelper.GetDataManager().GetRoleEquipLevel(Convert.ToInt32(this.data.content.role));
            this.data.content.equip.role1 = list[0].ToString();
            this.data.content.equip.role2 = list[1].ToString();
            this.data.content.equip.role3 = list[2].ToString();
            this.data.content.equip.role4 = list[3].ToString();
            // Serializes this whole object, game and log included, and hands the JSON to the
            // statistics manager.
            playingGameLogStatisticalManager.AddLog(JsonMapper.ToJson(this, true));
        }

        public void SetExitType(int state)
        {
            // The exit type is set before SetLog so it appears in the serialized record.
            this.data.content.type = state.ToString();
            this.SetLog();
            MainGameManager.PlayingGameLogStatisticalManager.SaveLog();
            if (LuaHelper.GetNetManager().IsConnect)
            {
                MainGameManager.PlayingGameLogStatisticalManager.SendLog();
            }
        }

        public void SetUseMainSkillTimes()
        {
            // An empty counter starts at "0" and is incremented straight away, so the first call
            // stores "1".
            if (this.data.content.skill_use.Length == 0)
            {
                this.data.content.skill_use = "0";
            }
            // A stored "4" becomes "5". A non-numeric value makes Convert.ToInt32 throw
            // FormatException.
            this.data.content.skill_use = (Convert.ToInt32(this.data.content.skill_use) + 1).ToString();
        }
    }
}
