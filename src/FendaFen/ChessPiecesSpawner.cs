using System.Collections;
using System.Collections.Generic;
using Framework;
using Framework.Manager;
using Framework.Utils;
using UnityEngine;

namespace FendaFen
{
    /// <summary>
    /// Makes, registers and converts the board's pieces. ChessGribScript[x, y] holds the live piece
    /// of column x, row y (row 0 at the bottom), null where a cell is empty.
    /// </summary>
    public class ChessPiecesSpawner
    {
        public ChessPiecesSlot[,] ChessGribScript;
        public GameObject[,] ChessGrib;
        public Point BombChessPos = new Point();
        public int ControleMaxRefCount;
        public GameObject tmp13Chess;
        private bool m_bIsUpdateGravityTrue;

        private static readonly ChessType[] m_LastBangPowers = { ChessType.PowerChessROW, ChessType.PowerChessCOL, ChessType.PowerChessBOOM };

        /// <summary>
        /// Set true when the goal intro ends: starts the spawn points above the board (the board
        /// build made them with gravity off).
        /// </summary>
        public bool IsUpdateGravityTrue
        {
            get { return m_bIsUpdateGravityTrue; }
            set
            {
                m_bIsUpdateGravityTrue = value;
                if (value)
                {
                    MainGameManager.PlayinfoSpawner.InitChessAccessPathObj(MainGameManager.PlayInfoData.mListMapScecond[LuaHelper.GetDataManager().mCache.SubMissIndex - 1], false);
                }
            }
        }

        public void InitResources()
        {
            ChessGribScript = new ChessPiecesSlot[9, 9];
            ChessGrib = new GameObject[9, 9];
        }

        /// <summary>
        /// Builds the level's pieces from the piece layer: code type * 10 + number, where the number
        /// is the colour + 1 (a random colour that starts no line when it is out of range), an
        /// obstacle's level, or a bomb's or bag's count taken from mPowerPosCount.
        /// </summary>
        public void ChessMapCreate(int[,] map)
        {
            if (ChessGribScript == null)
            {
                InitResources();
            }
            int idx = LuaHelper.GetDataManager().mCache.SubMissIndex - 1;
            for (int x = 0; x < 9; x++)
            {
                for (int y = 0; y < 9; y++)
                {
                    if (MainGameManager.PlayInfoData.mListMap[idx][x, y] <= 0 || map[x, y] <= 0 || MainGameManager.ChessLayerManager.IsObstacleMonstOrYanJ(map[x, y]))
                    {
                        continue;
                    }
                    ChessType type = (ChessType)(map[x, y] / 10);
                    int num = map[x, y] % 10;
                    if (type == ChessType.GeneralChess && (num < 1 || num > ColourCount()))
                    {
                        num = StartColour(x, y) + 1;
                    }
                    int count = MainGameManager.PlayInfoData.mPowerPosCount.Count > 0 ? MainGameManager.PlayInfoData.mPowerPosCount[idx][x, y] : 1;
                    if (MakePiece(type, num, x, y, count, CellPos(x, y)).IsDropChess())
                    {
                        MainGameManager.BattleMgr.HaveFallObj++;
                        MainGameManager.BattleMgr.mHaveFalledNum++;
                    }
                }
            }
        }

        /// <summary>
        /// Lays the cover layer (1x a cage, 2x a mouse with x layers) over the pieces just made.
        /// </summary>
        public void ChessEffMapCreate(int[,] map)
        {
            for (int x = 0; x < 9; x++)
            {
                for (int y = 0; y < 9; y++)
                {
                    if (map[x, y] > 0 && ChessGribScript[x, y] != null)
                    {
                        CreatChessEff(ChessGribScript[x, y], map[x, y], null);
                    }
                }
            }
        }

        public void EnableAllJewel()
        {
            foreach (ChessPiecesSlot slot in ChessGribScript)
            {
                if (slot != null)
                {
                    slot.JewelEnable();
                    slot.GravityUpdateEnabled = true;
                }
            }
        }

        /// <summary>
        /// A new piece for the spawn point of cell (x, y): a drop item while the drop goal wants one,
        /// else a plain piece of a random colour. It is registered on the cell but placed one cell
        /// higher, so its gravity slides it in.
        /// </summary>
        public GameObject ChessInstantiate(int x, int y)
        {
            ChessType type = ChessType.GeneralChess;
            if (MainGameManager.PlayinfoSpawner.GetChessSelectType() == ChessSelectType.GETCHESSITEM)
            {
                type = MainGameManager.BattleMgr.GetChessID();
            }
            ChessPiecesSlot slot = MakePiece(type, 0, x, y, 1, new Vector2((x - 4) * 78, (y - 3) * 78));
            if (slot.IsDropChess())
            {
                MainGameManager.BattleMgr.HaveFallObj++;
                MainGameManager.BattleMgr.mHaveFalledNum++;
            }
            return slot.gameObject;
        }

        /// <summary>
        /// Replaces the piece of cell (x, y) in place; the caller removes the old one. The two flags
        /// are not used.
        /// </summary>
        public GameObject RJewelInstantiate(ChessType type, NumType num, int x, int y, bool b1, bool b2, int count)
        {
            return MakePiece(type, (int)num, x, y, count, CellPos(x, y)).gameObject;
        }

        /// <summary>
        /// Puts a cage (code 1x) or a mouse with x layers (code 2x) over slot; obj is the layer's
        /// object when the caller has one, else it is made.
        /// </summary>
        public void CreatChessEff(ChessPiecesSlot slot, int code, GameObject obj)
        {
            int kind = code / 10;
            if (kind != (int)ThirdChessType.CAGE && kind != (int)ThirdChessType.MOUSE)
            {
                return;
            }
            GameObject eff = obj;
            if (eff == null)
            {
                eff = Object.Instantiate(LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/ItemRes/PT/" + (kind == (int)ThirdChessType.CAGE ? "Cage" : "Paper")));
            }
            SortUtil sort = eff.GetComponent<SortUtil>();
            if (sort == null)
            {
                sort = eff.AddComponent<SortUtil>();
            }
            sort.IsPaper = kind == (int)ThirdChessType.MOUSE;
            slot.ChessEff((ThirdChessType)kind, Mathf.Max(1, code % 10), eff);
        }

        /// <summary>
        /// Deals the unlocked plain pieces again over their cells until no line stands and a move
        /// exists (at most 20 tries), then lets play go on.
        /// </summary>
        public IEnumerator RefRespawn(bool bIsItem)
        {
            MainGameManager.BattleMgr.IsConver = true;
            List<ChessPiecesSlot> pieces = new List<ChessPiecesSlot>();
            List<Vector2> cells = new List<Vector2>();
            foreach (ChessPiecesSlot slot in ChessGribScript)
            {
                if (MainGameManager.ChessController.IsChess(slot) && !slot.IsLock)
                {
                    pieces.Add(slot);
                    cells.Add(slot.Chess.JewelPosition);
                }
            }
            if (bIsItem)
            {
                pieces.ForEach(p => p.JewelDisable());
                yield return new WaitForSeconds(1f);
            }
            for (int n = 0; n < 20; n++)
            {
                // Cells are dealt in scan order, each a random remaining piece whose colour starts
                // no line with the two cells left of or below it (any remaining piece if none fits).
                List<ChessPiecesSlot> rest = new List<ChessPiecesSlot>(pieces);
                foreach (Vector2 cell in cells)
                {
                    int x = (int)cell.x;
                    int y = (int)cell.y;
                    List<ChessPiecesSlot> fit = rest.FindAll(p => !MakesLine(x, y, (int)p.Chess.JewelType));
                    ChessPiecesSlot pick = fit.Count > 0 ? fit[Random.Range(0, fit.Count)] : rest[Random.Range(0, rest.Count)];
                    rest.Remove(pick);
                    pick.Chess.JewelPosition = cell;
                    ChessGribScript[x, y] = pick;
                    ChessGrib[x, y] = pick.gameObject;
                }
                if (!pieces.Exists(p => p.getListcount() >= 3) && MainGameManager.ChessSupporter.isNoMoreMove())
                {
                    break;
                }
            }
            pieces.ForEach(p => p.JewelEnable());
            ControleMaxRefCount++;
            yield return new WaitForSeconds(0.5f);
            MainGameManager.ChessPiecesController.IsRefChess = false;
            MainGameManager.BattleMgr.IsConver = false;
            MainGameManager.ChessPiecesController.DropChess();
        }

        public bool IsSpecialChess(ChessType type)
        {
            return type == ChessType.SpecialGeneralBox || type == ChessType.SpecialGeneralChessBomb || type == ChessType.SpecialGeneralStepBag || type == ChessType.SpecialGeneralTimeBag;
        }

        public bool IsObstacleChess(ChessType type)
        {
            return type == ChessType.ObstacleWall || type == ChessType.ObstacleMAGICGAS || type == ChessType.ObstacCASE;
        }

        /// <summary>
        /// Shows a power piece's sprite "pt_&lt;power&gt;_&lt;colour + 1&gt;" when go has the icon child.
        /// </summary>
        public void ChessPiecesIcon(GameObject go, int jewelType, ChessType power)
        {
            Transform spr = go.transform.FindChild("pt_ChessSlot/pt_ChessSlotMod/pt_Spr");
            if (spr == null)
            {
                return;
            }
            spr.GetComponent<UISprite>().DisplayChessIcon("pt_" + (int)power + "_" + (jewelType + 1), AtlasChessModel.ChessPiecesAtlas);
        }

        /// <summary>
        /// Turns s into a power piece where it stands.
        /// </summary>
        public void SkillPowerChess(ChessPiecesSlot s, ChessType power)
        {
            if (s.IsPowerChess())
            {
                bool line = s.Chess.JewelPower == ChessType.PowerChessROW || s.Chess.JewelPower == ChessType.PowerChessCOL;
                Transform old = s.transform.GetChild(0).FindChild(line ? "pt_sub_eff01(Clone)" : "pt_sub_eff03(Clone)");
                if (old != null)
                {
                    old.gameObject.SetActive(false);
                }
            }
            MainGameManager.ChessEffectSpawner.ProducePowerChess(CellPos((int)s.Chess.JewelPosition.x, (int)s.Chess.JewelPosition.y));
            s.Chess.JewelPower = power;
            if (power == ChessType.PowerChessMAG)
            {
                s.Chess.JewelType = NumType.EIGHT_MAG_T;
            }
            ChessPiecesIcon(s.gameObject, (int)s.Chess.JewelType, power);
            PowerLook(s.gameObject, power);
        }

        /// <summary>
        /// After a last-bang bolt lands: the plain piece it hit becomes a row, column or bomb piece.
        /// </summary>
        public void ChessLastBangChangePower(GameObject go)
        {
            ChessPiecesSlot slot = go != null ? go.GetComponent<ChessPiecesSlot>() : null;
            if (slot != null && !slot.IsNeedDes && slot.Chess.JewelPower == ChessType.GeneralChess)
            {
                SkillPowerChess(slot, m_LastBangPowers[Random.Range(0, m_LastBangPowers.Length)]);
            }
        }

        /// <summary>
        /// One unused move of the last bang: a bolt flies from the moves label to a random piece of
        /// list (taken out of it) and turns it into a power piece when it lands.
        /// </summary>
        public void RandmLastSpawnJewelPower(List<ChessPiecesSlot> list)
        {
            list.RemoveAll(s => s == null || s.IsNeedDes);
            if (list.Count == 0)
            {
                return;
            }
            int i = Random.Range(0, list.Count);
            ChessPiecesSlot slot = list[i];
            list.RemoveAt(i);
            MainGameManager.ChessEffectSpawner.FlyLastbangTarg(Singleton<MainGameManager>.Instance.GetPlayingTopInfoWin().m_LbCountValue.gameObject, new Vector3(slot.Chess.JewelPosition.x, slot.Chess.JewelPosition.y));
            GameManager.MyStartCoroutine(MainGameManager.ChessEffectSpawner.WaitTimeLastBang(ChessEffectSpawner.MAGICFLY_TIME, slot.gameObject));
        }

        /// <summary>
        /// A preview of a power piece of a random colour under parent; the caller destroys it. It is
        /// not on the board and takes no touches.
        /// </summary>
        public GameObject RandmSpawnJewelPower(Transform parent, ChessType power)
        {
            NumType colour = RandomColour();
            GameObject go = Object.Instantiate(LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/ItemRes/PT/pt_1_" + ((int)colour + 1)));
            go.transform.parent = parent;
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
            go.SetActive(true);
            ChessPiecesIcon(go, (int)colour, power);
            PowerLook(go, power);
            return go;
        }

        /// <summary>
        /// Makes the piece of a type on cell (x, y) at localPos, under PlayInfoWin.mChessPiecesObj,
        /// with the components its callers fetch and the touch handlers, and registers it.
        /// </summary>
        private ChessPiecesSlot MakePiece(ChessType type, int num, int x, int y, int count, Vector2 localPos)
        {
            NumType jewel = JewelTypeOf(type, num);
            GameObject go = InventoryDisplay.Instantiate(LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/ItemRes/PT/" + PrefabName(type, jewel)),
                Singleton<MainGameManager>.Instance.GetPlayInfoWin().mChessPiecesObj.transform, x * 10 + y, localPos);
            // Missing art: the placeholder prefab's layout (child 0 the visual root) is built as it is looked up.
            go.transform.FindChild("pt_ChessSlot/pt_ChessSlotMod/pt_Spr");
            ChessPiecesSlot slot;
            if (type == ChessType.ObstacleWall)
            {
                slot = GetOrAdd<ChessWallSlot>(go);
            }
            else if (type == ChessType.ObstacleMAGICGAS)
            {
                slot = GetOrAdd<ChessGasChess>(go);
            }
            else if (type == ChessType.ObstacCASE)
            {
                slot = GetOrAdd<ChessCaseChess>(go);
            }
            else
            {
                slot = GetOrAdd<ChessPiecesSlot>(go);
            }
            GetOrAdd<AnimationController>(go);
            GetOrAdd<BoxCollider>(go);
            if (type == ChessType.SpecialGeneralChessBomb || type == ChessType.SpecialGeneralStepBag || type == ChessType.SpecialGeneralTimeBag)
            {
                PosTitleCount title = GetOrAdd<PosTitleCount>(go);
                if (title.Label1 == null)
                {
                    title.Label1 = go.transform.FindChild("Label1").GetComponent<UILabel>();
                    title.Label2 = go.transform.FindChild("Label2").GetComponent<UILabel>();
                }
                title.InitCount(count, "", type == ChessType.SpecialGeneralChessBomb);
            }

            bool obstacle = IsObstacleChess(type);
            slot.Chess.JewelPower = type;
            slot.Chess.JewelPosition = new Vector2(x, y);
            bool drop = slot.IsDropChess();
            slot.Chess.JewelType = drop ? NumType.NONE : jewel;
            slot.IsLock = obstacle;
            slot.IsCanLinkXC = !obstacle && !drop;
            slot.ChessTypeFunc = drop ? ChessSelectType.GETCHESSITEM : ChessSelectType.CHESSPIECES;

            if (type == ChessType.GeneralChess)
            {
                slot.ChangeIcon(ChessAnimation.Idle);
            }
            else if (slot.IsPowerChess())
            {
                ChessPiecesIcon(go, (int)jewel, type);
                PowerLook(go, type);
            }
            else if (type == ChessType.ObstacleWall)
            {
                go.GetComponent<UITexture>().mainTexture = LuaHelper.GetResManager().LoadResourceTexture("ResExport/Textures/Obstruction/Wall/wall_" + ((int)jewel).ToString("D2"));
            }
            else if (type == ChessType.ObstacCASE)
            {
                go.transform.GetChild(0).GetChild(0).GetChild(0).GetComponent<UITexture>().mainTexture = LuaHelper.GetResManager().LoadResourceTexture("ResExport/Textures/Obstruction/Case/Case" + ((int)jewel).ToString("D2"));
            }
            else if (type == ChessType.ObstacleMAGICGAS)
            {
                for (int level = 1; level <= 3; level++)
                {
                    go.transform.FindChild("Gases/Gas0" + level).gameObject.SetActive(level == (int)jewel);
                }
            }

            UIEventListener listener = UIEventListener.Get(go);
            listener.onClick = MainGameManager.ChessController.OnChessClick;
            listener.onPress = MainGameManager.ChessController.OnChessPress;
            listener.onDrag = MainGameManager.ChessController.OnChessDrag;

            ChessGribScript[x, y] = slot;
            ChessGrib[x, y] = go;
            return slot;
        }

        /// <summary>
        /// JewelType of a new piece: its colour (0-based) for coloured pieces, the wand's own type,
        /// an obstacle's level.
        /// </summary>
        private NumType JewelTypeOf(ChessType type, int num)
        {
            if (type == ChessType.PowerChessMAG)
            {
                return NumType.EIGHT_MAG_T;
            }
            if (IsObstacleChess(type))
            {
                return (NumType)Mathf.Clamp(num, 1, type == ChessType.ObstacleMAGICGAS ? 3 : 9);
            }
            return num >= 1 && num <= ColourCount() ? (NumType)(num - 1) : RandomColour();
        }

        private string PrefabName(ChessType type, NumType jewel)
        {
            switch (type)
            {
                case ChessType.PowerChessMAG: return "pt_1_7";
                case ChessType.ObstacleWall: return "pt_4_Wall";
                case ChessType.ObstacleMAGICGAS: return "pt_6_1";
                case ChessType.ObstacCASE: return "pt_9_Case";
                case ChessType.SpecialGeneralChessBomb: return "pt_8_Bomb";
                case ChessType.SpecialGeneralBox: return "pt_8_Chest";
                case ChessType.SpecialGeneralStepBag: return "pt_8_StepsBag";
                case ChessType.SpecialGeneralTimeBag: return "pt_8_TimesBag";
            }
            int item = LuaHelper.GetDataManager().GetItemID(type);
            return item > 0 ? "Drop_" + item : "pt_1_" + ((int)jewel + 1);
        }

        private void PowerLook(GameObject go, ChessType power)
        {
            if (power == ChessType.PowerChessROW || power == ChessType.PowerChessCOL)
            {
                MainGameManager.ChessEffectSpawner.ThunderRow(go, power);
            }
            else if (power == ChessType.PowerChessBOOM || power == ChessType.PowerChessMAG)
            {
                MainGameManager.ChessEffectSpawner.Enchant(go);
            }
        }

        /// <summary>
        /// A random colour that does not complete three with the two pieces left of or below (x, y),
        /// so a new board starts without free clears.
        /// </summary>
        private int StartColour(int x, int y)
        {
            List<int> colours = new List<int>();
            for (int c = 0; c < ColourCount(); c++)
            {
                if (!MakesLine(x, y, c))
                {
                    colours.Add(c);
                }
            }
            return colours.Count > 0 ? colours[Random.Range(0, colours.Count)] : (int)RandomColour();
        }

        /// <summary>
        /// True when colour on (x, y) completes three with the two cells left of it or below it.
        /// </summary>
        private bool MakesLine(int x, int y, int colour)
        {
            return (IsColour(x - 1, y, colour) && IsColour(x - 2, y, colour)) || (IsColour(x, y - 1, colour) && IsColour(x, y - 2, colour));
        }

        private bool IsColour(int x, int y, int colour)
        {
            return x >= 0 && y >= 0 && ChessGribScript[x, y] != null && ChessGribScript[x, y].IsCanLinkXC && (int)ChessGribScript[x, y].Chess.JewelType == colour;
        }

        private int ColourCount()
        {
            return MainGameManager.BattleMgr.ChessBoardCount > 0 ? MainGameManager.BattleMgr.ChessBoardCount : 6;
        }

        private NumType RandomColour()
        {
            return (NumType)Random.Range(0, ColourCount());
        }

        private static Vector2 CellPos(int x, int y)
        {
            return new Vector2((x - 4) * 78, (y - 4) * 78);
        }

        private static T GetOrAdd<T>(GameObject go) where T : Component
        {
            T c = go.GetComponent<T>();
            return c != null ? c : go.AddComponent<T>();
        }
    }
}
