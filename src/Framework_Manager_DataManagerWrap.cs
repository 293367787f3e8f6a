/// <summary>
/// Exposes Framework.Manager.DataManager to Lua scripts through the LuaScriptMgr binding layer.
/// Register builds one table of callable methods and one table of field accessors, each pairing a
/// Lua-visible name with a static callback, and hands both to LuaScriptMgr.RegisterLib under the
/// name Framework.Manager.DataManager. Each callback receives the Lua state pointer, reads its
/// inputs from fixed stack slots, touches the DataManager member of the same name, and returns how
/// many values it left on the stack. Instance getters take the object from slot 1; setters take the
/// object from slot 1 and the new value from slot 3; methods check their argument count and then
/// read self and arguments in order. The wrapper holds no state of its own beyond the cached class
/// type, so every read and write goes straight to the live DataManager object.
/// </summary>
public class Framework_Manager_DataManagerWrap {
	public Framework_Manager_DataManagerWrap () {}

	/// <summary>
	/// Cached System.Type of DataManager, set once by the static initializer and handed back
	/// unchanged by GetClassType on each call, so scripts asking for the type never trigger a fresh
	/// typeof lookup.
	/// </summary>
	static System.Type classType = typeof(Framework.Manager.DataManager);

	/// <summary>
	/// Must run against a live Lua state before any script touches Framework.Manager.DataManager;
	/// the callbacks below are private to this class and become reachable from Lua only through the
	/// two tables built here.
	/// </summary>
	public static void Register(System.IntPtr L) {
		// Lua-callable names mapped to callbacks. The Lua name and the C# method are tied together
		// only by this table, so renaming a callback without its entry, or the reverse, silently
		// changes what scripts can call. New, GetClassType and __eq sit beside the DataManager
		// methods; __eq is the metamethod Lua consults when two values are compared with ==.
		LuaMethod[] regs = new LuaMethod[]{
			new LuaMethod("InitMusic", InitMusic),
			new LuaMethod("InitData", InitData),
			new LuaMethod("SetBattleScorerCount", SetBattleScorerCount),
			new LuaMethod("ChangeIsPause", ChangeIsPause),
			new LuaMethod("ChangeIsGuidePause", ChangeIsGuidePause),
			new LuaMethod("GetCacheTable", GetCacheTable),
			new LuaMethod("SetCacheTable", SetCacheTable),
			new LuaMethod("MapReader", MapReader),
			new LuaMethod("GetJsonTable", GetJsonTable),
			new LuaMethod("SetLuaFeild", SetLuaFeild),
			new LuaMethod("GetLuaFeild", GetLuaFeild),
			new LuaMethod("GetRoleLevel", GetRoleLevel),
			new LuaMethod("GetVip", GetVip),
			new LuaMethod("GetItemCount", GetItemCount),
			new LuaMethod("GetRolePropertyValue", GetRolePropertyValue),
			new LuaMethod("GetRoleSkillId", GetRoleSkillId),
			new LuaMethod("GetRoleActiveSkills", GetRoleActiveSkills),
			new LuaMethod("GetRoleSkillCount", GetRoleSkillCount),
			new LuaMethod("GetRoleEquipLevel", GetRoleEquipLevel),
			new LuaMethod("CheckskillIsActive", CheckskillIsActive),
			new LuaMethod("hasRecommendRole", hasRecommendRole),
			new LuaMethod("GetDropItem", GetDropItem),
			new LuaMethod("GetItemID", GetItemID),
			new LuaMethod("ClearClickObj", ClearClickObj),
			new LuaMethod("GetItemGold", GetItemGold),
			new LuaMethod("GetUserName", GetUserName),
			new LuaMethod("GetOpenStageID", GetOpenStageID),
			new LuaMethod("setNoticeType", setNoticeType),
			new LuaMethod("BuyItemFromOther", BuyItemFromOther),
			new LuaMethod("IsPlaying", IsPlaying),
			new LuaMethod("SetFailCause", SetFailCause),
			new LuaMethod("LogingExitGame", LogingExitGame),
			new LuaMethod("GetHaveWin", GetHaveWin),
			new LuaMethod("New", _CreateFramework_Manager_DataManager),
			new LuaMethod("GetClassType", GetClassType),
			new LuaMethod("__eq", Lua_Eq),
		};

		// Field accessors as (name, getter, setter). A null setter leaves a field read-only from
		// Lua: CurHeroId, SelectSubLevel, StrGuiCommStr and SelectLevel are registered with null
		// here, so scripts can read them but have no callback for assigning them. Adding a field
		// means adding a getter, usually a setter, and an entry in this table.
		LuaField[] fields = new LuaField[]{
			new LuaField("OneChessScore", get_OneChessScore, set_OneChessScore),
			new LuaField("mSoundList", get_mSoundList, set_mSoundList),
			new LuaField("mActList", get_mActList, set_mActList),
			new LuaField("mCommonList", get_mCommonList, set_mCommonList),
			new LuaField("mBaseBoardList", get_mBaseBoardList, set_mBaseBoardList),
			new LuaField("mBaseMonsterList", get_mBaseMonsterList, set_mBaseMonsterList),
			new LuaField("mYanJList", get_mYanJList, set_mYanJList),
			new LuaField("mBaseHeroList", get_mBaseHeroList, set_mBaseHeroList),
			new LuaField("mLvList", get_mLvList, set_mLvList),
			new LuaField("mVictoryReqList", get_mVictoryReqList, set_mVictoryReqList),
			new LuaField("mChapterItemList", get_mChapterItemList, set_mChapterItemList),
			new LuaField("mDoubleHitList", get_mDoubleHitList, set_mDoubleHitList),
			new LuaField("mMSkillList", get_mMSkillList, set_mMSkillList),
			new LuaField("mMSkillBuff", get_mMSkillBuff, set_mMSkillBuff),
			new LuaField("mMonsterSkillGroupList", get_mMonsterSkillGroupList, set_mMonsterSkillGroupList),
			new LuaField("mListBossAI", get_mListBossAI, set_mListBossAI),
			new LuaField("mHeroSkillList", get_mHeroSkillList, set_mHeroSkillList),
			new LuaField("mGuideCatalogList", get_mGuideCatalogList, set_mGuideCatalogList),
			new LuaField("mGuideDetailsList", get_mGuideDetailsList, set_mGuideDetailsList),
			new LuaField("mSoulGrassList", get_mSoulGrassList, set_mSoulGrassList),
			new LuaField("mVIPItemList", get_mVIPItemList, set_mVIPItemList),
			new LuaField("mSystemItemList", get_mSystemItemList, set_mSystemItemList),
			new LuaField("mCache", get_mCache, set_mCache),
			new LuaField("DicGetDropOrItem", get_DicGetDropOrItem, set_DicGetDropOrItem),
			new LuaField("mClickSkill", get_mClickSkill, set_mClickSkill),
			new LuaField("mClickValue", get_mClickValue, set_mClickValue),
			new LuaField("mYanJia3NumBL", get_mYanJia3NumBL, set_mYanJia3NumBL),
			new LuaField("mYanJia3NumLEWW", get_mYanJia3NumLEWW, set_mYanJia3NumLEWW),
			new LuaField("mIsUpOneScoreStar", get_mIsUpOneScoreStar, set_mIsUpOneScoreStar),
			new LuaField("mFiveStep1Num", get_mFiveStep1Num, set_mFiveStep1Num),
			new LuaField("mCombosNum", get_mCombosNum, set_mCombosNum),
			new LuaField("mWoodenOneNum", get_mWoodenOneNum, set_mWoodenOneNum),
			new LuaField("mWoodenThreeNum", get_mWoodenThreeNum, set_mWoodenThreeNum),
			new LuaField("mWoodenNum5", get_mWoodenNum5, set_mWoodenNum5),
			new LuaField("mOpertional", get_mOpertional, set_mOpertional),
			new LuaField("mGetFallingObjects", get_mGetFallingObjects, set_mGetFallingObjects),
			new LuaField("mCrossDiamondExchange", get_mCrossDiamondExchange, set_mCrossDiamondExchange),
			new LuaField("mHengshuHuhuan", get_mHengshuHuhuan, set_mHengshuHuhuan),
			new LuaField("mShuLingHuHuan", get_mShuLingHuHuan, set_mShuLingHuHuan),
			new LuaField("mLevelFinish", get_mLevelFinish, set_mLevelFinish),
			new LuaField("mOpenTreasure", get_mOpenTreasure, set_mOpenTreasure),
			new LuaField("ProtectHeroSkill", get_ProtectHeroSkill, set_ProtectHeroSkill),
			new LuaField("m_nLianSkillID", get_m_nLianSkillID, set_m_nLianSkillID),
			new LuaField("m_nSkillTargetNum", get_m_nSkillTargetNum, set_m_nSkillTargetNum),
			new LuaField("m_nMonsterDead", get_m_nMonsterDead, set_m_nMonsterDead),
			new LuaField("mDesChessWall", get_mDesChessWall, set_mDesChessWall),
			new LuaField("mDesChessWall6", get_mDesChessWall6, set_mDesChessWall6),
			new LuaField("mDesChessWall11", get_mDesChessWall11, set_mDesChessWall11),
			new LuaField("mDesChessStrone", get_mDesChessStrone, set_mDesChessStrone),
			new LuaField("mDesChessStrone5", get_mDesChessStrone5, set_mDesChessStrone5),
			new LuaField("mDesChessStrone10", get_mDesChessStrone10, set_mDesChessStrone10),
			new LuaField("mDesChess0", get_mDesChess0, set_mDesChess0),
			new LuaField("mDesRed1", get_mDesRed1, set_mDesRed1),
			new LuaField("mDesZi1", get_mDesZi1, set_mDesZi1),
			new LuaField("mDesZi12", get_mDesZi12, set_mDesZi12),
			new LuaField("mDesChess3", get_mDesChess3, set_mDesChess3),
			new LuaField("mDesBlue1", get_mDesBlue1, set_mDesBlue1),
			new LuaField("mDesChess5", get_mDesChess5, set_mDesChess5),
			new LuaField("mDesItemIDCage1", get_mDesItemIDCage1, set_mDesItemIDCage1),
			new LuaField("mDesItemIDCage3", get_mDesItemIDCage3, set_mDesItemIDCage3),
			new LuaField("mDesItemIDPaper1", get_mDesItemIDPaper1, set_mDesItemIDPaper1),
			new LuaField("m_MosterSkillHP", get_m_MosterSkillHP, set_m_MosterSkillHP),
			new LuaField("m_MonstData", get_m_MonstData, set_m_MonstData),
			new LuaField("m_RoundFlat", get_m_RoundFlat, set_m_RoundFlat),
			new LuaField("mHeroSkillData", get_mHeroSkillData, set_mHeroSkillData),
			new LuaField("isTriggerShiSan", get_isTriggerShiSan, set_isTriggerShiSan),
			new LuaField("Remaintime", get_Remaintime, set_Remaintime),
			new LuaField("IsStatePass", get_IsStatePass, set_IsStatePass),
			new LuaField("NowDesType", get_NowDesType, set_NowDesType),
			new LuaField("ComboNumber", get_ComboNumber, set_ComboNumber),
			new LuaField("CurHeroId", get_CurHeroId, null),
			new LuaField("SelectSubLevel", get_SelectSubLevel, null),
			new LuaField("StrGuiCommStr", get_StrGuiCommStr, null),
			new LuaField("SelectLevel", get_SelectLevel, null),
			new LuaField("YanJiaBattleData", get_YanJiaBattleData, set_YanJiaBattleData),
			new LuaField("YanJTimesBattleData", get_YanJTimesBattleData, set_YanJTimesBattleData),
			new LuaField("MonstBattleData", get_MonstBattleData, set_MonstBattleData),
			new LuaField("ChessPiecesSlot", get_ChessPiecesSlot, set_ChessPiecesSlot),
			new LuaField("IsPause", get_IsPause, set_IsPause),
			new LuaField("IsGuidePause", get_IsGuidePause, set_IsGuidePause),
		};

		// Publishes both tables under the dotted name Framework.Manager.DataManager, with
		// DataManager as the type to match and Framework.Core.View passed as the parent type. The
		// same dotted string appears in every GetUnityObjectSelf call below, so changing it here
		// means changing it there as well.
		LuaScriptMgr.RegisterLib(L, "Framework.Manager.DataManager", typeof(Framework.Manager.DataManager), regs, fields, typeof(Framework.Core.View));
	}

	/// <summary>
	/// Bound to the Lua name New, yet it never builds an object: calling New from a script raises a
	/// Lua error with this message, so DataManager instances reach Lua only when C# code pushes an
	/// existing one.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateFramework_Manager_DataManager(System.IntPtr L) {
		// luaL_error raises a Lua error and does not return normally, so the return 0 that follows
		// exists to satisfy the C# compiler rather than to report a result.
		LuaInterface.LuaDLL.luaL_error(L, "Framework.Manager.DataManager class does not have a constructor function");
		return 0;
	}

	/// <summary>
	/// Pushes the cached System.Type so a script can hand DataManager's type to C# APIs that take a
	/// Type; returns 1 because exactly one value is left on the stack.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L) {
		LuaScriptMgr.Push(L, classType);
		return 1;
	}

	/// <summary>
	/// OneChessScore is static, so this getter never reads slot 1 and needs no instance or nil
	/// check; indexing it through the class table or through any instance yields the same
	/// class-wide value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_OneChessScore(System.IntPtr L) {
		LuaScriptMgr.Push(L, Framework.Manager.DataManager.OneChessScore);
		return 1;
	}

	/// <summary>
	/// Pattern shared by every instance getter below: slot 1 holds the object Lua indexed, the
	/// member is pushed, and 1 is returned as the result count. mSoundList is stored by its setter
	/// as List&lt;SoundItem&gt; and is pushed with PushObject, the call this wrapper uses for
	/// collections and class-typed members.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_mSoundList(System.IntPtr L) {
		// GetLuaObject hands back the C# object behind slot 1; a null result is the case the check
		// below treats as a missing instance.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		// A null instance is turned into a Lua error here so the script sees a message naming the
		// member instead of reaching obj.mSoundList with a null reference.
		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			// The message depends on what sat in slot 1: a Lua table gets the unknown-member
			// wording, any other type, nil included, gets the nil-index wording that mirrors Lua's
			// own message for indexing nil.
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				// luaL_error does not return normally, so neither branch falls through to the push
				// with a null obj.
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mSoundList");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mSoundList on a nil value");
			}
		}

		// Reached only with a non-null obj; the single pushed value matches the 1 returned on the
		// next line.
		LuaScriptMgr.PushObject(L, obj.mSoundList);
		return 1;
	}

	/// <summary>
	/// Returns the List&lt;ActItem&gt; that set_mActList stores, via PushObject. Both error strings
	/// spell out mActList so a script failure names the member being read; a copied getter needs
	/// both strings renamed.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_mActList(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mActList");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mActList on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.mActList);
		return 1;
	}

	/// <summary>
	/// Pushes mCommonList, stored as List&lt;CommonItem&gt; by set_mCommonList, with PushObject; a
	/// nil or table in slot 1 is reported with the two messages below before any member access
	/// happens.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_mCommonList(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mCommonList");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mCommonList on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.mCommonList);
		return 1;
	}

	/// <summary>
	/// Reads mBaseBoardList, the List&lt;BaseBoardItem&gt; that set_mBaseBoardList assigns, and
	/// pushes it with PushObject; the getter leaves the list as it is, adding or removing nothing.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_mBaseBoardList(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mBaseBoardList");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mBaseBoardList on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.mBaseBoardList);
		return 1;
	}

	/// <summary>
	/// Pushes mBaseMonsterList, which set_mBaseMonsterList stores as List&lt;BaseMonsterItem&gt;;
	/// same slot 1 check and PushObject push as the other list getters.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_mBaseMonsterList(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mBaseMonsterList");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mBaseMonsterList on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.mBaseMonsterList);
		return 1;
	}

	/// <summary>
	/// Returns mYanJList, the List&lt;YanJItem&gt; assigned by set_mYanJList, through PushObject.
	/// The name is used as it stands in both messages and in the field table.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_mYanJList(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mYanJList");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mYanJList on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.mYanJList);
		return 1;
	}

	/// <summary>
	/// Pushes mBaseHeroList, stored by its setter as List&lt;BaseHeroItem&gt;; slot 1 must hold a
	/// DataManager, otherwise the table or nil message below is raised.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_mBaseHeroList(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mBaseHeroList");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mBaseHeroList on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.mBaseHeroList);
		return 1;
	}

	/// <summary>
	/// Reads mLvList, the List&lt;LvItem&gt; that set_mLvList writes, and returns it with
	/// PushObject as the single result.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_mLvList(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mLvList");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mLvList on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.mLvList);
		return 1;
	}

	/// <summary>
	/// Pushes mVictoryReqList, typed List&lt;VictoryReqItem&gt; by its setter, using PushObject;
	/// the getter adds no filtering or conversion of its own.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_mVictoryReqList(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mVictoryReqList");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mVictoryReqList on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.mVictoryReqList);
		return 1;
	}

	/// <summary>
	/// Returns mChapterItemList, stored as List&lt;ChapterItem&gt;, through PushObject after the
	/// standard null instance check on slot 1.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_mChapterItemList(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mChapterItemList");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mChapterItemList on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.mChapterItemList);
		return 1;
	}

	/// <summary>
	/// Pushes mDoubleHitList, which set_mDoubleHitList assigns as List&lt;DoubleHitItem&gt;; errors
	/// name mDoubleHitList so they point to this accessor.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_mDoubleHitList(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mDoubleHitList");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mDoubleHitList on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.mDoubleHitList);
		return 1;
	}

	/// <summary>
	/// Reads mMSkillList, the List&lt;MSkillItem&gt; its setter writes, and pushes it with
	/// PushObject as one result.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_mMSkillList(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mMSkillList");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mMSkillList on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.mMSkillList);
		return 1;
	}

	/// <summary>
	/// Pushes mMSkillBuff, a List&lt;MSkillBuff&gt; per its setter; the element type and the member
	/// share the name MSkillBuff, but only the list itself is pushed here.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_mMSkillBuff(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mMSkillBuff");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mMSkillBuff on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.mMSkillBuff);
		return 1;
	}

	/// <summary>
	/// Returns mMonsterSkillGroupList, the List&lt;MonsterSkillGroupItem&gt; written by its setter,
	/// using PushObject after the slot 1 check.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_mMonsterSkillGroupList(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mMonsterSkillGroupList");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mMonsterSkillGroupList on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.mMonsterSkillGroupList);
		return 1;
	}

	/// <summary>
	/// Pushes mListBossAI, stored by set_mListBossAI as List&lt;BossAIItem&gt;; the list goes out
	/// whole through PushObject.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_mListBossAI(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mListBossAI");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mListBossAI on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.mListBossAI);
		return 1;
	}

	/// <summary>
	/// Reads mHeroSkillList, typed List&lt;HeroSkillItem&gt; by its setter. It is a separate member
	/// from mHeroSkillData, which has its own getter and setter further down.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_mHeroSkillList(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mHeroSkillList");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mHeroSkillList on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.mHeroSkillList);
		return 1;
	}

	/// <summary>
	/// Pushes mGuideCatalogList, the List&lt;GuideCatalogItem&gt; its setter assigns, through
	/// PushObject as a single value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_mGuideCatalogList(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mGuideCatalogList");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mGuideCatalogList on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.mGuideCatalogList);
		return 1;
	}

	/// <summary>
	/// Returns mGuideDetailsList, stored as List&lt;GuideDetailsItem&gt;; same nil and table
	/// handling as every other instance getter.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_mGuideDetailsList(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mGuideDetailsList");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mGuideDetailsList on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.mGuideDetailsList);
		return 1;
	}

	/// <summary>
	/// Pushes mSoulGrassList, which set_mSoulGrassList writes as List&lt;SoulGrassItem&gt;, using
	/// PushObject.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_mSoulGrassList(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mSoulGrassList");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mSoulGrassList on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.mSoulGrassList);
		return 1;
	}

	/// <summary>
	/// Reads mVIPItemList, the List&lt;VIPItem&gt; its setter stores, and pushes it with PushObject
	/// after confirming slot 1 holds an instance.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_mVIPItemList(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mVIPItemList");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mVIPItemList on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.mVIPItemList);
		return 1;
	}

	/// <summary>
	/// Pushes mSystemItemList, typed List&lt;SystemItem&gt; by its setter; last of the list-valued
	/// members exposed through PushObject.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_mSystemItemList(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mSystemItemList");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mSystemItemList on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.mSystemItemList);
		return 1;
	}

	/// <summary>
	/// Returns mCache, a Framework.Manager.Cache object per its setter, with PushObject. The
	/// instance methods GetCacheTable and SetCacheTable are registered separately in the method
	/// table.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_mCache(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mCache");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mCache on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.mCache);
		return 1;
	}

	/// <summary>
	/// Pushes DicGetDropOrItem, the dictionary keyed by FendaFen.ChessType that its setter assigns,
	/// through PushObject as one value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_DicGetDropOrItem(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name DicGetDropOrItem");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index DicGetDropOrItem on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.DicGetDropOrItem);
		return 1;
	}

	/// <summary>
	/// First scalar getter: mClickSkill is the int its setter writes, and it goes out through Push,
	/// the overload this wrapper uses for numbers, booleans and strings, so Lua receives a plain
	/// number.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_mClickSkill(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mClickSkill");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mClickSkill on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.mClickSkill);
		return 1;
	}

	/// <summary>
	/// Pushes the int mClickValue with Push; values written back through set_mClickValue are
	/// truncated to int, so a script that stores 2.5 reads 2 here.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_mClickValue(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mClickValue");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mClickValue on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.mClickValue);
		return 1;
	}

	/// <summary>
	/// Returns the int mYanJia3NumBL via Push after the slot 1 instance check.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_mYanJia3NumBL(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mYanJia3NumBL");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mYanJia3NumBL on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.mYanJia3NumBL);
		return 1;
	}

	/// <summary>
	/// Pushes the int mYanJia3NumLEWW with Push; it is a separate counter from mYanJia3NumBL even
	/// though both share a prefix.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_mYanJia3NumLEWW(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mYanJia3NumLEWW");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mYanJia3NumLEWW on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.mYanJia3NumLEWW);
		return 1;
	}

	/// <summary>
	/// Returns mIsUpOneScoreStar, which its setter stores as an int rather than a bool, so Lua
	/// receives a number here; in Lua, 0 counts as true in a condition.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_mIsUpOneScoreStar(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mIsUpOneScoreStar");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mIsUpOneScoreStar on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.mIsUpOneScoreStar);
		return 1;
	}

	/// <summary>
	/// Pushes the int mFiveStep1Num with Push after the standard nil and table checks on slot 1.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_mFiveStep1Num(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mFiveStep1Num");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mFiveStep1Num on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.mFiveStep1Num);
		return 1;
	}

	/// <summary>
	/// Returns the int mCombosNum. ComboNumber further down is another int member with its own
	/// getter and setter, and this accessor reads only mCombosNum.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_mCombosNum(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mCombosNum");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mCombosNum on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.mCombosNum);
		return 1;
	}

	/// <summary>
	/// Pushes the int mWoodenOneNum with Push as the single result.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_mWoodenOneNum(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mWoodenOneNum");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mWoodenOneNum on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.mWoodenOneNum);
		return 1;
	}

	/// <summary>
	/// Returns the int mWoodenThreeNum via Push; each of the Wooden counters has its own accessor
	/// pair and none reads another.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_mWoodenThreeNum(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mWoodenThreeNum");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mWoodenThreeNum on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.mWoodenThreeNum);
		return 1;
	}

	/// <summary>
	/// Pushes the int mWoodenNum5 with Push after checking that slot 1 holds an instance.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_mWoodenNum5(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mWoodenNum5");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mWoodenNum5 on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.mWoodenNum5);
		return 1;
	}

	/// <summary>
	/// Returns the int mOpertional via Push; the member name is used as spelled in the field table
	/// and the error strings.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_mOpertional(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mOpertional");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mOpertional on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.mOpertional);
		return 1;
	}

	/// <summary>
	/// Pushes the int mGetFallingObjects with Push; despite the name it is a plain int field, not a
	/// method call.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_mGetFallingObjects(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mGetFallingObjects");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mGetFallingObjects on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.mGetFallingObjects);
		return 1;
	}

	/// <summary>
	/// Returns the int mCrossDiamondExchange with Push as one value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_mCrossDiamondExchange(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mCrossDiamondExchange");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mCrossDiamondExchange on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.mCrossDiamondExchange);
		return 1;
	}

	/// <summary>
	/// Pushes the int mHengshuHuhuan via Push after the slot 1 check.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_mHengshuHuhuan(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mHengshuHuhuan");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mHengshuHuhuan on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.mHengshuHuhuan);
		return 1;
	}

	/// <summary>
	/// Returns the int mShuLingHuHuan with Push; the name stands as written and is unrelated in
	/// code to mHengshuHuhuan.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_mShuLingHuHuan(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mShuLingHuHuan");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mShuLingHuHuan on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.mShuLingHuHuan);
		return 1;
	}

	/// <summary>
	/// Pushes the int mLevelFinish with Push; the setter writes an int, so scripts see a number
	/// rather than a boolean.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_mLevelFinish(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mLevelFinish");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mLevelFinish on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.mLevelFinish);
		return 1;
	}

	/// <summary>
	/// Returns the int mOpenTreasure via Push after the standard instance check.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_mOpenTreasure(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mOpenTreasure");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mOpenTreasure on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.mOpenTreasure);
		return 1;
	}

	/// <summary>
	/// Pushes the int ProtectHeroSkill with Push; unlike most members here its name has no m
	/// prefix, and the field table uses it exactly as spelled.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ProtectHeroSkill(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name ProtectHeroSkill");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index ProtectHeroSkill on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ProtectHeroSkill);
		return 1;
	}

	/// <summary>
	/// Returns the int m_nLianSkillID with Push as a single value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_m_nLianSkillID(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name m_nLianSkillID");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index m_nLianSkillID on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_nLianSkillID);
		return 1;
	}

	/// <summary>
	/// Pushes the int m_nSkillTargetNum with Push after the slot 1 check.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_m_nSkillTargetNum(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name m_nSkillTargetNum");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index m_nSkillTargetNum on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_nSkillTargetNum);
		return 1;
	}

	/// <summary>
	/// Returns the int m_nMonsterDead via Push; its setter stores an int, so it is a number from
	/// Lua's point of view.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_m_nMonsterDead(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name m_nMonsterDead");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index m_nMonsterDead on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_nMonsterDead);
		return 1;
	}

	/// <summary>
	/// Pushes the int mDesChessWall with Push. The mDes members that follow are independent int
	/// fields, each with its own getter and setter.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_mDesChessWall(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mDesChessWall");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mDesChessWall on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.mDesChessWall);
		return 1;
	}

	/// <summary>
	/// Returns the int mDesChessWall6 with Push; the trailing 6 is part of the name, and this
	/// accessor shares nothing with mDesChessWall.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_mDesChessWall6(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mDesChessWall6");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mDesChessWall6 on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.mDesChessWall6);
		return 1;
	}

	/// <summary>
	/// Pushes the int mDesChessWall11 with Push after confirming slot 1 holds a DataManager.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_mDesChessWall11(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mDesChessWall11");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mDesChessWall11 on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.mDesChessWall11);
		return 1;
	}

	/// <summary>
	/// Returns the int mDesChessStrone with Push; the name is used as it stands in every string and
	/// table entry.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_mDesChessStrone(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mDesChessStrone");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mDesChessStrone on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.mDesChessStrone);
		return 1;
	}

	/// <summary>
	/// Pushes the int mDesChessStrone5 via Push as one result.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_mDesChessStrone5(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mDesChessStrone5");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mDesChessStrone5 on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.mDesChessStrone5);
		return 1;
	}

	/// <summary>
	/// Returns the int mDesChessStrone10 with Push after the standard nil and table checks.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_mDesChessStrone10(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mDesChessStrone10");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mDesChessStrone10 on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.mDesChessStrone10);
		return 1;
	}

	/// <summary>
	/// Pushes the int mDesChess0 with Push; the 0 is part of the member name, not an index.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_mDesChess0(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mDesChess0");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mDesChess0 on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.mDesChess0);
		return 1;
	}

	/// <summary>
	/// Returns the int mDesRed1 via Push as the single result.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_mDesRed1(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mDesRed1");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mDesRed1 on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.mDesRed1);
		return 1;
	}

	/// <summary>
	/// Pushes the int mDesZi1 with Push after the slot 1 instance check.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_mDesZi1(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mDesZi1");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mDesZi1 on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.mDesZi1);
		return 1;
	}

	/// <summary>
	/// Returns the int mDesZi12 with Push; it is a separate field from mDesZi1 and has its own
	/// setter.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_mDesZi12(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mDesZi12");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mDesZi12 on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.mDesZi12);
		return 1;
	}

	/// <summary>
	/// Pushes the int mDesChess3 with Push as one value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_mDesChess3(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mDesChess3");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mDesChess3 on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.mDesChess3);
		return 1;
	}

	/// <summary>
	/// Returns the int mDesBlue1 via Push after checking slot 1.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_mDesBlue1(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mDesBlue1");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mDesBlue1 on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.mDesBlue1);
		return 1;
	}

	/// <summary>
	/// Pushes the int mDesChess5 with Push; same shape as mDesChess0 and mDesChess3.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_mDesChess5(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mDesChess5");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mDesChess5 on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.mDesChess5);
		return 1;
	}

	/// <summary>
	/// Returns the int mDesItemIDCage1 with Push as the single result.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_mDesItemIDCage1(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mDesItemIDCage1");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mDesItemIDCage1 on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.mDesItemIDCage1);
		return 1;
	}

	/// <summary>
	/// Pushes the int mDesItemIDCage3 via Push after the standard instance check.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_mDesItemIDCage3(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mDesItemIDCage3");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mDesItemIDCage3 on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.mDesItemIDCage3);
		return 1;
	}

	/// <summary>
	/// Returns the int mDesItemIDPaper1 with Push; last of the mDes counters.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_mDesItemIDPaper1(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mDesItemIDPaper1");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mDesItemIDPaper1 on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.mDesItemIDPaper1);
		return 1;
	}

	/// <summary>
	/// Pushes m_MosterSkillHP, a FendaFen.MonstHp per its setter, with Push. Its setter reads it
	/// with GetUnityObject, which marks it as one of the two Unity-object members in this wrapper.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_m_MosterSkillHP(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name m_MosterSkillHP");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index m_MosterSkillHP on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_MosterSkillHP);
		return 1;
	}

	/// <summary>
	/// Returns m_MonstData, a FendaFen.MonstBattleData per its setter, through PushObject;
	/// get_MonstBattleData further down reads the other member of that type.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_m_MonstData(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name m_MonstData");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index m_MonstData on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.m_MonstData);
		return 1;
	}

	/// <summary>
	/// Pushes the int m_RoundFlat with Push after the slot 1 check.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_m_RoundFlat(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name m_RoundFlat");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index m_RoundFlat on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.m_RoundFlat);
		return 1;
	}

	/// <summary>
	/// Returns mHeroSkillData, a Framework.Manager.HeroSkillData object per its setter, through
	/// PushObject rather than Push because it is a class-typed member.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_mHeroSkillData(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mHeroSkillData");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mHeroSkillData on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.mHeroSkillData);
		return 1;
	}

	/// <summary>
	/// Pushes the bool isTriggerShiSan with Push, so Lua receives true or false; its setter reads
	/// it back with GetBoolean.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_isTriggerShiSan(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name isTriggerShiSan");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index isTriggerShiSan on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.isTriggerShiSan);
		return 1;
	}

	/// <summary>
	/// The only getter that uses PushValue, matching Remaintime being the System.TimeSpan struct
	/// its setter unboxes; every other member goes out through Push or PushObject.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Remaintime(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Remaintime");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Remaintime on a nil value");
			}
		}

		LuaScriptMgr.PushValue(L, obj.Remaintime);
		return 1;
	}

	/// <summary>
	/// Pushes the bool IsStatePass with Push; set_IsStatePass writes it with GetBoolean from slot
	/// 3.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_IsStatePass(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name IsStatePass");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index IsStatePass on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsStatePass);
		return 1;
	}

	/// <summary>
	/// Pushes NowDesType with Push; its setter reads it back through GetNetObject with
	/// typeof(FendaFen.DESTROY_TYPE) and unboxes the result to that enum.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_NowDesType(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name NowDesType");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index NowDesType on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.NowDesType);
		return 1;
	}

	/// <summary>
	/// Returns the int ComboNumber with Push; it is distinct from mCombosNum and the two are never
	/// read or written together here.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ComboNumber(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name ComboNumber");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index ComboNumber on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ComboNumber);
		return 1;
	}

	/// <summary>
	/// CurHeroId has no setter in the field table, so this getter is the only access Lua has to it;
	/// pushed with Push.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_CurHeroId(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name CurHeroId");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index CurHeroId on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.CurHeroId);
		return 1;
	}

	/// <summary>
	/// SelectSubLevel is read-only from Lua, since its setter slot is null in the field table;
	/// pushed with Push after the instance check.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_SelectSubLevel(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name SelectSubLevel");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index SelectSubLevel on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.SelectSubLevel);
		return 1;
	}

	/// <summary>
	/// StrGuiCommStr is read-only from Lua, registered without a setter; the value is pushed with
	/// Push.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_StrGuiCommStr(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name StrGuiCommStr");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index StrGuiCommStr on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.StrGuiCommStr);
		return 1;
	}

	/// <summary>
	/// SelectLevel is read-only from Lua, like SelectSubLevel; pushed with Push once slot 1 is
	/// confirmed to be an instance.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_SelectLevel(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name SelectLevel");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index SelectLevel on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.SelectLevel);
		return 1;
	}

	/// <summary>
	/// Returns YanJiaBattleData, a FendaFen.YanJiaBattleData per its setter, with PushObject; the
	/// member and its type share one name.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_YanJiaBattleData(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name YanJiaBattleData");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index YanJiaBattleData on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.YanJiaBattleData);
		return 1;
	}

	/// <summary>
	/// Pushes YanJTimesBattleData, typed FendaFen.YanJTimesBattleData by its setter, through
	/// PushObject.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_YanJTimesBattleData(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name YanJTimesBattleData");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index YanJTimesBattleData on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.YanJTimesBattleData);
		return 1;
	}

	/// <summary>
	/// Returns MonstBattleData through PushObject; it and m_MonstData share a type, and this getter
	/// reads only MonstBattleData.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_MonstBattleData(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name MonstBattleData");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index MonstBattleData on a nil value");
			}
		}

		LuaScriptMgr.PushObject(L, obj.MonstBattleData);
		return 1;
	}

	/// <summary>
	/// Pushes ChessPiecesSlot, a FendaFen.ChessPiecesSlot that its setter reads with
	/// GetUnityObject, using Push.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ChessPiecesSlot(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name ChessPiecesSlot");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index ChessPiecesSlot on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.ChessPiecesSlot);
		return 1;
	}

	/// <summary>
	/// Returns the bool IsPause with Push. Scripts can also change the pause state through the
	/// ChangeIsPause method, whose behaviour is separate from this plain read.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_IsPause(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name IsPause");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index IsPause on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsPause);
		return 1;
	}

	/// <summary>
	/// Pushes the bool IsGuidePause with Push; ChangeIsGuidePause is the method counterpart
	/// registered in the method table.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_IsGuidePause(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name IsGuidePause");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index IsGuidePause on a nil value");
			}
		}

		LuaScriptMgr.Push(L, obj.IsGuidePause);
		return 1;
	}

	/// <summary>
	/// Static counterpart of get_OneChessScore: writes the class-wide value without reading slot 1,
	/// so assigning through any instance or the class table changes the same value. Slot 3 holds
	/// the assigned value, after the target in slot 1 and the key in slot 2. The (int) cast
	/// truncates toward zero, so 3.7 stores 3 and -2.5 stores -2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_OneChessScore(System.IntPtr L) {
		Framework.Manager.DataManager.OneChessScore = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Pattern shared by every instance setter: same nil and table handling on slot 1 as the
	/// getters, then slot 3 is converted to the member's type and assigned. Returns 0 because an
	/// assignment yields nothing to Lua. For object members GetNetObject is given a typeof and the
	/// result is cast, so both must name the member's exact type; changing the type of mSoundList
	/// means editing both here.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_mSoundList(System.IntPtr L) {
		// The instance must be fetched before the value, because the nil check on it decides
		// whether slot 3 is read at all.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		// Assigning to a field through a nil or table value is reported here, before GetNetObject
		// touches slot 3.
		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mSoundList");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mSoundList on a nil value");
			}
		}

		// Replaces the whole list reference; no elements are merged, so any C# code holding the
		// previous list keeps that old object.
		obj.mSoundList = (System.Collections.Generic.List<Framework.Manager.SoundItem>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<Framework.Manager.SoundItem>));
		return 0;
	}

	/// <summary>
	/// Assigns mActList from slot 3 as List&lt;ActItem&gt;; the typeof and the cast below must stay
	/// in step with the member's declared type.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_mActList(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mActList");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mActList on a nil value");
			}
		}

		obj.mActList = (System.Collections.Generic.List<Framework.Manager.ActItem>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<Framework.Manager.ActItem>));
		return 0;
	}

	/// <summary>
	/// Replaces mCommonList with the List&lt;CommonItem&gt; read from slot 3 after the usual
	/// instance check.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_mCommonList(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mCommonList");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mCommonList on a nil value");
			}
		}

		obj.mCommonList = (System.Collections.Generic.List<Framework.Manager.CommonItem>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<Framework.Manager.CommonItem>));
		return 0;
	}

	/// <summary>
	/// Writes mBaseBoardList from slot 3, converted to List&lt;BaseBoardItem&gt; by GetNetObject
	/// and cast to the same type.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_mBaseBoardList(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mBaseBoardList");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mBaseBoardList on a nil value");
			}
		}

		obj.mBaseBoardList = (System.Collections.Generic.List<Framework.Manager.BaseBoardItem>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<Framework.Manager.BaseBoardItem>));
		return 0;
	}

	/// <summary>
	/// Assigns mBaseMonsterList from slot 3 as List&lt;BaseMonsterItem&gt;; get_mBaseMonsterList
	/// returns whatever this stores.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_mBaseMonsterList(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mBaseMonsterList");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mBaseMonsterList on a nil value");
			}
		}

		obj.mBaseMonsterList = (System.Collections.Generic.List<Framework.Manager.BaseMonsterItem>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<Framework.Manager.BaseMonsterItem>));
		return 0;
	}

	/// <summary>
	/// Replaces mYanJList with the List&lt;YanJItem&gt; read from slot 3.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_mYanJList(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mYanJList");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mYanJList on a nil value");
			}
		}

		obj.mYanJList = (System.Collections.Generic.List<Framework.Manager.YanJItem>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<Framework.Manager.YanJItem>));
		return 0;
	}

	/// <summary>
	/// Writes mBaseHeroList from slot 3, converted to List&lt;BaseHeroItem&gt;; returns 0 since no
	/// Lua results are produced.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_mBaseHeroList(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mBaseHeroList");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mBaseHeroList on a nil value");
			}
		}

		obj.mBaseHeroList = (System.Collections.Generic.List<Framework.Manager.BaseHeroItem>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<Framework.Manager.BaseHeroItem>));
		return 0;
	}

	/// <summary>
	/// Assigns mLvList from slot 3 as List&lt;LvItem&gt; after confirming slot 1 is an instance.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_mLvList(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mLvList");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mLvList on a nil value");
			}
		}

		obj.mLvList = (System.Collections.Generic.List<Framework.Manager.LvItem>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<Framework.Manager.LvItem>));
		return 0;
	}

	/// <summary>
	/// Replaces mVictoryReqList with the List&lt;VictoryReqItem&gt; read from slot 3.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_mVictoryReqList(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mVictoryReqList");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mVictoryReqList on a nil value");
			}
		}

		obj.mVictoryReqList = (System.Collections.Generic.List<Framework.Manager.VictoryReqItem>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<Framework.Manager.VictoryReqItem>));
		return 0;
	}

	/// <summary>
	/// Writes mChapterItemList from slot 3 as List&lt;ChapterItem&gt;; the element type name
	/// differs from the member name, so the two are not interchangeable when editing.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_mChapterItemList(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mChapterItemList");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mChapterItemList on a nil value");
			}
		}

		obj.mChapterItemList = (System.Collections.Generic.List<Framework.Manager.ChapterItem>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<Framework.Manager.ChapterItem>));
		return 0;
	}

	/// <summary>
	/// Assigns mDoubleHitList from slot 3, converted to List&lt;DoubleHitItem&gt;.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_mDoubleHitList(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mDoubleHitList");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mDoubleHitList on a nil value");
			}
		}

		obj.mDoubleHitList = (System.Collections.Generic.List<Framework.Manager.DoubleHitItem>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<Framework.Manager.DoubleHitItem>));
		return 0;
	}

	/// <summary>
	/// Replaces mMSkillList with the List&lt;MSkillItem&gt; read from slot 3.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_mMSkillList(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mMSkillList");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mMSkillList on a nil value");
			}
		}

		obj.mMSkillList = (System.Collections.Generic.List<Framework.Manager.MSkillItem>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<Framework.Manager.MSkillItem>));
		return 0;
	}

	/// <summary>
	/// Writes mMSkillBuff from slot 3 as List&lt;MSkillBuff&gt;; here MSkillBuff in the type
	/// arguments is the element type, not the member.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_mMSkillBuff(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mMSkillBuff");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mMSkillBuff on a nil value");
			}
		}

		obj.mMSkillBuff = (System.Collections.Generic.List<Framework.Manager.MSkillBuff>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<Framework.Manager.MSkillBuff>));
		return 0;
	}

	/// <summary>
	/// Assigns mMonsterSkillGroupList from slot 3, converted to List&lt;MonsterSkillGroupItem&gt;.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_mMonsterSkillGroupList(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mMonsterSkillGroupList");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mMonsterSkillGroupList on a nil value");
			}
		}

		obj.mMonsterSkillGroupList = (System.Collections.Generic.List<Framework.Manager.MonsterSkillGroupItem>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<Framework.Manager.MonsterSkillGroupItem>));
		return 0;
	}

	/// <summary>
	/// Replaces mListBossAI with the List&lt;BossAIItem&gt; read from slot 3; the member and
	/// element names differ in word order.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_mListBossAI(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mListBossAI");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mListBossAI on a nil value");
			}
		}

		obj.mListBossAI = (System.Collections.Generic.List<Framework.Manager.BossAIItem>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<Framework.Manager.BossAIItem>));
		return 0;
	}

	/// <summary>
	/// Writes mHeroSkillList from slot 3 as List&lt;HeroSkillItem&gt;; it does not touch
	/// mHeroSkillData.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_mHeroSkillList(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mHeroSkillList");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mHeroSkillList on a nil value");
			}
		}

		obj.mHeroSkillList = (System.Collections.Generic.List<Framework.Manager.HeroSkillItem>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<Framework.Manager.HeroSkillItem>));
		return 0;
	}

	/// <summary>
	/// Assigns mGuideCatalogList from slot 3, converted to List&lt;GuideCatalogItem&gt;.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_mGuideCatalogList(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mGuideCatalogList");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mGuideCatalogList on a nil value");
			}
		}

		obj.mGuideCatalogList = (System.Collections.Generic.List<Framework.Manager.GuideCatalogItem>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<Framework.Manager.GuideCatalogItem>));
		return 0;
	}

	/// <summary>
	/// Replaces mGuideDetailsList with the List&lt;GuideDetailsItem&gt; read from slot 3.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_mGuideDetailsList(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mGuideDetailsList");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mGuideDetailsList on a nil value");
			}
		}

		obj.mGuideDetailsList = (System.Collections.Generic.List<Framework.Manager.GuideDetailsItem>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<Framework.Manager.GuideDetailsItem>));
		return 0;
	}

	/// <summary>
	/// Writes mSoulGrassList from slot 3 as List&lt;SoulGrassItem&gt;.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_mSoulGrassList(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mSoulGrassList");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mSoulGrassList on a nil value");
			}
		}

		obj.mSoulGrassList = (System.Collections.Generic.List<Framework.Manager.SoulGrassItem>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<Framework.Manager.SoulGrassItem>));
		return 0;
	}

	/// <summary>
	/// Assigns mVIPItemList from slot 3, converted to List&lt;VIPItem&gt;.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_mVIPItemList(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mVIPItemList");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mVIPItemList on a nil value");
			}
		}

		obj.mVIPItemList = (System.Collections.Generic.List<Framework.Manager.VIPItem>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<Framework.Manager.VIPItem>));
		return 0;
	}

	/// <summary>
	/// Replaces mSystemItemList with the List&lt;SystemItem&gt; read from slot 3; last of the
	/// list-typed setters.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_mSystemItemList(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mSystemItemList");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mSystemItemList on a nil value");
			}
		}

		obj.mSystemItemList = (System.Collections.Generic.List<Framework.Manager.SystemItem>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<Framework.Manager.SystemItem>));
		return 0;
	}

	/// <summary>
	/// Writes mCache from slot 3 as a Framework.Manager.Cache object, replacing the reference
	/// rather than copying into the existing cache.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_mCache(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mCache");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mCache on a nil value");
			}
		}

		obj.mCache = (Framework.Manager.Cache)LuaScriptMgr.GetNetObject(L, 3, typeof(Framework.Manager.Cache));
		return 0;
	}

	/// <summary>
	/// Replaces DicGetDropOrItem wholesale with the dictionary read from slot 3; entries are not
	/// merged into the previous dictionary.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_DicGetDropOrItem(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name DicGetDropOrItem");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index DicGetDropOrItem on a nil value");
			}
		}

		// Keys are FendaFen.ChessType values and values are Int32. A dictionary with other key or
		// value types fails the cast.
		obj.DicGetDropOrItem = (System.Collections.Generic.Dictionary<FendaFen.ChessType,System.Int32>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.Dictionary<FendaFen.ChessType,System.Int32>));
		return 0;
	}

	/// <summary>
	/// First int setter: slot 3 is read with GetNumber and cast to int. The unchecked cast
	/// truncates toward zero, so 4.9 stores 4, and a value beyond int's range gives an unspecified
	/// result.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_mClickSkill(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mClickSkill");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mClickSkill on a nil value");
			}
		}

		obj.mClickSkill = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes mClickValue as an int from slot 3; a script storing 10.6 reads back 10 through
	/// get_mClickValue.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_mClickValue(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mClickValue");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mClickValue on a nil value");
			}
		}

		obj.mClickValue = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Assigns mYanJia3NumBL from the number in slot 3, truncated to int.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_mYanJia3NumBL(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mYanJia3NumBL");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mYanJia3NumBL on a nil value");
			}
		}

		obj.mYanJia3NumBL = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes mYanJia3NumLEWW from slot 3 as an int; -1.2 from Lua is stored as -1.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_mYanJia3NumLEWW(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mYanJia3NumLEWW");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mYanJia3NumLEWW on a nil value");
			}
		}

		obj.mYanJia3NumLEWW = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Stores mIsUpOneScoreStar as an int from slot 3, so passing a Lua boolean here is not the way
	/// to set it; it takes a number.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_mIsUpOneScoreStar(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mIsUpOneScoreStar");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mIsUpOneScoreStar on a nil value");
			}
		}

		obj.mIsUpOneScoreStar = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Assigns mFiveStep1Num from the number in slot 3, truncated to int.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_mFiveStep1Num(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mFiveStep1Num");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mFiveStep1Num on a nil value");
			}
		}

		obj.mFiveStep1Num = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes mCombosNum as an int from slot 3; ComboNumber keeps its own value and is not updated
	/// by this setter.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_mCombosNum(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mCombosNum");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mCombosNum on a nil value");
			}
		}

		obj.mCombosNum = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Assigns mWoodenOneNum from slot 3, truncated toward zero, so 1.99 becomes 1.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_mWoodenOneNum(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mWoodenOneNum");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mWoodenOneNum on a nil value");
			}
		}

		obj.mWoodenOneNum = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes mWoodenThreeNum as an int from slot 3.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_mWoodenThreeNum(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mWoodenThreeNum");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mWoodenThreeNum on a nil value");
			}
		}

		obj.mWoodenThreeNum = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Assigns mWoodenNum5 from the number in slot 3, truncated to int.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_mWoodenNum5(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mWoodenNum5");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mWoodenNum5 on a nil value");
			}
		}

		obj.mWoodenNum5 = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes mOpertional as an int from slot 3 after the usual instance check.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_mOpertional(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mOpertional");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mOpertional on a nil value");
			}
		}

		obj.mOpertional = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Assigns mGetFallingObjects from slot 3 as an int; the member is a plain number despite its
	/// verb-like name.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_mGetFallingObjects(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mGetFallingObjects");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mGetFallingObjects on a nil value");
			}
		}

		obj.mGetFallingObjects = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes mCrossDiamondExchange from the number in slot 3, truncated to int.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_mCrossDiamondExchange(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mCrossDiamondExchange");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mCrossDiamondExchange on a nil value");
			}
		}

		obj.mCrossDiamondExchange = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Assigns mHengshuHuhuan as an int from slot 3.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_mHengshuHuhuan(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mHengshuHuhuan");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mHengshuHuhuan on a nil value");
			}
		}

		obj.mHengshuHuhuan = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes mShuLingHuHuan from slot 3, truncated toward zero.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_mShuLingHuHuan(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mShuLingHuHuan");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mShuLingHuHuan on a nil value");
			}
		}

		obj.mShuLingHuHuan = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Assigns mLevelFinish as an int from slot 3; to mark it from Lua a script passes a number,
	/// since this setter does not read booleans.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_mLevelFinish(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mLevelFinish");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mLevelFinish on a nil value");
			}
		}

		obj.mLevelFinish = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes mOpenTreasure from the number in slot 3, truncated to int.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_mOpenTreasure(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mOpenTreasure");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mOpenTreasure on a nil value");
			}
		}

		obj.mOpenTreasure = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Assigns ProtectHeroSkill as an int from slot 3 after the instance check.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_ProtectHeroSkill(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name ProtectHeroSkill");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index ProtectHeroSkill on a nil value");
			}
		}

		obj.ProtectHeroSkill = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes m_nLianSkillID from slot 3 as an int; a fractional id such as 1001.5 would be stored
	/// as 1001.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_m_nLianSkillID(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name m_nLianSkillID");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index m_nLianSkillID on a nil value");
			}
		}

		obj.m_nLianSkillID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Assigns m_nSkillTargetNum from the number in slot 3, truncated to int.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_m_nSkillTargetNum(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name m_nSkillTargetNum");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index m_nSkillTargetNum on a nil value");
			}
		}

		obj.m_nSkillTargetNum = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes m_nMonsterDead as an int from slot 3.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_m_nMonsterDead(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name m_nMonsterDead");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index m_nMonsterDead on a nil value");
			}
		}

		obj.m_nMonsterDead = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Assigns mDesChessWall from slot 3 as an int; none of the other mDes counters change.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_mDesChessWall(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mDesChessWall");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mDesChessWall on a nil value");
			}
		}

		obj.mDesChessWall = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes mDesChessWall6 from the number in slot 3, truncated to int.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_mDesChessWall6(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mDesChessWall6");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mDesChessWall6 on a nil value");
			}
		}

		obj.mDesChessWall6 = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Assigns mDesChessWall11 as an int from slot 3.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_mDesChessWall11(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mDesChessWall11");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mDesChessWall11 on a nil value");
			}
		}

		obj.mDesChessWall11 = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes mDesChessStrone from slot 3 as an int, with the name used exactly as registered.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_mDesChessStrone(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mDesChessStrone");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mDesChessStrone on a nil value");
			}
		}

		obj.mDesChessStrone = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Assigns mDesChessStrone5 from the number in slot 3, truncated to int.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_mDesChessStrone5(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mDesChessStrone5");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mDesChessStrone5 on a nil value");
			}
		}

		obj.mDesChessStrone5 = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes mDesChessStrone10 as an int from slot 3.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_mDesChessStrone10(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mDesChessStrone10");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mDesChessStrone10 on a nil value");
			}
		}

		obj.mDesChessStrone10 = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Assigns mDesChess0 from slot 3 as an int after the instance check.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_mDesChess0(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mDesChess0");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mDesChess0 on a nil value");
			}
		}

		obj.mDesChess0 = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes mDesRed1 from the number in slot 3, truncated toward zero.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_mDesRed1(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mDesRed1");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mDesRed1 on a nil value");
			}
		}

		obj.mDesRed1 = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Assigns mDesZi1 as an int from slot 3.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_mDesZi1(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mDesZi1");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mDesZi1 on a nil value");
			}
		}

		obj.mDesZi1 = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes mDesZi12 from slot 3 as an int; mDesZi1 is untouched.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_mDesZi12(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mDesZi12");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mDesZi12 on a nil value");
			}
		}

		obj.mDesZi12 = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Assigns mDesChess3 from the number in slot 3, truncated to int.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_mDesChess3(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mDesChess3");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mDesChess3 on a nil value");
			}
		}

		obj.mDesChess3 = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes mDesBlue1 as an int from slot 3.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_mDesBlue1(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mDesBlue1");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mDesBlue1 on a nil value");
			}
		}

		obj.mDesBlue1 = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Assigns mDesChess5 from slot 3 as an int.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_mDesChess5(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mDesChess5");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mDesChess5 on a nil value");
			}
		}

		obj.mDesChess5 = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes mDesItemIDCage1 from the number in slot 3, truncated to int.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_mDesItemIDCage1(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mDesItemIDCage1");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mDesItemIDCage1 on a nil value");
			}
		}

		obj.mDesItemIDCage1 = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Assigns mDesItemIDCage3 as an int from slot 3.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_mDesItemIDCage3(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mDesItemIDCage3");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mDesItemIDCage3 on a nil value");
			}
		}

		obj.mDesItemIDCage3 = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes mDesItemIDPaper1 from slot 3 as an int; last of the mDes setters.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_mDesItemIDPaper1(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mDesItemIDPaper1");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mDesItemIDPaper1 on a nil value");
			}
		}

		obj.mDesItemIDPaper1 = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Reads slot 3 with GetUnityObject instead of GetNetObject, the call this wrapper uses only
	/// for its two Unity-object members; the result is cast to FendaFen.MonstHp before assignment.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_m_MosterSkillHP(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name m_MosterSkillHP");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index m_MosterSkillHP on a nil value");
			}
		}

		obj.m_MosterSkillHP = (FendaFen.MonstHp)LuaScriptMgr.GetUnityObject(L, 3, typeof(FendaFen.MonstHp));
		return 0;
	}

	/// <summary>
	/// Reads slot 3 through GetNetObject as FendaFen.MonstBattleData, a class-typed value rather
	/// than a Unity object.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_m_MonstData(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name m_MonstData");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index m_MonstData on a nil value");
			}
		}

		// m_MonstData and MonstBattleData are separate members of the same
		// FendaFen.MonstBattleData type. This setter writes only m_MonstData.
		obj.m_MonstData = (FendaFen.MonstBattleData)LuaScriptMgr.GetNetObject(L, 3, typeof(FendaFen.MonstBattleData));
		return 0;
	}

	/// <summary>
	/// Assigns m_RoundFlat from the number in slot 3, truncated to int.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_m_RoundFlat(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name m_RoundFlat");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index m_RoundFlat on a nil value");
			}
		}

		obj.m_RoundFlat = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes mHeroSkillData from slot 3 as a Framework.Manager.HeroSkillData object, replacing the
	/// reference.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_mHeroSkillData(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name mHeroSkillData");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index mHeroSkillData on a nil value");
			}
		}

		obj.mHeroSkillData = (Framework.Manager.HeroSkillData)LuaScriptMgr.GetNetObject(L, 3, typeof(Framework.Manager.HeroSkillData));
		return 0;
	}

	/// <summary>
	/// Reads slot 3 with GetBoolean, so the member receives a C# bool.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_isTriggerShiSan(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name isTriggerShiSan");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index isTriggerShiSan on a nil value");
			}
		}

		obj.isTriggerShiSan = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Remaintime is a System.TimeSpan struct, so the cast unboxes the object from GetNetObject: a
	/// null result throws NullReferenceException and a boxed value of another type throws
	/// InvalidCastException, both before the member changes.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Remaintime(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name Remaintime");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index Remaintime on a nil value");
			}
		}

		obj.Remaintime = (System.TimeSpan)LuaScriptMgr.GetNetObject(L, 3, typeof(System.TimeSpan));
		return 0;
	}

	/// <summary>
	/// Assigns IsStatePass from slot 3 via GetBoolean.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_IsStatePass(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name IsStatePass");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index IsStatePass on a nil value");
			}
		}

		obj.IsStatePass = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// NowDesType is the enum FendaFen.DESTROY_TYPE; the cast unboxes what GetNetObject returns, so
	/// the boxed value must be that enum type for the assignment to succeed.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_NowDesType(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name NowDesType");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index NowDesType on a nil value");
			}
		}

		obj.NowDesType = (FendaFen.DESTROY_TYPE)LuaScriptMgr.GetNetObject(L, 3, typeof(FendaFen.DESTROY_TYPE));
		return 0;
	}

	/// <summary>
	/// Writes ComboNumber from the number in slot 3, truncated to int; mCombosNum is separate and
	/// unchanged.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_ComboNumber(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name ComboNumber");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index ComboNumber on a nil value");
			}
		}

		obj.ComboNumber = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Assigns YanJiaBattleData from slot 3, converted by GetNetObject and cast to
	/// FendaFen.YanJiaBattleData.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_YanJiaBattleData(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name YanJiaBattleData");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index YanJiaBattleData on a nil value");
			}
		}

		obj.YanJiaBattleData = (FendaFen.YanJiaBattleData)LuaScriptMgr.GetNetObject(L, 3, typeof(FendaFen.YanJiaBattleData));
		return 0;
	}

	/// <summary>
	/// Writes YanJTimesBattleData from slot 3 as FendaFen.YanJTimesBattleData, replacing the
	/// previous reference.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_YanJTimesBattleData(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name YanJTimesBattleData");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index YanJTimesBattleData on a nil value");
			}
		}

		obj.YanJTimesBattleData = (FendaFen.YanJTimesBattleData)LuaScriptMgr.GetNetObject(L, 3, typeof(FendaFen.YanJTimesBattleData));
		return 0;
	}

	/// <summary>
	/// Assigns MonstBattleData from slot 3 as FendaFen.MonstBattleData; m_MonstData keeps its own
	/// value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_MonstBattleData(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name MonstBattleData");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index MonstBattleData on a nil value");
			}
		}

		obj.MonstBattleData = (FendaFen.MonstBattleData)LuaScriptMgr.GetNetObject(L, 3, typeof(FendaFen.MonstBattleData));
		return 0;
	}

	/// <summary>
	/// Second Unity-object setter: slot 3 is read with GetUnityObject and cast to
	/// FendaFen.ChessPiecesSlot.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_ChessPiecesSlot(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name ChessPiecesSlot");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index ChessPiecesSlot on a nil value");
			}
		}

		obj.ChessPiecesSlot = (FendaFen.ChessPiecesSlot)LuaScriptMgr.GetUnityObject(L, 3, typeof(FendaFen.ChessPiecesSlot));
		return 0;
	}

	/// <summary>
	/// Writes IsPause directly from slot 3 with GetBoolean; this does not go through
	/// DataManager.ChangeIsPause, so whatever that method does beyond the plain assignment here is
	/// skipped.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_IsPause(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name IsPause");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index IsPause on a nil value");
			}
		}

		obj.IsPause = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Writes IsGuidePause directly via GetBoolean, bypassing ChangeIsGuidePause in the same way
	/// set_IsPause bypasses ChangeIsPause.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_IsGuidePause(System.IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)o;

		if (obj == null) {
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);
			if (types == LuaInterface.LuaTypes.LUA_TTABLE) {
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name IsGuidePause");
			} else {
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index IsGuidePause on a nil value");
			}
		}

		obj.IsGuidePause = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Pattern shared by the method callbacks: CheckArgsCount counts self, so 1 here means a colon
	/// call with no extra arguments, as in dm:InitMusic(). GetUnityObjectSelf then fetches self
	/// from slot 1 under the registered type name. Returns 0 because InitMusic gives nothing back
	/// to Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int InitMusic(System.IntPtr L) {
		// The count is checked before any slot is read, so a call with the wrong number of
		// arguments fails here without touching the object.
		LuaScriptMgr.CheckArgsCount(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.DataManager");
		obj.InitMusic();
		return 0;
	}

	/// <summary>
	/// Calls InitData on self with no further arguments and pushes nothing; any data it loads is
	/// reached afterwards through the field getters.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int InitData(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.DataManager");
		obj.InitData();
		return 0;
	}

	/// <summary>
	/// Expects self plus one number; the number is truncated to int, so 7.8 passed from Lua reaches
	/// SetBattleScorerCount as 7.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetBattleScorerCount(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.DataManager");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.SetBattleScorerCount(arg0);
		return 0;
	}

	/// <summary>
	/// Expects self plus one boolean read with GetBoolean from slot 2, then calls ChangeIsPause;
	/// unlike set_IsPause this goes through DataManager's own method.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ChangeIsPause(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.DataManager");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.ChangeIsPause(arg0);
		return 0;
	}

	/// <summary>
	/// Same shape as ChangeIsPause: self and one boolean from slot 2, handed to ChangeIsGuidePause,
	/// with no result pushed.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ChangeIsGuidePause(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.DataManager");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.ChangeIsGuidePause(arg0);
		return 0;
	}

	/// <summary>
	/// Despite the Get prefix, DataManager.GetCacheTable returns nothing here; the callback calls
	/// it and returns 0, so a script receives no value from this call.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetCacheTable(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.DataManager");
		obj.GetCacheTable();
		return 0;
	}

	/// <summary>
	/// Calls SetCacheTable on self with no arguments beyond self and pushes nothing back.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetCacheTable(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.DataManager");
		obj.SetCacheTable();
		return 0;
	}

	/// <summary>
	/// Invokes MapReader on self with no further arguments; the callback returns 0, so any result
	/// stays on the C# side.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int MapReader(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.DataManager");
		obj.MapReader();
		return 0;
	}

	/// <summary>
	/// Expects self and one string from slot 2; the string returned by GetJsonTable is pushed with
	/// Push, so the call yields one Lua value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetJsonTable(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.DataManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		string o = obj.GetJsonTable(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Expects self, a string key and a value. GetVarObject reads slot 3 as whatever it holds, so
	/// any Lua value can be passed and SetLuaFeild receives it as object. Pairs with GetLuaFeild
	/// below.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetLuaFeild(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 3);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.DataManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		object arg1 = LuaScriptMgr.GetVarObject(L, 3);
		obj.SetLuaFeild(arg0,arg1);
		return 0;
	}

	/// <summary>
	/// Counterpart of SetLuaFeild: takes a string key from slot 2 and pushes the returned object
	/// with PushVarObject, which picks how to push by the value's runtime type.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetLuaFeild(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.DataManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		object o = obj.GetLuaFeild(arg0);
		LuaScriptMgr.PushVarObject(L, o);
		return 1;
	}

	/// <summary>
	/// Takes only self and pushes the int from GetRoleLevel as one Lua number.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetRoleLevel(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.DataManager");
		int o = obj.GetRoleLevel();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes only self and returns GetVip's int result as one value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetVip(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.DataManager");
		int o = obj.GetVip();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Expects self and a number; the number is truncated to int before GetItemCount, and the int
	/// it returns is pushed as the single result.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetItemCount(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.DataManager");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GetItemCount(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Passes one int argument from slot 2 to GetRolePropertyValue and pushes the int result.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetRolePropertyValue(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.DataManager");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GetRolePropertyValue(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Passes one truncated int from slot 2 to GetRoleSkillId and returns its int result to Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetRoleSkillId(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.DataManager");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GetRoleSkillId(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes only self; the List&lt;int&gt; from GetRoleActiveSkills is pushed with PushObject, so
	/// Lua receives the C# list object rather than a Lua table.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetRoleActiveSkills(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.DataManager");
		System.Collections.Generic.List<int> o = obj.GetRoleActiveSkills();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Takes only self and pushes the int from GetRoleSkillCount.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetRoleSkillCount(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.DataManager");
		int o = obj.GetRoleSkillCount();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Expects self and one int argument; GetRoleEquipLevel returns a List&lt;int&gt;, pushed with
	/// PushObject like GetRoleActiveSkills.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetRoleEquipLevel(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.DataManager");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.Collections.Generic.List<int> o = obj.GetRoleEquipLevel(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Expects self and one int from slot 2; the bool from CheckskillIsActive is pushed as a Lua
	/// boolean.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int CheckskillIsActive(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.DataManager");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.CheckskillIsActive(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes only self; hasRecommendRole returns an int, not a bool, so Lua receives a number and 0
	/// still counts as true in a Lua condition.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int hasRecommendRole(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.DataManager");
		int o = obj.hasRecommendRole();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Despite the Get prefix, GetDropItem returns nothing here; the callback returns 0 and pushes
	/// no value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetDropItem(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.DataManager");
		obj.GetDropItem();
		return 0;
	}

	/// <summary>
	/// Slot 2 is converted through GetNetObject with typeof(FendaFen.ChessType) and unboxed to that
	/// enum, so the argument must come across as a ChessType value; the int from GetItemID is
	/// pushed back.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetItemID(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.DataManager");
		FendaFen.ChessType arg0 = (FendaFen.ChessType)LuaScriptMgr.GetNetObject(L, 2, typeof(FendaFen.ChessType));
		int o = obj.GetItemID(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Calls ClearClickObj on self with no arguments and returns nothing to Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ClearClickObj(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.DataManager");
		obj.ClearClickObj();
		return 0;
	}

	/// <summary>
	/// Expects self and one number truncated to int; the int from GetItemGold is pushed as the
	/// single result.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetItemGold(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.DataManager");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GetItemGold(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes only self and pushes the string returned by GetUserName.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetUserName(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.DataManager");
		string o = obj.GetUserName();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Takes only self and returns GetOpenStageID's int result.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetOpenStageID(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.DataManager");
		int o = obj.GetOpenStageID();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Expects self and one number truncated to int, passed to setNoticeType; nothing is pushed
	/// back.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int setNoticeType(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.DataManager");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.setNoticeType(arg0);
		return 0;
	}

	/// <summary>
	/// Expects self and one int argument for BuyItemFromOther; the callback returns 0, so the
	/// script gets no result from the purchase call itself.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int BuyItemFromOther(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.DataManager");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.BuyItemFromOther(arg0);
		return 0;
	}

	/// <summary>
	/// Despite its name, IsPlaying takes a boolean from slot 2 and returns nothing here; the
	/// callback pushes no value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int IsPlaying(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.DataManager");
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.IsPlaying(arg0);
		return 0;
	}

	/// <summary>
	/// Expects three values: self, a number truncated to int from slot 2 and a string from slot 3,
	/// passed in that order to SetFailCause.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetFailCause(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 3);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.DataManager");
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		string arg1 = LuaScriptMgr.GetLuaString(L, 3);
		obj.SetFailCause(arg0,arg1);
		return 0;
	}

	/// <summary>
	/// Calls LogingExitGame on self with no further arguments; no result is pushed.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int LogingExitGame(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.DataManager");
		obj.LogingExitGame();
		return 0;
	}

	/// <summary>
	/// Expects self and a string from slot 2; GetHaveWin's bool is pushed as a Lua boolean.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetHaveWin(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		Framework.Manager.DataManager obj = (Framework.Manager.DataManager)LuaScriptMgr.GetUnityObjectSelf(L, 1, "Framework.Manager.DataManager");
		string arg0 = LuaScriptMgr.GetLuaString(L, 2);
		bool o = obj.GetHaveWin(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Backs Lua's == for these objects through the __eq entry. Both operands are read with as
	/// UnityEngine.Object, so the comparison uses Unity's == operator, under which a destroyed
	/// object compares equal to null; an operand that is not a UnityEngine.Object becomes null, and
	/// two such nulls compare as true. The bool result is pushed as one value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_Eq(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		UnityEngine.Object obj1 = LuaScriptMgr.GetLuaObject(L, 1) as UnityEngine.Object;
		UnityEngine.Object obj2 = LuaScriptMgr.GetLuaObject(L, 2) as UnityEngine.Object;
		bool o = obj1 == obj2;
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
