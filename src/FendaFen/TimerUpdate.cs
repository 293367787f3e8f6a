/*
 * Advances MainGameManager.Timer by one Tick per Update call, but only while the battle has begun
 * or is waiting for the guide to begin, and none of the blocking states checked below hold.
 */
using UnityEngine;
using Framework;
using Framework.Utils;
using FendaFen;
namespace FendaFen
{
    /// <summary>
    /// 游戏计时器对象更新
    /// </summary>
    public class TimerUpdate
    {
        public TimerUpdate(){}
        public void Update()
        {
            bool isCanJishi = false;
            if (MainGameManager.BattleMgr.IsBegin)//游戏已开始
            {
                isCanJishi = true;
            }
            else
            {
                if (MainGameManager.BattleMgr.IsWaitGuideBegin)//游戏未开始,但是在等待新手引导开始
                {
                    isCanJishi = true;
                }
            }
            if (isCanJishi)
            {
                // Guide mode, not playing, either pause flag, an active main skill, the monster
                // info window or a locked screen each stops the tick for that call; the win check
                // runs last.
                if (!MainGameManager.PlayInfoData.IsGuide && MainGameManager.BattleMgr.IsPlaying && !(Framework.LuaHelper.GetDataManager().IsPause) && !Framework.LuaHelper.GetDataManager().IsGuidePause
                    && !MainGameManager.BattleMgr.IsMainSkillActive && !MainGameManager.BattleMgr.IsMonsterProInfoWin
                    && !MainGameManager.BattleMgr.IsLockScreen)
                {
                    if (!MainGameManager.BattleMgr.IsShowWin())
                    {
                        MainGameManager.Timer.Tick();  
                    }
                }

            }
        }
    }
}
