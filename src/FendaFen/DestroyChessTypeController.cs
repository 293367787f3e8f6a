/*
 * Runs the board-clearing effects of special-piece combinations on the 9x9 grid: row and column
 * lightning, a three-wide cross, a round blast, a whole-board clear, and three wand coroutines.
 * Each wand coroutine turns every plain piece of one jewel type into a special piece, then
 * destroys those pieces in timed batches through the shared ChessDesList queue. The immediate
 * variants collect pieces and empty board slots into two lists and hand the slots to
 * EmptyChessRoundBoard. They then trigger the monster and trap controller, and only after that
 * destroy the pieces. The wand coroutines raise BattleMgr flags on entry and lower them only at
 * their end.
 */
using System.Collections;
using System.Collections.Generic;
using Framework;
using Framework.Manager;
using Framework.Utils;
using UnityEngine;

namespace FendaFen
{
    /// <summary>
    /// 棋盘类型删除总控制器
    /// </summary>
    public class DestroyChessTypeController : Singleton<DestroyChessTypeController>
    {
        /// <summary>
        /// 每次删除结束要做的步骤
        /// </summary>
        public void DestroyTemp()
        {
            // ChessSlot1 and ChessSlot2 are checked separately because either may be null; each is
            // destroyed with false, unlike the true used for queued pieces in ChessDesList.
            if (MainGameManager.ChessController.ChessSlot1 != null)
            {
                MainGameManager.ChessController.ChessSlot1.mDestroy(false);
            }

            if (MainGameManager.ChessController.ChessSlot2 != null)
            {
                MainGameManager.ChessController.ChessSlot2.mDestroy(false);
            }
        }

        /// <summary>
        /// 行列闪电消除
        /// </summary>
        public void DestroyType_ROW_COLLUMN_LIGHTING(ChessType type, Point pos)
        {
            // Grid index 4 is the board centre: (index - 4) * 78 turns a cell index into local
            // coordinates, so index 0 maps to -312 and index 8 to 312.
            MainGameManager.ChessEffectSpawner.R_And_CLighting(new Vector3((pos.Point_x - 4), (pos.Point_y - 4), 0) *78f);
            var dchess = new List<ChessPiecesSlot>();

            var donboard = new List<ChessBoardSlot>();

            // Both selectors fill the same two lists, and pos lies on both lines; the pieces are
            // destroyed last, after the board slots and the monster and trap step have been
            // handled.
            MainGameManager.ChessController.SelectChessCaseC(pos.Point_x, pos.Point_y, dchess, donboard);
            MainGameManager.ChessController.SelectChessCaseR(pos.Point_x, pos.Point_y, dchess, donboard);
            MainGameManager.ChessController.EmptyChessRoundBoard(donboard);
            MainGameManager.MonstAndTrapController.ActLineBattle(pos.Point_x, pos.Point_y, ChessType.ROW_COLLUMN_LIGHTING);

            MainGameManager.ChessController.DestroyList(dchess, true);
        }

        /// <summary>
        /// 强行十字消除
        /// </summary>
        public void DestroyType_POWER_R_C_LIGHTING(ChessType type, Point pos)
        {
            LuaHelper.GetMusicManager().Play(41);
            MainGameManager.ChessEffectSpawner.PowerR_And_CLighting(new Vector3((pos.Point_x - 4), (pos.Point_y - 4), 0) * 78f);
            var dchess = new List<ChessPiecesSlot>();

            var donboard = new List<ChessBoardSlot>();


            // Three adjacent columns and three adjacent rows around pos, with indexes outside 0..8
            // skipped; at pos (0, 5) the columns are 0 and 1 and the rows are 4, 5 and 6.
            for (var i = pos.Point_x - 1; i <= pos.Point_x + 1; i++)
            {
                if (i >= 0 && i <= 8)
                {
                    MainGameManager.ChessController.SelectChessCaseC(i, pos.Point_y, dchess, donboard);
                }
            }

            for (var i = pos.Point_y - 1; i <= pos.Point_y + 1; i++)
            {
                if (i >= 0 && i <= 8)
                {
                    MainGameManager.ChessController.SelectChessCaseR(pos.Point_x, i, dchess, donboard);
                }
            }

            MainGameManager.ChessController.EmptyChessRoundBoard(donboard);

            // The cross hands only pos to ActLinePowerBattle, not each of the three lines.
            MainGameManager.MonstAndTrapController.ActLinePowerBattle(pos.Point_x, pos.Point_y);

            MainGameManager.ChessController.DestroyList(dchess, true);
        }

        /// <summary>
        /// 魔杖消除(十字型)-和普通宝石消除
        /// </summary>
        public IEnumerator DestroyType_MAGIC_R_LIGHTING(ChessType type, NumType jewertype, Point pos,
            Vector3 trasformpow)
        {
            // Both flags stay raised until the batch loop below has emptied the queue, which for a
            // large group takes several seconds.
            IsItemCreatePower(true);
            MainGameManager.BattleMgr.IsMagToPowerOrGena = true;
            LuaHelper.GetMusicManager().Play(39);
            var testList = new List<ChessPiecesSlot>();
            //特效1-十字类
            for (var i = 0; i < 9; i++)
            {
                for (var j = 0; j < 9; j++)
                {
                    // A piece qualifies only if it exists, is not moving, has its first child
                    // active, matches jewertype, has no power yet and is a plain piece; the wand's
                    // own cell is left out.
                    var tmp = MainGameManager.ChessPiecesSpawner.ChessGribScript[i, j];
                    if (tmp != null && !tmp.isMove && tmp.transform.GetChild(0).gameObject.active && tmp.Chess.JewelType == jewertype && tmp.Chess.JewelPower == ChessType.NONE && tmp.ChessTypeFunc == ChessSelectType.CHESSPIECES)
                    {
                        if (i != pos.Point_x || j != pos.Point_y)
                        {
                            testList.Add(tmp);
                        }
                    }
                }
            }

            // The board effect lasts Count * 0.1 + 0.3 seconds, matching the 0.1 s pause per piece
            // in the next loop plus 0.3 s; with 5 pieces it runs 0.8 s, and with none it is not
            // shown.
            EffMagPos(pos, testList.Count);
            for (var i = 0; i < testList.Count; i++)
            {
                // The fly effect starts from whatever currently sits at pos, read again on every
                // pass.
                MainGameManager.ChessEffectSpawner.MagicPowerFly(
                    MainGameManager.ChessPiecesSpawner.ChessGribScript[pos.Point_x, pos.Point_y].gameObject,
                    testList[i].gameObject);

                // Powers alternate by list index: pieces 0, 2 and 4 become row pieces, and pieces
                // 1 and 3 become column pieces.
                var power = (i%2 == 0 ? ChessType.PowerChessROW : ChessType.PowerChessCOL);
                // The power is checked again here because each earlier pass has waited 0.1 s since
                // the scan; ChangePower then runs on its own coroutine and acts 0.5 s later.
                if (!MainGameManager.ChessPiecesSpawner.IsSpecialChess(testList[i].Chess.JewelPower))
                {
                    GameManager.MyStartCoroutine(ChangePower(power, testList[i].Chess.JewelPosition));
                }
                yield return new WaitForSeconds(.1f);
            }

            //延迟删除宝石
            Singleton<ChessDesList>.Instance.AddRangeChesses(testList);
            // The queue now holds testList. The last ChangePower was started about 1.1 s before
            // the first batch, so every conversion has had its 0.5 s before any piece is
            // destroyed.
            yield return new WaitForSeconds(1f);
            DestroyTemp();
            // Destroys at most three queued pieces per pass, 2 s apart. The count is read from the
            // live queue each time, so slots added or removed through ChessDesList during the
            // waits change the passes. Seven pieces go as 3, 3 and 1.
            while (Singleton<ChessDesList>.Instance.GetRangeListChesses().Count > 0)
            {
                Singleton<ChessDesList>.Instance.DestroyChessCount(Singleton<ChessDesList>.Instance.GetRangeListChesses().Count >
                                                                   3
                    ? 3
                    : Singleton<ChessDesList>.Instance.GetRangeListChesses().Count);
                yield return new WaitForSeconds(2f);
            }
            // Flags are lowered only after the queue is empty; this variant starts no
            // Th_DropChess.
            MainGameManager.BattleMgr.IsMagToPowerOrGena = false;
            yield return new WaitForSeconds(.2f);
            IsItemCreatePower(false);
        }

        /// <summary>
        /// Each wand coroutine calls this with the number of pieces it is about to convert; a count
        /// of zero shows nothing.
        /// </summary>
        public void EffMagPos(Point pos,int Count)
        {
            if (Count > 0)
            {
                MainGameManager.ChessEffectSpawner.EffPositionMag(pos, Count*.1f + .3f, "eff_xcbc_03");
            }
        }

        /// <summary>
        /// 魔杖消除(十字型)-和十字
        /// </summary>
        public IEnumerator DestroyType_MAGIC_C_LIGHTING(ChessType type, NumType jewertype, Point pos,
            Vector3 trasformpow)
        {
            // Uses the same scan, row and column alternation and batch timing as
            // DestroyType_MAGIC_R_LIGHTING, but also starts Th_DropChess at the end.
            IsItemCreatePower(true);
            MainGameManager.BattleMgr.IsMagToPowerOrGena = true;

            LuaHelper.GetMusicManager().Play(39);

            var testList = new List<ChessPiecesSlot>();
            //特效2-摧毁所有同样的宝石
            for (var i = 0; i < 9; i++)
            {
                for (var j = 0; j < 9; j++)
                {
                    var tmp = MainGameManager.ChessPiecesSpawner.ChessGribScript[i, j];
                    if (tmp != null && !tmp.isMove && tmp.transform.GetChild(0).gameObject.active && tmp.Chess.JewelType == jewertype && tmp.Chess.JewelPower == ChessType.NONE && tmp.ChessTypeFunc == ChessSelectType.CHESSPIECES)
                    {
                        if (i != pos.Point_x || j != pos.Point_y)
                        {
                            testList.Add(tmp);
                        }
                    }
                }
            }

            EffMagPos(pos, testList.Count);
            for (var i = 0; i < testList.Count; i++)
            {
                MainGameManager.ChessEffectSpawner.MagicPowerFly(
                    MainGameManager.ChessPiecesSpawner.ChessGribScript[pos.Point_x, pos.Point_y].gameObject,
                    testList[i].gameObject);
                var power = (i%2 == 0 ? ChessType.PowerChessROW : ChessType.PowerChessCOL);
                if (!MainGameManager.ChessPiecesSpawner.IsSpecialChess(testList[i].Chess.JewelPower))
                {
                    GameManager.MyStartCoroutine(ChangePower(power, testList[i].Chess.JewelPosition));
                }
                yield return new WaitForSeconds(.1f);
            }

            //延迟删除宝石
            Singleton<ChessDesList>.Instance.AddRangeChesses(testList);
            yield return new WaitForSeconds(1f);
            DestroyTemp();
            while (Singleton<ChessDesList>.Instance.GetRangeListChesses().Count > 0)
            {
                Singleton<ChessDesList>.Instance.DestroyChessCount(Singleton<ChessDesList>.Instance.GetRangeListChesses().Count >
                                                                   3
                    ? 3
                    : Singleton<ChessDesList>.Instance.GetRangeListChesses().Count);
                yield return new WaitForSeconds(2f);
            }
            MainGameManager.BattleMgr.IsMagToPowerOrGena = false;
            yield return new WaitForSeconds(.2f);
            // IsItemCreatePower is cleared only after the drop coroutine has been started.
            GameManager.MyStartCoroutine(MainGameManager.ChessPiecesController.Th_DropChess());
            IsItemCreatePower(false);
        }

        /// <summary>
        /// The wand coroutines set this BattleMgr flag on entry and clear it as their final step.
        /// </summary>
        public void IsItemCreatePower(bool State)
        {
            MainGameManager.BattleMgr.IsItemCreatePower = State;
        }
        /// <summary>
        /// 魔杖消除-和爆弹
        /// </summary>
        public IEnumerator DestroyType_MAGIC_BOOM(ChessType type, NumType jewertype, Point pos, Vector3 trasformpow)
        {
            // Uses the same scan and batch timing as the other wand coroutines, but every
            // converted piece gets PowerChessBOOM, and there is no 0.2 s pause before the drop.
            IsItemCreatePower(true);
            MainGameManager.BattleMgr.IsMagToPowerOrGena = true;
            LuaHelper.GetMusicManager().Play(39);
            var testList = new List<ChessPiecesSlot>();
            //特效2-摧毁所有同样的宝石
            for (var i = 0; i < 9; i++)
            {
                for (var j = 0; j < 9; j++)
                {
                    var tmp = MainGameManager.ChessPiecesSpawner.ChessGribScript[i, j];
                    if (tmp != null && !tmp.isMove && tmp.transform.GetChild(0).gameObject.active && tmp.Chess.JewelType == jewertype && tmp.Chess.JewelPower == ChessType.NONE && tmp.ChessTypeFunc == ChessSelectType.CHESSPIECES)
                    {
                        if (i != pos.Point_x || j != pos.Point_y)
                        {
                            testList.Add(tmp);
                        }
                    }
                }
            }

            EffMagPos(pos, testList.Count);
            for (var i = 0; i < testList.Count; i++)
            {
                MainGameManager.ChessEffectSpawner.MagicPowerFly(
                    MainGameManager.ChessPiecesSpawner.ChessGribScript[pos.Point_x, pos.Point_y].gameObject,
                    testList[i].gameObject);
                if (!MainGameManager.ChessPiecesSpawner.IsSpecialChess(testList[i].Chess.JewelPower))
                {
                    GameManager.MyStartCoroutine(ChangePower(ChessType.PowerChessBOOM, testList[i].Chess.JewelPosition));
                }
                yield return new WaitForSeconds(.1f);
            }

            //延迟删除宝石
            Singleton<ChessDesList>.Instance.AddRangeChesses(testList);
            yield return new WaitForSeconds(1f);
            DestroyTemp();
            while (Singleton<ChessDesList>.Instance.GetRangeListChesses().Count > 0)
            {
                Singleton<ChessDesList>.Instance.DestroyChessCount(Singleton<ChessDesList>.Instance.GetRangeListChesses().Count >
                                                                   3
                    ? 3
                    : Singleton<ChessDesList>.Instance.GetRangeListChesses().Count);
                yield return new WaitForSeconds(2f);
            }
            MainGameManager.BattleMgr.IsMagToPowerOrGena = false;
            GameManager.MyStartCoroutine(MainGameManager.ChessPiecesController.Th_DropChess());
            IsItemCreatePower(false);
        }

        /// <summary>
        /// 魔杖消除-和魔杖（整个棋盘）
        /// </summary>
        public void DestroyType_DOUBLE_MAGIC(ChessType type, Point pos)
        {
            LuaHelper.GetMusicManager().Play(40);
            MainGameManager.ChessEffectSpawner.MagicToMagic(Vector3.zero);
            var dchess = new List<ChessPiecesSlot>();

            var donboard = new List<ChessBoardSlot>();

            //特效3-摧毁整个棋盘的宝石
            for (var i = 0; i < 9; i++)
            {
                for (var j = 0; j < 9; j++)
                {
                    // Every cell except pos is considered, with no jewel-type or power filter on
                    // the pieces.
                    if (i != pos.Point_x || j != pos.Point_y)
                    {
                        var tmp = MainGameManager.ChessPiecesSpawner.ChessGribScript[i, j];
                        if (tmp != null && !tmp.isMove && tmp.transform.GetChild(0).gameObject.active)
                        {
                            dchess.Add(tmp);
                        }
                        // A board slot is added only where no piece stands, the board object
                        // exists, its cell list is non-empty and IsYanjMonst is false.
                        if (tmp == null &&
                            MainGameManager.PlayinfoSpawner.BoardGribObj[i, j] != null &&
                            MainGameManager.PlayinfoSpawner.BoardGribObj[i, j].cell.Count > 0 &&
                            !MainGameManager.ChessController.IsYanjMonst(i, j))
                        {
                            donboard.Add(MainGameManager.PlayinfoSpawner.BoardGribObj[i, j]);
                        }
                    }
                }
            }

            MainGameManager.ChessController.EmptyChessRoundBoard(donboard);

            // ActPowerMagicBattle takes no position, in line with a clear of the whole board.
            MainGameManager.MonstAndTrapController.ActPowerMagicBattle();

            MainGameManager.ChessController.DestroyList(dchess, true);

            // This combo starts the drop itself once the pieces are destroyed.
            GameManager.MyStartCoroutine(MainGameManager.ChessPiecesController.Th_DropChess());
        }

        /// <summary>
        /// 爆弹技能-和爆弹技能组合
        /// </summary>
        public void DestroyType_DOUBLE_BOOM(ChessType type, Point pos)
        {
            MainGameManager.ChessEffectSpawner.PowerBoom(new Vector3((pos.Point_x - 4), (pos.Point_y - 4), 0) * 78f);
            var dchess = new List<ChessPiecesSlot>();

            var donboard = new List<ChessBoardSlot>();

            // Scans a 7x7 window around pos and keeps cells whose dx² + dy² is at most 9 but not
            // 8. Offset (3, 0) gives 9 and is kept, (2, 2) gives 8 and is dropped, and (3, 1)
            // gives 10 and is dropped. That leaves 24 cells around the centre, before clipping at
            // the board edge.
            for (var i = pos.Point_x - 3; i <= pos.Point_x + 3; i++)
            {
                for (var j = pos.Point_y - 3; j <= pos.Point_y + 3; j++)
                {
                    var value = Mathf.Pow((i - pos.Point_x), 2) + Mathf.Pow((j - pos.Point_y), 2);
                    if (i >= 0 && i < 9 && j >= 0 && j < 9)
                    {
                        if (i != pos.Point_x || j != pos.Point_y)
                        {
                            if (value <= 9 && value != 8)
                            {
                                var tmp = MainGameManager.ChessPiecesSpawner.ChessGribScript[i, j];
                                if (tmp != null && !tmp.isMove && tmp.transform.GetChild(0).gameObject.active)
                                {
                                    dchess.Add(tmp);
                                }
                                // Board slots follow the same rule as the whole-board clear: no
                                // piece, a board object with at least one cell entry, and
                                // IsYanjMonst false.
                                if (tmp == null && MainGameManager.PlayinfoSpawner.BoardGribObj[i,j]!=null && 
                                    MainGameManager.PlayinfoSpawner.BoardGribObj[i, j].cell.Count > 0 && 
                                    !MainGameManager.ChessController.IsYanjMonst(i, j))
                                {
                                    donboard.Add(MainGameManager.PlayinfoSpawner.BoardGribObj[i, j]);
                                }
                            }
                        }
                    }
                }
            }
            MainGameManager.ChessController.EmptyChessRoundBoard(donboard);

            MainGameManager.MonstAndTrapController.ActBoomPowerBattle(pos.Point_x, pos.Point_y, true);

            MainGameManager.ChessController.DestroyList(dchess, true);
        }

		/// <summary>
		/// 棋子的消除
		/// </summary>
		public void ChessTypeOne(ChessPiecesSlot chessdata)
		{
			// SubMissIndex is read as 1-based, so index 1 reads target 0; the list is indexed
			// before chessdata is tested, so SubMissIndex must be at least 1 even when the piece
			// is null.
			if (MainGameManager.BattleMgr.ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].GameType == ClearanceType.BattleGetChess &&null != chessdata)
			{
				// Counts one piece of this power and jewel type toward a BattleGetChess target.
				MainGameManager.BattleMgr.BattleChessType(GetTypeItem.TypeSecond, chessdata.Chess.JewelPower, chessdata.Chess.JewelType, 1);
			}
		}

		/// <summary>
		/// 棋子的消除
		/// </summary>
		public void ChessTypeCounts(ChessType chesstype,NumType chessdatatype,int Count)
		{
			// Uses the same target check as ChessTypeOne, but skips NumType.NONE and reports Count
			// pieces in one call.
			if (MainGameManager.BattleMgr.ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].GameType == ClearanceType.BattleGetChess&&chessdatatype!=NumType.NONE)
			{
				MainGameManager.BattleMgr.BattleChessType(GetTypeItem.TypeSecond, chesstype, chessdatatype, Count);
			}
		}

        private IEnumerator ChangePower(ChessType power, Vector2 _point)
        {
            // After the 0.5 s wait the grid is read again at the stored position. The implicit
            // bool test is false for an empty or destroyed slot, and in that case nothing changes.
            yield return new WaitForSeconds(.5f);
            var chesstest = MainGameManager.ChessPiecesSpawner.ChessGribScript[(int)_point.x, (int)_point.y];
            if (chesstest)
            {
                // A piece that already has a power first has its old effect child hidden:
                // pt_sub_eff03(Clone) for BOOM and MAG, pt_sub_eff01(Clone) for any other power.
                if (chesstest.Chess.JewelPower != ChessType.NONE)
                {
                    if (chesstest.Chess.JewelPower == ChessType.PowerChessBOOM ||
                        chesstest.Chess.JewelPower == ChessType.PowerChessMAG)
                    {
                        if (chesstest.gameObject.transform.GetChild(0).FindChild("pt_sub_eff03(Clone)") != null)
                        {
                            chesstest.gameObject.transform.GetChild(0).FindChild("pt_sub_eff03(Clone)").gameObject.SetActive(false);
                        }
                    }
                    else
                    {
                        if (chesstest.gameObject.transform.GetChild(0).FindChild("pt_sub_eff01(Clone)") != null)
                        {
                            chesstest.gameObject.transform.GetChild(0).FindChild("pt_sub_eff01(Clone)").gameObject.SetActive(false);
                        }
                    }
                }
                // Uses the same grid-to-local conversion as the combo effects: cell (2, 6) becomes
                // (-156, 156).
                var Pos = new Vector2(((int)chesstest.Chess.JewelPosition.x - 4) * 78f, ((int)chesstest.Chess.JewelPosition.y - 4) * 78f);
                MainGameManager.ChessEffectSpawner.ProducePowerChess(new Vector3(Pos.x, Pos.y, 0));
                // The new power is stored before the icon is refreshed; a power other than ROW,
                // COL or BOOM gets only the stored value and the ProducePowerChess effect.
                chesstest.Chess.JewelPower = power;
                if (power == ChessType.PowerChessCOL || power == ChessType.PowerChessROW)
                {
                    MainGameManager.ChessPiecesSpawner.ChessPiecesIcon(chesstest.gameObject, (int)chesstest.Chess.JewelType, power);
                    MainGameManager.ChessEffectSpawner.ThunderRow(MainGameManager.ChessPiecesSpawner.ChessGribScript[(int)_point.x, (int)_point.y].gameObject, power);
                }
                else if (power == ChessType.PowerChessBOOM)
                {
                    MainGameManager.ChessPiecesSpawner.ChessPiecesIcon(chesstest.gameObject, (int)chesstest.Chess.JewelType, power);
                    MainGameManager.ChessEffectSpawner.Enchant(MainGameManager.ChessPiecesSpawner.ChessGribScript[(int)_point.x, (int)_point.y].gameObject);
                }
            }
        }
    }
}
