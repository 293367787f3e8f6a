/*
 * Follows the same click flow as YanJia, but for objects listed in
 * MonstAndTrapController.ListYanJiaTimes. A pending main skill is cast with the matched entry
 * stored as YanJTimesBattleData, a leftover hammer flag shows a hint, and otherwise the monster
 * info scene opens. Before opening it, the entry's NeedTimes goes to Lua as YanJTimesNeed, next to
 * the monster ID taken from YanJiaTimesDataModel.
 */
using System;
using UnityEngine;
using Framework;
using Framework.Utils;
namespace FendaFen
{
    public class YanJiaTimes : MonoBehaviour
    {
        public YanJiaTimes() { }
        void Start()
        {
            // Start expects a UIEventListener on the same GameObject and replaces any onClick
            // already assigned with this handler.
            this.gameObject.GetComponent<UIEventListener>().onClick = OnSkillBattleYanJia;
        }
        void OnSkillBattleYanJia(GameObject Obj)
        {
            //主技能效果处理--颜加次
            Singleton<ChessBoardManager>.Instance.OperationBoardClick();
            // While mbIsClearan is set, the click only shows the failure text for string 111.
            if (MainGameManager.BattleMgr.mbIsClearan)
            {
                MainGameManager.ChessEffectSpawner.SkillBattleFailInfo(ConfigManager.String(111));
                return;
            }
            if (MainGameManager.BattleMgr.IsConvered() && MainGameManager.BattleMgr.IsOtherGuideOrWait())
            {
                // The skill branch takes priority over the hammer branch; bIsSkillAct is cleared
                // even when no list entry matches, and then no skill is cast.
                if (Singleton<MainGameManager>.Instance.GetPlayingOperationWin().bIsSkillAct == true)
                {
                    //如果触发主技能，则直接释放技能，不弹出怪物界面
                    for (int index = 0; index < MainGameManager.MonstAndTrapController.ListYanJiaTimes.Count; index++)
                    {
                        if (this.Equals(MainGameManager.MonstAndTrapController.ListYanJiaTimes[index].YanJiaTimes))//当前对象等于脚本对象
                        {
                            int Sound = UnityEngine.Random.Range(0, 2);
                            Framework.LuaHelper.GetDataManager().ClearClickObj();
                            //技能操作containYan
                            Framework.LuaHelper.GetDataManager().YanJTimesBattleData = MainGameManager.MonstAndTrapController.ListYanJiaTimes[index];
                            //传递技能ID
                            Framework.LuaHelper.GetDataManager().mClickSkill = SkillManager.Instance.GetMainSkillID();   

                            // The matched entry and the skill ID are stored on the Lua data
                            // manager before CastHeroSkill runs.
                            Framework.Utils.Singleton<HeroSkillManager>.Instance.CastHeroSkill(SkillManager.Instance.GetMainSkillID());
                        
                        }
                    }
                    Singleton<MainGameManager>.Instance.GetPlayingOperationWin().bIsSkillAct = false;
                    return;
                }
                // A leftover hammer flag makes this click clear it and show string 105 instead of
                // opening the window.
                if (Singleton<MainGameManager>.Instance.GetPlayingOperationWin().mIsHammerUseed)
                {
                    //锤子使用后，再点击怪物或者陷阱弹出提示
                    Singleton<MainGameManager>.Instance.GetPlayingOperationWin().mIsHammerUseed = false;
                    Framework.Utils.Singleton<MainGameManager>.Instance.GetPlayingOperationWin().TitleString(ConfigManager.String(105));//此处解锁颜
                    return;
                }
                for (int index = 0; index < MainGameManager.MonstAndTrapController.ListYanJiaTimes.Count; index++)
                {
                    if (this.Equals(MainGameManager.MonstAndTrapController.ListYanJiaTimes[index].YanJiaTimes))
                    {
                        Framework.Util.LogError("显示怪物界面");
                        //显示颜界面
                        Framework.LuaHelper.GetDataManager().SetLuaFeild("CurType", 2);//1显示battleTypelixian界面，2显示battleType界面
                        // The entry's NeedTimes and monster ID are written to Lua before
                        // CallChangeScene switches to SCENE_MONSTINFOWIN.
                        Framework.LuaHelper.GetDataManager().SetLuaFeild("YanJTimesNeed",MainGameManager.MonstAndTrapController.ListYanJiaTimes[index].YanJiaTimesDataModel.NeedTimes);
                        Framework.LuaHelper.GetDataManager().SetLuaFeild("MonstOrYanJiaID",MainGameManager.MonstAndTrapController.ListYanJiaTimes[index].YanJiaTimesDataModel.Monster);
                        Framework.Utils.Singleton<FuncManagerProxy>.Instance.CallChangeScene("SCENE_MONSTINFOWIN",2,false);
                    }
                }
            }

        }
    }
}
