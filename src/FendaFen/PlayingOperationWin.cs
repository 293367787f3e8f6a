/*
 * Runs the in-battle operation panel: the hero skill button with its power bar, three item buttons
 * with owned and used counts, and a column of buff icons that show remaining steps. Power comes in
 * through GetPowerPre, which clamps PowerSum, sets a target fill BarValue and a per-frame step;
 * Update adds that step until the bar reaches the target, and the icon switches between skill art
 * and hero head art. An item click either starts a purchase, which OnBuyReturn completes through
 * BuyItemID, or spends the item and refreshes the labels through OnShowItemCount. Buff models and
 * their icon objects sit in two index-aligned lists that StepRefEff prunes and lays out.
 * ResPlayingInfo must run before power is added, because it loads the skill cost, the per-step
 * gain and the cap.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;  
using Framework;
using Framework.Manager;

namespace FendaFen
{

	public class PlayingOperationWin 
	{
		public const int StaticCount = 300;
		public GameObject gameObject;	
		public GameObject m_BtnPlayerSkill;//主角技能	
		//玩在操作界面			
		public UITexture m_PlayerIcon;
		public UISprite m_PlayerCD;
		public GameObject m_PlayerCDFull;
		public GameObject m_eff_SkillPrt_01;

		/// <summary>
		/// Upper bound for PowerSum, loaded in ResPlayingInfo and changed by AddOrReduceSkillPower;
		/// it is also the divisor for the bar fraction.
		/// </summary>
		private int SkillPower;
		public int PowerSum;
		/// <summary>
		/// Cost of the main skill, taken from the hero's first skill's Consume. The skill button
		/// needs PowerSum &gt;= MinusPower, and MinusPowerSum subtracts it.
		/// </summary>
		private int MinusPower;
		/// <summary>
		/// Power added by the parameterless GetPowerPre overload.
		/// </summary>
		private int OneStepSkillPower;
		
		//道具类型
		public  GameObject m_ItemType1;
		public  GameObject m_ItemType2;
		public  GameObject m_ItemType3;
		public GameObject m_SprIconSlot;
		public GameObject m_eff_YS_001;
		private bool bisskillact=false;
		public	bool bItemEffNoing = false;
		/// <summary>
		/// ItemType1..3 count uses of each item since the last ResData. They are compared with the
		/// VIP limit and decide when the price label is refreshed.
		/// </summary>
		public  int ItemType1 = 0;
		public  int ItemType2 = 0;
		public  int ItemType3 = 0;
		private bool IsSkillGuide = false;
		private GameObject TmpSkillDes = null;
		private bool IsHammerUseed = false;
		public GameObject ObjHammerEff;
		public float BarValue;
		/// <summary>
		///  锤子每步设值 
		/// </summary>
		public float step;
		/// <summary>
		/// Item IDs used for the count lookups, purchases and use reports. Each one modulo 10 gives
		/// the value passed to BuyItemFromOther, e.g. 3100302 % 10 = 2.
		/// </summary>
		private int ItemType1ID = 3100302;
		private int ItemType2ID = 3100303;
		private int ItemType3ID = 3100301;
		/// <summary>
		/// Cleared after the first AddItem call, so AddItem counts at most once between OnCreate
		/// calls.
		/// </summary>
		private bool bIsGetItem = true;
		/// <summary>
		/// Owned counts of each item, shown on the buttons. A count of zero or less switches the
		/// button to its purchase view.
		/// </summary>
		public  int ItemType1Count= 0;
		public  int ItemType2Count= 0;
		public  int ItemType3Count= 0;
		public  int ActSkillCount= 0;	
		/// <summary>
		/// Active buff models. Index i here always matches index i in AllActListEff, so every add
		/// and remove must touch both lists at the same position.
		/// </summary>
		public List<SkillTypeModel> ListSkillType= new List<SkillTypeModel>();
		
		public List<GameObject> AllActListEff= new List<GameObject>();

		//记录购买哪个物品
		private int BuyItemID;	
		/// <summary>
		/// Takes back one recorded use of the second item and redraws the counts.
		/// </summary>
		public void SetItemType2(){
			ItemType2--;OnShowItemCount();
		}		
		/// <summary>
		/// 主角是否技能选择状态
		/// </summary>
		/// <value><c>true</c> if bis skill act; otherwise, <c>false</c>.</value>
		public bool bIsSkillAct
		{
			get
			{
				return bisskillact;
			}
			set
			{
				// Entering skill-select mode dims the icon to 60% alpha and replaces any earlier
				// hint with a title that shows the main skill's text. Leaving the mode restores
				// full alpha and removes the hint.
				if(value) 
				{	
					m_PlayerIcon.color = new Color(1, 1, 1, 0.6f);
					if(TmpSkillDes != null)
					{
						GameObject.Destroy(TmpSkillDes);
						TmpSkillDes = null;
					}
					HeroSkillItem herotmphero = LuaHelper.GetDataManager().mHeroSkillList.FindItem(LuaHelper.GetDataManager().mHeroSkillData.SkillMainID,"ID");
					TmpSkillDes = MainGameManager.ChessEffectSpawner.StateTitle(herotmphero.Txt);
				}
				else 
				{
					m_PlayerIcon.color = new Color(1, 1, 1, 1f);
					if(TmpSkillDes != null)
					{
						GameObject.Destroy(TmpSkillDes);
						TmpSkillDes = null;
					}
				}
				bisskillact = value;
			}
		}
		/// <summary>
		/// 判断主角是否添加了锤子力量
		/// </summary>
		/// <value><c>true</c> if m hammer used; otherwise, <c>false</c>.</value>
		public bool mIsHammerUseed
		{
			get
			{
				return IsHammerUseed;
			}
			set
			{
				// The setter also shows or hides the glow effect under the first item button, so
				// the flag and the visual stay in step.
				IsHammerUseed = value;
				gameObject.transform.FindChild("ItemTypeObj/ItemType1/eff_item_001").gameObject.SetActive(value);
			}
		}
		
		/// <summary>
		/// Wires the four buttons and loads owned counts from the data manager. It resets the guide
		/// lock and the one-time AddItem flag, so it must run before any click or AddItem.
		/// </summary>
		public void OnCreate()
		{
			m_BtnPlayerSkill.GetComponent<UIEventListener>().onClick = OnBtnPlayerSkillClick;
			
			m_ItemType1.GetComponent<UIEventListener>().onClick = OnBtnItemType1;
			m_ItemType2.GetComponent<UIEventListener>().onClick = OnBtnItemType2;
			m_ItemType3.GetComponent<UIEventListener>().onClick = OnBtnItemType3;
			
			ItemType1Count = LuaHelper.GetDataManager().GetItemCount(ItemType1ID);
			ItemType2Count = LuaHelper.GetDataManager().GetItemCount(ItemType2ID);
			ItemType3Count = LuaHelper.GetDataManager().GetItemCount(ItemType3ID);
			
			IsSkillGuide = false;	
			bIsGetItem = true;
			m_eff_YS_001.SetActive(false);
			OnShowItemCount();
		}
		public void Update()
		{
			// Moves the fill toward BarValue only while no info or result window is open. Rotation
			// z = fill*360-175, so a fill of 0.5 gives 5 degrees.
			if ( m_PlayerCD != null
				 && m_PlayerCD.fillAmount <= BarValue
				 && !MainGameManager.BattleMgr.IsMonsterProInfoWin
				 && !MainGameManager.BattleMgr.IsShowWin() ) 
			{
				m_PlayerCD.fillAmount += step;
				m_eff_YS_001.transform.localEulerAngles=new Vector3(0,180,m_PlayerCD.fillAmount*360-175);
				m_eff_YS_001.SetActive(m_PlayerCD.fillAmount>0.01f && !MainGameManager.BattleMgr.mbIsClearan);
			}
		}
		/// <summary>
		/// ID 1018, 2004 or 2012 adds one to the first, second or third owned count. Any other ID
		/// changes no count but still uses up the one allowed call.
		/// </summary>
		public void AddItem(int ID){	
			if( !bIsGetItem )		
			{
				return;
			}

			if(ID == 1018){
				ItemType1Count++;
			}else if(ID == 2004){
				ItemType2Count++;
			}else if(ID == 2012){
				ItemType3Count++;
			}
			bIsGetItem = false;
			OnShowItemCount();
		}
		public void ResData()
		{
			ItemType1 = 0;
			ItemType2 = 0;
			ItemType3 = 0;	
			// Also clears the per-battle use counts. It destroys every buff icon before emptying
			// the list, so no icon outlives its model.
			ListSkillType.Clear();
			for(int i=0;i<AllActListEff.Count;i++)
			{
				GameObject.Destroy(AllActListEff[i].gameObject);	
			}
			AllActListEff.Clear();
		}
		
		public void AddSkillTypeModel(SkillTypeModel skilltypemodel)
		{
			ListSkillType.Add(skilltypemodel);
			// The icon is built after the model is added, so InitSkillBuff's step label can
			// already find this skill type.
			AllActListEff.Add(InitSkillBuff(skilltypemodel));
			MainGameManager.ChessEffectSpawner.BuffEff();
			
			StepRefEff();
		}	
		public void RemoveSkillTypeModel(SkillType skilltype)
		{
			// After a removal, i-- re-checks the slot that the next element moved into. Every buff
			// of the given type is removed from both lists at the same index.
			for(int i=0;i<ListSkillType.Count;i++)
			{
				if(ListSkillType[i].SkillType == skilltype)
				{
					ListSkillType.Remove(ListSkillType[i]);
					GameObject tmpobj=AllActListEff[i];
					AllActListEff.Remove(AllActListEff[i]);
					i--;
					GameObject.Destroy(tmpobj);	  
				}
			}
		}		
		/// <summary>
		/// Drops buffs whose StepCount has been reached by the battle step count. It rebuilds
		/// ActSkillCount as the sum of add-action buffs minus reduce-action buffs still active, and
		/// rewrites each remaining icon's label with steps left.
		/// </summary>
		public void ClearSkillTypeModel()
		{
			ActSkillCount=0;     
			for(int i=0;i<ListSkillType.Count;i++)
			{
				if(ListSkillType[i].StepCount<=MainGameManager.BattleMgr.GetCountStep)
				{
					// The same index i is used in both lists so that their alignment holds; i--
					// keeps the loop from skipping the shifted element.
					ListSkillType.Remove(ListSkillType[i]);
					GameObject tmpobj=AllActListEff[i];
					AllActListEff.Remove(AllActListEff[i]);
					i--;
					GameObject.Destroy(tmpobj);	
				}else
				{
					if(ListSkillType[i].SkillType == SkillType.SkillAddAct)
					{
						ActSkillCount += ListSkillType[i].DataNum;
					}
					else if(ListSkillType[i].SkillType == SkillType.SkillRedAct)
					{
						ActSkillCount -= ListSkillType[i].DataNum;
					}
					// Steps left: StepCount 10 at battle step 7 shows 3.
					AllActListEff[i].transform.FindChild("ValueStep").GetComponent<UILabel>().text=(ListSkillType[i].StepCount-MainGameManager.BattleMgr.GetCountStep).ToString();
				}
			}
		}
		
		/// <summary>
		/// 增加锤子力量
		/// </summary>
		/// <param name="pos">Position.</param>
		public void AddItemType1(Vector2 pos)
		{
			MainGameManager.ChessEffectSpawner.ItemType1Eff(pos,"eff_item_01");
			ItemType1++;

			//item_1	锤子
			Util.CallMethod("BagCore","useItemInBattle",ItemType1ID, 1);
			ItemType1Count--;

			OnShowItemCount();
		}

		//设置购买道具之后的返回消息
		public void OnBuyReturn(int Result)
		{			
			// Any nonzero result leaves counts unchanged. On success, the item recorded by the
			// last purchase click gets one more in stock.
			if(Result != 0)
			{
				return;
			}
			if(BuyItemID == ItemType1ID)
			{
				ItemType1Count++;
			}
			else if(BuyItemID == ItemType2ID){
				ItemType2Count++;
			}
			else if(BuyItemID == ItemType3ID){
				ItemType3Count++;
			}
			OnShowItemCount();
		}
		
		//显示数量
		public void OnShowItemCount()
		{
			m_ItemType1.transform.FindChild("SpriteBg/Label").GetComponent<UILabel>().text = ItemType1Count.ToString();//道具数量
			m_ItemType1.transform.FindChild("Texture").gameObject.SetActive(ItemType1Count<=0);	
			m_ItemType1.transform.FindChild("SpriteBg").gameObject.SetActive(ItemType1Count>0);
			if(ItemType1Count<=ItemType1)
			{
				m_ItemType1.transform.FindChild("Texture/LbValue").GetComponent<UILabel>().text = LuaHelper.GetDataManager().GetItemGold(ItemType1ID).ToString();
			}
			
			m_ItemType2.transform.FindChild("SpriteBg/Label").GetComponent<UILabel>().text = ItemType2Count.ToString();
			m_ItemType2.transform.FindChild("Texture").gameObject.SetActive(ItemType2Count<=0);
			m_ItemType2.transform.FindChild("SpriteBg").gameObject.SetActive(ItemType2Count>0);
			if(ItemType2Count<=ItemType2)
			{
				m_ItemType2.transform.FindChild("Texture/LbValue").GetComponent<UILabel>().text = LuaHelper.GetDataManager().GetItemGold(ItemType2ID).ToString();
			}
			
			m_ItemType3.transform.FindChild("SpriteBg/Label").GetComponent<UILabel>().text = ItemType3Count.ToString();
			m_ItemType3.transform.FindChild("Texture").gameObject.SetActive(ItemType3Count<=0);			
			m_ItemType3.transform.FindChild("SpriteBg").gameObject.SetActive(ItemType3Count>0);
			if(ItemType3Count<=ItemType3)
			{
				m_ItemType3.transform.FindChild("Texture/LbValue").GetComponent<UILabel>().text = LuaHelper.GetDataManager().GetItemGold(ItemType3ID).ToString();
			}
		}
		//主角技能按钮
		private void OnBtnPlayerSkillClick(GameObject Obj)
		{
			MainGameManager.ChessSupporter.StopSuggestionAnim ();
			// Clicks are refused, with a notice, before the board is ready or battle has begun, or
			// during the five-second guide lock.
			if(!MainGameManager.BattleMgr.IsConvered() || !MainGameManager.BattleMgr.IsBegin || IsSkillGuide )
			{
				Framework.Utils.Singleton<MainGameManager>.Instance.GetPlayingOperationWin().TitleString(ConfigManager.String(104));	
				return;
			}
			if(MainGameManager.PlayInfoData.IsGuide)
			{
				// In guide mode, further skill clicks are blocked until WaitTimeGuide clears the
				// lock five seconds later.
				IsSkillGuide = true;
				Framework.Manager.GameManager.MyStartCoroutine(WaitTimeGuide());
			}
			MainGameManager.ChessController.ClearPointer_Selected();
			//如果技能CD不为零的情况下MinusPower==0
			if(!AppConst.IsSkillNoCD)
			{
				if(MainGameManager.BattleMgr.mbIsClearan)
				{
		            MainGameManager.ChessEffectSpawner.SkillBattleFailInfo(ConfigManager.String(102));
		            return;
		        }
		        if(PowerSum<MinusPower || MinusPower==0)
				{
					Framework.Utils.Singleton<FuncManagerProxy>.Instance.CallChangeScene("SCENE_HEROPROINFOWIN",2,false);
					LuaHelper.GetMusicManager().Play(1);
					return;
				}
				
				if(IsEffSkill(SkillType.SkillStopSkillAcTag)>0)
				{
					MainGameManager.ChessEffectSpawner.SkillBattleFailInfo(ConfigManager.String(103));
					return;
				}	
			}
			/*Combo数归零*/
			LuaHelper.GetDataManager().ComboNumber = 0;
			/*修复重复点击技能 - 213693 begin*/
			if(SkillManager.Instance.IsQueckSkillEff())
			{
				return;
			}
		 	/*213693 end*/
			
			/*主技能Id为零时点击无效-213851  begin*/
			if(!SkillManager.Instance.IsHasMainSkill())
			{
				return;
			}
			/*end -213851*/
			 bIsSkillAct = !bIsSkillAct;
			 if(mIsHammerUseed)
				     mIsHammerUseed = false;
			Framework.Manager.GameManager.MyStartCoroutine(WaitTime( 0.02f));
		} 
		IEnumerator WaitTimeGuide()
		{
			yield return new WaitForSeconds(5);
			IsSkillGuide = false;
		}	
		//锤子
		private void OnBtnItemType1(GameObject Obj)
		{
			MainGameManager.ChessSupporter.StopSuggestionAnim();
			MainGameManager.ChessController.ClearPointer_Selected ();
			LuaHelper.GetDataManager().ComboNumber = 0;
			// With no stock while battle is running, the click becomes a purchase request;
			// BuyItemID remembers which item so OnBuyReturn can credit it.
			if(ItemType1Count<=0 && MainGameManager.BattleMgr.IsConvered( ) && MainGameManager.BattleMgr.IsBegin)
			{	
				LuaHelper.GetDataManager().BuyItemFromOther(ItemType1ID%10);	
				BuyItemID = ItemType1ID;
				return;
			} 
			
			if(!MainGameManager.BattleMgr.IsConvered() || !MainGameManager.BattleMgr.IsBegin)
			{
				TitleString(ConfigManager.String(104));	
				return;
			}
			// ListVip is indexed by the player's VIP level and gives the use limit for this item.
			// Reaching it shows notice 6 instead of using the item.
			VIPItem vipitem = LuaHelper.GetDataManager().mVIPItemList.FindItem(6,"ID");
			vipitem.Init();

			if(vipitem.ListVip[LuaHelper.GetDataManager().GetVip()] <= ItemType1)
			{
				LuaHelper.GetDataManager().setNoticeType(6);
				return;
			}
			
			// Only toggles hammer mode. The item is consumed later in AddItemType1, and
			// skill-select mode is turned off so that the two modes exclude each other.
			mIsHammerUseed = !mIsHammerUseed;
			if(bIsSkillAct)
			{
					bIsSkillAct = false;
			}
			Framework.Manager.GameManager.MyStartCoroutine(WaitTime( 0.02f));
		}

		public void IsGuideWinShow()
		{
			// Hides the guide window, but only in guide mode and only when the window exists.
			if(MainGameManager.PlayInfoData.IsGuide&& GameObject.Find("GUIRoot/GuideWin") != null)
			{
				GameObject.Find("GUIRoot/GuideWin").gameObject.SetActive(false);
			}
		}

		//乱子
		private void OnBtnItemType2(GameObject Obj)
		{
			MainGameManager.ChessSupporter.StopSuggestionAnim();
			MainGameManager.ChessController.ClearPointer_Selected();
			IsGuideWinShow();
						
			LuaHelper.GetDataManager().ComboNumber = 0;
			if(ItemType2Count<=0 && MainGameManager.BattleMgr.IsConvered() && MainGameManager.BattleMgr.IsBegin)
			{	
				LuaHelper.GetDataManager().BuyItemFromOther(ItemType2ID%10);
				BuyItemID = ItemType2ID;
				return;
			}
			if(!MainGameManager.BattleMgr.IsConvered() || !MainGameManager.BattleMgr.IsBegin)
			{
				TitleString(ConfigManager.String(104));	
				return;
			}
			// Same purchase, ready and VIP-limit checks as the hammer, using limit entry 7.
			VIPItem vipitem = LuaHelper.GetDataManager().mVIPItemList.FindItem(7,"ID");
			vipitem.Init();
			if(vipitem.ListVip[LuaHelper.GetDataManager().GetVip()] <= ItemType2)
			{
				LuaHelper.GetDataManager().setNoticeType(7);
				return;
			}
			// ChangeGanelPower gets a value from common config 27 and the button. Only when it
			// returns true is the item counted, consumed and reported; otherwise notice 121 is
			// shown.
			if(MainGameManager.ChessPiecesController.ChangeGanelPower(LuaHelper.GetDataManager().mCommonList.FindItem(27,"ID").TypeVstiableValue,Obj))
			{
				ItemType2++;	
				mIsHammerUseed=false;
				LuaHelper.GetMusicManager().Play(126);
				//Friend_Vary_pick_up_stick 乱子
				Util.CallMethod("BagCore","useItemInBattle",ItemType2ID, 1);
				ItemType2Count--;
				OnShowItemCount();
				// Both coroutines wait one second: one advances the guide, the other holds
				// IsItemCreatePower for that time.
				Framework.Manager.GameManager.MyStartCoroutine(WaitTime( 1.0f));
				Framework.Manager.GameManager.MyStartCoroutine(WaitFalse(1.0f));
			}
			else
			{					
				TitleString(ConfigManager.String(121));
			}
		}	
		//消怪
		private void OnBtnItemType3(GameObject Obj)
		{			
			MainGameManager.ChessSupporter.StopSuggestionAnim();
			MainGameManager.ChessController.ClearPointer_Selected();
			IsGuideWinShow();
			
			LuaHelper.GetDataManager().ComboNumber = 0;
			if(ItemType3Count<=0 && MainGameManager.BattleMgr.IsConvered() && MainGameManager.BattleMgr.IsBegin)
			{	
				//浇水壶
				LuaHelper.GetDataManager().BuyItemFromOther(ItemType3ID%10);
				BuyItemID = ItemType3ID;
				return;
			}
			// The item can be used only while bItemEffNoing, read through the singleton's
			// operation window, is false. Otherwise notice 106 is shown.
			if( Framework.Utils.Singleton<MainGameManager>.Instance.GetPlayingOperationWin().bItemEffNoing == false )
			{
				
				if(!MainGameManager.BattleMgr.IsConvered() || !MainGameManager.BattleMgr.IsBegin)
				{
					TitleString(ConfigManager.String(104));	
					return;
				}
				// Starts the board respawn coroutine and then consumes one item. The guide waits
				// 2.5 seconds before its next step.
				Framework.Manager.GameManager.MyStartCoroutine(MainGameManager.ChessPiecesSpawner.RefRespawn(true));	
				mIsHammerUseed = false;			
				ItemType3++;
				//浇水壶2--消怪        3100301
				Util.CallMethod("BagCore","useItemInBattle",ItemType3ID, 1);
				ItemType3Count--;
				OnShowItemCount();
				Framework.Manager.GameManager.MyStartCoroutine(WaitTime(2.5f));
			}
			else 
			{
				TitleString(ConfigManager.String(106));
				return;
			}
		}
		
		/// <summary>
		/// 乱子作用时禁止宝石掉落方向控制
		/// </summary>
		/// <returns>The false.</returns>
		IEnumerator WaitFalse( float time )
		{
			// Holds IsItemCreatePower true for the given number of seconds, then clears it.
			MainGameManager.BattleMgr.IsItemCreatePower = true;
			yield return new WaitForSeconds(time);
			MainGameManager.BattleMgr.IsItemCreatePower = false;
		}
		
		//提示条
		public void TitleString(string Str)
		{
			MainGameManager.ChessEffectSpawner.SkillBattleFailInfo(Str);
			LuaHelper.GetMusicManager().Play(3);
		}
		public void GetPowerPre(bool IsStep=false)
		{
			// Adds the per-step gain loaded in ResPlayingInfo.
			GetPowerPre(OneStepSkillPower,IsStep);
		}
		
		/// <summary>
		/// 设置放技能能量
		/// </summary>
		/// <param name="num">Number.</param>
		public void GetPowerPre(int num,bool IsStep = false)
		{
			// By precedence this returns when a step gain meets an active HP-stop buff, or when
			// the hero has no main skill.
			if(IsStep && IsEffSkill(SkillType.SkillStopHP) > 0 || LuaHelper.GetDataManager().mHeroSkillData.SkillMainID == 0)
			{
				return;
			}
			// PowerSum is clamped to [0, SkillPower]: cap 100, sum 90, num 20 gives 100; sum 10,
			// num -30 gives 0.
			PowerSum+=num;
			if(PowerSum>=SkillPower)
			{
				PowerSum = SkillPower;
			}
			if(PowerSum<=0)
			{
				PowerSum = 0;
			}
			// Update only raises the fill, so a loss snaps the bar down at once. Fractions of 0.01
			// or less show as empty.
			if(num<0)
			{
				float test = (float)PowerSum/(float)SkillPower;
				m_PlayerCD.fillAmount = test>0.01f ? test:0;
				m_eff_YS_001.transform.localEulerAngles = new Vector3(0,180,m_PlayerCD.fillAmount*360-175);
			}	
			BarValue = (float)PowerSum/(float)SkillPower;
			// Update adds step each frame, so the bar reaches its target in about 45 frames:
			// target 0.5 from fill 0.05 gives step 0.01.
			step = (BarValue-m_PlayerCD.fillAmount)/45f;
			Framework.Manager.GameManager.MyStartCoroutine(ShowSkillEff( PowerSum>=MinusPower && LuaHelper.GetDataManager().mHeroSkillData.SkillMainID>0 ));
			string ResName = string.Empty;
			// With enough power the icon shows the skill texture; otherwise it shows the current
			// hero's head. If neither lookup succeeds, ResName stays empty when the texture is
			// loaded.
			if(PowerSum>=MinusPower && LuaHelper.GetDataManager().mHeroSkillData.SkillMainID>0)
			{
				int SKillId=LuaHelper.GetDataManager().mHeroSkillData.SkillMainID;
				HeroSkillItem herotmphero = LuaHelper.GetDataManager().mHeroSkillList.FindItem(SKillId,"ID");
				if(herotmphero!=null)
				{
					ResName = "ResExport/Textures/Skill/Skill_"+herotmphero.ID;	
					m_PlayerIcon.width = 156;			
				}
			}else
			{
				BaseHeroItem  herotmphero = LuaHelper.GetDataManager().mBaseHeroList.FindItem( System.Convert.ToInt32(LuaHelper.GetDataManager().CurHeroId) ,"ID");
				if (herotmphero != null)
				{
					ResName = "ResExport/Textures/Role/Head/" + herotmphero.HeadP;
					m_PlayerIcon.width = 156;
				}
			}
			m_BtnPlayerSkill.GetComponent<BoxCollider2D>().enabled = true;
			m_PlayerIcon.mainTexture = LuaHelper.GetResManager().LoadResourceTexture( ResName );
		}
		public IEnumerator ShowSkillEff( bool Tag  )
		{
			// False hides both effects at once. True shows the particle effect, then after 0.6
			// seconds the full indicator, whose sound follows the sound-effect setting.
			if(!Tag)
			{
				m_PlayerCDFull.SetActive(Tag);
				m_eff_SkillPrt_01.SetActive(Tag);
			}else
			{
				if(m_eff_SkillPrt_01.activeSelf==false)
				{
					m_eff_SkillPrt_01.SetActive(Tag);
				}
				yield return new WaitForSeconds(0.6f);
				m_PlayerCDFull.SetActive(Tag);
				m_PlayerCDFull.GetComponent< AudioSource>().enabled = LuaHelper.GetMusicManager().EnableSoundEffect;
			}
		}
		
		/// <summary>
		/// 减去技能最低能量
		/// </summary>
		public void MinusPowerSum()
		{
			// A negative amount makes GetPowerPre snap the bar down. The rotation is then set
			// without the -175 offset that Update and GetPowerPre use.
			GetPowerPre(-MinusPower);
			m_eff_YS_001.transform.localEulerAngles=new Vector3(0,180,m_PlayerCD.fillAmount*360);
		}
		
		/// <summary>
		/// 战斗过程中的重置
		/// </summary>
		public void ResPlayingInfo()
		{
			/*get CD ItemType*/
			BaseHeroItem  herotmphero= LuaHelper.GetDataManager().mBaseHeroList.FindItem( System.Convert.ToInt32(LuaHelper.GetDataManager().CurHeroId) ,"ID");
			herotmphero.ModelData();
			HeroSkillItem HeroSkillTMPHero = LuaHelper.GetDataManager().mHeroSkillList.FindItem(herotmphero.ListSkillID[0],"ID");
			MinusPower = HeroSkillTMPHero.Consume;
			OneStepSkillPower = LuaHelper.GetDataManager().GetRolePropertyValue((int)EnumRoleProperty.roleproperty_perAppendSkillPower );
			
			SkillPower = LuaHelper.GetDataManager().GetRolePropertyValue( (int)EnumRoleProperty.roleproperty_maxSkillPower );
			OnResPower();
		}
		
		public void AddOrReduceSkillPower( int Count )
		{
			// Changes only the cap; PowerSum is not clamped to it until the next GetPowerPre.
			SkillPower += Count;
		}
		
		public void OnResPower()
		{
			// Zeroes the power state and the bar, hides the full indicator, destroys all buff
			// icons through ResData, then lays out the now empty icon list.
			PowerSum = 0;
			BarValue = 0;
			step = 0;
			m_PlayerCD.fillAmount = 0;
			m_PlayerCDFull.gameObject.SetActive(false);
			ResData();
			StepRefEff();
		}
		public void ClosePlayerCDFull()
		{
			Seteff_YS_001(false);
		}
		
		public GameObject InitSkillBuff(SkillTypeModel skilltypemodel)
		{
			// Clones the hidden template slot under the same parent. Skill types other than the
			// four listed load the Buff folder with an empty name.
			GameObject gameobj = GameObject.Instantiate(m_SprIconSlot)as GameObject;
			gameobj.transform.parent = m_SprIconSlot.transform.parent;
			gameobj.transform.localPosition=Vector3.zero;
			gameobj.transform.localScale=Vector3.one;
			string ResName = string.Empty;

			if(skilltypemodel.SkillType == SkillType.SkillStopHP)
			{
				ResName = "Buff_04";
			}
			else if(skilltypemodel.SkillType == SkillType.SkillStopSkillAcTag)
			{
				ResName = "Buff_03";
			}
			else if(skilltypemodel.SkillType == SkillType.SkillAddAct)
			{
				ResName = "Buff_01";
			}
			else if(skilltypemodel.SkillType == SkillType.SkillRedAct)
			{
				ResName = "Buff_02";
			}
			

			gameobj.transform.GetComponent<UITexture>().mainTexture = LuaHelper.GetResManager().LoadResourceTexture( "ResExport/Textures/Buff/" + ResName);
			
			// IsEffSkill returns the first buff of this type, so when an older one of the same
			// type exists its steps are shown instead.
			gameobj.transform.FindChild("ValueStep").GetComponent<UILabel>().text = IsEffSkill(skilltypemodel.SkillType).ToString();
			gameobj.SetActive(true);
			return gameobj;
		}
		
		/// <summary>
		/// 刷新特效
		/// </summary>
		public void StepRefEff()
		{
			// Prunes expired buffs first, then lays icons out in columns of up to four, 88 apart.
			// With 5 icons, column 0 holds 4 and column 1 holds 5 % 4 = 1. With 4 icons the second
			// column gets 0 and nothing moves.
			ClearSkillTypeModel();
			int ListNum = AllActListEff.Count/4+1;
			for(int iIndex=1;iIndex<=ListNum;iIndex++)
			{
				ShowData((iIndex-1)*88,iIndex==ListNum?(AllActListEff.Count%4):4,iIndex-1);
			}
		}
		
		/*
		 * 修改显示的效果位置
		 * Index 数量
		 * x 横坐标
		 * Num 磨数
		*/
		public void ShowData(int x,int Index,int Num)
		{
	        // Index is the number of icons in column Num. They are centred vertically 44 apart: 2
	        // icons sit at y -22 and 22, 4 at -66 to 66. An Index of 0 matches no case.
	        switch(Index)
	        {
				case 1:
					for(int i = 0;i < Index;i++)
					{
						AllActListEff[i+Num*4].gameObject.transform.localPosition = new Vector3(x,0,0);
					}
					break;
				case 2:
					for(int i = 0;i < Index;i++)
					{
						AllActListEff[i+Num*4].gameObject.transform.localPosition = new Vector3(x,-22+i*44,0);
					}
					break;
				case 3:
					for(int i = 0;i < Index;i++)
					{
						AllActListEff[i+Num*4].gameObject.transform.localPosition =  new Vector3(x,-44 + i * 44,0);
					}
				break;				
				case 4:				
					for(int i = 0;i<Index;i++)
					{
						AllActListEff[i+Num*4].gameObject.transform.localPosition =new Vector3(x,-66 + i * 44,0);
					}
					break;				
			}
		}		
		
		//返回剩余步数		
		public int IsEffSkill(SkillType Skilltype)
		{
			// Returns the steps left for the first buff of this type, or 0 when there is none.
			// Callers treat a value above 0 as active.
			for(int i=0;i<ListSkillType.Count;i++)
			{
				if(ListSkillType[i].SkillType == Skilltype)
				{
					return ListSkillType[i].StepCount-MainGameManager.BattleMgr.GetCountStep;
				}
			}
			return 0;
		}
		
		/// <summary>
		/// 等待下一步引导
		/// </summary>
		/// <returns>The time.</returns>
		/// <param name="time">Time.</param>
		public IEnumerator WaitTime( float time )
		{
			// After the delay, asks the chess board manager for the next guide step, but only in
			// guide mode.
			yield return new WaitForSeconds(time);
			if(MainGameManager.PlayInfoData.IsGuide)
			{
				Framework.Utils.Singleton<ChessBoardManager>.Instance.CallNextGuide();
			}
		} 
		
		/// <summary>
		/// 等待特效技能禁放技能特效
		/// </summary>
		/// <returns>The time eff skill.</returns>
		public IEnumerator WaitTimeEffSkill()
		{
			// Shows the skill-block effect for two seconds, then hides it.
			gameObject.transform.FindChild("PlayerSkillobj/eff_SkillPrt_04").gameObject.SetActive(true);
			yield return new WaitForSeconds(2);
			gameObject.transform.FindChild("PlayerSkillobj/eff_SkillPrt_04").gameObject.SetActive(false);
		} 
		
		/// <summary>
		/// 锤子1变化设置
		/// </summary>
		/// <param name="state">If set to <c>true</c> state.</param>
		public void Seteff_YS_001(bool state)
		{
			// Does nothing unless a battle is playing. A request to show is turned into hide while
			// the bar is empty (fill 0.01 or less).
			if(MainGameManager.BattleMgr.IsPlaying )
			{
				if(state)
				{
					if(m_PlayerCD == null || !(m_PlayerCD.fillAmount>0.01))
					{
						state = false;
					}
				}
				SetPlayerCDFull(state);
			}
		}
		
		/// <summary>
		/// 设置主角技能能头发光
		/// </summary>
		/// <param name="state">If set to <c>true</c> state.</param>
		private void SetPlayerCDFull(bool state)
		{
			// The rotating effect follows state directly. The full indicator changes only when
			// there is enough power and a main skill, so with too little power it keeps its
			// current state.
			m_eff_YS_001.SetActive(state);
			if(PowerSum>=MinusPower && LuaHelper.GetDataManager().mHeroSkillData.SkillMainID>0)
			{
				m_PlayerCDFull.SetActive(state);
			}
		}
	}
}
