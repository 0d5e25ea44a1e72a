/*
 * Runs one table of a multi-seat betting game on the client. It keeps the seat array, the banker
 * data, per-area bet amounts, the round timers and the result history, and turns each server
 * message into calls on GameUIManager_10301800. Server traffic enters through HandleData, which
 * drops every message until one with assistant ID 2 has been applied by SetGameStation. In states
 * 20 and 22 that snapshot only sends a request, and the full table data is later applied by
 * OnSetGameData from case 137. Money fields of incoming structs go through
 * CommonManager.GoldRateSToC before they are stored. A round result is applied by the GameEnd
 * coroutine, which waits on the IsJieSuan flag that message 136 raises.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Derives from GameBase, whose UserInfos, MyUserInfo, SendGameData and quit helpers it uses. The
/// running instance is found lazily through the static Instance property.
/// </summary>
public class GameManager_10301800 : GameBase
{
    /// <summary>
    /// HandleData sets this to true on every message that passes its gate. The handler for ID 132
    /// and some branches of SetGameStation set it back to false, so its value reflects the most
    /// recent message.
    /// </summary>
    [HideInInspector]
    public bool IsGameBegin = false;

    bool ISConnetGame = false;
    /// <summary>
    /// Round timer lengths copied from messages 134, 2 and 137. Because TimeType is a struct held
    /// in a field, the member assignments below change this stored copy in place.
    /// </summary>
    public TimeType TimeTypes;
    #region 房间基本信息const
    [HideInInspector]
    public int LeastNtPlay; 			//最少做庄局数
    [HideInInspector]
    public int LuZiCount;			//路子条数	
    [HideInInspector]
    public int WaitZhuangNum = 0;		//等待庄家人数
    [HideInInspector]
    public int MaxXiaZhuNum;			//允许下注玩家人数	
    [HideInInspector]
    public int AllXiaZhuNum = 0;          //下注总玩家人数
    [HideInInspector]
    public int MyXiaZhuNum = 0;           //自己下注玩家人数

    #endregion

    #region 庄家信息
    /// <summary>
    /// Desk station of the current banker. The handler for ID 135 sets it to -1 when there is no
    /// banker.
    /// </summary>
    public int m_iNowNTstation;	//当前庄家ID
	/// <summary>
	/// Message 133 sets this to -1 when a banker appears after none. While it is negative, the
	/// handler for ID 132 leaves both this counter and m_iNTwin unchanged.
	/// </summary>
	public int m_iNTju =0;			//庄家局数	
	public long	m_iNTwin =0;			//庄家成绩	
	public long m_iLimitMoney	=0;		//上庄条件	
    #endregion

    private Game_10301800.GAME_STATE _CurrentGameState;
    public Game_10301800.GAME_STATE CurrentGameState
    {
        get { return _CurrentGameState; }
        // Every assignment through the property also refreshes the timer note in the UI, so
        // handlers set the property and never the backing field.
        set
        {
            _CurrentGameState = value;
            m_GameUIManager.ShowTimeNoteByGameState(_CurrentGameState);
        }
    }

    [HideInInspector]
	public byte[][] CardDatas = new byte[5][];//5个区域的牌数据

	/// <summary>
	/// Resolved from a desk station through GetUserByStation and can be null. Bet buttons are
	/// enabled only when it is non-null and belongs to someone other than the local user.
	/// </summary>
	public SUserBaseInfo ZhuangUser = null ; //当前庄局信息

    [HideInInspector]
    public bool IsCanShangZhuang = false;//是否可以上庄
    /// <summary>
    /// Filled from m_iShangZhuangLimit after the GoldRateSToC conversion.
    /// </summary>
    public long CanShangZhuangMoney;
    public int DisEnableChouMaCount;//筹码小于这个时禁用按钮
    /// <summary>
    /// Chip denominations from the init snapshot. GetBetNumPrefabNameList reads indexes 0 to 4 and
    /// tries index 4 first, so the array needs at least five values with the largest at index 4.
    /// </summary>
    [HideInInspector]
    public long[] ChouMa;
    public long m_iMaxNote = 0;
	[HideInInspector]
	public short[] WaitZhuangStations = new short[180];	//等待庄家列表	
	
	/// <summary>
	/// Per-area limits. Message 130 and the resync replace this reference with the received array,
	/// already converted in place.
	/// </summary>
	public long[] m_iMaxZhu = new long[8];	//各区域庄家允许下注额
	
	/// <summary>
	/// The local player's bets per area, added to on own bets from message 130 and summed to check
	/// headroom for more bets. Message 134 replaces it with a zeroed array so the previous round's
	/// bets are not counted.
	/// </summary>
	public long[] m_XiaZhu = new long[8];	// 自己各区域下注
    /// <summary>
    /// Per-area totals from all players. The chip rebuild in OnSetGameData subtracts m_XiaZhu from
    /// these to get the other players' share.
    /// </summary>
    public long[] TotalBetNums = new long[8];//各区域下注总额

	/// <summary>
	/// GameEnd writes each new result into the first slot that holds zero or less. When no such
	/// slot remains, it starts over with a fresh 100-element array.
	/// </summary>
	public int[] m_iResultInfoArea = new int[100];	// 路子数据
    /// <summary>
    /// Column index into the flattened big-road grid, which AddRet2BigRoad addresses as column * 56
    /// + row.
    /// </summary>
    public int m_iIndexBRX = 0;
    /// <summary>
    /// Row index within the current big-road column.
    /// </summary>
    public int m_iIndexBRY = 0;
	/// <summary>
	/// A 56 by 56 grid stored column-major. A cell value of zero means empty.
	/// </summary>
	public int[] m_arryBigRoadInfo = new int[56 * 56];	//大路信息

    /// <summary>
    /// Because the field is NonSerialized, Unity does not save or load it, so the initializer
    /// values are always the ones in use. GameEnd compares m_iWinQuYu entries against these values
    /// to pick the result sound.
    /// </summary>
    [System.NonSerialized]
    public int[] g_arrAreaBase = new int[] { 20, 15, 120, 20, 25, 120, 90 };

    /// <summary>
    /// Latest settlement from message 136. GameEnd consumes it and then resets it to a default
    /// struct.
    /// </summary>
    public Game_10301800.tagJieSuan JieSuanMsg;
    public Game_10301800.tagBeginData BeginDataMsg;
    /// <summary>
    /// Message 136 sets this flag and GameEnd clears it. GameEnd polls it to know that a settlement
    /// is waiting.
    /// </summary>
    public bool IsJieSuan = false;
    /// <summary>
    /// Ensures the initial requests are sent only once. Both Action_UserSit and
    /// DelayRequestGameConfig set it.
    /// </summary>
    bool mHasSitDown;
    /// <summary>
    /// Gate used by HandleData. It becomes true only after the ID 2 snapshot has been applied.
    /// </summary>
    bool _isReceiveInitData;
    /// <summary>
    /// Set by Start after the first frame ends. DelayRequestGameConfig polls it before sending
    /// anything.
    /// </summary>
    bool _isAssetLoadComplete;
    
    /// <summary>
    /// Unity runs Start as a coroutine here. Readiness is flagged only after the first frame has
    /// finished rendering, and only then is the default-font component added.
    /// </summary>
    IEnumerator Start()
    {
        yield return new WaitForEndOfFrame();
        _isAssetLoadComplete = true;

        gameObject.AddComponent<AssignDefaultFont>();
    }


    /// <summary>
    /// Runs before any server data arrives, so the banker panel is drawn from default field values
    /// (ZhuangUser is null).
    /// </summary>
    void Awake()
    {
        m_GameUIManager.ShowZhuangInfo();   
    }
    /// <summary>
    /// In Unity the Escape key also receives the Android back button. Either one takes the same
    /// exit path as the exit button.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            GameUIManager_10301800.Instance.OnBtnGameExitPress();
        }
    }
    #region 网络信息

    public override void OnApplicationQuit()
    {
        base.OnApplicationQuit();
    }

    public void OnLoginServerSuccess()
    {
        Debug.Log("OnLoginServerSuccess()");
    }
    public override void Action_UserAgree(MSG_GR_R_UserAgree msg)
    {
    }

    public override void Action_Join_Queue()
    {
    }
    public override void Action_Requeue()
    {
    }
    /// <summary>
    /// The quit happens only in the message box callback, so the player sees the notice before
    /// leaving.
    /// </summary>
    public void Action_NO_MONEY_NOTI_GAME()
    {
        ShowBoxMsg("你身上的富贵豆不足！", delegate()
        {
            base.GameBase_QuitGame();
        });
    }

    public void Action_NoMoneyTickRoom()
    {
        base.GameBase_QuitGame();
    }
    public override void Action_UserLeft(SUserBaseInfo userInfo)
    {
    }
    public void Action_LeftGame()
    {
        base.GameBase_QuitGame();
    }
    /// <summary>
    /// The sender is found by user ID in the seat array. A message from an unknown sender is logged
    /// and dropped. The chat record is redrawn only when the chat UI exists.
    /// </summary>
    public void Action_NormalChat(MSG_GR_RS_NormalTalk talkMsg)
    {
        string nickChat = CommonManager.ByteArrayToString(talkMsg.szMessage);
        SUserBaseInfo user = null;
        for (int i = 0; i < UserInfos.Length; i++)
        {
            if (UserInfos[i] != null && UserInfos[i].uiUserID == talkMsg.dwSendID)
            {
                user = UserInfos[i];
                break;
            }
        }
        if (user == null)
        {
            Debug.LogError(" NormalChat user == null sendID:" + talkMsg.dwSendID);
            return;
        }

        ChatMessage chat = new ChatMessage();

        chat.SendUserName = user.szLoginID;
        chat.SendUserSex = user.bBoy;
        chat.SendUserNickName = user.szNickName;
        chat.Message = nickChat;
        AddChatMessage(chat);
        if (UIChat_10301800.Instance != null)
        {
            UIChat_10301800.Instance.ShowChatRecord();
        }
    }
    public void Action_UpateExpLevel(MSG_GR_UpdateLevel updateExpLevelInfo)
    {

    }
    /// <summary>
    /// Reacts only to the local user's first sit. The coroutine is stopped and started by name
    /// because StopCoroutine(string) only stops coroutines that were started with the string
    /// overload. Each start schedules a SendGameData(102, 11) after 30 seconds.
    /// </summary>
    public override void Action_UserSit(SUserBaseInfo userInfo)
    {
        if (userInfo.uiUserID == MyUserInfo.uiUserID && mHasSitDown == false)
        {
            Debug.LogWarning("自己坐下！！");

            StopCoroutine("JoinDeskInterval");
            StartCoroutine("JoinDeskInterval");
            ISConnetGame = false;

            SendGameData(150, 1);
            SendGameData(180, 1);
            ShowUserInfo();

            mHasSitDown = true;
        }

    }
    /// <summary>
    /// Rejects a negative result or a non-positive user ID. The seat array is sized from the room's
    /// uDeskPeople and indexed by iDeskStation, so every station must be below that size. The
    /// initial requests are deferred until assets are ready.
    /// </summary>
    public override void EnterGame(CRspEnterGameMsgPara msgpaa,
    SUserBaseInfo[] DeskUsers)
    {
        if (msgpaa.m_sResult < 0 || msgpaa.m_unUin <= 0)
        {
            Debug.LogError("登录失败！！！ Result=" + msgpaa.m_sResult + " msgpaa.m_unUin=" + msgpaa.m_unUin);
            return;
        }

        MyUserInfo = User.Instance.UserInfo;

        MyUserInfo.uiUserID = (int)msgpaa.m_unUin;
        MyUserInfo.iDeskNO = msgpaa.m_usDeskIndex;
        MyUserInfo.iDeskStation = msgpaa.m_usDeskStation;
        MyUserInfo.iRoomID = msgpaa.m_usRoomID;

        UserInfos = new SUserBaseInfo[GameManager.Instance.CurrentRoomInfo.uDeskPeople];

        UserInfos[MyUserInfo.iDeskStation] = MyUserInfo;

        if (DeskUsers != null)
        {
            for (int i = 0, length = DeskUsers.Length; i < length; i++)
            {
                if (DeskUsers[i] != null)
                {
                    UserInfos[DeskUsers[i].iDeskStation] = DeskUsers[i];
                }
            }
        }

        StartCoroutine(DelayRequestGameConfig(msgpaa));
    } //end EnterGame


    
    /// <summary>
    /// Polls once per frame until Start has flagged readiness, then sends the same two requests as
    /// Action_UserSit. Setting mHasSitDown here means a later sit event for the local user sends
    /// nothing again.
    /// </summary>
    IEnumerator DelayRequestGameConfig(CRspEnterGameMsgPara msgpaa)
    {
        while (!_isAssetLoadComplete)
        {
            yield return null;
        }

        SendGameData(150, 1);
        SendGameData(180, 1);
        ShowUserInfo();

        mHasSitDown = true;
    }

    /// <summary>
    /// A negative m_unFlag rejects the entry. Otherwise a new record overwrites whatever occupied
    /// that station; money is converted, and a sex value of 1 becomes bBoy true.
    /// </summary>
    public override void PlayerEnterRoom(CRspOtherPlayerEnterRoom msgpaa)
    {
        if (msgpaa.m_unFlag < 0)
        {
            Debug.LogError("用户坐下错误 " + msgpaa.m_unUin);
            return;
        }

        SUserBaseInfo userInfo = new SUserBaseInfo();

        userInfo.uiUserID = msgpaa.m_unUin;
        userInfo.iRoomID = msgpaa.m_usRoomID;
        userInfo.iDeskNO = msgpaa.m_usDeskIndex;
        userInfo.iDeskStation = msgpaa.m_usDeskStation;
        userInfo.iMoney = CommonManager.GoldRateSToC(msgpaa.m_unMoney);

        userInfo.szNickName = CommonManager.ByteArrayToString(msgpaa.m_szNickName);
        userInfo.bBoy = (msgpaa.m_usSex == 1) ? true : false;
        UserInfos[userInfo.iDeskStation] = userInfo;

    }

    /// <summary>
    /// The seat is cleared by station only. The user ID in the message is used just for the error
    /// log.
    /// </summary>
    public override void PlayerLeaveRoom(CRspOtherPlayerLeaveRoom msgpaa)
    {

        if (msgpaa.m_unFlag < 0)
        {
            Debug.LogError("用户离开错误 " + msgpaa.m_unUin);
            return;
        }
        UserInfos[msgpaa.m_usDeskStation] = null;
    }

    public void ShowUserInfo()
    {
        m_GameUIManager.UILbl_MyNickName.text = GlobleConst.GetUserNickNameUnique(MyUserInfo.szNickName);
        m_GameUIManager.UILbl_MyWalletMoney.text = MyUserInfo.iMoney.ToString();
    }

    /// <summary>
    /// 服务器用户断线
    /// </summary>
    /// <param name="deskStation"></param>
    public void Action_UserCut(int deskStation)
    {
        Debug.Log("玩家断线了！！");
    }


    public void OnLoginWServerEvent()
    {
        Application.LoadLevel("Game");
    }



    #endregion

    #region 游戏消息处理

    /// <summary>
    /// Dispatches on dwAssistantID. Handlers convert money fields of the parsed struct in place
    /// before they store or display them.
    /// </summary>
    public override void HandleData(NetMessageHead headStruct, byte[] mainMsg)
    {

        // Until the ID 2 snapshot has been applied, ChouMa and the game state are not set, so
        // every other message is logged and discarded.
        if (_isReceiveInitData == false && headStruct.dwAssistantID != 2)
        {
            Debug.LogError("还未初始化：" + headStruct.dwAssistantID);
            return;
        }

        // Any accepted message sets this flag, including ID 132, whose handler then clears it
        // again.
        if (IsGameBegin == false)
        {
            IsGameBegin = true;
        }

        switch (headStruct.dwAssistantID)
        {
            // Clears the result box, the chips and the bet teams before applying the snapshot. The
            // gate opens only after SetGameStation has finished.
            case 2:
                {
					Debug.Log("@@@设置 游戏状态");
					m_GameUIManager.BP_Box.HideBox();
                    m_GameUIManager.ClearChouMaObj();
                    m_GameUIManager.HideXiaZhuTeams();
                    SetGameStation(mainMsg);
                    GameBase_HideGameLoadingScene();
                    _isReceiveInitData = true;
                }
                break;
            case 100:
                {

                    Debug.Log("通知更新客户端界面");
                }
                break;
            case 102:
                {
                    Debug.Log("@@@游戏开始 ");
                    Game_10301800.tagGameBegin begin = DataParse.BytesToStruct<Game_10301800.tagGameBegin>(mainMsg);
                    CurrentGameState = Game_10301800.GAME_STATE.GS_SEND_CARD;
                }
                break;
            case 104:
                {
                    Debug.Log("@@@用户安全结束 ");
                    Game_10301800.tagGameForceQuit quitMsg = DataParse.BytesToStruct<Game_10301800.tagGameForceQuit>(mainMsg);
                    CurrentGameState = Game_10301800.GAME_STATE.GS_WAIT_AGREE;
                }
                break;
            // A bet placed by any seat. The arrays are converted in place and then stored by
            // reference as the new totals and limits. A money value of zero or less stops the
            // handler right after the totals are stored, without drawing a chip.
            case 130:
                {
                    Game_10301800.tagXiaZhu XiaZhuGet = DataParse.BytesToStruct<Game_10301800.tagXiaZhu>(mainMsg);
                    XiaZhuGet.money = CommonManager.GoldRateSToC(XiaZhuGet.money);
                    XiaZhuGet.m_iMeZhongZhu = CommonManager.GoldRateSToC(XiaZhuGet.m_iMeZhongZhu);
                    CommonManager.GoldRateSToCArray(XiaZhuGet.m_iMaxZhu);
                    CommonManager.GoldRateSToCArray(XiaZhuGet.m_iQuYuZhu);
                    CommonManager.GoldRateSToCArray(XiaZhuGet.m_iAIMoney);

                    TotalBetNums = XiaZhuGet.m_iQuYuZhu;
                    m_iMaxZhu = XiaZhuGet.m_iMaxZhu;

                    if (XiaZhuGet.money <= 0)
                    {
                        break;
                    }
                    List<string> list = new List<string>();
                    // Only one chip object is created, named by the first and largest
                    // denomination. For example, with ChouMa {10, 50, 100, 500, 1000} and money
                    // 1500 the list is ["1000", "500"], and one "1000" chip is drawn.
                    GetBetNumPrefabNameList(XiaZhuGet.money, list);
                    if (list.Count > 0)
                    {
                        if (XiaZhuGet.station == MyUserInfo.iDeskStation)
                        {
                            // Only bets from the local station add to m_XiaZhu, indexed by the
                            // message's area type.
                            m_XiaZhu[XiaZhuGet.type] += XiaZhuGet.money;
                            m_GameUIManager.CreateChouMaObject(list[0], XiaZhuGet.type, true, true);
                        }
                        else
                        {
                            m_GameUIManager.CreateChouMaObject(list[0], XiaZhuGet.type, false, true);
                        }
                    }
                    else
                    {

                        Debug.LogError("下注数错误：" + XiaZhuGet.money);
                    }

                    // The cap passed to the bet buttons is the largest single area limit. For
                    // example, limits {200, 500, 0, …} give 500, while _money is the local total
                    // across all eight areas.
                    long xiazhuMaxZhu = 0;
                    for (int i = 0; i < XiaZhuGet.m_iMaxZhu.Length; i++)
                    {
                        if (xiazhuMaxZhu < XiaZhuGet.m_iMaxZhu[i])
                        {
                            xiazhuMaxZhu = XiaZhuGet.m_iMaxZhu[i];
                        }
                    }
                    long _money = 0;
                    for (int i = 0; i < m_XiaZhu.Length; i++)
                    {
                        _money += m_XiaZhu[i];
                    }
                    // Buttons are not refreshed while there is no banker or while the local player
                    // is the banker.
                    if (ZhuangUser != null && ZhuangUser.uiUserID != MyUserInfo.uiUserID)
                    {
                        m_GameUIManager.SetChouMaBetButtonIsEnable(_money, MyUserInfo.iMoney, xiazhuMaxZhu);
                    }
                }
                break;
            // Reveals the cards. Card bytes are widened into an int array for the box, betting is
            // disabled and the background music stops.
            case 131:
                {
                    Debug.Log("@@@开牌了 ");
                    Game_10301800.tagKaiPai kaiPaiMsg = DataParse.BytesToStruct<Game_10301800.tagKaiPai>(mainMsg);
                    CurrentGameState = Game_10301800.GAME_STATE.GS_PLAY_GAME;
                    m_GameUIManager.SetChouMaBetButtonIsDisable();

                    int[] cardDatas = new int[kaiPaiMsg.pai.Length];
                    for (int i = 0; i < cardDatas.Length; i++)
                    {
                        cardDatas[i] = kaiPaiMsg.pai[i];
                    }

                    if (m_GameUIManager.BP_Box)
                    {
                        m_GameUIManager.BP_Box.ShowBox(cardDatas, 0);
                    }
                    m_GameUIManager.Audio_GameBG.Stop();

                }
                break;
            // Stores the converted settlement and raises IsJieSuan. GameEnd is started from here
            // only when BP_Box.IsBreakLine is set.
            case 136:
                {
                    Debug.Log("@@@显示结算框 ");
                    Game_10301800.tagJieSuan js = DataParse.BytesToStruct<Game_10301800.tagJieSuan>(mainMsg);
                    js.m_iZhuangFen = CommonManager.GoldRateSToC(js.m_iZhuangFen);
                    js.m_iXianFen = CommonManager.GoldRateSToC(js.m_iXianFen);
                    js.m_iUserFen = CommonManager.GoldRateSToC(js.m_iUserFen);
                    js.m_iNtWin = CommonManager.GoldRateSToC(js.m_iNtWin);
                    js.zhuangMoney = CommonManager.GoldRateSToC(js.zhuangMoney);
                    CurrentGameState = Game_10301800.GAME_STATE.GS_WAIT_NEXT;
                    JieSuanMsg = js;
                    IsJieSuan = true;

                    if (m_GameUIManager.BP_Box.IsBreakLine)
                    {
                        StartCoroutine(GameEnd());
                    }
                }
                break;
            // Round wait. The clock runs only for a positive free time, and the waiting list and
            // banker panel are redrawn.
            case 132:
                {
                    Debug.Log("@@@等待消息 ");
                    Game_10301800.tagDengDai dengdai = DataParse.BytesToStruct<Game_10301800.tagDengDai>(mainMsg);
                    dengdai.m_iNtWin = CommonManager.GoldRateSToC(dengdai.m_iNtWin);
                    CurrentGameState = Game_10301800.GAME_STATE.GS_WAIT_NEXT;
                    if (TimeTypes.m_iFreeTime > 0)
                    {
                        m_GameUIManager.StartClock(TimeTypes.m_iFreeTime, null);
                    }
                    WaitZhuangStations = dengdai.zhuangstation;
                    WaitZhuangNum = dengdai.zhuangstation[180];
					IsGameBegin = false;
                    // Skipped while the counter is -1, the value message 133 sets when a banker
                    // takes over from none.
                    if (m_iNTju >= 0)
                    {
                        m_iNTju = dengdai.m_iZhuangBaShu;
                        m_iNTwin = dengdai.m_iNtWin;
                    }
                    m_GameUIManager.RefleshShangZhuangList();
                    m_GameUIManager.ShowZhuangInfo();
                    m_GameUIManager.BP_Box.HideBox();
                }
                break;
            // Banker change. The waiting list is replaced first, and the old station is kept so
            // that a banker arriving after none can be detected.
            case 133:
                {
                    Debug.Log("@@@上庄消息 ");
                    Game_10301800.tagShangZhuang sz = DataParse.BytesToStruct<Game_10301800.tagShangZhuang>(mainMsg);
                    CommonManager.GoldRateSToCArray(sz.m_iMaxZhu);
                    sz.zhuangMoney = CommonManager.GoldRateSToC(sz.zhuangMoney);
                    WaitZhuangStations = sz.zhuangstation;
                    WaitZhuangNum = sz.zhuangstation[180];

                    int oldSation = m_iNowNTstation;
                    m_iNowNTstation = sz.m_iNowNtStation;

                    // When the previous station was negative (no banker), the round count and
                    // result restart at -1 and 0.
                    if (sz.m_iNowNtStation >= 0)
                    {
                        m_iNowNTstation = sz.m_iNowNtStation;
                        if (oldSation < 0)
                        {
                            m_iNTju = -1;
                            m_iNTwin = 0;
                        }
                    }
                    if (sz.m_iNowNtStation != -1)
                    {

                        // GetUserByStation is called only when the banker's seat changes. If that
                        // happens during GS_SEND_CARD, the bet buttons and the hidden teams are
                        // refreshed at once.
                        if (ZhuangUser == null || ZhuangUser.iDeskStation != sz.m_iNowNtStation)
                        {
                            ZhuangUser = GetUserByStation(sz.m_iNowNtStation);
                            if (ZhuangUser == null)
                            {
                                Debug.LogError("找不到庄家！！");
                            }
                            else if (CurrentGameState == Game_10301800.GAME_STATE.GS_SEND_CARD)
                            {
                                long xiazhuMaxZhu = 0;
                                for (int i = 0; i < sz.m_iMaxZhu.Length; i++)
                                {
                                    if (xiazhuMaxZhu < sz.m_iMaxZhu[i])
                                    {
                                        xiazhuMaxZhu = sz.m_iMaxZhu[i];
                                    }
                                }
                                long _money = 0;
                                for (int i = 0; i < m_XiaZhu.Length; i++)
                                {
                                    _money += m_XiaZhu[i];
                                }
                                if (ZhuangUser != null && ZhuangUser.uiUserID != MyUserInfo.uiUserID)
                                {
                                    m_GameUIManager.SetChouMaBetButtonIsEnable(_money, MyUserInfo.iMoney, xiazhuMaxZhu);
                                }
                                m_GameUIManager.ShowAllHideTeam(true);
                            }
                        }
                    }
                    else
                    {
                        ZhuangUser = null;
                    }

                    m_GameUIManager.RefleshShangZhuangList();

                    // The banker's money is overwritten with the message value after the list
                    // refresh and before the panel is redrawn.
                    if (ZhuangUser != null)
                    {
                        ZhuangUser.iMoney = sz.zhuangMoney;
                    }
                    m_GameUIManager.ShowZhuangInfo();
                }
                break;
            // Round start. Timers, limits and banker data are taken from the message, and the
            // state switches to GS_SEND_CARD.
            case 134:
                {
                    Debug.Log("@@@客户端收到百家乐开始消息 ");
                    Game_10301800.tagBeginData msg = DataParse.BytesToStruct<Game_10301800.tagBeginData>(mainMsg);
                    msg.m_iShangZhuangLimit = CommonManager.GoldRateSToC(msg.m_iShangZhuangLimit);
                    msg.iMaxNote = CommonManager.GoldRateSToC(msg.iMaxNote);
                    CommonManager.GoldRateSToCArray(msg.m_iNTdata);
                    CommonManager.GoldRateSToCArray(msg.m_iMaxZhu);

                    TimeTypes.m_iXiaZhuTime = msg.m_iXiaZhuTime;
                    TimeTypes.m_iKaiPaiTime = msg.m_iKaiPaiTime;
                    TimeTypes.m_iFreeTime = msg.m_iFreeTime;

                    m_iNowNTstation = msg.m_iNowNtStation;
                    m_iMaxNote = msg.iMaxNote;
                    m_iMaxZhu = msg.m_iMaxZhu;
                    m_XiaZhu = new long[8];	// 自己各区域下注

                    // Element 2 of m_iNTdata is used as the banker's result, the same index
                    // SetGameStation reads.
                    m_iNTwin = msg.m_iNTdata[2];
                    m_iNTju = msg.m_iZhuangBaShu;
                    m_iLimitMoney = msg.m_iShangZhuangLimit;
                    CurrentGameState = Game_10301800.GAME_STATE.GS_SEND_CARD;

                    BeginDataMsg = msg;

                    // A positive iDiscardTime takes the animation path instead. The betting clock,
                    // button refresh and banker redraw are then skipped for this message.
                    if (msg.iDiscardTime > 0)
                    {
                        m_GameUIManager.PlayerXP_Animations();
                    }
                    else
                    {
                        if (msg.m_iXiaZhuTime > 0)
                        {
                            m_GameUIManager.StartClock(msg.m_iXiaZhuTime, null);
                        }
                        long xiazhuMaxZhu = 0;
                        for (int i = 0; i < msg.m_iMaxZhu.Length; i++)
                        {
                            if (xiazhuMaxZhu < msg.m_iMaxZhu[i])
                            {
                                xiazhuMaxZhu = msg.m_iMaxZhu[i];
                            }
                        }
                        long _money = 0;
                        for (int i = 0; i < m_XiaZhu.Length; i++)
                        {
                            _money += m_XiaZhu[i];
                        }
                        if (ZhuangUser != null && ZhuangUser.uiUserID != MyUserInfo.uiUserID)
                        {
                            m_GameUIManager.SetChouMaBetButtonIsEnable(_money, MyUserInfo.iMoney, xiazhuMaxZhu);
                        }
                        m_GameUIManager.ShowAllHideTeam(true);
                        m_GameUIManager.ShowZhuangInfo();
                    }
                    // The background music stops while sound 80 plays. Its callback restarts the
                    // music looping at the volume from GameSet.
                    m_GameUIManager.Audio_GameBG.Stop();
                    m_GameUIManager.PlayGameSound(80, 2.0f, delegate()
                    {
                        m_GameUIManager.Audio_GameBG.volume = GameSet.BGMusicVolume;
                        m_GameUIManager.Audio_GameBG.loop = true;
                        m_GameUIManager.Audio_GameBG.Play();
                    });
                }
                break;
            // No banker. The banker is cleared, the station is set to -1 and the panel offering to
            // become banker is shown.
            case 135:
                {
                    Debug.Log("@@@收到无庄等待消息 ");
                    Game_10301800.tagDengDai wuzhuang = DataParse.BytesToStruct<Game_10301800.tagDengDai>(mainMsg);
                    wuzhuang.m_iNtWin = CommonManager.GoldRateSToC(wuzhuang.m_iNtWin);
                    CurrentGameState = Game_10301800.GAME_STATE.GS_WAIT_AGREE;
                    ZhuangUser = null;
                    m_iNowNTstation = -1;
                    m_iNTju = wuzhuang.m_iZhuangBaShu;
                    m_iNTwin = wuzhuang.m_iNtWin;

                    m_GameUIManager.ShowZhuangInfo();
                    m_GameUIManager.ShowShangXiaZhuang(true);
                }
                break;
            // Resync data. OnSetGameData converts its money fields itself.
            case 137:
                {
                    Debug.Log("@@@断线重连时申请游戏数据消息 ");
                    Game_10301800.tagChongLian msg = DataParse.BytesToStruct<Game_10301800.tagChongLian>(mainMsg);
                    OnSetGameData(msg);
                }
                break;
            case 300:
                {
                    Debug.Log("@@@发送玩家列表 ");
                    Game_10301800.UserListMsg msg = DataParse.BytesToStruct<Game_10301800.UserListMsg>(mainMsg);
                }
                break;

        } //end switch   

    }


    public override void Action_RefleshUserInfo(SUserBaseInfo user)
    {
        if (user.uiUserID == MyUserInfo.uiUserID)
        {
            m_GameUIManager.UILbl_MyWalletMoney.text = MyUserInfo.iMoney.ToString();
        }
        else if (ZhuangUser != null && user.uiUserID == ZhuangUser.uiUserID)
        {
            m_GameUIManager.ShowZhuangInfo();
        }
    }

    public void Action_RefleshMyMoney(SUserBaseInfo user)
    {
        if (user.uiUserID == MyUserInfo.uiUserID)
        {
            m_GameUIManager.UILbl_MyWalletMoney.text = MyUserInfo.iMoney.ToString();
        }
        else if (ZhuangUser != null && user.uiUserID == ZhuangUser.uiUserID)
        {
            ZhuangUser = user;
            m_GameUIManager.ShowZhuangInfo();
        }
    }

    /// <summary>
    /// Applies the ID 2 snapshot: it converts money arrays, sets the state, banker counters and
    /// chip denominations, and then fills the table according to m_bGameStation.
    /// </summary>
    void SetGameStation(byte[] mainMsg)
    {
        Game_10301800.tagChongLian chongliancs = DataParse.BytesToStruct<Game_10301800.tagChongLian>(mainMsg);

        CommonManager.GoldRateSToCArray(chongliancs.iMaxZhu);
        CommonManager.GoldRateSToCArray(chongliancs.m_iQuYuZhu);
        CommonManager.GoldRateSToCArray(chongliancs.m_iMeZhu);
        CommonManager.GoldRateSToCArray(chongliancs.m_iNTdata);
        CommonManager.GoldRateSToCArray(chongliancs.mChouMaArray);
        chongliancs.iMaxNote = CommonManager.GoldRateSToC(chongliancs.iMaxNote);
        chongliancs.m_iShangZhuangLimit = CommonManager.GoldRateSToC(chongliancs.m_iShangZhuangLimit);

        // Enum.Parse accepts the numeric string, so the raw station byte becomes the enum value
        // even if the enum defines no name for it.
        CurrentGameState = (Game_10301800.GAME_STATE)System.Enum.Parse(typeof(Game_10301800.GAME_STATE), chongliancs.m_bGameStation.ToString());
        Debug.Log("游戏状态： " + CurrentGameState);

        m_iNowNTstation = chongliancs.m_iNowNtStation;
        m_iNTju = chongliancs.m_iNowJuShu;
        m_iNTwin = chongliancs.m_iNTdata[2];
        // The chip UI is refreshed and rebuilt after ChouMa is set, so it uses the new
        // denominations. Betting stays disabled until a later message enables it.
        ChouMa = chongliancs.mChouMaArray;
        m_GameUIManager.RefreshChouMaNum();
        m_GameUIManager.SetChouMaBetButtonIsDisable();
        m_GameUIManager.InitChouMaGameObject();
        // Stations 0, 1 and 23 copy the same timer, history and banker fields. Stations 20 and 22
        // only send SendGameData(180, 137), and the detailed data for them is applied from case
        // 137 of HandleData.
        switch (chongliancs.m_bGameStation)
        {
            case 0:
            case 1:
                {
                    //设置状态

                    IsGameBegin = false;
                    Debug.Log("等待东家设置状态 或者 等待同意设置");
                    TimeTypes.m_iXiaZhuTime = chongliancs.m_iXiaZhuTime;
                    TimeTypes.m_iKaiPaiTime = chongliancs.m_iKaiPaiTime;
                    TimeTypes.m_iFreeTime = chongliancs.m_iFreeTime;
                    TimeTypes.m_iSendInterval = chongliancs.m_iSendInterval;
                    TimeTypes.m_iSendCardTime = chongliancs.m_iSendCardTime;
                    m_iResultInfoArea = chongliancs.m_iResultInfoArea;
                    CanShangZhuangMoney = chongliancs.m_iShangZhuangLimit;
                    WaitZhuangStations = chongliancs.zhuangstation;
                    WaitZhuangNum = chongliancs.zhuangstation[180];
                    // A station of -1 means no banker, and ZhuangUser is left as it was.
                    if (chongliancs.m_iNowNtStation != -1)
                    {
                        if (ZhuangUser == null || ZhuangUser.iDeskStation != chongliancs.m_iNowNtStation)
                        {
                            ZhuangUser = GetUserByStation(chongliancs.m_iNowNtStation);
                            if (ZhuangUser == null)
                            {
                                Debug.LogError("找不到庄家！！");
                            }
                        }
                    }

                    m_GameUIManager.RefleshShangZhuangList();
                    m_GameUIManager.ShowZhuangInfo();
                    m_GameUIManager.RefleshLuZiList(chongliancs.objGameStatisInfo);

                    // m_iSYTime drives the clock only when it is positive. A zero or negative
                    // value starts no clock.
                    if (chongliancs.m_iSYTime > 0)
                    {
                        m_GameUIManager.StartClock(chongliancs.m_iSYTime, null);
                    }
                }
                break;
            case 20:
                {
                    //请求当前游戏数据
                    SendGameData(180, 137);
                    IsGameBegin = true;
                }
                break;
            case 22:
                {
                    SendGameData(180, 137);
                    IsGameBegin = true;
                }
                break;
            case 23:
                {
                    IsGameBegin = false;
                    TimeTypes.m_iXiaZhuTime = chongliancs.m_iXiaZhuTime;
                    TimeTypes.m_iKaiPaiTime = chongliancs.m_iKaiPaiTime;
                    TimeTypes.m_iFreeTime = chongliancs.m_iFreeTime;
                    TimeTypes.m_iSendInterval = chongliancs.m_iSendInterval;
                    TimeTypes.m_iSendCardTime = chongliancs.m_iSendCardTime;
                    m_iResultInfoArea = chongliancs.m_iResultInfoArea;
                    CanShangZhuangMoney = chongliancs.m_iShangZhuangLimit;
                    WaitZhuangStations = chongliancs.zhuangstation;
                    WaitZhuangNum = chongliancs.zhuangstation[180];
                    if (chongliancs.m_iNowNtStation != -1)
                    {
                        if (ZhuangUser == null || ZhuangUser.iDeskStation != chongliancs.m_iNowNtStation)
                        {
                            ZhuangUser = GetUserByStation(chongliancs.m_iNowNtStation);
                            if (ZhuangUser == null)
                            {
                                Debug.LogError("找不到庄家！！");
                            }
                        }
                    }
                    m_GameUIManager.RefleshShangZhuangList();
                    m_GameUIManager.ShowZhuangInfo();
                    m_GameUIManager.RefleshLuZiList(chongliancs.objGameStatisInfo);

                    if (chongliancs.m_iSYTime > 0)
                    {
                        m_GameUIManager.StartClock(chongliancs.m_iSYTime, null);
                    }
                }
                break;
            default:
                Debug.LogError("状态错误！");
                break;
        }

    }
    /// <summary>
    /// Rebuilds a round in progress from a tagChongLian. Station 20 restores betting with its bets
    /// and buttons, and station 22 restores bets and shows the open cards. Other station values
    /// change nothing. ChouMa is not taken from this message, so chips use the denominations from
    /// SetGameStation.
    /// </summary>
    private void OnSetGameData(Game_10301800.tagChongLian msg)
    {
        CommonManager.GoldRateSToCArray(msg.iMaxZhu);
        CommonManager.GoldRateSToCArray(msg.m_iQuYuZhu);
        CommonManager.GoldRateSToCArray(msg.m_iMeZhu);
        CommonManager.GoldRateSToCArray(msg.m_iNTdata);
        msg.iMaxNote = CommonManager.GoldRateSToC(msg.iMaxNote);
        msg.m_iShangZhuangLimit = CommonManager.GoldRateSToC(msg.m_iShangZhuangLimit);

        if (msg.m_bGameStation == 20)//当前游戏数据下注状态
        {
            Debug.Log("下注状态");
            CurrentGameState = Game_10301800.GAME_STATE.GS_SEND_CARD;
            TimeTypes.m_iXiaZhuTime = msg.m_iXiaZhuTime;
            TimeTypes.m_iKaiPaiTime = msg.m_iKaiPaiTime;
            TimeTypes.m_iFreeTime = msg.m_iFreeTime;
            TimeTypes.m_iSendInterval = msg.m_iSendInterval;
            TimeTypes.m_iSendCardTime = msg.m_iSendCardTime;
            m_iResultInfoArea = msg.m_iResultInfoArea;
            m_iNTju = msg.m_iZhuangBaShu;
            m_iLimitMoney = msg.m_iShangZhuangLimit;
            m_iMaxZhu = msg.iMaxZhu;
            m_iMaxNote = msg.iMaxNote;

            if (msg.m_iSYTime > 0)
            {
                m_GameUIManager.StartClock(msg.m_iSYTime, null);
            }
            WaitZhuangStations = msg.zhuangstation;
            WaitZhuangNum = msg.zhuangstation[180];

            TotalBetNums = msg.m_iQuYuZhu;
            // Copied element by element into the existing array, so m_iMeZhu must have at least as
            // many entries as m_XiaZhu (8).
            for (int i = 0; i < m_XiaZhu.Length; i++)
            {
                m_XiaZhu[i] = msg.m_iMeZhu[i];
            }

            // With a banker present, buttons are refreshed whether or not the banker changed. A
            // new banker also re-shows the hidden teams.
            if (msg.m_iNowNtStation != -1)
            {
                long xiazhuMaxZhu = 0;
                for (int i = 0; i < msg.iMaxZhu.Length; i++)
                {
                    if (xiazhuMaxZhu < msg.iMaxZhu[i])
                    {
                        xiazhuMaxZhu = msg.iMaxZhu[i];
                    }
                }
                long _money = 0;
                for (int i = 0; i < m_XiaZhu.Length; i++)
                {
                    _money += m_XiaZhu[i];
                }
                if (ZhuangUser == null || ZhuangUser.iDeskStation != msg.m_iNowNtStation)
                {
                    ZhuangUser = GetUserByStation(msg.m_iNowNtStation);
                    if (ZhuangUser == null)
                    {
                        Debug.LogError("找不到庄家！！");
                    }
                    else
                    {
                        if (ZhuangUser != null && ZhuangUser.uiUserID != MyUserInfo.uiUserID)
                        {
                            m_GameUIManager.SetChouMaBetButtonIsEnable(_money, MyUserInfo.iMoney, xiazhuMaxZhu);
                        }
                        m_GameUIManager.ShowAllHideTeam(true);
                    }
                }
                else
                {
                    if (ZhuangUser != null && ZhuangUser.uiUserID != MyUserInfo.uiUserID)
                    {
                        Debug.Log("下注状态 实时判断可下注的总数 MyUserInfo.iMoney:" + MyUserInfo.iMoney + "  _money:" + _money + "   _MaxZhu:" + xiazhuMaxZhu);
                        m_GameUIManager.SetChouMaBetButtonIsEnable(_money, MyUserInfo.iMoney, xiazhuMaxZhu);
                    }
                }

            }
            m_GameUIManager.RefleshShangZhuangList();
            m_GameUIManager.ShowZhuangInfo();
            m_GameUIManager.RefleshLuZiList(msg.objGameStatisInfo);
            CanShangZhuangMoney = msg.m_iShangZhuangLimit;

            // Redraws chips for the first seven areas: the local share is m_XiaZhu, and the
            // others' share is the area total minus it. For example, with ChouMa {10, 50, 100,
            // 500, 1000}, a total of 300 and an own bet of 100 give ["100"] as own chips and
            // ["100", "100"] as others' chips.
            for (int i = 0; i < 7; i++)
            {
                List<string> list1 = new List<string>();
                GetBetNumPrefabNameList(m_XiaZhu[i], list1);
                for (int j = 0; j < list1.Count; j++)
                {
                    m_GameUIManager.CreateChouMaObject(list1[j], i, true, false);
                }

                List<string> list2 = new List<string>();
                GetBetNumPrefabNameList(msg.m_iQuYuZhu[i] - m_XiaZhu[i], list2);
                for (int j = 0; j < list2.Count; j++)
                {
                    m_GameUIManager.CreateChouMaObject(list2[j], i, false, false);
                }
            }

        }
        else if (msg.m_bGameStation == 22)//这个正在开牌了
        {
            Debug.Log("开牌状态");
            CurrentGameState = Game_10301800.GAME_STATE.GS_PLAY_GAME;
            TimeTypes.m_iXiaZhuTime = msg.m_iXiaZhuTime;
            TimeTypes.m_iKaiPaiTime = msg.m_iKaiPaiTime;
            TimeTypes.m_iFreeTime = msg.m_iFreeTime;
            TimeTypes.m_iSendInterval = msg.m_iSendInterval;
            TimeTypes.m_iSendCardTime = msg.m_iSendCardTime;
            m_iResultInfoArea = msg.m_iResultInfoArea;
            m_iNTju = msg.m_iZhuangBaShu;
            m_iLimitMoney = msg.m_iShangZhuangLimit;
            WaitZhuangStations = msg.zhuangstation;
            WaitZhuangNum = msg.zhuangstation[180];
            TotalBetNums = msg.m_iQuYuZhu;
            for (int i = 0; i < m_XiaZhu.Length; i++)
            {
                m_XiaZhu[i] = msg.m_iMeZhu[i];
            }

            if (msg.m_iNowNtStation != -1)
            {
                if (ZhuangUser == null || ZhuangUser.iDeskStation != msg.m_iNowNtStation)
                {
                    ZhuangUser = GetUserByStation(msg.m_iNowNtStation);
                    if (ZhuangUser == null)
                    {
                        Debug.LogError("找不到庄家！！");
                    }
                    else
                    {
                        long xiazhuMaxZhu = 0;
                        for (int i = 0; i < msg.iMaxZhu.Length; i++)
                        {
                            if (xiazhuMaxZhu < msg.iMaxZhu[i])
                            {
                                xiazhuMaxZhu = msg.iMaxZhu[i];
                            }
                        }
                        long _money = 0;
                        for (int i = 0; i < m_XiaZhu.Length; i++)
                        {
                            _money += m_XiaZhu[i];
                        }
                        if (ZhuangUser != null && ZhuangUser.uiUserID != MyUserInfo.uiUserID)
                        {
                            m_GameUIManager.SetChouMaBetButtonIsDisable();
                        }
                        m_GameUIManager.ShowAllHideTeam(true);
                    }
                }
            }
            m_GameUIManager.RefleshShangZhuangList();
            m_GameUIManager.ShowZhuangInfo();
            m_GameUIManager.RefleshLuZiList(msg.objGameStatisInfo);
            CanShangZhuangMoney = msg.m_iShangZhuangLimit;


            for (int i = 0; i < 7; i++)
            {
                List<string> list1 = new List<string>();
                GetBetNumPrefabNameList(m_XiaZhu[i], list1);
                for (int j = 0; j < list1.Count; j++)
                {
                    m_GameUIManager.CreateChouMaObject(list1[j], i, true, false);
                }

                List<string> list2 = new List<string>();
                GetBetNumPrefabNameList(msg.m_iQuYuZhu[i] - m_XiaZhu[i], list2);
                for (int j = 0; j < list2.Count; j++)
                {
                    m_GameUIManager.CreateChouMaObject(list2[j], i, false, false);
                }
            }

            //开牌已经开始
            int[] cardDatas = new int[msg.pai.Length];
            for (int i = 0; i < cardDatas.Length; i++)
            {
                cardDatas[i] = msg.pai[i];
            }
            if (m_GameUIManager.BP_Box)
            {
                m_GameUIManager.BP_Box.ShowLineBox(cardDatas);
            }
        }
    }

    /// <summary>
    /// Waits up to ten one-second ticks for IsJieSuan. If the flag never rises, nothing is applied.
    /// After the win effect and a 1.5 second pause it updates the waiting list, history, balances
    /// and panels, and plays a result sound.
    /// </summary>
    public IEnumerator GameEnd()
    {
        for (int i = 0; i < 10; i++)
        {
            if (IsJieSuan)
            {
                break;
            }
            yield return new WaitForSeconds(1);
        }

        if (IsJieSuan)
        {
            Game_10301800.tagJieSuan msg = JieSuanMsg;

            m_GameUIManager.ShowEffectOfWin(msg.m_iWinQuYu, msg.m_iZhuangFen, msg.m_iUserFen);
            yield return new WaitForSeconds(1.5f);
            m_GameUIManager.HideXiaZhuTeams();

            WaitZhuangStations = msg.zhuangstation;
            WaitZhuangNum = msg.zhuangstation[180];

            bool IsResetLuZhi = true;
            // Writes the result into the first slot that is zero or less. With all 100 slots
            // filled, the history restarts with this result in slot 0.
            for (int i = 0; i < m_iResultInfoArea.Length; i++)
            {
                if (m_iResultInfoArea[i] <= 0)
                {
                    m_iResultInfoArea[i] = msg.iCurWinInfo;
                    IsResetLuZhi = false;
                    break;
                }
            }
            if (IsResetLuZhi)
            {
                m_iResultInfoArea = new int[100];
                m_iResultInfoArea[0] = msg.iCurWinInfo;   // 路子数据
            }

            Debug.Log("本次路子：" + msg.iCurWinInfo);
            m_iNTwin = msg.m_iNtWin;

            m_GameUIManager.RefleshLuZiList(msg.objStatisInfo);
            m_GameUIManager.ShowGameResult(msg.m_iZhuangFen, msg.m_iUserFen);


            // m_iUserFen was already converted in message 136, so it is added to the wallet in
            // client units.
            MyUserInfo.iMoney += msg.m_iUserFen;
            ShowUserInfo();
            if (ZhuangUser != null)
            {
                ZhuangUser.iMoney = msg.zhuangMoney;
            }

            m_GameUIManager.ShowZhuangInfo();
            m_GameUIManager.RefleshShangZhuangList();

            // Cleared before the sound choice so that the next settlement can raise the flag
            // again.
            IsJieSuan = false;
            // Checked in order: index 6 first, then 0 (refined by 2), then 3 (refined by 5). The
            // first match wins, and no sound plays when none match.
            if (msg.m_iWinQuYu[6] == g_arrAreaBase[6]) // 和
            {
                GameUIManager_10301800.Instance.PlayGameSound(8);
                GameUIManager_10301800.Instance.BP_Box.PX_HE.SetActive(true);
            }
            else if (msg.m_iWinQuYu[0] == g_arrAreaBase[0])// 庄赢
            {
                if (msg.m_iWinQuYu[2] == g_arrAreaBase[2]) // 庄对
                {
                    GameUIManager_10301800.Instance.PlayGameSound(3);
                }
                else
                {
                    GameUIManager_10301800.Instance.PlayGameSound(2);
                }
            }
            else if (msg.m_iWinQuYu[3] == g_arrAreaBase[3])// 闲赢
            {
                if (msg.m_iWinQuYu[5] == g_arrAreaBase[5]) // 闲对
                {
                    GameUIManager_10301800.Instance.PlayGameSound(7);
                }
                else
                {
                    GameUIManager_10301800.Instance.PlayGameSound(5);
                }
            }
            JieSuanMsg = new Game_10301800.tagJieSuan();
        }
    }

    /// <summary>
    /// After 30 seconds it logs and sends SendGameData(102, 11). Action_UserSit restarts it by
    /// name.
    /// </summary>
    IEnumerator JoinDeskInterval()
    {
        yield return new WaitForSeconds(30);
        Debug.LogError("搓桌没有成功的时候重新搓桌");
        SendGameData(102, 11);
    }

    // 添加一结果至大路
    public void AddRet2BigRoad(int iHistRet)
    {
        // Zero, negative and 3 are ignored. A repeat of the last value moves down the current
        // column, and a different value opens the next column at row 0. For example, 1, 1, 2 fill
        // (0,0)=1, (0,1)=1 and (1,0)=2.
        if (iHistRet <= 0 || iHistRet == 3)
            return;

        // The current cell is zero only before the first accepted result, because every later
        // write lands on the new current cell.
        int walk = m_arryBigRoadInfo[m_iIndexBRX * 56 + m_iIndexBRY];
        if (walk == 0)			// 还没有
        {
            m_arryBigRoadInfo[m_iIndexBRX * 56 + m_iIndexBRY] = iHistRet;
        }
        else if (walk == iHistRet)
        {
            m_iIndexBRY++;

            // Once a column reaches 56 rows, further repeats are counted in the index but not
            // written.
            if (m_iIndexBRY >= 56)
                return;

            m_arryBigRoadInfo[m_iIndexBRX * 56 + m_iIndexBRY] = iHistRet;
        }
        else					// 换边
        {
            m_iIndexBRX++;

            // Once 56 columns are used, every later change of side is ignored. The column index
            // stays on the last column of the grid.
            if (m_iIndexBRX >= 56)
            {
                m_iIndexBRX = 55;
                return;
            }

            m_iIndexBRY = 0;

            m_arryBigRoadInfo[m_iIndexBRX * 56 + m_iIndexBRY] = iHistRet;
        }
    }

    /// <summary>
    /// The local record is preferred when its station matches and its iUserState is not 4.
    /// Otherwise the first seat with that station and a state other than 4 is returned, or null
    /// when none matches.
    /// </summary>
    public SUserBaseInfo GetUserByStation(int nDeskStation)
    {
        if (MyUserInfo.iUserState != 4 && nDeskStation == MyUserInfo.iDeskStation)
        {
            return MyUserInfo;
        }


        for (int i = 0; i < UserInfos.Length; i++)
        {
            SUserBaseInfo user = UserInfos[i];
            if (user != null && user.iDeskStation == nDeskStation && user.iUserState != 4)
            {
                return user;
            }
        }

        return null;
    }


    /// <summary>
    /// Splits betNum into chip names greedily, largest denomination first, and recurses on the
    /// remainder. For example, with ChouMa {10, 50, 100, 500, 1000}, 1730 gives 1000, 500, 100,
    /// 100, 10, 10, 10. A remainder below ChouMa[0], including zero or a negative value, adds
    /// nothing.
    /// </summary>
    public void GetBetNumPrefabNameList(long betNum, List<string> prefabNameList)
    {
        if (betNum >= ChouMa[4])
        {
            long num = betNum / ChouMa[4];
            long mod = betNum % ChouMa[4];
            for (int i = 0; i < num; i++)
            {

                prefabNameList.Add(ChouMa[4].ToString());
            }
            GetBetNumPrefabNameList(mod, prefabNameList);
        }
        else if (betNum >= ChouMa[3])
        {
            long num = betNum / ChouMa[3];
            long mod = betNum % ChouMa[3];
            for (int i = 0; i < num; i++)
            {
                prefabNameList.Add(ChouMa[3].ToString());
            }
            GetBetNumPrefabNameList(mod, prefabNameList);
        }
        else if (betNum >= ChouMa[2])
        {
            long num = betNum / ChouMa[2];
            long mod = betNum % ChouMa[2];
            for (int i = 0; i < num; i++)
            {

                prefabNameList.Add(ChouMa[2].ToString());
            }
            GetBetNumPrefabNameList(mod, prefabNameList);
        }
        else if (betNum >= ChouMa[1])
        {
            long num = betNum / ChouMa[1];
            long mod = betNum % ChouMa[1];
            for (int i = 0; i < num; i++)
            {
                prefabNameList.Add(ChouMa[1].ToString());
            }
            GetBetNumPrefabNameList(mod, prefabNameList);
        }
        else if (betNum >= ChouMa[0])
        {
            long num = betNum / ChouMa[0];
            long mod = betNum % ChouMa[0];
            for (int i = 0; i < num; i++)
            {
                prefabNameList.Add(ChouMa[0].ToString());
            }
            GetBetNumPrefabNameList(mod, prefabNameList);
        }
    }

    public override void Action_ResetBGVolume()
    {
        // Unity's overloaded null check skips the update when the UI manager is missing or
        // destroyed.
        if (m_GameUIManager)
        {
            m_GameUIManager.Audio_GameBG.volume = GameSet.BGMusicVolume;
        }
    }

    #endregion
    #region 单例实现
    public GameManager_10301800()
    {

    }
    
    private static GameManager_10301800 myInstance;

    /// <summary>
    /// Clears the cached instance so that the next Instance access searches the scene again.
    /// </summary>
    private void OnDestroy()
    {
        myInstance = null;
    }

    /// <summary>
    /// Resolved through the UI singleton on every access, so it follows that object's lifetime and
    /// is never cached here.
    /// </summary>
    private GameUIManager_10301800 m_GameUIManager
    {
        get { return GameUIManager_10301800.Instance; }
    }

    /// <summary>
    /// Searches the scene with FindObjectOfType only while the cache is empty. It returns null when
    /// no such component exists.
    /// </summary>
    public static GameManager_10301800 Instance
    {
        get
        {
            if (myInstance == null)
            {
                myInstance = FindObjectOfType(typeof(GameManager_10301800)) as GameManager_10301800;
            }
            return myInstance;
        }
    }
    #endregion
    
    /// <summary>
    /// Plain value struct for timer lengths. Reading TimeTypes elsewhere yields a copy, so changes
    /// must be written through the field.
    /// </summary>
    public struct TimeType
    {
        public int m_iXiaZhuTime;
        public int m_iKaiPaiTime;
        public int m_iFreeTime;
        public int m_iSendInterval;
        public int m_iSendCardTime;
    }
}
