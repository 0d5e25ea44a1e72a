/*
 * Runs the client's lobby and game flow as a scene-wide singleton. Every frame, Update shows the
 * login panel after the resource check, saves version files and drains finished downloads, loads
 * config files once they arrive, and counts down experience time. Server replies come in through
 * the Handler methods and chain into each other: level list, then room pages, then desk pages,
 * then entering a game. That chain uses the fields shared here: mEnterGameInfo, CurrentRoomInfo,
 * DicGameRoomList, DicDeskList, m_GameLevelInfo and the isReStartGame/isBeginTrack flags. Leaving
 * a game tears down the loaded game bundle and rebuilds the hall panels.
 */
using UnityEngine;
using System.Collections;
using System;
using System.IO;
using System.Collections.Generic;
using System.Security.Cryptography;
using Ionic.Zlib;
using ICSharpCode.SharpZipLib.Zip;

/// <summary>
/// MonoBehaviour holding the lobby state; other code reaches it through Instance, so exactly one
/// live copy is expected in the scene.
/// </summary>
public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake with no duplicate check, so the last GameManager to wake becomes Instance.
    /// </summary>
    private static GameManager   m_Instance;
    public int AppServerVer = 0;//当前预更新的App服务器发过来的版本号(游戏大厅)
    public int HallServerVersion = 0;
    public bool IsMustUpdate = false;
    public bool IsNeedUpdate = false;
    /// <summary>
    /// Init sets this to true; Update treats a false value as a one-shot signal to show the login
    /// panel, and sets it back to true.
    /// </summary>
    public bool IsNeedResUpdate = false;

    /// <summary>
    /// Non-null only while DownLoadHall is fetching a package; Update checks it to keep the hall
    /// progress bar from drawing over that download.
    /// </summary>
    public WWW UpdateHallWWW;

    //data表
    public MSG_GR_GAME_BJL_VIRTUAL_DESK BJLVirtualDeskCfg;
    public uint CurrentGameID;//当前进入的游戏
    public MSG_S_REFRASH_VIP_INFO_RSP RefrashVIPInfo;
    //转账
    public MSG_MONEY_TRANS_CONFIG MONEY_TRANS_CONFIG;

    public int AreaID;//区号

    public bool HasLoadGameFinish;//游戏是否加载完成
    public bool IsListenSuccess = false;//st没有对象时候监听有回来.这个监听成功

    /// <summary>
    /// The game prefab bundle loaded by EnterGame; it stays loaded until DestoryLeaveGame unloads
    /// it together with its objects.
    /// </summary>
    private AssetBundle m_GameAssetBundle;
    private string mAppPath;

    public GameBase GameBaseManager;

    public bool IsShowGameLoading = false;//游戏正在加载界面,隐藏之后进入大厅

    public RequestDestInfo mRequestDestInfo;
    public LoginInfo mLoginInfo;
    public EnterGameInfo mEnterGameInfo;
    [System.NonSerialized]
    public List<uint> DownLoadGameShowInfoList = new List<uint>();
    /// <summary>
    /// The room the player chose or is rejoining; its uDeskPeople sizes each desk's seat array and
    /// its bDstFE and uRoomID go into desk and enter-game requests.
    /// </summary>
    public RoomInfo CurrentRoomInfo = new RoomInfo();
    public SUserDetailInfo myUserInfo = new SUserDetailInfo();
    /// <summary>
    /// Desks keyed by absolute desk index (page start plus offset); each value holds one slot per
    /// seat, null where the seat is empty.
    /// </summary>
    public Dictionary<int, DeskInfo> DicDeskList = new Dictionary<int, DeskInfo>(); 


    public List<GameItemInfo> GameItemInfoList = new List<GameItemInfo>();
    /// <summary>
    /// Rooms keyed by absolute room index across pages of 10, filled by HandlerRoomList and
    /// searched by RequestDeskInfo.
    /// </summary>
    public Dictionary<int, RoomInfo> DicGameRoomList = new Dictionary<int, RoomInfo>();
    public List<ImageNotice> ImageNoticeList = new List<ImageNotice>();
    public List<WordNotice> WordNoticeList = new List<WordNotice>();

    public List<GroupInfo> GroupInfoList = new List<GroupInfo>();

    /// <summary>
    /// Level configs keyed by level ID; entries with m_nFlag == 1 get the experience-time checks
    /// and the exit summary.
    /// </summary>
    public Dictionary<int, LevelStruct> m_GameLevelInfo = new Dictionary<int, LevelStruct>();

    /// <summary>
    /// Compared with the PlayerPrefs key "isFirstTime" in DeleteResourceFile; a mismatch wipes
    /// cached bundle folders once, and the value is then stored.
    /// </summary>
    int mAppVersion;//根据打成的包的属性为3模拟器  9talkingdata,10腾讯应用宝11金立 12安卓特采版本 特殊参数控制重新删除旧资源(适合渠道不一样的版本更新包)
    /// <summary>
    /// Set the first time Update sees a non-empty CONFIG_URL, so the config download coroutine
    /// starts only once.
    /// </summary>
    bool isStartLoadXmL = false;

    public bool isReStartGame = false;//重启游戏，获取房间信息，桌子信息，进入游戏
    /// <summary>
    /// 是否使用本地xml  0 正常下载， 1 使用本地xml 2 下载最新xml
    /// </summary>
    public int UserLocalXML = 0;

    /// <summary>
    /// 是否正在进入体验场
    /// </summary>
    [HideInInspector]
    public bool isBeginTrack = false;//是否去体验场游戏
    /// <summary>
    /// 是否是体验场游戏
    /// </summary>
    [HideInInspector]
    public bool isExperienceGame = false;

    /// <summary>
    /// Delegates added by EnterGame (one per entry) are called and then cleared by ShowLobby(true).
    /// </summary>
    public System.Action mQuitGameBackAction;//退出游戏后自动执行这段方法
    /// <summary>
    /// Holds the last enter-game result code, success included; ShowLobby shows a non-zero value as
    /// a popup and resets it to 0.
    /// </summary>
    short m_EnterGameFail = 0;//进入游戏失败是否需要弹最后的Label
    /// <summary>
    /// 用户体验剩余时间
    /// </summary>
    [HideInInspector]
    public int m_ExperieceTime;
    /// <summary>
    /// 捷通支付
    /// </summary>
    [HideInInspector]
    public JTPayStruct m_JTPayStruct = null;

    /// <summary>
    /// Latches once DownloadXmlOver has loaded the downloaded config files, so they are not loaded
    /// again on later frames.
    /// </summary>
    bool isOver = false;//是否执行方法
    /// <summary>
    /// Seconds counted toward the next whole minute of experience time; reset to 0 at each minute
    /// and by GetExperienceTime and CanEnterExperienceGame.
    /// </summary>
    float calculateExperience = 0.0f;//计算体验时间


    public static GameManager Instance
    {
        // Null until Awake runs; calls made earlier get null.
        get { return m_Instance; }
    }

    public static GameObject GetGameObject()
    {
        // Uses Instance, so it fails if Awake has not run yet.
        return Instance.gameObject;
    }

    #region 生命周期
    void Awake()
    {
        // The singleton is set first so the managers started below can already reach Instance.
        m_Instance = this;

        // mAppVersion must be set before DeleteResourceFile runs, or the comparison there would
        // use 0.
        mAppVersion = 12;
        DeleteResourceFile();
        isOver = false;
        TSingleton<DataCenterMgr>.Instance.Initilize();
        TSingleton<CoroutineMgr>.Instance.Initilize(gameObject);
        TSingleton<UIManager>.Instance.Initilize();

        SoundManager.Instance.Initilize();
        TSingleton<UIConfigMgr>.Instance.Initilize();//界面显示、隐藏配置
        mLoginInfo = new LoginInfo();
        mEnterGameInfo = new EnterGameInfo();
        mRequestDestInfo = new RequestDestInfo();
        // Init resets the update flags; IsNeedResUpdate ends up true, so Update does not show the
        // login panel until that flag is cleared.
        Init();

    }
    public void Init()
    {
        // Can be called again to reset the update state.
        AppServerVer = 0;
        IsMustUpdate = false;
        IsNeedUpdate = false;
        IsNeedResUpdate = true;
    }

    public void DelectLocalXml()
    {
        // Deletes the whole "Phone" tree under the asset bundle path, which holds the downloaded
        // config files, so the next run fetches them again.
        string BundlePath = CommonManager.AssetBundlePath() + "Phone";
        if (Directory.Exists(BundlePath))
        {
            Debug.Log("删除、、" + BundlePath);
            Directory.Delete(BundlePath, true);
        }
    }

    public void DeleteResourceFile()
    {
       // PlayerPrefs.GetInt returns 0 when the key is missing, so a first install always takes the
       // delete path unless mAppVersion were 0.
       int isFirst = PlayerPrefs.GetInt("isFirstTime");
        if (mAppVersion == isFirst)//有下载标记就不需要删除老文件
        {
            return;
        }
        
        // The marker is written before deleting, so the wipe runs once per mAppVersion value even
        // if a delete below throws.
        PlayerPrefs.SetInt("isFirstTime", mAppVersion);
        Debug.Log("删除掉这些资源 、、、+" + isFirst);
        string strDestPath = ConfigInfo.PersistentDataPath + "/Phone/AssetBundle/" + ConfigInfo.Name_Platform;
        if (Directory.Exists(strDestPath))
        {
            DirectoryInfo theFolder = new DirectoryInfo(strDestPath);
            DirectoryInfo[] dirInfo = theFolder.GetDirectories();
            for (int i = 0, length = dirInfo.Length; i < length; i++)
            {
                // Every platform subfolder except "download" and "Phone" is removed recursively;
                // those two are kept.
                if (!dirInfo[i].Name.Equals("download") && !dirInfo[i].Name.Equals("Phone"))
                {
                    Directory.Delete(dirInfo[i].FullName, true);
                }
            }
        }
    }

    void Start()
    {
        // Keeps the screen awake for the whole session.
        Screen.sleepTimeout = ((int)SleepTimeout.NeverSleep);
    }

    void Update()
    {
        // Back-button handling and queued notifications run every frame, before any download or
        // config work.
        TSingleton<UIManager>.Instance.Back();
        TSingleton<NotifyManager>.Instance.UpdateNotify();
        if (IsNeedResUpdate == false)
        {
            // Setting the flag back first makes the login panel appear only once per signal;
            // QuickLogin runs in the callback after the panel is shown.
            IsNeedResUpdate = true;
            Debug.Log("显示登录界面 GameManager");
            GetWebData.Instance.wwwRequest = null;
            TSingleton<UIManager>.Instance.HidePanel(UIPanelDefine.PanelID.LoginLoad, null);
            Action<BaseUIPanel> action = (uiPanel) =>
            {
                Login loginPanel = (Login)uiPanel;
                loginPanel.QuickLogin();
            };
            TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.Login, action);
        }

        if (DownLoad.Instance != null && DownLoad.Instance.DicDownLoader.Count > 0)
        {
            // The progress bar is driven only when the hall (key 0) is the single active download
            // and no package download (UpdateHallWWW) is running.
            if (DownLoad.Instance.DicDownLoader.Count == 1)
            {
                List<uint> tempList = new List<uint>(DownLoad.Instance.DicDownLoader.Keys);
                if (tempList[0] == 0 && UpdateHallWWW == null)
                {
                    TSingleton<UIManager>.Instance.ShowLoginLoadProcess(
                                DownLoad.Instance.DicDownLoader[0].www.progress);
                }
            }
        }

        //DownLoad gameid为keyvalue
        if (DownLoad.Instance != null && DownLoad.Instance.DownLoadDoneList.Count > 0)
        {
            // Copies the done list because entries are removed from it inside the loop.
            List<uint> tempList = new List<uint>(DownLoad.Instance.DownLoadDoneList);
            for (int i = 0; i < tempList.Count; ++i)
            {
                //gameid= 0 大厅下载完成
                if (tempList[i] == 0)
                {
                    // Hall (ID 0) completion reloads the login panel and starts preloading before
                    // its version file is written below.
                    TSingleton<UIManager>.Instance.CheckLoginPanelReLoad();
                    TSingleton<PreLoadMgr>.Instance.Initilize();
                }
                WWWDownLoad wwwDownLoad = null;
                // A finished ID is looked up first among foreground downloaders and then in the
                // single background slot; the entry is removed from where it was found so it is
                // not handled twice.
                if (DownLoad.Instance.DicDownLoader.ContainsKey(tempList[i]))
                {
                    wwwDownLoad = DownLoad.Instance.DicDownLoader[tempList[i]];
                    DownLoad.Instance.DicDownLoader.Remove(tempList[i]);
                }
                else if (DownLoad.Instance.WWWDownLoadBackGround != null && DownLoad.Instance.WWWDownLoadBackGround.GameID == tempList[i])
                {
                    wwwDownLoad = DownLoad.Instance.WWWDownLoadBackGround;
                    DownLoad.Instance.WWWDownLoadBackGround = null;
                }
                else
                {
                    Debug.LogError("没有找到正在下载的游戏  gameID:" + tempList[i]);
                }

                //保存本地版本文件
                if (wwwDownLoad != null)
                {
                    try
                    {
                        // Writing the server version string into the local version file records
                        // that this version is now installed; a write failure is only logged and
                        // the ID is still removed below.
                        FileStream fs = new FileStream(wwwDownLoad.LocalVerFilePath, FileMode.OpenOrCreate, FileAccess.Write);
                        byte[] temp = CommonManager.StringToByteArray(wwwDownLoad.ServerVerStr);
                        fs.Write(temp, 0, temp.Length);
                        fs.Flush();
                        fs.Close();
                    }
                    catch (Exception ex)
                    {
                        Debug.LogError("  ex:" + ex.ToString());
                    }
                    //下载完成之后弹提示框,显示这个游戏开启.大厅时候不需要添加
                    if (tempList[i] != 0)
                    {
                        DownLoadGameShowInfoList.Add(tempList[i]);
                    }
                    Debug.Log("   LocalVerFilePath:" + wwwDownLoad.LocalVerFilePath + "   ServerVerStr:" + wwwDownLoad.ServerVerStr);
                }
                // Each ID leaves the done list even if no matching downloader was found, so an
                // unknown ID is logged once and not again.
                DownLoad.Instance.DownLoadDoneList.Remove(tempList[i]);
            }
        }

        // Background game downloads only advance when no foreground download is active.
        if (DownLoad.Instance != null && DownLoad.Instance.DicDownLoader.Count <= 0)
        {
            DownLoad.Instance.DownLoadGameInBackGround();
        }


        //后台下载game
        if (0 < DownLoadGameShowInfoList.Count)
        {
            // The queue is kept until the Hall_Game panel exists, so notices finished while the
            // panel is missing are delivered later.
            UIGame_Base uiGamePanel =
                (UIGame_Base)TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Hall_Game, true);
            if (uiGamePanel != null)
            {
                List<uint> tempList = new List<uint>(DownLoadGameShowInfoList);
                for (int i = 0; i < tempList.Count; ++i)
                {
                    uiGamePanel.DownLoadComplete(tempList[i]);
                    DownLoadGameShowInfoList.Remove(tempList[i]);
                }
            }
        }

        // Polled every frame; it returns at once unless UserLocalXML is set.
        DownloadXmlOver();

        // The config download starts only after CONFIG_URL has been filled in.
        if (!isStartLoadXmL && !string.IsNullOrEmpty(ConfigInfo.CONFIG_URL))
        {
            isStartLoadXmL = true;
            Debug.Log("CONFIG_URL == " + ConfigInfo.CONFIG_URL);
            StartCoroutine(DownLoad.Instance.updateXml());
        }

        // Runs last each frame and does nothing unless an experience game is active.
        CalculateExperienceTime();
    }

    public void DownloadXmlOver()
    {
        //正在下载XML呢
        if (UserLocalXML == 0)
        {
            // State 0 means nothing to load yet, whether a download is running or not.
            return;
        }

        //不用下载,使用本地包
        if (UserLocalXML == 1)
        {
            // State 1 loads whatever config is cached locally once, then returns to state 0.
            Debug.Log("启用本地配置文件");
            LoadLocalXml();
            TSingleton<UIManager>.Instance.HidePanel(UIPanelDefine.PanelID.NetWorkMsg, null);
            UserLocalXML = 0;
            return;
        }

        //在加载中直接下载完成直接return
        if (isOver == true)
            return;

        // These are the disk paths of the files LoadLocalXml reads: the data bundle (.u3d), two
        // XML files that also carry WBFlag, and jjhall.xml, which CheckAPP reads.
        string v = ConfigInfo.Phone_Hall;
        string path_1 = CommonManager.AssetBundlePath() + v + "/data" + CommonManager.GetTestStr() + ".u3d";
        string path_2 = CommonManager.AssetBundlePath() + v + "/gameuiconfig" + CommonManager.GetTestStr() + ConfigInfo.WBFlag + ".xml";
        string path_3 = CommonManager.AssetBundlePath() + v + "/jjgamelist" + CommonManager.GetTestStr() + ConfigInfo.WBFlag + ".xml";
        string path_4 = CommonManager.AssetBundlePath() + v + "/jjhall" + CommonManager.GetTestStr() + ".xml";

        //当拿到的高版本xml配置文件的时候加载高版本配置文件
        if (File.Exists(path_1) && File.Exists(path_2) && File.Exists(path_3) && File.Exists(path_4))
        {
            Debug.Log("加载XML文件");
            isOver = true;
            LoadLocalXml();
            TSingleton<UIManager>.Instance.HidePanel(UIPanelDefine.PanelID.NetWorkMsg, null);
        }
    }

    public void LoadLocalXml()
    {
        // Decodes in a fixed order: data bundle, UI config, game list, then the app version check;
        // the game list is in place before the login panel reloads.
        Debug.Log("data_hot");
        string v = ConfigInfo.Phone_Hall;
        string path = v + "/data" + CommonManager.GetTestStr();
        string key = "data" + CommonManager.GetTestStr();
        // The data file is read out of an asset bundle, while the other configs come from plain
        // XML files; each uses the file name as its key.
        string temp = CommonManager.CreateXMLFromAssetBundleImmediate(path, key);
        GetWebData.Instance.DecodeJJPhoneConfigData(temp);

        Debug.Log("gameuiconfig");
        path = v + "/gameuiconfig" + CommonManager.GetTestStr() + ConfigInfo.WBFlag;
        key = "gameuiconfig" + CommonManager.GetTestStr() + ConfigInfo.WBFlag;
        temp = CommonManager.CreateXMLFromXMLFile(path, key);
        GetWebData.Instance.DecodeGetHallUiConfig(temp);

        Debug.Log("jjgamelist");
        path = v + "/jjgamelist" + CommonManager.GetTestStr() + ConfigInfo.WBFlag;
        key = "jjgamelist" + CommonManager.GetTestStr() + ConfigInfo.WBFlag;
        temp = CommonManager.CreateXMLFromXMLFile(path, key);
        GetWebData.Instance.InitGameInfoList(temp);

        TSingleton<UIManager>.Instance.CheckLoginPanelReLoad();

        //检查是否需要更新APP
        CheckAPP();
    }

    /// <summary>
    /// 检查是否需要更新APP
    /// </summary>
    public void CheckAPP()
    {
        Debug.Log("检查是否需要更新apk");
        // Reads jjhall from the same folder and with the same test suffix as the other configs,
        // but without WBFlag.
        string path = ConfigInfo.Phone_Hall + "/jjhall" + CommonManager.GetTestStr();
        Debug.LogError("  CheckAPP path:" + path);
        string key = "jjhall" + CommonManager.GetTestStr();
        string temp = CommonManager.CreateXMLFromXMLFile(path, key);
        GetWebData.Instance.DecodeNeedUpdateApp(temp);
    }

    /// <summary>
    /// 显示游戏大厅
    /// </summary>
    public void ShowGameHall()
    {
        Debug.Log("跳转到大厅UI");

        // The scene type is set before the panels are shown, so panels opening now see the Hall
        // state.
        TSingleton<UIManager>.Instance.SceneType = UIPanelDefine.SceneType.Hall;
        TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.Hall_Bg, null);
        TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.Hall_New, null);
        TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.Hall_Game, null);
		
		var t_panel = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Hall_New, true);
        // The cast assumes Hall_New is a Hall_GroupPanel; any other panel type would make it
        // throw.
        Hall_GroupPanel temp = (Hall_GroupPanel)t_panel;
        temp.HidePlay_Info(true);//通知大厅显示喇叭
    }

    /// <summary>
    /// 下载大厅
    /// </summary>
    /// <param name="url"></param>
    /// <returns></returns>
    public IEnumerator DownLoadHall(string url)
	{
		// The file name is the text after the last '/', e.g. "a/b/hall.apk" gives "hall.apk"; with
		// no '/', the whole URL is used.
		string fileName = url.Substring(url.LastIndexOf('/') + 1);

        // 在指定文件夹下新建一个文件夹
	    string Dictory = CommonManager.AssetBundlePath() + "download";
        if (!Directory.Exists(Dictory))
        {
            Directory.CreateDirectory(Dictory);
        }

        //下载完整路径
        string desFile = Dictory + "/" + fileName;

        // An earlier copy is deleted first, so a half-written package from a previous run is never
        // installed.
        if (File.Exists(desFile))
        {
            File.Delete(desFile);
        }

        Debug.Log("apk下载地址:" + url + "desFile:" + desFile);


		string apkPath = desFile;

        if (url != null)
        {
            // Assigning UpdateHallWWW also hides the hall progress bar in Update while this
            // download runs.
            UpdateHallWWW = new WWW(url);
            TSingleton<UIManager>.Instance.ShowLoginLoadMessage(TextManager.GetTextByKey("DownLoadApk"), string.Empty);
            GetWebData.Instance.wwwDownLoad = UpdateHallWWW;
            yield return UpdateHallWWW;
            // On a download error the only choice offered is to quit the app; the coroutine stops
            // and nothing is written.
            if (UpdateHallWWW.error != null)
            {
                Debug.Log("下载游戏app error:" + UpdateHallWWW.error);
                UpdateHallWWW = null;
                TSingleton<UIManager>.Instance.ShowNotifyMessage_Complex(new ShowBoxData()
                {
                    title = TextManager.GetTextByKey("Prompt"),
                    message = TextManager.GetTextByKey("DownLoadApkError"),
                    buttonYesName = TextManager.GetTextByKey("Sure"),
                    actionYes = () =>
                    {
                        Application.Quit();
                    },
                });
                yield break;
            }
            try
            {
				// The package is written in full and then handed to the platform installer through
				// JavaManager; any exception is logged and ends the coroutine.
				FileStream fs = new FileStream(apkPath, FileMode.OpenOrCreate, FileAccess.Write);
                fs.Write(UpdateHallWWW.bytes, 0, UpdateHallWWW.bytes.Length);
                fs.Flush();
                fs.Close();
                Debug.Log("下载到目录:" + apkPath);

                TSingleton<UIManager>.Instance.ShowLoginLoadMessage(TextManager.GetTextByKey("DownLoadedSucess"), string.Empty);
                JavaManager.Instance.InstallApk(JavaManager.Instance.GetMyPackagerName(), apkPath);

            }
            catch (Exception ex)
            {
                Debug.Log(" ex:" + ex.ToString());
                yield break;
            }
        }
        // Cleared after a successful install request, so Update can show hall progress again.
        UpdateHallWWW = null;
	}

    /// <summary>
    /// 安装新的游戏大厅
    /// </summary>
    public void IsInstallAPP()
    {
        // The installer runs on the confirm button, with the mAppPath field as the package path,
        // and the app quits right after handing it over.
        Debug.Log("安装新的版本");
        TSingleton<UIManager>.Instance.ShowNotifyMessage(
                TextManager.GetTextByKey("Update_New_Version"),
                () =>
                {
                    JavaManager.Instance.InstallApk(JavaManager.Instance.GetMyPackagerName(), mAppPath);
                    Application.Quit();
                });
    }


    /// <summary>
    /// 添加断线重连脚本
    /// </summary>
    public void AddReConnectScript()
    {
        // Adds the component only if missing, so repeated calls never stack copies;
        // SetConnectFalse runs in both cases.
        ReConnectNet reConectScript = gameObject.GetComponent<ReConnectNet>();
        if (reConectScript == null)
        {
            reConectScript = gameObject.AddComponent<ReConnectNet>();
        }
        reConectScript.SetConnectFalse();
    }

    /// <summary>
    /// 添加心跳脚本
    /// </summary>
    public void AddHeartBeatScript()
    {
        // Adds the component only if missing; repeated calls do nothing. BackToLoginScene removes
        // it again.
        HeartBeat HeartBeatScript = gameObject.GetComponent<HeartBeat>();

        if (HeartBeatScript == null)
        {
            HeartBeatScript = gameObject.AddComponent<HeartBeat>();
        }
    }

    /// <summary>
    /// 添加聊天脚本
    /// </summary>
    public void AddChatScript()
    {
        // Adds the component only if missing; BackToLoginScene destroys it and closes its socket.
        ChatController ChatScript = gameObject.GetComponent<ChatController>();

        if (ChatScript == null)
        {
            ChatScript = gameObject.AddComponent<ChatController>();
        }
    }

    #endregion


    /// <summary>
    /// 游戏等级配置信息
    /// </summary>
    /// <param name="msg"></param>
    public void HandlerGameLevel(IMsgPara msg)
    {
        // The level table is rebuilt from scratch on each reply; if a level ID repeats, the first
        // entry is kept.
        CRspGetGameLevelMsgPara msgpa = (CRspGetGameLevelMsgPara)msg;
        m_GameLevelInfo.Clear();
        if (msgpa.m_sResult == 0)
        {
            for (int i = 0; i < msgpa.m_usLevelCount; i++)
            {
                //房间id
                int levelID = msgpa.m_szLevelCnf[i].m_nLevelID;
                Debug.Log("levelID:" + levelID);
                if (!m_GameLevelInfo.ContainsKey(levelID))
                {
                    m_GameLevelInfo.Add(levelID, msgpa.m_szLevelCnf[i]);
                }
            }
            // Success moves straight on to room page 0 (10 per page) for the same game, so levels
            // are in place before rooms arrive.
            NetController.Instance.ReqRoomList(msgpa.m_usGameID, 10, 0);
        }
        else
        {
            ServerBackPrompt(msgpa.m_sResult);
        }
    }

    #region 请求房间
    /// <summary>
    /// 返回房间通知
    /// </summary>
    /// <param name="msg"></param>
    public void HandlerRoomList(IMsgPara msg)
    {
        // The network wait panel is hidden first, whether the reply succeeded or not.
        TSingleton<UIManager>.Instance.HidePanel(UIPanelDefine.PanelID.NetWorkMsg, null);

        CRspGetRoomListMsgPara msgpaa = (CRspGetRoomListMsgPara)msg;
        Debug.Log("消息返回：" + msgpaa.m_sResult);
        if (msgpaa.m_sResult == 0)
        {
            UIRoom_Base uiRoom =
                TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Hall_Room, true) as UIRoom_Base;
            uiRoom.IsReqRooming = false;
            // An empty first page means the game has no rooms (the maintenance note is shown); an
            // empty later page means every room has already been loaded.
            if (msgpaa.m_usRoomCount == 0)//房间为空
            {
                if (msgpaa.m_usRoomIndex == 0)
                {
                    TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Game_Repairing") + "....", 0.5f);
                }
                else
                {
                    uiRoom.IsGetAllRoom = true;
                    uiRoom.CurrentRoomIndex = 0;
                    uiRoom.ShowRoomList();
                }
            }
            else
            {
                mEnterGameInfo.m_usGameID = msgpaa.m_usGameID;
                if (msgpaa.m_usRoomIndex == 0)
                {
                    // Page 0 starts a fresh room list; later pages add to it, keyed by page start
                    // plus offset, e.g. index 10, i = 3 gives key 13.
                    DicGameRoomList.Clear();
                }

                int Index = msgpaa.m_usRoomIndex;
                Debug.Log("房间数量：" + msgpaa.m_usRoomCount);

                for (int i = 0; i < msgpaa.m_usRoomCount; ++i)
                {
                    RoomInfo room = new RoomInfo();
                    room.uRoomID = msgpaa.m_szRoomCnf[i].m_nRoomID;
                    room.iRoomType = msgpaa.m_szRoomCnf[i].m_nRoomType;
                    room.iRoomLevel = msgpaa.m_szRoomCnf[i].m_nLevel;
                    room.uDeskCount = (uint)msgpaa.m_szRoomCnf[i].m_nDeskCount;
                    room.uDeskPeople = (uint)msgpaa.m_szRoomCnf[i].m_nSiteNum;
                    room.iBasePoint = msgpaa.m_szRoomCnf[i].m_nBasePoint;
                    room.iLessPoint = msgpaa.m_szRoomCnf[i].m_nLessPoint;
                    room.iMoneyPoint = msgpaa.m_szRoomCnf[i].m_nMoneyPoint;
                    room.szGameRoomName = CommonManager.ByteArrayToString(msgpaa.m_szRoomCnf[i].m_szName);
                    room.uNameID = (uint)CommonManager.GameIDChange(msgpaa.m_usGameID);
                    room.bDstFE = (byte)msgpaa.m_usGameID;

                    int index = Index + i;
                    // If a key already exists, the room stored first is kept.
                    if (!DicGameRoomList.ContainsKey(index))
                    {
                        DicGameRoomList.Add(index, room);
                    }
                }

                // A page with fewer than 10 rooms is taken as the last page.
                if (msgpaa.m_usRoomCount < 10)
                {
                    uiRoom.IsGetAllRoom = true;
                }
                else
                {
                    uiRoom.IsGetAllRoom = false;
                }

                // During a rejoin, the room list is used only to find the room, and the flow moves
                // on to the desk request without showing the room panel.
                if (isReStartGame == true)
                {
                    RequestDeskInfo();
                    return;
                }

                // Page 0 opens the room panel; later pages only refresh the list at the new index.
                if (msgpaa.m_usRoomIndex == 0)
                {
                    TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.Hall_Room, null);
                }
                else if (msgpaa.m_usRoomIndex > 0)
                {
                    uiRoom.CurrentRoomIndex = msgpaa.m_usRoomIndex;
                    uiRoom.ShowRoomList();
                }
                else
                {
                    Debug.LogError("房间信息，返回错误");
                }
            }
        }
        else
        {
            ServerBackPrompt(msgpaa.m_sResult);
        }
    }

    /// <summary>
    /// 离开房间
    /// </summary>
    /// <param name="msg"></param>
    public void HandlerLeaveRoom(IMsgPara msg)
    {
        CRspLogoutRoomPara msgpap = (CRspLogoutRoomPara)msg;
        if (msgpap.m_sResult == 0)
        {
            // On success the desk panel goes back; if both an experience entry and a rejoin are in
            // progress, the flow restarts from the level request.
            UIDesk_Base uiDesk =
                TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Hall_Desk, true) as UIDesk_Base;
            uiDesk.OnBtnReturn();
            if (isBeginTrack == true)
            {
                if (isReStartGame == true)
                {
                    RequestRoomLevel();
                }
            }
        }
        else
        {
            ServerBackPrompt(msgpap.m_sResult);
        }
    }
    #endregion

    #region 请求桌子
    /// <summary>
    /// 返回桌子列表
    /// </summary>
    /// <param name="msg"></param>
    public void HandlerDeskList(IMsgPara msg)
    {
        // Also the step after a rejoin: when isReStartGame is set, the loaded desks lead straight
        // into ReEnterGame and the flag is cleared.
        CommonManager.PrintTime("收到桌子列表");
        CRspGetRoomPlayerListMsgPara msgpb = (CRspGetRoomPlayerListMsgPara)msg;

        if (msgpb.m_sResult == 0)//成功
        {
            UIDesk_Base uiDesk =
                TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Hall_Desk, true) as UIDesk_Base;
            uiDesk.IsReqDesking = false;

            // An empty first page shows the "room empty" note; an empty later page marks all desks
            // loaded and returns to page 0.
            if (msgpb.m_bDeskCount == 0)
            {
                if (msgpb.m_uDeskIndex == 0)
                {
                    TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("Room_Null_Repairing") + "....", 0.5f);
                }
                else
                {
                    uiDesk.IsGetAllDesk = true;
                    uiDesk.ShowPage(0);
                }
                return;
            }
            // The desk list is only cleared on page 0 while in the hall; in the game scene,
            // entries are overwritten by index so seat data stays available.
            if (msgpb.m_uDeskIndex == 0 && TSingleton<UIManager>.Instance.SceneType == UIPanelDefine.SceneType.Hall)
            {
                DicDeskList.Clear();
            }
            mEnterGameInfo.m_usRoomID = msgpb.m_sRoomID;
            Debug.Log("房间ID//" + msgpb.m_sRoomID + "//桌子数量" + msgpb.m_bDeskCount + "、、房间人数：" + CurrentRoomInfo.uDeskPeople);
            int Index = msgpb.m_uDeskIndex;

            // Each desk's seat array is sized by uDeskPeople, so a room with no seat count is
            // rejected before any desk is built.
            if (CurrentRoomInfo.uDeskPeople <= 0)
            {
                TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("RoomPersion"), 0.5f);
                return;
            }

            //循环遍历
            for (int i = 0; i < msgpb.m_bDeskCount; ++i)
            {
                DeskInfo Desk = new DeskInfo();
                Desk.DeskIndex = Index + i;
                // Each desk gets an array with one slot per seat; slots the server leaves null
                // stay null, meaning empty seats.
                Desk.DeskUsers = new SUserBaseInfo[CurrentRoomInfo.uDeskPeople];

                for (int j = 0; j < CurrentRoomInfo.uDeskPeople; j++)
                {
                    SUserBaseInfo UserInfo = new SUserBaseInfo();
                    UserInfo.iDeskNO = msgpb.m_DeskUserInfo[i].m_sDeskNo;
                    if (msgpb.m_DeskUserInfo[i].m_szUserInfoStruct[j] != null)
                    {
                        // A record matching the local user is skipped, so the player's own seat
                        // reads as empty on the desk list.
                        if (msgpb.m_DeskUserInfo[i].m_szUserInfoStruct[j].m_iUserID == TSingleton<User>.Instance.UserInfo.uiUserID)
                        {
                            Debug.LogError("服务器残留了个人信息");
                            continue;
                        }
                        else
                        {
                            UserInfo.iDeskStation = msgpb.m_DeskUserInfo[i].m_szUserInfoStruct[j].m_bDeskStation;
                            UserInfo.uiUserID = msgpb.m_DeskUserInfo[i].m_szUserInfoStruct[j].m_iUserID;
                            UserInfo.iMoney = CommonManager.GoldRateSToC(msgpb.m_DeskUserInfo[i].m_szUserInfoStruct[j].m_iMoney);
                            UserInfo.iVipLevel = msgpb.m_DeskUserInfo[i].m_szUserInfoStruct[j].m_iVipLevel;
                            UserInfo.szNickName = CommonManager.ByteArrayToString(msgpb.m_DeskUserInfo[i].m_szUserInfoStruct[j].m_szNickName);
                            UserInfo.bBoy = false;
                            ushort flag = msgpb.m_DeskUserInfo[i].m_szUserInfoStruct[j].m_sSex;
                            if (flag == 1) UserInfo.bBoy = true;

                            // Users go into the array by their reported station, not by loop
                            // order; the loop counter only walks the server's entries.
                            Desk.DeskUsers[UserInfo.iDeskStation] = UserInfo;
                        }
                    }
                }
                // Existing desks are replaced, so a refreshed page overwrites old seat data at the
                // same index.
                if (DicDeskList.ContainsKey(Desk.DeskIndex))
                {
                    DicDeskList[Desk.DeskIndex] = Desk;
                }
                else
                {
                    DicDeskList.Add(Desk.DeskIndex, Desk);
                }
            }

            //是否一次请求10个以下
            if (msgpb.m_bDeskCount < 10)
            {
                uiDesk.IsGetAllDesk = true;
            }
            else
            {
                uiDesk.IsGetAllDesk = false;
            }

            // The rejoin path ends here: it enters the saved desk and skips all page-0 UI handling
            // below.
            if (isReStartGame == true)
            {
                ReEnterGame();
                isReStartGame = false;
                return;
            }

            // Only page 0 drives the screen changes; later pages just refresh the list on the desk
            // panel.
            if (Index == 0)
            {
                if (UIGameDefine.GetGameTypeByGameID(CurrentGameID) == UIGameDefine.PlatformGameType.Type_BaiRen)
                {
                    Debug.Log("挫桌");
                    // For this game type, a page-0 reply while in the game scene means the player
                    // has left: the game is destroyed and the client asks to leave the room.
                    if (TSingleton<UIManager>.Instance.SceneType == UIPanelDefine.SceneType.Game)//进入游戏退出->界面->挫桌
                    {
                        Debug.Log("挫桌退出游戏");
                        DicDeskList.Clear();
                        DestoryLeaveGame();
                        UIDesk_Base uiDesk1 =
                            TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Hall_Desk, true) as UIDesk_Base;
                        if (null != uiDesk1)
                        {
                            NetController.Instance.ReqLogoutRoom(TSingleton<User>.Instance.UserInfo.uiUserID, (short)Instance.mEnterGameInfo.m_usGameID, (short)Instance.mEnterGameInfo.m_usRoomID);
                        }
                    }
                    else//大厅中->挫桌
                    {
                        // Entry from the hall is blocked when the room's level has flag 1 and
                        // experience time is too low; the level must already be in m_GameLevelInfo
                        // or the lookup throws.
                        LevelStruct level = Instance.m_GameLevelInfo[Instance.CurrentRoomInfo.iRoomLevel];
                        if (level.m_nFlag == 1 &&
                            Instance.CanEnterExperienceGame() == false)
                        {
                            TSingleton<UIManager>.Instance.ShowNotifyMessage(
                                 "你的体验时间不足，无法进行游戏",
                                () =>
                                {

                                }, true, false, false);
                            return;
                        }

                        // The player enters without picking a seat: desk 0, station 0 and the
                        // RubbingTable message ID are sent, while the loading screen starts in
                        // parallel.
                        StartCoroutine(Instance.ShowGameLoading());
                        int UserID = TSingleton<User>.Instance.UserInfo.uiUserID;
                        ushort DesID = Instance.CurrentRoomInfo.bDstFE;
                        ushort RoomID = (ushort)Instance.CurrentRoomInfo.uRoomID;
                        ushort IsBoy = TSingleton<User>.Instance.UserInfo.bBoy ? (ushort)1 : (ushort)0;
                        int MsgId = CommonManager.GetMessageID(DesID, EnterGameMsgType.RubbingTable);
                        NetController.Instance.ReqChooseDeskEnterGame(UserID, DesID, RoomID, 0, 0, (CommonManager.GoldRateCToS(TSingleton<User>.Instance.UserInfo.iMoney)), 0, TSingleton<User>.Instance.UserInfo.szNickName, IsBoy, DesID, MsgId);//进入游戏摩都无用
                    }
                }
                else
                {
                    //游戏中看牌跟注时候如果刷新牌桌需要初始化筹码
                    uiDesk.InitTableAssets();

                    //如果从房间界面切换到桌子界面,先初始化桌子界面再显示桌子界面,确保桌子界面已经产生
                    UIRoom_Base uiRoom = (UIRoom_Base)TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Hall_Room, true);
                    // When coming back from a game, the desk players are refreshed before the game
                    // is destroyed; from the room panel, the desk panel is opened instead.
                    if (TSingleton<UIManager>.Instance.SceneType == UIPanelDefine.SceneType.Game)
                    {
                        //通过切换游戏界面切换到桌子界面
                        UIDesk_Base uiDesk1 =
                        TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Hall_Desk, true) as UIDesk_Base;
                        uiDesk1.ReflushPlayerData();
                        DestoryLeaveGame();
                    }
                    else if (uiRoom != null)
                    {
                        ShowDeskListAction();
                    }
                }
            }
            else
            {
                // Pages after the first only update the desk panel's list.
                uiDesk.RenewDeskList();
            }
        }
        else
        {
            ServerBackPrompt(msgpb.m_sResult);
        }
    }



    /// <summary>
    /// 添加或者更新玩家桌子信息
    /// </summary>
    /// <param name="mRoomDeskInfo"></param>
    public void FlushRoomInfo_SitDown(CRspOtherPlayerEnterRoom mRoomDeskInfo)
    {
        // The desk must already be listed; an unknown index is logged and ignored.
        int deskIndex = mRoomDeskInfo.m_usDeskIndex;

        if (DicDeskList.ContainsKey(deskIndex) == false)
        {
            Debug.LogError("数据错误，不包含这个桌子号");
            return;
        }
        DeskInfo curDeskInfo = DicDeskList[deskIndex];
        int curDeskStation = mRoomDeskInfo.m_usDeskStation;
        Debug.Log("本人玩家桌子号:" + deskIndex + "座位号:" + curDeskStation);
        // An occupied seat is not overwritten; the event is logged and dropped.
        if (curDeskInfo.DeskUsers[curDeskStation] != null)
        {
            Debug.LogError("数据出错，两个人坐同一个座位,房间ID：" + mRoomDeskInfo.m_usRoomID + "、、坐桌号：" + mRoomDeskInfo.m_usDeskIndex + "、、座位号：" + mRoomDeskInfo.m_usDeskStation);
            return;
        }

        SUserBaseInfo userInfo = new SUserBaseInfo();
        userInfo.iDeskNO = mRoomDeskInfo.m_usDeskIndex;
        userInfo.iDeskStation = curDeskStation;
        userInfo.uiUserID = mRoomDeskInfo.m_unUin;
        userInfo.iMoney = CommonManager.GoldRateSToC(mRoomDeskInfo.m_unMoney);
        //没个没有下发
        userInfo.iVipLevel = 1;
        userInfo.szNickName = CommonManager.ByteArrayToString(mRoomDeskInfo.m_szNickName);
        userInfo.bBoy = true;
        // Here sex 0 means girl and any other value means boy; HandlerDeskList instead treats only
        // 1 as boy.
        if (mRoomDeskInfo.m_usSex == 0) userInfo.bBoy = false;

        // The model is updated before the panel, so a missing desk panel still leaves DicDeskList
        // correct.
        curDeskInfo.DeskUsers[curDeskStation] = userInfo;

        UIDesk_Base uiDesk = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Hall_Desk, true) as UIDesk_Base;
        if (uiDesk == null)
        {
            return;
        }
        uiDesk.UpdateSitDown(deskIndex, userInfo);
    }

    /// <summary>
    /// 删除 降级
    /// </summary>
    /// <param name="mRoomDeskInfo"></param>
    public void FlushRoomInfo_SitUp(CRspOtherPlayerLeaveRoom mRoomDeskInfo)
    {
        // Clears one seat in the stored desk and then tells the desk panel, if it exists.
        int deskIndex = mRoomDeskInfo.m_usDeskIndex;

        if (DicDeskList.ContainsKey(deskIndex) == false)
        {
            Debug.LogError("数据错误，不包含这个桌子号");
            return;
        }
        DeskInfo curDeskInfo = DicDeskList[deskIndex];

        int curDeskStation = mRoomDeskInfo.m_usDeskStation;
        Debug.Log("桌子ID：" + deskIndex + "座位号:" + curDeskStation);

        // A station beyond the desk's seat array is logged and ignored.
        if (curDeskStation >= curDeskInfo.DeskUsers.Length)
        {
            Debug.LogError("座位号错误：" + curDeskStation);
            return;
        }

        curDeskInfo.DeskUsers[curDeskStation] = null;

        UIDesk_Base uiDesk = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Hall_Desk, true) as UIDesk_Base;
        if (uiDesk == null)
        {
            return;
        }
        uiDesk.UpdateSitUp(deskIndex, mRoomDeskInfo.m_unUin, mRoomDeskInfo.m_usDeskStation);
    }

    /// <summary>
    /// 强制退出游戏通知
    /// </summary>
    /// <param name="msg"></param>
    public void FourceLogoutGamePlatform(IMsgPara msg)
    {
        CRspLogoutGamePlatformPara msgpd = (CRspLogoutGamePlatformPara)msg;
        Debug.Log("消息时间戳:" + msgpd.m_unTime);
        // Result codes -100 and -101 are expected here; any other code is logged as an error, but
        // both cases show the same dialog.
        if (msgpd.m_unResult == -100 || msgpd.m_unResult == -101)
        {
        }
        else
        {
            Debug.LogError("返回错误 == " + msgpd.m_unResult);
        }

        // The result code's E_ERROR_MSG name is used as the text key for the message shown.
        string errorText = ((E_ERROR_MSG)msgpd.m_unResult).ToString();

        TSingleton<UIManager>.Instance.ShowNotifyMessage_Complex(new ShowBoxData()
        {
            title = TextManager.GetTextByKey("Prompt"),
            message = TextManager.GetTextByKey(errorText),
            buttonYesName = TextManager.GetTextByKey("Sure"),
            actionYes = () =>
            {
                CommonManager.LeaveGame();
            },
        });

        // Teardown runs right away, before the player answers the dialog; the button only triggers
        // leaving the game.
        BackToLoginScene();

    }
    #endregion

    #region 进入游戏
    /// <summary>
    /// 进入游戏
    /// </summary>
    /// <param name="msg"></param>
    public void HandlerEnterGame(IMsgPara msg)
    {
        // A successful reply records the assigned room, desk and station in mEnterGameInfo, then
        // loads the game in a coroutine.
        CRspEnterGameMsgPara msgpaa = (CRspEnterGameMsgPara)msg;
        Debug.LogError("进入游戏:" + msgpaa.m_sResult + "// msgpaa.m_unUin = " + msgpaa.m_unUin
            + "//msgpaa.m_usGameID = " + msgpaa.m_usGameID + " //msgpaa.m_usRoomID == " + msgpaa.m_usRoomID + "  // msgpaa.m_usDeskIndex  == " + msgpaa.m_usDeskIndex
            + " // msgpaa.m_usDeskStation" + msgpaa.m_usDeskStation);
        if (msgpaa.m_sResult == 0)
        {
            mEnterGameInfo.m_usDeskIndex = msgpaa.m_usDeskIndex;
            mEnterGameInfo.m_bDeskStation = msgpaa.m_usDeskStation;
            Instance.mEnterGameInfo.m_usRoomID = msgpaa.m_usRoomID;
            Instance.mEnterGameInfo.m_usDeskIndex = msgpaa.m_usDeskIndex;
            Debug.Log("msgpaa.m_usRoomID +" + msgpaa.m_usRoomID + " msgpaa.m_usDeskIndex == " + msgpaa.m_usDeskIndex);
            StartCoroutine(EnterGame(msgpaa));
        }
        else
        {
            // A failure while already in the game scene re-requests desk page 0 instead of showing
            // the error; in the hall it closes the loading screen and shows the error.
            if (TSingleton<UIManager>.Instance.SceneType == UIPanelDefine.SceneType.Game)
            {
                RequestDeskInfo_BackToLobby();
            }
            else
            {
                IsShowGameLoading = false;
                TSingleton<UIManager>.Instance.HidePanel(UIPanelDefine.PanelID.GameLoading, null);
                ServerBackPrompt(msgpaa.m_sResult);
            }
        }
        // The result is stored on every reply, so ShowLobby can show a failure popup later;
        // success stores 0, which shows nothing.
        m_EnterGameFail = msgpaa.m_sResult;
        Debug.Log("返回ID == " + m_EnterGameFail);
    }

    /// <summary>
    /// 加载游戏
    /// </summary>
    /// <param name="msgpaa"></param>
    /// <returns></returns>
    public IEnumerator EnterGame(CRspEnterGameMsgPara msgpaa)
    {
        // After a reconnect, the already loaded game is reused and only sent the enter message
        // again.
        if (ReConnectNet.Instance != null && ReConnectNet.Instance.GetConnectState() == true)
        {
            ReConnectNet.Instance.ReSetState();
            Debug.Log("重新进入游戏");
            ReEnterGame(msgpaa);
            yield break;
        }
        string SkinPath = "";
        SkinPath = "/Prefab/Game/GameGroup.u3d";
        uint GameId = CurrentRoomInfo.uNameID;
        // The game bundle is loaded and its main prefab created only when no game object exists; a
        // destroyed game compares equal to null, so leaving and re-entering loads it again.
        if (null == GameBaseManager)
        {
            AssetBundleCreateRequest assets = AssetBundle.CreateFromMemory(CommonManager.UnPackFile(GameId, false, SkinPath));
            yield return assets;

            m_GameAssetBundle = assets.assetBundle;

            GameObject obj = Instantiate(m_GameAssetBundle.mainAsset) as GameObject;
            obj.transform.localPosition = new Vector3(0, 0, 0);
            obj.transform.localScale = Vector3.one;
            GameBaseManager = obj.GetComponent<GameBase>();
        }

        SUserBaseInfo[] DeskUsers = null;
        DeskInfo deskinfo = null;
        // Seat data comes from the desk list when that desk is known; otherwise the game gets null
        // users.
        if (DicDeskList.TryGetValue((int)msgpaa.m_usDeskIndex, out deskinfo))
        {
            if (deskinfo != null)
            {
                DeskUsers = deskinfo.DeskUsers;
            }
        }
        GameBaseManager.EnterGame(msgpaa, DeskUsers);

        // The scene switches to Game only after the game object has its enter data.
        TSingleton<UIManager>.Instance.SceneType = UIPanelDefine.SceneType.Game;
        SoundManager.Instance.StopBGMusic();

        GameShowFriendMessagePrompt();

        UIDesk_Base deskPanel = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Hall_Desk, true) as UIDesk_Base;
        if (deskPanel != null)
		{
			// The desk panel's handler is added on each entry; ShowLobby calls it once and clears
			// the delegate.
			Instance.mQuitGameBackAction += deskPanel.OnQuitGameBackAction;
		}
    }

    public void ShowGame()
    {
    }

    /// <summary>
    /// 显示游戏内加载界面
    /// </summary>
    /// <returns></returns>
    public IEnumerator ShowGameLoading()
    {
        // The loading image is read from the hall package (ID 0), using a file named after the
        // room's uNameID.
        IsShowGameLoading = true;
        Texture tex = null;
        string path = "/Image/GameLoad/" + CurrentRoomInfo.uNameID.ToString() + ".u3d";
        AssetBundleCreateRequest assets = AssetBundle.CreateFromMemory(CommonManager.UnPackFile((uint)0, false, path));
        yield return assets;

        tex = assets.assetBundle.mainAsset as Texture;
        // Unload(false) frees the bundle but keeps the loaded texture alive for the loading panel.
        assets.assetBundle.Unload(false);
        TSingleton<UIManager>.Instance.ShowGameLoadingMsg(TextManager.GetTextByKey("Entering_Game"), tex,10, "进入游戏失败");
    }

    public void ReEnterGame(CRspEnterGameMsgPara msgpaa)
    {
        // Same desk lookup as EnterGame, but it assumes GameBaseManager already exists.
        SUserBaseInfo[] DeskUsers = null;
        DeskInfo deskinfo = null;
        if (DicDeskList.TryGetValue((int)msgpaa.m_usDeskIndex, out deskinfo))
        {
            if (deskinfo != null)
            {
                DeskUsers = deskinfo.DeskUsers;
            }
        }
        GameBaseManager.EnterGame(msgpaa, DeskUsers);
    }

    
    /// <summary>
    /// 断线重连请求桌子消息
    /// </summary>
    public void RequestDeskInfo_BackToLobby()
    {
        // Asks for desk page 0 (10 desks) of the current room; the reply goes through
        // HandlerDeskList.
        NetController.Instance.ReqRoomPlayerList((ushort)Instance.CurrentRoomInfo.uRoomID, 0, 10, Instance.CurrentRoomInfo.bDstFE);
    }
    #endregion


    /// <summary>
    /// 离开游戏
    /// </summary>
    /// <param name="msgpaa"></param>
    public void LeaveGame(IMsgPara msgpaa)
    {
        // A non-zero result always shows its prompt; for codes -75 and -134 the flow stops there,
        // while other codes still refresh the desks and money.
        CRspLoginGamePara msgpa = (CRspLoginGamePara)msgpaa;
        Debug.Log("游戏返回：" + msgpa.m_unUin);

        if(msgpa.m_sResultID != 0)
        {
            ServerBackPrompt(msgpa.m_sResultID);
            if(msgpa.m_sResultID == -75 || msgpa.m_sResultID == -134)
            {
                return;
            }
        }

        RequestDeskInfo_BackToLobby();
        Instance.RequestGetUserMoney();

    }

    /// <summary>
    /// 销毁游戏
    /// </summary>
    public void DestoryLeaveGame()
    {
        // Unity's object test skips objects that are already destroyed or were never set.
        if (GameBaseManager)
        {
            Destroy(GameBaseManager.gameObject);
        }

        if (m_GameAssetBundle)
        {
            // Unload(true) also destroys every asset loaded from the bundle, so it runs after the
            // game object is gone.
            m_GameAssetBundle.Unload(true);
        }
        // ShowLobby runs before the scene type goes back to Hall, so anything it triggers still
        // sees the Game scene.
        ShowLobby(true);
        TSingleton<UIManager>.Instance.ClearGameUI();
        TSingleton<UIManager>.Instance.RefleshUserInfo();

        TSingleton<UIManager>.Instance.SceneType = UIPanelDefine.SceneType.Hall;
        SoundManager.Instance.ResumeBGMusic();

        //体验场回到大厅重新请求体验场剩余时间
        GetExperienceTime();
        GameShowFriendMessagePrompt();
    }

    /// <summary>
    /// 显示大厅
    /// </summary>
    /// <param name="isShow"></param>
    public void ShowLobby(bool isShow)
    {
        // All panels are hidden first, so the hall opens from a clean UI.
        TSingleton<UIManager>.Instance.HidePanelAll();

        CanMove(isShow);
        if (isShow == true)
        {
            TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.Hall_Bg, null);
            TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.Hall_Desk, null);
            TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.Hall_New, null);
            // A failed enter-game result saved by HandlerEnterGame is shown once here and then
            // cleared.
            if (m_EnterGameFail != 0)
            {
                ServerBackPrompt_Popup(m_EnterGameFail);
                m_EnterGameFail = 0;
            }

            // Callbacks added on game entry run once and are then dropped.
            if (mQuitGameBackAction != null)
            {
                mQuitGameBackAction();
                mQuitGameBackAction = null;
            }
        }
        else
        {
            // With isShow false, the only thing that happens is the experience exit summary.
            GameShowExperiencePrompt();
        }
    }

    /// <summary>
    /// 移动系统提示到前面
    /// </summary>
    /// <param name="parent"></param>
    /// <param name="mLayer"></param>
    public void Move_PromptSystem(Transform parent, int mLayer = 13)
    {
    }

    /// <summary>
    /// 通知玩家进入游戏
    /// </summary>
    /// <param name="mMsgPara"></param>
    public void PlayerEnterRoom(IMsgPara mMsgPara)
    {
        // Only events for the game and room in mEnterGameInfo are used; an unset game ID (0) drops
        // every event.
        CRspOtherPlayerEnterRoom data = (CRspOtherPlayerEnterRoom)mMsgPara;
        if (data == null)
        {
            Debug.Log("通知玩家进入游戏失败");
            return;
        }
        Debug.Log("玩家：" + CommonManager.ByteArrayToString(data.m_szNickName));

        if (mEnterGameInfo == null ||
            mEnterGameInfo.m_usGameID == 0 ||
            mEnterGameInfo.m_usGameID != data.m_usGameID ||
            mEnterGameInfo.m_usRoomID != data.m_usRoomID)
        {
            Debug.LogError("过滤掉 不在同一个游戏 // //错误游戏ID == " + data.m_usGameID + "//正确游戏ID == " + mEnterGameInfo.m_usGameID + "//正确游戏房间 == " + mEnterGameInfo.m_usRoomID + "//错误游戏房间 == " + data.m_usRoomID);
            return;
        }

        // An event about the local player is ignored.
        if (data.m_unUin == TSingleton<User>.Instance.UserInfo.uiUserID)
        {
            Debug.Log("乱发其他游戏ID == //本人id == " + TSingleton<User>.Instance.UserInfo.uiUserID + "//错误id  == " + data.m_unUin);
            return;
        }

        // The running game is told only when the player joins its desk; the desk list is updated
        // in every case.
        if (GameBaseManager != null && GameBaseManager.MyUserInfo != null &&
            GameBaseManager.MyUserInfo.iDeskNO == data.m_usDeskIndex)
        {
            GameBaseManager.PlayerEnterRoom(data);
        }
        FlushRoomInfo_SitDown(data);
    }

    /// <summary>
    /// 通知玩家离开游戏
    /// </summary>
    /// <param name="mMsgPara"></param>
    public void PlayerLeaveRoom(IMsgPara mMsgPara)
    {
        // Same filters as PlayerEnterRoom; the running game is told only when the player left its
        // own desk.
        CRspOtherPlayerLeaveRoom data = (CRspOtherPlayerLeaveRoom)mMsgPara;
        if (data == null)
        {
            Debug.Log("通知玩家离开游戏失败");
            return;
        }
        Debug.Log("玩家：" + CommonManager.ByteArrayToString(data.m_szNickName));

        if (mEnterGameInfo == null ||
            mEnterGameInfo.m_usGameID == 0 ||
            mEnterGameInfo.m_usGameID != data.m_usGameID ||
            mEnterGameInfo.m_usRoomID != data.m_usRoomID)
        {
            Debug.LogError("过滤掉 不在同一个游戏 // //错误游戏ID == " + data.m_usGameID + "//正确游戏ID == " + mEnterGameInfo.m_usGameID + "//正确游戏房间 == " + mEnterGameInfo.m_usRoomID + "//错误游戏房间 == " + data.m_usRoomID);
            return;
        }

        if (data.m_unUin == TSingleton<User>.Instance.UserInfo.uiUserID)
        {
            Debug.Log("乱发其他游戏ID == //本人id == " + TSingleton<User>.Instance.UserInfo.uiUserID + "//错误id  == " + data.m_unUin);
            return;
        }

        if (GameBaseManager != null && GameBaseManager.MyUserInfo != null &&
            GameBaseManager.MyUserInfo.iDeskNO == data.m_usDeskIndex)
        {
            GameBaseManager.PlayerLeaveRoom(data);
        }
        FlushRoomInfo_SitUp(data);
    }

    #region 查询用户游戏

    /// <summary>
    /// 查询用户游戏
    /// </summary>
    /// <param name="mMsgPara"></param>
    public void CheckLastGameInfo(IMsgPara mMsgPara)
    {
        // If the server reports a game in progress, mEnterGameInfo is filled from the reply and
        // the user's profile, and the rejoin chain starts once the user confirms.
        CRspCheckUserPlayingMsgPara msgpa = (CRspCheckUserPlayingMsgPara)mMsgPara;
        Debug.Log("查询游戏状态,返回标记:" + msgpa.m_sResult + "///游戏状态:" + msgpa.m_usIsPlaying);
        if (msgpa.m_usIsPlaying == 1)
        {
            Instance.mEnterGameInfo.m_unUin = TSingleton<User>.Instance.UserInfo.uiUserID;
            Instance.mEnterGameInfo.m_usGameID = msgpa.m_unGameID;
            Instance.mEnterGameInfo.m_usRoomID = msgpa.m_unRoomID;
            Instance.mEnterGameInfo.m_usDeskIndex = msgpa.m_unDeskIndex;
            Instance.mEnterGameInfo.m_bDeskStation = msgpa.m_usDeskStation;
            Instance.mEnterGameInfo.m_iMoney = TSingleton<User>.Instance.UserInfo.iMoney;
            Instance.mEnterGameInfo.m_szNickName = CommonManager.StringToByteArray(TSingleton<User>.Instance.UserInfo.szNickName);

            TSingleton<UIManager>.Instance.ShowNotifyMessage_Complex(new ShowBoxData()
            {
                title = TextManager.GetTextByKey("Prompt"),
                message = TextManager.GetTextByKey("SureRenterGame"),
                buttonYesName = TextManager.GetTextByKey("Sure"),
                actionYes = () =>
                {
                    RequestRoomLevel();
                },
            });
        }
    }

    /// <summary>
    /// 获取房间信息：用在重新进入游戏以后获取房间信息，//体验场和普通场
    /// </summary>
    public void RequestRoomLevel()
    {
        // Starts the rejoin chain: levels, then rooms, then desks, then ReEnterGame, each handler
        // moving to the next while isReStartGame stays true.
        isReStartGame = true;//游戏重启
        Hall_GroupPanel hallgroup =
            TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Hall_New, true) as Hall_GroupPanel;
        hallgroup.HidePlay_Info(false);
        // The game ID is passed through GameIDChange before the level request.
        uint displayGame = (uint)CommonManager.GameIDChange(Instance.mEnterGameInfo.m_usGameID);//这个值int转short
        NetController.Instance.GetRoomLevel(displayGame, true);
    }

    /// <summary>
    ///断线重连请求桌子信息
    /// </summary>
    public void RequestDeskInfo()
    {
        // If several rooms share the saved room ID, the last one found wins; if none match,
        // CurrentRoomInfo stays unchanged.
        foreach (var item in DicGameRoomList)
        {
            if (item.Value.uRoomID == Instance.mEnterGameInfo.m_usRoomID)
            {
                CurrentRoomInfo = item.Value;
            }
        }

        //如果桌子小于10则表明是第一页;如果大于10
        byte count = (byte)(Instance.mEnterGameInfo.m_usDeskIndex / 10 * 10 + 10);
        // Requests enough desks to include the saved one, e.g. desk index 23 gives 23 / 10 * 10 +
        // 10 = 30 desks from index 0; the result is cast to byte.
        NetController.Instance.ReqRoomPlayerList((ushort)CurrentRoomInfo.uRoomID, 0, count, CurrentRoomInfo.bDstFE);
    }

    /// <summary>
    ///断线重连请求进入游戏
    /// </summary>
    public void ReEnterGame()
    {
        // The loading screen starts first; the enter request uses the GET_GAME_INFO message ID
        // instead of the seat-choosing one.
        StartCoroutine(Instance.ShowGameLoading());
        int UserID = TSingleton<User>.Instance.UserInfo.uiUserID;
        ushort DesID = Instance.CurrentRoomInfo.bDstFE;
        ushort RoomID = (ushort)Instance.CurrentRoomInfo.uRoomID;
        ushort IsBoy = TSingleton<User>.Instance.UserInfo.bBoy ? (ushort)1 : (ushort)0;

        //如果不是体验场普通场
        int MsgId = CommonManager.GetMessageID(DesID, EnterGameMsgType.GET_GAME_INFO);

        //判断体验场还是普通场
        ushort deskStation = 0xFF;//=255赋初始值
        // For an experience entry the desk must already be in DicDeskList, and the client chooses
        // a free seat itself; 0xFF marks that none was found.
        if (isBeginTrack == true)//体验场
        {
            //获取空座位号
            DeskInfo deskinfo = DicDeskList[(int)Instance.mEnterGameInfo.m_usDeskIndex];
            // The loop doesn't stop at the first match, so the last empty seat is used, e.g. seats
            // [A, null, null] give station 2.
            for (int i = 0; i < deskinfo.DeskUsers.Length; i++)
            {
                if (deskinfo.DeskUsers[i] == null)
                {
                    deskStation = (byte)i;//拿到桌子的座位号
                }
            }

            // A full desk shows the room-full note and sends nothing; isBeginTrack stays set in
            // that case.
            if (deskStation == 0xFF)
            {
                TSingleton<UIManager>.Instance.ShowNoteMessage(TextManager.GetTextByKey("RoomFull"), 0.5f);
                return;
            }
        }
        else//普通场
        {
            deskStation = Instance.mEnterGameInfo.m_bDeskStation;
        }
        // isBeginTrack is cleared before the request, so later entries default to the normal path.
        isBeginTrack = false;//这个值的判定是为了 体验场和普通场
        NetController.Instance.ReqChooseDeskEnterGame(UserID, DesID, RoomID, Instance.mEnterGameInfo.m_usDeskIndex, deskStation, (CommonManager.GoldRateCToS(TSingleton<User>.Instance.UserInfo.iMoney)), 0, TSingleton<User>.Instance.UserInfo.szNickName, IsBoy, DesID, MsgId);//进入游戏
    }


    /// <summary>
    /// 返回游戏信息
    /// </summary>
    /// <param name="msg"></param>
    public void HandlerGameInfo(IMsgPara msg)
    {
        // Only a failure has a visible effect (the error prompt); success just logs.
        CRspGetGameInfoMsgPara msgpaa = (CRspGetGameInfoMsgPara)msg;
        Debug.Log("消息返回：" + msgpaa.sResultID);
        var result = msgpaa.sResultID;
        if (result == 0)//成功
        {
        }
        else
        {
            ServerBackPrompt(result);
        }
        Debug.Log("房间ID：" + msgpaa.iRoomID);
    }
    #endregion 

    /// <summary>
    /// 显示桌子界面
    /// </summary>
    void ShowDeskListAction()
    {
        // The room panel is hidden before the desk panel opens; ShowInfo runs in the show
        // callback, once the desk panel exists.
        if (TSingleton<UIManager>.Instance.IsShowPanel(UIPanelDefine.PanelID.Hall_Room))
        {
            TSingleton<UIManager>.Instance.HidePanel(UIPanelDefine.PanelID.Hall_Room, null);
        }

        Action<BaseUIPanel> action = (uiPanel) =>
        {
            UIDesk_Base uiDesk = uiPanel as UIDesk_Base;
            uiDesk.ShowInfo();
        };
        TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.Hall_Desk, action);
        TSingleton<UIManager>.Instance.HidePanel(UIPanelDefine.PanelID.NetWorkMsg, null);
    }

    /// <summary>
    /// 坐桌通知
    /// </summary>
    /// <param name="msg"></param>
    public void HandlerEnterDesk(IMsgPara msg)
    {

        // As with HandlerGameInfo, success does nothing here and failures show the error prompt.
        CRspSitDownDeskMsgPara msgpaa = (CRspSitDownDeskMsgPara)msg;
        var result = msgpaa.m_sResult;
        if (result == 0)//成功
        {

        }
        else
        {
			ServerBackPrompt(result);
        }
        Debug.Log("进入桌子//" + msgpaa.m_sFlag);
    }

    #region 其它功能相关

    /// <summary>
    /// 发送请求玩家的金币
    /// </summary>
    public void RequestGetUserMoney()
    {
        // No money request is sent on the login screen or before user info exists.
        if (TSingleton<UIManager>.Instance.SceneType != UIPanelDefine.SceneType.Login && TSingleton<User>.Instance.UserInfo != null)
        {
            NetController.Instance.ReqGetUserMoney(TSingleton<User>.Instance.UserInfo.uiUserID);
        }
    }

    /// <summary>
    /// 移动方式
    /// </summary>
    /// <param name="val"></param>
    public static void CanMove(bool val)
    {
        // One flag set on all three list panel types, shared by every instance of each.
        UIGame_Base.IsCanMove = val;
        UIRoom_Base.IsCanMove = val;
        UIDesk_Base.IsCanMove = val;
    }
    #endregion

    void OnDestroy()
    {

    }

    void OnApplicationQuit()
    {
        // Closes the game and chat connections when the app quits.
        BackToLoginScene();
    }
    void OnApplicationPause(bool isPause)
    {
    }

    void OnApplicationFocus(bool isFouse)
    {
    }

    public bool ServerBackPrompt(short result, Action onComplete = null)
    {
        // The result code's enum name is the text key; a zero result or missing text shows
        // nothing.
        string eName = ((E_ERROR_MSG)result).ToString();
        if (!string.IsNullOrEmpty(eName) && result != 0)
        {
            string showText = TextManager.GetTextByKey(eName);
            if (!string.IsNullOrEmpty(showText))
            {
                TSingleton<UIManager>.Instance.ShowNoteMessage(showText, 0.5f);
            }
        }

        if (onComplete != null)
        {
            onComplete();
        }
        // onComplete always runs; the return value is false only for negative codes, so 0 and
        // positive codes give true.
        return result < 0? false: true;
    }

    public void ServerBackPrompt_Popup(short result, Action onComplete = null)
    {
        // Same lookup as ServerBackPrompt, but it shows a modal dialog whose OK button only closes
        // it, and it returns nothing.
        string eName = ((E_ERROR_MSG)result).ToString();
        if (!string.IsNullOrEmpty(eName) && result != 0)
        {
           
            string showText = TextManager.GetTextByKey(eName);
            
            if (!string.IsNullOrEmpty(showText))
            {
                TSingleton<UIManager>.Instance.ShowNotifyMessage_Complex(new ShowBoxData()
                {
                    title = TextManager.GetTextByKey("Prompt"),
                    message = showText,
                    buttonYesName = TextManager.GetTextByKey("Sure"),
                    actionYes = () =>
                    {
                    },
                });
            }
        }
        if (onComplete != null)
        {
            onComplete();
        }
    }


    /// <summary>
    ///获得房间名字
    /// </summary>
    /// <param name="roomInfo"></param>
    /// <returns></returns>
    public string GetRoomName(RoomInfo roomInfo)
    {
        // Returns the name decoded from the room config bytes in HandlerRoomList.
        return roomInfo.szGameRoomName;
    }

    /// <summary>
    /// 断网回到开始,关闭脚本
    /// </summary>
    public void BackToLoginScene()
    {
        // Components are removed before the sockets close; any exception is logged and skips the
        // remaining steps.
        try
        {
            //还原HeartBeat;//ReConectScript这个销毁
            HeartBeat HeartBeatScript = transform.GetComponent<HeartBeat>();
            if (HeartBeatScript != null)
            {
                Destroy(HeartBeatScript);
            }
            ReConnectNet ReConectScript = transform.GetComponent<ReConnectNet>();
            if (ReConectScript != null)
            {
                Destroy(ReConectScript);
            }
            ChatController ChatScript = transform.GetComponent<ChatController>();
            if (ChatScript != null)
            {
                Destroy(ChatScript);
            }
            // Checked through Unity's object test, so destroyed controllers are skipped.
            if (NetController.Instance)
            {
                NetController.Instance.CloseSocket();
                NetController.Instance.Disconnect();
            }

            if (ChatController.Instance)
            {
                ChatController.Instance.CloseSocket();
                ChatController.Instance.DisConnect();
            }
        }
        catch (Exception ex)
        {
            Debug.Log("BackToLoginScene 异常 == " + ex.Message);
        }
    }

    /// <summary>
    /// Copies the outgoing enter request into mEnterGameInfo, so later room events are filtered
    /// against the game and room just requested.
    /// </summary>
    public void InitmEnterGameInfo(CReqEnterGameMsgPara msg)
    {
        mEnterGameInfo.m_bDeskStation = msg.m_bDeskStation;
        mEnterGameInfo.m_bFlag = msg.m_bFlag;
        mEnterGameInfo.m_iMoney = msg.m_iMoney;
        mEnterGameInfo.m_szNickName = msg.m_szNickName;
        mEnterGameInfo.m_unUin = msg.m_unUin;
        mEnterGameInfo.m_usDeskIndex = msg.m_usDeskIndex;
        mEnterGameInfo.m_usGameID = msg.m_usGameID;
        mEnterGameInfo.m_usRoomID = msg.m_usRoomID;
    }

    /// <summary>
    /// 游戏内提示绑定
    /// </summary>
    public void ShowPromptBindAccount()
    {
        // Players without a bound account are asked to bind one, except those who logged in
        // through WeChat.
        if (!TSingleton<User>.Instance.IsSetAccount() && Instance.mLoginInfo.LoginType != E_ACCOUNT_TYPE.E_ACCOUNT_TYPE_THIRD_WEIXIN)
        {
            TSingleton<UIManager>.Instance.ShowNotifyMessage_Complex(new ShowBoxData()
            {
                title = TextManager.GetTextByKey("Prompt"),
                message = TextManager.GetTextByKey("Pls_Set_Account_For_Safe"),
                buttonYesName = TextManager.GetTextByKey("Bind_Accout"),
                buttonNoName = TextManager.GetTextByKey("Cancel"),
				isShowPanelClose = true,
                actionYes = () =>
                {
                    TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.BindAccount, null);
                },
            });
        }
    }

    /// <summary>
    /// Gives the level's 1-based rank among known level IDs, or 0 if unknown; e.g. keys {3, 5, 8}
    /// and roomLevel 5 give 1 + 1 = 2.
    /// </summary>
    public int GetRoomLevelIndex(int roomLevel)
    {
        int result = 0;
        if (m_GameLevelInfo.ContainsKey(roomLevel))
        {
            result = 1;
            foreach (int index in m_GameLevelInfo.Keys)
            {
                if (index < roomLevel)
                {
                    result++;
                }
            }
        }
        return result;
    }

    /// <summary>
    /// 获取体验场剩余时间
    /// </summary>
    public void GetExperienceTime()
    {
        // Clears the in-game flag and the minute counter before asking for the remaining time, so
        // no countdown runs while the reply is pending.
        calculateExperience = 0;
        isExperienceGame = false;//还要在退出游戏界面显示体验场结算
        CReqExperienceLeftTimePara msg = new CReqExperienceLeftTimePara();
        msg.m_unUIN = TSingleton<User>.Instance.UserInfo.uiUserID;
        NetController.Instance.SendData(msg);
    }

    /// <summary>
    /// 返回体验场剩余时间
    /// </summary>
    /// <param name="mMsgPara"></param>
    public void ResExperienceTime(IMsgPara mMsgPara)
    {
        CRspExperienceTimePara rspGameInfo = (CRspExperienceTimePara)mMsgPara;
        if (rspGameInfo == null)
        {
            Debug.Log("通知玩家进入游戏失败");
            return;
        }
        // The remaining time is stored as whole minutes, the unit CalculateExperienceTime takes
        // away.
        m_ExperieceTime = (int)rspGameInfo.m_LeftTime;
        Debug.Log("体验场时间为 == " + m_ExperieceTime);
    }

    /// <summary>
    /// 是否能进入体验场
    /// </summary>
    /// <returns></returns>
    public bool CanEnterExperienceGame()
    {
        // Also resets the second counter. Entry needs more than 1 minute left, so exactly 1 minute
        // returns false.
        calculateExperience = 0;
        if (m_ExperieceTime > 1)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 计算体验时间
    /// </summary>
    public void CalculateExperienceTime()
    {
        // Counts frame time and takes one minute off every 60 seconds; e.g. starting at 2, after
        // 60 s it is 1 and the warning shows, and after another 60 s it is 0 and the game quits.
        if (isExperienceGame == false)
        {
            return;
        }
        calculateExperience += Time.deltaTime;
        if (calculateExperience > 60)
        {
            calculateExperience = 0;
            m_ExperieceTime -= 1;

            if (m_ExperieceTime == 1)
            {
                TSingleton<UIManager>.Instance.ShowNotifyMessage(
                       "你的体验时间已经不足一分钟,即将退出游戏！",
                      () =>
                      {

                      }, true, false, false);
            }

            if (m_ExperieceTime < 1)
            {
                Debug.Log("时间到了退出游戏");
                // Quitting goes through the game's own quit path; isExperienceGame is cleared so
                // the countdown stops.
                GameBaseManager.GameBase_QuitGame();
                isExperienceGame = false;
            }
        }
    }

    /// <summary>
    /// 轮换金币
    /// </summary>
    public void GameShowRank()
    {
        // Does nothing unless the bank is enabled in the UI config.
        if (TSingleton<UIConfigMgr>.Instance.IsShowBank)
        {
            Action<string> actionBankPassword = (psd) =>
            {
                TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.Bank, null);
            };

            // The same callback is handed to IsBankSetPassword; when that returns true, the bank
            // panel opens at once with an empty password.
            if (TSingleton<UIManager>.Instance.IsBankSetPassword(actionBankPassword))
            {
                actionBankPassword(string.Empty);
            }
        }
    }

    /// <summary>
    /// 体验场退出游戏结算
    /// </summary>
    public void GameShowExperiencePrompt()
    {
        // Only rooms whose level has flag 1 get the summary, showing the level's starting coins
        // after conversion and the minutes left.
        if (Instance.m_GameLevelInfo.ContainsKey(Instance.CurrentRoomInfo.iRoomLevel))
        {
            LevelStruct temp = Instance.m_GameLevelInfo[Instance.CurrentRoomInfo.iRoomLevel];
            if (temp.m_nFlag == 1)
            {
                long experienceMoney = CommonManager.GoldRateSToC((long)temp.m_unStartCoins);
                TSingleton<UIManager>.Instance.ShowNotifyMessage_Complex(new ShowBoxData()
                {
                    title = TextManager.GetTextByKey("Prompt"),
                    message =
                        TextManager.GetTextByKey("Get") 
                        + "[ff0000]" + experienceMoney +
                        "[-]"
                        + TextManager.GetTextByKey("Experience_Money_Quit_Game_Clear_Money") + " , "
                        + TextManager.GetTextByKey("ExperienceTime") + Instance.m_ExperieceTime
                        + TextManager.GetTextByKey("Min"),
                    buttonYesName = TextManager.GetTextByKey("Sure"),
                });
            }
        }
    }

    /// <summary>
    /// Refreshes the friend panel's unread badge when that panel exists; called when entering and
    /// leaving a game.
    /// </summary>
    public void GameShowFriendMessagePrompt()
    {
        UIFriendPanel uiFriendPanel = TSingleton<UIManager>.Instance.GetUIPanel(UIPanelDefine.PanelID.Friend, true) as UIFriendPanel;
        if (null != uiFriendPanel)
        {
            uiFriendPanel.RedPointMessageCount();
        }
    }
}
