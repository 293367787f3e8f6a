/*
 * Extends GameMode with two lazily cached values derived from the inherited GameType and NeedNum.
 * The first is the chess type data a battle must clear, read from the victory requirement table.
 * The second is a boss id.
 */
using UnityEngine;
using Framework.Manager;
using System.Collections.Generic;
using Framework;
/// <summary>
/// 关卡类型
/// </summary>
namespace FendaFen
{
    public class BattleGameModel : GameMode
    {
        List<ChessTypeData> m_ListGetChessClear;

        public BattleGameModel():base()
        {
            m_ListGetChessClear = new List<ChessTypeData>();
        }

        public List<ChessTypeData> ListGetChessClear
        {
            get 
            { 
                // The list is filled only when it is empty and only for these two types. An empty
                // table result is therefore looked up again on every read, and other types always
                // get an empty list.
                if (m_ListGetChessClear.Count == 0 &&
                     (GameType == ClearanceType.BattleGetChess
                    || GameType == ClearanceType.BattleDrop))
                {
                    VictoryReqItem victory = LuaHelper.GetDataManager().mVictoryReqList.FindItem(NeedNum, "ID");
                    victory.ModelData();
                    m_ListGetChessClear.AddRange(victory.ListChessTypeData);
                    return m_ListGetChessClear;
                }
                return m_ListGetChessClear;
               }
        }

        int m_BoosId = 0;
        public int BoosId
        {
            get 
            {
                if (m_BoosId == 0 &&
                      GameType == ClearanceType.BattleBoss)
                {
                    // For BattleBoss, NeedNum itself serves as the boss id. For any other type the
                    // getter returns 0.
                    m_BoosId = NeedNum;
                    return m_BoosId;
                }
                return m_BoosId; 
            }
        }
    }
}
