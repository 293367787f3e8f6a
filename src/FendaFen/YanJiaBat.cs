/*
 * Holds YanJia battle state. YanJiaBattleData only groups a position id, an object and a script.
 * YanJTimesBattleData runs a countdown: BattleSelf subtracts from NeedTimes, and FuncYanj redraws
 * the label. FuncYanj then either plays a throttled fire effect or, at zero or below, starts the
 * controller's death coroutine.
 */
using System;
using Framework.Manager;
using UnityEngine;


namespace FendaFen
{
    /// <summary>
    /// 焰镜
    /// </summary>
    public class YanJiaBattleData
    {
        public int YanjStateIndex;

        public MonsterPointID MonsterPointID = new MonsterPointID();    // 怪物编号

        public GameObject YanJiaObj;                                                // 焰镜物体
        public YanJia YanJia;                                                        // 焰镜脚本
    }


    /// <summary>
    /// 焰镜（倒数一定时间处理）
    /// </summary>
    public class YanJTimesBattleData
    {

        public int YanjStateIndex;

        public int BattleMin;                                                                            // 最小连通格子
        public int BattleMax;                                                                            // 最大连通格子


        public GameObject MonstObj;                                                // 怪物物体（放纸条的怪物物体）
        public GameObject YanjiaTimeLabel;                                        // 焰镜倒数物体（焰镜物体）

        public YanJiaTimes YanJiaTimes;                                                // 焰镜倒数物体（焰镜脚本）

        public bool bIsAgain;            // 是否只影执行一遍

        public EventBattleSelf FuncBattleSelf;                                            // 倒数
        public delegate void EventBattleSelf(int Num);

        public YanJiaTimesDataModel YanJiaTimesDataModel = new YanJiaTimesDataModel();                // 焰镜倒数Model

        /// <summary>
        /// Earliest time the next fire effect may play; FuncYanj pushes it 0.2 seconds ahead each
        /// time the effect plays.
        /// </summary>
        private DateTime datetime = DateTime.Now;

        public YanJTimesBattleData()
        {
            FuncBattleSelf = new EventBattleSelf(BattleSelf);
        }
        /// <summary>
        /// 倒数
        /// </summary>
        /// <param name="Num">消耗多少个什么lab</param>
        public void BattleSelf(int Num)
        {
            // With bIsAgain set, the count is frozen and the display is not refreshed.
            if (!bIsAgain)
            {
                YanJiaTimesDataModel.NeedTimes -= Num;
                FuncYanj();
            }
        }

        /// <summary>
        /// 根据时间消耗播放特效
        /// </summary>
        public void FuncYanj()
        {
            // 设置倒数数字
            YanjiaTimeLabel.GetComponentInChildren<UILabel>().text = 
                YanJiaTimesDataModel.NeedTimes > 0 ? YanJiaTimesDataModel.NeedTimes.ToString() : String.Empty;
            // Every call at zero or below starts another controller coroutine, including repeat
            // calls after the count has run out. Otherwise the effect needs MonstSize of at least
            // 1 and the throttle time to have passed. Its last argument uses integer division, so
            // Monster 30012 gives 30 and true, while 31000 gives false.
            if (YanJiaTimesDataModel.NeedTimes <= 0)
            {
                // 因为活动点数不够已经失效的
                DiedYanjia();
            }
                // 显示倒数的异火特效
            else if (YanJiaTimesDataModel.MonstSize >= 1 &&  DateTime.Now > datetime)
            {
                // 追加延迟表示特效
                datetime = DateTime.Now.AddSeconds(0.2);
                // 播放异火特效  
               MainGameManager.ChessEffectSpawner.BattleYanJiaTimesEff(
                           MonstObj.transform.localPosition, YanJiaTimesDataModel.MonstSize,
                           YanJiaTimesDataModel.Monster/1000 == 30);
            }
        }

        /// <summary>
        /// 焰镜被快速消灭
        /// </summary>
        public void QuickDied()
        {
            // Forcing zero routes through FuncYanj, so the label clears and the death coroutine
            // starts even when bIsAgain is set.
            YanJiaTimesDataModel.NeedTimes = 0;
            FuncYanj();
        }
        public void DiedYanjia()
        {
            GameManager.MyStartCoroutine(MainGameManager.MonstAndTrapController.YanJiaTimesWaitTime(this));
        }

        /// <summary>
        /// 得到剩余倒数
        /// </summary>
        public int GetLastTimes()
        {
            return YanJiaTimesDataModel.NeedTimes;
        }
        public void SetNeedTimes(int Num)
        {
            YanJiaTimesDataModel.NeedTimes = Num;
        }
    }
}
