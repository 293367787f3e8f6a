using System.Collections.Generic;
using FendaFen;
using Framework;
using Framework.Manager;
using Framework.Utils;
using UnityEngine;
using Xunit;

/// <summary>
/// The battle board: a level started as a tester does, then touches, matches, power pieces,
/// obstacles, items, the hint, the reshuffle and the end of the level.
/// </summary>
public class BoardTests
{
    /// <summary>
    /// Boots the game, starts level id (Data/Act1.json, after edit changes the loaded tables) and
    /// steps until the goal intro has ended and the board is ready for a move.
    /// </summary>
    internal static void StartLevel(int id, System.Action<DataManager> edit = null)
    {
        UnityHost.Reset();
        Program.BuildScene("localhost");
        UnityHost.Step();
        Lua("CS.Game():EnterGame()");
        UnityHost.Step(60);
        if (edit != null)
        {
            edit(LuaHelper.GetDataManager());
        }
        Lua("DataManager.SelectSubLevel = " + id + "; DataManager.SelectLevel = \"1\"");
        Lua("local p = CS.Panel(); p:ShowWin(\"PlayInfoWin\"); p:ShowWin(\"PlayingTopInfoWin\"); p:ShowWin(\"PlayingOperationWin\"); SceneManager.ChangeSceneByName(\"SCENE_WINCONDITIONINFOWIN\", 2, false)");
        Lua("Framework.Util.EnterBattle()");
        Settle(600);
    }

    internal static void Lua(string code)
    {
        Singleton<GameFacade>.Instance.GetManager<LuaScriptMgr>("LuaScriptMgr").DoString(code);
    }

    /// <summary>
    /// Steps frames until the board has taken moves for 0.75 s (past the no-move check that runs
    /// 0.5 s after a settle), at most frames.
    /// </summary>
    internal static void Settle(int frames = 900)
    {
        int calm = 0;
        for (int i = 0; i < frames && calm < 45; i++)
        {
            UnityHost.Step();
            calm = MainGameManager.BattleMgr.IsConvered() && MainGameManager.BattleMgr.IsWaitGuideBegin ? calm + 1 : 0;
        }
    }

    /// <summary>
    /// Steps frames while the condition holds, for at most three seconds of wall-clock time.
    /// </summary>
    internal static void StepWhile(System.Func<bool> condition)
    {
        System.DateTime end = System.DateTime.Now.AddSeconds(3);
        while (condition() && System.DateTime.Now < end)
        {
            UnityHost.Step();
            System.Threading.Thread.Sleep(5);
        }
    }

    internal static ChessPiecesSlot At(int x, int y)
    {
        return MainGameManager.ChessPiecesSpawner.ChessGribScript[x, y];
    }

    /// <summary>
    /// Paints every plain piece with colour (x + 2y) % 5, which leaves no line and no move, but
    /// for one spare move in the bottom-left corner (swap (0,2) and (1,2)) that keeps the board
    /// from a reshuffle, then the given cells: "x,y=c".
    /// </summary>
    internal static void Paint(params string[] cells)
    {
        for (int x = 0; x < 9; x++)
        {
            for (int y = 0; y < 9; y++)
            {
                if (At(x, y) != null && (int)At(x, y).Chess.JewelPower == 0 && !At(x, y).IsLock)
                {
                    At(x, y).Chess.JewelType = (NumType)((x + 2 * y) % 5);
                }
            }
        }
        At(0, 1).Chess.JewelType = NumType.ZERO;
        foreach (string cell in cells)
        {
            At(cell[0] - '0', cell[2] - '0').Chess.JewelType = (NumType)(cell[4] - '0');
        }
    }

    internal static void Drag(ChessPiecesSlot piece, float dx, float dy)
    {
        UICamera.Press(piece.gameObject, true);
        UICamera.Drag(piece.gameObject, new Vector2(dx, dy));
        UICamera.Press(piece.gameObject, false);
    }

    [Fact]
    public void BoardFillsEveryCellOfTheLevel()
    {
        StartLevel(1001);

        string tree = Program.Tree("GUIRoot/PlayInfoWin/mChessPiecesObj");
        int pieces = 0;
        for (int x = 0; x < 9; x++)
        {
            for (int y = 0; y < 9; y++)
            {
                Assert.NotNull(At(x, y));
                Assert.Equal(new Vector2(x, y), At(x, y).Chess.JewelPosition);
                Assert.Contains("SlotItem_" + (x * 10 + y), tree);
                pieces++;
            }
        }
        Assert.Equal(81, pieces);
        Assert.True(MainGameManager.ChessSupporter.isNoMoreMove());
    }

    [Fact]
    public void DragMakingThreeClearsThemAndTheColumnsFallAndRefill()
    {
        StartLevel(1001);
        Paint("4,2=2");
        ChessPiecesSlot[] line = { At(3, 2), At(4, 2), At(5, 1) };
        ChessPiecesSlot above = At(4, 3);

        Drag(At(5, 1), 0, 40);
        Settle();

        foreach (ChessPiecesSlot gone in line)
        {
            Assert.True(gone == null);
        }
        Assert.Same(above, At(4, 2));
        for (int x = 0; x < 9; x++)
        {
            for (int y = 0; y < 9; y++)
            {
                Assert.NotNull(At(x, y));
            }
        }
        // The top window refreshes its labels once a second of wall-clock time.
        PlayingTopInfoWin top = MainGameManager.Instance.GetPlayingTopInfoWin();
        StepWhile(() => top.m_LbScoredValue.text == "0" || top.m_LbCountValue.text == "20");
        Assert.Equal(1, MainGameManager.BattleMgr.GetCountStep);
        Assert.Equal("19", top.m_LbCountValue.text);
        Assert.Equal(MainGameManager.BattleMgr.BattleScoreCount.ToString(), top.m_LbScoredValue.text);
        Assert.True(MainGameManager.BattleMgr.BattleScoreCount >= 30);
    }

    [Fact]
    public void SwapWithoutMatchGoesBackAndCountsNoStep()
    {
        StartLevel(1001);
        Paint();
        ChessPiecesSlot a = At(4, 4);
        ChessPiecesSlot b = At(5, 4);

        Drag(a, 40, 0);
        Settle();

        Assert.Same(a, At(4, 4));
        Assert.Same(b, At(5, 4));
        Assert.Equal(0, MainGameManager.BattleMgr.GetCountStep);
        Assert.Equal("MoveBack_Right", a.transform.GetChild(0).GetComponent<Animation>().lastPlayed);
    }

    /// <summary>
    /// The original pieces of the cells where keep(x, y) holds; the rest are checked destroyed.
    /// </summary>
    static List<ChessPiecesSlot> Pieces(System.Func<int, int, bool> where)
    {
        List<ChessPiecesSlot> list = new List<ChessPiecesSlot>();
        for (int x = 0; x < 9; x++)
        {
            for (int y = 0; y < 9; y++)
            {
                if (where(x, y))
                {
                    list.Add(At(x, y));
                }
            }
        }
        return list;
    }

    [Theory]
    [InlineData("2,2=1 3,2=1 4,2=0 4,3=1 5,2=1", 4, 3, 0, -1, "2,2 3,2 5,2", ChessType.PowerChessROW)]
    [InlineData("4,2=0 4,3=0 4,4=1 4,5=0 5,4=0", 5, 4, -1, 0, "4,2 4,3 4,5", ChessType.PowerChessCOL)]
    [InlineData("2,2=2 3,2=2 4,2=0 4,3=2 5,2=2 6,2=2", 4, 3, 0, -1, "2,2 3,2 5,2 6,2", ChessType.PowerChessMAG)]
    [InlineData("2,2=1 3,2=1 4,1=1 4,2=0 4,3=1 4,4=1", 4, 1, 0, 1, "2,2 3,2 4,3 4,4", ChessType.PowerChessBOOM)]
    [InlineData("3,2=2 4,1=2 4,2=0 4,3=2 4,4=2 5,2=2", 4, 1, 0, 1, "3,2 5,2 4,3 4,4", ChessType.PowerChessBOOM)]
    public void FourFiveAndLOrTMakeAPowerPieceWhereThePieceMoved(string paint, int x, int y, int dx, int dy, string others, ChessType power)
    {
        StartLevel(1001);
        Paint(paint.Split(' '));
        ChessPiecesSlot moved = At(x, y);
        NumType colour = moved.Chess.JewelType;
        List<ChessPiecesSlot> line = new List<ChessPiecesSlot>();
        foreach (string cell in others.Split(' '))
        {
            line.Add(At(cell[0] - '0', cell[2] - '0'));
        }

        Drag(moved, dx * 40, dy * 40);
        Settle();

        // The new piece stays in its column; a vertical line lets it fall to the line's bottom.
        Assert.True(moved != null);
        Assert.Equal(x + dx, (int)moved.Chess.JewelPosition.x);
        Assert.Same(moved, At(x + dx, (int)moved.Chess.JewelPosition.y));
        Assert.Equal(power, moved.Chess.JewelPower);
        Assert.Equal(power == ChessType.PowerChessMAG ? NumType.EIGHT_MAG_T : colour, moved.Chess.JewelType);
        Assert.All(line, p => Assert.True(p == null));
    }

    [Theory]
    [InlineData(ChessType.PowerChessROW)]
    [InlineData(ChessType.PowerChessCOL)]
    [InlineData(ChessType.PowerChessBOOM)]
    [InlineData(ChessType.PowerChessMAG)]
    public void MatchedPowerPieceClearsItsRowColumnAreaOrColour(ChessType power)
    {
        StartLevel(1001);
        // (4,4) has colour 2; the drag lines it up with two more of colour 2, or swaps the wand
        // with (5,4) of colour 3.
        Paint(power == ChessType.PowerChessCOL ? new[] { "4,3=2", "3,5=2" } : power == ChessType.PowerChessMAG ? new string[0] : new[] { "3,4=2", "5,3=2" });
        MainGameManager.ChessPiecesSpawner.SkillPowerChess(At(4, 4), power);
        System.Func<int, int, bool> hit;
        switch (power)
        {
            case ChessType.PowerChessROW: hit = (x, y) => y == 4; break;
            case ChessType.PowerChessCOL: hit = (x, y) => x == 4; break;
            case ChessType.PowerChessBOOM: hit = (x, y) => (x - 4) * (x - 4) + (y - 4) * (y - 4) <= 4; break;
            default: hit = (x, y) => (x + 2 * y) % 5 == 3; break;
        }
        List<ChessPiecesSlot> cleared = Pieces(hit);
        ChessPiecesSlot corner = At(0, 0);
        // The piece the drag swaps out of the row or column leaves it.
        cleared.Remove(power == ChessType.PowerChessCOL ? At(4, 5) : power == ChessType.PowerChessROW ? At(5, 4) : null);

        if (power == ChessType.PowerChessCOL)
        {
            Drag(At(3, 5), 40, 0);
        }
        else if (power == ChessType.PowerChessMAG)
        {
            Drag(At(4, 4), 40, 0);
        }
        else
        {
            Drag(At(5, 3), 0, 40);
        }
        Settle();

        Assert.All(cleared, p => Assert.True(p == null));
        Assert.True(corner != null);
    }

    [Theory]
    [InlineData(ChessType.PowerChessROW, ChessType.PowerChessCOL)]
    [InlineData(ChessType.PowerChessROW, ChessType.PowerChessBOOM)]
    [InlineData(ChessType.PowerChessBOOM, ChessType.PowerChessBOOM)]
    [InlineData(ChessType.PowerChessMAG, ChessType.PowerChessMAG)]
    [InlineData(ChessType.PowerChessMAG, ChessType.PowerChessROW)]
    public void TwoPowerPiecesSwappedFireTheirCombination(ChessType moved, ChessType target)
    {
        StartLevel(1001);
        Paint();
        MainGameManager.ChessPiecesSpawner.SkillPowerChess(At(4, 4), moved);
        MainGameManager.ChessPiecesSpawner.SkillPowerChess(At(5, 4), target);
        // Centred on the target's cell (5,4); the wand and row piece turn every piece of the row
        // piece's colour, 3, into power pieces that go off in turn.
        System.Func<int, int, bool> hit;
        if (moved == ChessType.PowerChessMAG)
        {
            hit = target == ChessType.PowerChessMAG ? (x, y) => true : (x, y) => (x + 2 * y) % 5 == 3;
        }
        else if (moved == target)
        {
            hit = (x, y) => (x - 5) * (x - 5) + (y - 4) * (y - 4) <= 9 && (x - 5) * (x - 5) + (y - 4) * (y - 4) != 8;
        }
        else if (target == ChessType.PowerChessBOOM)
        {
            hit = (x, y) => System.Math.Abs(x - 5) <= 1 || System.Math.Abs(y - 4) <= 1;
        }
        else
        {
            hit = (x, y) => x == 5 || y == 4;
        }
        List<ChessPiecesSlot> cleared = Pieces(hit);

        Drag(At(4, 4), 40, 0);
        Settle(2400);

        Assert.All(cleared, p => Assert.True(p == null));
    }

    /// <summary>
    /// Level 1004 with board rows 2-4 of obstacles, goals for each and a piece painted to match
    /// next to them: row 2 a gas at x 2; row 3 a mouse at x 0, a stone under x 1, a cage over x 3;
    /// row 4 a wall at x 1 and a case at x 2.
    /// </summary>
    static void EditObstacleLevel(DataManager dm)
    {
        dm.mBaseBoardList.Add(new BaseBoardItem { ID = 7, TileMapData = "0000900,0000900,0017100,0000900,0000900,0000900,0000900,0000900,0000900" });
        dm.mBaseBoardList.Add(new BaseBoardItem { ID = 8, TileMapData = "2100900,0000901,0000900,1000900,0000900,0000900,0000900,0000900,0000900" });
        dm.mBaseBoardList.Add(new BaseBoardItem { ID = 9, TileMapData = "0000900,0004100,0018100,0000900,0000900,0000900,0000900,0000900,0000900" });
        dm.mActList.FindItem<ActItem>(1004, "ID").PartData = "1,1,7,8,9,1,1,1,1";
        dm.mVictoryReqList.FindItem<VictoryReqItem>(1, "ID").VictoryReqData = "1,81,5;2,41,5;2,181,5;2,171,5";
    }

    [Fact]
    public void StoneWallCaseGasCageAndMouseLoseALevelWhenHitAndCount()
    {
        StartLevel(1004, EditObstacleLevel);
        Assert.IsType<ChessWallSlot>(At(1, 4));
        Assert.IsType<ChessCaseChess>(At(2, 4));
        Assert.IsType<ChessGasChess>(At(2, 2));
        Assert.Equal(ThirdChessType.CAGE, At(3, 3).mThirdChessType);
        Assert.Equal(ThirdChessType.MOUSE, At(0, 3).mThirdChessType);
        Assert.Equal(1, MainGameManager.PlayinfoSpawner.BoardGribObj[1, 3].cell.Count);
        DataManager dm = LuaHelper.GetDataManager();
        int cages = dm.mDesItemIDCage1;
        int papers = dm.mDesItemIDPaper1;
        Paint("1,2=3", "3,3=3");
        ChessPiecesSlot caged = At(3, 3);
        ChessPiecesSlot wall = At(1, 4);

        // (1,2) moves up: (1,3), (2,3) and the caged (3,3) make a line next to all of them.
        Drag(At(1, 2), 0, 40);
        Settle();

        Assert.Equal(0, MainGameManager.PlayinfoSpawner.BoardGribObj[1, 3].cell.Count);
        Assert.True(wall == null);
        Assert.False(At(1, 4) is ChessWallSlot || At(2, 4) is ChessCaseChess || At(2, 2) is ChessGasChess);
        Assert.True(caged != null);
        Assert.Equal(ThirdChessType.NONE, caged.mThirdChessType);
        Assert.Equal(ThirdChessType.NONE, At(0, 3).mThirdChessType);
        Assert.Equal(cages + 1, dm.mDesItemIDCage1);
        Assert.Equal(papers + 1, dm.mDesItemIDPaper1);
        Assert.All(MainGameManager.BattleMgr.ListClearanceTarget[0].ListGetChessClear, goal => Assert.Equal(1, goal.HaveCount));
    }

    [Fact]
    public void MatchesNextToTheMonsterLowerItsHpBarUntilItDies()
    {
        StartLevel(1003);
        MonstBattleData boss = MainGameManager.MonstAndTrapController.ListMonst[0];
        Assert.Null(At(3, 3));
        Assert.Equal(1f, boss.MonstHpObj.mProgressBar.value);

        // Each time (3,2), (4,2) and (5,2) line up under the boss at (3,3)-(4,4).
        Paint("4,2=2");
        Drag(At(5, 1), 0, 40);
        Settle();
        Assert.True(boss.MonsterHP < 30 && boss.MonsterHP > 0);
        Assert.Equal(boss.MonsterHP / 30f, boss.MonstHpObj.mProgressBar.value, 3);

        Paint("4,2=2");
        Drag(At(5, 1), 0, 40);
        Settle();
        Assert.True(boss.MonsterHP <= 0);
        Assert.True(MainGameManager.BattleMgr.IsHaveMonst());
        Assert.NotNull(At(3, 3));
    }
}
