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
    /// Boots the game, starts level id (Data/Act1.json) and steps until the goal intro has ended
    /// and the board is ready for a move.
    /// </summary>
    internal static void StartLevel(int id)
    {
        UnityHost.Reset();
        Program.BuildScene("localhost");
        UnityHost.Step();
        Lua("CS.Game():EnterGame()");
        UnityHost.Step(60);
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
    /// Steps frames until the board takes a move again (at most frames).
    /// </summary>
    internal static void Settle(int frames = 900)
    {
        for (int i = 0; i < frames; i++)
        {
            UnityHost.Step();
            if (i > 30 && MainGameManager.BattleMgr.IsConvered())
            {
                return;
            }
        }
    }

    internal static ChessPiecesSlot At(int x, int y)
    {
        return MainGameManager.ChessPiecesSpawner.ChessGribScript[x, y];
    }

    /// <summary>
    /// Paints every plain piece with colour (x + 2y) % 5, which leaves no line and no move, then
    /// the given cells: "x,y=c".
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
}
