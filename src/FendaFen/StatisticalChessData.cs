/*
 * Keeps per-battle tallies of cleared colour pieces, special pieces, drops and obstacles, plus the
 * damage dealt to monsters, in one singleton that game code feeds through AddChess, PowerChess,
 * AddDrop, Statistics and the obstacle adders. Each tally exists twice: the plain ItemID/Chess
 * field, which SetItemCount reports to the Lua BattleLogMgr, and a double-underscore copy, which
 * GetEachItem reads and ClearnEachItem can overwrite without touching the reported total. Several
 * adders also raise matching mDes counters on the Lua data manager returned by
 * LuaHelper.GetDataManager(). HaveChessType and GetObastacleTypeCount scan the live 9x9 board
 * instead of the tallies, and ClearData zeroes the tallies and damage values.
 */
using System.Collections.Generic;
using UnityEngine;
using Framework;
using Framework.Utils;
using FendaFen;
namespace FendaFen
{
    /// <summary>
    /// 统计棋子数据
    /// </summary>
    public class StatisticalChessData : Singleton<StatisticalChessData>
    {
        /// <summary>
        /// 障碍物 //ItemID204  //墙 //冰 //宝箱 //笼子及鼠
        /// </summary>
        public bool IsHaveWall = false;        //墙 //ItemID204
        /// <summary>
        /// These five flags, starting with IsHaveWall above, hold only the result of the most
        /// recent GetObastacleTypeCount scan, which resets them to false before scanning; no other
        /// method in this class sets them.
        /// </summary>
        public bool IsHaveGas = false;         //冰 //ItemID301 //ItemID302
        public bool IsHaveCase = false;        //宝箱 //ItemID777
        public bool IsHaveCage = false;           //ItemID777
        public bool IsHaveMouse = false;         //ItemID777
        /// <summary>
        /// 各个道具统计总数
        /// </summary>			
        public int ItemID101 = 0;            //石头
        /// <summary>
        /// Running totals starting with ItemID101 above; each adder raises one of these together
        /// with its double-underscore twin by the same count, and SetItemCount reports the nonzero
        /// ones as addHinderLog(id, value), except ItemID217, ItemID218, ItemID301 and ItemID302.
        /// </summary>
        public int ItemID204 = 0;            //墙
        public int ItemID205 = 0;            //怪物
        public int ItemID206 = 0;            //颜  
        public int ItemID207 = 0;            //炸弹
        public int ItemID208 = 0;            //彩 /magic                  
        public int ItemID209 = 0;            //锤子                 
        public int ItemID210 = 0;            //步数                                
        public int ItemID211 = 0;            //加时                                
        public int ItemID212 = 0;            //掉落火苗
        public int ItemID213 = 0;            //掉落√
        public int ItemID214 = 0;            //掉落草
        public int ItemID215 = 0;            //掉落笔刷
        public int ItemID216 = 0;            //掉落绷带
        public int ItemID217 = 0;                          
        public int ItemID218 = 0;                          
        public int ItemID301 = 0;            //冰
        public int ItemID302 = 0;            //彩条
        public int ItemID220 = 0;            //草
        /// <summary>
        /// Colour counters fed by AddChess from NumType ZERO through FIVE; SetItemCount reports
        /// them with an index one higher than the suffix, so Chess0 goes out as colour 1.
        /// </summary>
        public int Chess0 = 0;               //红颜色
        public int Chess1 = 0;               //黄颜色
        public int Chess2 = 0;               //紫颜色
        public int Chess3 = 0;               //绿颜色
        public int Chess4 = 0;               //蓝颜色
        public int Chess5 = 0;               //白颜色
        /// <summary>
        /// 怪物扣血
        /// </summary>
        public int MonstHp = 0;

        /// <summary>
        /// Largest MonstHp recorded by SetMaxMonstHp; ResStep leaves it alone, and only ClearData
        /// puts it back to zero.
        /// </summary>
        public int MaxMonstHp = 0;                              //单次最大扣血值

        //保存用来统计的
        public int __ItemID101 = 0;
        /// <summary>
        /// Twin counters: every adder raises them by the same amount as the plain field, but
        /// GetEachItem reads these and ClearnEachItem overwrites them, so after an overwrite they
        /// can differ from the totals SetItemCount reports.
        /// </summary>
        public int __ItemID204 = 0;
        public int __ItemID205 = 0;
        public int __ItemID206 = 0;
        public int __ItemID207 = 0;
        public int __ItemID208 = 0;
        public int __ItemID209 = 0;
        public int __ItemID210 = 0;
        public int __ItemID211 = 0;
        public int __ItemID212 = 0;
        public int __ItemID213 = 0;
        public int __ItemID214 = 0;
        public int __ItemID215 = 0;
        public int __ItemID216 = 0;
        public int __ItemID220 = 0;
        public int __Chess0 = 0;
        public int __Chess1 = 0;
        public int __Chess2 = 0;
        public int __Chess3 = 0;
        public int __Chess4 = 0;
        public int __Chess5 = 0;
        public int __ItemID301 = 0;
        public int __ItemID302 = 0;
        public StatisticalChessData() { }
        /// <summary>
        /// Zeroes the plain counters, their twins, both damage values and a set of the Lua data
        /// manager's mDes counters; the IsHave flags are not touched here because
        /// GetObastacleTypeCount resets them itself on every scan.
        /// </summary>
        public void ClearData()
        {
            ItemID101 = 0;
            ItemID204 = 0;
            ItemID205 = 0;
            ItemID206 = 0;
            ItemID207 = 0;
            ItemID208 = 0;
            ItemID209 = 0;
            ItemID210 = 0;
            ItemID211 = 0;
            ItemID212 = 0;
            ItemID213 = 0;
            ItemID214 = 0;
            ItemID215 = 0;
            ItemID216 = 0;
            ItemID220 = 0;
            Chess0 = 0;
            Chess1 = 0;
            Chess2 = 0;
            Chess3 = 0;
            Chess4 = 0;
            Chess5 = 0;
            MonstHp = 0;
            MaxMonstHp = 0;
            __ItemID101 = 0; //Lua PLayingScene
            __ItemID204 = 0;
            __ItemID205 = 0;
            __ItemID206 = 0;
            __ItemID207 = 0;
            __ItemID208 = 0;
            __ItemID209 = 0;
            __ItemID210 = 0;
            __ItemID211 = 0;
            __ItemID212 = 0;
            __ItemID213 = 0;
            __ItemID214 = 0;
            __ItemID215 = 0;
            __ItemID216 = 0;
            __ItemID220 = 0;
            __Chess0 = 0;
            __Chess1 = 0;
            __Chess2 = 0;
            __Chess3 = 0;
            __Chess4 = 0;
            __Chess5 = 0;
            __ItemID301 = 0;
            __ItemID302 = 0;
          
            // Resets Lua-side mirrors that the adders below increment, so the Lua side starts from
            // zero after a clear.
            Framework.LuaHelper.GetDataManager().mDesChessStrone = 0;
            Framework.LuaHelper.GetDataManager().mDesChessWall = 0;
            Framework.LuaHelper.GetDataManager().mDesChessStrone = 0;
            Framework.LuaHelper.GetDataManager().mDesChess0 = 0;
            Framework.LuaHelper.GetDataManager().mDesRed1 = 0;
            Framework.LuaHelper.GetDataManager().mDesZi1 = 0;
            Framework.LuaHelper.GetDataManager().mDesChess3 = 0;
            Framework.LuaHelper.GetDataManager().mDesBlue1 = 0;
            Framework.LuaHelper.GetDataManager().mDesChess5 = 0;
            Framework.LuaHelper.GetDataManager().mDesItemIDCage3 = 0;
            Framework.LuaHelper.GetDataManager().mDesItemIDPaper1 = 0;
        }
        //各个颜色棋子统计
        public void AddChess(NumType numtype, int count = 1)
        {
            // A NumType outside ZERO through FIVE matches no branch and is not counted. count is
            // added without a check, so 0 changes nothing and a negative value lowers every
            // counter the branch touches.
            if ((int)numtype == (int)NumType.ZERO)
            {
                this.Chess0 += count;
                this.__Chess0 += count;           //颜色1数量

                Framework.LuaHelper.GetDataManager().mDesChess0 += count;
            }
            else if (numtype == NumType.ONE)
            {
                this.Chess1 += count;
                this.__Chess1 += count;           //颜色2数量

                Framework.LuaHelper.GetDataManager().mDesRed1 += count; //Lua PlayingScene
            }
            else if (numtype == NumType.TWO)
            {
                this.Chess2 += count;
                this.__Chess2 += count;           //颜色3数量

                // TWO feeds two Lua counters, so each call adds count to both mDesZi1 and
                // mDesZi12.
                Framework.LuaHelper.GetDataManager().mDesZi1 += count; //Lua PlayingScene
                Framework.LuaHelper.GetDataManager().mDesZi12 += count; //Lua PlayingScene
            }
            else if (numtype == NumType.THREE)
            {
                this.Chess3 += count;
                this.__Chess3 += count;           //颜色4数量

                Framework.LuaHelper.GetDataManager().mDesChess3 += count; //Lua PlayingSceneD
            }
            else if (numtype == NumType.FOUR)
            {
                this.Chess4 += count;
                this.__Chess4 += count;           //颜色5数量

                Framework.LuaHelper.GetDataManager().mDesBlue1 += count; //Lua PlayingSceneD
            }
            else if (numtype == NumType.FIVE)
            {
                this.Chess5 += count;
                this.__Chess5 += count;           //颜色6数量

                Framework.LuaHelper.GetDataManager().mDesChess5 += count; //Lua PlayingSceneD
            }
        }
        //特殊棋子统计
        public void PowerChess(ChessType chesstype, int count = 1)
        {
            // Only these five ChessType values are counted; any other type, including other
            // members that Statistics forwards here by range, adds nothing. These tallies have no
            // Lua-side mirror.
            if (chesstype == ChessType.SpecialGeneralChessBomb)  //炸弹棋子
            {
                this.ItemID207 = this.ItemID207 + count;
                this.__ItemID207 = this.__ItemID207 + count;       //特殊棋子数量 4
            }
            if (chesstype == ChessType.PowerChessMAG)            //多彩棋子
            {
                this.ItemID208 = this.ItemID208 + count;
                this.__ItemID208 = this.__ItemID208 + count;       //特殊棋子数量 4
            }
            if (chesstype == ChessType.SpecialGeneralBox)       //锤子
            {
                this.ItemID209 = this.ItemID209 + count;
                this.__ItemID209 = this.__ItemID209 + count;
            }
            if (chesstype == ChessType.SpecialGeneralStepBag)   //步数
            {
                this.ItemID210 = this.ItemID210 + count;
                this.__ItemID210 = this.__ItemID210 + count;
            }
            if (chesstype == ChessType.SpecialGeneralTimeBag)   //时间
            {
                this.ItemID211 = this.ItemID211 + count;
                this.__ItemID211 = this.__ItemID211 + count;
            }
        }
        //障碍物统计
        public void AddStrone(int count = 1)          //石头
        {
            // One call raises the two local counters and three Lua counters by the same count.
            this.ItemID101 = this.ItemID101 + count;
            this.__ItemID101 = this.__ItemID101 + count;

            Framework.LuaHelper.GetDataManager().mDesChessStrone5 += count; //Lua PlayingScene
            Framework.LuaHelper.GetDataManager().mDesChessStrone += count; //Lua PlayingScene
            Framework.LuaHelper.GetDataManager().mDesChessStrone10 += count; //Lua PlayingScene
        }
        public void AddWall(int count = 1)            //墙
        {
            this.ItemID204 = this.ItemID204 + count;
            this.__ItemID204 = this.__ItemID204 + count;

            // As with stones, one call raises three Lua counters by count.
            Framework.LuaHelper.GetDataManager().mDesChessWall += count; //Lua PlayingScene
            Framework.LuaHelper.GetDataManager().mDesChessWall6 += count; //Lua PlayingScene
            Framework.LuaHelper.GetDataManager().mDesChessWall11 += count; //Lua PlayingScene
        }
        public void AddCage(int count = 1)            //笼子
        {
            // Cages are tallied in ItemID301 and mice (AddMouse below) in ItemID302; SetItemCount
            // sends neither, so these totals are only visible through GetEachItem and the Lua
            // mirrors.
            this.ItemID301 = this.ItemID301 + count;
            this.__ItemID301 = this.__ItemID301 + count;

            Framework.LuaHelper.GetDataManager().mDesItemIDCage3 += count; //Lua PlayingScene
            Framework.LuaHelper.GetDataManager().mDesItemIDCage1 += count; //Lua PlayingScene
        }
        public void AddMouse(int count = 1)            //鼠
        {
            this.ItemID302 = this.ItemID302 + count;
            this.__ItemID302 = this.__ItemID302 + count;

            Framework.LuaHelper.GetDataManager().mDesItemIDPaper1 += count; //Lua PlayingScene
        }
        public void AddMonst(int count = 1)           //怪物
        {
            // AddMonst, AddGrass and AddYanJ raise only the two local counters, with no Lua
            // mirror.
            this.ItemID205 = this.ItemID205 + count;
            this.__ItemID205 = this.__ItemID205 + count;
        }
        public void AddGrass(int count = 1)          //草
        {
            this.ItemID220 = this.ItemID220 + count;
            this.__ItemID220 = this.__ItemID220 + count;
        }
        public void AddYanJ(int count = 1)            //颜
        {
            this.ItemID206 = this.ItemID206 + count;
            this.__ItemID206 = this.__ItemID206 + count;
        }
        //掉落棋子
        public void AddDrop(ChessType chesstype, int count = 1)
        {
            // Else-if chain over the five drop types; any other ChessType adds nothing.
            if (chesstype == ChessType.AmomiDropChess)
            {
                this.ItemID212 = this.ItemID212 + count;
                this.__ItemID212 = this.__ItemID212 + count;
            }
            //添加掉落√
            else if (chesstype == ChessType.EscaladeDropChess)
            {
                this.ItemID213 = this.ItemID213 + count;
                this.__ItemID213 = this.__ItemID213 + count;
            }
            //添加掉落草
            else if (chesstype == ChessType.WakanDropChess)
            {
                this.ItemID214 = this.ItemID214 + count;
                this.__ItemID214 = this.__ItemID214 + count;
            }
            //添加掉落笔刷
            else if (chesstype == ChessType.CoatDropChess)
            {
                this.ItemID215 = this.ItemID215 + count;
                this.__ItemID215 = this.__ItemID215 + count;
            }
            //添加掉落绷带
            else if (chesstype == ChessType.CoatDropChessNo)
            {
                this.ItemID216 = this.ItemID216 + count;
                this.__ItemID216 = this.__ItemID216 + count;
            }
        }
        /// <summary>
        /// Zeroes only the running damage sum and leaves MaxMonstHp as it is, so SetMaxMonstHp has
        /// to run before this if the current sum is still to be compared.
        /// </summary>
        public void ResStep()  //第一次拉手清除扣血值，防止特殊关卡提示
        {
            this.MonstHp = 0;
        }
        public void AddMonstHp(int HpCount)
        {
            // Accumulates across calls until ResStep or ClearData; hits of 30 and 20 leave MonstHp
            // at 50.
            this.MonstHp = this.MonstHp + HpCount;
        }
        /// <summary>
        /// 设置一次移动中最大的扣血值，用于进度条逻辑
        /// </summary>
        public void SetMaxMonstHp()
        {
            // Running maximum: with MonstHp 50 and MaxMonstHp 40 the maximum becomes 50; with
            // MonstHp 30 it stays 40, and an equal value changes nothing.
            if (this.MonstHp > this.MaxMonstHp)
            {
                this.MaxMonstHp = this.MonstHp;
            }
        }
        /// <summary>
        /// Sends the plain totals, not the double-underscore copies, to the Lua BattleLogMgr
        /// through Util.CallMethod, one call per counter above zero, so zero or negative totals are
        /// never sent. Nothing is cleared here, so a second call sends the same totals again.
        /// </summary>
        public void SetItemCount()
        {
            if (this.ItemID101 > 0)
            {
                Util.CallMethod("BattleLogMgr", "addHinderLog", 101, ItemID101);
            }
            if (this.ItemID204 > 0)
            {
                Util.CallMethod("BattleLogMgr", "addHinderLog", 204, ItemID204);
            }
            if (this.ItemID205 > 0)
            {
                Util.CallMethod("BattleLogMgr", "addHinderLog", 205, ItemID205);
            }
            if (this.ItemID206 > 0)
            {
                Util.CallMethod("BattleLogMgr", "addHinderLog", 206, ItemID206);
            }
            if (this.ItemID207 > 0)
            {
                Util.CallMethod("BattleLogMgr", "addHinderLog", 207, ItemID207);
            }
            if (this.ItemID208 > 0)
            {
                Util.CallMethod("BattleLogMgr", "addHinderLog", 208, ItemID208);
            }
            if (this.ItemID209 > 0)
            {
                Util.CallMethod("BattleLogMgr", "addHinderLog", 209, ItemID209);
            }
            if (this.ItemID210 > 0)
            {
                Util.CallMethod("BattleLogMgr", "addHinderLog", 210, ItemID210);
            }
            if (this.ItemID211 > 0)
            {
                Util.CallMethod("BattleLogMgr", "addHinderLog", 211, ItemID211);
            }
            if (this.ItemID212 > 0)
            {
                Util.CallMethod("BattleLogMgr", "addHinderLog", 212, ItemID212);
            }
            if (this.ItemID213 > 0)
            {
                Util.CallMethod("BattleLogMgr", "addHinderLog", 213, ItemID213);
            }
            if (this.ItemID214 > 0)
            {
                Util.CallMethod("BattleLogMgr", "addHinderLog", 214, ItemID214);
            }
            if (this.ItemID215 > 0)
            {
                Util.CallMethod("BattleLogMgr", "addHinderLog", 215, ItemID215);
            }
            if (this.ItemID216 > 0)
            {
                Util.CallMethod("BattleLogMgr", "addHinderLog", 216, ItemID216);
            }
            // Colour index is the suffix plus one: Chess0 holding 7 sends addColorChessLog(1, 7).
            if (this.Chess0 > 0)
            {
                Util.CallMethod("BattleLogMgr", "addColorChessLog", 1, Chess0);
            }
            if (this.Chess1 > 0)
            {
                Util.CallMethod("BattleLogMgr", "addColorChessLog", 2, Chess1);
            }
            if (this.Chess2 > 0)
            {
                Util.CallMethod("BattleLogMgr", "addColorChessLog", 3, Chess2);
            }
            if (this.Chess3 > 0)
            {
                Util.CallMethod("BattleLogMgr", "addColorChessLog", 4, Chess3);
            }
            if (this.Chess4 > 0)
            {
                Util.CallMethod("BattleLogMgr", "addColorChessLog", 5, Chess4);
            }
            if (this.Chess5 > 0)
            {
                Util.CallMethod("BattleLogMgr", "addColorChessLog", 6, Chess5);
            }
            if (this.ItemID220 > 0)
            {
                Util.CallMethod("BattleLogMgr", "addHinderLog", 220, this.ItemID220);
            }
        }

        /// <summary>
        /// Counts one piece by type: normal pieces go to AddChess by colour, and the two other
        /// branches pick ChessType ranges by int value, so they depend on the declaration order of
        /// ChessType members. Reordering that enum changes which method receives a type. Types
        /// outside all three cases are ignored here; obstacles have their own adders above.
        /// </summary>
        public void Statistics(ChessType chesstype,NumType numtype)

        {
            if ((int)chesstype == (int)ChessType.NORMALCHESS)
            {
                this.AddChess(numtype, 1);

            }
            else if ((int)chesstype >= (int)ChessType.PowerChessMAG &&
                     (int)chesstype <= (int)ChessType.SpecialGeneralTimeBag)
            {
                // PowerChess counts only five specific types, so other members that fall inside
                // this range add nothing.
                this.PowerChess(chesstype, 1);
            }
            else if ((int)chesstype >= (int)ChessType.CoatDropChessNo &&
                     (int)chesstype <= (int)ChessType.WakanDropChess)
            {
                // AddDrop likewise counts only its five drop types within this range.
                this.AddDrop(chesstype, 1);
            }

        }
        //检测是否有对应type的棋子，统计时使用，return 1有，return 0没有
        public int HaveChessType(List<int> ListChessType)
        {
            // Walks ChessGribScript as [row, column] with hard-coded bounds of 9, which must match
            // the array's size; empty slots and slots whose IsLock is false are skipped. Each list
            // entry is reduced mod 100 before it is compared with the piece's JewelPower as an
            // int, so an entry of 204 matches a JewelPower whose int value is 4. The scan stops at
            // the first match; an empty list always gives 0.
            for (int indexY = 0; indexY < 9; indexY++)
            {
                for (int indexX = 0; indexX < 9; indexX++)
                {
                    ChessPiecesSlot chessPieceSlot = MainGameManager.ChessPiecesSpawner.ChessGribScript[indexY, indexX];
                    if (chessPieceSlot != null)
                    {
                        if (chessPieceSlot.IsLock)
                        {
                            for (int i = 0; i < ListChessType.Count; i++)
                            {
                                if (ListChessType[i] % 100 == (int)chessPieceSlot.Chess.JewelPower)
                                {
                                    return 1;
                                }
                            }
                        }
                    }
                }
            }
            return 0;
        }
        public int GetObastacleTypeCount()
        {
            // Flags are reset first, so they describe only this scan.
            IsHaveWall = false;        //墙 //ItemID204
            IsHaveGas = false;         //冰 //ItemID301 //ItemID302
            IsHaveCase = false;        //宝箱 //ItemID777
            IsHaveCage = false;        //笼子 //ItemID307
            IsHaveMouse = false;       //鼠 //ItemID308

            // Only locked slots are examined. The else-if chain lets one slot set at most one
            // flag, and a flag already set skips its own test, so a later slot of that kind falls
            // through to the cage and mouse tests, which look at mThirdChessType instead of
            // JewelPower.
            for (int indexY = 0; indexY < 9; indexY++)
            {
                for (int indexX = 0; indexX < 9; indexX++)
                {
                    ChessPiecesSlot chessPieceSlot = MainGameManager.ChessPiecesSpawner.ChessGribScript[indexY, indexX];
                    if (chessPieceSlot != null)
                    {
                        if(chessPieceSlot.IsLock)
                        {
                            if(!IsHaveWall && chessPieceSlot.Chess.JewelPower == ChessType.ObstacleWall)
                            {
                                IsHaveWall = true;
                            }
                            else if(!IsHaveGas && chessPieceSlot.Chess.JewelPower == ChessType.ObstacleMAGICGAS)
                            {
                                IsHaveGas = true;
                            }
                            else if (!IsHaveCase && chessPieceSlot.Chess.JewelPower == ChessType.ObstacCASE)
                            {
                                IsHaveCase = true;
                            }
                            else if (!IsHaveCage && chessPieceSlot.mThirdChessType == ThirdChessType.CAGE)
                            {
                                IsHaveCage = true;
                            }
                            else if (!IsHaveMouse && chessPieceSlot.mThirdChessType == ThirdChessType.MOUSE)
                            {
                                IsHaveMouse = true;
                            }
                        }
                    }
                }
            }
            // The result is the number of distinct obstacle kinds present, 0 to 5: walls and cages
            // anywhere on the board give 2, however many of each there are.
            int Count = 0;
            if(IsHaveWall)
            {
                Count++;
            }
            if(IsHaveGas)
            {
                Count++;
            }
            if(IsHaveCase)
            {
                Count++;
            }
            if (IsHaveCage)
            {
                Count++;
            }
            if (IsHaveMouse)
            {
                Count++;
            }
            return Count;
        }
        /// <summary>
        /// 获取单独统计物属性
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public int GetEachItem(int ID)
        {
            // Reads the double-underscore copies. Any unknown ID returns 0.
            switch(ID)
            {
                // ID is matched against the int value of KC_Chess_ID members, so a caller must
                // pass that enum value; a plain number such as the 101 that SetItemCount sends
                // matches only if ITEM_ID101 has that value.
                case (int)KC_Chess_ID.ITEM_ID101:
                    return __ItemID101;
                case (int)KC_Chess_ID.ITEM_ID204:
                    return __ItemID204;
                case (int)KC_Chess_ID.ITEM_ID205:
                    return __ItemID205;
                case (int)KC_Chess_ID.ITEM_ID206:
                    return __ItemID206;
                case (int)KC_Chess_ID.ITEM_ID207:
                    return __ItemID207;
                case (int)KC_Chess_ID.ITEM_ID208:
                    return __ItemID208;
                case (int)KC_Chess_ID.ITEM_ID209:
                    return __ItemID209;
                case (int)KC_Chess_ID.ITEM_ID210:
                    return __ItemID210;
                case (int)KC_Chess_ID.ITEM_ID211:
                    return __ItemID211;
                case (int)KC_Chess_ID.ITEM_ID212:
                    return __ItemID212;
                case (int)KC_Chess_ID.ITEM_ID213:
                    return __ItemID213;
                case (int)KC_Chess_ID.ITEM_ID214:
                    return __ItemID214;
                case (int)KC_Chess_ID.ITEM_ID215:
                    return __ItemID215;
                case (int)KC_Chess_ID.ITEM_ID216:
                    return __ItemID216;
                case (int)KC_Chess_ID.ITEM_ID220:
                    return __ItemID220;
                case (int)KC_Chess_ID.Chess0:
                    return __Chess0;
                case (int)KC_Chess_ID.Chess1:
                    return __Chess1;
                case (int)KC_Chess_ID.Chess2:
                    return __Chess2;
                case (int)KC_Chess_ID.Chess3:
                    return __Chess3;
                case (int)KC_Chess_ID.Chess4:
                    return __Chess4;
                case (int)KC_Chess_ID.Chess5:
                    return __Chess5;
                case (int)KC_Chess_ID.ITEM_ID301:
                    return __ItemID301;
                case (int)KC_Chess_ID.ITEM_ID302:
                    return __ItemID302;
            }
            return 0;
        }
        /// <summary>
        /// 用于清除Chess0-Chess5及障碍物统计数量，参数2只能=0 修改障碍物技能使用
        /// </summary>
        /// <param name="ID"></param>
        public void ClearnEachItem(int ID,int Num)
        {
            // Writes Num into the double-underscore copy only, so GetEachItem then returns Num
            // while SetItemCount still reports the plain total. Num is stored as given, and an ID
            // with no case changes nothing.
            switch (ID)
            {
                case (int)KC_Chess_ID.ITEM_ID101:
                    __ItemID101 = Num;
                    break;
                case (int)KC_Chess_ID.ITEM_ID204:
                    __ItemID204 = Num;
                    break;
                case (int)KC_Chess_ID.ITEM_ID205:
                    __ItemID205 = Num;
                    break;
                case (int)KC_Chess_ID.ITEM_ID206:
                    __ItemID206 = Num;
                    break;
                case (int)KC_Chess_ID.ITEM_ID207:
                    __ItemID207 = Num;
                    break;
                case (int)KC_Chess_ID.ITEM_ID208:
                    __ItemID208 = Num;
                    break;
                case (int)KC_Chess_ID.ITEM_ID209:
                    __ItemID209 = Num;
                    break;
                case (int)KC_Chess_ID.ITEM_ID210:
                    __ItemID210 = Num;
                    break;
                case (int)KC_Chess_ID.ITEM_ID211:
                    __ItemID211 = Num;
                    break;
                case (int)KC_Chess_ID.ITEM_ID212:
                    __ItemID212 = Num;
                    break;
                case (int)KC_Chess_ID.ITEM_ID213:
                    __ItemID213 = Num;
                    break;
                case (int)KC_Chess_ID.ITEM_ID214:
                    __ItemID214 = Num;
                    break;
                case (int)KC_Chess_ID.ITEM_ID215:
                    __ItemID215 = Num;
                    break;
                case (int)KC_Chess_ID.ITEM_ID216:
                    __ItemID216 = Num;
                    break;
                case (int)KC_Chess_ID.ITEM_ID220:
                    __ItemID220 = Num;
                    break;
                case (int)KC_Chess_ID.Chess0:
                    __Chess0 = Num;
                    break;
                case (int)KC_Chess_ID.Chess1:
                    __Chess1 = Num;
                    break;
                case (int)KC_Chess_ID.Chess2:
                    __Chess2 = Num;
                    break;
                case (int)KC_Chess_ID.Chess3:
                    __Chess3 = Num;
                    break;
                case (int)KC_Chess_ID.Chess4:
                    __Chess4 = Num;
                    break;
                case (int)KC_Chess_ID.Chess5:
                    __Chess5 = Num;
                    break;
                case (int)KC_Chess_ID.ITEM_ID301:
                    __ItemID301 = Num;
                    break;
                case (int)KC_Chess_ID.ITEM_ID302:
                    __ItemID302 = Num;
                    break;
            }
        }
   

    }
}
