/*
 * Builds the 9x9 board for the current sub-level, picking each level map from PlayInfoData by
 * mCache.SubMissIndex - 1. InitPlayInfoSpawner starts a coroutine that clears the previous pieces
 * and then creates the layers in order: background tiles, board cells (kept in BoardGribObj),
 * frame edges and corners, effect parents, pieces and their effects, and finally the drop
 * directions (kept in ChessAccessCellSlot). After that it loads monsters and other extras. Every
 * layer object is placed at (index - 4) * 78, so cell (4,4) sits at the layer origin.
 * InitChessFrameObjs reads BoardGribObj, so it needs InitChessBoardObjs to have run first.
 * GetChessSelectType uses a random roll to return either a normal piece type or a collectible item
 * type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using FendaFen;
using Framework;
using Framework.Manager;
using Utils = Framework.Utils;

namespace FendaFen
{
    /// <summary>
    /// Plain class with no Unity base type, so its coroutine has to be started through
    /// GameManager.MyStartCoroutine.
    /// </summary>
    public class PlayinfoSpawner
    {
        /// <summary>
        /// Scratch reference reused by every instantiation in the class; it only ever holds the
        /// most recently created object.
        /// </summary>
        GameObject ObjTmp;
        /// <summary>
        /// Scratch reference to the ChessBoardSlot of the cell being built; each one is also stored
        /// in BoardGribObj.
        /// </summary>
        ChessBoardSlot cellscript;
        /// <summary>
        /// Re-entry guard: set when the build starts and cleared two seconds after the coroutine
        /// finishes, so calls to InitPlayInfoSpawner in between are ignored.
        /// </summary>
        bool IsHaveInit = false;

        /// <summary>
        /// Board cell scripts indexed [x, y], filled by InitChessBoardObjs and read by
        /// InitChessFrameObjs to position the frame pieces.
        /// </summary>
        public ChessBoardSlot[,] BoardGribObj = new ChessBoardSlot[9, 9];
        /// <summary>
        /// Drop-direction slot per cell, indexed [x, y]; a null entry means the cell is not
        /// walkable, and cells below it will not take pieces from it.
        /// </summary>
        public ChessAccessPathSlot[,] ChessAccessCellSlot = new ChessAccessPathSlot[9, 9];

        public void InitResources()
        {

        }

        #region 背景棋盘层

        /// <summary>
        /// The side length is taken as the square root of Map.Length, so Map must be square; for
        /// 9x9 both loops run from 8 down to 0.
        /// </summary>
        public void InitChessBGObjs(int[,] Map)
        {
            for (int i = (int)Math.Sqrt(Map.Length) - 1; i >= 0; i--)
            {
                for (int j = (int)Math.Sqrt(Map.Length) - 1; j >= 0; j--)
                {
                    if (Map[i, j] > 0)
                    {
                        GameObject BgObj;
                        // Checkerboard colouring: an even i + j gives a dark tile, so (0,0) is
                        // dark and (0,1) is light.
                        if ((i + j) % 2 == 0)
                        {
                            // The number i * 10 + j encodes the cell, so (3,5) gives 35;
                            // InitChessAccessPathObj later finds background tiles by the name
                            // "SlotItem_" plus this same encoding.
                            BgObj = InventoryDisplay.Instantiate(
                                LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/Windows/Prefab/BGDark")
                            , Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().mChessBGObj.transform,
                            i * 10 + j, new Vector2((i - 4) * 78, (j - 4) * 78));

                            // A low NGUI depth draws the tile beneath widgets that have a higher
                            // depth.
                            BgObj.GetComponent<UITexture>().depth = -4;

                            // Every walkable background tile gets a ChessAccessPathSlot, which
                            // InitChessAccessPathObj fetches from the tile later.
                            BgObj.AddComponent<ChessAccessPathSlot>();


                        }
                        else
                        {
                            BgObj = InventoryDisplay.Instantiate(
                                LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/Windows/Prefab/BGLight")
                            , Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().mChessBGObj.transform,
                            i * 10 + j, new Vector2((i - 4) * 78, (j - 4) * 78));

                            BgObj.GetComponent<UITexture>().depth = -4;
                            BgObj.AddComponent<ChessAccessPathSlot>();
                        }


                //挖宝地
               if (MainGameManager.PlayInfoData.mDropPickMap.Count > 0 && MainGameManager.PlayInfoData.mDropPickMap[LuaHelper.GetDataManager().mCache.SubMissIndex - 1][i, j] == 1)
               {
                    // Added only when the dig map list is non-empty and this cell's flag in the
                    // current sub-level's dig map is 1; the marker sits 62 units below the tile
                    // centre.
                    string BundleURL = "ResExport/ItemRes/GetChessItem";
                    GameObject BombAttition = LuaHelper.GetResManager().InstantiateGameObject(BundleURL);
                   //贴图
                   BombAttition.transform.FindChild("SprIcon").GetComponent<UITexture>().mainTexture = LuaHelper.GetResManager().LoadResourceTexture("ResExport/Textures/PT/GetIcon");

                   // Setting transform.parent keeps the world transform, so scale and local
                   // position are reset afterwards to place the marker relative to its tile.
                   BombAttition.transform.parent = BgObj.transform;
                   BombAttition.transform.localScale = UnityEngine.Vector3.one;
                   BombAttition.transform.localPosition = new UnityEngine.Vector3(0, -62f, 0);

                   BombAttition.name = "GetChessItem";
              }


                        //激活关卡（魔法家族）
                        if (MainGameManager.PlayInfoData.mBoardActiveMap.Count > 0 && MainGameManager.PlayInfoData.mBoardActiveMap[LuaHelper.GetDataManager().mCache.SubMissIndex - 1][i, j] == 1)
                        {
                            // The activation marker goes 62 units above the tile centre, opposite
                            // the dig marker, so both can appear on the same tile.
                            string BundleURL = "ResExport/ItemRes/Active";
                            GameObject BombAttition = LuaHelper.GetResManager().InstantiateGameObject(BundleURL);

                            BombAttition.transform.parent = BgObj.transform;
                            BombAttition.transform.localScale = UnityEngine.Vector3.one;
                            BombAttition.transform.localPosition = new UnityEngine.Vector3(0, 62f, 0);

                            BombAttition.name = "Active";
                        }                     
                    }
                }
            }
        }

        #endregion

        #region Path Log AreaBox

        /// <summary>
        /// Sets how each walkable cell is refilled by falling pieces. The outer loop walks rows i
        /// from 8 down to 0, so the row above (i + 1) has always been handled earlier in the same
        /// call, and its slots can be read when choosing this row's direction. Map is indexed [x =
        /// j, y = i], and a larger y lies higher on screen. IsInit is true for the first build; in
        /// that case gravity is not switched on for active cells.
        /// </summary>
        public void InitChessAccessPathObj(int[,] Map, bool IsInit = false)
        {
            for (int i = 8; i >= 0; i--)
            {
                for (int j = 8; j >= 0; j--)
                {
                    // Tiles exist only where InitChessBGObjs created them; a cell without a tile
                    // is skipped, and its ChessAccessCellSlot entry is left unchanged.
                    Transform BGobj = Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().mChessBGObj.transform.FindChild("SlotItem_" + (j * 10 + i));


                    if (BGobj == null)
                        continue;

                    ChessAccessPathSlot AccessPath = BGobj.GetComponent<ChessAccessPathSlot>();

                    // A cell takes part only if it is on the map and is neither an obstacle nor
                    // static; any other cell gets a null slot in the else branch below.
                    if (Map[j, i] > 0 &&  
                        !MainGameManager.ChessLayerManager.IsObstacleOrStatic(Map[j, i], j, i))
                    {
                        // Cells flagged in the current sub-level's activation map are entry points
                        // (INIT). Within one call, any other direction is set only when a cell
                        // above already has a direction that is not NONE.
                        if (MainGameManager.PlayInfoData.mBoardActiveMap.Count > 0 && MainGameManager.PlayInfoData.mBoardActiveMap[LuaHelper.GetDataManager().mCache.SubMissIndex - 1][j, i] == 1)
                        {
                            AccessPath.ChessDropPath = ChessDropPos.INIT;
                            AccessPath.boardPosition.Point_x = j;
                            AccessPath.boardPosition.Point_y = i;

                            // Gravity is switched on here only outside the first build, and only
                            // for slots whose IsHaveAct is false.
                            if (!IsInit && !AccessPath.IsHaveAct)
                            {
                                AccessPath.GravityUpdateEnabled = true;
                            }
                        }
                        else
                        {
                            // Starts as NONE and stays NONE if no upper neighbour can feed this
                            // cell.
                            AccessPath.ChessDropPath = ChessDropPos.NONE;

                            // Case where the cell directly above exists on the map (i < 8 keeps i
                            // + 1 in range).
                            if (i < 8 && Map[j, i + 1] > 0)
                            {
                                // If the cell above blocks the way, pieces can only arrive
                                // diagonally. Upper-right is tried first, then upper-left. For
                                // example, if (3,6) is an obstacle and (4,6) has Centre, cell
                                // (3,5) gets Right.
                                if (MainGameManager.ChessLayerManager.IsObstacleOrStatic(Map[j, i + 1], j, i + 1))
                                {

                                    if (j < 8 && ChessAccessCellSlot[j + 1, i + 1] != null && ChessAccessCellSlot[j + 1, i + 1].ChessDropPath != ChessDropPos.NONE)
                                    {
                                        AccessPath.ChessDropPath = ChessDropPos.Right;
                                    }
                                    else if (0 < j && ChessAccessCellSlot[j - 1, i + 1] != null && ChessAccessCellSlot[j - 1, i + 1].ChessDropPath != ChessDropPos.NONE)
                                    {
                                        AccessPath.ChessDropPath = ChessDropPos.Left;
                                    }

                                }
                                else if (ChessAccessCellSlot[j, i + 1] != null && ChessAccessCellSlot[j, i + 1].ChessDropPath != ChessDropPos.NONE)
                                {
                                    AccessPath.ChessDropPath = ChessDropPos.Centre;
                                }
                                else if (j < 8 && ChessAccessCellSlot[j + 1, i + 1] != null && ChessAccessCellSlot[j + 1, i + 1].ChessDropPath != ChessDropPos.NONE)
                                {
                                    AccessPath.ChessDropPath = ChessDropPos.Right;
                                }
                                else if (j > 0 && ChessAccessCellSlot[j - 1, i + 1] != null && ChessAccessCellSlot[j - 1, i + 1].ChessDropPath != ChessDropPos.NONE)
                                {
                                    AccessPath.ChessDropPath = ChessDropPos.Left;
                                }

                            }
                            else
                            {
                                // Top row, or the cell above is not on the map: only the diagonal
                                // cells above can feed this one, and only when they are not
                                // obstacles.
                                if (((j < 8 && i < 8 && Map[j + 1, i + 1] > 0) || (j > 0 && i < 8 && Map[j - 1, i + 1] > 0)))
                                {
                                    bool Acc = false;

                                    if (j < 8 && i < 8 && Map[j + 1, i + 1] > 0)
                                    {
                                        if (!MainGameManager.ChessLayerManager.IsObstacleOrStatic(Map[j + 1, i + 1], j + 1, i + 1))
                                        {
                                            if (j < 8 && ChessAccessCellSlot[j + 1, i + 1] != null && ChessAccessCellSlot[j + 1, i + 1].ChessDropPath != ChessDropPos.NONE)
                                            {
                                                AccessPath.ChessDropPath = ChessDropPos.Right;
                                                // Acc makes upper-right win over upper-left when
                                                // both could feed the cell.
                                                Acc = true;
                                            }
                                        }
                                    }

                                    if (j > 0 && i < 8 && Map[j - 1, i + 1] > 0)
                                    {
                                        if (!MainGameManager.ChessLayerManager.IsObstacleOrStatic(Map[j - 1, i + 1], j - 1, i + 1))
                                        {
                                            if (!Acc && j > 0 && ChessAccessCellSlot[j - 1, i + 1] != null && ChessAccessCellSlot[j - 1, i + 1].ChessDropPath != ChessDropPos.NONE)
                                            {
                                                AccessPath.ChessDropPath = ChessDropPos.Left;
                                            }
                                        }
                                    }

                                }
                            }
                        }

                        // Stored so the row below, handled later in this loop, can read this
                        // cell's direction.
                        ChessAccessCellSlot[j, i] = AccessPath;
                    }
                    else
                    {
                        // Cells that are not walkable are cleared, so the cells below treat them
                        // as having no source.
                        if (ChessAccessCellSlot[j, i] != null)
                        {
                            ChessAccessCellSlot[j, i] = null;
                        }
                    }
                }
            }
        }

        #endregion


        #region 基本底板层

        /// <summary>
        /// Whether a cell exists comes from the current sub-level's mListMap, not from Map; Map
        /// only supplies each cell's type. So RepeatPlay, which passes a different map, still
        /// builds cells on the same footprint.
        /// </summary>
        public void InitChessBoardObjs(int[,] Map)
        {
            for (int i = 0; i < Math.Sqrt(Map.Length); i++)
            {
                for (int j = 0; j < Math.Sqrt(Map.Length); j++)
                {
                    if (MainGameManager.PlayInfoData.mListMap[LuaHelper.GetDataManager().mCache.SubMissIndex - 1][i, j] > 0)
                    {
                        if (Map[i, j] != 0)
                        {
                            ObjTmp =
                            InventoryDisplay.Instantiate(
                                LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/ItemRes/PT/BoardCell")
                                , Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().mChessBoardObj.transform,
                                i * 10 + j, new Vector2((i - 4) * 78, (j - 4) * 78));



                            ObjTmp.AddComponent<ChessBoardSlot>();
                            cellscript = ObjTmp.GetComponent<ChessBoardSlot>();

                            // The cell's Count is the last digit of its type value (see SetCell);
                            // a zero entry in Map gives a count of 0.
                            cellscript.cell = SetCell(Map[i, j], i, j);
                            cellscript.SetSprite(true);
                            // InitChessFrameObjs later reads this entry for the cell's position.
                            BoardGribObj[i, j] = cellscript;
                        }
                        else
                        {
                            ObjTmp =
                            InventoryDisplay.Instantiate(
                                LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/ItemRes/PT/BoardCell")
                                , Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().mChessBoardObj.transform,
                                i * 10 + j, new Vector2((i - 4) * 78, (j - 4) * 78));


                            ObjTmp.AddComponent<ChessBoardSlot>();
                            cellscript = ObjTmp.GetComponent<ChessBoardSlot>();
                            cellscript.cell = SetCell(0, i, j);
                            cellscript.SetSprite(true);
                            BoardGribObj[i, j] = cellscript;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the cell data from a type value: Count = type % 10, so 23 gives 3 and 0 gives 0.
        /// CellPosition holds grid coordinates, not pixels.
        /// </summary>
        ChessBoard SetCell(int type, int x, int y)
        {
            ChessBoard cell = new ChessBoard();

            cell.Count = type % 10;
            cell.EffectType = 0;
            cell.CellPosition = new Vector2(x, y);

            return cell;
        }

        #endregion

        #region 棋盘底板边框

        /// <summary>
        /// Walkable cells get edges and outer corners; empty cells get inner corners.
        /// BoardGribObj[i, j] is read for every walkable cell of Map, so it must already be filled
        /// for those cells; the coroutine makes this hold by passing the same mListMap that
        /// InitChessBoardObjs uses to decide where cells exist.
        /// </summary>
        public void InitChessFrameObjs(int[,] Map)
        {
            for (int i = 0; i < Math.Sqrt(Map.Length); i++)
            {
                for (int j = 0; j < Math.Sqrt(Map.Length); j++)
                {
                    if (Map[i, j] > 0)
                    {
                        //对应棋盘位置
                        InitChessFrame(
                            BoardGribObj[i, j].gameObject,
                            MainGameManager.PlayInfoData.Left(i, j),
                            MainGameManager.PlayInfoData.Right(i, j),
                            MainGameManager.PlayInfoData.Top(i, j),
                            MainGameManager.PlayInfoData.Bot(i, j)
                            );

                        CornerOutChecker(
                            BoardGribObj[i, j].gameObject,
                            MainGameManager.PlayInfoData.Topleft(i, j),
                            MainGameManager.PlayInfoData.Topright(i, j),
                            MainGameManager.PlayInfoData.Botleft(i, j),
                            MainGameManager.PlayInfoData.Botright(i, j),
                            i, j);
                    }
                    else
                    {
                        boderInChecker(Map, i, j);
                    }
                }
            }
        }

        /// <summary>
        /// For each walkable cell of the fixed 9x9 grid, stores the result of JewelCash into
        /// ChessCrashArray, passing the grid coordinates as a Vector3 with z = 0.
        /// </summary>
        public void InitChessPiecesParents(int[,] Map)
        {
            for (int i = 0; i < 9; i++)
            {
                for (int j = 0; j < 9; j++)
                {
                    if (Map[i, j] > 0)
                    {

                        MainGameManager.ChessEffectSpawner.ChessCrashArray[i, j] =
                            MainGameManager.ChessEffectSpawner.JewelCash(new Vector3(i, j));

                    }
                }
            }
        }
        //initialize chessFrame based on walkable point
        public void InitChessFrame(GameObject parent, bool left, bool right, bool top, bool bot)
        {
            // Each edge is offset by half a cell (39 = 78 / 2) from the cell's local position, but
            // it is parented to the frame layer. So the board layer and the frame layer need
            // matching origins for the edges to line up with the cells.
            if (left)
            {
                ObjTmp = UnityEngine.Object.Instantiate(Framework.LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/Windows/Prefab/Frame/left"));

                ObjTmp.transform.parent = Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().mChessFrameObj.transform;
                ObjTmp.transform.localScale = Vector3.one;
                ObjTmp.transform.localPosition = parent.transform.localPosition + new Vector3(-39, 0, 0);
            }

            if (right)
            {
                ObjTmp = UnityEngine.Object.Instantiate(Framework.LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/Windows/Prefab/Frame/right"));

                ObjTmp.transform.parent = Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().mChessFrameObj.transform;
                ObjTmp.transform.localScale = Vector3.one;
                ObjTmp.transform.localPosition = parent.transform.localPosition + new Vector3(39, 0, 0);
            }

            if (top)
            {
                ObjTmp = UnityEngine.Object.Instantiate(Framework.LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/Windows/Prefab/Frame/top"));

                ObjTmp.transform.parent = Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().mChessFrameObj.transform;
                ObjTmp.transform.localScale = Vector3.one;
                ObjTmp.transform.localPosition = parent.transform.localPosition + new Vector3(0, 39, 0);
            }

            if (bot)
            {
                ObjTmp = UnityEngine.Object.Instantiate(Framework.LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/Windows/Prefab/Frame/bot"));

                ObjTmp.transform.parent = Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().mChessFrameObj.transform;
                ObjTmp.transform.localScale = Vector3.one;
                ObjTmp.transform.localPosition = parent.transform.localPosition + new Vector3(0, -39, 0);
            }

        }

        /// <summary>
        /// An outer corner is added only when its corner flag and both of its adjoining edge flags
        /// are set; for example, top-left needs topleft, Top and Left. It is placed at (±39, ±39)
        /// from the cell.
        /// </summary>
        private void CornerOutChecker(GameObject parent, bool topleft, bool topright, bool botleft, bool botright, int x, int y)
        {
            bool Top = MainGameManager.PlayInfoData.Top(x, y);
            bool Bot = MainGameManager.PlayInfoData.Bot(x, y);
            bool Left = MainGameManager.PlayInfoData.Left(x, y);
            bool Right = MainGameManager.PlayInfoData.Right(x, y);

            if (topleft && Top && Left)
            {
                ObjTmp = UnityEngine.Object.Instantiate(LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/Windows/Prefab/Frame/c_t_l"));

                ObjTmp.transform.parent = Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().mChessFrameObj.transform;
                ObjTmp.transform.localScale = Vector3.one;
                ObjTmp.transform.localPosition = parent.transform.localPosition + new Vector3(-39, 39, 0);
            }
            if (topright && Top && Right)
            {
                ObjTmp = UnityEngine.Object.Instantiate(LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/Windows/Prefab/Frame/c_t_r"));

                ObjTmp.transform.parent = Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().mChessFrameObj.transform;
                ObjTmp.transform.localScale = Vector3.one;
                ObjTmp.transform.localPosition = parent.transform.localPosition + new Vector3(39, 39, 0);
            }
            if (botleft && Bot && Left)
            {
                ObjTmp = UnityEngine.Object.Instantiate(LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/Windows/Prefab/Frame/c_b_l"));

                ObjTmp.transform.parent = Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().mChessFrameObj.transform;
                ObjTmp.transform.localScale = Vector3.one;
                ObjTmp.transform.localPosition = parent.transform.localPosition + new Vector3(-39, -39, 0);
            }
            if (botright && Bot && Right)
            {
                ObjTmp = UnityEngine.Object.Instantiate(LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/Windows/Prefab/Frame/c_b_r"));

                ObjTmp.transform.parent = Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().mChessFrameObj.transform;
                ObjTmp.transform.localScale = Vector3.one;
                ObjTmp.transform.localPosition = parent.transform.localPosition + new Vector3(39, -39, 0);
            }
        }

        /// <summary>
        /// For an empty cell, an inner corner goes at each corner where both of the orthogonal
        /// neighbours beside it are walkable. The bounds checks keep x ± 1 and y ± 1 inside 0..8.
        /// There is no cell object here to take a position from, so the position comes from the
        /// grid. For example, x = 2, y = 3 with bottom-left gives (-39 + (2 - 4) * 78, -39 + (3 -
        /// 4) * 78) = (-195, -117).
        /// </summary>
        private void boderInChecker(int[,] map, int x, int y)
        {
            //左下角                                                       
            if ((x - 1) >= 0 && (y - 1) >= 0 && map[x - 1, y] > 0 && map[x, y - 1] > 0)
            {
                ObjTmp = UnityEngine.Object.Instantiate(LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/Windows/Prefab/Frame/in_c_b_l"));

                ObjTmp.transform.parent = Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().mChessFrameObj.transform;
                ObjTmp.transform.localScale = Vector3.one;
                ObjTmp.transform.localPosition = new Vector3(-39, -39, 0);
                ObjTmp.transform.localPosition += new Vector3((x - 4) * 78, (y - 4) * 78, 0);
            }
            //左上角                                                        
            if ((x - 1) >= 0 && (y + 1) < 9 && map[x - 1, y] > 0 && map[x, y + 1] > 0)
            {
                ObjTmp = UnityEngine.Object.Instantiate(LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/Windows/Prefab/Frame/in_c_t_l"));

                ObjTmp.transform.parent = Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().mChessFrameObj.transform;
                ObjTmp.transform.localScale = Vector3.one;
                ObjTmp.transform.localPosition = new Vector3(-39, 39, 0);
                ObjTmp.transform.localPosition += new Vector3((x - 4) * 78, (y - 4) * 78, 0);
            }
            //右下角                                                        
            if ((x + 1) < 9 && (y - 1) >= 0 && map[x + 1, y] > 0 && map[x, y - 1] > 0)
            {
                ObjTmp = UnityEngine.Object.Instantiate(LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/Windows/Prefab/Frame/in_c_b_r"));

                ObjTmp.transform.parent = Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().mChessFrameObj.transform;
                ObjTmp.transform.localScale = Vector3.one;
                ObjTmp.transform.localPosition = new Vector3(39, -39, 0);
                ObjTmp.transform.localPosition += new Vector3((x - 4) * 78, (y - 4) * 78, 0);
            }
            //右上角                                                        
            if ((x + 1) < 9 && (y + 1) < 9 && map[x + 1, y] > 0 && map[x, y + 1] > 0)
            {
                ObjTmp = UnityEngine.Object.Instantiate(LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/Windows/Prefab/Frame/in_c_t_r"));

                ObjTmp.transform.parent = Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().mChessFrameObj.transform;
                ObjTmp.transform.localScale = Vector3.one;
                ObjTmp.transform.localPosition = new Vector3(39, 39, 0);
                ObjTmp.transform.localPosition += new Vector3((x - 4) * 78, (y - 4) * 78, 0);
            }
        }

        #endregion

        #region 关卡构造

        /// <summary>
        /// Does nothing while an earlier build is still running; otherwise it starts the build
        /// coroutine.
        /// </summary>
        public void InitPlayInfoSpawner()
        {
            if (IsHaveInit)
                return;

            IsHaveInit = true;

            GameManager.MyStartCoroutine(InitPlayInfoSpawnerStart());
        }

        /// <summary>
        /// Runs each build step on its own frame, with a wait after each one until the end of the
        /// frame. The maps are chosen by role: mListMap for the background, frame and effect
        /// parents; mListMapFirst for cell types; mListMapScecond for pieces and drop paths;
        /// mListMapThird for piece effects.
        /// </summary>
        IEnumerator InitPlayInfoSpawnerStart()
        {
            // Turns off gravity on every piece left from a previous board before dropping the grid
            // reference, so the old pieces stop updating.
            if (MainGameManager.ChessPiecesSpawner.ChessGribScript != null)
            {
                //清除游戏场景
                for (int i = 0; i < 9; i++)
                {
                    for (int j = 0; j < 9; j++)
                    {
                        if (MainGameManager.ChessPiecesSpawner.ChessGribScript[i, j] != null)
                            MainGameManager.ChessPiecesSpawner.ChessGribScript[i, j].GravityUpdateEnabled = false;
                    }
                }
                MainGameManager.ChessPiecesSpawner.ChessGribScript = null;
            }

            // Resets the per-battle counters and statistics before the new board is built.
            MainGameManager.ChessPiecesSpawner.ControleMaxRefCount = 0;
            LuaHelper.GetDataManager().ComboNumber = 0;
            Utils.Singleton<StatisticalChessData>.Instance.ClearData();

            MainGameManager.ChessEffectSpawner.InitResources();

            LuaHelper.GetMusicManager().PlayBacksoundID(MainGameManager.BattleMgr.ActBase.BgmG);

            InitChessBGObjs(MainGameManager.PlayInfoData.mListMap[LuaHelper.GetDataManager().mCache.SubMissIndex - 1]);
            yield return new WaitForEndOfFrame();
            InitChessBoardObjs(MainGameManager.PlayInfoData.mListMapFirst[LuaHelper.GetDataManager().mCache.SubMissIndex - 1]);
            yield return new WaitForEndOfFrame();
            yield return new WaitForEndOfFrame();
            InitChessFrameObjs(MainGameManager.PlayInfoData.mListMap[LuaHelper.GetDataManager().mCache.SubMissIndex - 1]);
            yield return new WaitForEndOfFrame();
            InitChessPiecesParents(MainGameManager.PlayInfoData.mListMap[LuaHelper.GetDataManager().mCache.SubMissIndex - 1]);
            yield return new WaitForEndOfFrame();
            MainGameManager.ChessPiecesSpawner.ChessMapCreate(MainGameManager.PlayInfoData.mListMapScecond[LuaHelper.GetDataManager().mCache.SubMissIndex - 1]);
            yield return new WaitForEndOfFrame();
            MainGameManager.ChessPiecesSpawner.ChessEffMapCreate(MainGameManager.PlayInfoData.mListMapThird[LuaHelper.GetDataManager().mCache.SubMissIndex - 1]);
            yield return new WaitForEndOfFrame();
            MainGameManager.ChessPiecesSpawner.EnableAllJewel();
            yield return new WaitForEndOfFrame();
            // Runs after the pieces exist, with IsInit true so gravity stays off for the entry
            // cells. It depends on the background tiles created in the first step.
            InitChessAccessPathObj(MainGameManager.PlayInfoData.mListMapScecond[LuaHelper.GetDataManager().mCache.SubMissIndex - 1], true);
            yield return new WaitForEndOfFrame();
            MainGameManager.MonstAndTrapController.LoadMonster(Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().m_MonstOrYanjiaParent.transform);
            MainGameManager.MonstAndTrapController.LoadYanJia(Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().m_MonstOrYanjiaParent.transform);
            MainGameManager.MonstAndTrapController.LoadYanJiaTimes(Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().m_MonstOrYanjiaParent.transform);
            MainGameManager.MonstAndTrapController.LoadGrass(Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().m_MonstOrYanjiaParent.transform);
            MainGameManager.MonstAndTrapController.LoadMouse(Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().m_MonstOrYanjiaParent.transform);
            SkillManager.Instance.InitSkill();

            MainGameManager.ChessPiecesSpawner.tmp13Chess = null;

            LuaHelper.GetDataManager().mLevelFinish = 1;
            Utils.Singleton<HeroSkillManager>.Instance.CheckHeroPassiveSkill();

            LuaHelper.GetDataManager().m_RoundFlat = 0;
            Util.CallMethod("BattleLogMgr", "createLog", LuaHelper.GetDataManager().SelectSubLevel, LuaHelper.GetDataManager().mCache.CurHeroId);
            
            LuaHelper.GetDataManager().IsPlaying(true);

            // The guard is released two seconds after setup ends, which blocks a second build
            // during that time.
            yield return new WaitForSeconds(2f);

            IsHaveInit = false;
        }
        /// <summary>
        /// Rebuilds the board cells, pieces and monsters at once, without the coroutine. It uses
        /// mListMapScecond for both the cell types and the pieces, and does not rebuild the
        /// background, frame or drop paths, nor touch IsHaveInit.
        /// </summary>
        public void RepeatPlay()
        {
            int[,] tmpMap;
            tmpMap = MainGameManager.PlayInfoData.mListMapScecond[LuaHelper.GetDataManager().mCache.SubMissIndex - 1];

            InitChessBoardObjs(tmpMap);
            MainGameManager.ChessPiecesSpawner.ChessMapCreate(tmpMap);
            MainGameManager.ChessPiecesSpawner.EnableAllJewel();
            MainGameManager.ChessPiecesSpawner.tmp13Chess = null;

            MainGameManager.MonstAndTrapController.LoadMonster(Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().m_MonstOrYanjiaParent.transform);
            MainGameManager.MonstAndTrapController.LoadYanJia(Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().m_MonstOrYanjiaParent.transform);
            MainGameManager.MonstAndTrapController.LoadYanJiaTimes(Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().m_MonstOrYanjiaParent.transform);
            MainGameManager.MonstAndTrapController.LoadGrass(Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().m_MonstOrYanjiaParent.transform);
            MainGameManager.MonstAndTrapController.LoadMouse(Utils.Singleton<MainGameManager>.Instance.GetPlayInfoWin().m_MonstOrYanjiaParent.transform);

            Utils.Singleton<MainGameManager>.Instance.GetPlayingOperationWin().ResPlayingInfo();
        }

        /// <summary>
        /// 设定结算棋子的类型
        /// </summary>
        public ChessSelectType GetChessSelectType()
        {
            // When mbIsClearan is set, only normal pieces are returned.
            if (MainGameManager.BattleMgr.mbIsClearan)
                return ChessSelectType.CHESSPIECES;

            //挖矿掉落
            if (MainGameManager.BattleMgr.ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].GameType == ClearanceType.BattleDrop
                && MainGameManager.BattleMgr.CanInitGetChess())
            {

                // Random.Range with ints excludes the upper bound, so the roll is 0..99.
                int SpawnType = UnityEngine.Random.Range(0, 100);
                if (MainGameManager.BattleMgr.ActBase.ListFallObjData[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].Count > 0)
                {
                    // The fall data acts as cumulative thresholds. With [60, 80], a roll of 30
                    // gives a piece, 70 gives the item and 90 gives a piece, so the item chance is
                    // [1] - [0] = 20 percent.
                    if (SpawnType < MainGameManager.BattleMgr.ActBase.ListFallObjData[LuaHelper.GetDataManager().mCache.SubMissIndex - 1][0])
                    {
                        return ChessSelectType.CHESSPIECES;
                    }
                    else if (SpawnType < MainGameManager.BattleMgr.ActBase.ListFallObjData[LuaHelper.GetDataManager().mCache.SubMissIndex - 1][1])
                    {
                        return ChessSelectType.GETCHESSITEM;
                    }
                    else
                    {
                        return ChessSelectType.CHESSPIECES;
                    }
                }
                else
                {
                    return ChessSelectType.CHESSPIECES;
                }

            }
            else
            {
                return ChessSelectType.CHESSPIECES;

            }


        }
        #endregion

    }
}
