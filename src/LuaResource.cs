/*
 * Keeps the Lua scripts under Framework.Util.WritePath in step with the server. CheckVersion
 * downloads the version file and wipes the Lua cache when the first version number changes.
 * DownloadLuaConfig then fetches the server MD5 list, ReadLocalLuaConfig hashes what is on disk,
 * and ReadServerLuaConfig fills diffrentList and totalDownSize and deletes files the server no
 * longer lists. StartDownloadLua arms Update, which keeps up to ten DownloadFileBytes coroutines
 * running and reports progress to the Lua LoginWin, while downloadRecentLuaConfigState exposes
 * progress and failures.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Text;

public class LuaResource : MonoBehaviour {

	public static string PlatformString = "Android";
	/// <summary>
	/// Encrypt and Decrypt use its UTF-8 bytes as both the DES key and the IV, so it must encode to
	/// exactly eight bytes.
	/// </summary>
	public static string EncryptKey = "12345678";
	/// <summary>
	/// These paths are relative to WritePath. LuaConfigFile has no extension because Resources.Load
	/// takes names without one.
	/// </summary>
	private string LuaConfig = "Lua/LuaConfig.bytes";
	private string LuaConfigFile = "Lua/LuaConfig";
	private string LuaConfigLocalFile = "Lua/LuaConfigLocal.bytes";
	/// <summary>
	/// downSize grows by each finished script during a download run. It is compared with
	/// totalDownSize, the summed listed sizes of the diffrentList files, to compute percent.
	/// </summary>
	long downSize = 0;
	long totalDownSize = 0; //記錄下載大小    
	long fileNum = 0; //記錄文件數
	long totalDownFileNum = 0;
	private bool download = false;
	private Dictionary<string, String> recentLuaMD5Config = new Dictionary<string,String>();//最新Lua MD5 配置文件
	private Dictionary<string, String> localLuaMD5Config = new Dictionary<string,String>();//本地Lua MD5 配置文件
	private List<string>  diffrentList = new List<string>();//不同資源列表
	/// <summary>
	/// downloadListIndex is the next diffrentList entry to start, and downingNum counts downloads
	/// in flight; Update keeps downingNum at ten or below.
	/// </summary>
	private int downloadListIndex = 0;
	private int downingNum = 0;//正在下載的個數
	[HideInInspector]
	public bool hasLoginWin = false;
	public bool showNetPrint = false;
	public bool isLocal = false;
	private float percent = 0.0f;
	private float lastCheckTime = 0;  //上次检查文件更新时间
	public bool showLuaPrint = true;//是否提示lua print
	/// <summary>
	/// DownloadFileBytes and ReadLocalLuaConfig write the negative values, CheckVersion and
	/// StartReadLuaConfig set 4, StartDownloadLua sets 3, and DownloadLuaConfig sets 1 once the
	/// comparison is done. Callers poll it through GetDownLuaConfigState.
	/// </summary>
	private int downloadRecentLuaConfigState = 0;//0:初始 1：已經請求 2：下載完成 3：開始檢查更新 4:開始檢查本地配置表和最新配置表做對比 -1:本地緩存不存在文件 -2:下載失敗 -3:網路錯誤

	//獲取當前下載Lua的大小 避免重複顯示
	public long GetDownloadLuaSize()
	{
		return totalDownSize;
	}
	private string VersionConfig = "version.bytes";
	private string VersionLocalConfig = "versionLocal.bytes";
	void Start () {  
		downloadRecentLuaConfigState = 0;
	}		
	/// <summary>
	/// Deletes the whole Lua cache folder recursively. The next ReadLocalLuaConfig then restores
	/// listed scripts from Resources.
	/// </summary>
	public void ClearLocalFile (){
		if(Directory.Exists(Framework.Util.WritePath + "Lua"))
		{
			Directory.Delete(Framework.Util.WritePath + "Lua",true); 
		}
	}

	public void CheckVersion()
	{
		downloadRecentLuaConfigState = 4;
		StartCoroutine(DownloadVersionConfig());
	}
	
	/// <summary>
	/// Reads the file as UTF-8 text and puts the first two dot-separated parts into code1 and
	/// code2, so "1.5.2" gives "1" and "5". A missing file, or text without a dot, leaves both refs
	/// unchanged.
	/// </summary>
	public void ReadVerion (string path,ref string code1,ref string code2)
	{
		if(File.Exists(path))
		{
			FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read);
			if (stream != null)
			{
				byte[] bytes = new byte[stream.Length];
				stream.Read(bytes,0,bytes.Length);
				string recentVersion = Encoding.UTF8.GetString(bytes);
				if(showLuaPrint)
					Debug.Log("read local version "+code1+"."+code2+"\t raw:"+recentVersion);
				string[] fileValue = recentVersion.Split('.');
				if (fileValue.Length > 1)
				{
					code1 = fileValue[0];
					code2 = fileValue[1];
					if(showLuaPrint)
						Debug.Log("read local version "+code1+"."+code2+"\t raw:"+recentVersion);
				}
				
				stream.Close();
			}
		}
	}

	/// <summary>
	/// Compares the first version part before and after versionLocal.bytes is overwritten with the
	/// server copy. With no local file, code1 stays empty, so any server version clears the cache;
	/// "1.4" to "2.0" clears it, while "1.4" to "1.9" does not. A failed download leaves the file
	/// unchanged, so nothing is cleared, and StartReadLuaConfig still runs.
	/// </summary>
	public IEnumerator DownloadVersionConfig()
	{
		string code1 = string.Empty ;
		string code2 = string.Empty ;
		ReadVerion(Framework.Util.WritePath + VersionLocalConfig, ref code1, ref code2);
		yield return StartCoroutine(DownloadFileBytes(VersionConfig,VersionLocalConfig));
		string codeServer1 = string.Empty ;
		string codeServer2 = string.Empty ;
		ReadVerion(Framework.Util.WritePath + VersionLocalConfig, ref codeServer1, ref codeServer2);
		if(!code1.Equals(codeServer1))
		{
			ClearLocalFile();
			if(showLuaPrint)
				Debug.Log("clear local file");
		}
		StartReadLuaConfig();
	}

	public void StartReadLuaConfig()
	{
		downloadRecentLuaConfigState = 4;		
		StartCoroutine(DownloadLuaConfig());
	}

	//_________________________________________________________________________
	//-----------------------------加密解密-------------------------------------
	//_________________________________________________________________________
	/// <summary>
	/// DES 加密字符串
	/// </summary>
	/// <param name="str">待加密的字符串</param>
	/// <returns>加密后的字符串</returns>
	public static string Encrypt(string str)
   {         
        // Encodes the string as UTF-8, DES-encrypts it in ECB mode with PKCS7 padding, and returns
        // Base64. Decrypt reverses these steps.
        DESCryptoServiceProvider des = new DESCryptoServiceProvider();
        des.Mode = CipherMode.ECB;
        des.Padding = PaddingMode.PKCS7;
        des.Key = Encoding.UTF8.GetBytes(EncryptKey);
        des.IV = Encoding.UTF8.GetBytes(EncryptKey);
        byte[] inputByteArray = Encoding.UTF8.GetBytes(str);
        byte[] result = des.CreateEncryptor().TransformFinalBlock(inputByteArray, 0, inputByteArray.Length);

        return Convert.ToBase64String(result);
    }
	/// <summary>
    /// DES 解密字符串
    /// </summary>
    /// <param name="str">待解密的字符串</param>
    /// <returns>解密后的字符串</returns>
    public static string Decrypt(string str)
    {
        // FromBase64String or TransformFinalBlock throws when the input is not Base64, or is not
        // padded ciphertext under this key.
        DESCryptoServiceProvider des = new DESCryptoServiceProvider();
        des.Mode = CipherMode.ECB;
        des.Padding = PaddingMode.PKCS7;
        des.Key = Encoding.UTF8.GetBytes(EncryptKey);
        des.IV = Encoding.UTF8.GetBytes(EncryptKey);
        byte[] inputByteArray = Convert.FromBase64String(str);
        byte[] result = des.CreateDecryptor().TransformFinalBlock(inputByteArray, 0, inputByteArray.Length);
		return Encoding.UTF8.GetString(result);
    }

	/// <summary>
	/// 得到string的MD5(原始算法)
	/// </summary>
	/// <param name="data"></param>
	/// <returns></returns>
	public static string ComputeMD5Str(string data)
	{
		// Produces the 32-character lowercase hex MD5 of the UTF-8 bytes. ReadServerLuaConfig uses
		// it to build the hashed name of the login view script.
		string result = string.Empty;
		byte[] buffer = Encoding.UTF8.GetBytes(data);
		MD5 md5 = MD5.Create();
		byte[] md5buffer = md5.ComputeHash(buffer);
		md5.Clear();
		StringBuilder sb = new StringBuilder();
		for (int i = 0; i < md5buffer.Length; i++)
		{
			sb.Append(md5buffer[i].ToString("x2"));
		}
		result = sb.ToString();
		return result;
	}

	/// <summary>
	/// Must run after ReadServerLuaConfig, because totalDownFileNum comes from diffrentList and
	/// totalDownSize is kept as that method computed it. Setting download is what lets Update start
	/// launching files.
	/// </summary>
	public void StartDownloadLua()
	{
		downloadRecentLuaConfigState = 3;
		download = true;
		downloadListIndex = 0;
		downingNum = 0;
		percent = 0.0f;
		downSize = 0;
		fileNum = 0;
		totalDownFileNum = diffrentList.Count;
	}

	public int GetDownLuaConfigState()
	{
		return downloadRecentLuaConfigState;
	}

	private bool isReDownload = false;
	//重新檢查更新
	public void RestartReadConfig()
	{
		// isReDownload makes DownloadLuaConfig call StartDownloadLua itself once the new
		// comparison is done.
		isReDownload = true;
		StartReadLuaConfig();
	}

	/// <summary>
	/// Builds localLuaMD5Config. It first copies the built-in list from Resources over
	/// LuaConfigLocal.bytes, then reads its name/MD5 lines, then rehashes every .bytes file under
	/// the Lua folder so the entries match the actual contents.
	/// </summary>
	private void ReadLocalLuaConfig()
	{
		//如果本地緩存目錄沒有內置目錄文件 則cp內置目錄文件到pc
		TextAsset nr = Resources.Load(LuaConfigFile) as TextAsset;
		if (nr != null)
		{
			SaveLocalFile(LuaConfigLocalFile, nr.bytes);
		}
		//先讀取本地配置文件
		if(!File.Exists(Framework.Util.WritePath + LuaConfigLocalFile))
		{
			// Without the local list the check stops with state -2, and the Lua Network handler is
			// told.
			downloadRecentLuaConfigState = -2;
			Framework.Util.CallMethod("Network", "DownloadInfo", -3,"LuaConfigLocal.bytes is nil");
			return;
		}
		localLuaMD5Config.Clear();
		FileStream fs = new FileStream(Framework.Util.WritePath + LuaConfigLocalFile,FileMode.Open,FileAccess.Read); 
		StreamReader sr = new StreamReader(fs,Encoding.UTF8);

		while (!sr.EndOfStream)
		{
			string configContent = sr.ReadLine();
			string[] configValue = configContent.Split(PlotResource.Delimiter);
			if (configValue.Length > 1)
			{
				string fileName = configValue[0];
				string value = configValue[1];
				long size = 0; 
				// A cached file's real hash replaces the listed one. A missing file is restored
				// from the Resources name without .bytes and keeps the listed hash.
				if(File.Exists(Framework.Util.WritePath + fileName))
				{
					value = PlotResource.ComputeMD5(Framework.Util.WritePath + fileName,ref size); //重新計算md5 确保记录最新的md5
				}
				
				//如果本地緩存目錄沒有內置目錄文件 則cp內置目錄文件到pc
				if(!File.Exists(Framework.Util.WritePath + fileName))
				{
					string loadPath = fileName;
					loadPath = loadPath.Replace(".bytes",string.Empty);
					TextAsset nr2 = Resources.Load(loadPath) as TextAsset;
					if (nr2)
					{
						SaveLocalFile(fileName, nr2.bytes);
					}
				}
				
				if(!localLuaMD5Config.ContainsKey(fileName))
				{
					localLuaMD5Config.Add(fileName,value);
				}
				else
				{
					localLuaMD5Config[fileName] = value;
				}
			}
			else
			{
				if(showLuaPrint)
					Debug.LogError("ReadLocalLuaConfig failed " + Framework.Util.WritePath + LuaConfigLocalFile);
				// A line with fewer than two fields ends the reading, but entries read before it
				// are kept.
				break;
			}
		}
		//獲取所有存在的lua文件 主要是由于加解密的lua文件需要重現計算MD5
		string[] fileList = Directory.GetFiles(Framework.Util.WritePath + "Lua", "*.bytes", SearchOption.AllDirectories);
		foreach(string fileName in fileList)
		{			
			// Keys must match the list's names, so the path is made relative to WritePath with
			// forward slashes, such as Lua/View/A.bytes.
			string filePath = fileName.Substring(Framework.Util.WritePath.Length);
			filePath = filePath.Replace("\\","/");
			// The two list files are not scripts, so they stay out of the map.
			if(filePath.Equals(LuaConfigLocalFile) || filePath.Equals(LuaConfig))
				continue;   //配置文件不在这里计算MD5
			long size = 0;
			string md5 = PlotResource.ComputeMD5(Framework.Util.WritePath + filePath,ref size);
			if(localLuaMD5Config.ContainsKey(filePath))
			{
				localLuaMD5Config[filePath] = md5;
			}
			else
			{
				localLuaMD5Config.Add(filePath,md5);
			}
		}
		sr.Close();
		if(fs != null)
		{
			fs.Close();
		}
	}

	/// <summary>
	/// Reads the downloaded list as name, MD5 and size per line, and keeps each name's first MD5 in
	/// recentLuaMD5Config. A name goes into diffrentList, with its size added to totalDownSize,
	/// when its local hash is absent or differs.
	/// </summary>
	private void ReadServerLuaConfig()
	{
		if(!File.Exists(Framework.Util.WritePath + LuaConfig))
		{
			downloadRecentLuaConfigState = -2;
			Framework.Util.CallMethod("Network", "DownloadInfo", -3,"NotReachable");
			return;
		}
		
		totalDownSize = 0;

		//然后读取最新配置文件
		recentLuaMD5Config.Clear();
		FileStream fs = new FileStream(Framework.Util.WritePath + LuaConfig,FileMode.Open,FileAccess.Read); 
		StreamReader sr = new StreamReader(fs,Encoding.UTF8);
		//临时解决登录界面修改的问题
		string tempFile = "Lua/View/" + ComputeMD5Str("LoginWin.bytes") + ".bytes";
		while (!sr.EndOfStream)
		{
			string configContent = sr.ReadLine();
			string[] configValue = configContent.Split(PlotResource.Delimiter);
			if (configValue.Length > 1)
			{
				string fileName = configValue[0];
				string value = configValue[1];
				
				if (!recentLuaMD5Config.ContainsKey(fileName))
				{
					recentLuaMD5Config.Add(fileName, value);
				}

				// diffrentList is cleared before this runs, so this check only skips a name
				// repeated within the list.
				if(diffrentList.Contains(fileName))
					continue;

				bool isDupdate = true; //默认需要更新
				if(localLuaMD5Config.ContainsKey(fileName))
				{
					isDupdate = !localLuaMD5Config[fileName].Equals(value);
				}
				else
				{   
					//游戏运行过程会下载文件但是没有加到本地理论上不应该有 保留这段代码 万一更新时文件还没有加到本地则重新计算文件md5做比较
					long size = 0;
					// A file missing from the local map is hashed from disk, or given an empty
					// hash if it does not exist. That hash is stored in the map before the
					// comparison.
					string fileMd5 = string.Empty;
					if(File.Exists(Framework.Util.WritePath + fileName))
					{
						fileMd5 = PlotResource.ComputeMD5(Framework.Util.WritePath + fileName,ref size);
					}
					localLuaMD5Config.Add(fileName,fileMd5);
					isDupdate = !fileMd5.Equals(value);
				}
				
				// A changed file is queued unless it is the hashed LoginWin.bytes name built
				// above, which stays out of the differential update.
				if(isDupdate)  
				{
					//临时解决登录界面修改的问题 先不差异化更新登录窗口 延续原始将更新的文件都先放在缓冲区
					if(fileName.Equals(tempFile))
					{
						if(showLuaPrint)
							Debug.LogWarning("adddiff lua ignore file: " + fileName +",downSize:"+ int.Parse(configValue[2]) +",totalDownSize="+totalDownSize);
						continue;
					}

					totalDownSize += int.Parse(configValue[2]);
					diffrentList.Add(fileName);
					if(showLuaPrint)
						Debug.LogWarning("adddiff lua: " + fileName +",downSize:"+ int.Parse(configValue[2]) +",totalDownSize="+totalDownSize);
				}
			}
			else
			{
				if(showLuaPrint)
					Debug.LogError("ReadServerLuaConfig failed " + Framework.Util.WritePath + LuaConfig);
				break;
			}
		}
		sr.Close();
		if(fs != null)
		{
			fs.Close();
		}
		
		//删除多余文件，否则有可能造成报错
		List<string> deleteList = new List<string>();
		// Files that the local map holds but the server list lacks are deleted and dropped from
		// the map. They are collected first because a dictionary cannot be changed while it is
		// being enumerated.
		foreach(KeyValuePair<string, string> item in localLuaMD5Config)
		{
			if(!recentLuaMD5Config.ContainsKey(item.Key))
			{
				deleteList.Add(item.Key);
			}
		}
		foreach(string item in deleteList)
		{
			PlotResource.DeleteLocalFile(item);
			localLuaMD5Config.Remove(item);
		}
	}

	/// <summary>
	/// Local reading must come before server reading, because the comparison looks up
	/// localLuaMD5Config. A failed list download keeps its negative state and skips both steps.
	/// </summary>
	public IEnumerator DownloadLuaConfig()
	{
		yield return StartCoroutine(DownloadFileBytes(LuaConfig,LuaConfig));
		if(downloadRecentLuaConfigState < 0)
			yield break;
		diffrentList.Clear();
		ReadLocalLuaConfig();
		ReadServerLuaConfig();
		if(isReDownload)
		{
			StartDownloadLua();
		}	
		isReDownload = false;
		downloadRecentLuaConfigState = 1;
	}

	public void HandleError(string str)
	{
		Framework.Util.CallMethod("LoginWin", "HandleLuaDownloadError",str);
	}

	//下载文件
	public IEnumerator DownloadFileBytes(string name,string saveLocalName)
	{
		// Fetches the file from the server path and writes its bytes under WritePath as
		// saveLocalName; an empty saveLocalName only downloads. With no connection the state
		// becomes -3 before any request is made. A failed request gives -3 for the two list files
		// and -2 for scripts.
		string fullPath = PlotResource.GetServerWWWPath(name);
if(showLuaPrint)
		Debug.LogWarning("wwwstart lua: " + fullPath + ",downingNum:" +downingNum);
		if(PlotResource.GetInternetState() == 0)
		{
			downloadRecentLuaConfigState = -3;
			yield break;
		}

		WWW www = new WWW (fullPath);
		yield return www;

		if(www == null || www.error != null)
		{
			//如果是下载配置文件错误
			if(name.Equals(LuaConfig) || name.Equals(VersionConfig))
			{
				downloadRecentLuaConfigState = -3;
			}
			else 
				downloadRecentLuaConfigState = -2;
			if(www != null && showLuaPrint )
				Debug.LogError(www.error + ", url = " + www.url);
			yield break;
		}

		if(showLuaPrint)
			Debug.LogWarning("wwwfinish lua: " + fullPath + ",downingNum:" + downingNum + "downloadRecentLuaConfigState:" + downloadRecentLuaConfigState);

		// During a download run, only script files count toward progress: each one frees a slot
		// for Update and adds its size to downSize.
		if(download && !name.Equals(LuaConfig) && !name.Equals(VersionConfig))
		{
			downingNum--;
			downSize += www.size;
		}


		if(!saveLocalName.Equals(string.Empty))
		{
			SaveLocalFile(saveLocalName,www.bytes);
		}
		// Unload(false) releases the bundle data but keeps any objects already loaded from it.
		if(www.assetBundle)
		{
			www.assetBundle.Unload(false);
		}
		www.Dispose();
	}
	//保存本地文件
	public void SaveLocalFile(string path, byte[] bytes)
	{
		// Null data is ignored, as is any path that resolves outside WritePath, such as one
		// containing "..". The parent folder is created from the last '/', and FileMode.Create
		// replaces an existing file.
		if(bytes == null)
			return;
		string fullPath = Framework.Util.WritePath + path;
		if(!IsInsideWritePath(fullPath))
		{
			if(showLuaPrint)
				Debug.LogError("SaveLocalFile path outside write folder: " + path);
			return;
		}
		int index = fullPath.LastIndexOf("/");
		string folder = fullPath.Substring(0, index);		
		//检测目录是否存在
		if (!Directory.Exists(folder))
		{
			Directory.CreateDirectory(folder);
		}

		FileStream fs = new FileStream (fullPath,FileMode.Create,FileAccess.ReadWrite);
		fs.Write(bytes,0,bytes.Length);

		//关闭文件
		fs.Close ();
	}

	private static bool IsInsideWritePath(string fullPath)
	{
		// An empty WritePath falls back to the current directory. The base gets exactly one
		// trailing separator, so a sibling folder sharing its prefix, such as app2 beside app,
		// does not pass. The prefix check is ordinal and case-sensitive.
		string basePath = string.IsNullOrEmpty(Framework.Util.WritePath) ? "." : Framework.Util.WritePath;
		basePath = Path.GetFullPath(basePath).TrimEnd('/', '\\') + Path.DirectorySeparatorChar;
		string targetPath = Path.GetFullPath(fullPath);
		return targetPath.StartsWith(basePath, StringComparison.Ordinal);
	}
	
	void Update()
	{
		// LoginWin's tick is forwarded every frame, while the download bookkeeping below runs at
		// most every half second.
		if(hasLoginWin)
			Framework.Util.CallMethod("LoginWin", "Update",Time.deltaTime);
		lastCheckTime += Time.deltaTime;
		if(lastCheckTime < 0.5)
			return;
		lastCheckTime = 0;
		if(download)
		{
			if(downloadListIndex < totalDownFileNum)
			{
				//1个10 速度最快 测试过加到10就不需要再增加
				while(downingNum < 10 && downloadListIndex < totalDownFileNum){
					// Each check refills the pool, taking diffrentList entries in order.
					string fileName = diffrentList[downloadListIndex];
					StartCoroutine(DownloadFileBytes(fileName,fileName));
					downingNum ++;
					downloadListIndex ++;
				}
			}
			{
				// This runs after the refill, so downingNum is zero only when nothing is in flight
				// and nothing is left to start; an empty diffrentList finishes at once. Otherwise
				// percent is truncated, so 250 of 1000 gives 25.
				if(downingNum ==0 || totalDownSize == 0 || downSize >= totalDownSize)
				{
					percent = 100;
					download = false;
				}
				else
				{
					percent = (int)((float)downSize/(float)totalDownSize * 100);
				}
				Framework.Util.CallMethod("LoginWin", "UpdateLuaPercent",percent, downSize, totalDownSize);
				if(showLuaPrint )
					Debug.LogWarning("down percent = " + percent +"\t,size = " + downSize);
			}
		}

	}
}
