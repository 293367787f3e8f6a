/*
 * Runs battle-time skill bookkeeping and skill effects as a lazily created singleton. Init
 * subscribes to enter and exit battle events. EnterBattle then registers the skill-phase event
 * handlers, resets the DataManager battle counters, and loads the role's active skills along with
 * the buff ids derived from them. ExitBattle reverses this: it destroys every tracked effect
 * object and unregisters the handlers. The CastEffect methods load and instantiate effect prefabs
 * and keep some of them in dictionaries keyed by resource path, so that the finish handlers and
 * SkillClear can destroy them later. The remaining methods read skill table rows through
 * LuaHelper's DataManager and combine hero and monster skill state.
 */
using Framework;
using Framework.Manager;
using Framework.Utils;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace FendaFen
{
    public class SkillManager
    {
        static SkillManager instance;
        public static SkillManager Instance
        {
            get
            {
                // Created on first access of Instance, with no locking.
                if (instance == null)
                {
                    instance = new SkillManager();
                
                }
                return instance;
            }
        }


        /// <summary>
        /// Holds effects from CastEffectNew, keyed by resource path plus the monster point's
        /// Monster value. RemoveEffectFinish and SkillClear destroy them.
        /// </summary>
        public Dictionary<string, GameObject> m_dicEffectObjs = new Dictionary<string, GameObject>();
        public void Init()
        {
            // Only these two listeners persist across battles. The per-battle handlers are added
            // and removed by EnterBattle and ExitBattle.
            EventCore.addRMetaEventListener("G_Event_EnterBattle",EnterBattle);
            EventCore.addRMetaEventListener("G_Event_ExitBattle", ExitBattle);
        }



        /// <summary>
        /// 选择皮肤可初始化
        /// </summary>
        public void InitSkill()
        {
            // Refreshes the playing info of both the win-condition window and the
            // playing-operation window.
            MainGameManager.Instance.GetWinConditionInfoWin().ResPlayingInfo();
            MainGameManager.Instance.GetPlayingOperationWin().ResPlayingInfo();
        }
        /// <summary>
        /// 判断英雄是否主动施法、怪物是否施放技能
        /// </summary>
        /// <returns></returns>
        public bool IsCastSkill()
        {
            // True while either a hero or a monster skill id is non-zero.
            if (MonsterSKillManager.Instance.m_curCastSkillId == 0 && HeroSkillManager.Instance.m_nCurCastHeroSkillID == 0)
                return false;
            else
                return true;
        }

        /// <summary>
        /// 判断字符串特定字符是否可转换成int
        /// </summary>
        /// <param name="str"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        public bool IsLegitimate(string str, out int result)
        {
            return Util.StrConvertInt(str, out result);
        }
        /// <summary>
        /// 判断字符串数组index是否越界
        /// </summary>
        /// <param name="strs"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public bool IsLegitimate2(string[] strs, int index)
        {
            return Util.IsOutBoundary(strs, index);
        }
        /// <summary>
        /// 读取字符串10，10，10转换为数组并随机数
        /// </summary>
        /// <param name="data">读取字符串</param>
        /// <returns></returns>
        public int GetRandomByArr(string data)
        {
            // The upper bound of Random.Next is exclusive, so num is always a valid index when the
            // array is non-empty. Example: "10,20,30" picks 10, 20 or 30 with equal chance.
            int[] result = Util.strsConvertArr(data, ',');
            System.Random random = new System.Random();
            int num = random.Next(0, result.Length);
            if (num >= result.Length)
            {
                Debug.LogError("随机出的数值 越界  arr lenth:" + result.Length + "   随机数:" + num);
                return -1;
            }
            return result[num];
        }

        /// <summary>
        /// 读取英雄技能表里的参数拆分转换int数组返回
        /// </summary>
        /// <param name="skillId">技能表ID</param>
        /// <returns></returns>
        int[] GetBuffId(int skillId)
        {
            // Looks up the row by its "ID" column. It returns null when the row is missing, and
            // EnterBattle skips such skills.
            Framework.Manager.HeroSkillItem heroSkillItem = ObjetExtensions.FindItem<Framework.Manager.HeroSkillItem>(LuaHelper.GetDataManager().mHeroSkillList, skillId, "ID");
            if (heroSkillItem == null)
            {
                Util.LogError("skillid:" + skillId + "   没找到 ");
                return null;
            }
            char splitChar = '|';
            string[] effectParam = heroSkillItem.CdtData.Split(splitChar);
            string[] skillTypes = heroSkillItem.Condition.Split(splitChar);
            int skillType;
            // Only the first '|' field of Condition is read as the skill type. An unparsable value
            // counts as 0.
            if (!IsLegitimate(skillTypes[0], out skillType))
                skillType = 0;

            // The result has one slot per CdtData field whatever the skill type. Example:
            // Condition "9" with CdtData "101|102" gives {101,102}, while Condition "1" gives
            // {0,0}.
            int[] buffids = new int[effectParam.Length];
            for (int i = 0; i < effectParam.Length; i++)
            {
                int data;
                // Unparsable CdtData fields become 0.
                if (!IsLegitimate(effectParam[i], out data))
                    data = 0;
                if (skillType == 9)
                {
                    buffids[i] = data;
                }
                else
                {
                    continue;
                }
            }
            return buffids;
        }
        /// <summary>
        /// DataManager中第一个位置存放的是主动技能。因此只要获取第一个就可以
        /// </summary>
        /// <returns></returns>
        public int GetMainSkillID()
        {
            // Returns 0 when the role has no active skills.
            List<int> ids = LuaHelper.GetDataManager().GetRoleActiveSkills();
            if (ids.Count == 0)
            {
                return 0;
            }
            return ids[0];
        }

        public string GetNameByPath(string path)
        {
            // Example: "ResExport/ItemRes/Effect/eff_Mskill_001" gives "eff_Mskill_001". A path
            // with no '/' comes back whole.
            string[] strs = path.Split('/');
            return strs[strs.Length - 1];
        }
        /// <summary>
        /// Keeps at most one live object per path: the object already stored under the path is
        /// destroyed and replaced by o.
        /// </summary>
        public void SalfAddDic(string path , Dictionary<string, GameObject> dic, GameObject o)
        {
            GameObject obj = null;
            if(dic.ContainsKey(path))
            {
                if (dic.TryGetValue(path, out obj))
                {
                    UnityEngine.Object.Destroy(obj);
                }else
                {
                    Debug.LogError("字典中没找到:" + path);
                }
                dic.Remove(path);
            }
            dic.Add(path, o);
        }
        
            /// <summary>
        /// 场景退出时销毁所有技能
        /// </summary>
        void SkillClear()
        {
            // Destroys and forgets effects in all three stores: the hero skill objects, this
            // manager's effect dictionary, and each monster's m_dicObjs.
            foreach(KeyValuePair<string, GameObject> v in HeroSkillManager.Instance.m_dicObjs)
            {
                UnityEngine.Object.Destroy(v.Value);
            }
            HeroSkillManager.Instance.m_dicObjs.Clear();
            foreach (KeyValuePair<string, GameObject> v in m_dicEffectObjs)
            {
                UnityEngine.Object.Destroy(v.Value);
            }
            m_dicEffectObjs.Clear();
            // Assumes the monster list from MonstAndTrapController is available when the battle
            // exits.
            List<MonstBattleData> list = MainGameManager.MonstAndTrapController.ListMonst;
            for(int i = 0; i< list.Count; i++)
            {
                MonstBattleData data = list[i];
                foreach (KeyValuePair<string, GameObject> v in data.m_dicObjs)
                {
                    UnityEngine.Object.Destroy(v.Value);
                }
                data.m_dicObjs.Clear();
            }
        }

        /// <summary>
        /// Returns false when buffID is one of the buff ids gathered from the active skills in
        /// EnterBattle, and true otherwise, including when that list is empty.
        /// </summary>
        public bool CanBuff(int buffID)
        {
            for (int i = 0; i < HeroSkillManager.Instance.m_listDefBuff.Count; i++)
            {
                if (HeroSkillManager.Instance.m_listDefBuff[i] == buffID)
                {
                    return false;
                }
            }
            return true;
        }

        public bool IsQueckSkillEff()
        {
            // Looks up the row by mHeroSkillData.SkillMainID, while mClickSkill below is set from
            // the first active skill returned by GetMainSkillID.
            int mainSkillID = LuaHelper.GetDataManager().mHeroSkillData.SkillMainID;
            Framework.Manager.HeroSkillItem heroSkillItem = ObjetExtensions.FindItem<Framework.Manager.HeroSkillItem>(LuaHelper.GetDataManager().mHeroSkillList, mainSkillID, "ID");
            if (heroSkillItem == null)
            {
                Util.LogError("skillid:" + mainSkillID + "   没找到 ");
                return false;
            }

            int a = 0;
            int b = 0;
            Util.StrConvertInt(heroSkillItem.Condition, out a);
            Util.StrConvertInt(heroSkillItem.Obj, out b);
            
             // Only Condition 1 together with Obj -1 triggers the immediate cut-screen path and
             // returns true.
             if (a == 1 && b == -1)
            {
                LuaHelper.GetDataManager().mClickSkill = GetMainSkillID();

                SkillPortManager.Instance.ImmediaWaitTimeCutScreen();
                return true;
            }
            return false;
        }

        /// <summary>
        /// A skill is treated as main when its Condition parses to 1. A missing row logs an error
        /// and returns false.
        /// </summary>
        public bool IsMainSkill(int skillId)
        {
            HeroSkillItem heroSkillItem = ObjetExtensions.FindItem<HeroSkillItem>(LuaHelper.GetDataManager().mHeroSkillList, skillId, "ID");
            if (heroSkillItem == null)
            {
                Util.LogError("skillid:" + skillId + "   没找到 ");
                return false;
            }
            int a = 0;
            Util.StrConvertInt(heroSkillItem.Condition, out a);
            if (a == 1)
                return true;
            return false;

        }
        /// <summary>
        /// 是否有主动技能
        /// </summary>
        /// <returns></returns>
        public bool IsHasMainSkill()
        {
            // Checks only the first active skill, which EnterBattle loads from DataManager.
            if (HeroSkillManager.Instance.m_ListActiveSkill.Count == 0)
                return false;

            int SkillId = HeroSkillManager.Instance.m_ListActiveSkill[0];
            return IsMainSkill(SkillId);

        }

        /// <summary>
        /// A coroutine the caller must start on a MonoBehaviour. It clears BattleMgr.IsSkilling
        /// after three seconds.
        /// </summary>
        public IEnumerator CheckerboardLock()
        {
            yield return new WaitForSeconds(3f);
            MainGameManager.BattleMgr.IsSkilling = false;
        }


        /// <summary>
        /// Casts each int straight to ChessType with no range check. Example: {1,3} gives
        /// (ChessType)1 and (ChessType)3.
        /// </summary>
        public List<ChessType> ChessLvTrans(int[] arrLv)
        {
            List<ChessType> arr = new List<ChessType>();
            for (int i = 0; i < arrLv.Length; i++)
            {
                int a = arrLv[i];
                ChessType type = (ChessType)a;
                arr.Add(type);
            }
            return arr;
        }



        public int GetChessColectNum()
        {
            DataManager dataManager = LuaHelper.GetDataManager();
            // Sums the six collection counters that EnterBattle and ClearChessColectNum reset.
            int num = dataManager.mDesChess0 + dataManager.mDesRed1 + dataManager.mDesZi1 + dataManager.mDesChess3 + dataManager.mDesBlue1 + dataManager.mDesChess5;
            return num;

        }
        public void ClearChessColectNum()
        {
            DataManager dataManager = LuaHelper.GetDataManager();
            dataManager.mDesChess0 = 0;
            dataManager.mDesRed1 = 0;
            dataManager.mDesZi1 = 0;
            dataManager.mDesZi12 = 0;
            dataManager.mDesChess3 = 0;
            dataManager.mDesBlue1 = 0;
            dataManager.mDesChess5 = 0;
        }


       /// <summary>
       /// Registers the per-battle skill handlers that ExitBattle removes. Entering twice without
       /// an exit would register them twice.
       /// </summary>
       void EnterBattle(RMetaEvent e = null)
        {
            EventCore.addRMetaEventListener("G_Event_CheckHeroPassiveSkill", EventCheckHeroPassiveSkill);
            EventCore.addRMetaEventListener("G_Event_FrontSkillFinish", CastSkillFrontFinish);
            EventCore.addRMetaEventListener("G_Event_CastSkillFinish", CastSkillFinish);
            EventCore.addRMetaEventListener("G_Event_AddMonsterBuffFinish", AddMonsterBuffWuxingdunFinish);
            EventCore.addRMetaEventListener("G_Event_AddRoleBuffFinish", AddRoleBuffFinish);
            EventCore.addRMetaEventListener("G_Event_RemoveReadyMSkill", RemoveReadyMSkillFinish);
            EventCore.addRMetaEventListener("G_Event_FinishMonsterSkill", MonsterSkillFinish);
            
            // Resets the per-battle counters and clears the cached monster, slot and battle data
            // objects, so anything that reads m_MonstData must wait until it is assigned again.
            DataManager dataManager = LuaHelper.GetDataManager();
            dataManager.mClickSkill = 0;
            dataManager.mClickValue = 0;
            dataManager.mYanJia3NumBL = 0;
            dataManager.mYanJia3NumLEWW = 0;
            dataManager.mIsUpOneScoreStar = 0;
            dataManager.mFiveStep1Num = 0;
            dataManager.mCombosNum = 0;
            dataManager.mWoodenOneNum = 0;
            dataManager.mWoodenThreeNum = 0;
            dataManager.mOpertional = 0;
            dataManager.mGetFallingObjects = 0;
            dataManager.mCrossDiamondExchange = 0;
            dataManager.mLevelFinish = 0;
            dataManager.mOpenTreasure = 0;
            dataManager.ProtectHeroSkill = 0;
            dataManager.m_MosterSkillHP = null;
            dataManager.m_MonstData = null;
            dataManager.YanJiaBattleData = null;
            dataManager.MonstBattleData = null;
            dataManager.ChessPiecesSlot = null;
            dataManager.isTriggerShiSan = false;
           dataManager.m_nLianSkillID = 0;
            dataManager.m_nSkillTargetNum = 0;
            dataManager.m_nMonsterDead = 0;
            dataManager.mDesChessWall = 0;
            dataManager.mDesChessStrone = 0;
            dataManager.mDesChessStrone5 = 0;
            dataManager.mDesChess0 = 0;
            dataManager.mDesRed1 = 0;
            dataManager.mDesZi1 = 0;
            dataManager.mDesZi12 = 0;
            dataManager.mDesChess3 = 0;
            dataManager.mDesBlue1 = 0;
            dataManager.mDesChess5 = 0;
            dataManager.mDesChessWall6 = 0;
            dataManager.mDesChessWall11 = 0;
            dataManager.mDesItemIDCage1 = 0;
            dataManager.mDesItemIDCage3 = 0;
            dataManager.mDesItemIDPaper1 = 0;
            dataManager.m_MosterSkillHP = null;
            dataManager.m_MonstData = null;


            // Replaces the active skill list with a fresh one from DataManager.
            HeroSkillManager.Instance.m_ListActiveSkill = dataManager.GetRoleActiveSkills();

            // m_listDefBuff is only added to here and is emptied in ExitBattle, which is what
            // CanBuff checks against.
            for (int i = 0; i < HeroSkillManager.Instance.m_ListActiveSkill.Count; i++)
            {
                int[] arr = GetBuffId(HeroSkillManager.Instance.m_ListActiveSkill[i]);
                if (arr == null)
                    continue;
                for (int j = 0; j < arr.Length; j++)
                {
                    HeroSkillManager.Instance.m_listDefBuff.Add(arr[j]);
                }
            }





        }

        /// <summary>
        /// Destroys the effects before removing the handlers and clearing the buff list.
        /// </summary>
        void ExitBattle(RMetaEvent e= null)
        {
            SkillClear();
            EventCore.removeRMetaEventListener("G_Event_CheckHeroPassiveSkill", EventCheckHeroPassiveSkill);
            EventCore.removeRMetaEventListener("G_Event_FrontSkillFinish", CastSkillFrontFinish);
            EventCore.removeRMetaEventListener("G_Event_CastSkillFinish", CastSkillFinish);
            EventCore.removeRMetaEventListener("G_Event_AddMonsterBuffFinish", AddMonsterBuffWuxingdunFinish);
            EventCore.removeRMetaEventListener("G_Event_AddRoleBuffFinish", AddRoleBuffFinish);
            EventCore.removeRMetaEventListener("G_Event_RemoveReadyMSkill", RemoveReadyMSkillFinish);
            EventCore.removeRMetaEventListener("G_Event_FinishMonsterSkill", MonsterSkillFinish);

            HeroSkillManager.Instance.m_listDefBuff.Clear();
        }

        /// <summary>
        /// Only Delay effects are stored, so the early return stops a second Delay effect for the
        /// same path and monster; Nodelay effects are instantiated every time.
        /// </summary>
        public void CastEffectNew(string path,MonstBattleData monsterData, EEffectType effectType, Vector3 pos, Vector3 scale, Transform parent, float destroyTime = 0)
        {
            // The key is the path followed by the monster point's Monster value, matching the key
            // built in RemoveEffectFinish.
            if (m_dicEffectObjs.ContainsKey(path + monsterData.MonsterPointID.Monster))
                return;
            UnityEngine.Object t = Util.LoadResource(path);
            GameObject go = UnityEngine.Object.Instantiate(t) as GameObject;
            go.name = GetNameByPath(path);
            switch (effectType)
            {
                case EEffectType.Delay:
                    m_dicEffectObjs.Add(path+ monsterData.MonsterPointID.Monster, go);
                    break;
                case EEffectType.Nodelay:
                    break;
            }
            go.transform.SetParent(parent);
            go.transform.localScale = scale;
            go.transform.localPosition = pos;
            if (destroyTime > 0)
            {
                // SkillManager is a plain class and cannot run coroutines itself, so the timed
                // destroy runs on GameManager's instance.
                Framework.Manager.GameManager.m_Instance.StartCoroutine(EffectDestoyIE(go, destroyTime));
            }
        }

        public void RemoveEffectFinish(string key, MonstBattleData monsterData)
        {
            // Builds the key the same way CastEffectNew does. A missing key does nothing.
            key = key + monsterData.MonsterPointID.Monster;
            GameObject value = null;
            if(m_dicEffectObjs.TryGetValue(key, out value))
            {
                UnityEngine.Object.Destroy(value);
                m_dicEffectObjs.Remove(key);
            }

            
        }



        /// <summary>
        /// 表演特效
        /// </summary>
        /// <param name="path"></param>
        /// <param name="effectType">是否延时删除特效</param>
        /// <param name="pos"></param>
        /// <param name="parent"></param>
        /// <param name="destroyTime">特效是否自动销毁（0不销毁）</param>
        public void CastEffect(string path, EEffectType effectType, Vector3 pos, Transform parent, float destroyTime = 0)
        {
            // Same as the full overload with scale Vector3.one.
            CastEffect(path, effectType, pos, Vector3.one, parent, destroyTime);
        }
        public void CastEffect(string path, EEffectType effectType, float destroyTime = 0)
        {
            // Places the effect at local origin under Util.m_transjUICamera with unit scale.
            CastEffect(path, effectType, Vector3.zero, Vector3.one, Util.m_transjUICamera, destroyTime);
        }
        /// <summary>
        /// 表演特效
        /// </summary>
        /// <param name="path"></param>
        /// <param name="effectType">是否延时删除特效</param>
        /// <param name="pos"></param>
        /// <param name="scale"></param>
        /// <param name="parent"></param>
        /// <param name="destroyTime">特效是否自动销毁（0不销毁）</param>
        public void CastEffect(string path, EEffectType effectType, Vector3 pos, Vector3 scale, Transform parent, float destroyTime = 0)
        {
            // The instantiated object is renamed to the last path segment.
            UnityEngine.Object t = Util.LoadResource (path);
			GameObject go = UnityEngine.Object.Instantiate (t) as GameObject;
			go.name = GetNameByPath (path);

			switch(effectType)
            {
                case EEffectType.Delay:
                    // Delay effects go into HeroSkillManager.m_dicObjs, where AddRoleBuffFinish
                    // and RemoveReadyMSkillFinish look them up by path.
                    SalfAddDic(path, HeroSkillManager.Instance.m_dicObjs, go);
                    break;
                case EEffectType.Nodelay:
                    break;
                case EEffectType.DelayMonster:
                    // DelayMonster requires DataManager.m_MonstData to be set, because EnterBattle
                    // nulls it.
                    SalfAddDic(path, LuaHelper.GetDataManager().m_MonstData.m_dicObjs, go);
                    break;
            }
            go.transform.SetParent(parent);
            go.transform.localScale = scale;
            go.transform.localPosition = pos;
            // A destroyTime of 0 or less leaves the effect alive until a handler or SkillClear
            // removes it.
            if(destroyTime>0)
            {
                Framework.Manager.GameManager.m_Instance.StartCoroutine(EffectDestoyIE(go, destroyTime));
            }
        }

        IEnumerator EffectDestoyIE(GameObject obj, float destroyTime)
        {
            yield return new WaitForSeconds(destroyTime);
            UnityEngine.Object.Destroy(obj);
        }

        /// <summary>
        /// Destroys the monster effect that CastEffect stored with DelayMonster under this path,
        /// and logs an error when the path is missing.
        /// </summary>
        void AddMonsterBuffWuxingdunFinish(RMetaEvent e = null)
        {
            GameObject go = null;
            Dictionary<string, GameObject> dic = LuaHelper.GetDataManager().m_MonstData.m_dicObjs;
            if (dic.TryGetValue("ResExport/ItemRes/Effect/eff_Mskill_001", out go))
            {
                UnityEngine.Object.Destroy(go);
            }
            else
            {
                Debug.LogError("ResExport/ItemRes/Effect/eff_Mskill_001" + "  在怪物Objs字典中没找到");
            }
              
        }

        /// <summary>
        /// Destroys the hero effect stored under this path. It calls Seteff_YS_001(true) only when
        /// the effect was found.
        /// </summary>
        void AddRoleBuffFinish(RMetaEvent e = null)
        {
            GameObject go = null;
            Dictionary<string, GameObject> dic = HeroSkillManager.Instance.m_dicObjs;
            if (dic.TryGetValue("ResExport/ItemRes/Effect/eff_Mskill_002", out go))
            {
                UnityEngine.Object.Destroy(go);
                MainGameManager.Instance.m_PlayingOperationWin.Seteff_YS_001(true);
            }
            else
            {
                Debug.LogError("ResExport/ItemRes/Effect/eff_Mskill_002" + "  在怪物Objs字典中没找到");
            }
        }
        /// <summary>
        /// Destroys the ready effect stored in the hero dictionary under this path.
        /// </summary>
        void RemoveReadyMSkillFinish(RMetaEvent e = null)
        {
            GameObject go = null;
            Dictionary<string, GameObject> dic = HeroSkillManager.Instance.m_dicObjs;
            if (dic.TryGetValue("ResExport/ItemRes/Effect/eff_MReady_001", out go))
            {
                UnityEngine.Object.Destroy(go);
            }
            else
            {
                Debug.LogError("ResExport/ItemRes/Effect/eff_MReady_001" + "  在怪物Objs字典中没找到");
            }
        }


        /// <summary>
        /// Clears the monster skill delay and the battle's skilling flag when a monster skill ends.
        /// </summary>
        void MonsterSkillFinish(RMetaEvent e = null)
        {
            MonsterSKillManager.Instance.m_nSkillDeley = 0;
            MainGameManager.BattleMgr.IsSkilling = false;
          }
        /// <summary>
        /// e must carry an int in data, because it is cast directly.
        /// </summary>
        public void TongSeXiaoFinish(RMetaEvent e = null)
        {
            // Stores the event's value plus one as the skill target count.
            LuaHelper.GetDataManager().m_nSkillTargetNum = (int)e.data + 1;
            // Removes its own listener, so it handles one event for each time it is registered.
            EventCore.removeRMetaEventListener("G_Event_TongSeXiaoFinish", TongSeXiaoFinish);

            HeroSkillManager.Instance.CheckHeroPassiveSkill();
        }


       /// <summary>
       /// The flag guard plus the reset means a repeated finish event does nothing until an active
       /// skill is cast again.
       /// </summary>
       void CastSkillFinish(RMetaEvent e = null)
        {
            if(HeroSkillManager.Instance.m_nIsCastActiveSkill==1)
            {
                // The flag is cleared before the passive skill check and the chess drop.
                HeroSkillManager.Instance.m_nIsCastActiveSkill = 0;
                HeroSkillManager.Instance.CheckHeroPassiveSkill();
                MainGameManager.ChessPiecesController.DropChess();
            }
        }
        /// <summary>
        /// Casts the clicked skill only once per front-skill finish, because the flag is cleared
        /// first.
        /// </summary>
        void CastSkillFrontFinish(RMetaEvent e = null)
        {
            if (HeroSkillManager.Instance.m_bIsFrontSkillFinish == true)
            {
                HeroSkillManager.Instance.m_bIsFrontSkillFinish = false;
                HeroSkillManager.Instance.CastHeroSkill(LuaHelper.GetDataManager().mClickSkill, false, 1);
            }
        }
        /// <summary>
        /// Adapts the event to HeroSkillManager.CheckHeroPassiveSkill.
        /// </summary>
        void EventCheckHeroPassiveSkill(RMetaEvent e = null)
        {
            HeroSkillManager.Instance.CheckHeroPassiveSkill();
        }
    }
}
