/*
 * Checks, downloads and loads story ("plot") asset bundles for a Unity component, and runs a
 * separate advertisement texture flow. Unless isLocal is set, Start runs DownloadPlotConfig, which
 * fetches a dependency file, parses it into PlotSection records and fetches the
 * AssetBundleManifest; each resource's listed MD5 is compared with a local MD5 table kept under
 * Util.WritePath. StartDownLoad or StartLoading then fill downloadList for chosen plot ids. Every
 * half second Update keeps up to five Download coroutines running and reports progress to PlotCore
 * through Util.CallMethod. Finished WWW objects stay in the static wwwList, where LoadResource
 * finds and caches assets until Clear releases them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.IO;

using UnityEngine;

using System.Security.Cryptography;

using Framework;

public class PlotResource : MonoBehaviour
{
	/// <summary>
	/// One plot's block from the dependency file. totalResource, totalResourceMD5 and
	/// totalResourceSize are parallel lists, so one index refers to the same resource in all three.
	/// downList and downListSize are likewise parallel and hold the resources whose local MD5
	/// differs, and downSize is the sum of downListSize.
	/// </summary>
	public class PlotSection
	{
		public int plotID;
		public long totalSize;
		public long downSize;
		public List<string> totalResource = new List<string>();
		public List<string> totalResourceMD5 = new List<string>();
		public List<long> totalResourceSize = new List<long>();
		public List<string> downList = new List<string>();
		public List<long> downListSize = new List<long>();

		/// <summary>
		/// Reads a header line "id|count|totalSize" and then up to count lines "path|md5|size",
		/// writing into plotResource's MD5 dictionaries as it goes. Example: a header "1001|2|500"
		/// is followed by two lines; if only the second line's MD5 differs from the local table,
		/// downList holds just that path and downSize equals its size. It returns false when the
		/// header has fewer than two fields or the block ends early.
		/// </summary>
		public bool Read(StreamReader sr, PlotResource plotResource)
		{
			string line = sr.ReadLine();
			string[] arr = line.Split(Delimiter);

			if (arr.Length > 1)
			{
				this.plotID = int.Parse(arr[0]);
                // The loop body runs exactly once, with j = 1, so arr[1] is the resource count and
                // arr[2] is the plot total.
                for(int j = 1; j <= 1; j++)
                {
					int num = int.Parse(arr[j]);
					this.totalSize = int.Parse(arr[j + 1]);
					// num is decremented on every test, including the test that stops the loop. A
					// complete block leaves num at -1; a count of 3 with only one line left in the
					// stream leaves num at 1, which the check below reports as a failure.
					while(num-- > 0 && !sr.EndOfStream)
					{
						line = sr.ReadLine();
						string[] strArr = line.Split(Delimiter);
						string path = strArr[0];
						string md5 = strArr[1];
						// The size is parsed as an int and then widened, so a size beyond int
						// range throws here.
						long size = int.Parse(strArr[2]);

						this.totalResource.Add(path);
						this.totalResourceMD5.Add(md5);
						this.totalResourceSize.Add(size);
						string localMd5 = plotResource.GetFileMD5(path);

						// For plots below 2000, each path goes into localStreamConfig, which
						// GetPlotsLocalResource excludes. If no local hash is recorded, the listed
						// MD5 is written into localMD5Config as well, so the resource is not
						// queued for download.
						if (this.plotID < 2000)
						{
							if (!plotResource.localStreamConfig.ContainsKey(path))
							{
								plotResource.localStreamConfig.Add(path, md5);
							}
							if (localMd5.Equals(string.Empty)) 
							{
								plotResource.localMD5Config.Add(path, md5);
								localMd5 = md5;
							}
						}
						// A resource needs downloading only when its recorded hash differs from
						// the listed one.
						if(!localMd5.Equals(md5))
						{
							this.downList.Add(path);
							this.downListSize.Add(size);
							this.downSize += size;
						}
					}
					if(num > 0)
					{
						Debug.LogError("parse PlotResource error1"); 
						return false;
					}
				}
				
				return true;	
			}
			else
			{
				Debug.LogError("parse PlotResource error2"); 
				return false;	
			}
		}
	}

	/// <summary>
	/// Stays null until the first ReadPlotConfig call; GetPlotSection returns null until then.
	/// </summary>
	public List<PlotSection> plotConfig = null;

	[HideInInspector]
	public AssetBundleManifest manifest = null;
	
	/// <summary>
	/// Maps each path to the MD5 of its copy under Util.WritePath. ReadLocalMd5 loads it,
	/// UpdateLocalMd5 changes it and SaveLocalMd5 writes it back.
	/// </summary>
	Dictionary<string, string> localMD5Config = new Dictionary<string, string>();
	/// <summary>
	/// Holds the paths of plots below 2000, which are never treated as deletable local files.
	/// </summary>
	Dictionary<string, string> localStreamConfig = new Dictionary<string, string>();
	
	/// <summary>
	/// Progress of the current batch: downSize counts bytes finished, totalDownSize counts bytes
	/// expected, fileNum counts files finished and totalDownFileNum equals downloadList.Count.
	/// </summary>
	long downSize = 0;
	long totalDownSize = 0;
	long fileNum = 0;
	long totalDownFileNum = 0;
	bool download = false;
	bool loadManifest = false;
	/// <summary>
	/// downloadListIndex is the next downloadList entry Update will start.
	/// </summary>
	int downloadListIndex = 0;
	//type  0.下载btye(有png和prefab)  ，1.只load
	int currentType = 0;
	float percent = 0;
	float lastCheckTime = 0;
	/// <summary>
	/// Counts Download coroutines started by Update and not yet counted as finished; Update keeps
	/// it below 5.
	/// </summary>
	int downingNum = 0;
	public bool isLocal = true;

	string PlotDepends = "PlotDepends.bytes";
	public static string PlatformString = "Android";

	/// <summary>
	/// Static initializers run once in textual order, so ServerPath uses the initial PlatformString
	/// and does not follow later changes to it.
	/// </summary>
	public static string ServerPath = AppConst.WebUrl + PlatformString + "/";
	public static string streamBundlePath = string.Empty;
	public static char Delimiter = '|';
	/// <summary>
	/// Static and keyed by bundle path. A null value marks a download in progress and a WWW marks a
	/// finished one; Download and LoadResource both depend on this.
	/// </summary>
	public static Dictionary<string, WWW> wwwList = new Dictionary<string, WWW>();
	
	string localMD5Path = "PlotLocalMd5.bytes";
	static FileStream fslocalMD5 = null;
	static FileStream fslocalMD5Lua = null;

	List<string> errorDes = new List<string>();
	List<string> downloadList = new List<string>();
	Dictionary<string, UnityEngine.Object> cachedObj = new Dictionary<string, UnityEngine.Object>();

	/// <summary>
	/// Must run before any path lookup, because GetWWWFilePath falls back to streamBundlePath. When
	/// isLocal is set, no config is read, and the size and query methods that check isLocal return
	/// 0 or nothing.
	/// </summary>
	void Start()
	{
		localMD5Path = Util.WritePath + "PlotLocalMd5.bytes";
		streamBundlePath = Application.streamingAssetsPath + "/AssetBundle/" ;

		cachedObj = new Dictionary<string, UnityEngine.Object>();	
		
		localMD5Path = Util.WritePath + "PlotLocalMd5.bytes";
		
		if (isLocal)
			return;
			
		StartReadPlotConfig();
	}

	//获取网络状态:0无连接 
	public static int GetInternetState()
	{
		if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
		{
			return 1;
		}
		else if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
		{
			return 2;
		}
		else
		{
			return 0;
		}
	}

	
	public void StartReadPlotConfig()
	{
		StartCoroutine(DownloadPlotConfig());
	}

	
	/// <summary>
	/// Returns the empty string for a path with no recorded hash.
	/// </summary>
	public string GetFileMD5(string path)
	{
		if (localMD5Config.ContainsKey(path))
		{
			return localMD5Config[path];
		}
		else
		{
			return string.Empty;
		}
	}

	public static string GetWWWFilePath(string name)
	{
		string fullPath = Util.WritePath + name;

		if (File.Exists(fullPath))
		{
			if (Application.isEditor && !Util.IsApplePlatform)
				fullPath = fullPath.Replace(@"/", @"\");

			return "file://" + fullPath;
		}

		fullPath = streamBundlePath + name;

		if (Application.isEditor && !Util.IsApplePlatform)
			fullPath = fullPath.Replace(@"/", @"\");

		if (Application.platform != RuntimePlatform.Android)
			fullPath = "file://" + fullPath;
		
		return fullPath;
	}

	/// <summary>
	/// Only spaces are escaped, as %20; other characters go into the URL unchanged.
	/// </summary>
	public static string GetServerWWWPath(string name)
	{
		
		string fullPath = ServerPath + name;
		fullPath = fullPath.Replace(" ", "%20");
		return fullPath;
	}

	/// <summary>
	/// Removes the scheme so File APIs can open the result.
	/// </summary>
	public static string GetFilePath(string name)
	{
		string path = GetWWWFilePath(name);

		return path.Replace("file://", string.Empty);
	}

	/// <summary>
	/// Turns backslashes into forward slashes and returns true when the text contains ServerPath
	/// anywhere.
	/// </summary>
	public static bool IsLocalPath(string fullPath)
	{
		fullPath = fullPath.Replace(@"\", "/");
		
		return fullPath.IndexOf(ServerPath) != -1;
	}

	/// <summary>
	/// Hashes the whole file into lowercase hex (two characters per byte) and stores the file
	/// length in size. For a missing file it returns the empty string and leaves size unchanged.
	/// </summary>
	public static string ComputeMD5(string fileName,ref long size)
	{
		string file = string.Empty;
		
		if (File.Exists(fileName))
		{
            FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);
            MD5 md5 = System.Security.Cryptography.MD5.Create();
            byte[] fileMD5 = md5.ComputeHash(fs);
            md5.Clear();
            
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < fileMD5.Length; i++)
            {
                sb.Append(fileMD5[i].ToString("x2"));
            }

            file = sb.ToString();
			size = fs.Length;	
            fs.Close();
		}
		
		return file;
	}

	/// <summary>
	/// Resolves both paths to absolute form, so ".." segments are collapsed, and then compares
	/// prefixes ordinally. An empty WritePath resolves to the current directory.
	/// </summary>
	private static bool IsUnderWritePath(string fullPath)
	{
		string root = Path.GetFullPath(string.IsNullOrEmpty(Util.WritePath) ? "." : Util.WritePath);
		return Path.GetFullPath(fullPath).StartsWith(root, StringComparison.Ordinal);
	}

	/// <summary>
	/// Does nothing if the file is absent, and logs and returns if the name resolves outside
	/// WritePath.
	/// </summary>
	public static void DeleteLocalFile(string name)
	{
		string fullPath = Util.WritePath + name;

		if (!IsUnderWritePath(fullPath))
		{
			Debug.LogError("invalid local path: " + name);
			return;
		}

		if(File.Exists(fullPath))
		{
			File.Delete(fullPath);
		}
	}

	/// <summary>
	/// The dependency file is downloaded first because ReadPlotConfig reads it from disk. If the
	/// download fails, ReadPlotConfig still reads any saved copy or the streaming copy, and it
	/// leaves plotConfig as an empty list when no copy exists, so Count below is safe to read.
	/// </summary>
	public IEnumerator DownloadPlotConfig()
	{
		yield return StartCoroutine(DownloadFileBytes(PlotDepends, PlotDepends));

		ReadPlotConfig();

		bool needDownload = false;

		int count = plotConfig.Count;
		
		for (int i = 0; i < count; i++)
		{
			PlotSection plot = plotConfig[i];

			if (plot.downSize > 0)
			{
				needDownload = true;
				break;
			}
		}

		// The manifest bundle is fetched from the server only when some plot has pending files;
		// otherwise the existing copy is loaded.
		if (needDownload)
		{
			yield return StartCoroutine(DownloadFileBytes(PlatformString, PlatformString));
		}
		
		yield return StartCoroutine(DownloadManifest());

		loadManifest = true;
	}

	/// <summary>
	/// Loads the manifest bundle named after PlatformString from the local or streaming path, keeps
	/// the manifest object and unloads the bundle.
	/// </summary>
	public IEnumerator DownloadManifest()
	{
		string fullPath = GetWWWFilePath(PlatformString);

		WWW www = new WWW(fullPath);

		yield return www;

		if ((null == www) || (null != www.error))
		{
			if (null != www)
			{
				Debug.LogError(www.error + ", url = " + www.url);
			}

			HandleError("www error : download single file" + fullPath);

			yield break;
		}

		manifest = www.assetBundle.LoadAsset("AssetBundleManifest") as AssetBundleManifest;
		
		// Unload(false) frees the bundle but keeps the manifest object that was already loaded.
		www.assetBundle.Unload(false);
		
		www.Dispose();
	}

	/// <summary>
	/// Stops the batch and runs Clear before reporting, so any error drops every cached bundle and
	/// object.
	/// </summary>
	public void HandleError(string str)
	{
		StopDownloadPlot();	
		Util.CallMethod("PlotCore", "HandlePlotDownloadError", str);
	}

	public void StopDownloadPlot()
	{
		download = false;	
		Clear();
	}

	/// <summary>
	/// Saves the raw bytes without touching the MD5 table; an empty saveLocalName downloads the
	/// file without saving it.
	/// </summary>
	public IEnumerator DownloadFileBytes(string name, string saveLocalName)
	{
		
		string fullPath = GetServerWWWPath(name);
		Debug.LogWarning("wwwstart plot: " + fullPath + ",downingNum:" + downingNum);

		if (0 == GetInternetState())
		{
			HandleError("down err4:" + fullPath);
			yield break;

		}

		WWW www = new WWW(fullPath);
		
		yield return www;
		
		if ((null == www) || (null != www.error))
		{
			if (null != www)
			{
				Debug.LogError(www.error + ", url = " + www.url);
			}

			HandleError("www error : download single file" + name);

			yield break;
		}
		Debug.LogWarning("wwwfinish plot: " + fullPath + ",downingNum:" + downingNum);

		// Bytes are written before the bundle is unloaded and the WWW disposed.
		if (!saveLocalName.Equals(string.Empty))
		{
			SaveLocalFile(saveLocalName, www.bytes, false);		
		}
		
		if (www.assetBundle)
		{
			www.assetBundle.Unload(false);			
		}
		
		www.Dispose();
	}

	/// <summary>
	/// Has two jobs. The first call parses the dependency file. Every call given a list rechecks
	/// just those paths in every plot against the current MD5 table. Example: with downList
	/// [a(100)] and downSize 100, calling with [a] after a's hash matches removes a and sets
	/// downSize to 0.
	/// </summary>
	public void ReadPlotConfig(List<string> list = null)
	{
		if (null == plotConfig)
		{
			// The local table must be loaded first because PlotSection.Read compares against it.
			ReadLocalMd5();
			plotConfig = new List<PlotSection>();
			FileStream fs = null;
			StreamReader sr = null;
			string fullPath = GetFilePath(PlotDepends);
			
			if (!File.Exists(fullPath))
			{
				Debug.LogError("cannot find " + fullPath);
				return;
			}
			
			fs = new FileStream(fullPath, FileMode.Open, FileAccess.Read);
			sr = new StreamReader(fs, Encoding.UTF8);

			// Each Read consumes one plot block; a failed block stops parsing but keeps the plots
			// already read.
			while (!sr.EndOfStream)
			{
				PlotSection tmp = new PlotSection();
				
				if (tmp.Read(sr, this))
				{
					plotConfig.Add(tmp);
				}
				else
				{
					Debug.LogError("read PlotResource failed " + fullPath);
					break;
				}
			}

			sr.Close();
			
			if (null != fs)
			{
				fs.Close();
			}
		}
		// With no list, a repeat call changes nothing.
		if (null != list)
		{
			int plotNum = plotConfig.Count;
			for (int i = 0; i < plotNum; i++)
			{
				PlotSection plot = plotConfig[i];
				int resNum = plot.totalResource.Count;
				List<string> downList = plot.downList;
				for (int k = 0; k < resNum; k++) 
				{
					string name = plot.totalResource[k];
					if (list.Contains(name))
					{
						string md5 = plot.totalResourceMD5[k];
						long size = plot.totalResourceSize[k];
						string localMd5 = GetFileMD5(name);
						
						// Paths are removed from downList and downListSize at the same index so
						// the two lists stay parallel.
						if (downList.Contains(name))
						{
							if (localMd5.Equals(md5))
							{
								int index = plot.downList.IndexOf(name);
								plot.downSize -= plot.downListSize[index];
								plot.downList.RemoveAt(index);
								plot.downListSize.RemoveAt(index);
							}
						}
						else
						{
							if (!localMd5.Equals(md5))
							{
								plot.downSize += size;
								plot.downList.Add(name);
								plot.downListSize.Add(size);
							}
						}
					}
					
				}
			}
		}
	}

	/// <summary>
	/// Linear search that returns the first plot with a matching id.
	/// </summary>
	public PlotSection GetPlotSection(int id)
	{
		if (null == plotConfig)
		{
			return null;
		}

		int count = plotConfig.Count;
		
		for (int i = 0; i < count; i++)
		{
			PlotSection plot = plotConfig[i];

			if (plot.plotID == id)
			{
				return plot;
			}
		}

		return null;
	}
	
	public void StartDownLoad(int id)
	{
		StartDownLoad(id.ToString());
	}

	/// <summary>
	/// ids are plot ids separated by '|'. This builds a deduplicated list of changed files and
	/// their byte total, resets the counters, and then sets download so Update starts server
	/// fetches (type 0).
	/// </summary>
	public void StartDownLoad(string ids)
	{
		totalDownFileNum = 0;
		totalDownSize = 0;
		
		downloadList.Clear();
		
		GetPlotsDownResource(ids, ref totalDownSize, ref downloadList);
		
		downSize = 0;
		fileNum = 0;
		totalDownFileNum = downloadList.Count;
        currentType = 0;
		downloadListIndex = 0;
        downingNum = 0;
		
		download = true;
	}

	/// <summary>
	/// Like StartDownLoad, but it queues every resource of one plot regardless of hash. Type 1
	/// reads the local or streaming copies and loads them once the batch finishes.
	/// </summary>
	public void StartLoading(int id)
	{
		totalDownFileNum = 0;
		totalDownSize = 0;
		downloadList.Clear();
		
		GetPlotsAllResource(id.ToString(), ref totalDownSize, ref downloadList);
		
		downSize = 0;
		fileNum = 0;
		totalDownFileNum = downloadList.Count;
        currentType = 1;
		downloadListIndex = 0;
        downingNum = 0;
		
		download = true;
	}

	/// <summary>
	/// Collects the plots' files that count as present locally, deletes each one, and rehashes it.
	/// UpdateLocalMd5 on a missing file records ComputeMD5's empty result. The table is saved once,
	/// and ReadPlotConfig then re-adds these paths to the plots' downLists.
	/// </summary>
	public void DeleteLocalResource(string ids)
	{
		long totalSize = 0;
		List<string> totalList = new List<string>();
		GetPlotsLocalResource(ids, ref totalSize, ref totalList);

		foreach (string path in totalList)
		{
			string filePath = Util.WritePath + path;

			if (!IsUnderWritePath(filePath))
			{
				Debug.LogError("invalid local path: " + path);
				continue;
			}
			
			if (File.Exists(filePath))
            {
                File.Delete(filePath);
			}

			// A path rejected by the WritePath check above is skipped before this line but is
			// still passed to ReadPlotConfig.
			UpdateLocalMd5(path, false);
		}
		
		SaveLocalMd5();
		
		ReadPlotConfig(totalList);
	}

	/// <summary>
	/// Builds the union of the plots' downLists. Each path is counted once, using the size from the
	/// first plot that lists it. Unknown ids are skipped, and a non-numeric id makes int.Parse
	/// throw.
	/// </summary>
	void GetPlotsDownResource(string ids, ref long downSize, ref List<string> downloadList)
	{
		if (isLocal)
			return;
		
		string[] strArr = ids.Split(new char[1] { '|' });
		
		foreach(string tmp in strArr)
		{
			int id = int.Parse(tmp);
			PlotSection plot = GetPlotSection(id);
			
			if (null != plot)
			{
				List<string> dList = plot.downList;
				
				for (int i = 0; i < dList.Count; i++)
				{
					string path = dList[i];
					if (downloadList.Contains(path))
						continue;
					
					downSize += plot.downListSize[i];
					downloadList.Add(path);
				}
			}
		}
	}

	/// <summary>
	/// Selects resources that are neither pending download nor in localStreamConfig, deduplicated
	/// across plots.
	/// </summary>
	void GetPlotsLocalResource(string ids, ref long totalSize, ref List<string> totalList)
	{
		if (isLocal)
			return;

		string[] strArr = ids.Split(new char[1] { '|' });
		
		foreach(string tmp in strArr)
		{
			int id = int.Parse(tmp);
			PlotSection plot = GetPlotSection(id);
			
			if (null != plot)
			{
				List<string> tResource = plot.totalResource;
				List<string> dList = plot.downList;
				
				for (int i = 0; i < tResource.Count; i++)
				{
					string path = tResource[i];
					if (totalList.Contains(path))
						continue;
						
					if (dList.Contains(path))
						continue;
					
					// Resources of plots below 2000 are never counted as local or deleted.
					if (localStreamConfig.ContainsKey(path))
						continue;
					
					totalSize += plot.totalResourceSize[i];
					totalList.Add(path);
				}
			}
		}
	}

	/// <summary>
	/// Takes every resource of the plots, deduplicated, and does not check isLocal.
	/// </summary>
	void GetPlotsAllResource(string ids, ref long totalSize, ref List<string> totalList)
	{
		string[] strArr = ids.Split(new char[1] { '|' });

		foreach(string tmp in strArr)
		{
			int id = int.Parse(tmp);
			PlotSection plot = GetPlotSection(id);
			
			if (null != plot)
			{
				List<string> tResource = plot.totalResource;
				
				for (int i = 0; i < tResource.Count; i++)
				{
					string path = tResource[i];
					if (totalList.Contains(path))
						continue;
					
					totalSize += plot.totalResourceSize[i];
					totalList.Add(path);
				}
			}
		}	
	}

	public long GetPlotLocalSize(int id)
	{
		return GetPlotLocalSize(id.ToString());
	}

	/// <summary>
	/// Returns the byte total of downloaded resources that DeleteLocalResource would remove.
	/// </summary>
	public long GetPlotLocalSize(string ids)
	{
		if (isLocal)
			return 0;
		
		long totalSize = 0;
		List<string> totalList = new List<string>();
		GetPlotsLocalResource(ids, ref totalSize, ref totalList);
		return totalSize;
	}

	public long GetPlotDownSize(int id)
	{
		return GetPlotDownSize(id.ToString());
	}

	/// <summary>
	/// Returns the pending download byte total, counting a path shared by several plots once.
	/// </summary>
	public long GetPlotDownSize(string ids)
	{
		if (isLocal)
			return 0;
		
		long downSize = 0;
		List<string> downloadList = new List<string>();
		GetPlotsDownResource(ids, ref downSize, ref downloadList);
		return downSize;
	}

	
	/// <summary>
	/// Creates an empty file when none exists, so the Truncate mode in SaveLocalMd5 can open it.
	/// Reading stops at the first line without a '|'.
	/// </summary>
	public void ReadLocalMd5()
	{
		localMD5Config.Clear();
		
		if (!File.Exists(localMD5Path))
		{
			fslocalMD5 = new FileStream(localMD5Path, FileMode.OpenOrCreate, FileAccess.ReadWrite);
			fslocalMD5.Close();
		}
		else
		{
			fslocalMD5 = new FileStream(localMD5Path, FileMode.OpenOrCreate, FileAccess.ReadWrite);

			StreamReader sr = new StreamReader(fslocalMD5, Encoding.UTF8);
			
			while (!sr.EndOfStream) 
			{
				string line = sr.ReadLine();

				string[] arr = line.Split(Delimiter);

				if (arr.Length > 1)
				{
					// When a path appears twice, the first entry is kept.
					if(!localMD5Config.ContainsKey(arr[0]))
						localMD5Config.Add(arr[0], arr[1]);
				}
				else
				{
					Debug.LogError("read LocalMd5 failed " + localMD5Path);
					break;
				}
			}

			if (null != sr)
			{
				sr.Close();
			}

			fslocalMD5.Close();
		}
	}

	/// <summary>
	/// Truncate needs an existing file, which ReadLocalMd5 guarantees.
	/// </summary>
	public void SaveLocalMd5()
	{
		fslocalMD5 = new FileStream(localMD5Path, FileMode.Truncate, FileAccess.ReadWrite);

		string line;

		foreach (KeyValuePair<string, string> entry in localMD5Config)
		{
			line = entry.Key + "|" + entry.Value + "\n";
			// The whole line is lowercased, path included, so paths are read back in lowercase.
			line = line.ToLower();

			byte[] byteArray = System.Text.Encoding.UTF8.GetBytes(line);

			fslocalMD5.Write(byteArray, 0, byteArray.Length);
		}

		fslocalMD5.Close();
	}

	/// <summary>
	/// Rehashes the file under WritePath and stores the result, adding the key if it is absent.
	/// Pass save as false to batch several updates into one SaveLocalMd5.
	/// </summary>
	public void UpdateLocalMd5(string path, bool save = true)
	{
		string fullPath = Util.WritePath + path;

		long size = 0;
		string filemd5 = ComputeMD5(fullPath, ref size);

		if (localMD5Config.ContainsKey(path))
		{
			localMD5Config[path] = filemd5;
		}
		else
		{
			localMD5Config.Add(path, filemd5);
		}
		
		if(save)
			SaveLocalMd5();
	}

	/// <summary>
	/// Overwrites any existing file and creates missing directories. With updateMD5 set, the table
	/// is updated and saved right away.
	/// </summary>
	public void SaveLocalFile(string path, byte[] bytes, bool updateMD5)
	{
		string fullPath = Util.WritePath + path;

		if (!IsUnderWritePath(fullPath))
		{
			Debug.LogError("invalid local path: " + path);
			return;
		}

		// The directory is the text before the last '/' in the full path.
		int lastIndex = fullPath.LastIndexOf("/");
		string dir = fullPath.Substring(0, lastIndex);
			
		if (!Directory.Exists(dir))
		{
			Directory.CreateDirectory(dir);	
		}

		FileStream fs = new FileStream(fullPath, FileMode.Create, FileAccess.ReadWrite);

		fs.Write(bytes, 0, bytes.Length);
		fs.Close();

		if (updateMD5)
		{
			UpdateLocalMd5(path);
		}
	}

	/// <summary>
	/// Fetches one bundle into wwwList. Update always passes checkDepends false. When dependencies
	/// are checked, they are fetched one after another from local copies before the bundle itself.
	/// </summary>
	IEnumerator Download(string path, bool checkDepends = true, bool fromServer = false)
	{
		// A path already finished counts toward progress without another fetch; a path still in
		// progress (null) just exits.
		if (wwwList.ContainsKey(path))
		{
			if (null != wwwList[path])
			{
				downSize += wwwList[path].size;
				downingNum--;
				fileNum++;
                Debug.LogWarning("wwwcached plot: " + path + ",downingNum:" + downingNum);
			}

			yield break;
		}

		// The null placeholder is added before the yields below, so a second request for the same
		// path exits at the check above.
		wwwList.Add(path, null);

		// manifest must already be loaded when dependencies are checked.
		if (checkDepends)
		{
			string[] dps = manifest.GetAllDependencies(path);

			for (int i = 0; i < dps.Length; i++)
			{
				yield return StartCoroutine(Download(dps[i], false, false));
			}
		}
		string fullPath = fromServer ? GetServerWWWPath(path) : GetWWWFilePath(path);

        Debug.LogWarning("wwwstart plot: " + fullPath + ",downingNum:" + downingNum);

		if (fromServer && (0 == GetInternetState()))
		{
			HandleError("down err2:" + fullPath);
			yield break;
		}

		WWW www = new WWW(fullPath);

		yield return www;

		if ((null == www) || (null != www.error))
		{
			downingNum--;

			if (null != www)
			{
				Debug.LogError(www.error + ", url = " + www.url);
			}

			HandleError(name);

			yield break;
		}

		fileNum++;
		downSize += www.size;
		downingNum--;

		if (fromServer)
		{
			// Saving with updateMD5 keeps the local table in step, so the later ReadPlotConfig
			// drops the file from downList.
			SaveLocalFile(path, www.bytes, true);
			
			Debug.LogWarning("save local ok, url = " + www.url);
		}

        Debug.LogWarning("wwwfinish plot: " + www.url + ",downingNum:" + downingNum);
		wwwList[path] = www;
	}

	public Texture LoadTexture(string path, bool init = true)
	{
		return LoadResource(path, init) as Texture;
	}

	public AudioClip LoadAudioClip(string path, bool init = true)
	{
		return LoadResource(path, init) as AudioClip;
	}

	/// <summary>
	/// Matches the lowercased path as a substring, first against wwwList keys and then against
	/// asset names inside each loaded bundle; the first entry in dictionary order wins. With init
	/// set, a clone is returned; otherwise the shared object is returned.
	/// </summary>
	public UnityEngine.Object LoadResource(string path, bool init = true)
	{
		WWW www = null;
		string path1 = path.ToLower();

		string wwwKey = string.Empty;

		// A short path such as "a" matches any key that contains it.
		foreach (KeyValuePair<string, WWW> entry in wwwList)
		{
			if (entry.Key.IndexOf(path1) != -1)
			{
				wwwKey = entry.Key;
				www = entry.Value;
				break;
			}

			try
			{
				if (null != entry.Value && entry.Value.assetBundle != null)
				{
					string[] arr = entry.Value.assetBundle.GetAllAssetNames();

					if (arr != null)
					{
						List<string> names = new List<string>(arr);

						foreach (string name in names)
						{
							
							if (name.ToLower().IndexOf(path1) != -1)
							{
								wwwKey = entry.Key;
								www = entry.Value;
								break;
							}
						}

						if (null != www)
							break;
					}
				}
			}
			catch (Exception)
			{
				// An exception while reading any bundle ends the search, and www keeps whatever
				// was found before it.
				break;
			}
		}

		// cachedObj is checked before the found WWW is used, so a cached asset is returned even
		// when no bundle matched.
		foreach (KeyValuePair<string, UnityEngine.Object> entry in cachedObj)
		{
			if (entry.Key.IndexOf(path1) != -1)
			{
				if (init)
				{
					UnityEngine.Object go = Instantiate(entry.Value);
					return go;
				}
				else
				{
					return entry.Value;
				}
			}
		}

		if (null == www)
		{
			Debug.LogError("LoadRescource failed, nil path = " + path);
			return null;
		}

		UnityEngine.Object obj = null; 

		if (www.assetBundle)
		{
            // Direct dependencies are loaded without cloning first, and each asset in a bundle is
            // cached by its asset name.
            string[] deps = manifest.GetDirectDependencies(wwwKey);
			
			foreach (string dep in deps)
			{
				LoadResource(dep, false);
			}
			
			if (obj == null)
			{
				string[] vec = www.assetBundle.GetAllAssetNames();

				foreach (string v in vec)
				{
					if (!cachedObj.ContainsKey(v))
					{
						cachedObj.Add(v, www.assetBundle.LoadAsset(v));
					}

					// When several asset names match, the last one wins.
					if (v.IndexOf(path1) != -1)
					{
						obj = www.assetBundle.LoadAsset(v);
					}
				}
			}
		}

		if (wwwKey.IndexOf("jpg") != -1 || wwwKey.IndexOf("ogg") != -1)
		{
			Debug.LogError("LoadRescource raw resource = " + path);
		}
		else if (wwwKey.IndexOf("prefab") != -1)
		{
			Debug.LogError("LoadRescource prefab resource = " + path);
		}

		if (null == obj)
		{
			Debug.LogError("LoadRescource failed, nil Resource = " + path);
		}

		if (obj)
		{
			// A cloned result is not cached under wwwKey; only the per-asset entries above are.
			if (init)
			{
				UnityEngine.Object go = Instantiate(obj);
				return go;
			}
	
			if (obj != null)
			{
				if (!cachedObj.ContainsKey(wwwKey))
					cachedObj.Add(wwwKey, obj);
			}
			
			return obj;
		}

		// For a jpg or png key that loaded nothing from a bundle, the WWW's decoded texture is
		// returned and cached.
		if (wwwKey.IndexOf("jpg") != -1 || wwwKey.IndexOf("png") != -1)
		{
			obj = www.texture;

			if (obj != null)
			{
				if (!cachedObj.ContainsKey(wwwKey))
					cachedObj.Add(wwwKey, obj);
			}

			return obj;
		}

		return null;
	}

	
	/// <summary>
	/// Because wwwList is static, this releases finished downloads for every instance.
	/// Unload(false) keeps assets that were already loaded, and UnloadUnusedAssets then frees
	/// whatever is unreferenced.
	/// </summary>
	public void Clear()
	{
		foreach (KeyValuePair<string, WWW> entry in wwwList)
		{
			if (null != entry.Value)
			{
				if (entry.Value.assetBundle != null)
				{
					entry.Value.assetBundle.Unload(false);
				}

				entry.Value.Dispose();
			}
		}

		wwwList.Clear();
		cachedObj.Clear();

		Resources.UnloadUnusedAssets();
	}
 
	//type  0.下载btye(有png和prefab)  ，1.只load
	void Update()
	{
		// Time accumulates between frames, so the body runs at most once every 0.5 seconds.
		lastCheckTime += Time.deltaTime;

		if (lastCheckTime < 0.5f)
		{
			return;
		}

		lastCheckTime = 0; 
		
		if (download)
		{
			if (downloadListIndex < totalDownFileNum)
			{
				// Example: with 12 files, the first tick starts 5, and later ticks add more as
				// Download lowers downingNum.
				while (downingNum < 5 && downloadListIndex < totalDownFileNum)
				{
					
					string fileName = downloadList[downloadListIndex];
					
					StartCoroutine(Download(fileName, false, currentType == 0));
					
					downingNum++;
					downloadListIndex++;
				}
			}	
			else if (errorDes.Count > 0)
			{
				string err = string.Empty;

				foreach (string tmpstr in errorDes)
				{
					err = err + tmpstr + "|";
				}

				HandleError(err);
				
				download = false;
			}

			// The batch ends when nothing is in flight, nothing was expected or enough bytes
			// arrived; an empty list ends it at once with 100 percent. Finished paths are then
			// rechecked against the MD5 table.
			if (downingNum == 0 || totalDownSize == 0 || downSize >= totalDownSize)
			{
				ReadPlotConfig(downloadList);
				percent = 100;
				download = false;
				
                if (currentType == 0)
				{
				}
                else
                {
					// In load mode every listed resource is loaded without cloning, which fills
					// cachedObj.
					for (int k = 0; k < totalDownFileNum; k++)
					{
						string fileName = downloadList[k];
						LoadResource(fileName, false);
					}
				}
			}
			else
			{
				// The value is truncated; for example, 150 of 600 bytes gives 25.
				percent = (int)((((float)downSize) / (float)totalDownSize) * 100);
			}
			
			// Reported on every tick while downloading, including the tick that finishes.
			Util.CallMethod("PlotCore", "UpdatePercent", percent, downSize, totalDownSize, currentType);
            Debug.LogWarning("down percent=" + percent + ",size=" + downSize + ",totalSize=" + totalDownSize + ",downingNum=" + downingNum + ",type=" + currentType+ ",downloadListIndex="+ downloadListIndex + ",totalDownFileNum=" + totalDownFileNum);
		}
	}

	//==============================================================================
	//广告相关代码
	[HideInInspector]
	public bool bAdConfigDownload = false;
	private string adPath = "advertisement";
	/// <summary>
	/// The same relative path is used on the server and under WritePath.
	/// </summary>
	private string adConfig = "advertisement/config.bytes";
	private List<string> adList = new List<string>();
	private List<string> downloadAdList = new List<string>();
	private Dictionary<string, UnityEngine.Object> cachedAdObj = new Dictionary<string, UnityEngine.Object>();
	/// <summary>
	/// AdState is -2 after a reset, -1 once the config is parsed, 0 while changed ads download and
	/// 1 while ads load from local copies.
	/// </summary>
	[HideInInspector]
	public int AdState = -2;

	/// <summary>
	/// Counts ad coroutines still pending in the current phase; the one that brings it to 0 moves
	/// to the next phase.
	/// </summary>
	int downingAdNum = 0;
	[HideInInspector]
	public bool bDownloadAdFinish = false;
	[HideInInspector]
	public bool bLoadAdFinish = false;
	[HideInInspector]
	public bool bDownloadingAd = false;

	public void DownloadAdConfig()
	{
		AdState = -2; 
		bLoadAdFinish = false;
		bDownloadAdFinish = false;
		cachedAdObj.Clear();

		StartCoroutine(DownloadWWWAdConfig());
	}

	/// <summary>
	/// Downloads the ad config, compares each "name|md5" line with a fresh hash of the local file,
	/// and queues the ads that differ. If no config file exists afterwards, AdState stays at -2 and
	/// nothing more happens.
	/// </summary>
	IEnumerator DownloadWWWAdConfig()
	{
		yield return StartCoroutine(DownloadFileBytes(adConfig, adConfig));

		if (!File.Exists(Util.WritePath + adConfig))
		{
			yield break;
		}
		
		FileStream fsNew = new FileStream(Util.WritePath + adConfig, FileMode.Open, FileAccess.Read);

		if (null == fsNew)
		{
			yield break;
		}
		StreamReader sr = new StreamReader(fsNew, Encoding.UTF8);

		while (!sr.EndOfStream) 
		{
			string line = sr.ReadLine();
			
			string[] arr = line.Split(Delimiter);
			
			if (arr.Length > 1)
			{
				string name = arr[0];
				string md5 = arr[1];

				long size = 0;
				string localMd5 = string.Empty;
				
				if (File.Exists(Util.WritePath + name))
				{
					localMd5 = ComputeMD5(Util.WritePath + name, ref size);
				}
				
				// adList and downloadAdList persist across calls, so duplicates are skipped.
				if (!adList.Contains(name))
				{
					adList.Add(name);
				}

				// A missing local file has no hash, so it is queued.
				if(!md5.Equals(localMd5) && !downloadAdList.Contains(name))
				{
					downloadAdList.Add(name);		
				}
			}
			else
			{
				Debug.LogError("ReadLocalLuaConfig failed " + Util.WritePath + adConfig);
				break;
			}
		}

		sr.Close();
		fsNew.Dispose();
		fsNew.Close();
		
		AdState = -1;
		DownLoadAllAd();	
	}

	public void ClearCacheAd()
	{
		AdState = -2; 
		bLoadAdFinish = false;
		cachedAdObj.Clear();
	}

	/// <summary>
	/// Joins names with '|' and drops the trailing separator; an empty list gives an empty string.
	/// </summary>
	public string GetAdList()
	{
		string paths = string.Empty;
		
		foreach (string path in adList)
		{
			paths = paths + path + "|";
		}
		
		if (paths.Length > 0)
			paths = paths.Remove(paths.Length - 1);
		return paths;
	}

	/// <summary>
	/// Reloads every ad from its local or streaming copy; the last one to finish sets
	/// bLoadAdFinish.
	/// </summary>
	public void LoadAllAd()
	{
		AdState = 1;
		bLoadAdFinish = false;
		downingAdNum = adList.Count;
		
		foreach (string path in adList)
		{
			StartCoroutine(DownloadAd(path, false));	
		}
	}


	/// <summary>
	/// Backslashes are normalized to match the keys DownloadAd stores.
	/// </summary>
	public UnityEngine.Object GetAdTexture(string path)
	{
		path = path.Replace(@"\", "/");
		if (cachedAdObj.ContainsKey(path))
		{
			return cachedAdObj[path];
		}

		return null;
	}

	/// <summary>
	/// Returns "width|height", or the fixed string below when the texture is not cached.
	/// </summary>
	public string GetAdTextureSize(string path)
	{
		Texture tex = GetAdTexture(path) as Texture;

		if (tex)
		{
			return tex.width  + "|" + tex.height;
		}

		return "720|998";
	}

	/// <summary>
	/// With nothing changed, it goes straight to loading. Each started coroutine keeps its own
	/// path, so the queue can be cleared right away.
	/// </summary>
	public void DownLoadAllAd()
	{
		AdState = 0;
		downingAdNum = downloadAdList.Count;
		bDownloadAdFinish = (downingAdNum == 0);

		if (bDownloadAdFinish)
		{
			LoadAllAd();
		}
		else
		{
			foreach (string path in downloadAdList)
			{
				StartCoroutine(DownloadAd(path, true));	
			}
		
			// Clearing here keeps paths from piling up across repeated config downloads.
			downloadAdList.Clear();
		}
	}

	/// <summary>
	/// Cached, failed and successful runs each lower downingAdNum once. The run that reaches 0 in
	/// state 0 marks the download done and starts LoadAllAd; in any other state it sets
	/// bLoadAdFinish. Example: two changed ads end the download phase when the second finishes.
	/// </summary>
	IEnumerator DownloadAd(string path, bool fromServer)
	{
		if (cachedAdObj.ContainsKey(path))
		{
			downingAdNum--;
			
			if(downingAdNum == 0)
			{
				if (AdState == 0)
				{
					bDownloadAdFinish = true;
					LoadAllAd();
				}
				else
				{
					bLoadAdFinish = true;
				}
			}
			
			yield break;
		}

		path = path.Replace(@"\", "/");
		string fullPath = fromServer ? GetServerWWWPath(path) : GetWWWFilePath(path);
		Debug.LogWarning("wwwstart ad: " + fullPath + ",downingNum:" + downingAdNum);
		
		if (fromServer && (0 == GetInternetState()))
		{
			HandleError("down err1:" + fullPath);
			yield break;
		}

		WWW www = new WWW(fullPath);

		yield return www;

		if ((null == www) || (null != www.error))
		{
			if (downingAdNum > 0)
			{
				downingAdNum -= 1;
			}

			if (downingAdNum == 0)
			{
				if (AdState == 0)
				{
					bDownloadAdFinish = true;
					LoadAllAd();
				}
				else
				{
					bLoadAdFinish = true;
				}
			}

			if (null != www)
			{
				Debug.LogError(www.error + ", url = " + www.url);
			}

			yield break;
		}

		// The counter is lowered and the next phase may start before this file's bytes are saved
		// below.
		if (downingAdNum > 0)
		{
			downingAdNum -= 1;
		}

		if (downingAdNum == 0)
		{
			if (AdState == 0)
			{
				bDownloadAdFinish = true;
				LoadAllAd();
			}
			else
			{
				bLoadAdFinish = true;
			}
		}

		// Ads are saved without an MD5 table entry, because DownloadWWWAdConfig rehashes the files
		// directly.
		if (fromServer)
		{
			SaveLocalFile(path, www.bytes, false);
			
			Debug.LogWarning("save local ok, url = " + www.url);
		}

		Debug.LogWarning("wwwfinish ad: " + www.url + ",downingNum:" + downingAdNum);

		// Keyed by the normalized path so GetAdTexture can find it.
		if (www.texture != null)
		{
			cachedAdObj[path] = www.texture;
		}
		
		if (www.assetBundle)
		{
			www.assetBundle.Unload(false);	
		}
		
		www.Dispose();
	}
}
