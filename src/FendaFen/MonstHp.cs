/*
 * Drives a monster's health bar and turns clicks on it into actions. Awake caches the slider and
 * its two sprites. SetSpr must run after Awake, since it sizes those sprites and adds the
 * clickable collider and listener to the background. PreHp maps current and total health onto the
 * slider. A click is routed by the play window's mode: a pending main skill targets the monster
 * that owns this bar, a pending hammer damages every battle entry tied to this bar, and otherwise
 * the monster info screen opens.
 */
using System;
using Framework.Utils;
using UnityEngine;

namespace FendaFen
{
    // 怪兽血量
    public class MonstHp : MonoBehaviour
    {
        public UISlider mProgressBar;
        public UISprite mBackground;
        public UISprite mForeground;

        public int INow;
        public int ICount;

        void Awake()
        {
            // The children ProgressBar, Background and Foreground must exist under this object; if
            // FindChild finds nothing, the chained GetComponent call throws.
            mProgressBar = gameObject.transform.FindChild("ProgressBar").GetComponent<UISlider>();
            mBackground = mProgressBar.transform.FindChild("Background").GetComponent<UISprite>();
            mForeground = mProgressBar.transform.FindChild("Foreground").GetComponent<UISprite>();

            mProgressBar.GetComponent<UISlider>().enabled = true;
            // With the bar's own collider off, the background collider added in SetSpr is the one
            // that carries the click handler.
            mProgressBar.gameObject.GetComponent<BoxCollider2D>().enabled = false;
        }
        public int DefanceStep;
        /// <summary>
        /// Each unit of size is 78 pixels of width. For size 2, both sprites become 156 wide,
        /// iOffset is 78, and the square collider is 156 by 156 with offset (78, 78).
        /// </summary>
        public void SetSpr(int size)
        {
            mBackground.width = size * 78;
            mForeground.width = size * 78;
            int iOffset = size * 78 / 2;
            mProgressBar.transform.FindChild("Background").gameObject.AddComponent<BoxCollider2D>();
            mProgressBar.transform.FindChild("Background").gameObject.GetComponent<BoxCollider2D>().offset = new Vector2 ((float)iOffset, (float)iOffset);
            mProgressBar.transform.FindChild("Background").gameObject.GetComponent<BoxCollider2D>().size = new Vector2(iOffset * 2, iOffset * 2);
            // Setting onClick here makes the background the click target that leads to
            // OnSkillBattleMonst.
            mProgressBar.transform.FindChild("Background").gameObject.AddComponent<UIEventListener>().GetComponent<UIEventListener>().onClick = OnSkillBattleMonst;
        }

        /// <summary>
        /// The value is now / count in floats, so 30 of 120 gives 0.25. INow and ICount are stored
        /// only when the slider was found.
        /// </summary>
        public void PreHp(int now, int count, bool IsChessBattle = false)
        {
            if (mProgressBar != null)
            {
                mProgressBar.value = (float) now/(float) count;
                this.INow = now;
                this.ICount = count;
            }
        }

        /// <summary>
        /// 主技能 技能命中物体
        /// </summary>
        /// <param name="Obj"></param>
        void OnSkillBattleMonst(GameObject Obj)
        {
            // Called before any check, so the board registers the click even when the action is
            // refused below.
            Singleton<ChessBoardManager>.Instance.OperationBoardClick();
            // While mbIsClearan is set, message 111 is shown and no skill, hammer or info screen
            // runs.
            if (MainGameManager.BattleMgr.mbIsClearan)
            {
                // 主技能 且棋盘被冻结后  点击怪物
                MainGameManager.ChessEffectSpawner.SkillBattleFailInfo(ConfigManager.String(111));
                return;
            }



            // Every action needs both IsConvered and IsOtherGuideOrWait to hold; otherwise the
            // click does nothing beyond OperationBoardClick.
            if (MainGameManager.BattleMgr.IsConvered() &&
                MainGameManager.BattleMgr.IsOtherGuideOrWait())
            {   // 使用主技能
                // Main-skill mode: the monster whose MonstHpObj equals this component is stored as
                // the data manager's target before the main skill is cast.
                if (Singleton<MainGameManager>.Instance.GetPlayingOperationWin().bIsSkillAct)
                {
                    for (int i = 0; i < MainGameManager.MonstAndTrapController.ListMonst.Count; i++)
                    {
                        // Equals here is this component's own instance comparison, so it matches
                        // entries whose MonstHpObj is this very component.
                        if (Equals(MainGameManager.MonstAndTrapController.ListMonst[i].MonstHpObj))
                        {
                            Framework.LuaHelper.GetDataManager().ClearClickObj();
                            //记录主技能点击的怪兽
                            Framework.LuaHelper.GetDataManager().MonstBattleData = MainGameManager.MonstAndTrapController.ListMonst[i];                            
                            Singleton<HeroSkillManager>.Instance.CastHeroSkill(SkillManager.Instance.GetMainSkillID());
                        }
                    }
                    // Reset after the loop whether or not an entry matched, so one click always
                    // ends the skill mode.
                    Singleton<MainGameManager>.Instance.GetPlayingOperationWin().bIsSkillAct = false;
                }
                    // 使用锤子
                else if (Singleton<MainGameManager>.Instance.GetPlayingOperationWin().mIsHammerUseed)
                {
                    // Hammer mode checks monsters, grass, mice and countdown entries in turn. Each
                    // match clears the hammer flag, plays sound 125 and spawns the item effect at
                    // that entry's position. Monsters and grass are passed a count of 1, mice and
                    // countdowns -1, each with true as the third argument.
                    for (int i = 0; i < MainGameManager.MonstAndTrapController.ListMonst.Count; i++)
                    {
                        var tmpMonstBattleData = MainGameManager.MonstAndTrapController.ListMonst[i];
                        if (Equals(tmpMonstBattleData.MonstHpObj))
                        {
                            MainGameManager.MonstAndTrapController.ActCount(tmpMonstBattleData, 1, true);
                            Singleton<MainGameManager>.Instance.GetPlayingOperationWin().mIsHammerUseed = false;
                            //播放锤子伤害怪物的音效
                            Framework.LuaHelper.GetMusicManager().Play(125);
                            //添加锤子道具减去血条特效
                            Singleton<MainGameManager>.Instance.GetPlayingOperationWin().AddItemType1(new Vector2(tmpMonstBattleData.MonstObj.transform.localPosition.x, tmpMonstBattleData.MonstObj.transform.localPosition.y));
                        }
                    }
                    for (int i = 0; i < MainGameManager.MonstAndTrapController.ListGrass.Count; i++)
                    {
                        var varGrassBattleData = MainGameManager.MonstAndTrapController.ListGrass[i];
                        if (Equals(varGrassBattleData.MonstHpObj))
                        {
                            MainGameManager.MonstAndTrapController.GrassActCount(varGrassBattleData, 1, true);
                            Singleton<MainGameManager>.Instance.GetPlayingOperationWin().mIsHammerUseed = false;
                            //播放锤子伤害怪物的音效
                            Framework.LuaHelper.GetMusicManager().Play(125);
                            //添加锤子道具减去血条特效
                            Singleton<MainGameManager>.Instance.GetPlayingOperationWin().AddItemType1(new Vector2(varGrassBattleData.MonstHpObj.transform.localPosition.x, varGrassBattleData.MonstHpObj.transform.localPosition.y));
                        }
                    }
                    for (int j = 0; j < MainGameManager.MonstAndTrapController.ListMouse.Count; j++)
                    {
                        var tmpMouseBattleData = MainGameManager.MonstAndTrapController.ListMouse[j];
                        if (Equals(tmpMouseBattleData.MonstHpObj))
                        {
                            MainGameManager.MonstAndTrapController.MouseActCount(tmpMouseBattleData, -1, true);
                            Singleton<MainGameManager>.Instance.GetPlayingOperationWin().mIsHammerUseed = false;
                            //播放锤子伤害怪物的音效
                            Framework.LuaHelper.GetMusicManager().Play(125);
                            //添加锤子道具减去血条特效
                            Singleton<MainGameManager>.Instance.GetPlayingOperationWin().AddItemType1(new Vector2(tmpMouseBattleData.MonstHpObj.transform.localPosition.x, tmpMouseBattleData.MonstHpObj.transform.localPosition.y));
                        }
                    }
                    for (int k = 0; k < MainGameManager.MonstAndTrapController.ListYanJiaTimes.Count; k++)
                    {
                        var tmpYanJTimesBattleData = MainGameManager.MonstAndTrapController.ListYanJiaTimes[k];
                        if (Equals(tmpYanJTimesBattleData.YanjiaTimeLabel))
                        {
                            MainGameManager.MonstAndTrapController.YanJiaTimesActCount(tmpYanJTimesBattleData, -1, true);
                            Singleton<MainGameManager>.Instance.GetPlayingOperationWin().mIsHammerUseed = false;
                            //播放锤子伤害怪物的音效
                            Framework.LuaHelper.GetMusicManager().Play(125);
                            //添加锤子道具减去血条特效
                            Singleton<MainGameManager>.Instance.GetPlayingOperationWin().AddItemType1(new Vector2(tmpYanJTimesBattleData.YanjiaTimeLabel.transform.localPosition.x, tmpYanJTimesBattleData.YanjiaTimeLabel.transform.localPosition.y));
                        }
                    }
                }
                else
                {
                    // Info mode writes the monster's id and its current and total health to Lua
                    // fields, then opens the info scene; only entries in ListMonst are handled
                    // here.
                    for (int i = 0; i < MainGameManager.MonstAndTrapController.ListMonst.Count; i++)
                    {
                        if (Equals(MainGameManager.MonstAndTrapController.ListMonst[i].MonstHpObj))
                        {
                            Framework.Util.LogError("显示怪物界面");
                            Framework.LuaHelper.GetDataManager().SetLuaFeild("CurType", 1);
                            Framework.LuaHelper.GetDataManager().SetLuaFeild("MonstOrYanJiaID", MainGameManager.MonstAndTrapController.ListMonst[i].MonsterPointID.Monster);
                            Framework.LuaHelper.GetDataManager().SetLuaFeild("MonstHPNow", MainGameManager.MonstAndTrapController.ListMonst[i].MonsterHP);
                            Framework.LuaHelper.GetDataManager().SetLuaFeild("MonstHPCount", MainGameManager.MonstAndTrapController.ListMonst[i].MonsterHPCount);
                            Singleton<FuncManagerProxy>.Instance.CallChangeScene("SCENE_MONSTINFOWIN", 2, false);
                        }
                    }
                }
            }
        }
    }
}
