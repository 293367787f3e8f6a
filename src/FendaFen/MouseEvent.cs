/*
 * Handles clicks on a scissors mouse. Awake hooks the ProgressBar child's existing
 * UIEventListener. When the hammer is armed, a click damages the matching mouse entry and steps
 * its state down through RedTag. SetSpr scales the whole object by size and adds a UITexture to
 * the bar.
 */
using System;
using UnityEngine;

namespace FendaFen
{

    /// <summary>
    /// 剪刀老鼠统计死活
    /// </summary>
    public class MouseEvent : MonoBehaviour
    {
        void Awake()
        {
            // This uses GetComponent, not AddComponent, so the listener must already be on the
            // ProgressBar child.
            gameObject.transform.FindChild("ProgressBar").gameObject.GetComponent<UIEventListener>().onClick = OnSkillBattleMonst;
        }

        public void SetSpr(int size)
        {
            this.gameObject.transform.localScale = Vector3.one * size;
            this.gameObject.transform.FindChild("ProgressBar").gameObject.AddComponent<UITexture>();
        }

        void OnSkillBattleMonst(GameObject Obj)
        {
            
            
            Framework.Utils.Singleton<ChessBoardManager>.Instance.OperationBoardClick();
            // A frozen board (mbIsClearan) shows message 111 and ends the click.
            if (MainGameManager.BattleMgr.mbIsClearan)
            {
                // 主技能 且棋盘被冻结后  点击怪物
                MainGameManager.ChessEffectSpawner.SkillBattleFailInfo(ConfigManager.String(111));
                return;
            }
            // Needs IsConvered and no hero skill in progress; if the hammer is not armed, the
            // click does nothing further.
            if (MainGameManager.BattleMgr.IsConvered() &&
                !MainGameManager.BattleMgr.IsHeroSkilling)
            {
                // 使用锤子
                if (Framework.Utils.Singleton<MainGameManager>.Instance.
                    GetPlayingOperationWin().mIsHammerUseed)
                {
                    for (int j = 0; j < MainGameManager.MonstAndTrapController.ListMouse.Count; j++)
                    {
                        var tmpMouseBattleData = MainGameManager.MonstAndTrapController.ListMouse[j];
                        // Matches the entry whose MonstHpObj is this component; MouseActCount runs
                        // before RedTag, and a match clears the hammer flag.
                        if (Equals(tmpMouseBattleData.MonstHpObj))
                        {
                            MainGameManager.MonstAndTrapController.
                                MouseActCount(tmpMouseBattleData, -1, true);

                            tmpMouseBattleData.RedTag();
                            Framework.Utils.Singleton<MainGameManager>.Instance.
                                GetPlayingOperationWin().mIsHammerUseed = false;
                            //播放锤子伤害怪物的音效
                            Framework.LuaHelper.GetMusicManager().Play(125);
                            //添加锤子道具减去血条特效
                            Framework.Utils.Singleton<MainGameManager>.Instance.
                                GetPlayingOperationWin().AddItemType1(new Vector2(tmpMouseBattleData.MonstHpObj.transform.localPosition.x, tmpMouseBattleData.MonstHpObj.transform.localPosition.y));
                        }
                    }
                }
            }
        }
    }
}
