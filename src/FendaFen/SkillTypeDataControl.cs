/*
 * Tracks monster-limiting buffs as remaining counts per buff type. Adding a buff sets its count
 * and replaces any earlier value. SubtractLimiteMonstBuff lowers every positive count by one. A
 * buff is active only while its count is above zero; for example, a count of 2 becomes inactive
 * after two subtract calls.
 */
using UnityEngine;
using System.Collections.Generic;
using Framework;

namespace FendaFen
{
    public class SkillTypeDataControl
    {
        Dictionary<LimiteMonstbuffType, int> DicLimiteMonstBuffType = new Dictionary<LimiteMonstbuffType, int>();
        public SkillTypeDataControl()
        {

        }
        /// <summary>
        /// 添加限制怪物BUFF
        /// </summary>
        /// <param name="BuffId"></param>
        /// <param name="Count"></param>
        public void AddLimiteMonstBuff(LimiteMonstbuffType BuffId,int Count)
        {
            if (DicLimiteMonstBuffType.ContainsKey(BuffId))
            {
                DicLimiteMonstBuffType[BuffId] = Count;
            }
            else
            {
                DicLimiteMonstBuffType.Add(BuffId, Count);
            }
        }
        public void SubtractLimiteMonstBuff()
        {
            // Loops over a copy of the keys, because assigning through the indexer while
            // enumerating the dictionary itself would throw. Entries that reach zero stay in the
            // dictionary.
            foreach (var Item in new List<LimiteMonstbuffType>(DicLimiteMonstBuffType.Keys))
            {
                if (DicLimiteMonstBuffType[Item] > 0)
                {
                    DicLimiteMonstBuffType[Item] -= 1;
                }
            }
        }
        /// <summary>
        /// 获取限制状态是否还有效
        /// </summary>
        /// <returns></returns>
        public bool GetLimiteMonstBuffActive(LimiteMonstbuffType BuffId)
        {
            if (DicLimiteMonstBuffType.ContainsKey(BuffId))
            {
                return DicLimiteMonstBuffType[BuffId] > 0;
            }
            else
            {
                return false;
            }
        }
    }
}
