/*
 * Runs the top bar of a battle screen. The current goal comes from battlemgr.ListClearanceTarget
 * at mCache.SubMissIndex - 1, and its type decides which goal widgets appear. OnCreate must run
 * first to collect the four goal slots and three star markers. ResPlayingInfo then lays out the
 * panel, and InitPlaydata flies the loaded goal icons into their slots. When the last icon lands,
 * WaitRef calls InitData, which sets up the move or time counter and, after short delays, sets
 * IsBegin and drops pieces. The class is not a MonoBehaviour, so its owner must call Update.
 * Update refreshes the counters once a second, shows the clock in timed battles and eases
 * ProgressBar toward BarValue by step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Framework.Utils;
using Framework.Manager;
using Framework;
namespace FendaFen
{
    public class PlayingTopInfoWin
    {
        /// <summary>
        /// The field initializer copies the reference when this object is constructed; other
        /// members read MainGameManager.BattleMgr directly.
        /// </summary>
        public BattleManager battlemgr = MainGameManager.BattleMgr;
        /// <summary>
        /// Root of the panel, which must be assigned before OnCreate, since every child lookup
        /// starts here.
        /// </summary>
        public GameObject gameObject;
        public GameObject m_BtnStop;
        public UILabel m_LbCountValue;
        public UILabel m_LvClearanceTrem;
        public UILabel m_LbScoredValue;
        public GameObject ClearnConditionsObj;
        public GameObject ConditionShapeObj;
        public GameObject ProgressBarObj;
        public UISlider ProgressBar;
        public GameObject m_SprStep;
        public GameObject m_SprLine;
        public GameObject m_SprLine_Bg;
        public GameObject meff_Combo_Number_Eff;
        /// <summary>
        /// Goal slots ShapeItem1..ShapeItem4; index i pairs with ListGetChessClear[i] and with the
        /// icon flown in at index i.
        /// </summary>
        public List<GameObject> ListConditionShape = new List<GameObject>();
        /// <summary>
        /// The three star markers on the progress bar; index i pairs with
        /// ActBase.ListScoreTargets[i].
        /// </summary>
        public List<UISprite> ListStarTitle = new List<UISprite>();
        /// <summary>
        /// Icons flown into the slots; RefPlayingInfo writes each goal's remaining count into their
        /// NeedValue labels.
        /// </summary>
        public List<GameObject> ListFlyObj = new List<GameObject>();
        /// <summary>
        /// Power piece spawned by ShowRandomPower and destroyed by Destroytemp13Chess.
        /// </summary>
        public GameObject temp13Chess; 
        /// <summary>
        /// Fill fraction the bar is moving toward; step is the amount added per Update call.
        /// </summary>
        public float BarValue;
        public float step;
        /// <summary>
        /// Makes the five-moves-left advice play at most once until ResPlayingInfo resets it.
        /// </summary>
        public bool IsTitle = false;
        /// <summary>
        /// Timestamp of the last throttled refresh in Update.
        /// </summary>
        public System.DateTime time = System.DateTime.Now;


        private void OnClickRefPath(GameObject Obj)
        {
            Debug.LogError("重新计算了路径");
            MainGameManager.BattleMgr.ChessBoardDead();
        }

        /// <summary>
        /// 当面板被创建
        /// </summary>
        public void OnCreate()
        {
            // FindChild returns null for a missing child, so reading .gameObject here throws if
            // the prefab lacks these names.
            ConditionShapeObj = gameObject.transform.FindChild("ConditionShapeObj").gameObject;
            ProgressBarObj = gameObject.transform.FindChild("ProgressBarObj").gameObject;

            // Runs 1..4 inclusive, so index 0 holds ShapeItem1; the lists are appended without
            // clearing.
            for (int i = 1; i <= 4; i++)
            {
                ListConditionShape.Add(ConditionShapeObj.transform.FindChild("ShapeItem" + i).gameObject);
            }

            for (int i = 1; i <= 3; i++)
            {
                ListStarTitle.Add(ProgressBarObj.transform.FindChild("StarTitle" + i).GetComponent<UISprite>());
            }
            // Restarting the clock makes the first throttled refresh wait a full second.
            time = System.DateTime.Now;
        }

        /// <summary>
        /// 等待一定时间，然后执行
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public IEnumerator WaitTime(float time)
        {
            // Hides the combo effect after the delay; the caller has to start this coroutine.
            yield return new WaitForSeconds(time);
            if (meff_Combo_Number_Eff != null)
            {
                meff_Combo_Number_Eff.gameObject.SetActive(false);
            }
        }
        /// <summary>
        /// 刷新当前关卡数据
        /// </summary>
        public void ResPlayingInfo()
        {
            // SubMissIndex is 1-based, so sub-mission 1 reads entry 0.
            ClearanceType tempType = battlemgr.ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].GameType;
            //分数
            ClearnConditionsObj.SetActive(tempType == ClearanceType.BattleScore);
            ConditionShapeObj.SetActive(tempType != ClearanceType.BattleScore);
            if (battlemgr.ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].GameType == ClearanceType.BattleScore)
            {
                m_LvClearanceTrem.text = ConfigManager.String(115);
            }
            else if (battlemgr.ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].GameType == ClearanceType.BattleBoss)
            {
                // Boss goals use only the first slot, shifted 10 units right with its shape sprite
                // hidden; each call shifts it another 10.
                ListConditionShape[0].SetActive(true);
                Vector3 temp = ListConditionShape[0].transform.localPosition;
                ListConditionShape[0].transform.localPosition = new Vector3(temp.x+10, temp.y, temp.z);
                ListConditionShape[0].transform.FindChild("ShapeSpr").gameObject.SetActive(false);
            }

            else if (battlemgr.ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].GameType == ClearanceType.BattleGetChess ||
                battlemgr.ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].GameType == ClearanceType.BattleDrop)
            {
                // For collect and drop goals, each non-null goal entry activates its slot, and the
                // separator SprGan i is shown before slot i. Slots past the goal count are hidden.
                // For example, three goals show slots 0 to 2 plus SprGan1 and SprGan2, and hide
                // slot 3.
                for (int i = 0; i < 4; i++)
                {
                    if (i < battlemgr.ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].ListGetChessClear.Count)
                    {
                        ChessTypeData chessdata = battlemgr.ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].ListGetChessClear[i];
                        if (chessdata != null)
                        {
                            ListConditionShape[i].gameObject.SetActive(true);

                            if (i > 0)
                            {
                                ConditionShapeObj.transform.FindChild("SprGan" + i.ToString()).gameObject.SetActive(true);
                            }
                        }
                    }
                    else
                    {
                        ListConditionShape[i].gameObject.SetActive(false);
                    }
                }
            }
            // Empties the bar, re-arms the advice and repositions the star markers for the new
            // targets.
            ProgressBar.value = 0;
            IsTitle = false;
            PosStarTitle();
        }
        /// <summary>
        /// 资源加载完成
        /// </summary>
        public void InitPlaydata(List<GameObject> listfly)
        {
            // Keeps its own copy so the refresh can index icons by goal.
            ListFlyObj.Clear();
            ListFlyObj.AddRange(listfly);
            ClearanceType clearType = battlemgr.ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].GameType;
            if (clearType == ClearanceType.BattleGetChess || clearType == ClearanceType.BattleDrop)
            {
                // Each icon is parented to slot i and tweened there. The duration is 1 + i/10, so
                // icon 0 takes 1.0 s and icon 2 takes 1.2 s. The last and longest fly uses
                // FlyObjEvent, so InitData runs once after every icon has arrived. More than four
                // icons would exceed ListConditionShape.
                for (int i = 0; i < listfly.Count; i++)
                {
                    float scale = 1;
                    if (i < battlemgr.ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].ListGetChessClear.Count)
                    {
                        scale = 0.7f;
                    }
                    else
                    {
                        scale = 0.7f;
                    }
                    listfly[i].gameObject.transform.parent = ListConditionShape[i].transform;
                    listfly[i].gameObject.name = "SlotItem";
                    if (i < listfly.Count - 1)
                    {
                        FlyObj(listfly[i], 1 + i / 10.0f, scale);

                    }
                    else
                    {
                        FlyObjEvent(listfly[i], 1 + i / 10.0f, scale);
                    }
                }
            }
            else if (clearType == ClearanceType.BattleBoss)
            {
                // Boss and score goals use only the first icon.
                listfly[0].transform.parent = ListConditionShape[0].transform;
                listfly[0].gameObject.name = "SlotItem";
                FlyObjEvent(listfly[0], 1f, 0.8f);
            }
            else if (clearType == ClearanceType.BattleScore)
            {
                listfly[0].transform.parent = ClearnConditionsObj.gameObject.transform;
                listfly[0].gameObject.name = "SlotItem";
                FlyObjEvent(listfly[0], 1f, 0.7f);
            }
        }

        /// <summary>
        /// 源分数飞入星级图标
        /// </summary>
        /// <param name="Obj"></param>
        public void FlyObjScored(GameObject Obj)
        {
            float fTime = 0.9f;
            float fscale = 0.4f;
            // The offset grows with the label's text length: a 4-character score gives 4 *
            // 0.0156128 / 2 ≈ 0.031. It is subtracted from the x of the first star's Title.
            float width = Obj.GetComponent<UILabel>().text.Length*0.0156128f/2f;
            Vector3 WidthOfset = new Vector3(width, 0, 0);
            iTween.MoveTo(Obj.gameObject, iTween.Hash("position", (ListStarTitle[0].gameObject.transform.FindChild("Title")).transform.position - WidthOfset,
                 "time", fTime, "easetype", iTween.EaseType.easeInOutExpo));

            iTween.ScaleTo(Obj.gameObject, iTween.Hash("scale", new Vector3(fscale, fscale, fscale),
                 "time", fTime, "easetype", iTween.EaseType.easeInOutExpo));
        }


        /// <summary>
        /// Inits the data.
        /// </summary>
        public void InitData()
        {
            // Step and timed battles both write MoveLimit to the counter. Timed battles also load
            // Timer.GameTime, and Update then overwrites the label with the clock.
            if (battlemgr.ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].BattleType == LimiteType.Battle_Step)
            {
               m_LbCountValue.text = MainGameManager.BattleMgr.MoveLimit.ToString();
            }
            else if (battlemgr.ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].BattleType == LimiteType.Battle_Time)
            {
                m_LbCountValue.text = MainGameManager.BattleMgr.MoveLimit.ToString();
                MainGameManager.Timer.GameTime = MainGameManager.BattleMgr.ActBase.MoveLimit + MainGameManager.BattleMgr.AddTime;
            }

            //当有引导数据是，播放引导
            Singleton<ChessBoardManager>.Instance.FunGuideType(1);
            // IsBegin is set only after the guide call and the delays in WaitTimeIsBegin.
            GameManager.MyStartCoroutine(WaitTimeIsBegin());
        }


        /// <summary>
        /// After 0.3 s it sets IsBegin, which enables Update's refresh. One second later it sets
        /// IsWaitGuideBegin and, outside a guide, drops the first pieces.
        /// </summary>
        private IEnumerator WaitTimeIsBegin()
        {
            yield return new WaitForSeconds(0.3f);
            MainGameManager.BattleMgr.IsBegin = true;
            yield return new WaitForSeconds(1f);
            MainGameManager.BattleMgr.IsWaitGuideBegin = true;
            if (!MainGameManager.PlayInfoData.IsGuide)
            {
                MainGameManager.ChessPiecesController.DropChess();
            }
            
        }

        /// <summary>
        /// 使用道具，使特效显示
        /// </summary>
        public void EnableSprLine()
        {
            m_SprLine_Bg.gameObject.SetActive(true);
        }
        

        /// <summary>
        /// 随机生成能量棋子
        /// </summary>
        /// <param name="chesstype">Chesstype.</param>
        public void ShowRandomPower(ChessType chesstype)
        {
            // Spawns the power piece under m_SprLine_Bg and hides its placeholder Sprite;
            // Destroytemp13Chess reverses both.
            temp13Chess = MainGameManager.ChessPiecesSpawner.RandmSpawnJewelPower(m_SprLine_Bg.transform, chesstype);
            m_SprLine_Bg.transform.FindChild("Sprite").gameObject.SetActive(false);

        }
        /// <summary>
        /// 销毁
        /// </summary>
        public void Destroytemp13Chess()
        {
            GameObject.Destroy(temp13Chess);
            m_SprLine_Bg.transform.FindChild("Sprite").gameObject.SetActive(true);
        }
        /// <summary>
        /// 每步刷新数据
        /// </summary>
        public void StapRefData()
        {
            // The step marker shows only when GetCountStep is negative. The counter shows
            // MoveLimit - GetCountStep, so a limit of 20 with 7 counted shows 13.
            m_LbScoredValue.text = battlemgr.BattleScoreCount.ToString();
            m_SprStep.SetActive((0 - MainGameManager.BattleMgr.GetCountStep) > 0);
            if (MainGameManager.BattleMgr.GetCountStep >= 0)
            {
                m_SprStep.transform.FindChild("ValueAddStep").GetComponent<UILabel>().text = "+ " + (MainGameManager.BattleMgr.GetCountStep).ToString();
                m_LbCountValue.text = (MainGameManager.BattleMgr.MoveLimit - MainGameManager.BattleMgr.GetCountStep).ToString();
            }
            else
            {
                m_LbCountValue.text = (MainGameManager.BattleMgr.MoveLimit - MainGameManager.BattleMgr.GetCountStep).ToString();
            }
        }
        /// <summary>
        /// 刷新数据
        /// </summary>
        public void RefPlayingInfo(int count)
        {
            // Only adds score; the labels change on the next RefPlayingInfo().
            MainGameManager.BattleMgr.AddBattleScored(count);
        }
        /// <summary>
        /// 刷新数据
        /// </summary>
        public void RefPlayingInfo()
        {
            m_LbScoredValue.text = battlemgr.BattleScoreCount.ToString();

            // A negative GetCountStep counts as bonus moves. With MoveLimit 20 and GetCountStep
            // -2, the marker shows "+ 2" and the counter shows 22.
            if (MainGameManager.BattleMgr.ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].BattleType == LimiteType.Battle_Step)
            {
                m_SprStep.SetActive((0 - MainGameManager.BattleMgr.GetCountStep) > 0);
                if (0 - MainGameManager.BattleMgr.GetCountStep > 0)
                {
                    m_SprStep.transform.FindChild("ValueAddStep").GetComponent<UILabel>().text = "+ " + (0 - MainGameManager.BattleMgr.GetCountStep).ToString();
                    m_LbCountValue.text = (MainGameManager.BattleMgr.MoveLimit - MainGameManager.BattleMgr.GetCountStep).ToString();
                }
                else
                {
                    m_LbCountValue.text = (MainGameManager.BattleMgr.MoveLimit - MainGameManager.BattleMgr.GetCountStep).ToString();
                }
            }
            if (battlemgr.ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].GameType == ClearanceType.BattleGetChess
                || battlemgr.ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].GameType == ClearanceType.BattleDrop)
            {
                // Each goal's remaining count is formatted with two digits, so need 12 and have 5
                // shows "07". When have equals need, the label is emptied and its background
                // switches to "complete". Have above need leaves the label unchanged.
                for (int i = 0; i < battlemgr.ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].ListGetChessClear.Count; i++)
                {
                    ChessTypeData chessdata = battlemgr.ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].ListGetChessClear[i];

                    if (chessdata.NeedCount > chessdata.HaveCount)
                    {
                        if (i < ListFlyObj.Count)
                        {
                            ListFlyObj[i].transform.FindChild("NeedValue").GetComponent<UILabel>().text = (chessdata.NeedCount - chessdata.HaveCount).ToString("D2");
                        }
                    }
                    else if (chessdata.NeedCount == chessdata.HaveCount && i < ListFlyObj.Count)
                    {
                        ListFlyObj[i].transform.FindChild("NeedValue").GetComponent<UILabel>().text = string.Empty;
                        ListFlyObj[i].transform.FindChild("NeedValue/Background").GetComponent<UISprite>().spriteName = "complete";
                    }
                }
            }
            // Progress is score divided by the last target. With targets 1000, 2000 and 3000 and a
            // score of 1500, value is 0.5. step divides the gap by 45, so the bar reaches it in
            // about 45 Update calls.
            float value = battlemgr.BattleScoreCount / (float)battlemgr.ActBase.ListScoreTargets[battlemgr.ActBase.ListScoreTargets.Count - 1];
            BarValue = value;
            step = (value - ProgressBar.value)/45;
            // Star i counts as reached when value is at least target i over the last target; the
            // example lights star 0 at 0.333. The code acts only when the state differs from the
            // child's activeSelf. It then disables the sprite, activates the child, plays sound 8,
            // and for the first star sets mIsUpOneScoreStar and starts WaitStatic.
            for (int i = 0; i < ListStarTitle.Count; i++)
            {
                if (ListStarTitle[i].transform.GetChild(0).gameObject.activeSelf != (value >= (battlemgr.ActBase.ListScoreTargets[i] / (float)battlemgr.ActBase.ListScoreTargets[battlemgr.ActBase.ListScoreTargets.Count - 1])))
                {
                    ListStarTitle[i].transform.GetComponent<UISprite>().enabled = !(value >= (battlemgr.ActBase.ListScoreTargets[i] / (float)battlemgr.ActBase.ListScoreTargets[battlemgr.ActBase.ListScoreTargets.Count - 1]));

                    ListStarTitle[i].transform.GetChild(0).gameObject.SetActive((value >= (battlemgr.ActBase.ListScoreTargets[i] / (float)battlemgr.ActBase.ListScoreTargets[battlemgr.ActBase.ListScoreTargets.Count - 1])));
                    LuaHelper.GetMusicManager().Play(8);
                    if (i == 0)
                    {
                        LuaHelper.GetDataManager().mIsUpOneScoreStar = 1;
                        GameManager.MyStartCoroutine(WaitStatic());
                    }
                }
            }

            // Fires exactly when five moves remain and the stage is not cleared; IsTitle stops it
            // from repeating.
            if (MainGameManager.BattleMgr.MoveLimit - MainGameManager.BattleMgr.GetCountStep == 5 && !IsTitle && !MainGameManager.BattleMgr.mbIsClearan)
            {
                IsTitle = true;
                GameManager.MyStartCoroutine(MainGameManager.ChessEffectSpawner.Ani_Monkey_Advice02());
            }
        }
        /// <summary>
        /// Polls every 0.02 s until IsConvered is true. It then runs the hero passive-skill check
        /// once, skipping it while a clearing is pending.
        /// </summary>
        private IEnumerator WaitStatic()
        {
            bool bstate = false;
            while (!bstate)
            {
                if (MainGameManager.BattleMgr.IsConvered())
                {
                    bstate = true;

                    if (!MainGameManager.BattleMgr.IsHaveClearing())
                    {
                        Singleton<HeroSkillManager>.Instance.CheckHeroPassiveSkill();
                    }
                }

                yield return new WaitForSeconds(0.02f);
            }
        }

        /// <summary>
        /// Update this instance.
        /// </summary>
        public void Update()
        {
            // Refreshes at most once a second, and only after the battle has begun or the guide
            // wait has started.
            if (MainGameManager.BattleMgr.IsBegin || MainGameManager.BattleMgr.IsWaitGuideBegin)
            {
                if (System.DateTime.Now > time.AddSeconds(1f))
                {
                    time = System.DateTime.Now;
                    if (gameObject != null)
                    {
                        RefPlayingInfo();
                    }
                }
            }
            
            
            // For timed goals, an expired timer with no skill, monster death, hero skill or clear
            // in progress sets bIsUpdateDrop. An expired timer otherwise shows 0:00. Running time
            // shows as minutes:seconds, so 75.4 s gives "1:15".
            if ((!LuaHelper.GetDataManager().IsPause && !LuaHelper.GetDataManager().IsGuidePause) || !battlemgr.mbIsClearan)
            {
                if (battlemgr.ListClearanceTarget.Count > 0 && 
                    battlemgr.ListClearanceTarget[LuaHelper.GetDataManager().mCache.SubMissIndex - 1].BattleType == LimiteType.Battle_Time)
                {
                    if (MainGameManager.Timer.IsOverTime() && !MainGameManager.BattleMgr.IsSkilling && !MainGameManager.BattleMgr.IsMonstDeading 
                        && !MainGameManager.BattleMgr.IsHeroSkilling && !MainGameManager.BattleMgr.mbIsClearan)
                    {
                        MainGameManager.ChessPiecesController.bIsUpdateDrop = true;
                    }
                    else if (MainGameManager.Timer.IsOverTime())
                    {
                        m_LbCountValue.text = "0:00";
                    }
                    else
                    {
                        m_LbCountValue.text = ((int)(MainGameManager.Timer.GameTime / 60)).ToString() + ":" + ((int)(MainGameManager.Timer.GameTime % 60)).ToString("D2");

                    }
                }

            }
            // When entry 0 of time period 1 is over, the power call runs and AddTime(0) is called
            // on the entry.
            if (MainGameManager.BattleMgr.IsPlaying && TimePeriod.Get(1) != null && TimePeriod.Get(1).Entries[0].IsOver)
            {
                Singleton<MainGameManager>.Instance.GetPlayingOperationWin().GetPowerPre(0, false);
                TimePeriod.Get(1).Entries[0].AddTime(0);
            }
            // Only rises, and can pass BarValue by up to one step because the check happens before
            // the add.
            if (ProgressBar != null && ProgressBar.value < BarValue)
            {
                ProgressBar.value += step;
            }
        }

        /// <summary>
        /// Flies the object.
        /// </summary>
        /// <param name="obj">Object.</param>
        /// <param name="time">Time.</param>
        /// <param name="scale">Scale.</param>
        private void FlyObj(GameObject obj, float time, float scale)
        {
            // Tweens the icon to its parent slot's world position and to the given uniform scale,
            // both with the same duration.
            float fTime = time;
            iTween.MoveTo(obj.gameObject, iTween.Hash("position", obj.gameObject.transform.parent.position,
                 "time", fTime, "easetype", iTween.EaseType.easeInOutExpo));

            iTween.ScaleTo(obj.gameObject, iTween.Hash("scale", new Vector3(scale, scale, scale),
                 "time", fTime, "easetype", iTween.EaseType.easeInOutExpo));
        }

        /// <summary>
        /// Flies the object event.
        /// </summary>
        /// <param name="obj">Object.</param>
        /// <param name="time">Time.</param>
        /// <param name="scale">Scale.</param>
        private void FlyObjEvent(GameObject obj, float time, float scale)
        {
            // Same tween as FlyObj, plus a WaitRef of the same length, so the follow-up runs as
            // the icon lands.
            float fTime = time;
            iTween.MoveTo(obj.gameObject, iTween.Hash("position", obj.gameObject.transform.parent.position,
                 "time", fTime, "easetype", iTween.EaseType.easeInOutExpo));

            iTween.ScaleTo(obj.gameObject, iTween.Hash("scale", new Vector3(scale, scale, scale),
                 "time", fTime, "easetype", iTween.EaseType.easeInOutExpo));
            GameManager.MyStartCoroutine(WaitRef(time));
        }

        /// <summary>
        /// Waits the reference.
        /// </summary>
        /// <returns>The reference.</returns>
        /// <param name="time">Time.</param>
        private IEnumerator WaitRef(float time)
        {
            // Once the fly ends, starts the battle counters, enables gravity and closes the
            // win-condition panel.
            yield return new WaitForSeconds(time);
            InitData();
            MainGameManager.ChessPiecesSpawner.IsUpdateGravityTrue = true;
            Singleton<FuncManagerProxy>.Instance.CallClosePanel("SCENE_WINCONDITIONINFOWIN");

        }


        /// <summary>
        /// Gives the object its own UIPanel at depth 20 on MaskLayer, with its texture at depth 10.
        /// It clones the object into the same place at unit scale and destroys the original. The
        /// clone is tweened to the first slot with a 0.1 scale over 2.1 s, then destroyed when that
        /// time ends.
        /// </summary>
        public void FlyItem(GameObject Obj)
        {
            float fTime = 2.1f;
            Obj.AddComponent<UIPanel>();
            Obj.GetComponent<UIPanel>().depth = 20;
            Obj.GetComponent<UIPanel>().sortingLayerName = "MaskLayer";
            if (Obj.GetComponentInChildren<UITexture>())
            {
                Obj.GetComponentInChildren<UITexture>().depth = 10;
            }
            GameObject objtemp =
            UnityEngine.Object.Instantiate(Obj) as GameObject;
            objtemp.transform.parent = Obj.transform.parent;
            objtemp.transform.localPosition = Obj.transform.localPosition;
            objtemp.transform.localScale = Vector3.one;
            UnityEngine.Object.Destroy(Obj);
            iTween.MoveTo(objtemp.gameObject, iTween.Hash("position", ListConditionShape[0].transform.position, "scale", new Vector3(0.1f,0.1f,0.1f),
                 "time", fTime, "easetype", iTween.EaseType.easeInBack));

            UnityEngine.Object.Destroy(objtemp, fTime);
            
        }

        private void PosStarTitle()
        {  
            // Maps targets onto a 380-wide bar centred at 0: x = target * 380 / target[2] - 190.
            // Targets 1000, 2000 and 3000 give x of -64, 63 and 190. At least three targets are
            // required. Only the first star gets its Title labels, and the level title uses string
            // 116.
            float scale = 380 / (float)MainGameManager.BattleMgr.ActBase.ListScoreTargets[2];
            ListStarTitle[0].transform.localPosition = new Vector3((int)(scale * MainGameManager.BattleMgr.ActBase.ListScoreTargets[0]) -190 , -37, 0);
            ListStarTitle[1].transform.localPosition = new Vector3((int)(scale * MainGameManager.BattleMgr.ActBase.ListScoreTargets[1]) -190 , -37, 0);
            ListStarTitle[2].transform.localPosition = new Vector3((int)(scale * MainGameManager.BattleMgr.ActBase.ListScoreTargets[2]) -190 , -37, 0);
            ListStarTitle[0].gameObject.transform.FindChild("Title").GetComponent<UILabel>().text = MainGameManager.BattleMgr.ActBase.ListScoreTargets[0].ToString();
            ListStarTitle[0].gameObject.transform.FindChild("Title/Title").GetComponent<UILabel>().text = MainGameManager.BattleMgr.ActBase.ListScoreTargets[0].ToString();
            gameObject.transform.FindChild("Sprite/Title").GetComponent<UILabel>().text = ConfigManager.String(116, LuaHelper.GetDataManager().SelectLevel);
            gameObject.transform.FindChild("Sprite/Title/Title").GetComponent<UILabel>().text = ConfigManager.String(116, LuaHelper.GetDataManager().SelectLevel);
        }
        public void ClearTime()
        {
           
        }

        public void OneStepActRef()
        {
            // Acts when GetCountStep is a multiple of 5, including 0, differs from MoveLimit and
            // mbIsClearan is set. Switching each icon's target effect off and on restarts it.
            if (MainGameManager.BattleMgr.GetCountStep % 5 == 0)
            {
                if (MainGameManager.BattleMgr.GetCountStep != MainGameManager.BattleMgr.MoveLimit && MainGameManager.BattleMgr.mbIsClearan)
                {
                    for (int i = 0; i < ListFlyObj.Count; i++)
                    {
                        ListFlyObj[i].transform.FindChild("eff_Target_01(Clone)").gameObject.SetActive(false);
                        ListFlyObj[i].transform.FindChild("eff_Target_01(Clone)").gameObject.SetActive(true);
                    }
                }
            }
        }

    }
}
