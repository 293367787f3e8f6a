/*
 * Queues board slots for clearing and later drains the queue in priority order. Slots enter
 * through IsAddList, which also triggers a drop on the pieces controller, or through
 * IsAddListThird, which only queues them. Both ignore a slot that is already queued.
 * FuncClearChessPiecesSlot refreshes each slot's priority, removes slots at zero, sorts the rest
 * highest first with SortSlot, and passes each one to its RuleChecker.
 */
using UnityEngine;
using System.Collections.Generic;

namespace FendaFen
{
    public class ClearChessPiecesSlotListManager
    {
        public List<ChessPiecesSlot> ClearChessPieceSlotList = new List<ChessPiecesSlot>();

        public ClearChessPiecesSlotListManager() { }

        /// <summary>
        /// 三消判断执行
        /// </summary>
        /// <param name="Slot"></param>
        public void IsAddList(ChessPiecesSlot Slot)
        {
            // Contains keeps the queue free of duplicates, so a slot reported twice triggers
            // DropChess only once.
            if (!this.ClearChessPieceSlotList.Contains(Slot))
            {
                ClearChessPieceSlotList.Add(Slot);
                MainGameManager.ChessPiecesController.DropChess();
            }
        }

        /// <summary>
        /// 特效消除执行
        /// </summary>
        /// <param name="Slot"></param>
        public void IsAddListThird(ChessPiecesSlot Slot)
        {
            if (!this.ClearChessPieceSlotList.Contains(Slot))
            {
                ClearChessPieceSlotList.Add(Slot);
            }
        }

        public bool FuncClearChessPiecesSlot()
        {
            for (int i = 0; i < ClearChessPieceSlotList.Count; i++)
            {
                if (ClearChessPieceSlotList[i] != null)
                {
                    // Priority is recomputed before it is read, so the zero filter and the sort
                    // below both use current values.
                    ClearChessPieceSlotList[i].SetPriority();
                    if (ClearChessPieceSlotList[i].Priority == 0)
                    {
                        // Stepping i back after the removal checks the item that moved into index i.
                        ClearChessPieceSlotList.Remove(ClearChessPieceSlotList[i]);
                        i--;
                    }
                }
            }

            ClearChessPieceSlotList.Sort(new SortSlot().Compare);
            bool ExecuteClearChessPiecesSlot = false;
            for (int i = 0; i < ClearChessPieceSlotList.Count; i++)
            {
                // The flag is set inside the loop, so the method returns false only when no slot
                // survived the zero-priority filter.
                ExecuteClearChessPiecesSlot = true;
                ChessPiecesSlot item = ClearChessPieceSlotList[i];
                // Each item is taken off the front, so every queued cell runs this call.
                ClearChessPieceSlotList.Remove(ClearChessPieceSlotList[i]);
                i--;
                item.RuleChecker();
            }
            return ExecuteClearChessPiecesSlot;
        }

        //移除消除队列
        public void DesRemove(ChessPiecesSlot Slot)
        {
            if (ClearChessPieceSlotList.Contains(Slot))
            {
                ClearChessPieceSlotList.Remove(Slot);
            }
        }

        //重置List
        public void ClearnList()
        {
            ClearChessPieceSlotList.Clear();
        }
    }

    public class SortSlot : IComparer<ChessPiecesSlot>
    {
        public SortSlot() { }
        public int Compare(ChessPiecesSlot x, ChessPiecesSlot y)
        {
            // Subtracting x from y orders the list descending. With priorities 1 and 3,
            // Compare(1-slot, 3-slot) gives 3 - 1 = 2, so the priority-3 slot sorts first.
            return y.Priority - x.Priority;
        }
    }
}
