/*
 * Holds the app's global settings: compile-time constants for Lua library switches, frame rate,
 * the app name and resource folder names, plus static fields for debug, log, bundle-loading and
 * update options. The static fields can be changed while running, and the path properties read
 * them again on every get, so later changes show up in the built paths. WebUrlPlatform adds a
 * platform folder to WebUrl, and LuaWrapPath is built on LuaBasePath.
 */
using UnityEngine;

public class AppConst {
    public const bool AutoWrapMode = true;

    /// <summary>
    /// These switches are const, so code that reads them gets the value baked in when it is
    /// compiled, and changing one needs a rebuild.
    /// </summary>
    public const bool UsePbc = true;
    public const bool UseLpeg = true;                   //lpeg
    public const bool UsePbLua = true;
    public const bool UseCJson = true;
    public const bool UseSproto = true;                 //Sproto
    public const bool LuaEncode = false;                 //加密

    public const int TimerInterval = 1;
    public const int GameFrameRate = 60;

    public const string AppName = "GJCrush";
    /// <summary>
    /// AppName followed by an underscore, joined at compile time because both parts are const.
    /// </summary>
    public const string AppPrefix = AppName + "_";
    public const string Fonts_Path = "Fonts/";          //字体引用路径
    public const string WINDOWS_PATH = "Windows/";
    public const string SOUNDS_PATH = "Sounds/";
    public const string TEXTURES_PATH = "Textures/";
    public const string ITEMRES_PATH = "ItemRes/";      //道具图集目录
    public const string BUNDLE_SUFFIX = ".AssetBundle";

    /// <summary>
    /// 调试模式-用于内部测试
    /// </summary>
    public static bool DebugMode = true;

    /// <summary>
    /// 日志开关
    /// </summary>
    public static bool LogMode = false;
    /// <summary>
    /// 所有代码的总日志开关
    /// </summary>
    public static bool AllLogSwith = true;
    /// <summary>
    /// 常用默认的日志开关
    /// </summary>
    public static bool CommonLogSwith = true;
    /// <summary>
    /// 特殊调试用开关日志开关
    /// </summary>
    public static bool SpecialLogSwith = true;
    /// <summary>
    /// 重要的日志开关
    /// </summary>
    public static bool ImportantLogSwith = true;
    /// <summary>
    /// 开启类似户界面打开时间的统计日志系统
    /// </summary>
    public static bool OpenTimeStatsSwith = true;
    /// <summary>
    /// 是否使用最新打包出来的bundle包，新的BundleFile会有一些压缩机制
    /// </summary>
    public static bool IsUseNewBundle = true;
    /// <summary>
    /// 当前加载的类型，0=AC，1=Bundle
    /// </summary>
    public static int LoadType = 1;
    /// <summary>
    /// 当前是否技能没有CD
    /// </summary>
    public static bool IsSkillNoCD = false;
    /// <summary>
    /// 是否验证游戏平台
    /// </summary>
    public static bool isUseGameBarSDK = true;
    /// <summary>
    /// 是否读取md5压缩包的资源
    /// </summary>
    public static bool isUseResZip = false;

    public static bool isEditorReadOutPath = false;
    /// <summary>
    /// 当前读取文件的版本号
    /// </summary>
    public static string version = "0.0.0";
    public static bool UpdateMode = false;                  //更新模式-默认关闭

    public static bool ResInServer = false;

    public static string WebUrl = "ftp.update.example";                           //测试更新地址

    public static string UserId = string.Empty;             //用户ID
    /// <summary>
    /// Being a ushort, the id must lie in 0 to 65535.
    /// </summary>
    public static ushort DoMainId = 1002;
    public static string Account = "demo001";
    /// <summary>
    /// 平台Web路径带有终端平台路径
    /// </summary>
    public static string WebUrlPlatform {
        get {
            // WebUrl is read on each get, so a new WebUrl takes effect at the next call.
            string web_path = WebUrl;
            if(Application.platform == RuntimePlatform.IPhonePlayer) {
                // With WebUrl set to "X" on an iPhone, the result is "X/iOS/", which ends in a
                // slash so file names can be appended directly.
                web_path += "/iOS/";
            } else if(Application.platform == RuntimePlatform.Android) {
                web_path += "/Android/";
            } else {
                // Every other platform, the editor and desktop players included, falls through to
                // this folder.
                web_path += "/Standalones/";
            }

            return web_path;
        }
    }

    #region lua相关路径
    /// <summary>
    /// Lua相关Base文件，如果lpeg机制，一些类的基类
    /// </summary>
    public static string LuaBasePath {
        get {
            // Application.dataPath is the Assets folder when run in the editor, so this resolves
            // inside the project there.
            return Application.dataPath + "/uLua/Source/";
        }
    }

    /// <summary>
    /// 自动生成的lua文件交互，存放处
    /// </summary>
    public static string LuaWrapPath {
        get {
            // LuaBasePath is worked out again on each call, so this path always follows it.
            return LuaBasePath + "LuaWrap/";
        }
    }
    #endregion
}
