/*
 * Holds shared constants (resource paths, event names, statistic keys and PlayerPrefs keys) and a
 * lazily created instance with file helpers. GetLuaPath turns a Lua module name into bytes: on
 * devices it checks the writable persistent folder before the Resources copy, and in the editor it
 * reads the project folder. Text files follow the same order. ReadFile tries persistentDataPath
 * and falls back to Resources, while GetVersion and SetVersion write to persistentDataPath, so a
 * written version file takes precedence on later reads.
 */
using UnityEngine;
using Framework.Utils;
using System.IO;
using System;

public class GlobalManager
{
    public const char m_cShuxian = '|';

    //加载界面资源路径
    public const string PathLoading = "ResExport/Windows/LoadingWin";
    //登录界面资源路径
    public const string PathLogin = "ResExport/Windows/LoginWin";

    public const string G_EffectBossWuxingdu = "ResExport/ItemRes/Effect/eff_Mskill_001";//boss毒刺消除界面五个棋子效果

    public const string G_EffectBossChenmo = "ResExport/ItemRes/Effect/eff_Mskill_002";//12 4 14 沉默  5 缠绕效果


    public const string G_EffectBossDestroyChess = "ResExport/ItemRes/Effect/eff_Mskill_003";//毁灭性打击 毁坏 10个棋子


    public const string G_EffectBossMinHp = "ResExport/ItemRes/Effect/eff_Mskill_004";//嗜血 伤血 

    public const string G_EffectBossRestoreHp = "ResExport/ItemRes/Effect/eff_Mskill_005";//吸血回血

    public const string G_EffectBossReadyCastSkill = "ResExport/ItemRes/Effect/eff_MReady_001";//Boss准备释放技能

    public const string G_EffectBossReadyCastSkill4 = "ResExport/ItemRes/Effect/eff_MReady_004";//Boss准备释放技能 14 4

    public const string G_EffectBossReadyCastSkill5 = "ResExport/ItemRes/Effect/eff_MReady_005";//Boss准备释放技能 5

    public const string G_EffectBossChangeSkill1 = "ResExport/ItemRes/Effect/eff_MReady_002";//Boss准备技能转消除技能效果1

    public const string G_EffectBossChangeSkill2 = "ResExport/ItemRes/Effect/eff_MReady_003";//Boss准备技能转消除技能效果2


    //定义所有事件

    //一些常用的事件
    public const string G_Event_FirstCopyLocalFileFinish = "G_Event_FirstCopyLocalFileFinish";//第一次拷贝本地资源完成
    /// <summary>
    /// Dispatched by GameManager.CheckVersion on the "ok" status.
    /// </summary>
    public const string G_Event_FirstCopyServerFileFinish = "G_Event_FirstCopyServerFileFinish";//游戏第一次启动游戏且服务器有对应文件
    public const string G_Event_PreLoadFinish = "G_Event_PreLoadFinish";//预加载配置表完成

    public const string G_Event_UpdateOne = "G_Event_UpdateOne";//通知更新界面进度加1

    public const string G_Event_EnterBattle = "G_Event_EnterBattle";//进入战斗
    public const string G_Event_ExitBattle = "G_Event_ExitBattle";//退出战斗


    public const string G_Event_FinishMonsterSkill = "G_Event_FinishMonsterSkill";//怪物放技能完成

    public const string G_Event_AddMonsterBuffFinish = "G_Event_AddMonsterBuffFinish";//添加怪物Buff完成

    public const string G_Event_AddRoleBuffFinish = "G_Event_AddRoleBuffFinish";//添加主角Buff完成

    public const string G_Event_RemoveReadyMSkill = "G_Event_RemoveReadyMSkill";//已经将棋子替换成怪物释放的技能

    public const string G_Event_FrontSkillFinish = "G_Event_FrontSkillFinish";//放前端技能完成

    public const string G_Event_CastSkillFinish = "G_Event_CastSkillFinish";// 技能效果完成一次

    public const string G_Event_TongSeXiaoFinish = "G_Event_TongSeXiaoFinish";// 同色消除完成

    public const string G_Event_CheckHeroPassiveSkill = "G_Event_CheckHeroPassiveSkill";//检查英雄是否放被动技能

    //一些常用统计
    public const string StatMonsterBeidong = "StatMonsterBeidong";
    public const string StatHeroBeidong = "StatMonsterBeidong";
    public const string StatCastMonsterSkill = "StatCastMonsterSkill";
    public const string StatCastHeroSkill = "StatCastHeroSkill";
    //定义其他常用的常量
    //版本文件名
    public const string versionName = "Version.txt";
    //MD5文件名
    public const string ResMd5Name = "ResMd5.txt";

    //PlayerPrefs 键值相关
    public const string KeyFirstLogin = "IsFirstLogin";//IOS判断是否第一次登陆
    public const string KeyVersion = "KeyVersion";//本地资源版本  某平台
    public const string KeyLocalResCopyFinish = "KeyLocalResCopyFinish";//本地资源是否拷贝完成
    public const string KeyCopyMd5Finish = "KeyCopyMd5Finish"; //IOS是否拷贝完成下一个MD5文件

    /// <summary>
    /// Value stored for the copy-finished flag.
    /// </summary>
    private int FirstLogin = 1;//IOS//第一次登陆

    //强制更新最大版本
    public static bool m_bForceUpdata = false;

    private static GlobalManager instance = null;
    /// <summary>
    /// Created on first access and kept for the rest of the process.
    /// </summary>
    public static GlobalManager Instance
    {       
        get
        {
            if ( instance == null )
            {
                instance = new GlobalManager();
            }
            return instance;
        }
    }

    public void Init()
    {
    }

    /// <summary>
    /// Normalises the name first: "Logic.GameManager.lua" loses its extension and its dots become
    /// slashes, giving "Logic/GameManager". On a real device, or with isEditorReadOutPath, the file
    /// under persistentDataPath/Lua wins. Otherwise Resources Lua/&lt;name&gt; is loaded, and null
    /// is returned after logging when neither exists.
    /// </summary>
    public byte[] GetLuaPath( string name )
    {
        byte[] result = null;
        if ( name.EndsWith( ".lua" ) )
        {
            int index = name.LastIndexOf( '.' );
            name = name.Substring( 0, index );
        }
        name = name.Replace( '.', '/' );

        if ( Framework.Util.IsRealDevice() || AppConst.isEditorReadOutPath)
        {
            //检查外包目录
            string path = Application.persistentDataPath + "/Lua/" + name + ".lua";
            if (File.Exists(path))
            {
                result = File.ReadAllBytes(path);
            }
            else
            {
                string realName = name.Replace(".bytes", string.Empty);
                TextAsset textAsset = Resources.Load("Lua/" + realName) as TextAsset;
                if (textAsset != null)
                {
                    result = textAsset.bytes;
                    // If the asset's byte array is empty, its text is encoded as ASCII instead.
                    if (result.Length == 0)
                    {
                        result = System.Text.Encoding.ASCII.GetBytes(textAsset.ToString());
                    }
                }
			else
			{
				DBG.ImportantError( "文件name: " + name +"  没找到");
			}
            }
        }
        else
        {
            // Editor path with no fallback: File.ReadAllBytes throws when the file is missing.
            string path = Application.dataPath  + "/Lua/" + name + ".lua";
            result = File.ReadAllBytes(path);
        }

        return result;
    }

    /// <summary>
    /// Stores FirstLogin (1) under KeyLocalResCopyFinish for IsLocalResFinish to read back.
    /// </summary>
    public void SetLocalResFinish()
    {
        int islocalResCopyFinish = PlayerPrefs.GetInt( KeyLocalResCopyFinish );
        PlayerPrefs.SetInt( KeyLocalResCopyFinish, FirstLogin );
    }

    /// <summary>
    /// True only when SetLocalResFinish has stored FirstLogin (1); an absent key reads as 0 and so
    /// gives false.
    /// </summary>
    public bool IsLocalResFinish()
    {
        int islocalResCopyFinish = PlayerPrefs.GetInt( KeyLocalResCopyFinish );
        bool result = false;
        if ( islocalResCopyFinish == FirstLogin )
        {
            result = true;
        }
        else
        {
            result = false;
        }

        return result;
    }

    //获得客户端版本
    public string GetVersion()
    {
        // An empty first line counts the same as a missing file.
        string version = ReadFileStr( versionName );//Version.txt文件跟MD5文件一样，是ios包里默认有的文件
        if ( string.IsNullOrEmpty( version ) )//检查是否有Version.txt文件，没有说明是第一次进入游戏包含ios
        {
            // The default is written to persistentDataPath, so later calls read "0.0.0" from there
            // instead of Resources.
            version = "0.0.0";
            WriteFile( Application.persistentDataPath + "/" + versionName, version );
        }

        return version;
    }

    //设置客户端版本
    public void SetVersion( string serverVersion )
    {
        // Besides writing the file, it updates AppConst.version and the version shown on
        // LoadingWin.
        string path = Application.persistentDataPath + "/" + versionName;
        WriteFile( path, serverVersion );
		AppConst.version = serverVersion;  
		LoadingWin.Instance.SetVersion( serverVersion );
    }

    public string ReadFileStr( string path )
    {
       // Returns the first line, or null when the file is missing or has no lines.
       string[] strs = ReadFile( path );
        return strs != null && strs.Length > 0 ? strs[0] : null;
    }

    public string[] ReadFile( string path )
    {
        string[] strs = null;
        // path is relative: persistentDataPath/<path> is tried first, then the Resources asset at
        // the path from Framework.Util.RemoveHuizhui, whose text is split on '\n'. Returns null,
        // after an error log, when neither is found.
        string fullPath = Application.persistentDataPath + "/" + path;//检查外包文件夹有没无IOS默认文件Version.txt
        if ( File.Exists( fullPath ) )
        {
            strs = File.ReadAllLines( fullPath );
        }
        else
        {
            string realPath = Framework.Util.RemoveHuizhui( path );
            TextAsset textAsset = Resources.Load(realPath) as TextAsset;//没有的话从IOS包里的Res文件夹里取，---->Version.txt跟ResMd5.txt是默认需要有的文件

			if( textAsset != null )
			{
            	strs = textAsset.text.Split('\n');
			}
			else
			{
				DBG.ImportantError( "读取文件  path:" + path +"  没找到" );
			}
        }

        return strs;
   }

    public void WriteFile( string path, string[] strs )
    {
        // Any old file is removed first, then each string is written as one line.
        if ( File.Exists( path ) )
        {
            File.Delete( path );
        }

        File.WriteAllLines( path, strs );
    }
    
    public void WriteFile( string path, string str )
    {
        // Example: "1.2.3" becomes a single line, while text containing '\n' becomes several
        // lines.
        string[] strs = str.Split('\n');
        this.WriteFile( path, strs );
    }

    public void SetPlayingLog( string str )
    {
        // Kept in PlayerPrefs under a fixed key. GetPlayingLog returns an empty string when
        // nothing has been stored.
        PlayerPrefs.SetString( "PlayingGameLog", str );
    }

    public string GetPlayingLog()
    {
        return PlayerPrefs.GetString( "PlayingGameLog" );
    }
}
