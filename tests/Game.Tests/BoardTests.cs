using System.Collections.Generic;
using FendaFen;
using Framework;
using Framework.Manager;
using Framework.Utils;
using UnityEngine;
using Xunit;
using static TestHost;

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
        Boot("localhost", () => UnityEngine.Random.InitState(id));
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
                if (At(x, y) != null && At(x, y).Chess.JewelPower == ChessType.GeneralChess && !At(x, y).IsLock)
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
    public void BoardFillsEveryCellOfTheLevelWithoutALine()
    {
        StartLevel(1001);

        string tree = Program.Tree("GUIRoot/PlayInfoWin/mChessPiecesObj");
        for (int x = 0; x < 9; x++)
        {
            for (int y = 0; y < 9; y++)
            {
                Assert.NotNull(MainGameManager.PlayinfoSpawner.BoardGribObj[x, y]);
                Assert.Equal(new Vector2(x, y), At(x, y).Chess.JewelPosition);
                Assert.Contains("SlotItem_" + (x * 10 + y) + " [ChessPiecesSlot", tree);
                Assert.True(At(x, y).getListcount() < 3);
            }
        }
        // The new board had no line to clear.
        Assert.Equal(0, MainGameManager.BattleMgr.BattleScoreCount);
        Assert.True(MainGameManager.ChessSupporter.isNoMoreMove());
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void MoveMakingThreeClearsThemAndTheColumnsFallAndRefill(bool taps)
    {
        StartLevel(1001);
        Paint("4,2=2");
        ChessPiecesSlot[] line = { At(3, 2), At(4, 2), At(5, 1) };
        ChessPiecesSlot above = At(4, 3);

        // A drag up from (5,1), or a tap on it, then on (5,2).
        if (taps)
        {
            UICamera.Click(At(5, 1).gameObject);
            Assert.True(MainGameManager.Instance.GetPlayInfoWin().m_SelectSpr.activeSelf);
            UICamera.Click(At(5, 2).gameObject);
        }
        else
        {
            Drag(At(5, 1), 0, 40);
        }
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
    public void SpawnPointsSwitchedOffAndOnAgainStillRefillTheBoard()
    {
        StartLevel(1006);
        foreach (ChessAccessPathSlot path in MainGameManager.Instance.GetPlayInfoWin().mChessBGObj.GetComponentsInChildren<ChessAccessPathSlot>())
        {
            if (path.ChessDropPath == ChessDropPos.INIT)
            {
                path.GravityUpdateEnabled = false;
                path.GravityUpdateEnabled = true;
            }
        }

        // The guide level's first move, a drag of (5,1) up.
        Drag(At(5, 1), 0, 40);
        Settle();
        for (int x = 0; x < 9; x++)
        {
            for (int y = 0; y < 9; y++)
            {
                Assert.True(MainGameManager.PlayinfoSpawner.BoardGribObj[x, y] == null || At(x, y) != null);
            }
        }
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
    /// The pieces now on the cells where where(x, y) holds.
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
    public void FourFiveAndLMakeAPowerPieceWhereThePieceMoved(string paint, int x, int y, int dx, int dy, string others, ChessType power)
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
        // A goal out of reach: the level stays open, with no last bang over the whole board.
        StartLevel(1001, dm => dm.mActList.FindItem<ActItem>(1001, "ID").ModeData1 = 100000);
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

    [Fact]
    public void GrassAndMiceActAtTheEndOfAMove()
    {
        // Level 1001 with a soul grass on (6,6) that turns one neighbour a turn into level-1 gas,
        // and a mouse of two layers over the piece on (8,8).
        StartLevel(1001, dm =>
        {
            dm.mBaseBoardList.Add(new BaseBoardItem { ID = 7, TileMapData = "0000900,0000900,0000900,0000900,0000900,0000900,0020000,0000900,0000900" });
            dm.mBaseBoardList.Add(new BaseBoardItem { ID = 8, TileMapData = "0000900,0000900,0000900,0000900,0000900,0000900,0000900,0000900,2200900" });
            dm.mSoulGrassList.Add(new SoulGrassItem { ID = 3001, GrassSize = 1, GrassLife = 10, GrassResName = "Grass3001" });
            ActItem act = dm.mActList.FindItem<ActItem>(1001, "ID");
            act.PartData = "1,1,1,1,1,1,7,1,8";
            act.GrassData1 = "3001,0,1,6,6,1,171";
        });
        ChessPiecesSlot mouse = At(8, 8);
        Assert.Equal(ThirdChessType.MOUSE, mouse.mThirdChessType);
        Assert.Equal(2, mouse.mThirdChessLayer);
        Assert.Null(At(6, 6));

        Paint("4,2=2");
        Drag(At(5, 1), 0, 40);
        Settle();

        List<ChessPiecesSlot> mice = Pieces((x, y) => At(x, y) != null && At(x, y).mThirdChessType == ThirdChessType.MOUSE);
        ChessPiecesSlot moved = Assert.Single(mice);
        Assert.NotSame(mouse, moved);
        Assert.Equal(ThirdChessType.NONE, mouse.mThirdChessType);
        Assert.Contains(new[] { At(5, 6), At(7, 6), At(6, 5), At(6, 7) }, p => p is ChessGasChess);
    }

    [Fact]
    public void TreasureBoxOpensIntoAPieceFromTheDropListOfItsState()
    {
        StartLevel(1001);
        Paint();
        MainGameManager.BattleMgr.ActBase.ListGiftsDrop.Add(new ChessTypePre { chesstype = ChessType.PowerChessROW, numtype = NumType.ONE, Pre = 100 });
        MainGameManager.PlayInfoData.ListHeroMonstGiftsDrop.Add(new ChessTypePre { chesstype = ChessType.PowerChessCOL, numtype = NumType.ONE, Pre = 100 });
        At(4, 4).SkillChangeCheType(NumType.ONE, ChessType.SpecialGeneralBox, SpecialGeneralBoxState.MONSTSKILL);

        At(4, 4).ChangeChess();
        Assert.Equal(ChessType.PowerChessCOL, At(4, 4).Chess.JewelPower);
    }

    [Fact]
    public void HintShowsAMoveAfterFiveIdleSeconds()
    {
        StartLevel(1001);
        Paint();
        // A touch restarts the idle time.
        MainGameManager.ChessSupporter.StopSuggestionAnim();
        // The spare move: (1,2) to (0,2) lines up with (0,0) and (0,1). A hinted piece shows a
        // face ("_Tur2" or "_Tur3").
        ChessPiecesSlot[] hint = { At(1, 2), At(0, 1), At(0, 0) };
        UnityHost.Step(120);
        Assert.All(hint, p => Assert.EndsWith("_Tur1", Face(p)));

        UnityHost.Step(240);

        Assert.All(hint, p => Assert.Equal("Suggesttion", p.transform.GetChild(0).GetComponent<Animation>().lastPlayed));
        Assert.All(hint, p => Assert.DoesNotContain("_Tur1", Face(p)));
        Assert.False(MainGameManager.ChessSupporter.isNomove);
    }

    static string Face(ChessPiecesSlot p)
    {
        return p.transform.FindChild("pt_ChessSlot/pt_ChessSlotMod/pt_Spr").GetComponent<UISprite>().spriteName;
    }

    [Fact]
    public void BoardWithNoMoveLeftIsDealtAgain()
    {
        StartLevel(1001);
        Paint("0,1=2");
        List<ChessPiecesSlot> before = Pieces((x, y) => true);
        Assert.False(MainGameManager.ChessSupporter.isNoMoreMove());

        // Any change to the board ends in a settle, which checks for a move.
        MainGameManager.ChessPiecesController.DropChess();
        Settle();

        Assert.Equal(1, MainGameManager.ChessPiecesSpawner.ControleMaxRefCount);
        Assert.True(MainGameManager.ChessSupporter.isNoMoreMove());
        List<ChessPiecesSlot> after = Pieces((x, y) => true);
        Assert.Equal(81, after.Count);
        Assert.All(before, p => Assert.Contains(p, after));
        Assert.All(after, p => Assert.True(p.getListcount() < 3));
        Assert.True(MainGameManager.BattleMgr.IsConvered());
    }

    [Fact]
    public void NoMoveCheckFindsMatchesPowerPairsAndWands()
    {
        StartLevel(1001);
        ChessSupporter supporter = MainGameManager.ChessSupporter;
        Paint();
        Assert.True(supporter.isNoMoreMove());
        Assert.False(supporter.isNomove);

        Paint("0,1=2");
        Assert.False(supporter.isNoMoreMove());
        Assert.True(supporter.isNomove);

        // One power piece is no move; two side by side are, unless one is locked; a wand next to
        // any coloured piece is.
        MainGameManager.ChessPiecesSpawner.SkillPowerChess(At(4, 4), ChessType.PowerChessROW);
        Assert.False(supporter.isNoMoreMove());
        MainGameManager.ChessPiecesSpawner.SkillPowerChess(At(4, 5), ChessType.PowerChessBOOM);
        Assert.True(supporter.isNoMoreMove());
        At(4, 5).IsLock = true;
        Assert.False(supporter.isNoMoreMove());
        MainGameManager.ChessPiecesSpawner.SkillPowerChess(At(8, 8), ChessType.PowerChessMAG);
        Assert.True(supporter.isNoMoreMove());
    }

    [Fact]
    public void HammerDestroysTheTappedPieceAndIsSpent()
    {
        StartLevel(1001);
        PlayingOperationWin win = MainGameManager.Instance.GetPlayingOperationWin();
        int hammers = win.ItemType1Count;
        ChessPiecesSlot piece = At(4, 4);

        UICamera.Click(win.m_ItemType1);
        Assert.True(win.mIsHammerUseed);
        UICamera.Click(piece.gameObject);
        Settle();

        Assert.True(piece == null);
        Assert.NotNull(At(4, 4));
        Assert.False(win.mIsHammerUseed);
        Assert.Equal(hammers - 1, win.ItemType1Count);
        Assert.Equal(0, MainGameManager.BattleMgr.GetCountStep);
    }

    [Fact]
    public void ShuffleItemTurnsPiecesIntoPowerPieces()
    {
        StartLevel(1001);
        PlayingOperationWin win = MainGameManager.Instance.GetPlayingOperationWin();
        int shuffles = win.ItemType2Count;

        UICamera.Click(win.m_ItemType2);
        Settle();

        // Common row 27: three pieces.
        Assert.Equal(3, Pieces((x, y) => At(x, y).IsPowerChess()).Count);
        Assert.Equal(shuffles - 1, win.ItemType2Count);
    }

    [Fact]
    public void ClearItemDealsTheBoardAgain()
    {
        StartLevel(1001);
        PlayingOperationWin win = MainGameManager.Instance.GetPlayingOperationWin();
        int clears = win.ItemType3Count;
        List<ChessPiecesSlot> before = Pieces((x, y) => true);

        UICamera.Click(win.m_ItemType3);
        Settle();

        Assert.Equal(1, MainGameManager.ChessPiecesSpawner.ControleMaxRefCount);
        Assert.Equal(clears - 1, win.ItemType3Count);
        Assert.All(before, p => Assert.True(p != null));
        Assert.True(MainGameManager.ChessSupporter.isNoMoreMove());
    }

    [Fact]
    public void ReachingTheGoalWinsWithLastBangStarsAndTheUpgradeWindow()
    {
        StartLevel(1001);
        Paint();
        MainGameManager.ChessPiecesSpawner.SkillPowerChess(At(4, 4), ChessType.PowerChessMAG);
        MainGameManager.ChessPiecesSpawner.SkillPowerChess(At(5, 4), ChessType.PowerChessMAG);

        // Two wands clear the board: far past the 300 points of the goal.
        Drag(At(4, 4), 40, 0);
        StepUntil(() => GameObject.Find("GUIRoot/UpgradeWin") != null, 6000, 0);

        BattleManager battle = MainGameManager.BattleMgr;
        Assert.NotNull(GameObject.Find("GUIRoot/UpgradeWin"));
        Assert.True(battle.mbIsClearan);
        Assert.Equal(true, Util.GetLuaFeild("DataManager", "BattleState"));
        // The last bang spends the 19 moves left, each a point score and a power piece.
        Assert.Equal(battle.MoveLimit, battle.GetCountStep);
        Assert.Equal(3, battle.ManyStars());
        Assert.Equal(battle.BattleScoreCount, LuaHelper.GetDataManager().mCache.BattleScorerCount);
        Assert.Contains("\"BattleScorerCount\":" + battle.BattleScoreCount, (string)Util.GetLuaFeild("DataManager", "cacheJson"));
    }

    [Fact]
    public void RunningOutOfStepsLosesWithTheScoreAsFailCause()
    {
        StartLevel(1001, dm => dm.mActList.FindItem<ActItem>(1001, "ID").MoveLimit = 1);
        Paint("4,2=2");

        Drag(At(5, 1), 0, 40);
        StepUntil(() => GameObject.Find("GUIRoot/StepInfoWin") != null, 600, 0);

        Assert.NotNull(GameObject.Find("GUIRoot/StepInfoWin"));
        Assert.True(MainGameManager.BattleMgr.mbIsClearan);
        Assert.Equal(false, Util.GetLuaFeild("DataManager", "BattleState"));
        Assert.Equal((long)FailResult.No_Scored_Have, Util.GetLuaFeild("DataManager", "failCause"));
    }

    [Fact]
    public void RunningOutOfTimeLosesOnATimeLevel()
    {
        StartLevel(1002, dm => dm.mActList.FindItem<ActItem>(1002, "ID").MoveLimit = 3);

        StepUntil(() => GameObject.Find("GUIRoot/StepInfoWin") != null, 600, 0);

        Assert.NotNull(GameObject.Find("GUIRoot/StepInfoWin"));
        Assert.True(MainGameManager.Timer.IsOverTime());
        Assert.Equal((long)FailResult.No_Scored_Have, Util.GetLuaFeild("DataManager", "failCause"));
    }

    [Fact]
    public void GuideShowsItsFingerAndStepsOnWhenTheMoveIsMade()
    {
        // Level 1006 has a guide (Data/GuideCatalog): a drag of (5,1) up, then a tap on (4,4). A
        // mouse on (6,5) moves after the drag and settles the board a second time.
        StartLevel(1006, dm =>
        {
            dm.mBaseBoardList.Add(new BaseBoardItem { ID = 7, TileMapData = "0000900,0000900,0000900,0000900,0000900,0000900,2200300,0000900,0000900" });
            dm.mActList.FindItem<ActItem>(1006, "ID").PartData = "1,3,4,1,1,7,1,1,1";
        });
        ChessBoardManager board = Singleton<ChessBoardManager>.Instance;
        Assert.True(MainGameManager.PlayInfoData.IsGuide);
        GameObject finger = board.Finger;
        Assert.Equal("Ani_Finger_TD(Clone)", finger.name);
        Assert.Equal(new Vector3(78, -234, 0), finger.transform.localPosition);

        Drag(At(5, 1), 0, 40);
        Settle();
        // The tap step shows once the board is still and the guide's one-second wait is over.
        UnityHost.Step(120);

        Assert.True(finger == null);
        Assert.True(MainGameManager.BattleMgr.BattleScoreCount > 0);
        Assert.True(MainGameManager.PlayInfoData.IsGuide);
        Assert.Equal("Ani_Finger_Click(Clone)", board.Finger.name);
        Assert.Equal(Vector3.zero, board.Finger.transform.localPosition);

        UICamera.Click(At(4, 4).gameObject);

        Assert.True(board.Finger == null);
        Assert.False(MainGameManager.PlayInfoData.IsGuide);
        Assert.False(GuideModel.m_bGuiding);
    }

    [Fact]
    public void DropItemsSpawnAtTheTopAndAreCollectedOnThePickRow()
    {
        // Level 1005 where every new piece is a drop item while the goal wants one, picked up on
        // the top row.
        StartLevel(1005, dm =>
        {
            ActItem act = dm.mActList.FindItem<ActItem>(1005, "ID");
            act.FallObjData = "0,100";
            act.DropPick = "0,8;1,8;2,8;3,8;4,8;5,8;6,8;7,8;8,8";
        });
        ChessTypeData goal = MainGameManager.BattleMgr.ListClearanceTarget[0].ListGetChessClear[0];
        Assert.Equal(ChessType.WakanDropChess, goal.ChessType);
        Assert.Equal(0, goal.HaveCount);

        Paint("4,2=2");
        Drag(At(5, 1), 0, 40);
        Settle();

        // Three cells were refilled: two drop items (FallObjMax) and a piece.
        Assert.True(goal.HaveCount >= 2);
        Assert.Equal(goal.HaveCount, LuaHelper.GetDataManager().mGetFallingObjects);
        Assert.Empty(Pieces((x, y) => At(x, y) != null && At(x, y).ChessTypeFunc == ChessSelectType.GETCHESSITEM));
    }

    [Fact]
    public void GasSpreadsToANeighbourAfterAMoveThatMissesIt()
    {
        StartLevel(1001, dm =>
        {
            dm.mBaseBoardList.Add(new BaseBoardItem { ID = 7, TileMapData = "0000900,0000900,0000900,0000900,0000900,0000900,0000900,0000900,0017100" });
            dm.mActList.FindItem<ActItem>(1001, "ID").PartData = "1,1,1,1,1,1,1,1,7";
        });
        Assert.IsType<ChessGasChess>(At(8, 8));

        Paint("4,2=2");
        Drag(At(5, 1), 0, 40);
        Settle();

        Assert.True(At(7, 8) is ChessGasChess ^ At(8, 7) is ChessGasChess);
        ChessPiecesSlot gas = At(7, 8) is ChessGasChess ? At(7, 8) : At(8, 7);
        Assert.Equal(NumType.ONE, gas.Chess.JewelType);
        Assert.True(gas.IsLock);
    }

    [Fact]
    public void BombLosesTheLevelWhenItsCountRunsOut()
    {
        // A bomb of colour 1 on (8,8) with one move left on its counter.
        StartLevel(1001, dm =>
        {
            dm.mBaseBoardList.Add(new BaseBoardItem { ID = 7, TileMapData = "0000900,0000900,0000900,0000900,0000900,0000900,0000900,0000900,0007100" });
            ActItem act = dm.mActList.FindItem<ActItem>(1001, "ID");
            act.PartData = "1,1,1,1,1,1,1,1,7";
            act.BombNum = "8,8,1";
        });
        PosTitleCount counter = At(8, 8).GetComponent<PosTitleCount>();
        Assert.Equal(ChessType.SpecialGeneralChessBomb, At(8, 8).Chess.JewelPower);
        Assert.Equal(1, counter.GetCount());

        Paint("4,2=2");
        Drag(At(5, 1), 0, 40);
        StepUntil(() => GameObject.Find("GUIRoot/StepInfoWin") != null, 600, 0);

        Assert.Equal(0, counter.GetCount());
        Assert.NotNull(GameObject.Find("GUIRoot/StepInfoWin"));
        Assert.Equal((long)FailResult.No_Bomb_Bang, Util.GetLuaFeild("DataManager", "failCause"));
    }

    [Fact]
    public void MatchQueueClearsEveryQueuedLineInOneCall()
    {
        StartLevel(1001);
        // Four lines of colour 0 (rows 8 and 5, x 0-2 and 4-6), queued with a piece in no line
        // between each.
        Paint("0,8=0", "1,8=0", "2,8=0", "4,8=0", "5,8=0", "6,8=0", "0,5=0", "1,5=0", "2,5=0", "4,5=0", "5,5=0", "6,5=0");
        List<ChessPiecesSlot> lines = Pieces((x, y) => (y == 8 || y == 5) && x != 3 && x < 7);
        ClearChessPiecesSlotListManager queue = MainGameManager.ClearChessPiecesSlotListManager;
        foreach (ChessPiecesSlot start in new[] { At(1, 8), At(5, 8), At(1, 5), At(5, 5) })
        {
            queue.IsAddList(At(8, 0));
            queue.IsAddList(start);
        }

        Assert.True(queue.FuncClearChessPiecesSlot());

        Assert.All(lines, p => Assert.True(p.IsNeedDes));
        Assert.Empty(queue.ClearChessPieceSlotList);
    }
}
