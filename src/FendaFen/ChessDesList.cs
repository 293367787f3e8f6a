/*
 * Holds one shared queue of piece slots whose removal is put off, so a caller can fill it in one
 * step and later destroy its front a few pieces at a time. Every member works on the same list,
 * and GetRangeListChesses returns that list itself rather than a copy.
 */
using System.Collections.Generic;
using Framework.Utils;
using UnityEngine;

namespace FendaFen
{


    /// <summary>
    /// 宝石队列控制
    /// </summary>
    public class ChessDesList : Singleton<ChessDesList>
    {
        /// <summary>
        /// 延迟消除的宝石集合
        /// </summary>
        List<ChessPiecesSlot> DestroyChessPiecesList = new List<ChessPiecesSlot>();


        public void AddRangeChesses(List<ChessPiecesSlot> listslot)
        {
            // This replaces the queue rather than adding to it: slots still queued from an earlier
            // call are dropped without being destroyed.
            DestroyChessPiecesList.Clear();
            DestroyChessPiecesList.AddRange(listslot);
        }

        public List<ChessPiecesSlot> GetRangeListChesses()
        {
            return DestroyChessPiecesList;
        }

        public void AddChess(ChessPiecesSlot slot)
        {
            DestroyChessPiecesList.Add(slot);
        }

        public ChessPiecesSlot GetIndexChess(int index)
        {
            return DestroyChessPiecesList[index];
        }

        public void DestroyChessCount(int count)
        {
            // A null at the front still uses one of the count steps, because ClearNull removes it
            // without destroying anything; for example [null, a] with count 1 destroys nothing and
            // leaves [a].
            for (int i = 0; i < count && DestroyChessPiecesList.Count > 0; i++)
            {
                if (DestroyChessPiecesList[0] != null)
                {
                    ChessPiecesSlot tmp = DestroyChessPiecesList[0];
                    DestroyChessPiecesList.Remove(DestroyChessPiecesList[0]);
                    tmp.mDestroy(true);
                }
				ClearNull();
			}
        }
		/// <summary>
		/// 清理掉空了的对象
		/// </summary>
		public void ClearNull()
		{
			// Unity's null test also matches destroyed objects, so slots destroyed elsewhere are
			// swept out here as well.
			for (int i = DestroyChessPiecesList.Count - 1; i >= 0; i--)
			{
				if (DestroyChessPiecesList[i] ==null)
				{
					DestroyChessPiecesList.RemoveAt(i);
				}
			}
		}


        public void RemoveChessCount(int count)
        {
            for (int i = 0; i < count && DestroyChessPiecesList.Count > 0; i++)
            {
                DestroyChessPiecesList.RemoveAt(0);
            }
        }

        public void ContainsChess(ChessPiecesSlot Slot)
        {
            // Removes Slot from the queue, but only while NowDesType is anything other than NONE;
            // otherwise the queue is left unchanged.
            if (Framework.LuaHelper.GetDataManager().NowDesType != DESTROY_TYPE.NONE)
            {
                if (DestroyChessPiecesList.Contains(Slot))
                {
                    DestroyChessPiecesList.Remove(Slot);
                }
            }
        }

        public void AddCreateChess(ChessPiecesSlot Slot)
        {
            // Appends Slot only while NowDesType is LASTBANG_DES or POWER_DES, and never twice.
            if (Framework.LuaHelper.GetDataManager().NowDesType == DESTROY_TYPE.LASTBANG_DES || Framework.LuaHelper.GetDataManager().NowDesType == DESTROY_TYPE.POWER_DES)
            {
                if (!DestroyChessPiecesList.Contains(Slot))
                {
                    DestroyChessPiecesList.Add(Slot);
                }
            }
        }
    }

}
