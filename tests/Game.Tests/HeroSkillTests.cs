using System.Collections.Generic;
using FendaFen;
using Framework;
using Framework.Manager;
using Framework.Utils;
using UnityEngine;
using System.Linq;
using Xunit;

/// <summary>
/// Hero skills in battle (the skill bar, the main skill on its target, the hero info window, a
/// passive skill) and a boss's skill group, on levels started as BoardTests starts them.
/// </summary>
public class HeroSkillTests
{
    static PlayingOperationWin Win
    {
        get { return MainGameManager.Instance.GetPlayingOperationWin(); }
    }

    /// <summary>
    /// One move of the spare kind BoardTests.Paint leaves: (1,2) to (0,2), clear of the boss.
    /// </summary>
    static void SpareMove(bool settle = true)
    {
        BoardTests.Paint();
        BoardTests.Drag(BoardTests.At(1, 2), -40, 0);
        if (settle)
        {
            BoardTests.Settle();
        }
    }

    /// <summary>
    /// Whether t has a child of that name (a Find on a placeholder object would make one).
    /// </summary>
    static bool HasChild(Transform t, string name)
    {
        for (int i = 0; i < t.childCount; i++)
        {
            if (t.GetChild(i).name == name)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Steps frames until the hero skill ends, and tells whether it ran meanwhile.
    /// </summary>
    static bool HeroSkillRuns(int frames)
    {
        bool ran = false;
        for (int i = 0; i < frames; i++)
        {
            ran |= MainGameManager.BattleMgr.IsHeroSkilling;
            UnityHost.Step();
        }
        return ran;
    }

    [Fact]
    public void EachMoveChargesTheSkillBar()
    {
        BoardTests.StartLevel(1001);
        Assert.Equal(0, Win.PowerSum);

        SpareMove();
        UnityHost.Step(60);

        // Role property 5: ten a step, of 100 (property 6).
        Assert.Equal(10, Win.PowerSum);
        Assert.Equal(0.1f, Win.m_PlayerCD.fillAmount, 2);
    }

    [Fact]
    public void FullBarArmsTheSkillAndATapOnTheMonsterCastsIt()
    {
        BoardTests.StartLevel(1003);
        MonstBattleData boss = MainGameManager.MonstAndTrapController.ListMonst[0];
        Win.GetPowerPre(30, false);

        UICamera.Click(Win.m_BtnPlayerSkill);
        Assert.True(Win.bIsSkillAct);
        UICamera.Click(boss.MonstHpObj.mProgressBar.transform.FindChild("Background").gameObject);

        Assert.True(MainGameManager.BattleMgr.IsHeroSkilling);
        Assert.NotNull(GameObject.Find("UIRootEff(Clone)/Cut_1001(Clone)"));
        Assert.Equal(0, Win.PowerSum);
        Assert.False(Win.bIsSkillAct);
        // Attack 10 on each of the boss's four cells: 30 HP gone.
        Assert.True(boss.MonsterHP <= 0);
        BoardTests.Settle();
        Assert.False(MainGameManager.BattleMgr.IsHeroSkilling);
        Assert.True(MainGameManager.BattleMgr.IsHaveMonst());
    }

    [Fact]
    public void FullBarArmsTheSkillAndATapOnABarrierBreaksIt()
    {
        // Level 1001 with a one-hit barrier (YanJ 1) on (6,6).
        BoardTests.StartLevel(1001, dm =>
        {
            dm.mYanJList.Add(new YanJItem { ID = 1, YanJiaTimes1 = 0, Name = "Barrier", JgImage = "Barrier1" });
            dm.mBaseBoardList.Add(new BaseBoardItem { ID = 7, TileMapData = "0000900,0000900,0000900,0000900,0000900,0000900,0006000,0000900,0000900" });
            ActItem act = dm.mActList.FindItem<ActItem>(1001, "ID");
            act.PartData = "1,1,1,1,1,1,7,1,1";
            act.Puzzle1 = "6,6,1,1";
        });
        YanJiaBattleData barrier = MainGameManager.MonstAndTrapController.ListYanJia[0];
        Assert.Null(BoardTests.At(6, 6));
        Win.GetPowerPre(30, false);

        UICamera.Click(Win.m_BtnPlayerSkill);
        UICamera.Click(barrier.YanJiaObj);

        Assert.True(MainGameManager.BattleMgr.IsHeroSkilling);
        Assert.Equal(0, Win.PowerSum);
        BoardTests.Settle();
        Assert.Equal(0, barrier.MonsterPointID.MonstSize);
        Assert.NotNull(BoardTests.At(6, 6));
    }

    [Fact]
    public void TapOnTheBoardCastsOnlyWithAMonsterInRange()
    {
        BoardTests.StartLevel(1003);
        MonstBattleData boss = MainGameManager.MonstAndTrapController.ListMonst[0];
        Win.GetPowerPre(30, false);

        // (7,7): no boss cell in the 3x3 around it; the skill is not cast and not spent.
        UICamera.Click(Win.m_BtnPlayerSkill);
        UICamera.Click(BoardTests.At(7, 7).gameObject);
        Assert.False(MainGameManager.BattleMgr.IsHeroSkilling);
        Assert.Equal(30, Win.PowerSum);
        Assert.Equal(30, boss.MonsterHP);

        // (2,3): the 3x3 around it holds the boss cells (3,3) and (3,4).
        UICamera.Click(Win.m_BtnPlayerSkill);
        UICamera.Click(BoardTests.At(2, 3).gameObject);
        Assert.True(MainGameManager.BattleMgr.IsHeroSkilling);
        Assert.Equal(0, Win.PowerSum);
        Assert.Equal(10, boss.MonsterHP);
    }

    [Fact]
    public void QuickSkillIsCastByTheButtonAlone()
    {
        BoardTests.StartLevel(1003, dm => dm.mHeroSkillList.FindItem<HeroSkillItem>(1001, "ID").Obj = "-1");
        MonstBattleData boss = MainGameManager.MonstAndTrapController.ListMonst[0];
        Win.GetPowerPre(30, false);

        UICamera.Click(Win.m_BtnPlayerSkill);

        Assert.False(Win.bIsSkillAct);
        Assert.True(HeroSkillRuns(600));
        Assert.Equal(0, Win.PowerSum);
        Assert.True(boss.MonsterHP < 30);
    }

    [Fact]
    public void SkillRowsEffectChoosesTheCast()
    {
        // Hero 101's main skill 1101, Effect 2: Data1 (five) more steps, cast by the button alone.
        BoardTests.StartLevel(1001, dm => TestHost.Lua("CS.Player().curHeroId = \"101\""));
        Win.GetPowerPre(30, false);
        UICamera.Click(Win.m_BtnPlayerSkill);
        Assert.True(HeroSkillRuns(600));
        Assert.Equal(20 + 5, MainGameManager.BattleMgr.MoveLimit);
        Assert.Equal(0, Win.PowerSum);

        // Skill 1102, Effect 3: Data1 (three) of the four walls on row 6 (Data2 4: walls) break.
        BoardTests.StartLevel(1001, dm =>
        {
            dm.mBaseBoardList.Add(new BaseBoardItem { ID = 7, TileMapData = "0000900,0004100,0000900,0004100,0000900,0004100,0000900,0004100,0000900" });
            dm.mActList.FindItem<ActItem>(1001, "ID").PartData = "1,1,1,1,1,1,7,1,1";
            TestHost.Lua("local p = CS.Player(); p.curHeroId = \"101\"; p.roles[101].skills[1] = 1102; p.roles[101].active[1] = 1102");
        });
        Assert.Equal(4, MainGameManager.ChessPiecesSpawner.ChessGribScript.Cast<ChessPiecesSlot>().Count(p => p is ChessWallSlot));
        Win.GetPowerPre(30, false);
        UICamera.Click(Win.m_BtnPlayerSkill);
        Assert.True(HeroSkillRuns(600));
        BoardTests.Settle();
        Assert.Equal(1, MainGameManager.ChessPiecesSpawner.ChessGribScript.Cast<ChessPiecesSlot>().Count(p => p is ChessWallSlot));
        Assert.Equal(0, Win.PowerSum);
    }

    [Fact]
    public void TooLittleChargeOpensTheHeroInfoWindow()
    {
        BoardTests.StartLevel(1001);
        Win.GetPowerPre(20, false);

        UICamera.Click(Win.m_BtnPlayerSkill);

        Assert.False(Win.bIsSkillAct);
        HeroProInfoWin info = MainGameManager.Instance.GetHeroProInfoWin();
        Assert.NotNull(info);
        Assert.Same(GameObject.Find("GUIRoot/HeroProInfoWin"), info.gameObject);
        Assert.Equal(20, Win.PowerSum);
    }

    [Fact]
    public void PassiveSkillIsCastWhenItsConditionIsMet()
    {
        // Passive 1002: condition 6 (moves made, DataManager.mFiveStep1Num), every two moves.
        BoardTests.StartLevel(1001, dm =>
        {
            HeroSkillItem main = dm.mHeroSkillList.FindItem<HeroSkillItem>(1001, "ID");
            dm.mHeroSkillList.Add(new HeroSkillItem
            {
                ID = 1002, Consume = 0, MotSki1 = -1, MotSki2 = -1, Name = "Every second move", SkillTxt = "", Sani = main.Sani, Screen = main.Screen,
                Condition = "6", CdtData = "2", Obj = "-1", Range = "1", Effect = "1", MathType = "1", Data1Type = "1", Data1 = "10",
                Data2Type = "0", Data2 = "0", Data3Type = "0", Data3 = "0", Txt = "",
            });
            TestHost.Lua("CS.Player().roles[100].active[2] = 1002");
        });
        Assert.Equal(new[] { 1001, 1002 }, HeroSkillManager.Instance.m_ListActiveSkill);

        SpareMove(false);
        Assert.False(HeroSkillRuns(300));

        SpareMove(false);
        Assert.True(HeroSkillRuns(600));
        // A passive skill costs no charge: two moves' worth is left.
        Assert.Equal(20, Win.PowerSum);
    }

    [Theory]
    [InlineData("4", "10", "0", "0", "0", "0")]
    [InlineData("2", "0", "0", "401", "3", "0")]
    [InlineData("1", "3", "3", "0", "0", "0")]
    [InlineData("3", "3", "3", "0", "0", "204")]
    [InlineData("3", "0", "3", "0", "0", "204")]
    public void BossShowsItsReadyEffectThenCastsItsSkill(string effect, string num, string colour, string buff, string round, string obstacle)
    {
        // Boss 2001 with skill group 6001 (skill 5001) every two turns. Effect 4: the hero loses
        // Num charge; 2 with buff 401: the hero's skill is sealed for Round steps; 1: Num pieces
        // of a colour are destroyed; 3: Num pieces become obstacle 204, a wall (level 1), all
        // pieces of that colour when Num is 0.
        BoardTests.StartLevel(1003, dm =>
        {
            BaseMonsterItem boss = dm.mBaseMonsterList.FindItem<BaseMonsterItem>(2001, "ID");
            boss.MSkill1 = "6001";
            boss.SkillCD1 = "2";
            dm.mMonsterSkillGroupList.Add(new MonsterSkillGroupItem { ID = 6001, Skill = "5001,100" });
            dm.mMSkillList.Add(new MSkillItem
            {
                ID = 5001, Name = "Skill", Dec = "", Target = "1", Num = num, Effect = effect, ChessLv = "0", ChessColor = colour,
                BuffId = buff, Round = round, Obstacle = obstacle, Level = "1",
            });
        });
        GameObject bossObj = MainGameManager.MonstAndTrapController.ListMonst[0].MonstObj;

        SpareMove();
        Assert.True(HasChild(bossObj.transform, "eff_MReady_001"));
        Assert.Equal(0, MonsterSKillManager.Instance.m_curCastSkillId);

        // The pieces of colour 3 when the boss's turn starts: the skill takes three of them.
        List<ChessPiecesSlot> third = new List<ChessPiecesSlot>();
        RMetaEventHandler turn = e => third.AddRange(MainGameManager.ChessPiecesSpawner.ChessGribScript.Cast<ChessPiecesSlot>().Where(p => p != null && p.Chess.JewelType == NumType.THREE));
        EventCore.addRMetaEventListener("G_Event_RemoveReadyMSkill", turn);
        SpareMove();
        EventCore.removeRMetaEventListener("G_Event_RemoveReadyMSkill", turn);

        Assert.Equal(5001, MonsterSKillManager.Instance.m_curCastSkillId);
        Assert.False(HasChild(bossObj.transform, "eff_MReady_001"));
        switch (effect)
        {
            case "4":
                Assert.Equal(20 - 10, Win.PowerSum);
                break;
            case "2":
                Assert.True(Win.IsEffSkill(SkillType.SkillStopSkillAcTag) > 0);
                break;
            case "1":
                Assert.True(third.FindAll(p => p == null).Count >= 3);
                break;
            default:
                int walls = MainGameManager.ChessPiecesSpawner.ChessGribScript.Cast<ChessPiecesSlot>().Count(p => p is ChessWallSlot);
                Assert.True(num == "0" ? walls > 3 : walls == 3);
                break;
        }
    }

    [Fact]
    public void BossAiRuleUnderItsHpMarkSwapsTheSkillGroup()
    {
        // Boss 2001 (30 HP) with AI rule 7001: below 100 HP (condition 6), on every check
        // (repeat 1), take skill group 6001 with reload 2 (type 2).
        BoardTests.StartLevel(1003, dm =>
        {
            dm.mBaseMonsterList.FindItem<BaseMonsterItem>(2001, "ID").SwhC = "7001";
            dm.mListBossAI.Add(new BossAIItem { ID = 7001, Condition = 6, CData = 100, Repeat = 1, Type = 2, TData1 = "6001", TData2 = "2" });
        });
        MonstBattleData boss = MainGameManager.MonstAndTrapController.ListMonst[0];

        SpareMove();
        Assert.Equal(6001, boss.listSkill.Single().SkillGroupId);
    }
}
