/*
 * Plays background music and sound effects through AudioSource components on the main camera, so
 * Initialize has to run before the other methods. Initialize binds the listener, fills the effect
 * fields from the camera and adds a separate music source. ActNowBGMusic picks a background path
 * and hands it to LoadMusic. LoadMusic asks UIManager to load the resource; its callback takes the
 * loaded object's AudioSource clip, keeps it in lastBgClip and loops it on the music source. Each
 * effect method checks m_bSoundEnable, stops one effect source and requests a path built from
 * AppConst constants. OverlapVideo and MonstBattle also drop calls that come too close after the
 * last sound they played.
 */
using System;
using UnityEngine;
using Framework.Core;
using FendaFen;

namespace Framework.Manager
{
    /// <summary>
    /// Most effect methods and PlayLastBgm use their source fields without a null check, so they
    /// need Initialize to have run first; StopBGM, PlayBGM and StateOtherMusic do check.
    /// </summary>
    public class MusicManager : View
    {
        /// <summary>
        /// Gates music: the EnableBGM setter plays or stops as it writes this, PlayLastBgm returns
        /// early when it is false, and a finished BGM load only starts playback when it is true.
        /// Writing the field directly changes no audio that is already playing.
        /// </summary>
        public bool m_bBGMEnable = true;

        /// <summary>
        /// Gates every effect method, which returns before stopping or loading anything when this
        /// is false. EnableSoundEffect and StateMusic both read and write this same field.
        /// </summary>
        public bool m_bSoundEnable = true;

        public AudioListener m_cAudioListener;

        /// <summary>
        /// Music source: added to the camera by Initialize, given the BGM clip with looping on by
        /// LoadMusic and PlayLastBgm, and started or stopped by PlayBGM and StopBGM.
        /// </summary>
        public AudioSource m_cAudioSource;
        /// <summary>
        /// Source driven by StateOtherMusic and stopped by Play for id 1.
        /// </summary>
        public AudioSource m_cAudioSourceEffict;

        public AudioSource m_cAudioSourceEffictSpare;

        public AudioSource m_cAudioSourceEffictWall;

        public AudioSource m_cAudioSourceEffictGas;

        public AudioSource m_cAudioSourceEffictCASE;

        public AudioSource m_cAudioSourceEffictChessBomb;

        public AudioSource m_cAudioSourceEffictGeneralBox;

        public AudioSource m_cAudioSourceEffictStepBag;

        public AudioSource m_cAudioSourceEffictTimeBag;
        public AudioSource m_cAudioSourcePowerChess;

        public AudioSource m_cAudioSourceStone;

        public AudioSource m_cAudioSourceCombo;

        public AudioSource m_cAudioSourcePowerBoom;

        public AudioSource m_cAudioSourcePowerDesR;

        public AudioSource m_cAudioSourcePowerDesC;

        public AudioSource m_cAudioSourceMonstBattle;

        public AudioSource m_cAudioSourceMouseBattle;

        public AudioSource m_cAudioSourcePaperMove;

        public AudioSource m_cAudioSourcePaperCreat;

        public AudioSource m_cAudioSourceGas;

        public AudioSource m_cAudioSourceLock;

        public AudioSource m_cAudioSourceMouse;

        public AudioSource m_cAudioSourceDesThird;

        public AudioSource m_cAudioSourceTimesYanJ;


        public AudioSource m_cAudioSourceGanelBattleMon;

        public AudioSource m_cAudioSourceGrass;

        public AudioSource m_cAudioSourceGrassDied;

        public float m_fVloume = 1.0f;

        /// <summary>
        /// Clip taken from the last loaded BGM resource. PlayLastBgm puts it back on the music
        /// source and does nothing while it is null.
        /// </summary>
        public AudioClip lastBgClip;

        /// <summary>
        /// Path of the last BGM that ActNowBGMusic requested; an equal path makes ActNowBGMusic
        /// return without loading. ActNowBGMusic calls Equals on this field, so it must be non-null
        /// before the first call.
        /// </summary>
        public string FalseNowBgIDName;

        /// <summary>
        /// Time of the last MonstBattle sound that played; calls within 120 ms of it are dropped.
        /// Its default value lies far in the past, so the first call with sound on plays.
        /// </summary>
        public DateTime datetimeMonst;
        //上一次bang的时间
        public DateTime datetimeLastBang;

        /// <summary>
        /// Alias of m_bSoundEnable with no side effect: unlike EnableBGM, setting it neither stops
        /// nor starts any audio.
        /// </summary>
        public bool EnableSoundEffect
        {
            get { return m_bSoundEnable; }
            set { m_bSoundEnable = value; }
        }

        /// <summary>
        /// A second alias of m_bSoundEnable, so writing StateMusic also changes EnableSoundEffect.
        /// </summary>
        public bool StateMusic
        {
            get { return m_bSoundEnable; }
            set { m_bSoundEnable = value; }
        }

        /// <summary>
        /// The setter keeps the flag and the music source in step: true replays whatever clip the
        /// source holds and false stops it. Both calls tolerate a missing music source.
        /// </summary>
        public bool EnableBGM
        {
            get { return m_bBGMEnable; }
            set
            {
                m_bBGMEnable = value;
                if (m_bBGMEnable)
                {
                    PlayBGM();
                }
                else
                {
                    StopBGM();
                }
            }
        }


        /// <summary>
        /// Needs Camera.main to exist when called. The music source is its own component on the
        /// main camera. Every effect field gets the result of the same lookup on the main camera,
        /// so Stop() on any effect field acts on that one shared effect component.
        /// </summary>
        public void Initialize()
        {
            var cameraObj = Camera.main.gameObject;
            m_cAudioListener = cameraObj.GetGameObjectComponent<AudioListener>();
            m_cAudioSourceEffict = Camera.main.gameObject.GetGameObjectComponent<AudioSource>();
            m_cAudioSourceEffictSpare = Camera.main.gameObject.GetGameObjectComponent<AudioSource>();
            m_cAudioSourceEffictWall = Camera.main.gameObject.GetGameObjectComponent<AudioSource>();
            m_cAudioSourceEffictGas = Camera.main.gameObject.GetGameObjectComponent<AudioSource>();
            m_cAudioSourceEffictCASE = Camera.main.gameObject.GetGameObjectComponent<AudioSource>();

            m_cAudioSourceEffictChessBomb = Camera.main.gameObject.GetGameObjectComponent<AudioSource>();

            m_cAudioSourceEffictGeneralBox = Camera.main.gameObject.GetGameObjectComponent<AudioSource>();
            //炸弹音效
            m_cAudioSourceEffictStepBag = Camera.main.gameObject.GetGameObjectComponent<AudioSource>();
            //加时炸弹音效
            m_cAudioSourceEffictTimeBag = Camera.main.gameObject.GetGameObjectComponent<AudioSource>();


            m_cAudioSourcePowerChess = Camera.main.gameObject.GetGameObjectComponent<AudioSource>();

            m_cAudioSourceStone = Camera.main.gameObject.GetGameObjectComponent<AudioSource>();
            m_cAudioSourceCombo = Camera.main.gameObject.GetGameObjectComponent<AudioSource>();

            m_cAudioSourcePowerBoom = Camera.main.gameObject.GetGameObjectComponent<AudioSource>();
            m_cAudioSourcePowerDesR = Camera.main.gameObject.GetGameObjectComponent<AudioSource>();
            m_cAudioSourcePowerDesC = Camera.main.gameObject.GetGameObjectComponent<AudioSource>();

            m_cAudioSourceMonstBattle = Camera.main.gameObject.GetGameObjectComponent<AudioSource>();
            m_cAudioSourceMouseBattle = Camera.main.gameObject.GetGameObjectComponent<AudioSource>();

            m_cAudioSourcePaperMove = Camera.main.gameObject.GetGameObjectComponent<AudioSource>();

            m_cAudioSourcePaperCreat = Camera.main.gameObject.GetGameObjectComponent<AudioSource>();

            m_cAudioSourceGas = Camera.main.gameObject.GetGameObjectComponent<AudioSource>();

            m_cAudioSourceLock = Camera.main.gameObject.GetGameObjectComponent<AudioSource>();

            m_cAudioSourceMouse = Camera.main.gameObject.GetGameObjectComponent<AudioSource>();

            m_cAudioSourceDesThird = Camera.main.gameObject.GetGameObjectComponent<AudioSource>();

            m_cAudioSourceTimesYanJ = Camera.main.gameObject.GetGameObjectComponent<AudioSource>();

            m_cAudioSourceGanelBattleMon = Camera.main.gameObject.GetGameObjectComponent<AudioSource>();

            m_cAudioSourceGrass = Camera.main.gameObject.GetGameObjectComponent<AudioSource>();

            m_cAudioSourceGrassDied = Camera.main.gameObject.GetGameObjectComponent<AudioSource>();
            // Added after the effect lookups, so that they find or make the shared effect component.
            m_cAudioSource = cameraObj.AddComponent<AudioSource>();
        }

        //播放最后BGM
        public void PlayLastBgm()
        {
            // This reads the EnableBGM getter, which is m_bBGMEnable, so with music off the stored
            // clip is neither assigned nor played.
            if (!EnableBGM)
                return;

            if (lastBgClip == null) return;
            // m_cAudioSource is used here without a check, so Initialize must have created it.
            m_cAudioSource.clip = lastBgClip;
            m_cAudioSource.loop = true;
            m_cAudioSource.Play();
        }

        //载入编辑音频
        public void LoadMusic(eAudioType type, string str)
        {
            // The callback runs once UIManager has loaded the resource at str, and it receives the
            // loaded GameObject. The BGM branch needs that object to carry an AudioSource, whose
            // clip it takes.
            Action<GameObject> lanuch =
                (audioClip) =>
                {
                    if (type == eAudioType.BGM)
                    {
                        // The clip is stored in lastBgClip before the enable check, so PlayLastBgm
                        // can restore it later even when music is off now and nothing plays here.
                        lastBgClip = audioClip.GetComponent<AudioSource>().clip;
                        m_cAudioSource.clip = lastBgClip;
                        m_cAudioSource.loop = true;
                        // The field is read when the callback runs. If BGM was switched off after
                        // the load was requested, the clip is set but does not play.
                        if (m_bBGMEnable)
                            PlayBGM();
                    }
                    else if (type == eAudioType.Effect)
                    {
                        if (!m_bSoundEnable)
                            return;
                    }

                };
            // Callers build the full resource path, and it is passed on unchanged.
            UIManager.Instance.LoadUIResource(str, lanuch, null);
        }

        public void StopBGM()
        {
            // Unity's bool conversion treats a destroyed component like null, so StopBGM returns
            // quietly before Initialize or after the camera is gone.
            if (!m_cAudioSource) return;
            m_cAudioSource.Stop();
        }

        public void PlayBGM()
        {
            if (m_cAudioSource != null)
            {
                // AudioSource.Play restarts the clip from the beginning if it is already playing.
                m_cAudioSource.Play();
            }
        }

        //外部调用如果是在偏目录
        public void ActNowBGMusic()
        {
            // BackGroundID must parse as an int, because int.Parse throws for anything else.
            var bgId = int.Parse(GlobalInstanceFunction.Instance.BackGroundID);
            // Only the parity of the digits above the last four is kept. For 1010003: 1010003 /
            // 10000 = 101 and 101 % 2 = 1, which selects case 1. For 1020005: the quotient is 102
            // and 102 % 2 = 0, which selects case 0. A negative id gives -1 and matches no case.
            bgId = (bgId / 10000) % 2;
            Logger.Log("in BGm ID =" + bgId + "fan" + GlobalInstanceFunction.Instance.FalseBackGroundID);
            var str = "";
            switch (bgId)
            {
                //1-10姓名/47
                case 1:
                    str = AppConst.CitySound + "1010001/" + AppConst.BGMFileName;
                    break;
                //11-20菜园/20
                case 0:
                    str = AppConst.CitySound + "1020001/" + AppConst.BGMFileName;
                    break;
            }
            Logger.Log(" -----------------0- " + str);
            // Returning before LoadMusic means repeated calls for the same background start no new
            // load and do not restart the track.
            if (FalseNowBgIDName.Equals(str)) return;
            FalseNowBgIDName = str;
            LoadMusic(eAudioType.BGM, str);
        }

        /// <summary>
        /// Unlike EnableBGM, this only plays or stops the music source and leaves m_bBGMEnable
        /// unchanged, so later calls to PlayLastBgm and later BGM loads still follow the old flag.
        /// </summary>
        public void StateBgMusic(bool state)
        {
            if (state)
                PlayBGM();
            else
                StopBGM();

        }

        /// <summary>
        /// Acts only on m_cAudioSourceEffict and does not check m_bSoundEnable, so passing true
        /// plays that source even while effects are switched off.
        /// </summary>
        public void StateOtherMusic(bool state)
        {
            if (state == true)
            {
                if (m_cAudioSourceEffict != null)
                    m_cAudioSourceEffict.Play();
            }
            else
            {
                if (m_cAudioSourceEffict != null)
                    m_cAudioSourceEffict.Stop();
            }
        }

        public void Play(int iD)
        {
            // Every effect method below starts with this guard, so nothing is stopped or loaded
            // while effects are off.
            if (!m_bSoundEnable) return;

            var strRes = "";
            strRes = "";
            // Only ids 1 and 2 do anything; any other value falls through the switch with no stop
            // and no load.
            switch (iD)
            {
                // Case 1 stops the main effect source and case 2 the spare one before each
                // requests its resource under AppConst.MusicPath.
                case 1:
                    strRes = AppConst.MusicPath + "wall_d1f74c7";
                    //音效
                    m_cAudioSourceEffict.Stop();
                    LoadMusic(eAudioType.Effect, strRes);
                    break;
                case 2:
                    strRes = AppConst.MusicPath + "push";
                    m_cAudioSourceEffictSpare.Stop();
                    LoadMusic(eAudioType.Effect, strRes);
                    //音效
                    break;

            }
        }

        public void PlaySpare(int iD)
        {
            if (!m_bSoundEnable) return;
            // The folder prefix is a literal relative path here, not an AppConst constant. Ids 1
            // and 2 each stop their own source first, and other ids do nothing.
            var str = "MusicSpare/";
            string strRes;
            switch (iD)
            {
                case 1:
                    strRes = "jiasujihui_8f1746f";
                    //音效
                    m_cAudioSourceEffictWall.Stop();
                    LoadMusic(eAudioType.Effect, str + strRes);
                    break;
                case 2:
                    strRes = "baozha_2bb8de4";
                    m_cAudioSourceEffictGas.Stop();
                    LoadMusic(eAudioType.Effect, str + strRes);
                    //音效
                    break;

            }
        }
        //种子地的BGMID
        public void PlayBacksoundID(int iD)
        {
            if (!m_bSoundEnable) return;
            var str = "BackSoundByIDSpare/";
            string strRes;
            // Only the single listed id loads a sound. Unlike the other effect methods, no source
            // is stopped first.
            switch (iD)
            {
                case 143127001:
                    //音效
                    LoadMusic(eAudioType.Effect, str + "change_05f8e19");
                    break;
            }
        }
        //超级十字
        public void OverlapVideo(int iD, ChessType chessType)
        {
            if (!m_bSoundEnable) return;
            // The elapsed time is measured from the last bang that played, and datetimeLastBang
            // changes only when a sound plays, so a burst of calls gives one sound per 1200 ms
            // window. Example: calls at 0, 500 and 1300 ms play at 0 and at 1300, and the call at
            // 500 is dropped.
            if (datetimeLastBang != null)
            {
                var span = DateTime.Now.Subtract(datetimeLastBang);

                if (span.TotalMilliseconds > 1200)
                {
                    m_cAudioSourceEffictChessBomb.Stop();

                    datetimeLastBang = DateTime.Now;
                    // Maps the chess type to a sound folder number: Cross 1, Boom 2, CrossBoom 3,
                    // MergedBoom 4, MergedCrossBoom 5. Any other type keeps the iD the caller
                    // passed. Boom, for example, requests SoundPath + "2/" + BoomVideo.
                    switch (chessType)  //通过消除类型选择播放哪个音效
                    {
                        case ChessType.Cross:
                            iD = 1;
                            break;

                        case ChessType.Boom:
                            //任意两个道具
                            iD = 2;
                            break;

                        case ChessType.MergedBoom:
                            //范围加强
                            iD = 4;
                            break;

                        case ChessType.CrossBoom:
                            iD = 3;
                            break;
                        case ChessType.MergedCrossBoom:
                            // 范围十字
                            iD = 5;
                            break;

                    }
                    //播放音效

                    LoadMusic(eAudioType.Effect, AppConst.SoundPath + iD + "/" + AppConst.BoomVideo);
                }
            }
            else
            {
                datetimeLastBang = DateTime.Now;
                //播放音效
                switch (chessType)  //通过消除类型选择播放哪个音效
                {
                    case ChessType.Cross:
                        iD = 1;
                        break;

                    case ChessType.Boom:
                        //任意两个道具
                        iD = 2;
                        break;

                    case ChessType.MergedBoom:
                        //范围加强
                        iD = 4;
                        break;

                    case ChessType.CrossBoom:
                        iD = 3;
                        break;
                    case ChessType.MergedCrossBoom:
                        // 范围十字
                        iD = 5;
                        break;

                }
                //播放音效

                LoadMusic(eAudioType.Effect, AppConst.SoundPath + iD + "/" + AppConst.BoomVideo);
            }
        }
        //能力时间链条释放
        public void PowerChessVideo(int iD)
        {
            if (!m_bSoundEnable) return;
            // Pattern shared by the methods down to GrassDied: guard on the sound flag, stop this
            // method's own source field, then request a fixed folder followed by
            // AppConst.BoomVideo.
            m_cAudioSourcePowerChess.Stop();

            LoadMusic(eAudioType.Effect, AppConst.SoundPath + "PowerChess/" + AppConst.BoomVideo);
        }
        //玩家下石头
        public void StoneVideo(int iD)
        {
            if (!m_bSoundEnable) return;
            m_cAudioSourceStone.Stop();

            LoadMusic(eAudioType.Effect, AppConst.SoundPath + "Ston/" + AppConst.BoomVideo);
        }

        //连击数音效
        public void ComboVideo(int iD)
        {
            if (!m_bSoundEnable) return;
            m_cAudioSourceCombo.Stop();

            LoadMusic(eAudioType.Effect, AppConst.SoundPath + "Combo/" + AppConst.BoomVideo);
        }
        //英雄能力踢动画
        public void DesPowerChessBoom(int iD)
        {
            if (!m_bSoundEnable) return;
            m_cAudioSourcePowerBoom.Stop();

            LoadMusic(eAudioType.Effect, AppConst.SoundPath + "PowerDes/" + AppConst.BoomVideo);
        }
        //英雄能力踢动画
        public void DesPowerChessR(int iD)
        {
            if (!m_bSoundEnable) return;
            m_cAudioSourcePowerDesR.Stop();

            LoadMusic(eAudioType.Effect, AppConst.SoundPath + "PowerDesR/" + AppConst.BoomVideo);
        }
        //英雄能力踢动画
        public void DesPowerChessC(int iD)
        {
            if (!m_bSoundEnable) return;
            m_cAudioSourcePowerDesC.Stop();

            LoadMusic(eAudioType.Effect, AppConst.SoundPath + "PowerDesC/" + AppConst.BoomVideo);
        }
        //怪物出现
        public void MonstBattle(int num)
        {
            if (!m_bSoundEnable) return;
            if (datetimeMonst != null)
            {
                var span = DateTime.Now.Subtract(datetimeMonst);

                // Same throttle as OverlapVideo but with a 120 ms window, and datetimeMonst
                // likewise changes only when a sound plays.
                if (span.TotalMilliseconds > 120)
                {
                    m_cAudioSourceMonstBattle.Stop();

                    datetimeMonst = DateTime.Now;

                    LoadMusic(eAudioType.Effect, AppConst.SoundPath + "MonstBattle/" + AppConst.BoomVideo);
                }
            }
            else
            {
                datetimeMonst = DateTime.Now;
                //播放音效
                LoadMusic(eAudioType.Effect, AppConst.SoundPath + "MonstBattle/" + AppConst.BoomVideo);
            }
        }
        //种子战斗
        public void MouseBattle(int num)
        {
            if (!m_bSoundEnable) return;

            m_cAudioSourceMouseBattle.Stop();

            LoadMusic(eAudioType.Effect, AppConst.SoundPath + "MouseBattle/" + AppConst.BoomVideo);
        }
        //飞机移动
        public void PaperMove(int num)
        {
            if (!m_bSoundEnable) return;

            m_cAudioSourcePaperMove.Stop();

            LoadMusic(eAudioType.Effect, AppConst.SoundPath + "PaperMove/" + AppConst.BoomVideo);
        }
        //飞机生成
        public void PaperCreat(int num)
        {
            if (!m_bSoundEnable) return;

            m_cAudioSourcePaperCreat.Stop();

            LoadMusic(eAudioType.Effect, AppConst.SoundPath + "PaperCreat/" + AppConst.BoomVideo);
        }
        //左键枪
        public void ChessGas(int num)
        {
            if (!m_bSoundEnable) return;

            m_cAudioSourceGas.Stop();

            // BagID[0] supplies the folder under AppConst.ChessBomb, so BagID needs an entry
            // there. ChessEff reads BagID[1] and TimesYanjia reads BagID[9].
            LoadMusic(eAudioType.Effect, AppConst.ChessBomb + BagID[0] + "/" + AppConst.BoomVideo);
        }
        //地磁
        public void ChessEff(int num)
        {
            if (!m_bSoundEnable) return;

            m_cAudioSourceLock.Stop();

            LoadMusic(eAudioType.Effect, AppConst.ChessBomb + BagID[1] + "/" + AppConst.BoomVideo);
        }
        //英雄能力踢动画
        public void DesThird(int num)
        {
            if (!m_bSoundEnable) return;

            m_cAudioSourceDesThird.Stop();

            LoadMusic(eAudioType.Effect, AppConst.SoundPath + "DesThird/" + AppConst.BoomVideo);
        }
        //延时炸弹激活
        public void TimesYanjia(int num)
        {
            if (!m_bSoundEnable) return;

            m_cAudioSourceTimesYanJ.Stop();

            LoadMusic(eAudioType.Effect, AppConst.StepBagManager + BagID[9] + "/" + AppConst.BoomVideo);
        }

        public void GanelBattleMon(int num)
        {
            if (!m_bSoundEnable) return;

            m_cAudioSourceGanelBattleMon.Stop();

            LoadMusic(eAudioType.Effect, AppConst.SoundPath + "GanelBattleMon/" + AppConst.BoomVideo);
        }

        public void BattleGrass(int num)
        {
            if (!m_bSoundEnable) return;

            m_cAudioSourceGrass.Stop();

            // The folder is a fixed number under AppConst.ShowEnemy; GrassDied uses the next
            // number up.
            LoadMusic(eAudioType.Effect, AppConst.ShowEnemy + 110003005 + "/" + AppConst.BoomVideo);
        }

        public void GrassDied(int num)
        {
            if (!m_bSoundEnable) return;

            m_cAudioSourceGrassDied.Stop();

            LoadMusic(eAudioType.Effect, AppConst.ShowEnemy + 110003006 + "/" + AppConst.BoomVideo);
        }
    }
}
