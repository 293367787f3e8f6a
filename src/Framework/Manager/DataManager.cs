/*
 * Game-side data hub that bridges C# gameplay code to script-side modules reached through Util.
 * InitData pulls each named JSON config table through GetJsonTable and deserializes it with
 * LitJson into the typed lists, and loads the cache table when one is returned. GetCacheTable and
 * SetCacheTable move the Cache object to and from the script side as JSON; SetBattleScorerCount
 * edits it in place and writes it straight back, so mCache must be loaded first. The four
 * battle-context properties clear one another on assignment, so normally only one context is
 * active. The API region wraps script calls and turns an empty or missing result into 0, false or
 * an empty string.
 */
using System;
using System.Collections.Generic;
using Framework.Core;
using LitJson;
using FendaFen;
using UnityEngine;
using Framework.Utils;

namespace Framework.Manager
{
    public class DataManager : View
    {
        #region model
        /// <summary>
        /// Filled wholesale by InitData; until then each list is empty, and every InitData call
        /// replaces the list objects rather than adding to them.
        /// </summary>
        public List<ActItem> mActList = new List<ActItem>();
        public List<CommonItem> mCommonList = new List<CommonItem>();
        public List<BaseBoardItem> mBaseBoardList = new List<BaseBoardItem>();
        public List<BaseMonsterItem> mBaseMonsterList = new List<BaseMonsterItem>();
        public List<YanJItem> mYanJList = new List<YanJItem>();
        public List<BaseHeroItem> mBaseHeroList = new List<BaseHeroItem>();
        public List<LvItem> mLvList = new List<LvItem>();
        public List<VictoryReqItem> mVictoryReqList = new List<VictoryReqItem>();
        public List<ChapterItem> mChapterItemList = new List<ChapterItem>();
        public List<DoubleHitItem> mDoubleHitList = new List<DoubleHitItem>();
        public List<MSkillItem> mMSkillList = new List<MSkillItem>();
        public List<MSkillBuff> mMSkillBuff = new List<MSkillBuff>();
        public List<MonsterSkillGroupItem> mMonsterSkillGroupList = new List<MonsterSkillGroupItem>();
        public List<BossAIItem> mListBossAI = new List<BossAIItem>();
        public List<HeroSkillItem> mHeroSkillList = new List<HeroSkillItem>();
        public List<GuideCatalogItem> mGuideCatalogList = new List<GuideCatalogItem>();
        public List<GuideDetailsItem> mGuideDetailsList = new List<GuideDetailsItem>();
        public List<SoulGrassItem> mSoulGrassList = new List<SoulGrassItem>();
        public List<VIPItem> mVIPItemList = new List<VIPItem>();
        public List<SystemItem> mSystemItemList = new List<SystemItem>(); 
        #endregion

        public string CurHeroId
        {
            get
            {
                // Asks the script-side RoleCore for the current cached hero id; a null value
                // becomes an empty string. Several methods below pass this id into RoleCore calls.
                object cacheId = Util.CallMethod("RoleCore", "getCurCacheId")[0];
                return cacheId != null ? cacheId.ToString() : string.Empty;
            }
        }

        public int SelectSubLevel
        {
            // Parses the text of the script field, so the field must hold a numeric value.
            get { return int.Parse(GetLuaFeild("SelectSubLevel").ToString()); }
        }

        public string StrGuiCommStr
        {
            get { return GetLuaFeild("StrGuiComm").ToString(); }
        }

        public string SelectLevel
        {
            get { return GetLuaFeild("SelectLevel").ToString(); }
        }
        private YanJiaBattleData mYanJiaBattleData;
        public YanJiaBattleData YanJiaBattleData
        {
            get
            {
                return mYanJiaBattleData;
            }
            set
            {
                // Setting this clears the three other battle contexts, including
                // YanJTimesBattleData.
                mYanJiaBattleData = value;
                this.mMonstBattleData = null;
                this.mChessPiecesSlot = null;
                this.mYanJTimesBattleData = null;
            }
        }
        private YanJTimesBattleData mYanJTimesBattleData;
        public YanJTimesBattleData YanJTimesBattleData
        {
            get
            {
                return mYanJTimesBattleData;
            }
            set
            {
                // Clears the other three contexts, so a timed context never coexists with the
                // others through these setters.
                this.mYanJTimesBattleData = value;
                this.mMonstBattleData = null;
                this.mChessPiecesSlot = null;
                this.mYanJiaBattleData = null;
            }
        }
        private MonstBattleData mMonstBattleData;
        public MonstBattleData MonstBattleData
        {
            get
            {
                return mMonstBattleData;
            }
            set
            {
				// Clears the other three contexts, as YanJiaBattleData and YanJTimesBattleData do.
				this.mMonstBattleData = value;
				this.mChessPiecesSlot = null;
                this.mYanJiaBattleData = null;
                this.mYanJTimesBattleData = null;
            }
        }


        private ChessPiecesSlot mChessPiecesSlot;
        public ChessPiecesSlot ChessPiecesSlot
        {
            get
            {
                return mChessPiecesSlot;
            }
            set
            {
                // Clears only MonstBattleData and YanJiaBattleData, so a YanJTimesBattleData set
                // earlier survives a slot assignment.
                mChessPiecesSlot = value;
                this.mMonstBattleData = null;
                this.mYanJiaBattleData = null;
            }
        }

        #region 技能sink数值

        public int mClickSkill;
        public int mClickValue;
        public int mYanJia3NumBL;
        public int mYanJia3NumLEWW;
        public int mIsUpOneScoreStar;
        public int mFiveStep1Num;
        public int mCombosNum;
        public int mWoodenOneNum;
        public int mWoodenThreeNum;
        public int mWoodenNum5;
        public int mOpertional;
        public int mGetFallingObjects;
        public int mCrossDiamondExchange;
        public int mHengshuHuhuan;
        public int mShuLingHuHuan;
        public int mLevelFinish;
        public int mOpenTreasure;
        public int ProtectHeroSkill;
        public int m_nLianSkillID;
        public int m_nSkillTargetNum;
        public int m_nMonsterDead;

        #endregion

        #region Destiny技能数据
        public int mDesChessWall;
        public int mDesChessWall6;
        public int mDesChessWall11;

        public int mDesChessStrone;
        public int mDesChessStrone5;
        public int mDesChessStrone10;

        public int mDesChess0;

        public int mDesRed1;

        public int mDesZi1;
        public int mDesZi12;

        public int mDesChess3;

        public int mDesBlue1;
        public int mDesChess5;

        public int mDesItemIDCage1;
        public int mDesItemIDCage3;
        public int mDesItemIDPaper1;
        #endregion

        public MonstHp m_MosterSkillHP = null;
        public MonstBattleData m_MonstData = null;

        /// <summary>
        /// Static, so the value is shared by every DataManager instance.
        /// </summary>
        public static int OneChessScore = 10;
        public HeroSkillData mHeroSkillData;

        public int m_RoundFlat = 0;

        private bool m_IsPause = false;
        public bool IsPause
        {
            get { return m_IsPause; }
            set { m_IsPause = value; }
        }
        private bool m_IsGuidePause = false;
        public bool IsGuidePause
        {
            get { return m_IsGuidePause; }
            set { m_IsGuidePause = value; }
        }
        public bool isTriggerShiSan = false;

        public TimeSpan Remaintime;

        public List<CommonItem> getCommonList
        {
            get
            {
                return mCommonList;
            }
        }

        public List<SoundItem> mSoundList;
        public void InitMusic()
        {
            // Kept out of InitData, so mSoundList stays null until this is called.
            string str = GetJsonTable("Sound");
            mSoundList = JsonMapper.ToObject<List<SoundItem>>(str);
        }
        public bool IsStatePass = false;

        public DESTROY_TYPE NowDesType;
        public int ComboNumber;

        public Cache mCache;
        public void InitData()
        {
            // A cache table is read here too, but mCache is replaced only when the returned text
            // is non-empty; otherwise the previous mCache is kept.
            string tableStr = CallMethod("GetCacheTable")[0].ToString();

            if (!string.IsNullOrEmpty(tableStr))
            {
                mCache = JsonMapper.ToObject<Cache>(tableStr);
            }

            // Each table is fetched by name and replaces its list in full; the list order follows
            // the order of the JSON array.
            string str = GetJsonTable("Act1");
            mActList = JsonMapper.ToObject<List<ActItem>>(str);
            str = GetJsonTable("Common");
            mCommonList = JsonMapper.ToObject<List<CommonItem>>(str);
            str = GetJsonTable("BaseBoard");
            mBaseBoardList = JsonMapper.ToObject<List<BaseBoardItem>>(str);
            str = GetJsonTable("BaseMonster");
            mBaseMonsterList = JsonMapper.ToObject<List<BaseMonsterItem>>(str);
            str = GetJsonTable("YanJ");
            mYanJList = JsonMapper.ToObject<List<YanJItem>>(str);
            str = GetJsonTable("BaseHero");
            mBaseHeroList = JsonMapper.ToObject<List<BaseHeroItem>>(str);
            str = GetJsonTable("Lv");
            mLvList = JsonMapper.ToObject<List<LvItem>>(str);
            str = GetJsonTable("VictoryReq");
            mVictoryReqList = JsonMapper.ToObject<List<VictoryReqItem>>(str);
            str = GetJsonTable("Chapter");
            mChapterItemList = JsonMapper.ToObject<List<ChapterItem>>(str);
            str = GetJsonTable("DoubleHit");
            mDoubleHitList = JsonMapper.ToObject<List<DoubleHitItem>>(str);
            str = GetJsonTable("MSkill");
            mMSkillList = JsonMapper.ToObject<List<MSkillItem>>(str);
            str = GetJsonTable("Buff");
            mMSkillBuff = JsonMapper.ToObject<List<MSkillBuff>>(str);
            str = GetJsonTable("HeroSkill");
            mHeroSkillList = JsonMapper.ToObject<List<HeroSkillItem>>(str);
            str = GetJsonTable("MSkillGroup");
            mMonsterSkillGroupList = JsonMapper.ToObject<List<MonsterSkillGroupItem>>(str);
            str = GetJsonTable("BossAI");
            mListBossAI = JsonMapper.ToObject<List<BossAIItem>>(str);
            str = GetJsonTable("GuideCatalog");
            mGuideCatalogList = JsonMapper.ToObject<List<GuideCatalogItem>>(str);
            str = GetJsonTable("GuideDetails");
            mGuideDetailsList = JsonMapper.ToObject<List<GuideDetailsItem>>(str);
            str = GetJsonTable("SoulGrass");
            mSoulGrassList = JsonMapper.ToObject<List<SoulGrassItem>>(str);
            str = GetJsonTable("VIP");
            mVIPItemList = JsonMapper.ToObject<List<VIPItem>>(str);
            str = GetJsonTable("System");
            mSystemItemList = JsonMapper.ToObject<List<SystemItem>>(str);
        }


        public void SetBattleScorerCount(int Count)
        {
            // Needs mCache to be loaded by InitData or GetCacheTable first; the whole cache is
            // then serialized and sent back at once.
            mCache.BattleScorerCount = Count;
            SetCacheTable();
        }

        public void ChangeIsPause(bool state)
        {

            IsPause = state;
            // Passes the inverse of the pause flag, so pausing turns that effect off and resuming
            // turns it back on.
            Singleton<MainGameManager>.Instance.m_PlayingOperationWin.Seteff_YS_001(!state);
        }

        public void ChangeIsGuidePause(bool state)
        {
            IsGuidePause = state;
        }
        public void GetCacheTable()
        {
            string tableStr = string.Empty;
            tableStr = CallMethod("GetCacheTable")[0].ToString();
            // Unlike InitData, this parses the returned text without an empty check and always
            // rebuilds mHeroSkillData.
            mCache = JsonMapper.ToObject<Cache>(tableStr);

            mHeroSkillData = new HeroSkillData();

            mHeroSkillData.SkillMainID = GetRoleSkillId(1);
            // The skill in slot 1 is kept only if SkillManager accepts it as a main skill;
            // otherwise 0 marks that there is none.
            if (!SkillManager.Instance.IsMainSkill(mHeroSkillData.SkillMainID))
            {
                mHeroSkillData.SkillMainID = 0;
            }
            // Property types 1 to 4 fill ACT, Shen, ShengHF and Scored in that order; a missing
            // value reads as 0.
            mHeroSkillData.RolePropertyACT = GetRolePropertyValue(1);
            mHeroSkillData.RolePropertyShen = GetRolePropertyValue(2);
            mHeroSkillData.RolePropertyShengHF = GetRolePropertyValue(3);

            mHeroSkillData.RolePropertyScored = GetRolePropertyValue(4);
        }

        public void SetCacheTable()
        {
            // Serializes the whole cache and hands it to SetCacheTableValue, so any field changed
            // in mCache since loading is written back.
            string tableStr = JsonMapper.ToJson(mCache, false);
            CallMethod("SetCacheTableValue", tableStr);
        }

        /// <summary>
        /// Rebuilds the chess-to-item map first, so it is filled before PlayInfoData.MapReader
        /// runs.
        /// </summary>
        public void MapReader()
        {
            Util.Log("____________________________");
            GetDropItem();
            MainGameManager.PlayInfoData.MapReader();
        }

        #region API

        public string GetJsonTable(string configName)
        {
            // Returns the first result as text, or an empty string when the call gives nothing
            // back.
            object[] objs = CallMethod("GetJsonTable", configName);
            if (objs != null && objs.Length > 0)
            {
                return objs[0].ToString();
            }
            return string.Empty;
        }

        public void SetLuaFeild(string feildName, object feildValue)
        {
            Util.SetLuaFeild("DataManager", feildName, feildValue);
        }
        public object GetLuaFeild(string feildName)
        {
            return Util.GetLuaFeild("DataManager", feildName);
        }

        /// <summary>
        /// Every call through this helper targets the script-side DataManager module; the other
        /// wrappers name their module explicitly.
        /// </summary>
        protected object[] CallMethod(string func, params object[] args)
        {
            return Util.CallMethod("DataManager", func, args);
        }

        public int GetRoleLevel()
        {
            // Goes through LuaHelper.GetDataManager() rather than this instance to read the
            // current hero id.
            string heroId = LuaHelper.GetDataManager().CurHeroId;

            object[] objs = Util.CallMethod("RoleCore", "getRoleLevel", heroId);

            // An empty or null result reads as level 0, the same fallback most wrappers below use.
            if (objs == null || objs.Length == 0)
            {
                return 0;
            }
            object obj = objs[0];

            return Convert.ToInt32(obj);
        }

        public int GetVip()
        {
            object[] objs = Util.CallMethod("UserCore", "curVipLevel");
            if (objs == null || objs.Length == 0)
            {
                return 0;
            }
            object obj = objs[0];
            return Convert.ToInt32(obj);
        }

        public int GetItemCount(int ID)
        {
            object[] objs = Util.CallMethod("BagCore", "FindItemCount", ID);
            if (objs == null || objs.Length == 0)
            {
                return 0;
            }
            object obj = objs[0];
            return Convert.ToInt32(obj);
        }

        public int GetRolePropertyValue(int propertyType)
        {
            string heroId = LuaHelper.GetDataManager().CurHeroId;

            object[] objs = Util.CallMethod("RoleCore", "getRolePropertyValue", heroId, propertyType);

            if (objs == null || objs.Length == 0)
            {
                return 0;
            }
            object obj = objs[0];

            return Convert.ToInt32(obj);
        }
        /// <summary>
        /// 获取主技能排序编号
        /// </summary>
        /// <returns></returns>
        public int GetRoleSkillId(int index)
        {
            string heroId = LuaHelper.GetDataManager().CurHeroId;

            object[] objs = Util.CallMethod("RoleCore", "getSkillId", heroId, index);

            if (objs == null || objs.Length == 0)
            {
                return 0;
            }
            object obj = objs[0];

            return Convert.ToInt32(obj);
        }

        /// <summary>
        /// 演习获取激活的技能
        /// </summary>
        /// <returns></returns>
        public List<int> GetRoleActiveSkills()
        {
            string heroId = LuaHelper.GetDataManager().CurHeroId;

            List<int> arrList = new List<int>();

            // Queries slots 1 to 4 and skips those that return -1. Example: results 101, -1, 205
            // and -1 give [101, 205].
            for (int i = 1; i < 5; i++)
            {
                int result = Convert.ToInt32(Util.CallMethod("RoleCore", "getActiveSkills", heroId, i)[0]);

                if(result != -1) arrList.Add(result);

            }

            return arrList;
        }

        public int GetRoleSkillCount()
        {
            string heroId = LuaHelper.GetDataManager().CurHeroId;

            object[] objs = Util.CallMethod("RoleCore", "getSkillCount", heroId);

            if (objs == null || objs.Length == 0)
            {
                return 0;
            }
            object obj = objs[0];

            return Convert.ToInt32(obj);
        }

        public List<int> GetRoleEquipLevel(int ID)
        {
            // Defaults to four zeros. This method takes the role ID as an argument instead of
            // reading CurHeroId.
            List<int> arrList = new List<int>() { 0, 0, 0, 0 };

            object[] objs = Util.CallMethod("RoleCore", "getRoleAllEquipLevel", ID);

            if (objs == null || objs.Length == 0)
            {
                return arrList;
            }
            // The first result is a flag; only when it is true are the next four results read as
            // levels, so at least five values must then be returned.
            if (Convert.ToBoolean(objs[0]))
            {
                for (int i = 0; i < 4; i++)
                {
                    arrList[i] = Convert.ToInt32(objs[i + 1]);
                }
            }
            else
            {
                return arrList;
            }
            return arrList;
        }

        public bool CheckskillIsActive(int index)
        {
            string heroId = LuaHelper.GetDataManager().CurHeroId;

            // The index is the skill slot; an empty result reads as inactive.
            object[] objs = Util.CallMethod("RoleCore", "skillIsActive", heroId, index);

            if (objs == null || objs.Length == 0)
            {
                return false;
            }
            object obj = objs[0];
            return Convert.ToBoolean(obj);
        }

        public bool HasSdkExit()
        {
            // An empty result reads as false.
            object[] objs = Util.CallMethod("LoginWin", "hasSdkExit");

            if (objs == null || objs.Length == 0)
            {
                return false;
            }
            object obj = objs[0];
            return Convert.ToBoolean(obj);
        }

        /// <summary>
        ///英雄推荐
        /// </summary>
        /// <returns></returns>
        public int hasRecommendRole()
        {
            object[] objs = Util.CallMethod("RoleCore", "hasRecommendRole");
            if (objs == null || objs.Length == 0)
            {
                return 0;
            }
            object obj = objs[0];
            // Maps the script boolean to 1 or 0 for callers that expect an int.
            if (Convert.ToBoolean(obj))
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
 

        #region 棋子转道具
        /// <summary>
        /// Maps drop chess types to item IDs; it stays empty until MapReader or GetDropItem fills
        /// it.
        /// </summary>
        public Dictionary<ChessType, int> DicGetDropOrItem = new Dictionary<ChessType, int>();

        public void GetDropItem()
        {
            // Cleared first because Dictionary.Add throws on a duplicate key, so this can run more
            // than once.
            DicGetDropOrItem.Clear();

            DicGetDropOrItem.Add(ChessType.AmomiDropChess, 3106001);
            DicGetDropOrItem.Add(ChessType.EscaladeDropChess, 3106002);
            DicGetDropOrItem.Add(ChessType.WakanDropChess, 3106003);
            DicGetDropOrItem.Add(ChessType.CoatDropChess, 3106101);
            DicGetDropOrItem.Add(ChessType.CoatDropChessNo, 3106102); 
        }

        public int GetItemID(ChessType Type)
        {
            // Returns 0 for an unmapped type, which includes every type before GetDropItem has
            // run.
            if (DicGetDropOrItem.ContainsKey(Type))
            {
                return DicGetDropOrItem[Type];
            }

            return 0;
        }
        #endregion

        /// <summary>
        /// 战斗结束
        /// </summary>
        public void ClearClickObj()
        {
            // Nulling YanJiaBattleData already clears all other contexts through its setter; the
            // next two lines leave all four null in any case.
            YanJiaBattleData = null;
            MonstBattleData = null;
            ChessPiecesSlot = null;
        }





        /// <summary>
        /// 道具金币
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public int GetItemGold(int ID)
        {
            // Calls GetItemGlod on the DataManager module directly through Util; the result guard
            // checks only the length.
            object[] objs = Util.CallMethod("DataManager", "GetItemGlod", ID);

            if (objs.Length == 0)
            {
                return 0;
            }
            object obj = objs[0];
            return Convert.ToInt32(obj);
        }

        /// <summary>
        /// 账号名
        /// </summary>
        /// <returns></returns>
        public string GetUserName()
        {
            object[] objs = Util.CallMethod("UserCore", "getUserName");

            // An empty result gives an empty name; otherwise the first value is converted to text.
            if (objs.Length == 0)
            {
                return string.Empty;
            }
            object obj = objs[0];
            return obj.ToString();
        }

        /// <summary>
        /// 开放关卡
        /// </summary>
        /// <returns></returns>
        public int GetOpenStageID()
        {
            object[] objs = Util.CallMethod("StageCore", "GetOpenStageID");

            // Falls back to stage 1001 when the call returns nothing.
            if (objs == null || objs.Length == 0)
            {
                return 1001;
            }
            object obj = objs[0];
            return Convert.ToInt32(obj);
        }

        public void setNoticeType(int Num)
        {
            // The constant 1 is always passed ahead of Num.
            Util.CallMethod("ShareUtil", "setNoticeType", 1, Num);
        }

        public void BuyItemFromOther(int id)
        {
            Util.CallMethod("ShopWin", "BuyItemFromOther", id);
        }

        public void IsPlaying(bool Tag)
        {
            // Forwards the flag to the script-side SetPlaying.
            Util.CallMethod("DataManager", "SetPlaying", Tag);
        }

        public void SetFailCause(int Tag, string Str)
        {
            // Passes the tag and text through unchanged to the script-side SetFailCause.
            Util.CallMethod("DataManager", "SetFailCause", Tag, Str);
        }

        public void LogingExitGame()
        {
            Util.CallMethod("LoginWin", "ExitGameWinTag");
        }

        /// <summary>
        /// 检查窗口是否开启
        /// </summary>
        /// <returns></returns>
        public bool GetHaveWin(string Str)
        {
            // Asks SceneManager whether the named panel is open; an empty result reads as false.
            object[] objs = Util.CallMethod("SceneManager", "PanelWinIsTrue", Str);

            if (objs == null || objs.Length == 0)
            {
                return false;
            }
            object obj = objs[0];
            return Convert.ToBoolean(obj);
        }
        #endregion
    }
}
