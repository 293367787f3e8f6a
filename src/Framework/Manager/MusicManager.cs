/*
 * Plays the game's background music and sound effects from clips under ResExport/Sounds.
 * Initialize finds or creates one AudioListener and hangs the background source and one
 * AudioSource per effect category on its GameObject, so it must run before any playback call. The
 * public helpers at the bottom look a numeric sound ID up in the data manager's sound table and
 * pass the row's path to LoadMusic with a category. LoadMusic builds the resource path, loads the
 * clip through SetAudio and plays it on that category's source, after guards that drop repeats of
 * the same clip. The music and effect switches, the current background path and two cooldown
 * deadlines are the shared state these methods read and write.
 */
using UnityEngine;
using System;
using Framework.Core;
using Framework.Manager;
using FendaFen;



namespace Framework.Manager
{
	/// <summary>
	/// Each effect category has its own AudioSource, so the duplicate guard in LoadMusic for one
	/// category does not block sounds of another. All sources sit on the listener's GameObject, so
	/// they are non-positional and move with it.
	/// </summary>
	public class MusicManager : View  //初始化音乐管理
	{
	
        /// <summary>
        /// Set by Initialize to the first AudioListener in the scene, or to a new one on the UI
        /// camera. Every AudioSource below is added to this listener's GameObject.
        /// </summary>
        public AudioListener m_cAudioListener;//赋予音乐监听对象
        /// <summary>
        /// Background music source; AudioModel sets it to loop and applies m_fVloume to it.
        /// </summary>
        public AudioSource m_cAudioSource;     //赋予音乐源对象
        /// <summary>
        /// LoadMusic assigns the loaded clip to this source, but sounds of this category are played
        /// through AudioSource.PlayClipAtPoint instead.
        /// </summary>
        public AudioSource m_cAudioSourceEffict;   //赋予特效源对象
		public AudioSource m_cAudioSourceEffictSpare;//交换特效源
		public AudioSource m_cAudioSourceEffictWall;//紫荆阵特效源
		public AudioSource m_cAudioSourceEffictGas;//魔法气特效源
		public AudioSource m_cAudioSourceEffictCASE;//水晶障碍物
		public AudioSource m_cAudioSourceEffictChessBomb; //炸弹特效
		public AudioSource m_cAudioSourceEffictGeneralBox; //宝箱障碍物
		public AudioSource m_cAudioSourceEffictStepBag; //步数道具特效
		public AudioSource m_cAudioSourceEffictTimeBag;//时间道具特效
		public AudioSource m_cAudioSourcePowerChess; //战神的力量特效
		public AudioSource m_cAudioSourceStone; //魔法石交换
		public AudioSource m_cAudioSourceCombo;  // combo棋子合成的音效
		public AudioSource m_cAudioSourcePowerBoom;  //一级连击
		public AudioSource m_cAudioSourcePowerDesR; // 二级连击
		public AudioSource m_cAudioSourcePowerDesC;  // 三级连击
		public AudioSource m_cAudioSourceMonstBattle; //怪物回合2次攻击障碍物
		public AudioSource m_cAudioSourceMouseBattle; //角色回合攻击障碍物
		public AudioSource m_cAudioSourcePaperMove; // 魔法卷轴 移动
		public AudioSource m_cAudioSourcePaperCreat;  // 魔法卷轴 创建
		public AudioSource m_cAudioSourceGas;  //魔法气 合成
		public AudioSource m_cAudioSourceLock; //锁链
		public AudioSource m_cAudioSourceMouse;  //水晶
		public AudioSource m_cAudioSourceDesThird; //第3级消除
		public AudioSource m_cAudioSourceTimesYanJ; //引爆时间特效
		
		public AudioSource m_cAudioSourceGanelBattleMon;  //有小怪障碍的攻击
		public AudioSource m_cAudioSourceGrass;  //劈开铁皮的特效
		public AudioSource m_cAudioSourceGrassDied; // 铁皮死亡特效
		
		/// <summary>
		/// Clip the background source held just before the latest background change in LoadMusic.
		/// PlayLastBgm switches back to it, keeping only one step of history.
		/// </summary>
		public AudioClip lastBgClip = null;
        #region			字段

        /// <summary>
        /// 声音开关
        /// </summary>
        public  bool m_bBGMEnable = true;
		/// <summary>
		/// Gate checked by every effect case in LoadMusic; it is also the backing field of
		/// EnableSoundEffect, so the two can be used interchangeably.
		/// </summary>
		public  bool m_bSoundEnable = true;
		/// <summary>
		/// 音量大小
		/// </summary>
		public float m_fVloume = 1;
		
		/// <summary>
		/// Full resource path, without extension, of the most recently requested background track.
		/// It is recorded even while music is off, so turning music back on through EnableBGM plays
		/// the latest request.
		/// </summary>
		public  string FalseNowBgIDName = string.Empty;

		/// <summary>
		/// Deadline until which a repeat of the same monster-battle clip is dropped. The default
		/// value is the earliest DateTime, so the first request always passes.
		/// </summary>
		public DateTime datetimeMonst = new DateTime ();
		/// <summary>
		/// Deadline used the same way for the AudioSourcePowerChess category.
		/// </summary>
		public DateTime datetimeLastBang = new DateTime ();

        #endregion

       
		

	

		/// <summary>
		/// 初始化音乐监听与各音源。
		/// </summary>
		public void Initialize ()//音乐的初始化信息
		{
			//===========================================================================
			m_cAudioListener = GameObject.FindObjectOfType(typeof(AudioListener)) as AudioListener;
			// A UI camera listener is created only when no AudioListener exists anywhere in the
			// scene, which keeps the scene from holding two listeners.
			if (m_cAudioListener == null && GameManager.m_Instance.UiCamera != null)//获取主摄像机
			{
				m_cAudioListener = GameManager.m_Instance.UiCamera.gameObject.AddComponent<AudioListener>();//已获取主摄像机添加监听
			}
			// An AudioSource already on the listener object is reused as the background source
			// rather than adding another one.
			m_cAudioSource = m_cAudioListener.GetComponent<AudioSource>();//获取音源
			if (m_cAudioSource == null)
				m_cAudioSource = m_cAudioListener.gameObject.AddComponent<AudioSource>();//已监听模块添加声源模块
		
			
        

            // Each effect source is created only while its field is null, so sources set
            // beforehand are kept and a second Initialize call adds no new components.
            if (m_cAudioSourceEffict == null)
                m_cAudioSourceEffict = m_cAudioListener.gameObject.AddComponent<AudioSource>();//赋予特效源对象
			if (m_cAudioSourceEffictSpare == null)
				m_cAudioSourceEffictSpare = m_cAudioListener.gameObject.AddComponent<AudioSource>();//赋予交换特效源
			if (m_cAudioSourceEffictWall == null)
				m_cAudioSourceEffictWall = m_cAudioListener.gameObject.AddComponent<AudioSource>();//紫荆阵特效源
			if (m_cAudioSourceEffictGas == null)
				m_cAudioSourceEffictGas = m_cAudioListener.gameObject.AddComponent<AudioSource>();
			if (m_cAudioSourceEffictCASE == null)
				m_cAudioSourceEffictCASE = m_cAudioListener.gameObject.AddComponent<AudioSource>();
			if (m_cAudioSourceEffictChessBomb == null)
				m_cAudioSourceEffictChessBomb = m_cAudioListener.gameObject.AddComponent<AudioSource>();
			if (m_cAudioSourceEffictGeneralBox == null)
				m_cAudioSourceEffictGeneralBox = m_cAudioListener.gameObject.AddComponent<AudioSource>();
			if (m_cAudioSourceEffictStepBag == null)
				m_cAudioSourceEffictStepBag = m_cAudioListener.gameObject.AddComponent<AudioSource>();
			if (m_cAudioSourceEffictTimeBag == null)
				m_cAudioSourceEffictTimeBag = m_cAudioListener.gameObject.AddComponent<AudioSource>();//时间道具特效
			if (m_cAudioSourcePowerChess == null)
				m_cAudioSourcePowerChess = m_cAudioListener.gameObject.AddComponent<AudioSource>();
			if (m_cAudioSourceStone == null)
				m_cAudioSourceStone = m_cAudioListener.gameObject.AddComponent<AudioSource>();
			if (m_cAudioSourceCombo == null)
				m_cAudioSourceCombo = m_cAudioListener.gameObject.AddComponent<AudioSource>();
			if (m_cAudioSourcePowerBoom == null)
				m_cAudioSourcePowerBoom = m_cAudioListener.gameObject.AddComponent<AudioSource>();
			if (m_cAudioSourcePowerDesR == null)
				m_cAudioSourcePowerDesR = m_cAudioListener.gameObject.AddComponent<AudioSource>();
			if (m_cAudioSourcePowerDesC == null)
				m_cAudioSourcePowerDesC = m_cAudioListener.gameObject.AddComponent<AudioSource>();
			
			// These sources are created the same way as the ones above; each category gets a
			// separate AudioSource component on the same GameObject.
			if (m_cAudioSourceMonstBattle == null)
				m_cAudioSourceMonstBattle = m_cAudioListener.gameObject.AddComponent<AudioSource>();
			if (m_cAudioSourceMouseBattle == null)
				m_cAudioSourceMouseBattle = m_cAudioListener.gameObject.AddComponent<AudioSource>();
			if (m_cAudioSourcePaperMove == null)
				m_cAudioSourcePaperMove = m_cAudioListener.gameObject.AddComponent<AudioSource>();
			if (m_cAudioSourcePaperCreat == null)
				m_cAudioSourcePaperCreat = m_cAudioListener.gameObject.AddComponent<AudioSource>();
			if (m_cAudioSourceGas == null)
				m_cAudioSourceGas = m_cAudioListener.gameObject.AddComponent<AudioSource>();
			if (m_cAudioSourceLock == null)
				m_cAudioSourceLock = m_cAudioListener.gameObject.AddComponent<AudioSource>();
			if (m_cAudioSourceMouse == null)
				m_cAudioSourceMouse = m_cAudioListener.gameObject.AddComponent<AudioSource>();
			if (m_cAudioSourceDesThird == null)
				m_cAudioSourceDesThird = m_cAudioListener.gameObject.AddComponent<AudioSource>();
			if (m_cAudioSourceTimesYanJ == null)
				m_cAudioSourceTimesYanJ = m_cAudioListener.gameObject.AddComponent<AudioSource>();//引爆时间特效
			
			// Last sources created; after this block every category that LoadMusic switches on has
			// a non-null source.
			if (m_cAudioSourceGanelBattleMon == null)
				m_cAudioSourceGanelBattleMon = m_cAudioListener.gameObject.AddComponent<AudioSource>(); //有小怪障碍的攻击
			if (m_cAudioSourceGrass == null)
				m_cAudioSourceGrass = m_cAudioListener.gameObject.AddComponent<AudioSource>();
			if (m_cAudioSourceGrassDied == null)
				m_cAudioSourceGrassDied = m_cAudioListener.gameObject.AddComponent<AudioSource>();
			//===========================================================================

	

		}


		#region  方法  
		
		
		

		/// <summary>
		/// Puts lastBgClip back on the background source and plays it with looping on. lastBgClip
		/// itself is not updated here, so a second call plays the same clip again.
		/// </summary>
		public void PlayLastBgm() {

			if(EnableBGM) {
				m_cAudioSource.clip = lastBgClip;
				AudioModel(m_cAudioSource, eAudioType.AudioSourceBGM);
			}
			
		}


		/// <summary>
		/// Musicpath is relative to ResExport/Sounds and may carry a file extension. Without one,
		/// the duplicate checks below compare the whole path.
		/// </summary>
		public void LoadMusic(eAudioType Type,string Musicpath)//依据音乐的类型与路径加载并播放音乐
		{
			

			// Example: Musicpath "bgm/main.mp3" gives "ResExport/Sounds/bgm/main.mp3", which the
			// next step cuts to "ResExport/Sounds/bgm/main" for resource loading.
			string strPath = "ResExport/Sounds/" + Musicpath;
			
	
			// Only the text after the last '.' is removed, so a path with no extension is used as
			// it is.
			if (strPath.LastIndexOf(".") != -1)
				strPath = strPath.Substring(0, strPath.LastIndexOf("."));
			// The duplicate checks cut Musicpath at its first '.', so give it one when it has none.
			if (Musicpath.IndexOf('.') == -1)
				Musicpath += ".";
			
			// Each case picks its category's source. Most effect cases first skip a sound that
			// repeats the clip the source is already playing; two cases use a 0.15 second time
			// window instead, and the Spare and Combo cases have no guard.
			switch (Type)
			{
			case eAudioType.AudioSourceBGM:
				// Recorded before the EnableBGM check, so a request made while music is off is
				// remembered and played by ActNowBGMusic later.
				FalseNowBgIDName = strPath;
				
				if (EnableBGM)
				{
					#region BGM
					// The clip being replaced is saved so that PlayLastBgm can restore it.
					lastBgClip = m_cAudioSource.clip;
					m_cAudioSource.clip = SetAudio(strPath);
                    AudioModel(m_cAudioSource, Type);
                    #endregion
                }
				break;
			case eAudioType.AudioSourceEffict:
				// Both conditions read the same field, m_bSoundEnable, through the field and
				// through the property.
				if (m_bSoundEnable && this.EnableSoundEffect)
                {
					#region Effict
					m_cAudioSourceEffict.clip = SetAudio(strPath);    //赋予特效音乐描述信息
					// PlayClipAtPoint plays the clip at the world origin on a temporary object
					// that Unity removes when the clip ends. SetAudio is called a second time
					// here, so the resource is loaded twice per request.
					AudioSource.PlayClipAtPoint(SetAudio(strPath), Vector3.zero);   //在指定位置播放特效音乐
                    #endregion
                }
				break;
			case eAudioType.AudioSourceEffictSpare://交换特效
				// This category has no duplicate guard, so every request is played.
				if (m_bSoundEnable)
				{
					#region AudioSourceEffictSpare
					m_cAudioSourceEffictSpare.clip = SetAudio(strPath);
					m_cAudioSourceEffictSpare.PlayOneShot(m_cAudioSourceEffictSpare.clip);
					m_cAudioSourceEffictSpare.Play();
					#endregion
                }
				break;
			case eAudioType.AudioSourceEffictWall://紫荆阵特效
				// Duplicate guard: the source's clip name is compared with Musicpath up to its
				// first '.'. Example: Musicpath "wall.ogg" is compared as "wall"; if the source
				// holds clip "wall" and isPlaying is true, the request is dropped before the
				// switch gate is even checked.
				if(m_cAudioSourceEffictWall.clip!=null && m_cAudioSourceEffictWall.clip.name == Musicpath.Substring(0,Musicpath.IndexOf('.')) && m_cAudioSourceEffictWall.isPlaying){
					return;
				}
				if (m_bSoundEnable)
				{
					#region AudioSourceEffictWall
					m_cAudioSourceEffictWall.clip = SetAudio(strPath);
					m_cAudioSourceEffictWall.PlayOneShot(m_cAudioSourceEffictWall.clip);
					#endregion
                }
				break;
			case eAudioType.AudioSourceEffictGas:
				if(m_cAudioSourceEffictGas.clip!=null && m_cAudioSourceEffictGas.clip.name == Musicpath.Substring(0,Musicpath.IndexOf('.')) && m_cAudioSourceEffictGas.isPlaying){
					return;
				}
				if (m_bSoundEnable)
				{
					#region AudioSourceEffictGas
					m_cAudioSourceEffictGas.clip = SetAudio(strPath);
					m_cAudioSourceEffictGas.PlayOneShot(m_cAudioSourceEffictGas.clip);
					#endregion
                }
				break;
			case eAudioType.AudioSourceEffictCASE:
				if(m_cAudioSourceEffictCASE.clip!=null && m_cAudioSourceEffictCASE.clip.name == Musicpath.Substring(0,Musicpath.IndexOf('.')) && m_cAudioSourceEffictCASE.isPlaying){
					return;
				}
				if (m_bSoundEnable)
				{
					#region AudioSourceEffictCASE
					m_cAudioSourceEffictCASE.clip = SetAudio(strPath);
					m_cAudioSourceEffictCASE.PlayOneShot(m_cAudioSourceEffictCASE.clip);
					#endregion
                }
				break;
			case eAudioType.AudioSourceEffictChessBomb:
				if(m_cAudioSourceEffictChessBomb.clip!=null && m_cAudioSourceEffictChessBomb.clip.name == Musicpath.Substring(0,Musicpath.IndexOf('.')) && m_cAudioSourceEffictChessBomb.isPlaying){
					return;
				}
				if (m_bSoundEnable)
				{
					#region AudioSourceEffictChessBomb
					m_cAudioSourceEffictChessBomb.clip = SetAudio(strPath);
					m_cAudioSourceEffictChessBomb.PlayOneShot(m_cAudioSourceEffictChessBomb.clip);
					#endregion
                }
				break;
			case eAudioType.AudioSourceEffictGeneralBox:
				if(m_cAudioSourceEffictGeneralBox.clip!=null && m_cAudioSourceEffictGeneralBox.clip.name == 
					Musicpath.Substring(0,Musicpath.IndexOf('.')) && m_cAudioSourceEffictGeneralBox.isPlaying){
					return;
				}
				if (m_bSoundEnable)
				{
					#region AudioSourceEffictBox
					m_cAudioSourceEffictGeneralBox.clip = SetAudio(strPath);
					m_cAudioSourceEffictGeneralBox.PlayOneShot(m_cAudioSourceEffictGeneralBox.clip);
					#endregion
                }
				break;
			case eAudioType.AudioSourceEffictStepBag:
				if(m_cAudioSourceEffictStepBag.clip!=null && m_cAudioSourceEffictStepBag.clip.name == Musicpath.Substring(0,Musicpath.IndexOf('.')) && m_cAudioSourceEffictStepBag.isPlaying){
					return;
				}
				if (m_bSoundEnable)
				{
					#region AudioSourceEffictStepBag
					m_cAudioSourceEffictStepBag.clip = SetAudio(strPath);
					m_cAudioSourceEffictStepBag.PlayOneShot(m_cAudioSourceEffictStepBag.clip);
					#endregion
                }
				break;
			case eAudioType.AudioSourceEffictTimeBag:
				if(m_cAudioSourceEffictTimeBag.clip!=null && m_cAudioSourceEffictTimeBag.clip.name == Musicpath.Substring(0,Musicpath.IndexOf('.')) && m_cAudioSourceEffictTimeBag.isPlaying){
					return;
				}
				if (m_bSoundEnable)
				{
					#region AudioSourceEffictTimeBag
					m_cAudioSourceEffictTimeBag.clip = SetAudio(strPath);
					m_cAudioSourceEffictTimeBag.PlayOneShot(m_cAudioSourceEffictTimeBag.clip);
					#endregion
                }
				break;
			//====================================================================================================
			case eAudioType.AudioSourcePowerChess:
				// Time-window guard: the same clip is dropped while the current time is earlier
				// than datetimeLastBang, whether or not the source is still playing.
				if(m_cAudioSourcePowerChess.clip!=null && m_cAudioSourcePowerChess.clip.name == Musicpath.Substring(0,Musicpath.IndexOf('.')) && DateTime.Now<datetimeLastBang){
					return;
				}
				if (m_bSoundEnable)
				{
					#region AudioSourcePowerChess
					// Example: a play at t=0 sets the deadline to t=0.15 s; a repeat at t=0.10
					// returns early, one at t=0.20 plays and moves the deadline to t=0.35. The
					// deadline moves only when sound is enabled.
					datetimeLastBang = DateTime.Now.AddSeconds(0.15f);
					m_cAudioSourcePowerChess.clip = SetAudio(strPath);
					m_cAudioSourcePowerChess.PlayOneShot(m_cAudioSourcePowerChess.clip);
					#endregion
                }
				break;
			case eAudioType.AudioSourceStone:
				if(m_cAudioSourceStone.clip!=null && m_cAudioSourceStone.clip.name == Musicpath.Substring(0,Musicpath.IndexOf('.')) && m_cAudioSourceStone.isPlaying){
					return;
				}
				if (m_bSoundEnable)
				{
					#region AudioSourceStone
					m_cAudioSourceStone.clip = SetAudio(strPath);
					m_cAudioSourceStone.PlayOneShot(m_cAudioSourceStone.clip);
					#endregion
                }
				break;
			case eAudioType.AudioSourceCombo:
				// No guard here, so repeated combo requests are played as overlapping one-shots on
				// the same source.
				if (m_bSoundEnable)
				{
					#region AudioSourceCombo
					m_cAudioSourceCombo.clip = SetAudio(strPath);
					m_cAudioSourceCombo.PlayOneShot(m_cAudioSourceCombo.clip);
					#endregion
                }
				break;
			case eAudioType.AudioSourcePowerDes_R:
				if(m_cAudioSourcePowerDesR.clip!=null && m_cAudioSourcePowerDesR.clip.name == Musicpath.Substring(0,Musicpath.IndexOf('.')) && m_cAudioSourcePowerDesR.isPlaying){
					return;
				}
				if (m_bSoundEnable)
				{
					#region AudioSourcePowerDesR
					m_cAudioSourcePowerDesR.clip = SetAudio(strPath);
					m_cAudioSourcePowerDesR.PlayOneShot(m_cAudioSourcePowerDesR.clip);
					#endregion
                }
				break;
			case eAudioType.AudioSourcePowerDes_Boom:
				if(m_cAudioSourcePowerBoom.clip!=null && m_cAudioSourcePowerBoom.clip.name == Musicpath.Substring(0,Musicpath.IndexOf('.')) && m_cAudioSourcePowerBoom.isPlaying){
					return;
				}
				if (m_bSoundEnable)
				{
					#region AudioSourceBoom
					m_cAudioSourcePowerBoom.clip = SetAudio(strPath);
					m_cAudioSourcePowerBoom.PlayOneShot(m_cAudioSourcePowerBoom.clip);
					#endregion
                }
				break;
			case eAudioType.AudioSourcePowerDes_C:
				if(m_cAudioSourcePowerDesC.clip!=null && m_cAudioSourcePowerDesC.clip.name == Musicpath.Substring(0,Musicpath.IndexOf('.')) && m_cAudioSourcePowerDesC.isPlaying){
					return;
				}
				if (m_bSoundEnable)
				{
					#region AudioSourcePowerDesC
					m_cAudioSourcePowerDesC.clip = SetAudio(strPath);
					m_cAudioSourcePowerDesC.PlayOneShot(m_cAudioSourcePowerDesC.clip);
					#endregion
                }
				break;
			case eAudioType.AudioSourceMonstBattle:
				// Same 0.15 second window as the power-chess case, with its own deadline field, so
				// the two categories throttle independently.
				if(m_cAudioSourceMonstBattle.clip!=null && m_cAudioSourceMonstBattle.clip.name == Musicpath.Substring(0,Musicpath.IndexOf('.')) && DateTime.Now<datetimeMonst){
					return;
				}
				if (m_bSoundEnable)
				{
					#region AudioSourceMonstBattle
					datetimeMonst = DateTime.Now.AddSeconds(0.15f);
					m_cAudioSourceMonstBattle.clip = SetAudio(strPath);
					m_cAudioSourceMonstBattle.PlayOneShot(m_cAudioSourceMonstBattle.clip);
					#endregion
                }
				break;
			case eAudioType.AudioSourceMouseBattle:
				if(m_cAudioSourceMouseBattle.clip!=null && m_cAudioSourceMouseBattle.clip.name == Musicpath.Substring(0,Musicpath.IndexOf('.')) && m_cAudioSourceMouseBattle.isPlaying){
					return;
				}
				if (m_bSoundEnable)
				{
					#region AudioSourceMouseBattle
					m_cAudioSourceMouseBattle.clip = SetAudio(strPath);
					m_cAudioSourceMouseBattle.PlayOneShot(m_cAudioSourceMouseBattle.clip);
					#endregion
                }
				break;
			case eAudioType.AudioSourcePaperMove:
				if(m_cAudioSourcePaperMove.clip!=null && m_cAudioSourcePaperMove.clip.name == Musicpath.Substring(0,Musicpath.IndexOf('.')) && m_cAudioSourcePaperMove.isPlaying){
					return;
				}
				if (m_bSoundEnable)
				{
					#region AudioSourcePaperMove
					m_cAudioSourcePaperMove.clip = SetAudio(strPath);
					m_cAudioSourcePaperMove.PlayOneShot(m_cAudioSourcePaperMove.clip);
					#endregion
                }
				break;
			case eAudioType.AudioSourcePaperCreat:
				// This case reads and plays through m_cAudioSourcePaperMove, so it shares clip and
				// duplicate guard with the paper-move case: a creation sound whose name matches a
				// move sound still playing is dropped.
				if(m_cAudioSourcePaperMove.clip!=null && m_cAudioSourcePaperMove.clip.name == Musicpath.Substring(0,Musicpath.IndexOf('.')) && m_cAudioSourcePaperMove.isPlaying){
					return;
				}
				if (m_bSoundEnable)
				{
					#region AudioSourcePaperCreat
					m_cAudioSourcePaperMove.clip = SetAudio(strPath);
					m_cAudioSourcePaperMove.PlayOneShot(m_cAudioSourcePaperMove.clip);
					#endregion
                }
				break;
			case eAudioType.AudioSourceGas:
				if(m_cAudioSourceGas.clip!=null && m_cAudioSourceGas.clip.name == Musicpath.Substring(0,Musicpath.IndexOf('.')) && m_cAudioSourceGas.isPlaying){
					return;
				}
				if (m_bSoundEnable)
				{
					#region AudioSourceGas
					m_cAudioSourceGas.clip = SetAudio(strPath);
					m_cAudioSourceGas.PlayOneShot(m_cAudioSourceGas.clip);
					#endregion
                }
				break;
			case eAudioType.AudioSourceLock:
				if(m_cAudioSourceLock.clip!=null && m_cAudioSourceLock.clip.name == Musicpath.Substring(0,Musicpath.IndexOf('.')) && m_cAudioSourceLock.isPlaying){
					return;
				}
				if (m_bSoundEnable)
				{
					#region AudioSourceLock
					m_cAudioSourceLock.clip = SetAudio(strPath);
					m_cAudioSourceLock.PlayOneShot(m_cAudioSourceLock.clip);
					#endregion
                }
				break;
			case eAudioType.AudioSourceMouse:
				if(m_cAudioSourceMouse.clip!=null && m_cAudioSourceMouse.clip.name == Musicpath.Substring(0,Musicpath.IndexOf('.')) && m_cAudioSourceMouse.isPlaying){
					return;
				}
				if (m_bSoundEnable)
				{
					#region AudioSourceMouse
					m_cAudioSourceMouse.clip = SetAudio(strPath);
					m_cAudioSourceMouse.PlayOneShot(m_cAudioSourceMouse.clip);
					#endregion
                }
				break;
			case eAudioType.AudioSourceDesThird:
				if(m_cAudioSourceDesThird.clip!=null && m_cAudioSourceDesThird.clip.name == Musicpath.Substring(0,Musicpath.IndexOf('.')) && m_cAudioSourceDesThird.isPlaying){
					return;
				}
				if (m_bSoundEnable)
				{
					#region AudioSourceDesThird
					m_cAudioSourceDesThird.clip = SetAudio(strPath);
					m_cAudioSourceDesThird.PlayOneShot(m_cAudioSourceDesThird.clip);
					#endregion
                }
				break;
			case eAudioType.AudioSourceTimesYanJ:
				if(m_cAudioSourceTimesYanJ.clip!=null && m_cAudioSourceTimesYanJ.clip.name == Musicpath.Substring(0,Musicpath.IndexOf('.')) && m_cAudioSourceTimesYanJ.isPlaying){
					return;
				}
				if (m_bSoundEnable)
				{
					#region AudioSourceTimesYanJ
					m_cAudioSourceTimesYanJ.clip = SetAudio(strPath);
					m_cAudioSourceTimesYanJ.PlayOneShot(m_cAudioSourceTimesYanJ.clip);
					#endregion
                }
				break;
			case eAudioType.AudioSourceGanelBattleMon:
				if(m_cAudioSourceGanelBattleMon.clip!=null && m_cAudioSourceGanelBattleMon.clip.name == Musicpath.Substring(0,Musicpath.IndexOf('.')) && m_cAudioSourceGanelBattleMon.isPlaying){
					return;
				}
				if (m_bSoundEnable)
				{
					#region AudioSourceGanelBattleMon
					m_cAudioSourceGanelBattleMon.clip = SetAudio(strPath);
					m_cAudioSourceGanelBattleMon.PlayOneShot(m_cAudioSourceGanelBattleMon.clip);
					#endregion
                }
				break;
			case eAudioType.AudioSourceGrass:
				if(m_cAudioSourceGrass.clip!=null && m_cAudioSourceGrass.clip.name == Musicpath.Substring(0,Musicpath.IndexOf('.')) && m_cAudioSourceGrass.isPlaying){
					return;
				}
				if (m_bSoundEnable)
				{
					#region AudioSourceGrass
					m_cAudioSourceGrass.clip = SetAudio(strPath);
					m_cAudioSourceGrass.PlayOneShot(m_cAudioSourceGrass.clip);
					#endregion
                }
				break;
			case eAudioType.AudioSourceGrassDied:
				if(m_cAudioSourceGrassDied.clip!=null && m_cAudioSourceGrassDied.clip.name == Musicpath.Substring(0,Musicpath.IndexOf('.')) && m_cAudioSourceGrassDied.isPlaying){
					return;
				}
				if (m_bSoundEnable)
				{
					#region AudioSourceGrassDied
					m_cAudioSourceGrassDied.clip = SetAudio(strPath);
					m_cAudioSourceGrassDied.PlayOneShot(m_cAudioSourceGrassDied.clip);
					#endregion
                }
				break;
			}
		}


        #endregion
	


#region

		/// <summary>
		/// 音效声音开关
		/// </summary>
		public bool EnableSoundEffect
        {
            get
            {
                return m_bSoundEnable;
            }
            set
            {
				m_bSoundEnable = value;
            }
        }


        /// <summary>
        /// 播报音乐开关
        /// </summary>
        public bool StateMusic
		{
			// Switches the AudioListener component itself on or off; this property neither reads
			// nor writes the music and effect switches.
			get { return m_cAudioListener.enabled; }
			set { m_cAudioListener.enabled = value; }
		}


		/// <summary>
		/// The setter acts at once: false stops the background source, and true restarts it from
		/// FalseNowBgIDName if it is not already playing.
		/// </summary>
		public bool EnableBGM
        {
            get
            {
                return m_bBGMEnable;
            }
            set
            {
				m_bBGMEnable = value;
				if (!m_bBGMEnable)
				{
					StopBGM();
				}
				else
				{
					PlayBGM();
				}
            }
		}

		/// <summary>
		/// 播放声音
		/// </summary>
		public void PlayBGM()
		{
			// A track that is already playing is left alone, so turning music on twice does not
			// restart it.
			if (m_cAudioSource != null && !m_cAudioSource.isPlaying)
			{
				this.ActNowBGMusic();
			}
		}

		/// <summary>
		/// This method will stop the music.
		/// </summary>
		public void StopBGM()
		{
			// Null check lets this be called before Initialize has created the background source.
			if (m_cAudioSource != null)//音乐播放
			{
				if (m_cAudioSource.isPlaying)
					m_cAudioSource.Stop();
			}

		}
		/**
		 * 激活当前背景音乐
		 * */
		public void ActNowBGMusic()
		{
			// Reloads the clip from the saved path rather than reusing the source's current clip,
			// so the most recent background request is what plays.
			if(this.EnableBGM)
			{
				m_cAudioSource.clip = SetAudio(FalseNowBgIDName);
                AudioModel(m_cAudioSource, eAudioType.AudioSourceBGM);
			}
		
		}
		
		/// <summary>
		/// Util.LoadResource result is cast with 'as', so a missing resource or a non-audio asset
		/// both give null; the miss is logged and null is returned for the caller to assign.
		/// </summary>
		AudioClip SetAudio(string StrPath)//set audio dateSource
		{
            AudioClip clip = null;
            clip = Util.LoadResource(StrPath) as AudioClip;
            if (clip == null)
            {
                Util.Log("no music file " + StrPath);
            }
            return clip;
		}


        /// <summary>
        /// Configures and starts a source as background music. All shown callers pass the
        /// background source with AudioSourceBGM.
        /// </summary>
        void AudioModel(AudioSource _AudioSource, eAudioType type)
        {
            _AudioSource.volume = m_fVloume;
            // Looping is on only for the background type; any other type would play once.
            _AudioSource.loop = type == eAudioType.AudioSourceBGM ? true : false;
            // Playback depends on the music switch, so this stops the source instead when music is
            // off.
            if (EnableBGM)
            {
                _AudioSource.Play();
            }
            else
            {
                _AudioSource.Stop();
            }
        }
	
#endregion
/**
open a audio && close a audio
*/
#region  控制音乐的开关	
   
		
	/// <summary>
	/// 背景音乐播放开关
	/// </summary>
	public void StateBgMusic(bool state){
		// Same as setting EnableBGM, including the immediate stop or restart.
		this.EnableBGM = state;
	}
	/**
	 * 音效播放开关
	 * */
	public void StateOtherMusic(bool state){
		// Only flips the effect switch; effects already playing are not stopped.
		this.EnableSoundEffect = state;
	}
		
#endregion  
			

#region  依据条件播放影视音效

	/// <summary>
	/// 激活 音效_播报音乐
	/// </summary>
	/// <param name="ID">音乐编号————唯一对应表</param>
	public void Play(int ID)
	{
		// The sound table is searched by the "ID" column; the row's Sounds value is the path
		// relative to ResExport/Sounds that LoadMusic expects.
		SoundItem item = LuaHelper.GetDataManager().mSoundList.FindItem((object)ID,  "ID");
		if(item != null) {
			LoadMusic(eAudioType.AudioSourceEffict, item.Sounds);
		} else {
			// This method, PlaySpare and PlayBacksoundID log a missing ID; the category helpers
			// further down return silently instead.
			Util.LogError("音乐没找到   " + ID);
		}
	}
	
	/// <summary>
	/// 激活 音效_播报音乐——交换特效
	/// </summary>
	/// <param name="ID">音乐编号————唯一对应表</param>
	public void PlaySpare(int ID)
	{
		SoundItem item = LuaHelper.GetDataManager().mSoundList.FindItem((object)ID,  "ID");
		if(item != null) {
			LoadMusic(eAudioType.AudioSourceEffictSpare, item.Sounds);
		} else {
			Util.LogError("音乐没找到   " + ID);
		}
	}
	
	/// <summary>
	/// 激活 音乐_播报音乐
	/// </summary>
	/// <param name="ID">音乐编号————唯一对应表</param>
	public void PlayBacksoundID(int ID)
	{
		// Routes the row to the background case, which records the path and, when music is on,
		// saves the old clip and starts the new one looping.
		SoundItem item = LuaHelper.GetDataManager().mSoundList.FindItem((object)ID,  "ID");
		if(item != null) {
			LoadMusic(eAudioType.AudioSourceBGM, item.Sounds);
		} else {
			Util.LogError("背景音乐没找到   " + ID);
		}
	}
	
	/// <summary>
	/// 播放各种障碍物音效
	/// </summary>
	/// <param name="ID">音乐编号————唯一对应表</param>
	public void OverlapVideo(int ID,ChessType chesstype)//覆盖视频
	{
		SoundItem item = LuaHelper.GetDataManager().mSoundList.FindItem((object)ID,  "ID");
		if(item != null) {
			// Any chess type not listed below falls back to the wall category and its source.
			eAudioType type = eAudioType.AudioSourceEffictWall;
			switch (chesstype)
			{
			case ChessType.ObstacleWall:
				#region 紫荆障碍物
				type = eAudioType.AudioSourceEffictWall;
				#endregion
				break;
			case ChessType.ObstacCASE:
				#region 水晶障碍物
				type = eAudioType.AudioSourceEffictCASE;
				#endregion
				break;
			case ChessType.ObstacleMAGICGAS:
				#region 魔法气障碍物
				type = eAudioType.AudioSourceEffictGas;
				#endregion
				break;
			case ChessType.SpecialGeneralChessBomb:
				#region 炸弹
				type = eAudioType.AudioSourceEffictChessBomb;
				#endregion
				break;
			case ChessType.SpecialGeneralBox:
				#region 宝箱
				type = eAudioType.AudioSourceEffictGeneralBox;
				#endregion
				break;
			case ChessType.SpecialGeneralStepBag:
				#region 补步骤包
				type = eAudioType.AudioSourceEffictStepBag;
				#endregion
				break;
			case ChessType.SpecialGeneralTimeBag:
				#region 时间包
				type = eAudioType.AudioSourceEffictTimeBag;
				#endregion
				break;
			default:
				break;
			}
			// The chosen category decides which source and which duplicate guard the sound goes
			// through.
			LoadMusic(type ,item.Sounds);
		}
	}
	
	/// <summary>
	/// 播放消除的音效
	/// </summary>
	/// <param name="ID">音乐编号————唯一对应表</param>
	public void PowerChessVideo(int ID)//覆盖视频
	{
		// Goes through the power-chess case, so the same clip is throttled to once per 0.15 s.
		SoundItem item = LuaHelper.GetDataManager().mSoundList.FindItem((object)ID,  "ID");
		if(item != null) {
			eAudioType type = eAudioType.AudioSourcePowerChess;
			LoadMusic(type,item.Sounds);
		}
	}
	
	/// <summary>
	/// 魔法石音效
	/// </summary>
	/// <param name="ID">音乐编号————唯一对应表</param>
	public void StoneVideo(int ID)//覆盖视频
	{
		SoundItem item = LuaHelper.GetDataManager().mSoundList.FindItem((object)ID,  "ID");
		if(item != null) {
			eAudioType type = eAudioType.AudioSourceStone;
			LoadMusic(type,item.Sounds);
		}
	}
	
	/// <summary>
	/// combo合成音效
	/// </summary>
	/// <param name="ID">音乐编号————唯一对应表</param>
	public void ComboVideo(int ID)//覆盖视频
	{
		SoundItem item = LuaHelper.GetDataManager().mSoundList.FindItem((object)ID,  "ID");
		if(item != null) {
			eAudioType type = eAudioType.AudioSourceCombo;
			LoadMusic(type,item.Sounds);
		}
	}
	
	/// <summary>
	/// 播放4连消音效
	/// </summary>
	/// <param name="ID">音乐编号————唯一对应表</param>
	public void DesPowerChessBoom(int ID)//覆盖视频
	{
		// Routes to the AudioSourcePowerDes_R category, the same source and duplicate guard that
		// DesPowerChessR uses.
		SoundItem item = LuaHelper.GetDataManager().mSoundList.FindItem((object)ID,  "ID");
		if(item != null) {
			eAudioType type = eAudioType.AudioSourcePowerDes_R;
			LoadMusic(type , item.Sounds);
		}
	}
	
	/// <summary>
	/// 播放5连消音效
	/// </summary>
	/// <param name="ID">音乐编号————唯一对应表</param>
	public void DesPowerChessR(int ID)//覆盖视频
	{
		SoundItem item = LuaHelper.GetDataManager().mSoundList.FindItem((object)ID,  "ID");
		if(item != null) {
			eAudioType type = eAudioType.AudioSourcePowerDes_R;
			LoadMusic(type , item.Sounds);
		}
	}
	
	/// <summary>
	/// 播放6连消音效
	/// </summary>
	/// <param name="ID">音乐编号————唯一对应表</param>
	public void DesPowerChessC(int ID)//覆盖视频
	{
		SoundItem item = LuaHelper.GetDataManager().mSoundList.FindItem((object)ID,  "ID");
		if(item != null) {
			eAudioType type = eAudioType.AudioSourcePowerDes_C;
			LoadMusic(type , item.Sounds);
		}
	}
	
	/// <summary>
	/// 播放战斗回合的 怪物-播放1次
	/// </summary>
	/// <param name="ID">音乐编号————唯一对应表</param>
	public void MonstBattle(int ID)//覆盖视频
	{
		// Goes through the monster-battle case and its 0.15 s window on datetimeMonst.
		SoundItem item = LuaHelper.GetDataManager().mSoundList.FindItem((object)ID,  "ID");
		if(item != null) {
			eAudioType type = eAudioType.AudioSourceMonstBattle;
			LoadMusic(type , item.Sounds);
		}
	}
	
	/// <summary>
	/// 播放战斗回合的 人物-播放1次
	/// </summary>
	/// <param name="ID">音乐编号————唯一对应表</param>
	public void MouseBattle(int ID)//覆盖视频
	{
		
		SoundItem item = LuaHelper.GetDataManager().mSoundList.FindItem((object)ID,  "ID");
		if(item != null) {
			eAudioType type = eAudioType.AudioSourceMouseBattle;
			LoadMusic(type , item.Sounds);
		}
	}
	
	/// <summary>
	/// 播放-魔法卷轴移动
	/// </summary>
	/// <param name="ID">音乐编号————唯一对应表</param>
	public void PaperMove(int ID)//覆盖视频
	{
		SoundItem item = LuaHelper.GetDataManager().mSoundList.FindItem((object)ID,  "ID");
		if(item != null) {
			eAudioType type = eAudioType.AudioSourcePaperMove;
			LoadMusic(type , item.Sounds);
		}
	}
	
	/// <summary>
	/// 播放-魔法卷轴创建
	/// </summary>
	/// <param name="ID">音乐编号————唯一对应表</param>
	public void PaperCreat(int ID)//覆盖视频
	{
		// Handled by the AudioSourcePaperCreat case, which plays on the paper-move source.
		SoundItem item = LuaHelper.GetDataManager().mSoundList.FindItem((object)ID,  "ID");
		if(item != null) {
			eAudioType type = eAudioType.AudioSourcePaperCreat;
			LoadMusic(type , item.Sounds);
		}
	}
	
	/// <summary>
	/// 播放-魔法气合成2次
	/// </summary>
	/// <param name="ID">音乐编号————唯一对应表</param>
	public void ChessGas(int ID)//覆盖视频
	{
		SoundItem item = LuaHelper.GetDataManager().mSoundList.FindItem((object)ID,  "ID");
		if(item != null) {
			eAudioType type = eAudioType.AudioSourceGas;
			LoadMusic(type , item.Sounds);
		}
	}
	
	/// <summary>
	/// 播放-障碍物合成的优先化特效
	/// </summary>
	/// <param name="ID">音乐编号————唯一对应表</param>
	public void ChessEff(int ID)//覆盖视频
	{
		SoundItem item = LuaHelper.GetDataManager().mSoundList.FindItem((object)ID,  "ID");
		if(item != null) {
			eAudioType type = eAudioType.AudioSourceLock;
			// ID 123 goes to the lock source; every other ID goes to the AudioSourceMouse source.
			if(ID!=123)
				type = eAudioType.AudioSourceMouse;
			LoadMusic(type , item.Sounds);
		}
	}
	
	/// <summary>
	/// 播放-第3级连消音效
	/// </summary>
	/// <param name="ID">音乐编号————唯一对应表</param>
	public void DesThird(int ID)//覆盖视频
	{
		SoundItem item = LuaHelper.GetDataManager().mSoundList.FindItem((object)ID,  "ID");
		if(item != null) {
			eAudioType type = eAudioType.AudioSourceDesThird;
			LoadMusic(type , item.Sounds);
		}
	}
	
	/// <summary>
	/// 播放-时间炸弹引爆1次
	/// </summary>
	/// <param name="ID">音乐编号————唯一对应表</param>
	public void TimesYanjia(int ID)//覆盖视频
	{
		// Duplicate guard by clip name and isPlaying applies, as in most categories.
		SoundItem item = LuaHelper.GetDataManager().mSoundList.FindItem((object)ID,  "ID");
		if(item != null) {
			eAudioType type = eAudioType.AudioSourceTimesYanJ;
			LoadMusic(type , item.Sounds);
		}
	}
	
	/// <summary>
	/// 播放有小怪障碍的攻击
	/// </summary>
	/// <param name="ID">音乐编号————唯一对应表</param>
	public void GanelBattleMon(int ID)//覆盖视频
	{
		// Uses its own source, so it is not blocked by other battle sounds.
		SoundItem item = LuaHelper.GetDataManager().mSoundList.FindItem((object)ID,  "ID");
		if(item != null) {
			eAudioType type = eAudioType.AudioSourceGanelBattleMon;
			LoadMusic(type , item.Sounds);
		}
	}
	
	/// <summary>
	/// 播放-铁皮像素的劈开效果
	/// </summary>
	/// <param name="ID">音乐编号————唯一对应表</param>
	public void BattleGrass(int ID)//覆盖视频
	{
		// Routed to the AudioSourceGrass category and its source.
		SoundItem item = LuaHelper.GetDataManager().mSoundList.FindItem((object)ID,  "ID");
		if(item != null) {
			eAudioType type = eAudioType.AudioSourceGrass;
			LoadMusic(type , item.Sounds);
		}
	}
	
	/// <summary>
	/// 播放-怪物掉铁皮死亡
	/// </summary>
	/// <param name="ID">音乐编号————唯一对应表</param>
	public void GrassDied(int ID)//覆盖视频
	{
		// Has a separate source from BattleGrass, so the two can sound at the same time.
		SoundItem item = LuaHelper.GetDataManager().mSoundList.FindItem((object)ID,  "ID");
		if(item != null) {
			eAudioType type = eAudioType.AudioSourceGrassDied;
			LoadMusic(type , item.Sounds);
		}
	}
	
	
#endregion

	} 
}
