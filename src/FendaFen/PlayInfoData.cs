/*
 * Builds and holds the per-level board state for the match-puzzle mode. MapReader is the entry
 * point: it clears the previous map, looks up the selected sub-level's act record, and decodes
 * each board part into four parallel 9×9 grids: the whole encoded cell value and three fields
 * split out of its digit string. The grids are chosen by the 1-based SubMissIndex of the data
 * manager's cache. ChangeMapData and SetChangeMap clear obstacle cells in the obstacle layer, then
 * refresh access paths and drop pieces. The eight direction checks read the whole-value grid to
 * tell whether a neighbour is empty or off the board.
 */
using System;
using System.Collections.Generic;
using Framework;
using Framework.Manager;
using Framework.Utils;
using UnityEngine;

/// <summary>
/// 玩法资源数据
/// </summary>

namespace FendaFen
{
    public class PlayInfoData
    {
        /// <summary>
        /// Only reset to false here, in ClearMapData.
        /// </summary>
        public bool IsHaveLastMap = false;
        bool mIsGuide = false;
        public ChessGuideFun Chessguidefun;
        /// <summary>
        /// Setting true for act 1018, 2004 or 2012 adds that act ID to the playing operation
        /// window; in either direction, a time-limited current sub-mission passes the flag on as a
        /// guide pause.
        /// </summary>
        public bool IsGuide
        {
            get { return mIsGuide; }
            set
            {
                mIsGuide = value;
                if (mIsGuide)
                {
                    int tatol = MainGameManager.BattleMgr.ActBase.ID;
                    if (tatol == 1018 || tatol == 2004 || tatol == 2012)
                    {
                        Singleton<MainGameManager>.Instance.GetPlayingOperationWin().AddItem(tatol);
                    }
                }
                // Runs for false as well, so clearing the guide also lifts the pause.
                if (MainGameManager.BattleMgr.ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].BattleType == LimiteType.Battle_Time)
                {
                    LuaHelper.GetDataManager().ChangeIsGuidePause(mIsGuide);
                }
            }
        }
        //玩游戏的时候显示提示手指
        public bool IsTouchControl = false;
        //当时间限制是回合数的时候指引才会显示箱子
        public bool IsNoTagBox = false;

        /// <summary>
        /// One grid per board part holding the full integer parsed from each cell's digit string;
        /// the direction checks treat 0 here as an empty cell.
        /// </summary>
        public List<int[,]> mListMap = new List<int[,]>();
        //棋盘及引爆界面层
        public List<int[,]> mListMapFirst = new List<int[,]>();

        //后台障碍层
        public List<int[,]> mListMapScecond = new List<int[,]>();

        //棋子层
        public List<int[,]> mListMapThird = new List<int[,]>();

        //落子层,0null,1Board,3Over,4NoDrop
        public List<int[,]> mBoardActiveMap = new List<int[,]>();

        //掉落数量3不掉，1只会掉棋盘，2只会掉抓取物件
        public List<int[,]> mDropPickMap = new List<int[,]>();

        //棋盘及引爆界面层上一步数据
        public int[,] mLastMapFirst = new int[9, 9];
        public int[,] mLastIntMapScecond = new int[9, 9];
        public int[,] mLastMapThird = new int[9, 9];

        //怪物pos次数，yanjiapos次数
        public List<int[,]> mPowerPosCount = new List<int[,]>();

        //怪物数据
        public List<MonstBattleData> mListMonst = new List<MonstBattleData>();

        //岩浆数据
        public List<YanJiaBattleData> mListYanJia = new List<YanJiaBattleData>();

        //指引的box顶点值
        public Vector4 GuideTagRound = Vector4.zero;

        public List<ChessTypePre> ListHeroSkillGiftsDrop = new List<ChessTypePre>();

        public List<ChessTypePre> ListHeroMonstGiftsDrop = new List<ChessTypePre>();

        /// <summary>
        /// Reset to the current time each time MapReader finishes building a level.
        /// </summary>
        public DateTime StartChessGame = DateTime.Now;
        public void InitResources()
        {
        }

        public void MapReader()
        {
           
            // GameObject.Find only returns active objects, so each deactivation makes the next
            // Find fail and ends the loop.
            bool isover = true;
            while (isover)
            {
                if (GameObject.Find("BuildingParent") != null)
                {
                    GameObject.Find("BuildingParent").SetActive(false);
                    Debug.LogError("主界面没有被销毁............");
                }
                else
                {
                    isover = false;
                }
            }
            // Only the four decoded layers are emptied; the board-active, drop-pick and
            // power-count lists are replaced below only when an act record is found.
            ClearMapData();
            DataManager manager = LuaHelper.GetDataManager();
            manager.GetCacheTable();
            // Matches SelectSubLevel against each act item's "ID" field.
            ActItem actItem = ObjetExtensions.FindItem<ActItem>(manager.mActList, LuaHelper.GetDataManager().SelectSubLevel, "ID");
            if (actItem != null)
            {
                actItem.ModelData();
                List<int[,]> isBornList = actItem.ListBoardActive;
                mBoardActiveMap = isBornList;
                List<int[,]> dropPickList = actItem.ListDropPick;
                mDropPickMap = dropPickList;
                List<int[,]> puawerList = actItem.ListPowerPosCount;
                mPowerPosCount = puawerList;
            }
            // Battle data and monsters are set up even when no act record matched.
            Singleton<MainGameManager>.Instance.GetBattleMgr().SetBattleData(actItem);

            MainGameManager.MonstAndTrapController.InitMonst(actItem);
            if (actItem != null)
            {
                InitMapData(actItem);
            }
            // Stamped after the map is built so the elapsed game time excludes loading.
            StartChessGame = System.DateTime.Now;
            MainGameManager.PlayingGameLogStatisticalManager.SetDicKey();
            MainGameManager.PlayingLogData.ReSet();

        }
        /// <summary>
        /// 清楚地图相关数据
        /// </summary>
        public void ClearMapData()
        {
            // Clearing before InitMapData matters because it appends one grid per part; without it
            // a second level would stack behind the first.
            mListMap.Clear();
            mListMapFirst.Clear();
            mListMapScecond.Clear();
            mListMapThird.Clear();
            IsHaveLastMap = false;
            MainGameManager.BattleMgr.SetFalseWin();
            MainGameManager.ChessPiecesController.IsControlFuncChess = false;
        }

        public void ClearGuideData()
        {
            // The finger callback only fires while a guide is running.
            if (MainGameManager.PlayInfoData.IsGuide)
            {
                if (Singleton<ChessBoardManager>.Instance.FingerDelegate != null)
                {
                    Singleton<ChessBoardManager>.Instance.FingerDelegate();
                }
            }
            GameManager.MyStartCoroutine(Singleton<ChessBoardManager>.Instance.WaitTime());

            // Goes through the IsGuide setter, so a time-limited battle also leaves its guide
            // pause.
            MainGameManager.PlayInfoData.IsGuide = false;
            MainGameManager.PlayInfoData.IsTouchControl = false;
            MainGameManager.PlayInfoData.IsNoTagBox = false;
        }

        /// <summary>
        /// 初始化每片棋盘数据
        /// </summary>
        /// <param name="actItem"></param>
        void InitMapData(ActItem actItem)
        {
            DataManager manager = LuaHelper.GetDataManager();
            // One set of four grids per part; grid i of each list belongs to sub-mission i+1.
            for (int i = 0; i < actItem.ListPartData.Count; i++)
            {
                int[,] mapData = new int[9, 9];
                int[,] mapDataFirst = new int[9, 9];
                int[,] mapDataSecond = new int[9, 9];
                int[,] mapDataThird = new int[9, 9];
                // Board item j fills column j, and its line x fills row x.
                for (int j = 0; j < actItem.ListPartData[i].Count; j++)
                {
                    BaseBoardItem baseBoardItem = ObjetExtensions.FindItem<BaseBoardItem>(manager.mBaseBoardList, actItem.ListPartData[i][j], "ID");
                    baseBoardItem.ModelData();
                    for (int x = 0; x < baseBoardItem.ListMapDataLine.Count; x++)
                    {
                        // Digits are cut by position. For "1200305": whole 1200305, first layer
                        // last two "05"→5, second layer the three before them "003"→3, third layer
                        // the leading two "12"→12. Lines need at least five characters.
                        mapData[x, j] = int.Parse(baseBoardItem.ListMapDataLine[x]);
                        mapDataFirst[x, j] = int.Parse(baseBoardItem.ListMapDataLine[x].Substring(baseBoardItem.ListMapDataLine[x].Length - 2, 2));
                        mapDataSecond[x, j] = int.Parse(baseBoardItem.ListMapDataLine[x].Substring(baseBoardItem.ListMapDataLine[x].Length - 5, 3));
                        mapDataThird[x, j] = int.Parse(baseBoardItem.ListMapDataLine[x].Substring(0, 2));
                    }
                }
                mListMap.Add(mapData);
                mListMapFirst.Add(mapDataFirst);
                mListMapScecond.Add(mapDataSecond);
                mListMapThird.Add(mapDataThird);
            }
        }

        /// <summary>
        /// Tries every point, then rebuilds the access paths from the current obstacle layer and
        /// lets pieces fall.
        /// </summary>
        public void ChangeMapData(List<Point> ListPoint)
        {
            foreach (var item in ListPoint)
            {
                SetChangeMap(item);
            }
            MainGameManager.PlayinfoSpawner.InitChessAccessPathObj(MainGameManager.PlayInfoData.mListMapScecond[LuaHelper.GetDataManager().mCache.SubMissIndex - 1], false);
            MainGameManager.ChessPiecesController.DropChess();
        }

        public void ChangeMapData(List<Point> ListPoint, Point point, int Size)
        {
            foreach (var item in ListPoint)
            {
                // Skips points whose x and y both fall below point+Size. With point (2,3) and Size
                // 2: (3,4) is skipped, and (4,1) is changed because 4 ≤ 4.
                if (point.Point_x + Size <= item.Point_x || point.Point_y + Size <= item.Point_y)
                {
                    SetChangeMap(item);
                }
            }
            MainGameManager.PlayinfoSpawner.InitChessAccessPathObj(MainGameManager.PlayInfoData.mListMapScecond[LuaHelper.GetDataManager().mCache.SubMissIndex - 1], false);
            MainGameManager.ChessPiecesController.DropChess();
        }

        public void SetChangeMap(Point item)
        {
            // Integer division drops the last digit to give the type, e.g. 57→type 5.
            ChessType type = (ChessType)(MainGameManager.PlayInfoData.mListMapScecond[LuaHelper.GetDataManager().mCache.SubMissIndex - 1][item.Point_x, item.Point_y] / 10);
            if (type == ChessType.ObstacleYanJ || type == ChessType.ObstacleMonst || type == ChessType.ObstacleGrass || type == ChessType.ObstacleMouse || type == ChessType.ObstacleWall || type == ChessType.ObstacleMAGICGAS)
            {
                // 9 divides to type 0, so the cell no longer reads as any obstacle type.
                MainGameManager.PlayInfoData.mListMapScecond[LuaHelper.GetDataManager().mCache.SubMissIndex - 1][item.Point_x, item.Point_y] = 9;
            }
        }

        /// <summary>
        /// Each direction check returns true when the neighbour is off the 0–8 board or its
        /// whole-value cell is 0.
        /// </summary>
        public bool Left(int x, int y)
        {
            if (x == 0)
            {
                return true;
            }
            if (x - 1 >= 0 && mListMap[LuaHelper.GetDataManager().mCache.SubMissIndex - 1][x - 1, y] == 0)
            {
                return true;
            }
            return false;
        }

        public bool Right(int x, int y)
        {
            if (x == 8)
            {
                return true;
            }
            if (x + 1 <= 8 && mListMap[LuaHelper.GetDataManager().mCache.SubMissIndex - 1][x + 1, y] == 0)
            {
                return true;
            }
            return false;
        }

        public bool Bot(int x, int y)
        {
            if (y == 0)
            {
                return true;
            }
            // Unlike Left and Right, this check also requires x < 9 before indexing.
            if (x < 9 && y - 1 >= 0 && mListMap[LuaHelper.GetDataManager().mCache.SubMissIndex - 1][x, y - 1] == 0)
            {
                return true;
            }
            return false;
        }

        public bool Top(int x, int y)
        {
            if (y == 8)
            {
                return true;
            }
            if (y + 1 <= 8 && mListMap[LuaHelper.GetDataManager().mCache.SubMissIndex - 1][x, y + 1] == 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The off-board test is either axis, so a corner neighbour beyond one edge already counts
        /// as open.
        /// </summary>
        public bool Topleft(int x, int y)
        {
            if (x - 1 < 0 || y + 1 > 8)
            {
                return true;
            }
            if (x - 1 >= 0 && y + 1 <= 8 && mListMap[LuaHelper.GetDataManager().mCache.SubMissIndex - 1][x - 1, y + 1] == 0)
            {
                return true;
            }
            return false;
        }

        public bool Topright(int x, int y)
        {
            if (x + 1 > 8 || y + 1 > 8)
            {
                return true;
            }
            if (x + 1 <= 8 && y + 1 <= 8 && mListMap[LuaHelper.GetDataManager().mCache.SubMissIndex - 1][x + 1, y + 1] == 0)
            {
                return true;
            }
            return false;
        }

        public bool Botleft(int x, int y)
        {
            if (x - 1 < 0 || y - 1 < 0)
            {
                return true;
            }

            if (x - 1 >= 0 && y - 1 >= 0 && mListMap[LuaHelper.GetDataManager().mCache.SubMissIndex - 1][x - 1, y - 1] == 0)
            {
                return true;
            }
            return false;
        }

        public bool Botright(int x, int y)
        {
            if (x + 1 > 8 || y - 1 < 0)
            {
                return true;
            }
            if (x + 1 <= 8 && y - 1 >= 0 && mListMap[LuaHelper.GetDataManager().mCache.SubMissIndex - 1][x + 1, y - 1] == 0)
            {
                return true;
            }
            return false;
        }
    }
}
