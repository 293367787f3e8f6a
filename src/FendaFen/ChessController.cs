using System.Collections;
using System.Collections.Generic;
using Framework;
using Framework.Manager;
using Framework.Utils;
using UnityEngine;

namespace FendaFen
{
    /// <summary>
    /// Takes the player's touches on the pieces (select, swap, hammer, skill target), turns matched
    /// lines into clears and power pieces, and carries out the power pieces' blasts.
    /// </summary>
    public class ChessController
    {
        /// <summary>
        /// Drag distance (NGUI units) that makes a swap toward the drag.
        /// </summary>
        private const float DRAG_SWAP = 30f;

        /// <summary>
        /// The last swapped pair (moved piece, target), kept until the next swap: DestroyTemp
        /// destroys them after a power combination.
        /// </summary>
        public ChessPiecesSlot ChessSlot1;
        public ChessPiecesSlot ChessSlot2;
        /// <summary>
        /// The colour a wand destroys.
        /// </summary>
        public NumType TypeGamic;
        /// <summary>
        /// Cell of the power piece the last match made, (-1, -1) when it made none; a treasure box
        /// elsewhere in the match opens.
        /// </summary>
        public Vector2 PowerBoxPos = new Vector2(-1, -1);

        private ChessPiecesSlot m_Select;
        private ChessPiecesSlot m_DragSlot;
        private Vector2 m_DragSum;
        private bool m_DragDone;

        public void InitResources()
        {
            m_Select = null;
            m_DragSlot = null;
            m_DragSum = Vector2.zero;
            m_DragDone = false;
        }

        /// <summary>
        /// Called every frame; the touches drive everything, so there is nothing to do here.
        /// </summary>
        public void Update()
        {
        }

        #region 触摸

        /// <summary>
        /// A tap on a piece: the skill target or the hammer when one is armed, else select, swap with
        /// the selected neighbour, or unselect.
        /// </summary>
        public void OnChessClick(GameObject go)
        {
            Singleton<ChessBoardManager>.Instance.OperationBoardClick();
            ChessPiecesSlot slot = go.GetComponent<ChessPiecesSlot>();
            if (!MainGameManager.BattleMgr.IsConvered() || slot == null || slot.IsNeedDes)
            {
                return;
            }
            PlayingOperationWin win = Singleton<MainGameManager>.Instance.GetPlayingOperationWin();
            if (win.bIsSkillAct)
            {
                LuaHelper.GetDataManager().ClearClickObj();
                LuaHelper.GetDataManager().ChessPiecesSlot = slot;
                Singleton<HeroSkillManager>.Instance.CastHeroSkill(SkillManager.Instance.GetMainSkillID());
                win.bIsSkillAct = false;
                return;
            }
            if (win.mIsHammerUseed)
            {
                ItemType1Des(slot);
                return;
            }
            if (m_Select == null || (m_Select != slot && !IsNeighbour(m_Select, slot)))
            {
                m_Select = slot;
                MainGameManager.ChessEffectSpawner.PlayInfoSelectTag(go);
            }
            else if (m_Select == slot)
            {
                ClearPointer_Selected();
            }
            else
            {
                TrySwap(m_Select, slot);
            }
        }

        public void OnChessPress(GameObject go, bool pressed)
        {
            m_DragSlot = pressed ? go.GetComponent<ChessPiecesSlot>() : null;
            m_DragSum = Vector2.zero;
            m_DragDone = false;
        }

        /// <summary>
        /// A drag from a piece swaps it with its neighbour toward the drag once the drag is long
        /// enough; one swap per gesture.
        /// </summary>
        public void OnChessDrag(GameObject go, Vector2 delta)
        {
            ChessPiecesSlot slot = go.GetComponent<ChessPiecesSlot>();
            if (slot != m_DragSlot)
            {
                OnChessPress(go, true);
            }
            if (m_DragSum == Vector2.zero)
            {
                Singleton<ChessBoardManager>.Instance.OperationBoardMove();
            }
            if (m_DragDone || slot == null || !MainGameManager.BattleMgr.IsConvered())
            {
                return;
            }
            m_DragSum += delta;
            if (Mathf.Max(Mathf.Abs(m_DragSum.x), Mathf.Abs(m_DragSum.y)) < DRAG_SWAP)
            {
                return;
            }
            m_DragDone = true;
            int x = (int)slot.Chess.JewelPosition.x;
            int y = (int)slot.Chess.JewelPosition.y;
            if (Mathf.Abs(m_DragSum.x) >= Mathf.Abs(m_DragSum.y))
            {
                x += m_DragSum.x > 0 ? 1 : -1;
            }
            else
            {
                y += m_DragSum.y > 0 ? 1 : -1;
            }
            if (x >= 0 && x < 9 && y >= 0 && y < 9)
            {
                TrySwap(slot, MainGameManager.ChessPiecesSpawner.ChessGribScript[x, y]);
            }
        }

        /// <summary>
        /// Drops the selection and the drag gesture; the last swapped pair is kept.
        /// </summary>
        public void ClearPointer_Selected()
        {
            m_Select = null;
            m_DragSlot = null;
            m_DragSum = Vector2.zero;
            m_DragDone = false;
            MainGameManager.ChessEffectSpawner.PlayInfoSelectTag(null);
        }

        #endregion

        #region 交换

        /// <summary>
        /// True when a and b, swapped, make a line of three or more; the line goes into line. The
        /// board is left as it was.
        /// </summary>
        private bool IsSwapMatch(ChessPiecesSlot a, ChessPiecesSlot b, List<ChessPiecesSlot> line = null)
        {
            Exchange(a, b);
            List<ChessPiecesSlot> found = a.getListcount() >= 3 ? a.getList() : (b.getListcount() >= 3 ? b.getList() : null);
            Exchange(a, b);
            if (found != null && line != null)
            {
                line.AddRange(found);
            }
            return found != null;
        }

        /// <summary>
        /// True when a swap of the movable neighbours a and b is a move: two power pieces, a wand
        /// and a coloured piece, or a match. line gets the pieces involved.
        /// </summary>
        public bool IsMove(ChessPiecesSlot a, ChessPiecesSlot b, List<ChessPiecesSlot> line)
        {
            if (!IsMovable(a) || !IsMovable(b) || !IsNeighbour(a, b))
            {
                return false;
            }
            if ((a.IsPowerChess() && b.IsPowerChess()) || (IsMag(a) && IsColoured(b)) || (IsMag(b) && IsColoured(a)))
            {
                if (line != null)
                {
                    line.Add(a);
                    line.Add(b);
                }
                return true;
            }
            return IsSwapMatch(a, b, line);
        }

        /// <summary>
        /// A piece the player can move: settled, shown, not locked and not an obstacle.
        /// </summary>
        private bool IsMovable(ChessPiecesSlot s)
        {
            return s != null && !s.IsLock && !s.isMove && !s.IsNeedDes && s.transform.GetChild(0).gameObject.activeSelf
                && !MainGameManager.ChessPiecesSpawner.IsObstacleChess(s.Chess.JewelPower);
        }

        private void TrySwap(ChessPiecesSlot a, ChessPiecesSlot b)
        {
            if (!IsMovable(a) || !IsMovable(b) || !IsNeighbour(a, b))
            {
                return;
            }
            ChessSlot1 = a;
            ChessSlot2 = b;
            MainGameManager.ChessSupporter.StopSuggestionAnim();
            ClearPointer_Selected();
            if (!IsMove(a, b, null))
            {
                a.SetBackAnimation(b.gameObject);
                b.SetBackAnimation(a.gameObject);
                return;
            }
            if (a.IsPowerChess() && b.IsPowerChess())
            {
                Combine(a, b);
            }
            else if (IsMag(a) && IsColoured(b))
            {
                TypeGamic = b.Chess.JewelType;
                a.mDestroy(false);
            }
            else if (IsMag(b) && IsColoured(a))
            {
                TypeGamic = a.Chess.JewelType;
                b.mDestroy(false);
            }
            else
            {
                // Each piece's gravity slides it onto its new cell; queueing both (which starts the
                // settle) also covers a settle check that runs before they start to move. The other
                // cases start it when their pieces are destroyed.
                Exchange(a, b);
                MainGameManager.ClearChessPiecesSlotListManager.IsAddList(a);
                MainGameManager.ClearChessPiecesSlotListManager.IsAddList(b);
            }

            BattleManager battle = MainGameManager.BattleMgr;
            battle.SetCountStep();
            battle.IsMoveChess = true;
            battle.IsBoardStatic = false;
            battle.IsTagerMove = true;
            battle.IsBattleGas = false;
            battle.IsBattleGrass = false;
            ChessPiecesController pieces = MainGameManager.ChessPiecesController;
            pieces.IsControlFuncChess = true;
            pieces.IsTagMonstSkill = true;
            pieces.IsTagBomb = true;
        }

        /// <summary>
        /// Two power pieces swapped together fire their combination at b's cell.
        /// </summary>
        private void Combine(ChessPiecesSlot a, ChessPiecesSlot b)
        {
            DestroyChessTypeController destroy = Singleton<DestroyChessTypeController>.Instance;
            Point posB = CellOf(b);
            ChessPiecesSlot mag = IsMag(a) ? a : (IsMag(b) ? b : null);
            ChessPiecesSlot other = mag == a ? b : a;
            if (mag != null && !IsMag(other))
            {
                NumType colour = other.Chess.JewelType;
                if (other.Chess.JewelPower == ChessType.PowerChessROW)
                {
                    GameManager.MyStartCoroutine(destroy.DestroyType_MAGIC_R_LIGHTING(ChessType.PowerChessROW, colour, CellOf(mag), mag.transform.position));
                }
                else if (other.Chess.JewelPower == ChessType.PowerChessCOL)
                {
                    GameManager.MyStartCoroutine(destroy.DestroyType_MAGIC_C_LIGHTING(ChessType.PowerChessCOL, colour, CellOf(mag), mag.transform.position));
                }
                else
                {
                    GameManager.MyStartCoroutine(destroy.DestroyType_MAGIC_BOOM(ChessType.PowerChessBOOM, colour, CellOf(mag), mag.transform.position));
                }
                return;
            }
            if (mag != null)
            {
                destroy.DestroyType_DOUBLE_MAGIC(ChessType.PowerChessMAG, posB);
            }
            else if (a.Chess.JewelPower == ChessType.PowerChessBOOM && b.Chess.JewelPower == ChessType.PowerChessBOOM)
            {
                destroy.DestroyType_DOUBLE_BOOM(ChessType.PowerChessBOOM, posB);
            }
            else if (a.Chess.JewelPower == ChessType.PowerChessBOOM || b.Chess.JewelPower == ChessType.PowerChessBOOM)
            {
                destroy.DestroyType_POWER_R_C_LIGHTING(b.Chess.JewelPower, posB);
            }
            else
            {
                destroy.DestroyType_ROW_COLLUMN_LIGHTING(ChessType.ROW_COLLUMN_LIGHTING, posB);
            }
            destroy.DestroyTemp();
        }

        private void Exchange(ChessPiecesSlot a, ChessPiecesSlot b)
        {
            Vector2 pos = a.Chess.JewelPosition;
            a.Chess.JewelPosition = b.Chess.JewelPosition;
            b.Chess.JewelPosition = pos;
            ChessPiecesSpawner spawner = MainGameManager.ChessPiecesSpawner;
            spawner.ChessGribScript[(int)a.Chess.JewelPosition.x, (int)a.Chess.JewelPosition.y] = a;
            spawner.ChessGribScript[(int)b.Chess.JewelPosition.x, (int)b.Chess.JewelPosition.y] = b;
            spawner.ChessGrib[(int)a.Chess.JewelPosition.x, (int)a.Chess.JewelPosition.y] = a.gameObject;
            spawner.ChessGrib[(int)b.Chess.JewelPosition.x, (int)b.Chess.JewelPosition.y] = b.gameObject;
        }

        #endregion

        #region 消除

        /// <summary>
        /// Clears a matched line (the row and column through its junction). Five or more in a
        /// straight line make a wand, four a row (horizontal) or column (vertical) piece, an L, T or
        /// cross a bomb; the power piece takes the place of the moved piece, or of the first plain
        /// one.
        /// </summary>
        public void JewelProcess(List<ChessPiecesSlot> list, GameObject go)
        {
            List<ChessPiecesSlot> pieces = new List<ChessPiecesSlot>();
            foreach (ChessPiecesSlot p in list)
            {
                if (p != null && !p.IsNeedDes && !pieces.Contains(p))
                {
                    pieces.Add(p);
                }
            }
            if (pieces.Count < 3)
            {
                return;
            }
            LuaHelper.GetDataManager().ComboNumber++;
            ChessType power = PowerOf(pieces);
            ChessPiecesSlot target = null;
            if (power != ChessType.GeneralChess)
            {
                ChessPiecesSlot moved = go != null ? go.GetComponent<ChessPiecesSlot>() : null;
                target = pieces.Contains(moved) && IsPlainFree(moved) ? moved : pieces.Find(IsPlainFree);
            }
            PowerBoxPos = target != null ? target.Chess.JewelPosition : new Vector2(-1, -1);
            if (target == null)
            {
                pieces.ForEach(p => p.mDestroy(false));
                return;
            }
            foreach (ChessPiecesSlot p in pieces)
            {
                if (p != target)
                {
                    p.ReGroup(target.Chess.JewelPosition, true);
                }
            }
            MainGameManager.ChessPiecesSpawner.SkillPowerChess(target, power);
            MainGameManager.ChessPiecesController.DropChess();
        }

        /// <summary>
        /// The power piece a line makes: BOOM when it spans rows and columns, MAG for five or more in
        /// a row, ROW or COL for four, none (GeneralChess) for three.
        /// </summary>
        private static ChessType PowerOf(List<ChessPiecesSlot> pieces)
        {
            bool xs = pieces.Exists(p => (int)p.Chess.JewelPosition.x != (int)pieces[0].Chess.JewelPosition.x);
            bool ys = pieces.Exists(p => (int)p.Chess.JewelPosition.y != (int)pieces[0].Chess.JewelPosition.y);
            if (xs && ys)
            {
                return ChessType.PowerChessBOOM;
            }
            if (pieces.Count >= 5)
            {
                return ChessType.PowerChessMAG;
            }
            if (pieces.Count == 4)
            {
                return xs ? ChessType.PowerChessROW : ChessType.PowerChessCOL;
            }
            return ChessType.GeneralChess;
        }

        /// <summary>
        /// The bomb piece at (x, y) blasts the 13 cells within two steps of it (a diamond).
        /// </summary>
        public void PBoom(int x, int y)
        {
            List<ChessPiecesSlot> pieces = new List<ChessPiecesSlot>();
            List<ChessBoardSlot> cells = new List<ChessBoardSlot>();
            for (int i = x - 2; i <= x + 2; i++)
            {
                for (int j = y - 2; j <= y + 2; j++)
                {
                    if (i >= 0 && i < 9 && j >= 0 && j < 9 && (i - x) * (i - x) + (j - y) * (j - y) <= 4)
                    {
                        SelectCell(i, j, pieces, cells);
                    }
                }
            }
            EmptyChessRoundBoard(cells);
            MainGameManager.MonstAndTrapController.ActBoomPowerBattle(x, y, false);
            DestroyList(pieces, true);
        }

        /// <summary>
        /// The row piece at (x, y) blasts the whole of row y.
        /// </summary>
        public void PDestroyRow(int x, int y)
        {
            List<ChessPiecesSlot> pieces = new List<ChessPiecesSlot>();
            List<ChessBoardSlot> cells = new List<ChessBoardSlot>();
            SelectChessCaseR(x, y, pieces, cells);
            EmptyChessRoundBoard(cells);
            MainGameManager.MonstAndTrapController.ActLineBattle(x, y, ChessType.PowerChessROW);
            DestroyList(pieces, true);
        }

        /// <summary>
        /// The column piece at (x, y) blasts the whole of column x.
        /// </summary>
        public void PDestroyCollumn(int x, int y)
        {
            List<ChessPiecesSlot> pieces = new List<ChessPiecesSlot>();
            List<ChessBoardSlot> cells = new List<ChessBoardSlot>();
            SelectChessCaseC(x, y, pieces, cells);
            EmptyChessRoundBoard(cells);
            MainGameManager.MonstAndTrapController.ActLineBattle(x, y, ChessType.PowerChessCOL);
            DestroyList(pieces, true);
        }

        /// <summary>
        /// A wand's blast: a bolt to every settled piece of type and colour, which is destroyed when
        /// the bolt arrives. A wand with no colour (hit by another blast) takes a random plain
        /// piece's colour.
        /// </summary>
        public void PDestroyType(ChessType type, NumType colour, Vector3 pos)
        {
            ChessPiecesSlot[,] grid = MainGameManager.ChessPiecesSpawner.ChessGribScript;
            if (colour == NumType.EIGHT_MAG_T || colour == NumType.NONE)
            {
                List<ChessPiecesSlot> plain = new List<ChessPiecesSlot>();
                foreach (ChessPiecesSlot s in grid)
                {
                    if (IsChess(s))
                    {
                        plain.Add(s);
                    }
                }
                if (plain.Count == 0)
                {
                    return;
                }
                colour = plain[Random.Range(0, plain.Count)].Chess.JewelType;
            }
            List<ChessPiecesSlot> targets = new List<ChessPiecesSlot>();
            foreach (ChessPiecesSlot s in grid)
            {
                if (s != null && s.Chess.JewelPower == type && s.Chess.JewelType == colour && s.ChessTypeFunc == ChessSelectType.CHESSPIECES && !s.isMove && s.transform.GetChild(0).gameObject.activeSelf)
                {
                    targets.Add(s);
                    MainGameManager.ChessEffectSpawner.MagicGeneral(pos, s.transform.position);
                }
            }
            GameManager.MyStartCoroutine(DestroyLater(targets, 0.5f));
        }

        private IEnumerator DestroyLater(List<ChessPiecesSlot> list, float time)
        {
            yield return new WaitForSeconds(time);
            DestroyList(list, true);
        }

        public void PBonusStep(int count)
        {
            MainGameManager.BattleMgr.AddMoveLimit(count, 1, false);
        }

        public void PBonusTime(int count)
        {
            MainGameManager.BattleMgr.AddMoveLimit(count, 2, false);
        }

        /// <summary>
        /// A cleared piece hits its four neighbours (walls, cases, gas and mouse layers lose a level
        /// to a plain clear).
        /// </summary>
        public void CellRemoveEffect(int x, int y, bool bIsPowerDestroy)
        {
            Neighbours(x, y).ForEach(n => n.BattleBoardSlot(bIsPowerDestroy));
        }

        /// <summary>
        /// The hammer: one level off the piece's obstacle or layer, or the whole piece.
        /// </summary>
        public void ItemType1Des(ChessPiecesSlot s)
        {
            if (s == null || s.IsNeedDes)
            {
                return;
            }
            s.mDestroy(false);
            LuaHelper.GetMusicManager().Play(125);
            PlayingOperationWin win = Singleton<MainGameManager>.Instance.GetPlayingOperationWin();
            win.AddItemType1(new Vector2((s.Chess.JewelPosition.x - 4) * 78, (s.Chess.JewelPosition.y - 4) * 78));
            win.mIsHammerUseed = false;
            MainGameManager.ChessPiecesController.DropChess();
        }

        /// <summary>
        /// A plain piece, not being destroyed and without a cage or mouse layer.
        /// </summary>
        public bool IsChess(ChessPiecesSlot s)
        {
            return s != null && s.ChessTypeFunc == ChessSelectType.CHESSPIECES && s.Chess.JewelPower == ChessType.GeneralChess && !s.IsNeedDes && s.mThirdChessType == ThirdChessType.NONE;
        }

        public void SelectChessCaseC(int x, int y, List<ChessPiecesSlot> pieces, List<ChessBoardSlot> cells)
        {
            for (int j = 0; j < 9; j++)
            {
                SelectCell(x, j, pieces, cells);
            }
        }

        public void SelectChessCaseR(int x, int y, List<ChessPiecesSlot> pieces, List<ChessBoardSlot> cells)
        {
            for (int i = 0; i < 9; i++)
            {
                SelectCell(i, y, pieces, cells);
            }
        }

        /// <summary>
        /// A blast on cell (i, j): its settled, shown piece, or else the stone of the empty cell.
        /// </summary>
        private void SelectCell(int i, int j, List<ChessPiecesSlot> pieces, List<ChessBoardSlot> cells)
        {
            ChessPiecesSlot s = MainGameManager.ChessPiecesSpawner.ChessGribScript[i, j];
            if (s != null && !s.isMove && s.transform.GetChild(0).gameObject.activeSelf)
            {
                if (!pieces.Contains(s))
                {
                    pieces.Add(s);
                }
                return;
            }
            ChessBoardSlot cell = MainGameManager.PlayinfoSpawner.BoardGribObj[i, j];
            if (s == null && cell != null && cell.cell.Count > 0 && !IsYanjMonst(i, j) && !cells.Contains(cell))
            {
                cells.Add(cell);
            }
        }

        public void EmptyChessRoundBoard(List<ChessBoardSlot> cells)
        {
            cells.ForEach(c => c.CelltypeProcess());
        }

        public void DestroyList(List<ChessPiecesSlot> list, bool bIsPowerDestroy)
        {
            foreach (ChessPiecesSlot s in list)
            {
                if (s != null && !s.IsNeedDes)
                {
                    s.mDestroy(bIsPowerDestroy);
                }
            }
        }

        /// <summary>
        /// True when a monster, barrier, grass or mouse covers cell (x, y).
        /// </summary>
        public bool IsYanjMonst(int x, int y)
        {
            return MainGameManager.ChessLayerManager.IsObstacleMonstOrYanJ(MainGameManager.PlayInfoData.mListMapScecond[LuaHelper.GetDataManager().mCache.SubMissIndex - 1][x, y]);
        }

        #endregion

        #region 魔法瓦斯

        /// <summary>
        /// The pieces next to a gas that the gas may take: tier 0 plain pieces, 1 power pieces, 2
        /// special pieces.
        /// </summary>
        public List<ChessPiecesSlot> GetListChessG(int tier)
        {
            List<ChessPiecesSlot> list = new List<ChessPiecesSlot>();
            for (int x = 0; x < 9; x++)
            {
                for (int y = 0; y < 9; y++)
                {
                    if (IsGas(MainGameManager.ChessPiecesSpawner.ChessGribScript[x, y]))
                    {
                        foreach (ChessPiecesSlot n in Neighbours(x, y))
                        {
                            if (!n.IsLock && !n.IsChangeType && !list.Contains(n) && (tier == 0 ? IsChess(n) : tier == 1 ? n.IsPowerChess() : n.IsSpecialChess()))
                            {
                                list.Add(n);
                            }
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// The gas spreads to one random piece of list, which turns into a level-1 gas.
        /// </summary>
        public void GetFuncListChessP(List<ChessPiecesSlot> list, int tier)
        {
            if (list.Count == 0)
            {
                return;
            }
            ChessPiecesSlot t = list[Random.Range(0, list.Count)];
            t.IsChangeType = true;
            GameManager.MyStartCoroutine(GasSpread(t));
        }

        private IEnumerator GasSpread(ChessPiecesSlot t)
        {
            ChessPiecesSlot gas = Neighbours((int)t.Chess.JewelPosition.x, (int)t.Chess.JewelPosition.y).Find(IsGas);
            if (gas != null)
            {
                MainGameManager.ChessEffectSpawner.MoveGas(gas.transform.position, t.transform.position, 0.4f, 1);
            }
            yield return new WaitForSeconds(0.3f);
            t.transform.GetChild(0).gameObject.SetActive(false);
            t.SkillChangeCheType(NumType.ONE, ChessType.ObstacleMAGICGAS, SpecialGeneralBoxState.INIT, GetTypeItem.TypeSecond, false, 0);
        }

        private static bool IsGas(ChessPiecesSlot s)
        {
            return s != null && s.Chess.JewelPower == ChessType.ObstacleMAGICGAS && !s.IsNeedDes;
        }

        private List<ChessPiecesSlot> Neighbours(int x, int y)
        {
            List<ChessPiecesSlot> list = new List<ChessPiecesSlot>();
            for (int d = 0; d < 4; d++)
            {
                int i = x + (d == 0 ? 1 : d == 1 ? -1 : 0);
                int j = y + (d == 2 ? 1 : d == 3 ? -1 : 0);
                if (i >= 0 && i < 9 && j >= 0 && j < 9 && MainGameManager.ChessPiecesSpawner.ChessGribScript[i, j] != null)
                {
                    list.Add(MainGameManager.ChessPiecesSpawner.ChessGribScript[i, j]);
                }
            }
            return list;
        }

        #endregion

        private static bool IsNeighbour(ChessPiecesSlot a, ChessPiecesSlot b)
        {
            return Mathf.Abs(a.Chess.JewelPosition.x - b.Chess.JewelPosition.x) + Mathf.Abs(a.Chess.JewelPosition.y - b.Chess.JewelPosition.y) == 1;
        }

        private static bool IsMag(ChessPiecesSlot s)
        {
            return s.Chess.JewelPower == ChessType.PowerChessMAG;
        }

        /// <summary>
        /// A piece with a colour: plain, a power piece other than the wand, or a special piece.
        /// </summary>
        private static bool IsColoured(ChessPiecesSlot s)
        {
            return s.ChessTypeFunc == ChessSelectType.CHESSPIECES && (s.Chess.JewelPower == ChessType.GeneralChess || (s.IsPowerChess() && !IsMag(s)) || s.IsSpecialChess());
        }

        private static bool IsPlainFree(ChessPiecesSlot s)
        {
            return s != null && s.Chess.JewelPower == ChessType.GeneralChess && !s.IsLock && s.ChessTypeFunc == ChessSelectType.CHESSPIECES;
        }

        private static Point CellOf(ChessPiecesSlot s)
        {
            return new Point((int)s.Chess.JewelPosition.x, (int)s.Chess.JewelPosition.y);
        }
    }
}
