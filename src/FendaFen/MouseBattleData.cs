/*
 * Models a scissors-mouse monster whose state climbs up to 3 as it places paper tags and falls
 * back when hit. AddTag raises the state with the matching animation and effects. At full state,
 * AddTag may call ChangeChessType through its delegate, which turns random slots from the
 * controller's shared ListMouseSlot into new pieces after a one-second flight. RedTag lowers the
 * state, but only once the current animation has finished. MouseRoundChess fills ListChess with
 * the free pieces bordering the mouse's square, while ChangeChessType draws from ListMouseSlot
 * instead.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Framework.Manager;
using UnityEngine;


namespace FendaFen
{

    /// <summary>
    /// 剪刀老鼠
    /// </summary>
    public class MouseBattleData
    {
        public MouseDataModel MouseDataModel = new MouseDataModel();            // 剪刀老鼠Model
        /// <summary>
        /// Rebuilt by MouseRoundChess; nothing in this class removes entries from it.
        /// </summary>
        public List<ChessPiecesSlot> ListChess = new List<ChessPiecesSlot>();    // 连通范围棋子
        public DateTime StaticTime = DateTime.Now;

        public int BattleMin;                                                    // 最小连通格子
        public int BattleMax;                                                    // 最大连通格子

        public GameObject MonstObj;                                                // 怪物
        public MouseEvent MonstHpObj;                                                // 怪物血量控制

        public bool bIsAgain;            // 是否只影执行一遍

        public EventChangeChessType FuncChangeChessType;    // 变型


        /// <summary>
        /// Binds FuncChangeChessType to this instance; AddTag invokes it when its roll succeeds.
        /// </summary>
        public MouseBattleData()
        {
            FuncChangeChessType = new EventChangeChessType(ChangeChessType);
        }

        /// <summary> 
        /// 计算棋子
        /// </summary>
        public void MouseRoundChess()
        {
            // Scans the cells just outside the MonstSize square that starts at ListPoint[0],
            // corners excluded. Example: point (0,6) with size 3 gives Top 5, and Left stays -1.
            // Since 6 + 3 = 9 exceeds 8, Bottom also stays -1, while Right is column 3. So row 5
            // at x 0..2 and column 3 at y 6..8 are checked, six cells.
            ListChess.Clear();
            if (MouseDataModel != null)
            {
                int Point_x = MouseDataModel.ListPoint[0].Point_x;
                int Point_y = MouseDataModel.ListPoint[0].Point_y;

                int TopNum = -1;
                int BottomNum = -1;
                int LeftNum = -1;
                int RightNum = -1;
                if (Point_y > 0)
                {
                    TopNum = Point_y - 1;
                }
                if (Point_y + MouseDataModel.MonstSize <= 8)
                {
                    BottomNum = Point_y + MouseDataModel.MonstSize;
                }

                if (Point_x > 0)
                {
                    LeftNum = Point_x - 1;
                }
                if (Point_x + MouseDataModel.MonstSize <= 8)
                {
                    RightNum = Point_x + MouseDataModel.MonstSize;
                }
                for (int i = Point_x; i < Point_x + MouseDataModel.MonstSize; i++)
                {
                    if (TopNum != -1)
                    {
                        // A cell is kept when it holds an unlocked slot that
                        // ChessController.IsChess accepts and that is not already marked
                        // IsChangeType; the other three sides repeat these tests.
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
                for (int i = Point_y; i < Point_y + MouseDataModel.MonstSize; i++)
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
        /// 往场景放置纸条（增加状态）
        /// </summary>
        public void AddTag()
        {
            // The chance roll is made before the increment. Only a mouse already at state 3 (full)
            // tries to place pieces, and the state then stays at 3.
            if (MouseDataModel.State == 3)
            {
                //老鼠满十字 再往上加纸条按概率产生一个棋子
                int Note = UnityEngine.Random.Range(0, 100);
                // Random.Range on ints returns 0 to 99 and the test is <=, so Probability 30
                // succeeds on 31 of the 100 values, and Probability 99 or more always succeeds.
                if (Note <= MouseDataModel.Probability)
                {
                    if (null != FuncChangeChessType)
                        FuncChangeChessType();
                }
            }
            // States 1 to 3 each get their own transition animation. A full mouse stays at 3 and
            // only plays the sound and effect.
            bool bWasFull = MouseDataModel.State >= 3;
            if (!bWasFull)
            {
                MouseDataModel.State++;
            }
            // Example: from State 0 the increment gives 1 and plays only the generate animation.
            // From 1 it gives 2, plays the 1-to-2 transition and, since State > 1, the Trans
            // effect.
            if (MouseDataModel.State == 1)
            {
                MonstObj.GetComponent<AnimationController>().OnAni3_Generate();
            }
            else if (MouseDataModel.State == 2)
            {
                MonstObj.GetComponent<AnimationController>().OnTrans1_2();
            }
            else if (MouseDataModel.State == 3 && !bWasFull)
            {
                MonstObj.GetComponent<AnimationController>().OnTrans2_3();
            }

            //播放老鼠放纸条
            Framework.LuaHelper.GetMusicManager().MonstBattle(159);

            if (MouseDataModel.State > 1)
            {
                // The effect name is built from MonstSize, so size 2 gives "Ani_Pen02_Trans"; at
                // full state this effect plays again on every call.
                GameManager.MyStartCoroutine(MainGameManager.ChessEffectSpawner.ShowBMZYEff(
                    MonstObj, "Ani_Pen0" + MouseDataModel.MonstSize.ToString() + "_Trans", 2));
            }
        }

        /// <summary>
        /// 往场景放置纸条（减少状态）
        /// </summary>
        public void RedTag()
        {
            // State 1 is the floor; a hit at that state leaves the mouse unchanged.
            if (MouseDataModel.State == 1)
            {
                return;
            }
            // The step down happens only once layer 0's current animation has played through
            // (normalizedTime at least 1); a hit during a transition only logs an error, and the
            // state stays.
            if (MonstObj.GetComponent<AnimationController>().m_Animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
            {
                // From 3 the state drops to 2 with the 3-to-2 return animation, and from 2 to 1
                // with the 2-to-1 one; the Return effect and sound play in either case.
                MouseDataModel.State--;
                if (MouseDataModel.State == 1)
                {
                    MonstObj.GetComponent<AnimationController>().OnReturn2_1();
                }
                else if (MouseDataModel.State == 2)
                {
                    MonstObj.GetComponent<AnimationController>().OnReturn3_2();
                }
                //播放老鼠放纸条
                Framework.LuaHelper.GetMusicManager().MouseBattle(160);


                GameManager.MyStartCoroutine(MainGameManager.ChessEffectSpawner.ShowBMZYEff(
                    MonstObj, "Ani_Pen0" + MouseDataModel.MonstSize + "_Return", 2));
            }
            else
            {
                Debug.LogError("deeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeeee");
            }
        }

        /// <summary>
        /// 变型
        /// </summary>
        public void ChangeChessType()
        {
            // Draws from the controller's shared ListMouseSlot, not ListChess, and stops early
            // once it empties. So up to OnceCount slots change per call, each with its own
            // generate effect and sound.
            for (int i = 0; i < MouseDataModel.OnceCount; i++)
            {
                if (MainGameManager.MonstAndTrapController.ListMouseSlot.Count == 0)
                {

                    return;
                }
                GameManager.MyStartCoroutine(MainGameManager.ChessEffectSpawner.ShowBMZYEff(
                    MonstObj, "Ani_Pen0" + MouseDataModel.MonstSize + "_generate", 2));
                Framework.LuaHelper.GetMusicManager().PaperCreat(161);
                // The integer Range excludes its upper bound, so the index comes from 0 to
                // Count-2; Range(0, 0) returns 0 when one slot remains.
                int ToChange = UnityEngine.Random.Range(0, MainGameManager.MonstAndTrapController.ListMouseSlot.Count - 1);
                var tag = MainGameManager.MonstAndTrapController.ListMouseSlot[ToChange];
                // Flagged and removed from the shared list at once, so no later pick in this loop
                // can take the same slot while it waits.
                tag.IsChangeType = true;
                MainGameManager.MonstAndTrapController.ListMouseSlot.Remove(MainGameManager.MonstAndTrapController.ListMouseSlot[ToChange]);
                GameManager.MyStartCoroutine(WaitTimeChange(MonstObj, tag, MouseDataModel.GasDataID));
            }
        }

        /// <summary>
        /// Moves the paper object from the mouse to the slot over one second. After one second it
        /// creates the piece from Map, which is GasDataID, and passes the flying object along.
        /// IsChangeType is then cleared, so a later MouseRoundChess scan can include the slot
        /// again.
        /// </summary>
        IEnumerator WaitTimeChange(GameObject tmp, ChessPiecesSlot tag, int Map)
        {
            GameObject Obj = MainGameManager.ChessEffectSpawner.MoveGasObj(tmp.transform.position, tag.transform.position, 1f, 2);
            Framework.LuaHelper.GetMusicManager().PaperMove(162);

            yield return new WaitForSeconds(1f);
            MainGameManager.ChessPiecesSpawner.CreatChessEff(tag, Map, Obj);
            tag.IsChangeType = false;
        }

        /// <summary>
        /// Parameterless signature that matches ChangeChessType.
        /// </summary>
        public delegate void EventChangeChessType();
    }
}
