/*
 * Checks whether a game's assets on disk (or the hall's, when gameID is 0) are older than a server
 * version. If they are, it fetches that game's update manifest and picks a patch URL matching the
 * local version, or else the full package. It downloads the zip into a download folder and hands
 * it to ThreadInstall on a worker thread. Foreground downloads are tracked in DicDownLoader, and a
 * single background download in WWWDownLoadBackGround is fed one at a time from
 * BackGroundGameList. updateXml separately fetches the hall's Phone.zip config and reports the
 * outcome through GameManager.UserLocalXML.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Security;
using System.Threading;
using UnityEngine;

public partial class DownLoad : MonoBehaviour
{
	/// <summary>
	/// The one background download in flight. It is set by UpdateRes and cleared when
	/// CheckResUpdate promotes it into DicDownLoader, on failure, or by StopBackGroundDownLoad.
	/// </summary>
	public WWWDownLoad WWWDownLoadBackGround;

	/// <summary>
	/// Foreground downloads keyed by game ID. CheckResUpdate refuses a non-hall game once this
	/// holds three entries, and UpdateRes skips a game already present.
	/// </summary>
	public Dictionary<uint, WWWDownLoad> DicDownLoader = new Dictionary<uint, WWWDownLoad>();

	/// <summary>
	/// Assigned in Awake, so it is null until this component has awoken.
	/// </summary>
	public static DownLoad Instance;

	/// <summary>
	/// The install worker thread appends to this list when an install finishes; config installs (ID
	/// 1) are never added.
	/// </summary>
	public List<uint> DownLoadDoneList = new List<uint>();

	/// <summary>
	/// FIFO queue of games waiting for a background download; DownLoadGameInBackGround takes index
	/// 0.
	/// </summary>
	public List<GameItemInfo> BackGroundGameList = new List<GameItemInfo>();

	private void Awake()
	{
		Instance = this;
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	/// <summary>
	/// If the running background download is this same game, it is moved into DicDownLoader instead
	/// of starting another. actionEvent runs only when a non-hall game is already up to date.
	/// </summary>
	public IEnumerator CheckResUpdate(uint gameID, string gameName, int serverVer, WWWDownLoad.ActionEvent actionEvent = null, bool isBackGroundDownLoad = false)
	{
		if (WWWDownLoadBackGround != null && WWWDownLoadBackGround.GameID == gameID)
		{
			if (!DicDownLoader.ContainsKey(gameID))
			{
				DicDownLoader.Add(gameID, WWWDownLoadBackGround);
			}
			WWWDownLoadBackGround = null;
			yield break;
		}
		// For example, gameID 12 gives "/Phone/AssetBundle/<platform>/12/". The same relative path
		// locates both the local version.txt and the server manifest.
		string relativePath = "/Phone/AssetBundle/" + ConfigInfo.Name_Platform + "/" + ((gameID == 0) ? ConfigInfo.Name_Hall : gameID.ToString()) + "/";
		// It stays -1 when no version file exists or reading it throws. int.TryParse writes 0 on
		// an unparsable file, so both cases count as a new install (localVer <= 0).
		int localVer = -1;
		string localVerFilePath = ConfigInfo.PersistentDataPath + relativePath + "version.txt";
		try
		{
			if (File.Exists(localVerFilePath))
			{
				string localVerStr = File.ReadAllText(localVerFilePath).Trim();
				int.TryParse(localVerStr, out localVer);
			}
		}
		catch (Exception ex)
		{
			Debug.LogError("读取本地版本信息出错 ex:" + ex.ToString());
		}
		Debug.Log("CheckResUpdate gameID " + gameID + "   localVer:" + localVer + "   serverVer:" + serverVer);
		// A hall update starts at once. A game update needs the user's confirmation unless it is a
		// background download.
		if (localVer < serverVer)
		{
			if (gameID == 0)
			{
				TSingleton<UIManager>.Instance.ShowLoginLoadMessage(TextManager.GetTextByKey("First_Load_Wait"));
				StartCoroutine(UpdateRes(gameID, relativePath, localVer, serverVer, localVerFilePath, isBackGroundDownLoad));
			}
			else
			{
				// Only DicDownLoader is counted here, so the background download does not take one
				// of the three slots.
				if (DicDownLoader.Count >= 3)
				{
					TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("MoreZhenThreeGame"));
					yield break;
				}
				string msg = string.Empty;
				if (localVer <= 0)
				{
					msg = TextManager.GetTextByKey("Is_Need_DownLoad") + gameName + "?";
				}
				else
				{
					msg = TextManager.GetTextByKey("Is_Need_Update") + gameName + "?";
				}
				if (!isBackGroundDownLoad)
				{
					TSingleton<UIManager>.Instance.ShowNotifyMessage(msg, delegate
					{
						StartCoroutine(UpdateRes(gameID, relativePath, localVer, serverVer, localVerFilePath, isBackGroundDownLoad));
					});
				}
				else
				{
					StartCoroutine(UpdateRes(gameID, relativePath, localVer, serverVer, localVerFilePath, isBackGroundDownLoad));
				}
			}
			yield break;
		}
		// Already current: the hall moves on to preloading, while a game runs its callback.
		if (gameID == 0)
		{
			TSingleton<PreLoadMgr>.Instance.Initilize();
			yield break;
		}
		if (actionEvent != null)
		{
			actionEvent();
		}
	}

	/// <summary>
	/// The manifest's item children carry ver and url attributes. ver "other" gives the full
	/// package, and every other item is a patch keyed by the version it upgrades from.
	/// </summary>
	private IEnumerator UpdateRes(uint gameID, string relativePath, int localVer, int serverVer, string localVerFilePath, bool isBackGroundDownLoad)
	{
		string updateUrl = string.Empty;
		// The random query value makes each request URL differ, so a cached copy of the manifest
		// is not reused.
		updateUrl = ConfigInfo.CONFIG_URL + relativePath + "update_version_phone.xml?xRand=" + CommonManager.GetRandNum();
		WWW www = new WWW(updateUrl);
		yield return www;
		// A background game is dropped from the queue, which also starts the next one. For the
		// hall, the only button on the dialog quits the application.
		if (www.error != null)
		{
			if (isBackGroundDownLoad)
			{
				RemoveBackGroundGameList(gameID);
			}
			Debug.LogError("获取资源更新配置时出错  updateUrl:" + updateUrl + "  error:" + www.error);
			if (gameID == 0)
			{
				TSingleton<UIManager>.Instance.ShowNotifyMessage_Complex(new ShowBoxData
				{
					title = TextManager.GetTextByKey("Prompt"),
					message = TextManager.GetTextByKey("HallDownLoadFail"),
					buttonYesName = TextManager.GetTextByKey("Sure"),
					actionYes = delegate
					{
						Application.Quit();
					}
				});
			}
			yield break;
		}
		string xmlData = www.text.Trim();
		Mono.Xml.SecurityParser sp = new Mono.Xml.SecurityParser();
		sp.LoadXml(xmlData);
		SecurityElement SE = sp.ToXml();
		List<GameVersion> versionList = new List<GameVersion>();
		string fullDownLoadUrl = string.Empty;
		foreach (SecurityElement item in SE.Children)
		{
			if (item.Tag.Equals("item"))
			{
				string ver = item.Attribute("ver").Trim();
				if (!ver.Equals("other"))
				{
					GameVersion versionItem = new GameVersion();
					versionItem.Version = ver;
					versionItem.Url = item.Attribute("url").Trim();
					versionList.Add(versionItem);
				}
				else
				{
					fullDownLoadUrl = item.Attribute("url").Trim();
				}
			}
		}
		string downLoadUrl = string.Empty;
		// Example: localVer 3 with items ver 1, 2, 3 takes the ver 3 URL. localVer -1 matches
		// nothing and falls through to the full package.
		for (int i = 0; i < versionList.Count; i++)
		{
			Debug.LogError("  localVer:" + localVer + "  Version:" + versionList[i].Version);
			int version = 0;
			int.TryParse(versionList[i].Version, out version);
			if (version == localVer)
			{
				downLoadUrl = versionList[i].Url;
				break;
			}
		}
		// This happens when no patch matches or there are no patch items. If no "other" item
		// existed either, the URL stays empty.
		if (string.IsNullOrEmpty(downLoadUrl))
		{
			downLoadUrl = fullDownLoadUrl;
		}
		string downLoadDirectory = CommonManager.AssetBundlePath() + "download/";
		if (!Directory.Exists(downLoadDirectory))
		{
			Directory.CreateDirectory(downLoadDirectory);
		}
		if (downLoadUrl.IndexOf('/') <= 0)
		{
			downLoadUrl = ConfigInfo.CONFIG_URL + relativePath + downLoadUrl;
		}
		string fileName = downLoadUrl.Substring(downLoadUrl.LastIndexOf('/') + 1);
		string desFileName = downLoadDirectory + fileName;
		// This check comes after the manifest wait. Of two foreground requests for one game, the
		// later one finds the earlier entry and stops here.
		if (DicDownLoader.ContainsKey(gameID))
		{
			yield break;
		}
		WWW resWWW = new WWW(downLoadUrl);
		Debug.Log("内容ID ==" + gameID + " 下载地址 == " + downLoadUrl);
		// CurrentState is 0 while downloading and is set to 1 once the file is on disk and the
		// install thread starts.
		WWWDownLoad wwwItem = new WWWDownLoad();
		wwwItem.www = resWWW;
		wwwItem.ServerVerStr = serverVer.ToString();
		wwwItem.LocalVerFilePath = localVerFilePath;
		wwwItem.IsNewInstall = ((localVer <= 0) ? true : false);
		wwwItem.CurrentState = 0;
		wwwItem.GameID = gameID;
		if (isBackGroundDownLoad)
		{
			WWWDownLoadBackGround = wwwItem;
		}
		else
		{
			DicDownLoader.Add(gameID, wwwItem);
		}
		yield return resWWW;
		if (resWWW.error != null)
		{
			TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("DownLoadResourseFail"));
			Debug.LogError(" 下载资源文件出错 downLoadUrl:" + downLoadUrl + "  error:" + resWWW.error);
			if (gameID == 0)
			{
				TSingleton<UIManager>.Instance.ShowNotifyMessage_Complex(new ShowBoxData
				{
					title = TextManager.GetTextByKey("Prompt"),
					message = TextManager.GetTextByKey("HallDownLoadFail"),
					buttonYesName = TextManager.GetTextByKey("Sure"),
					actionYes = delegate
					{
						Application.Quit();
					}
				});
			}
			else
			{
				// The matching hall game tile is told that its install failed.
				bool isFindGameItem = false;
				UIGame_Base mGameBase = (UIGame_Base)TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Hall_Game);
				for (int i = 0; i < mGameBase.UIGameItem_GameList.Count; i++)
				{
					if (!(mGameBase.UIGameItem_GameList[i] == null) && mGameBase.UIGameItem_GameList[i].GameInfo != null && mGameBase.UIGameItem_GameList[i].GameInfo.GameStruct.GameID == gameID)
					{
						isFindGameItem = true;
						mGameBase.UIGameItem_GameList[i].OnGameInstallFail();
						break;
					}
				}
				// A background failure advances the queue. A foreground entry is removed so the
				// game can be retried and stops counting toward the three-download cap.
				if (isBackGroundDownLoad)
				{
					RemoveBackGroundGameList(gameID);
				}
				else if (DicDownLoader.ContainsKey(gameID))
				{
					DicDownLoader.Remove(gameID);
				}
			}
			yield break;
		}
		// FileMode.Create overwrites any earlier download with the same file name.
		using (FileStream fs = new FileStream(desFileName, FileMode.Create))
		{
			fs.Write(resWWW.bytes, 0, resWWW.bytes.Length);
			fs.Flush();
			fs.Close();
		}
		wwwItem.CurrentState = 1;
		// InstallDiretory is static and must be set before the thread starts. Unzipping runs off
		// the main thread, and completion is reported only through DownLoadDoneList.
		UpdateInstall.InstallDiretory = CommonManager.AssetBundlePath();
		ThreadInstall threadInstall = new ThreadInstall(desFileName, gameID, this);
		Thread thead = new Thread(threadInstall.Intall);
		thead.Start();
	}

	/// <summary>
	/// On a network failure it falls back to the cached config if all four files exist
	/// (UserLocalXML = 1), otherwise it offers a retry that restarts this coroutine. On success it
	/// deletes the local XML, installs the zip under ID 1, waits for the thread and sets
	/// UserLocalXML to 2.
	/// </summary>
	public IEnumerator updateXml()
	{
		Debug.Log("下载配置文件地址:" + ConfigInfo.CONFIG_URL);
		string desFileName = null;
		string fileName = "Phone.zip";
		string downLoadDirectory = CommonManager.AssetBundlePath() + "download/";
		if (!Directory.Exists(downLoadDirectory))
		{
			Directory.CreateDirectory(downLoadDirectory);
		}
		desFileName = downLoadDirectory + fileName;
		// This uses the fixed "Android2.0" folder, not ConfigInfo.Name_Platform as CheckResUpdate
		// does.
		string loadPath = ConfigInfo.CONFIG_URL + "/Phone/AssetBundle/Android2.0/" + ConfigInfo.Phone_Hall + "/" + fileName;
		Debug.Log("下载存放地址：" + desFileName + "、、、网络地址== " + loadPath);
		WWW resWWW = new WWW(loadPath);
		yield return resWWW;
		if (resWWW.error != null)
		{
			string data_hot = CommonManager.AssetBundlePath() + ConfigInfo.Phone_Hall + "/data" + CommonManager.GetTestStr() + ".u3d";
			string gameuiConfig = CommonManager.AssetBundlePath() + ConfigInfo.Phone_Hall + "/gameuiconfig" + CommonManager.GetTestStr() + ConfigInfo.WBFlag + ".xml";
			string jjgamelist = CommonManager.AssetBundlePath() + ConfigInfo.Phone_Hall + "/jjgamelist" + CommonManager.GetTestStr() + ConfigInfo.WBFlag + ".xml";
			string jjhall_hot = CommonManager.AssetBundlePath() + ConfigInfo.Phone_Hall + "/jjhall" + CommonManager.GetTestStr() + ".xml";
			if (!File.Exists(data_hot) || !File.Exists(gameuiConfig) || !File.Exists(jjgamelist) || !File.Exists(jjhall_hot))
			{
				TSingleton<UIManager>.Instance.ShowNotifyMessage_Complex(new ShowBoxData
				{
					title = TextManager.GetTextByKey("Prompt"),
					message = TextManager.GetTextByKey("CheckVersionError"),
					buttonYesName = TextManager.GetTextByKey("Sure"),
					actionYes = delegate
					{
						StartCoroutine(Instance.updateXml());
					}
				});
			}
			else
			{
				GameManager.Instance.UserLocalXML = 1;
			}
			yield break;
		}
		Debug.Log("使用网络配置");
		// The old local XML is deleted before the new zip is written and installed.
		GameManager.Instance.DelectLocalXml();
		using (FileStream fs = new FileStream(desFileName, FileMode.Create))
		{
			fs.Write(resWWW.bytes, 0, resWWW.bytes.Length);
			fs.Flush();
			fs.Close();
		}
		UpdateInstall.InstallDiretory = CommonManager.AssetBundlePath();
		ThreadInstall threadInstall = new ThreadInstall(desFileName, 1u, this);
		Thread thead = new Thread(threadInstall.Intall);
		thead.Start();
		// The config is read only once the whole zip is in: its Phone/ files can come before the hall's login panels.
		while (thead.IsAlive)
		{
			yield return null;
		}
		// ThreadInstall catches its own exceptions, so the thread ends and this value is set even
		// when installing threw.
		GameManager.Instance.UserLocalXML = 2;
	}

	/// <summary>
	/// A background download at or past 90% progress is left to finish. Clearing the field lets
	/// DownLoadGameInBackGround start another game later.
	/// </summary>
	public void StopBackGroundDownLoad()
	{
		if (WWWDownLoadBackGround != null && WWWDownLoadBackGround.www.progress < 0.9f)
		{
			try
			{
				WWWDownLoadBackGround.www.Dispose();
				WWWDownLoadBackGround.www = null;
				WWWDownLoadBackGround = null;
			}
			catch (Exception ex)
			{
				Debug.LogError("没有wifi的时候停止后台下载报错 ex:" + ex.ToString());
			}
		}
	}

	/// <summary>
	/// It loops over a copy so the original list can be changed inside the loop. Only the first
	/// match is removed, and the next queued game is started right after.
	/// </summary>
	private void RemoveBackGroundGameList(uint gameID)
	{
		List<GameItemInfo> tempGameList = new List<GameItemInfo>(BackGroundGameList);
		for (int i = 0; i < tempGameList.Count; i++)
		{
			if (tempGameList[i].GameID == gameID)
			{
				if (WWWDownLoadBackGround != null && WWWDownLoadBackGround.GameID == gameID)
				{
					WWWDownLoadBackGround = null;
				}
				BackGroundGameList.Remove(tempGameList[i]);
				DownLoadGameInBackGround();
				break;
			}
		}
	}

	/// <summary>
	/// It does nothing while a background download is active or the queue is empty; otherwise it
	/// dequeues the first game and checks it in background mode.
	/// </summary>
	public void DownLoadGameInBackGround()
	{
		if (WWWDownLoadBackGround != null || BackGroundGameList.Count <= 0)
		{
			return;
		}
		GameItemInfo gameInfo = BackGroundGameList[0];
		BackGroundGameList.RemoveAt(0);
		StartCoroutine(CheckResUpdate(gameInfo.GameID, gameInfo.GameName, gameInfo.GameVersion, null, true));
	}

	/// <summary>
	/// A game counts as installed whenever its version.txt exists, whatever that file contains.
	/// </summary>
	public bool CheckGameIsInstall(uint gameID)
	{
		string localVerFilePath = CommonManager.AssetBundlePath() + gameID + "/version.txt";
		bool isInstall = File.Exists(localVerFilePath);
		return isInstall;
	}
}
