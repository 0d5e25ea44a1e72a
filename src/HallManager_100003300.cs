/*
 * Drives the hall scene for this game. It takes the launch extras to build the W-server list and
 * the login details, connects to the B server and then the Z server, and logs in by name. It
 * caches the user's data, the room list and the level data in static fields, then picks a room and
 * connects to its proxy addresses. Awake hands this instance to NetController_100003300, and Start
 * re-enters the Z flow when the scene is reloaded. GetExtrasSuccess has to run within three
 * seconds of Start, or the app shows a quit prompt. Update starts the B-server connection once,
 * and HandleData dispatches every Z-server reply to the matching Handle_ method.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Net;
using System.Net.Sockets;
using Library_100003300;
using Define_100003300;
using GameDefine_100003300;
using LitJson;
using MSG_LEVEL_REWARDITEM = Game_10905800.MSG_LEVEL_REWARDITEM;

public partial class HallManager_100003300 : CommonBase_100003300
{
    // 等级列表
    public static List<MSG_LEVEL_ITEM> LevelItemList = new List<MSG_LEVEL_ITEM>();
    // 领取列表    
    public static List<MSG_LEVEL_REWARDITEM> LevelRewardItemList = new List<MSG_LEVEL_REWARDITEM>();

    #region 防沉迷
    //是否收到防沉迷通知
    public static UnReadEmailNotify EmaiNotify;
    #endregion
    #region 用户信息
    //每日签到参数和每日签到奖励参数
    public static MSG_MONEY_TRANS_CONFIG MONEY_TRANS_CONFIG;
    #endregion
    // 是否加载完成面对面的场景
    public static bool IsLoadingFinish = false;

    /// <summary>
    /// Update sets this before calling ConnectBServer, so the connection is started only once.
    /// Start reads it to tell a return to the hall scene apart from the first load.
    /// </summary>
    public static bool HasConnectBServer = false;
    /// <summary>
    /// Set by ConnectBServerSuccess. CheckIsLogin uses it to go straight to the post-B-server step
    /// instead of reconnecting the B server.
    /// </summary>
    public static bool HasConnectBServerSuccess = false;
    public static bool HasGetUserSignature = false;

    /// <summary>
    /// 注册界面 [0修改资料 1购卡充值界面 2俱乐部界面]
    /// </summary>
    public static int RegisterPrevious = 0;

    /// <summary>
    /// Passed to EnterGameRoom(int) when a room-list reply carries ERROR_SUCCESS_LIST. It starts at
    /// 0.
    /// </summary>
    private int RoomLevel = 0;

    #region  登录 界面上的状态  是否记住密码  自动登录

    /// <summary>
    /// Filled from the launch extras or from PlayerPrefs. ConnectBServerSuccess uses these to
    /// prefill the login window, and the login-success handler writes LoginName and Password back
    /// to PlayerPrefs.
    /// </summary>
    [HideInInspector] public bool IsAutoLogin;
    [HideInInspector] public bool IsRememberPass;
    [HideInInspector] public string LoginName;
    [HideInInspector] public string Password;

    #endregion

    /// <summary>
    /// Countdown in seconds that Update lowers by the frame time until it reaches zero or below.
    /// The list handler sets it to 0.2 after a room list arrives and to 0.5 after online counts
    /// arrive.
    /// </summary>
    private float ShowRoomTime = 0.0f;

    // 存放房间列表信息
    public static Dictionary<int, List<RoomInfo>> RooomList = new Dictionary<int, List<RoomInfo>>();

    //MoneyType =0 金币 =1元宝 =2 奖券
    public static int MoneyType = 0;

    /// <summary>
    /// Taken from the fifth '&amp;'-separated field of the launch extras, when that field is
    /// present.
    /// </summary>
    [System.NonSerialized] public static string HallPackageName;

    /// <summary>
    /// Taken from the middle part of the first extras field when that field has exactly three
    /// '='-separated parts.
    /// </summary>
    [System.NonSerialized] public static int UserID;

    #region 获取登陆账号(redmine 15246)

    /// <summary>
    /// PlayerPrefs keys for the saved login name, password and checkbox states.
    /// </summary>
    public static readonly string Key_LoginName = "key_loginname";
    public static readonly string Key_Password = "key_password";
    public static readonly string Key_RememberPass = "key_rememberpass";
    public static readonly string Key_AutoLogin = "key_autologin";

    #endregion
    /// <summary>
    /// Set only by GetExtrasSuccess. Checktheconnet reads it three seconds after Start to decide
    /// whether the game was launched with extras.
    /// </summary>
    private bool isReaIp;

    /// <summary>
    /// Registers this instance with the network controller in Awake, so it is in place before any
    /// Start coroutine begins connecting.
    /// </summary>
    private void Awake()
    {
        NetController_100003300.Instance.TheHallManager = this;
    }

    /// <summary>
    /// Waiting for the end of the first frame lets every component's Start and the first render
    /// finish before the UI is adapted and networking resumes.
    /// </summary>
    private IEnumerator Start()
    {
        yield return new WaitForEndOfFrame();
        Loading_100003300.Instance.AdaptUI();

        // This branch runs only when the scene is re-entered after a B-server connection was
        // already made. On a first load the flag is still false and Update does the connecting.
        if (HasConnectBServer)
        {
            // 连接了BServer返回到大厅场景
            if (RooomList.Count > 0)
            {
                Debug.Log("加载场景 房间列表 RooomList.Count:" + RooomList.Count);
                HallUIManager_100003300.Instance.ShowRoomItemList(RooomList);
            }
            // With only the B server connected, this starts the Z-server connection. With Z
            // already connected, it asks for a user refresh instead, which HandleData answers
            // under MDM_GP_USERREFLASH.
            if (!NetController_100003300.Instance.ZServerSocket.IsConnect)
            {
                // 进入场景，只连接了BServer，没有登录到ZSever
                NetController_100003300.Instance.ConnnectZServer();
            }
            else
            {
                Define_100003300.FlashUserInfo msg = new Define_100003300.FlashUserInfo();
                msg.dwUserID = MyUserInfo.uiUserID;
                NetController_100003300.Instance.ZServerSocket.SendData(msg, MDM.MDM_GP_USERREFLASH, MDM.ASS_GP_USER_REQ);
            }
        }

        // Starts the launch check regardless of which branch ran above.
        StartCoroutine(Checktheconnet());
    }


    /// <summary>
    /// After three seconds it handles two failure cases, and each shows a modal box whose button
    /// quits the application. If GetExtrasSuccess never ran, the player is told to launch from the
    /// hall. If it ran but produced no W-server addresses, the player is told the connection
    /// failed.
    /// </summary>
    IEnumerator Checktheconnet()
    {
        yield return new WaitForSeconds(3f);

        if (!isReaIp)
        {
            Loading_100003300.Instance.ShowBoxMsg("请从大厅登录！", new NGUIButtonEvent.ButtonEvent(delegate () { Application.Quit(); }), true);

        }
        else if (NetController_100003300.Instance.WServerAddressList.Count == 0)
        {
            Loading_100003300.Instance.ShowBoxMsg("游戏连接失败！请确认从大厅启动！", new NGUIButtonEvent.ButtonEvent(delegate () { Application.Quit(); }), true);
        }
    }

    /// <summary>
    /// Parses the launch extras into W-server addresses and login details, then connects to the W
    /// servers. The layout is '&amp;'-separated with at least three fields. Field 0 is
    /// name=id=password. Field 1 is '='-separated addr%port entries. Field 3, if present, is an
    /// integer where 1 shows a reconnect note, and field 4 is the package name. For example
    /// "bob=42=pw&amp;A%3015=B%3016&amp;x&amp;1&amp;pkg" yields two addresses, UserID 42, the
    /// reconnect note and HallPackageName "pkg". Field 2 is not read.
    /// </summary>
    public void GetExtrasSuccess(string phoneHallExtrasValue)
    {
        isReaIp = true;
        // Clearing first keeps repeated calls from piling up stale addresses.
        NetController_100003300.Instance.WServerAddressList.Clear();
        bool hasSetLogin = false;
        if (!string.IsNullOrEmpty(phoneHallExtrasValue))
        {
            string[] strs = phoneHallExtrasValue.Split('&');
            // Non-empty extras with fewer than three fields add no addresses. That path ends in
            // the "no room" error log below, and the flags come from PlayerPrefs.
            if (strs.Length >= 3)
            {
                string[] userIdstrs = strs[0].Split('=');
                string[] shipAddrstrs = strs[1].Split('=');
                if (strs.Length >= 4)
                {
                    // int.Parse throws on a non-numeric fourth field, and that stops the rest of
                    // this method.
                    int strs4 = int.Parse(strs[3]);
                    if (strs4 == 1)
                    {
                        Loading_100003300.Instance.ShowNoteMsg("正在为您断线重连回之前的游戏");
                    }
                }
                if (strs.Length >= 5)
                {
                    HallPackageName = strs[4];
                }
                // Only exactly three parts count as a full login and turn on both auto-login and
                // remember-password. Any other shape leaves these fields as they were and falls
                // through to the PlayerPrefs flags at the end.
                if (userIdstrs.Length == 3)
                {
                    this.IsAutoLogin = true;
                    this.IsRememberPass = true;
                    this.LoginName = userIdstrs[0];
                    HallManager_100003300.UserID = int.Parse(userIdstrs[1]);
                    this.Password = userIdstrs[2];
                    hasSetLogin = true;
                }
                for (int i = 0; i < shipAddrstrs.Length; i++)
                {
                    // Empty entries, such as one produced by a trailing '=', are skipped.
                    if (!string.IsNullOrEmpty(shipAddrstrs[i]))
                    {
                        // Each entry must be addr%port. IPAddress.Parse and int.Parse throw on a
                        // malformed part, and any addresses parsed before it stay in the list.
                        string[] shipAddrstr = shipAddrstrs[i].Split('%');
                        Library_100003300.ServerAddress serverAddress = new Library_100003300.ServerAddress();
                        serverAddress.ServerIPAddress = System.Net.IPAddress.Parse(shipAddrstr[0]);
                        serverAddress.ServerPort = int.Parse(shipAddrstr[1]);
                        NetController_100003300.Instance.WServerAddressList.Add(serverAddress);
                    }
                }
            }
        }
        else
        {
            // With no extras, a single fixed W server is used and the stored credentials are
            // blanked. Auto-login then stays off because the PlayerPrefs step below still runs.
            Library_100003300.ServerAddress serverAddress = new Library_100003300.ServerAddress();
            serverAddress.ServerIPAddress = System.Net.IPAddress.Parse("192.168.0.249");
            serverAddress.ServerPort = 3015;
            NetController_100003300.Instance.WServerAddressList.Add(serverAddress);
            IsAutoLogin = false;
            IsRememberPass = false;
            LoginName = string.Empty;
            Password = string.Empty;
            hasSetLogin = false;
        }
        // Attempts the W-server connection with every address gathered above.
        if (NetController_100003300.Instance.WServerAddressList.Count > 0)
        {
            NetController_100003300.Instance.Test_ConnectServer(NetController_100003300.Instance.WServerAddressList, ServerTypes.W_SERVER);
        }
        else
        {
            Debug.LogError("加入房间失败，没有房间！");
        }
        // Only the two checkbox flags are restored from PlayerPrefs. LoginName and Password are
        // not loaded here.
        if (!hasSetLogin)
        {
            IsAutoLogin = CommonManager.GetIntPlayerPrefs(Key_AutoLogin, 0) == 1;
            IsRememberPass = CommonManager.GetIntPlayerPrefs(Key_RememberPass, 0) == 1;
        }
    }

    /// <summary>
    /// Starts the one-time B-server connection and ticks down the room-display timer.
    /// </summary>
    void Update()
    {
        if (IsLoadingFinish && !HasConnectBServer)
        {
            HasConnectBServer = true;
            ConnectBServer();
        }

        if (ShowRoomTime > 0)
        {
            ShowRoomTime -= Time.deltaTime;
        }
    }

    /// <summary>
    /// Returns true only when a user ID is set and the Z socket is connected. Otherwise it starts
    /// whichever step is missing and returns false, so callers have to retry after the connection
    /// completes. With no user ID it either resumes after the B-server success or reconnects the B
    /// server.
    /// </summary>
    public bool CheckIsLogin()
    {
        if (MyUserInfo.uiUserID <= 0)
        {
            if (HasConnectBServerSuccess)
            {
                Debug.LogError("CheckIsLogin: ");
                ConnectBServerSuccess();
            }
            else
            {
                ConnectBServer();
            }
            return false;
        }
        else
        {
            if (!NetController_100003300.Instance.ZServerSocket.IsConnect)
            {
                NetController_100003300.Instance.ConnnectZServer();
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Each failure shows a message box with an empty callback, so nothing is retried
    /// automatically.
    /// </summary>
    public void ConnectBServerFail()
    {
        ShowBoxMsg("连接服务器失败，请检查你的网络是否已经连接！", () => { });
    }

    public void ConnectZServerFail()
    {
        ShowBoxMsg("登陆大厅服务器失败！", () => { });
    }

    public void ConnectWServerFail()
    {
        ShowBoxMsg("登陆游戏房间服务器失败！", () => { });
    }

    public void DisConnectZServerFail()
    {
    }

    /// <summary>
    /// Uses a fixed host and port for the B server, independent of the addresses from the launch
    /// extras.
    /// </summary>
    public void ConnectBServer()
    {
        NetController_100003300.Instance.ConnectBServer("192.168.0.117", 13025);
    }

    /// <summary>
    /// Records the B-server success. With auto-login on it moves straight to the Z server.
    /// Otherwise it hides the loading message and builds the login window from the Hall_Login
    /// prefab.
    /// </summary>
    public void ConnectBServerSuccess()
    {
        HasConnectBServerSuccess = true;
        if (IsAutoLogin)
        {
            NetController_100003300.Instance.ConnnectZServer();
        }
        else
        {
            Loading_100003300.Instance.HideLoadingMsg();

            //加载登陆界面Prefab
            GameObject loginObj = (GameObject)Instantiate(Resources.Load("Prefab/Hall/Hall_Login"));
            // Setting transform.parent keeps the world transform, so scale and local position are
            // reset afterwards to fit the window inside the hall UI.
            loginObj.transform.parent = HallUIManager_100003300.Instance.Parent_HallUI;
            loginObj.transform.localScale = Vector3.one;
            loginObj.transform.localPosition = Vector3.zero;
            UIHallLogin_100003300 loginComponent = loginObj.GetComponent<UIHallLogin_100003300>();
            loginComponent.Input_LoginName.value = LoginName;
            // The password is prefilled only when remember-password is on. The login name is
            // always prefilled, even when it is empty.
            if (IsRememberPass)
            {
                loginComponent.Input_Pass.value = Password;
            }
            //AddSth:通过单选框勾选状态确定上面两个赋值
            loginComponent.UIToggle_AutoLogin.value = (IsAutoLogin);
            loginComponent.UIToggle_RememberPass.value = (IsRememberPass);
        }

    }

    //快速随机寻找一个有足够金币且不是满人的房间，如果没找到，则寻找第一个有足够金币的房间进入
    //如果还是没找到合适的话，暂时进入第一个房间
    public void QuickStartGame()
    {
        // A null result, or a room whose uRoomID is 0, counts as no suitable room.
        RoomInfo roomInfo = GetSuitableRoomInfo();
        if (roomInfo != null && roomInfo.uRoomID > 0)
        {
            EnterGameRoom(roomInfo);
        }
        else
        {
            Loading_100003300.Instance.ShowNoteMsg("没能找到合适的房间，快速开始失败！");
        }
    }

    #region 进入游戏
    /// <summary>
    /// Walks the levels in the dictionary's order and sorts each level's list in place by real
    /// players (uPeopleCount minus uVirtualUser), so only the emptiest room is considered. That
    /// room qualifies when the player's money is above its minimum, and when it either has no real
    /// maximum (max not above min) or the money does not exceed that maximum. A later qualifying
    /// level overwrites an earlier one. For example, with money 150000, level 1 (min 9000, max
    /// 100000) is skipped and level 2 (min 100000, max 300000) is chosen.
    /// </summary>
    public RoomInfo GetSuitableRoomInfo()
    {
        RoomInfo suitRoom = null;
        foreach (KeyValuePair<int, List<RoomInfo>> item in RooomList)
        {
            List<RoomInfo> roominfo = item.Value;
            //按房间人数升序排列
            roominfo.Sort((a, b) => ((a.uPeopleCount - a.uVirtualUser).CompareTo((b.uPeopleCount - b.uVirtualUser))));

            if (roominfo.Count <= 0)
            {
                continue;
            }
            if (roominfo[0].iLessMoney2Enter < MyUserInfo.iMoney)//筹码大于进入房间最低筹码
            {
                if ((roominfo[0].iLessMoney2Enter < roominfo[0].iMaxMoney2Enter) && (roominfo[0].iMaxMoney2Enter < MyUserInfo.iMoney))
                {
                    continue;//玩家筹码大于进入房间最高筹码，跳出本次循环。处理场次的进入条件（10万-30万） 简称“小资场”
                }
                suitRoom = roominfo[0];
            }
        }
        // If nothing qualified, it falls back to the first room of the first non-empty level
        // without checking money.
        if (suitRoom == null)
        {
            //没找到合适的 处理场次 进入条件（0.9万-10万）
            foreach (KeyValuePair<int, List<RoomInfo>> item in RooomList)
            {
                List<RoomInfo> roominfo = item.Value;
                if (roominfo.Count > 0)
                {
                    suitRoom = roominfo[0];
                    break;
                }
            }
        }
        return suitRoom;
    }

    /// <summary>
    /// Linear search across all levels by room ID. Returns null when no room matches.
    /// </summary>
    public RoomInfo GetRoomInfo(uint uRoomID)
    {
       
        foreach (List<RoomInfo> roominfoList in RooomList.Values)
        {
            for (int i = 0; i < roominfoList.Count; i++)
            {
               
                if (uRoomID == roominfoList[i].uRoomID)
                {
                    return roominfoList[i];
                }
            }
        }
        return null;
    }

    //实时刷新忽然断线重连进不去
    public RoomInfo GetSuitableRoomInfo(int nGameLevel)
    {
        // A missing level logs an error and returns null.
        if (RooomList.ContainsKey(nGameLevel) == false)
        {
            Debug.LogError("在RooomList中找不到" + nGameLevel);
            return null;
        }
        List<RoomInfo> rooms = RooomList[nGameLevel];
        if (rooms.Count < 0)
        {
            return null;
        }
        // Sorts the level in place by real players and returns the least-occupied room.
        rooms.Sort((a, b) => ((a.uPeopleCount - a.uVirtualUser).CompareTo((b.uPeopleCount - b.uVirtualUser))));
        return rooms[0];
    }

    /// <summary>
    /// Builds connection addresses from the first ten szProxySrvIP entries, skipping zeros. Each
    /// value becomes bytes through BitConverter.GetBytes, which uses the machine's byte order, and
    /// then becomes an address string through GetIPByBytes. Every address shares the room's
    /// uServicePort. CurrentRoomInfo changes only when at least one address was found, so a failed
    /// attempt keeps the previous room.
    /// </summary>
    public void EnterGameRoom(RoomInfo roomInfo)
    {
        List<Library_100003300.ServerAddress> ServerAddressList = new List<Library_100003300.ServerAddress>();
        for (int i = 0; i < 10; i++)
        {
            if (roomInfo.szProxySrvIP[i] != 0)
            {
                string serverIP = NetController_100003300.Instance.ZServerSocket.GetIPByBytes(BitConverter.GetBytes(roomInfo.szProxySrvIP[i]));
                int port = (int)roomInfo.uServicePort;
                Debug.LogWarning("w服务器的IP serverIP:=" + serverIP + "  端口 port:=" + port + " uRoomID:" + roomInfo.uRoomID);
                Library_100003300.ServerAddress serverAddress = new Library_100003300.ServerAddress();
                serverAddress.ServerIPAddress = System.Net.IPAddress.Parse(serverIP);
                serverAddress.ServerPort = port;
                ServerAddressList.Add(serverAddress);
            }
        }
        if (ServerAddressList.Count > 0)
        {
            CurrentRoomInfo = roomInfo;
            NetController_100003300.Instance.Test_ConnectServer(ServerAddressList, ServerTypes.W_SERVER);
        }
        else
        {
            Debug.LogError("没能找到合适的房间，快速开始失败！");
        }
    }

    //根据场次等级进入房间
    public void EnterGameRoom(int nGameLevel)
    {
        // Picks the least-occupied room of the given level. It stops with an error log when the
        // level is missing.
        RoomInfo roomInfo = GetSuitableRoomInfo(nGameLevel);
        if (roomInfo == null)
        {
            Debug.LogError("没有找到相应的房间，登录失败！");
            return;
        }
        EnterGameRoom(roomInfo);
    }

    //适用于那种忽然断线到大厅，重新进入都进不去的情况
    public bool ReLoginRoom(uint uRoomID)
    {
        // Looks the room up by ID and stores it as CurrentRoomInfo before showing the prompt. The
        // prompt's button then rejoins that room through the parameterless EnterGameRoom.
        // Returning true means only that the prompt was shown, not that the room was joined.
        RoomInfo roomInfo = GetRoomInfo(uRoomID);
        if (roomInfo == null)
        {
            Debug.LogError("重新进入房间失败，没有找到相应的房间！");
            return false;
        }
        CurrentRoomInfo = roomInfo;
        NGUIButtonEvent.ButtonEvent everyPress1 = delegate ()
        {
            EnterGameRoom();
        };
        Loading_100003300.Instance.ShowBoxMsg("用户已在游戏中，是否返回游戏中！", everyPress1, false);
        return true;
    }

    /// <summary>
    /// Rejoins whatever CurrentRoomInfo holds, as set by ReLoginRoom or by a successful
    /// EnterGameRoom(RoomInfo).
    /// </summary>
    public void EnterGameRoom()
    {
        EnterGameRoom(CurrentRoomInfo);
    }

    #endregion


    /// <summary>
    /// Refreshes the shop's player panel when a shop window exists in the scene, then always
    /// refreshes the hall's user panel from MyUserInfo.
    /// </summary>
    public void FlashUserInfo()
    {

        //大厅商城界面刷新
        UIShop_100003300 shopUI = FindObjectOfType(typeof(UIShop_100003300)) as UIShop_100003300;

        if (shopUI != null)
        {
            shopUI.ShowPlayerInfo();
        }

        HallUIManager_100003300.Instance.ShowUserInfo(MyUserInfo);
    }

    #region 处理数据接收事件
    /// <summary>
    /// Runs once the W-server login succeeds. It dismisses any message box and starts the hall's
    /// scene-closing animation.
    /// </summary>
    public void OnLoginWServerEvent()
    {
        Loading_100003300.Instance.HideBoxMsg();
        HallUIManager_100003300.Instance.PlayCloseSceneAnimation();
    }

    /// <summary>
    /// Sends a login-by-name request to the Z server. The password goes through
    /// CommonManager.EncryptPwd, and at most its first 16 bytes are written as lowercase two-digit
    /// hex. For example, bytes 0x0A,0xFF become "0aff", so 16 bytes give 32 characters in the
    /// 50-byte field. The terminal serial is the device's unique identifier with "_phone" appended,
    /// and the machine code is sent empty.
    /// </summary>
    public void OnAccountLogin(string loginName, string pass)
    {
        MSG_GP_S_LogonByNameStruct g_GP_S_LoginByNameStruct = new MSG_GP_S_LogonByNameStruct();
        g_GP_S_LoginByNameStruct.gsqPs = 5471;//magic
        g_GP_S_LoginByNameStruct.szName = CommonManager.StringToByteArray(loginName, 61);
        string temp = string.Empty;
        byte[] md5 = CommonManager.EncryptPwd(pass);
        for (int i = 0; i < 16 && i < md5.Length; i++)
        {
            temp = temp + ((byte)(md5[i])).ToString("x2");
        }
        g_GP_S_LoginByNameStruct.szMD5Pass = CommonManager.StringToByteArray(temp, 50);
        g_GP_S_LoginByNameStruct.uRoomVer = 4;//字段说明：跟 Room Client 版本
        g_GP_S_LoginByNameStruct.szMathineCode = CommonManager.StringToByteArray(string.Empty, 64);
        g_GP_S_LoginByNameStruct.TML_SN = CommonManager.StringToByteArray(SystemInfo.deviceUniqueIdentifier + "_phone", 128);

        NetController_100003300.Instance.ZServerSocket.SendData(g_GP_S_LoginByNameStruct, MDM.MDM_GP_LOGON, MDM.ASS_GP_LOGON_BY_NAME);
    }

    #endregion
    /// <summary>
    /// Routes each Z-server message by its main ID. Assistant ID and handle code are checked inside
    /// each handler, and any main ID not listed here goes to the base class. Main ID 121 is matched
    /// as a raw number and sent to the feedback handler.
    /// </summary>
    public override void HandleData(NetMessageHead headStruct, byte[] mainMsg)
    {
        switch (headStruct.dwMainID)
        {
            case MDM.MDM_CONNECT://连接Zserver     
                Handle_MDM_CONNECT(headStruct, mainMsg);
                break;

            case MDM.MDM_GP_LOGON:
                //针对登陆  后台返回一个数据包   AddSth:一般登陆流程的响应处理
                Handle_MDM_GP_LOGON(headStruct, mainMsg);
                break;

            case MDM.MDM_GP_LIST:
                //处理面对面的游戏列表模块
                Handle_MDM_GP_LIST(headStruct, mainMsg);

                break;

            case 121:
                Handle_MDM_GP_PLAYER_2_GM(headStruct, mainMsg);
                break;
            case MDM.MDM_GR_LEVEL:
                Handle_MDM_GR_LEVEL(headStruct, mainMsg);
                break;
            case MDM.MDM_GP_PROP:
                Handle_MDM_GP_PROP(headStruct, mainMsg);
                break;
            case MDM.MDM_GP_USERREFLASH:
                Debug.Log("MDM_GP_USERREFLASH  用户信息更新");
                // Only the ASS_GP_USER_FLASH assistant ID is handled, and the update is applied
                // only when its user ID matches the logged-in user. Refreshes for other users are
                // ignored.
                if (headStruct.dwAssistantID == MDM.ASS_GP_USER_FLASH)
                {
                    MSG_GP_USER_REFLASH user = DataParse_100003300.BytesToStruct<MSG_GP_USER_REFLASH>(mainMsg);
                    if (user.dwUserID == _MyUserInfo.uiUserID)
                    {
                        MyUserInfo.iBank = user.dwBank;
                        MyUserInfo.iMoney = user.dwMoney;
                        MyUserInfo.iTreasure = user.dwTreasure;
                        MyUserInfo.iExperience = user.iExperience;
                        MyUserInfo.iExchangeBill = user.iExchangeBill;
                        MyUserInfo.iMaxExpVal = user.iMaxExpVal;
                        MyUserInfo.iGameLevel = user.iLevel;
                        MyUserInfo.iVipLevel = user.iVipLevel;
                        MyUserInfo.iVipFace = user.iVipFace;
                        MyUserInfo.iVipAnimation = user.iVipAnimation;
                        FlashUserInfo();
                    }
                }
                break;
            default:
                base.HandleData(headStruct, mainMsg);
                break;
        }
    }

    /// <summary>
    /// Type 0 takes its name from CommonManager, types 1 and 2 have fixed labels, and any other
    /// value gives an empty string.
    /// </summary>
    public string GetMoneyTypeName(int type)
    {
        if (type == 0)
        {
            return CommonManager.GetMoneyName();
        }
        if (type == 1)
        {
            return "元宝";
        }
        if (type == 2)
        {
            return "奖券";
        }
        return string.Empty;
    }

    /// <summary>
    /// Reacts only to ASS_PROP_BUY. Handle codes other than the three listed produce no message.
    /// </summary>
    private void Handle_MDM_GP_PROP(NetMessageHead headStruct, byte[] mainMsg)
    {
        if (headStruct.dwAssistantID == MDM.ASS_PROP_BUY)
        {
            if (headStruct.dwHandleCode == PROP_BUY_ERR.BUY_PROP_SUCCESED)
            {
                Loading_100003300.Instance.ShowNoteMsg("购买成功！");//prop
            }
            else if (headStruct.dwHandleCode == PROP_BUY_ERR.NO_ENOUGH_MONEY)
            {
                Loading_100003300.Instance.ShowNoteMsg("购买失败，" + GetMoneyTypeName(MoneyType) + "不足！");
            }
            else if (headStruct.dwHandleCode == PROP_BUY_ERR.BUY_PROP_FAILED)
            {
                Loading_100003300.Instance.ShowNoteMsg("购买失败！");
            }
        }
    }


    /// <summary>
    /// 等级列表与等级奖励列表
    /// </summary>
    private void Handle_MDM_GR_LEVEL(NetMessageHead headStruct, byte[] mainMsg)
    {
        // Both replies share one layout: a 4-byte count, then that many fixed-size structs. For
        // example, a count of 3 with 20-byte items needs a 64-byte message. Any length mismatch is
        // logged and nothing is added.
        if (headStruct.dwAssistantID == MDM.ASS_LEVELLIST_RSP)
        {
            int levelCount = BitConverter.ToInt32(mainMsg, 0);
            int levelItemStructLength = DataParse_100003300.GetStructLength<MSG_LEVEL_ITEM>();
            if (mainMsg.Length - 4 != levelItemStructLength * levelCount)
            {
                Debug.LogError("receive  ASS_LEVELLIST_RSP Error mainMsg.Length - 4 != levelItemStructLength * levelCount  mainMsg.Length:" + mainMsg.Length
                    + " levelItemStructLength:" + levelItemStructLength + " levelCount:" + levelCount);
            }
            else
            {
                // Strips the 4-byte count so only the struct array is handed to the parser.
                byte[] sourceLevelItemByte = new byte[mainMsg.Length - 4];
                for (int i = 0; i < mainMsg.Length - 4; i++)
                {
                    sourceLevelItemByte[i] = mainMsg[i + 4];
                }

                List<MSG_LEVEL_ITEM> levelItemListRsp = DataParse_100003300.ByteListToStructList<MSG_LEVEL_ITEM>(sourceLevelItemByte);
                // Results are appended, so a second reply duplicates entries already in the list.
                LevelItemList.AddRange(levelItemListRsp);
                Debug.Log(" 等级列表响应  LevelItemList.Count:" + LevelItemList.Count);
            }
        }
        else if (headStruct.dwAssistantID == MDM.ASS_LEVELREWARD_RSP)
        {
            // Same count-plus-array check as above, applied to the reward structs.
            int rewardCount = BitConverter.ToInt32(mainMsg, 0);
            int structLength = DataParse_100003300.GetStructLength<MSG_LEVEL_REWARDITEM>();
            if (mainMsg.Length - 4 != structLength * rewardCount)
            {
                Debug.LogError("receive  ASS_LEVELREWARD_RSP Error mainMsg.Length - 4 != structLength * rewardCount mainMsg.Length:" + mainMsg.Length + " structLength:" + structLength + " rewardCount:" + rewardCount);
            }
            else
            {
                byte[] sourceRewardItemByte = new byte[mainMsg.Length - 4];
                for (int i = 0; i < mainMsg.Length - 4; i++)
                {
                    sourceRewardItemByte[i] = mainMsg[i + 4];
                }

                List<MSG_LEVEL_REWARDITEM> levelRewardItemListRsp = DataParse_100003300.ByteListToStructList<MSG_LEVEL_REWARDITEM>(sourceRewardItemByte);
                LevelRewardItemList.AddRange(levelRewardItemListRsp);
            }
        }
    }

    /// <summary>
    /// Handles feedback replies under assistant ID 8. Code 0 reports success and closes an open
    /// feedback window, codes 1 to 3 show specific failures, and any other code shows nothing.
    /// </summary>
    private void Handle_MDM_GP_PLAYER_2_GM(NetMessageHead headStruct, byte[] mainMsg)
    {
        if (headStruct.dwAssistantID == 8)
        {
            if (headStruct.dwHandleCode == 0)
            {
                Loading_100003300.Instance.ShowNoteMsg("反馈成功！");
                UIFeedBack_100003300 feedBack = (FindObjectOfType(typeof(UIFeedBack_100003300)) as UIFeedBack_100003300);

                if (feedBack != null)
                {
                    feedBack.OnBtnClosePress();
                }
            }
            else if (headStruct.dwHandleCode == 1)
                Loading_100003300.Instance.ShowNoteMsg("建议信息太短，字符串长度最少为 10！");
            else if (headStruct.dwHandleCode == 2)
                Loading_100003300.Instance.ShowNoteMsg("没有发现此用户！");
            else if (headStruct.dwHandleCode == 3)
                Loading_100003300.Instance.ShowNoteMsg("反馈失败！");
        }
    }

    /// <summary>
    /// ASS_CONNECT_SUCCESS answers the server with ASS_CONNECT_S. ASS_CONNECT_ERROR and
    /// ASS_NO_ACCEPT_CONNECT continue to registration when a registration window exists, and
    /// otherwise to a name login with the stored LoginName and Password.
    /// </summary>
    private void Handle_MDM_CONNECT(NetMessageHead headStruct, byte[] mainMsg)
    {
        if (headStruct.dwAssistantID == MDM.ASS_CONNECT_SUCCESS)
        {
            NetController_100003300.Instance.ZServerSocket.SendData(MDM.MDM_CONNECT, MDM.ASS_CONNECT_S);
        }
        else if (headStruct.dwAssistantID == MDM.ASS_CONNECT_ERROR || headStruct.dwAssistantID == MDM.ASS_NO_ACCEPT_CONNECT)
        {
            Loading_100003300.Instance.HideLoadingMsg();
            UIRegist_100003300 regist = (FindObjectOfType(typeof(UIRegist_100003300)) as UIRegist_100003300);
            if (regist != null)
            {
                regist.SendRegisterMsg();
            } //普通Login那边进来第一次登陆则此处无效
            else
            {
                OnAccountLogin(LoginName, Password);
            }

        }
        else
        {
            // Any other assistant ID hides the loading message and shows a box chosen by handle
            // code. Codes 100 and 101 are treated like a wrong password.
            Loading_100003300.Instance.HideLoadingMsg();
            if (headStruct.dwHandleCode == CONNECT_ERROR.ERROR_USER_ID)
            {
                ShowBoxMsg("用户不存在！");
            }
            else if (headStruct.dwHandleCode == CONNECT_ERROR.ERROR_PASSWORD || headStruct.dwHandleCode == 100 || headStruct.dwHandleCode == 101)
            {
                ShowBoxMsg("用户密码错误或被锁定！");
            }
            else
            {
                ShowBoxMsg("登录服务器失败！");
            }
        }
    }

    /// <summary>
    /// On ASS_GP_LOGON_SUCCESS it copies the reply into MyUserInfo and closes the login or
    /// registration window. It saves the login name, and saves or deletes the password. It then
    /// requests the room list and level data only if they are not already cached.
    /// </summary>
    private void Handle_MDM_GP_LOGON(NetMessageHead headStruct, byte[] mainMsg)
    {
        if (headStruct.dwAssistantID == MDM.ASS_GP_LOGON_SUCCESS)
        {
            MSG_GP_R_LogonResult logonStruct = DataParse_100003300.BytesToStruct<MSG_GP_R_LogonResult>(mainMsg);
            UnityEngine.Debug.LogWarning("//登陆成功");
            MyUserInfo.bBoy = (logonStruct.bBoy == 1);
            MyUserInfo.iMoney = logonStruct.dwMoney;
            MyUserInfo.iBank = logonStruct.dwBank;
            MyUserInfo.TML_SN = CommonManager.ByteArrayToString(logonStruct.TML_SN);
            MyUserInfo.iTreasure = logonStruct.dwTreasure;
            MyUserInfo.uiUserID = logonStruct.dwUserID;
            MyUserInfo.iFascination = logonStruct.dwFascination;
            MyUserInfo.iImageNO = logonStruct.bLogoID;
            MyUserInfo.szNickName = CommonManager.ByteArrayToString(logonStruct.nickName);
            MyUserInfo.szLoginID = CommonManager.ByteArrayToString(logonStruct.szName);
            MyUserInfo.szMD5PassWord = logonStruct.szMD5Pass;
            MyUserInfo.iExperience = logonStruct.iExperience;
            MyUserInfo.iGameLevel = logonStruct.iGameLevel;
            MyUserInfo.iExchangeBill = logonStruct.iExchangeBill;
            MyUserInfo.szTitle = CommonManager.ByteArrayToString(logonStruct.cTitle);
            MyUserInfo.iCutRoomID = logonStruct.iCutRoomID;
            MyUserInfo.iMasterPower = logonStruct.dwMasterPower;
            MyUserInfo.byNeedCertifyCellPhone = logonStruct.byNeedCertifyCellPhone;
            MyUserInfo.iMaxExpVal = logonStruct.iMaxLevelExp;
            MyUserInfo.iVipLevel = logonStruct.iVipLevel;
            MyUserInfo.iVipFace = logonStruct.iVipFace;
            MyUserInfo.iVipAnimation = logonStruct.iVipAnimation;
            MyUserInfo.byCeritfiyFlag = logonStruct.byCeritfiyFlag;
            MyUserInfo.byNeedCertifyCellPhone = logonStruct.byNeedCertifyCellPhone;
            MyUserInfo.iUserCertifyMoney = logonStruct.iUserCertifyMoney;
            MyUserInfo.iSignupMatchID = logonStruct.iSignupMatchID;
            MyUserInfo.iSignupRoomID = logonStruct.iSignupRoomID;
            MyUserInfo.iCurMatchID = logonStruct.iCurMatchID;
            Debug.Log(" Login Accout Success   dwUserID:" + logonStruct.dwUserID + "  nickName:" + CommonManager.ByteArrayToString(logonStruct.nickName));

            UIHallLogin_100003300 hallLogin = (FindObjectOfType(typeof(UIHallLogin_100003300)) as UIHallLogin_100003300);
            UIRegist_100003300 regist = (FindObjectOfType(typeof(UIRegist_100003300)) as UIRegist_100003300);

            if (hallLogin != null)
            {
                // The remember-password flag is saved only when the login window exists.
                // Registration logins leave the saved flag as it was.
                PlayerPrefs.SetInt(Key_RememberPass, hallLogin.UIToggle_RememberPass.value ? 1 : 0);
                hallLogin.OnBtnClosePress();
            }
            //注册进来的
            else if (regist != null)
            {
                regist.DestroyRegisterObject();
            }
            // Saves this component's LoginName and Password fields, not the window's inputs, so
            // the code that starts a login has to set those fields first.
            PlayerPrefs.SetString(Key_LoginName, LoginName);
            // The login window's checkbox decides whether to keep the password. Without a window
            // the IsRememberPass field decides, and an unchecked box deletes any saved password.
            if (hallLogin != null ? hallLogin.UIToggle_RememberPass.value : IsRememberPass)
            {
                PlayerPrefs.SetString(Key_Password, Password);
            }
            else
            {
                PlayerPrefs.DeleteKey(Key_Password);
            }

            Loading_100003300.Instance.HideLoadingMsg();

            if (RooomList.Count <= 0)
            {
                // Requests the room list with fixed kind, name and sort IDs. Handle_MDM_GP_LIST
                // sends the same request when a type-list reply reports no kind.
                MSG_GP_GETROOMList1 gt1 = new MSG_GP_GETROOMList1(0);
                gt1.sItem.uKindID = 1;
                gt1.sItem.uNameID = 10003300;
                gt1.sItem.uSortID = 38;
                NetController_100003300.Instance.ZServerSocket.SendData(gt1, MDM.MDM_GP_LIST, MDM.ASS_GP_LIST_ROOMLIST);

            }

            /**
             * 等级数据在登陆时发送大厅版本的处理模块
             */
            if (LevelItemList.Count <= 0)
            {
                // Level data is requested with the logged-in user's ID. The reply arrives under
                // MDM_GR_LEVEL.
                Msg_LevelReq levelReq = new Msg_LevelReq();
                levelReq.iUserID = MyUserInfo.uiUserID;
                NetController_100003300.Instance.ZServerSocket.SendData(levelReq, MDM.MDM_GR_LEVEL, MDM.ASS_REQ_LEVEL);

            }
        }
        else if (headStruct.dwAssistantID == MDM.ASS_GP_REGISTER)
        {
            // Registration result codes map to messages. Code 0 shows nothing, and any unlisted
            // code shows a generic failure.
            if (headStruct.dwHandleCode == 0) {  } //注册成功
            else if (headStruct.dwHandleCode == 1) Loading_100003300.Instance.ShowNoteMsg("该用户名已存在，请重新输入！");
            else if (headStruct.dwHandleCode == 2) Loading_100003300.Instance.ShowNoteMsg("用户名不能为空，请重新输入！");
            else if (headStruct.dwHandleCode == 3) Loading_100003300.Instance.ShowNoteMsg("密码不能为空，请重新输入！");
            else if (headStruct.dwHandleCode == 8) Loading_100003300.Instance.ShowNoteMsg("该昵称已存在，请重新输入！");
            else if (headStruct.dwHandleCode == 12) Loading_100003300.Instance.ShowNoteMsg("您已注册过多帐号，请不要重复注册！");
            else if (headStruct.dwHandleCode == 11) Loading_100003300.Instance.ShowNoteMsg("请不要重复推广！");
            else if (headStruct.dwHandleCode == 10) Loading_100003300.Instance.ShowNoteMsg("该身份证号码已被使用！");
            else if (headStruct.dwHandleCode == 6) Loading_100003300.Instance.ShowNoteMsg("电子邮箱已存在！");
            else if (headStruct.dwHandleCode == 7) Loading_100003300.Instance.ShowNoteMsg("填入的推荐人账号不存在！");
            else if (headStruct.dwHandleCode == 9) Loading_100003300.Instance.ShowNoteMsg("该玩家账号已存在！");
            else { Loading_100003300.Instance.ShowNoteMsg("注册失败！"); }
        }
        else if (headStruct.dwAssistantID == MDM.ASS_GP_LOGON_ERROR)
        {
            // Handle codes below the length of ERR_RP_STRING index that table directly. Larger
            // codes fall to the switch, where only 101 parses the message body to show the
            // remaining password attempts.
            if (headStruct.dwHandleCode < Library_100003300.Constant.ERR_RP_STRING.Length)
            {
                Loading_100003300.Instance.ShowNoteMsg(Library_100003300.Constant.ERR_RP_STRING[headStruct.dwHandleCode]);
            }
            else
                switch (headStruct.dwHandleCode)
                {
                    case 100:
                        Loading_100003300.Instance.ShowNoteMsg("密码错误次数过多，账号当天被锁定");
                        break;
                    case 101:
                        MSG_GP_R_Logon_Failed LogonFailStruct = DataParse_100003300.BytesToStruct<MSG_GP_R_Logon_Failed>(mainMsg);
                        Loading_100003300.Instance.ShowNoteMsg("密码输入错误,还有" + LogonFailStruct.iPwdErrChance + "次机会");
                        break;
                    case 102:
                        Loading_100003300.Instance.ShowNoteMsg("同一电脑登入用户数量过多！");
                        break;
                    default:
                        Loading_100003300.Instance.ShowNoteMsg("登陆失败！");
                        break;
                }
        }
    }

    /// <summary>
    /// Processes game-list replies, and only the room-list and online-count branches change state.
    /// </summary>
    private void Handle_MDM_GP_LIST(NetMessageHead headStruct, byte[] mainMsg)
    {
        Debug.LogWarning("处理面对面的游戏列表模块");
        if (headStruct.dwAssistantID == MDM.ASS_GP_LIST_KIND)
        {
        }
        else if (headStruct.dwAssistantID == MDM.ASS_GP_LIST_TYPE)
        {
            // When the type list reports ERROR_NO_KIND, the room list is requested directly.
            if (headStruct.dwHandleCode == CONNECT_ERROR.ERROR_NO_KIND)
            {
                MSG_GP_GETROOMList1 gt1 = new MSG_GP_GETROOMList1(0);
                gt1.sItem.uKindID = 1;
                gt1.sItem.uNameID = 10003300;
                gt1.sItem.uSortID = 38;
                NetController_100003300.Instance.ZServerSocket.SendData(gt1, MDM.MDM_GP_LIST, MDM.ASS_GP_LIST_ROOMLIST);

            }
        }
        else if (headStruct.dwAssistantID == MDM.ASS_GP_LIST_ROOMLIST)
        {
            // The room-list reply is a MSG_GP_SR_GetRoomStruct header followed by a ComRoomInfo
            // array. Messages shorter than the header are dropped, and the header is parsed but
            // not used further here.
            int dwDataLen = DataParse_100003300.GetStructLength<MSG_GP_SR_GetRoomStruct>();
            if (mainMsg.Length < dwDataLen)
            {
                Debug.LogWarning("获取游戏房间数据包错误！");
                return;
            }
            byte[] _ComRoomInfoInfoArry = new byte[dwDataLen];
            DataParse_100003300.MemCpy(_ComRoomInfoInfoArry, mainMsg, 0, 0, dwDataLen);
            MSG_GP_SR_GetRoomStruct GRoomInfr = DataParse_100003300.BytesToStruct<MSG_GP_SR_GetRoomStruct>(_ComRoomInfoInfoArry);
            int dwDataLen1 = mainMsg.Length - dwDataLen;
            byte[] _ComRoomInfoInfoArry1 = new byte[dwDataLen1];
            DataParse_100003300.MemCpy(_ComRoomInfoInfoArry1, mainMsg, 0, dwDataLen, dwDataLen1);
            // Everything after the header is parsed as the room array.
            List<ComRoomInfo> grdl = DataParse_100003300.ByteListToStructList<ComRoomInfo>(_ComRoomInfoInfoArry1);
            Debug.LogWarning("DataParse_100003300.ByteListToStructList<ComRoomInfo>:" + grdl.Count);
            List<RoomInfo> roomInfoList = new List<RoomInfo>();
            Loading_100003300.Instance.HideLoadingMsg();
            for (int i = 0; i < grdl.Count; i++)
            {
                RoomInfo roomInfo = FormatRoomInfo(grdl[i]);
                // Rooms join their level's list unless that list already Contains an equal
                // RoomInfo.
                if (RooomList.ContainsKey(roomInfo.iRoomLevel))
                {
                    Debug.LogWarning(i + "RooomList包含" + roomInfo.iRoomLevel + "直接加入到RooomList");
                    List<RoomInfo> t = RooomList[roomInfo.iRoomLevel];
                    if (!t.Contains(roomInfo))
                    {
                        t.Add(roomInfo);
                    }
                }
                else
                {
                    Debug.LogWarning(i + "RooomList不包含" + roomInfo.iRoomLevel);
                    List<RoomInfo> t = new List<RoomInfo>();
                    t.Add(roomInfo);
                    RooomList.Add(roomInfo.iRoomLevel, t);
                    // Adding a new level key triggers a rebuild of the dictionary. It copies the
                    // pairs, sorts them by key, clears the dictionary and re-adds them, so
                    // enumeration follows ascending level. For example, levels arriving as 3 and
                    // then 1 are re-added as 1, 3, which GetSuitableRoomInfo relies on for its
                    // order.
                    if (RooomList.Count > 1)
                    {
                        List<KeyValuePair<int, List<RoomInfo>>> rooomlist = new List<KeyValuePair<int, List<RoomInfo>>>(RooomList);
                        rooomlist.Sort(
                            delegate (KeyValuePair<int, List<RoomInfo>> first, KeyValuePair<int, List<RoomInfo>> second)
                            {
                                return first.Key.CompareTo(second.Key);
                            }
                            );
                        {
                            RooomList.Clear();
                            foreach (KeyValuePair<int, List<RoomInfo>> pair in rooomlist)
                            {
                                RooomList.Add(pair.Key, pair.Value);
                            }
                        }
                    }
                    Debug.LogWarning("RooomList.Count:" + RooomList.Count);
                }
            }
            // ERROR_SUCCESS_LIST makes the client join a room of level RoomLevel as soon as the
            // list is processed.
            if (headStruct.dwHandleCode == CONNECT_ERROR.ERROR_SUCCESS_LIST)
            {
                Debug.LogWarning("准备进入房间:" + RoomLevel + "......");

                EnterGameRoom(RoomLevel);
            }
            //AddSth:进入房间
            ShowRoomTime = 0.2f;
        }
        else if (headStruct.dwAssistantID == MDM.ASS_GP_LIST_ONLIN)
        {
            // The online-count reply is an array of DL_GP_RoomListPeoCountStruct parsed from the
            // whole message. Messages shorter than one struct are dropped.
            int dwDataLen = DataParse_100003300.GetStructLength<DL_GP_RoomListPeoCountStruct>();
            if (mainMsg.Length < dwDataLen)
            {
                Debug.Log("获取游戏房间数据包错误！");
                return;
            }
            List<DL_GP_RoomListPeoCountStruct> grdl = DataParse_100003300.ByteListToStructList<DL_GP_RoomListPeoCountStruct>(mainMsg);
            // Counts are applied only on ERROR_SUCCESS_ONLIN. Every room in every level whose ID
            // matches gets its real and virtual counts overwritten, and those counts feed the
            // sorts in both GetSuitableRoomInfo overloads.
            if (headStruct.dwHandleCode == CONNECT_ERROR.ERROR_SUCCESS_ONLIN)
            {
                foreach (List<RoomInfo> grList in RooomList.Values)
                {
                    for (int j = 0; j < grdl.Count; j++)
                    {
                        for (int i = 0; i < grList.Count; i++)
                        {
                            if (grList[i].uRoomID == grdl[j].uID)
                            {
                                grList[i].uPeopleCount = grdl[j].uOnLineCount;
                                grList[i].uVirtualUser = grdl[j].uVirtualUser;
                            }
                            }
                    }
                }
                ShowRoomTime = 0.5f;
            }
        }
    }

    /// <summary>
    /// Copies a wire ComRoomInfo into a RoomInfo field by field. It decodes the room name from
    /// bytes and turns bVIPRoom into a bool that is true only for 1.
    /// </summary>
    private RoomInfo FormatRoomInfo(ComRoomInfo comRoom)
    {
        RoomInfo roomInfo = new RoomInfo();
        roomInfo.uComType = comRoom.uComType;
        roomInfo.uKindID = comRoom.uKindID;
        roomInfo.uNameID = comRoom.uNameID;
        roomInfo.uRoomID = comRoom.uRoomID;
        roomInfo.uPeopleCount = comRoom.uPeopleCount;
        roomInfo.uDeskPeople = comRoom.uDeskPeople;
        roomInfo.uDeskCount = comRoom.uDeskCount;
        roomInfo.uServicePort = comRoom.uServicePort;
        roomInfo.szServiceIP = comRoom.szServiceIP;
        roomInfo.szGameRoomName = CommonManager.ByteArrayToString(comRoom.szGameRoomName);
        roomInfo.uVirtualUser = comRoom.uVirtualUser;
        roomInfo.uVirtualGameTime = comRoom.uVirtualGameTime;
        roomInfo.uVer = comRoom.uVer;
        roomInfo.dwRoomRule = comRoom.dwRoomRule;
        roomInfo.bVIPRoom = (comRoom.bVIPRoom == 1);
        roomInfo.iLessPoint = comRoom.iLessPoint;
        roomInfo.iBasePoint = comRoom.iBasePoint;
        roomInfo.iLessMoney2Enter = comRoom.iLessMoney2Enter;
        roomInfo.iMaxMoney2Enter = comRoom.iMaxMoney2Enter;
        roomInfo.uBattleRoomID = comRoom.uBattleRoomID;
        roomInfo.uBattleIndex = comRoom.uBattleIndex;
        roomInfo.iMatchID = comRoom.iMatchID;
        roomInfo.iMatchTpye = comRoom.iMatchTpye;
        roomInfo.iContestType = comRoom.iContestType;
        roomInfo.iContesPropID = comRoom.iContesPropID;
        roomInfo.iContesPropCount = comRoom.iContesPropCount;
        roomInfo.iContesMoney = comRoom.iContesMoney;
        roomInfo.iContestID = comRoom.iContestID;
        roomInfo.iContestMaxPeople = comRoom.iContestMaxPeople;
        roomInfo.iContestStatus = comRoom.iContestStatus;
        roomInfo.szProxySrvIP = comRoom.szProxySrvIP;
        roomInfo.iRoomLevel = comRoom.iRoomLevel;
        return roomInfo;
    }

    #region DisConnect and Connect ZServer (具备重连功能) 重新连接ZServer

    /// <summary>
    /// Stops the Z-server heartbeat if it is scheduled and closes the socket. It waits 0.7 seconds
    /// before reconnecting, which gives the close time to complete. It is a coroutine, so it does
    /// nothing unless started with StartCoroutine.
    /// </summary>
    public IEnumerator DisAndConnectZServer()
    {
        if (NetController_100003300.Instance.IsInvoking("CS_SEND_ZHEART_BEAT"))
        {
            NetController_100003300.Instance.CancelInvoke("CS_SEND_ZHEART_BEAT");
        }
        NetController_100003300.Instance.ZServerSocket.CloseSocket();

        yield return new WaitForSeconds(0.7f);

        NetController_100003300.Instance.ConnnectZServer();
        yield break;
    }



    #endregion
}
