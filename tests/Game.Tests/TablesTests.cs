using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FendaFen;
using Framework;
using Framework.Manager;
using LitJson;
using UnityEngine;
using Xunit;

/// <summary>
/// Entering the game: CheckVersion loads the Lua logic, the views, the cache and the config tables
/// (Assets/Lua/Data) into DataManager; then the packed columns the shipped levels rest on.
/// </summary>
public class TablesTests
{
    /// <summary>
    /// Rows of a shipped table, parsed as DataManager.InitData parses the text GetJsonTable gives.
    /// </summary>
    static List<T> Rows<T>(string table)
    {
        return JsonMapper.ToObject<List<T>>(File.ReadAllText(Application.dataPath + "/Lua/Data/" + table + ".json"));
    }

    static ActItem Level(int id)
    {
        ActItem act = Rows<ActItem>("Act1").First(a => a.ID == id);
        act.ModelData();
        return act;
    }

    [Fact]
    public void CheckVersionLoadsTheTablesAndEntersTheGame()
    {
        string dir = Path.Combine(Path.GetTempPath(), "tables-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        string oldDir = UnityHost.PersistentDataPath;
        try
        {
            TestHost.Boot("http://127.0.0.1:8123/", () => UnityHost.PersistentDataPath = dir);
            BattleManager before = MainGameManager.Instance.GetBattleMgr();

            // The Lua screens start it by reflection, as the tester does.
            Util.ExcuteLuaString("luanet.import_type('Framework.LuaHelper').GetGameManager():CheckVersion()");
            for (int i = 0; i < 600 && !true.Equals(Util.GetLuaFeild("GameManager", "inGame")); i++)
            {
                UnityHost.Step();
            }
            Assert.Equal(true, Util.GetLuaFeild("GameManager", "inGame"));

            // The cache and every table are in DataManager's lists.
            DataManager data = LuaHelper.GetDataManager();
            Assert.Equal("100", data.mCache.CurHeroId);
            Assert.Equal(1, data.mCache.SubMissIndex);
            Assert.Equal(new[] { 1001, 1002, 1003, 1004, 1005, 1006 }, data.mActList.Select(a => a.ID));
            Assert.Equal("3,3,2,2001", data.mActList[2].BossData1);
            Assert.Equal(4, data.mBaseBoardList.Count);
            Assert.Equal(30, Assert.Single(data.mBaseMonsterList).Life);
            Assert.Equal(new[] { "1001", "1101,1102,1103" }, data.mBaseHeroList.Select(h => h.BaseSk));
            Assert.Equal(new[] { 1001, 1101, 1102, 1103 }, data.mHeroSkillList.Select(h => h.ID));
            Assert.Equal(2, data.mVictoryReqList.Count);
            Assert.Equal(new[] { 2, 27 }, data.mCommonList.Select(c => c.ID));
            Assert.Equal(new[] { 6, 7 }, data.mVIPItemList.Select(v => v.ID));
            Assert.Empty(data.mYanJList);
            Assert.Empty(data.mSoulGrassList);
            Assert.Contains(data.mSoundList, s => s.ID == (int)BattleConfigSounds.MONKEYANGERY_VIDEO);
            Assert.Equal("Level 3", ConfigManager.String(116, "3"));

            // MainGameManager is initialised, the views ran, and the player's state answers.
            Assert.NotNull(MainGameManager.Instance.GetBattleMgr());
            Assert.NotSame(before, MainGameManager.Instance.GetBattleMgr());
            Assert.NotNull(Util.GetLuaFeild("PlayInfoWin", "Awake"));
            Assert.Equal("100", data.CurHeroId);
            Assert.Equal(1001, data.GetRoleSkillId(1));
            Assert.Equal(new List<int> { 1001 }, data.GetRoleActiveSkills());
            Assert.Equal(100, data.GetRolePropertyValue((int)EnumRoleProperty.roleproperty_maxSkillPower));
            Assert.Equal(3, data.GetItemCount(3100302));
            Assert.Equal(10, data.GetItemGold(3100302));
            Assert.Equal(1001, data.SelectSubLevel);

            // C# writes the cache back whole; the next read gives what it wrote.
            data.SetBattleScorerCount(250);
            data.InitData();
            Assert.Equal(250, data.mCache.BattleScorerCount);
        }
        finally
        {
            UnityHost.Reset();
            UnityHost.PersistentDataPath = oldDir;
            Directory.Delete(dir, true);
        }
    }

    [Fact]
    public void BoardColumnsGiveBoardIdsPerRowAndSpawnCells()
    {
        // PartData: one '|' group per sub-mission, nine BaseBoard ids, bottom row first.
        ActItem boss = Level(1003);
        Assert.Equal(new[] { 1, 1, 1, 2, 2, 1, 1, 1, 1 }, Assert.Single(boss.ListPartData));

        // BoardActiveData: "x,y" cells set to 1 on one 9x9 grid; here the top row.
        int[,] active = Assert.Single(boss.ListBoardActive);
        for (int x = 0; x < 9; x++)
        {
            Assert.Equal(1, active[x, 8]);
            Assert.Equal(0, active[x, 7]);
        }

        // TileMapData: nine cells, left to right; board 2 holds the monster cells at x 3 and 4.
        BaseBoardItem board = Rows<BaseBoardItem>("BaseBoard").First(b => b.ID == 2);
        board.ModelData();
        Assert.Equal(9, board.ListMapDataLine.Count);
        Assert.Equal((int)ChessType.ObstacleMonst, int.Parse(board.ListMapDataLine[3].Substring(2, 3)) / 10);
        Assert.Equal(9, int.Parse(board.ListMapDataLine[0].Substring(2, 3)));
    }

    [Fact]
    public void BossDataCoversASquareFromItsCorner()
    {
        ActItem boss = Level(1003);
        MonsterPointID monster = Assert.Single(boss.ListBossDataS_3[0]);
        Assert.Equal(2001, monster.Monster);
        Assert.Equal(2, monster.MonstSize);
        Assert.Equal(new[] { "3,3", "3,4", "4,3", "4,4" }, monster.ListPoint.Select(p => p.Point_x + "," + p.Point_y));
        // An empty slot still holds one blank entry, which InitMonst skips by its Monster 0.
        Assert.Equal(0, Assert.Single(boss.ListBossDataS_3[1]).Monster);
        Assert.Equal(0, Assert.Single(Level(1001).ListBossDataS_3[0]).Monster);
    }

    [Fact]
    public void GoalColumnsGiveLimitGoalAndStars()
    {
        // Slot 1 is the level's goal: LimiteType, ClearanceType and NeedNum, cast from the ints.
        GameMode time = Level(1002).ListGameModeName[0];
        Assert.Equal(LimiteType.Battle_Time, time.BattleType);
        Assert.Equal(ClearanceType.BattleScore, time.GameType);
        Assert.Equal(300, time.NeedNum);
        Assert.Equal(60, Level(1002).MoveLimit);
        Assert.Equal(LimiteType.Battle_Step, Level(1001).ListGameModeName[0].BattleType);
        Assert.Equal(ClearanceType.BattleBoss, Level(1003).ListGameModeName[0].GameType);
        Assert.Equal(new[] { 300, 600, 900 }, Level(1001).ListScoreTargets);
    }

    [Fact]
    public void VictoryReqSplitsKindTypeColourAndCount()
    {
        // "kind,code,need": code is ChessType * 10 + NumType.
        List<VictoryReqItem> rows = Rows<VictoryReqItem>("VictoryReq");
        rows.ForEach(r => r.ModelData());
        ChessTypeData pieces = Assert.Single(rows.First(r => r.ID == Level(1004).ModeData1).ListChessTypeData);
        Assert.Equal(GetTypeItem.TypeSecond, pieces.TypeItem);
        Assert.Equal(ChessType.GeneralChess, pieces.ChessType);
        Assert.Equal(NumType.ONE, pieces.ChessTypeOrCount);
        Assert.Equal(20, pieces.NeedCount);
        Assert.False(pieces.bIsFull);

        ChessTypeData drops = Assert.Single(rows.First(r => r.ID == Level(1005).ModeData1).ListChessTypeData);
        Assert.Equal(ChessType.WakanDropChess, drops.ChessType);
        Assert.Equal(3, drops.NeedCount);
    }

    [Fact]
    public void DropLevelGivesFallChancesAndPickCells()
    {
        ActItem drop = Level(1005);
        // FallObjData: every number in one list, the thresholds of a roll of 0-99.
        Assert.Equal(new[] { 30, 60 }, Assert.Single(drop.ListFallObjData));
        int[,] pick = Assert.Single(drop.ListDropPick);
        Assert.Equal(1, pick[0, 0]);
        Assert.Equal(1, pick[8, 0]);
        Assert.Equal(0, pick[0, 1]);
        // Two characters or fewer: no list at all.
        Assert.Empty(Level(1001).ListFallObjData);
        Assert.Empty(Level(1001).ListDropPick);
    }

    [Fact]
    public void HeroRowGivesItsSkillIds()
    {
        BaseHeroItem hero = Rows<BaseHeroItem>("BaseHero").First(h => h.ID == 101);
        hero.ModelData();
        Assert.Equal(new[] { 1101, 1102, 1103 }, hero.ListSkillID);
    }

    [Fact]
    public void MalformedRowFailsAsTheCodeFails()
    {
        // An empty PartData (no length test) fails ModelData on int.Parse.
        ActItem act = JsonMapper.ToObject<List<ActItem>>("[{\"ID\":1,\"BoardActiveData\":\"0,8\",\"ScoreTargets\":\"1,2,3\"}]")[0];
        Assert.Throws<FormatException>(() => act.ModelData());
    }
}
