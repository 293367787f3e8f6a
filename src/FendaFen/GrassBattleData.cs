/*
 * Tracks one grass monster on the board. It collects the free pieces that border the monster's
 * square footprint, then turns some of them into magic-gas obstacles. GrassRoundChess must run
 * first, because ChangeChessType only draws from the ListChess it fills and removes each piece it
 * picks. The constructor also exposes both methods through the two delegate fields. Each chosen
 * piece is flagged IsChangeType at once, so a later scan skips it, while the visible change
 * happens in a coroutine after a short delay.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Framework.Manager;
using UnityEngine;

namespace FendaFen
{
    // 草怪
    public class GrassBattleData
    {
        public GrassDataModel GrassDataModel = new GrassDataModel();            // 草怪Model
        /// <summary>
        /// Filled by GrassRoundChess and drained by ChangeChessType; an entry is removed as soon as
        /// it is chosen, so one attack never picks the same piece twice.
        /// </summary>
        public List<ChessPiecesSlot> ListChess = new List<ChessPiecesSlot>();    // 连通范围棋子

        public int BattleMin;                                                    // 最小连通格子
        public int BattleMax;                                                    // 最大连通格子

        public int LastMonstHP;                                                    // 战斗前怪物血量
        public int MonsterHP;                                                    // 怪物主动掉血
        public int MonsterHPCount;                                                // 怪物血量
        public GameObject MonstObj;                                                // 怪物
        public MonstHp MonstHpObj;                                                // 怪物血量控制

        public bool bIsAgain;            // 是否只影执行一遍

        public EventChangeChessType FuncChangeChessType;    // 变型
        public EventGrassRoundChess FuncGrassRoundChess;    // 寻找棋子


        /// <summary>
        /// Binds both delegate fields to this instance, so whoever holds the delegates runs
        /// GrassRoundChess and ChangeChessType on this grass monster.
        /// </summary>
        public GrassBattleData()
        {
            FuncChangeChessType = new EventChangeChessType(ChangeChessType);
            FuncGrassRoundChess = new EventGrassRoundChess(GrassRoundChess);
        }



        /// <summary>
        /// 计算棋子
        /// </summary>
        public void GrassRoundChess()
        {
            // Cleared first so each scan reflects only the current board; with a null model the
            // list simply stays empty.
            ListChess.Clear();
            if (GrassDataModel != null)
            {
                // ListPoint[0] is the corner the scans start from; they run toward larger x and y
                // across MonstSize cells.
                int Point_x = GrassDataModel.ListPoint[0].Point_x;
                int Point_y = GrassDataModel.ListPoint[0].Point_y;
                // -1 marks a side with no neighbouring row or column. Example: point (2,3) with
                // size 2 gives Top 2, Bottom 5, Left 1 and Right 4. The loops then check x 2..3 on
                // rows 2 and 5, and y 3..4 on columns 1 and 4: eight cells, with the diagonal
                // corners never included.
                int TopNum = -1;
                int BottomNum = -1;
                int LeftNum = -1;
                int RightNum = -1;
                if (Point_y > 0)
                {
                    TopNum = Point_y - 1;
                }
                // The far side exists only while its index stays at most 8; at point y 7 with size
                // 2 the bottom row would be 9, so it is skipped.
                if (Point_y + GrassDataModel.MonstSize <= 8)
                {
                    BottomNum = Point_y + GrassDataModel.MonstSize;
                }

                if (Point_x > 0)
                {
                    LeftNum = Point_x - 1;
                }
                if (Point_x + GrassDataModel.MonstSize <= 8)
                {
                    RightNum = Point_x + GrassDataModel.MonstSize;
                }
                // A cell is kept only if it holds a slot that is not locked, that
                // ChessController.IsChess accepts and that is not already marked IsChangeType; the
                // same four tests guard every side.
                for (int i = Point_x; i < Point_x + GrassDataModel.MonstSize; i++)
                {
                    if (TopNum != -1)
                    {
                        if (MainGameManager.ChessPiecesSpawner.ChessGribScript[i, TopNum] != null)
                        {
                            if (!MainGameManager.ChessPiecesSpawner.ChessGribScript[i, TopNum].IsLock)
                            {
                                if (MainGameManager.ChessController.IsChess(MainGameManager.ChessPiecesSpawner.ChessGribScript[i, TopNum]))
                                {
                                    if (!MainGameManager.ChessPiecesSpawner.ChessGribScript[i, TopNum].IsChangeType)
                                    {
                                        ListChess.Add(MainGameManager.ChessPiecesSpawner.ChessGribScript[i, TopNum]);
                                    }
                                }
                            }
                        }
                    }
                    if (BottomNum != -1)
                    {
                        if (MainGameManager.ChessPiecesSpawner.ChessGribScript[i, BottomNum] != null)
                        {
                            if (!MainGameManager.ChessPiecesSpawner.ChessGribScript[i, BottomNum].IsLock)
                            {
                                if (MainGameManager.ChessController.IsChess(MainGameManager.ChessPiecesSpawner.ChessGribScript[i, BottomNum]))
                                {
                                    if (!MainGameManager.ChessPiecesSpawner.ChessGribScript[i, BottomNum].IsChangeType)
                                    {
                                        ListChess.Add(MainGameManager.ChessPiecesSpawner.ChessGribScript[i, BottomNum]);
                                    }
                                }
                            }
                        }
                    }
                }
                for (int i = Point_y; i < Point_y + GrassDataModel.MonstSize; i++)
                {
                    if (LeftNum != -1)
                    {
                        if (MainGameManager.ChessPiecesSpawner.ChessGribScript[LeftNum, i] != null)
                        {
                            if (!MainGameManager.ChessPiecesSpawner.ChessGribScript[LeftNum, i].IsLock)
                            {
                                if (MainGameManager.ChessController.IsChess(MainGameManager.ChessPiecesSpawner.ChessGribScript[LeftNum, i]))
                                {
                                    if (!MainGameManager.ChessPiecesSpawner.ChessGribScript[LeftNum, i].IsChangeType)
                                    {
                                        ListChess.Add(MainGameManager.ChessPiecesSpawner.ChessGribScript[LeftNum, i]);
                                    }
                                }
                            }
                        }
                    }
                    if (RightNum != -1)
                    {
                        if (MainGameManager.ChessPiecesSpawner.ChessGribScript[RightNum, i] != null)
                        {
                            if (!MainGameManager.ChessPiecesSpawner.ChessGribScript[RightNum, i].IsLock)
                            {
                                if (MainGameManager.ChessController.IsChess(MainGameManager.ChessPiecesSpawner.ChessGribScript[RightNum, i]))
                                {
                                    if (!MainGameManager.ChessPiecesSpawner.ChessGribScript[RightNum, i].IsChangeType)
                                    {
                                        ListChess.Add(MainGameManager.ChessPiecesSpawner.ChessGribScript[RightNum, i]);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 棋子变型
        /// </summary>
        public void ChangeChessType()
        {
            // With nothing to change, no attack animation or sound plays either.
            if (ListChess.Count == 0)
            {
                return;
            }
            MonstObj.GetComponent<AnimationController>().Oni_att();
            //播放草怪攻击    
            Framework.LuaHelper.GetMusicManager().MonstBattle(156);
            {
                // At most OnceCount pieces change per attack, fewer if the list runs out first.
                for (int i = 0; i < GrassDataModel.OnceCount; i++)
                {
                    if (ListChess.Count == 0)
                    {
                        break;
                    }
                    // The integer Range excludes its upper bound, so the index is drawn from 0 to
                    // Count-2; with one piece left, Range(0, 0) returns 0.
                    int ToChange = UnityEngine.Random.Range(0, ListChess.Count - 1);
                    var tag = ListChess[ToChange];
                    //播放变型音效
                    Framework.LuaHelper.GetMusicManager().ChessGas(119);
                    // Flagged before the coroutine starts, so a GrassRoundChess run during the
                    // delay leaves this piece out.
                    tag.IsChangeType = true;
                    ListChess.Remove(ListChess[ToChange]);
                    GameManager.MyStartCoroutine(WaitTimeChange(MonstObj, tag));
                }
                // Runs once after all picks, refreshing the path objects from the map entry at
                // index SubMissIndex - 1.
                MainGameManager.PlayinfoSpawner.InitChessAccessPathObj(
                    MainGameManager.PlayInfoData.mListMapScecond[Framework.LuaHelper.GetDataManager().mCache.SubMissIndex - 1], false);
            }


        }
        /// <summary>
        /// Sends the gas effect from the monster to the piece over 0.5 seconds. After 0.3 seconds
        /// it hides the piece's first child and changes the piece into a magic-gas obstacle. The
        /// number type is the last decimal digit of GasDataID, so 1023 % 10 gives 3.
        /// </summary>
        IEnumerator WaitTimeChange(GameObject tmp, ChessPiecesSlot tag)
        {
            MainGameManager.ChessEffectSpawner.MoveGas(tmp.transform.position, tag.transform.position, 0.5f, 1);
            yield return new WaitForSeconds(0.3f);
            tag.gameObject.transform.GetChild(0).gameObject.SetActive(false);
            tag.SkillChangeCheType((NumType)(GrassDataModel.GasDataID % 10), ChessType.ObstacleMAGICGAS, SpecialGeneralBoxState.INIT, GetTypeItem.TypeSecond, false, 0);
        }

        /// <summary>
        /// Parameterless signatures that match ChangeChessType and GrassRoundChess, used by the two
        /// delegate fields.
        /// </summary>
        public delegate void EventChangeChessType();
        public delegate void EventGrassRoundChess();
    }
}
