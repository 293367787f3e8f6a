/*
 * Fills the level-goal popup for the current sub-mission and hands its goal icons to the playing
 * top window so they can fly out. ResPlayingInfo reads the clearance target at SubMissIndex - 1.
 * It shows the panel for that goal type (score, boss, or chess/drop collection) and gathers the
 * target objects in ListFlyObj, each with an inactive effect child. A coroutine then waits for the
 * intro tweens, enables the background collider and passes ListFlyObj and the one-star score label
 * to the top window. The GameObject fields must be assigned before ResPlayingInfo is called.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Framework;
using Framework.Core;
using Framework.Utils;
using FendaFen;
using Framework.Manager;

namespace FendaFen
{
    public class WinConditionInfoWin
    {
        public GameObject gameObject;
        //胜利弹框框接受鼠标事件 背景图 
        public GameObject BtnBackground;
        //以一星的分数为目标
        public GameObject OneStarScoreTitleObj;
        public GameObject GetChessObj;
        public GameObject BattleMonsterObj;
        public GameObject HaveScoredObj;
        public GameObject TimeHaveScoredObj;
        public GameObject GetDropItemObj;

        /// <summary>
        /// Cleared and rebuilt on every ResPlayingInfo call. The same list instance goes to the top
        /// window after the delay.
        /// </summary>
        public List<GameObject> ListFlyObj = new List<GameObject>();

        /// <summary>
        /// Read once when this object is built, so it keeps the battle manager that existed at that
        /// moment.
        /// </summary>
        public BattleManager battlemgr = MainGameManager.BattleMgr;

        public void ResPlayingInfo()
        {
            ListFlyObj.Clear();

            // Seconds to wait before the fly-out. Score and boss goals keep one second, while
            // collection goals reset it below.
            float timeDelay = 1;
            // SubMissIndex is used one-based: sub-mission 1 reads element 0.
            if (battlemgr.ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].GameType == ClearanceType.BattleScore)
            {
                GameObject gameobj = null;
                if (battlemgr.ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].BattleType == LimiteType.Battle_Step)
                {
                    gameobj = HaveScoredObj;
                }
                else if (battlemgr.ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].BattleType == LimiteType.Battle_Time)
                {
                    // Time-limited score goals use their own panel, whose title is a formatted
                    // config string that includes ActBase.MoveLimit.
                    gameobj = TimeHaveScoredObj;
                    //如果是走时间的关 分数的表现面板不一样
                    TimeHaveScoredObj.transform.FindChild("LbTimeTitle").GetComponent<UILabel>().text = ConfigManager.String(117,MainGameManager.BattleMgr.ActBase.MoveLimit );
                }
                gameobj.SetActive(true);
                GameObject lbScore = gameobj.transform.FindChild("NeedValue").gameObject;
                ListFlyObj.Add(lbScore);
                // The target effect is parented to the score label, reset to unit scale and zero
                // offset, and left inactive.
                GameObject effc = GameObject.Instantiate(LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/ItemRes/Effect/eff_Target_01")) as GameObject;
                effc.transform.parent = lbScore.transform;
                effc.transform.localScale = Vector3.one;
                effc.transform.localPosition = Vector3.zero;
                effc.SetActive(false);
                lbScore.GetComponent<UILabel>().text = battlemgr.ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].NeedNum.ToString();
            }
            else if (battlemgr.ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].GameType == ClearanceType.BattleBoss)
            {
                // Finds the boss in the monster table whose ID field matches BoosId. With no
                // match, the boss panel stays hidden and nothing is added to ListFlyObj.
                BaseMonsterItem item = ObjetExtensions.FindItem<BaseMonsterItem>(LuaHelper.GetDataManager().mBaseMonsterList, battlemgr.ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].BoosId, "ID");

                if (item!=null)
                {
                    BattleMonsterObj.transform.FindChild("NeedValue").GetComponent<UILabel>().text = item.MonsterName.ToString();
                    string path = "ResExport/Textures/MonsterOrYanJia/";
                    GameObject slotitem = BattleMonsterObj.transform.FindChild("SlotItem").gameObject;
                    slotitem.GetComponent<UITexture>().mainTexture = LuaHelper.GetResManager().LoadResourceTexture(path + item.Bicon);
                    ListFlyObj.Add(slotitem);
                    BattleMonsterObj.SetActive(true);
                    GameObject effc = GameObject.Instantiate(LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/ItemRes/Effect/eff_Target_01")) as GameObject;
                    effc.transform.parent = slotitem.transform;
                    effc.transform.localScale = Vector3.one;
                    effc.transform.localPosition = Vector3.zero;
                    effc.SetActive(false);
                }
            }
            else if (battlemgr.ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].GameType == ClearanceType.BattleGetChess
                || battlemgr.ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].GameType == ClearanceType.BattleDrop)
            {
                GameObject SelectObj = null;
                //如果是收集棋子
                if (battlemgr.ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].GameType == ClearanceType.BattleGetChess)
                {
                    SelectObj = GetChessObj;
                }
                else
                {
                    SelectObj = GetDropItemObj;
                }
                // SlotItem acts as a template and is cloned once per goal item.
                GameObject slotitem = SelectObj.transform.FindChild("SlotItem").gameObject;
                int GetChessClearCount = battlemgr.ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].ListGetChessClear.Count;
                // At most four goal items are shown. Entries past index 3 are ignored, and null
                // entries leave a gap in the row.
                for ( int i =0;i < 4;i ++)
                {
                    if (i < GetChessClearCount)
                    {
                        ChessTypeData data = battlemgr.ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].ListGetChessClear[i];
                        if (data != null)
                        {
                            // Each clone starts at the template's world position and is then moved
                            // under the template's parent, as its sibling.
                            GameObject go = GameObject.Instantiate(slotitem, slotitem.transform.position, Quaternion.identity) as GameObject;
                            string textpath = string.Empty;
                            if (data.TypeItem == GetTypeItem.TypeFirst)
                            {
                                // Texture names use two digits, so ChessTypeOrCount 3 loads
                                // strone_03.
                                textpath = "ResExport/Textures/Obstruction/strone/strone_" + ((int)data.ChessTypeOrCount).ToString("D2");
                            }
                            else if (data.TypeItem == GetTypeItem.TypeSecond)
                            {
                                if((int)data.ChessType == 0)
                                {
                                    // ChessType 0 uses the plain-piece texture, e.g.
                                    // ChessTypeOrCount 5 gives pt_1_5T.
                                    textpath = "ResExport/Textures/PT/pt_1_" + (int)data.ChessTypeOrCount + "T".ToString();
                                }
                                else if (data.ChessType == ChessType.ObstacleWall)
                                {
                                    textpath = "ResExport/Textures/Obstruction/Wall/wall_" + ((int)data.ChessTypeOrCount).ToString("D2");
                                }
                                else if (data.ChessType == ChessType.ObstacleMAGICGAS)
                                {
                                    textpath = "ResExport/Textures/Obstruction/Gas/Gas" + ((int)data.ChessTypeOrCount).ToString("D2");
                                }
                                else if (data.ChessType == ChessType.ObstacCASE)
                                {
                                    textpath = "ResExport/Textures/Obstruction/Case/Case" + ((int)data.ChessTypeOrCount).ToString("D2");
                                }
                                //道具
                                else if((int)data.ChessType >=12 && (int)data.ChessType <= 16)
                                {
                                    textpath = "ResExport/Textures/Drop/Drop_" + LuaHelper.GetDataManager().GetItemID(data.ChessType);
                                }
                                else
                                {
                                    // Unknown types only log here. textpath stays empty, and the
                                    // clone is still added and shown.
                                    Util.LogError("收集棋子的id 有误" + data.ChessTypeOrCount);
                                }
                            }
                            ListFlyObj.Add(go);

                            // Tween durations grow by half a second per slot: 0.5, 1.0, 1.5 and
                            // 2.0 seconds for slots 0 to 3.
                            go.GetComponent<TweenScale>().duration = (i + 1) * 0.5f;
                            go.GetComponent<UITexture>().mainTexture = LuaHelper.GetResManager().LoadResourceTexture(textpath);
                            // Needed counts are padded to two digits, so 7 shows as 07.
                            go.transform.FindChild("NeedValue").GetComponent<UILabel>().text = data.NeedCount.ToString("D2");
                            go.transform.parent = slotitem.transform.parent;
                            go.transform.localScale = Vector3.one;
                            if (battlemgr.ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].GameType == ClearanceType.BattleDrop)
                            {
                                // Drop items sit 90 units apart from x 30 (30, 120, 210, 300), and
                                // chess items from x -80 (-80, 10, 100, 190), at different
                                // heights.
                                go.transform.localPosition = new Vector3(i * 90 + 30, -15f);
                            }
                            else
                            {
                                go.transform.localPosition = new Vector3(i * 90 - 80, -25f);
                            }
                            go.SetActive(true);
                            GameObject effc = GameObject.Instantiate(LuaHelper.GetPanelManager().GetObjAssetBundleObj("ResExport/ItemRes/Effect/eff_Target_01")) as GameObject;
                            effc.transform.parent = go.transform;
                            effc.transform.localScale = Vector3.one;
                            effc.transform.localPosition = Vector3.zero;
                            effc.SetActive(false);
                        }
                    }
                }
                SelectObj.SetActive(true);
                // Matches the last tween: three items wait 1.5 seconds, the same as slot 2's
                // duration. One item or none keeps the one-second default.
                timeDelay = GetChessClearCount > 1 ? GetChessClearCount * 0.5f : 1;
            }
            // The one-star title is shown for every goal type except score goals. It always shows
            // the first entry of the level's score targets.
            OneStarScoreTitleObj.SetActive(battlemgr.ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].GameType != ClearanceType.BattleScore);
            OneStarScoreTitleObj.transform.FindChild("NeedValue").GetComponent<UILabel>().text = MainGameManager.BattleMgr.ActBase.ListScoreTargets[0].ToString();
            GameManager.MyStartCoroutine(InitPlayData(timeDelay, ListFlyObj));
        }

        /// <summary>
        /// Started through GameManager's coroutine helper, since this class is not a MonoBehaviour.
        /// </summary>
        IEnumerator InitPlayData(float time, List<GameObject> ListFly)
        {
            yield return new WaitForSeconds(time);
            LuaHelper.GetMusicManager().Play(27);
            // The background collider is enabled only after the delay, so it receives no clicks
            // while the icons are still tweening in.
            BtnBackground.GetComponent<BoxCollider2D>().enabled = true;
            Singleton<MainGameManager>.Instance.GetPlayingTopInfoWin().InitPlaydata(ListFly);
            Singleton<MainGameManager>.Instance.GetPlayingTopInfoWin().FlyObjScored(OneStarScoreTitleObj.transform.FindChild("NeedValue").gameObject);
        }
    }
}
