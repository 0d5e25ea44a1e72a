/*
 * Runs the client side of a five-area betting round with a rotating banker. It keeps the seat
 * table, round settings, bet totals, card data and win history, and pushes each change to the
 * GameUIManager_10901800 singleton. On entry, EnterGame fills UserInfos, and a coroutine waits
 * until IsAssetLoadComplete has been set before it sends request 150. The reply arrives in
 * HandleData as ASS_GM_GAME_STATION, and SetGameStation unpacks it by the state byte at the front
 * of the payload. HandleData then follows the round through its assistant IDs: game begin, bet
 * time, each bet, dealing, each area's reveal and the end result, which IEGameEnd shows after a
 * four-second wait. Money fields in parsed messages go through CommonManager's server-to-client
 * gold conversion before they are stored or shown.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Game_10901800;

/// <summary>
/// 游戏管理器
/// </summary>
public class GameManager_10901800 : GameBase
{
    #region 游戏服务器主，子命令定义

    #region 游戏服务器第二入口函数参数定义

    #region 服务器命令结构定义
    // 游戏状态: 请求 / 恢复
    public const int ASS_GM_GAME_STATION = 2;

    /// 发牌工程
    /// 所有玩家发牌
    public  const int ASS_SEND_ALL_CARD = 54;

    //扣牌成功，开始比牌
    public const int ASS_SEND_CARD_END = 98;

    /// 开牌工程
    /// 开牌（发送结果）
    public const int ASS_CONTINUE_END = 84;

    /// 下注等待
    public const int ASS_XIAZHU_TIME  = 96;

    /// 用户下注
    public const int ASS_GM_NOTE = 106;

    /// 上庄
    public const int ASS_GM_NT = 104;

    /// 有玩家申请下庄
    public const int ASS_NT_XIA_ZHUANG = 108;

    /// <summary>
    /// Received and only logged in HandleData; the banker's seat is taken from the iNtStation
    /// fields of other messages instead.
    /// </summary>
    public const int ASS_GM_IS_NT                       =   62;     //确定庄家的位置

    #endregion

    /// 游戏开始
    public const int ASS_GAME_BEGIN = 51;

    /// 游戏安全结束
    public  const int ASS_GAME_END = ASS_CONTINUE_END;

    #endregion

    #endregion

    /// <summary>
    /// Looked up on every access rather than cached, so every UI call in this class goes through
    /// GameUIManager_10901800.Instance at the time of the call.
    /// </summary>
    private GameUIManager_10901800 m_GameUIManager
    {
        get { return GameUIManager_10901800.Instance; }
    }

    /// <summary>
    /// 每盘是否开始
    /// </summary>
    [HideInInspector]
    public bool IsGameBegin;

    /// <summary>
    /// 每盘倒计时类型
    /// </summary>
    public TimeType TimeTypes;

    /// <summary>
    /// 庄家最少坐庄次数（过X盘，这时，底色显示为红色，解释说明：庄家玩过X盘后，其他玩家可将其踢下座位。）
    /// </summary>
    [HideInInspector]
    public int LeastNtPlay;

    /// <summary>
    /// Three durations taken from each game-station message; BeginTime, XiaZhuTime and EndTime are
    /// handed to StartClock by the begin, bet-time and end handlers.
    /// </summary>
    public struct TimeType
    {
        public int BeginTime;
        public int EndTime;
        public int XiaZhuTime;
    }

    /// <summary>
    /// Win history with four bytes per round; IEGameEnd writes round n at index (n-1)*4, so 288
    /// bytes hold 72 rounds. SetGameStation replaces this array with the one from the station
    /// message.
    /// </summary>
    [HideInInspector]
    public byte[] LuZiIsWin          = new byte[288];            //路子[庄家吃压，闲家1吃压猫，闲家2吃压狗，闲家3吃压乌龟，闲家4吃压兔子]

    /// 路子数量
    [HideInInspector]
    public int LuZiCount;

    /// <summary>
    /// Per-round bet flags kept in the same four-per-round layout as LuZiIsWin and written at the
    /// same offsets by IEGameEnd.
    /// </summary>
    [HideInInspector]
    public byte[] MyLuZi             = new byte[288];            //我的压注

    /// <summary>
    /// One five-card array per area (index 0 to 4), filled from the flat 25-byte card block in the
    /// deal handler or in SetGameStation, and read again when ASS_SEND_CARD_END opens an area.
    /// </summary>
    [HideInInspector]
    public byte[][] CardDatas       = new byte[5][];                //定义五个人的牌数据

    /// 上庄列表
    [HideInInspector]
    public int[] WaitZhuangStations = new int[180];

    /// 上庄人数
    [HideInInspector]
    public int WaitZhuangNum;

    /// <summary>
    /// 最大下注数
    /// </summary>
    [HideInInspector]
    public int MaxXiaZhuNum;
    /// <summary>
    /// Holds the converted maximum bet from ASS_XIAZHU_TIME or from a GS_XIAZHU restore; this
    /// value, not MaxXiaZhuNum, is what is passed to SetChouMaBetButtonIsEnable on those paths.
    /// </summary>
    private long _MaxXiaZhuNum;

    /// <summary>
    /// 庄家坐庄盘数
    /// </summary>
    [HideInInspector]
    public int ZhuangPlayCount;

    /// <summary>
    /// Banker's running result, set from the converted iNtChengJi or iNtWin fields, and reset to
    /// zero when ASS_GM_NT reports a new banker.
    /// </summary>
    [HideInInspector]
    public int ZhuangWinLostMoney;

    /// <summary>
    /// 所有玩家总下注数
    /// </summary>
    [HideInInspector]
    public int AllXiaZhuNum;

    /// <summary>
    /// 我的总下注数
    /// </summary>
    [HideInInspector]
    public int MyXiaZhuNum;

    /// <summary>
    /// 我下注的筹码数量
    /// </summary>
    [HideInInspector]
    public int[] MyBetNums = new int[5];

    /// <summary>
    /// 每个区的总下注
    /// </summary>
    [HideInInspector]
    public int[] TotalBetNums = new int[5];

    /// <summary>
    /// Backing field for CurrentGameState; assigning the property instead also refreshes the UI
    /// timer note.
    /// </summary>
    private GAME_STATE _CurrentGameState;

    /// <summary>
    /// 庄家信息
    /// </summary>
    public SUserBaseInfo ZhuangUser;

    /// <summary>
    /// 是否允许当时上庄
    /// </summary>
    [HideInInspector]
    public bool IsCanShangZhuang;

    /// <summary>
    /// 不可点选的筹码数量
    /// </summary>
    public int DisEnableChouMaCount;

    /// <summary>
    /// 可用筹码
    /// </summary>
    public int[] ChouMa;

    /// <summary>
    /// Polled every frame by DelayRequestGameConfig; until something sets IsAssetLoadComplete to
    /// true, the state request after EnterGame is never sent.
    /// </summary>
    private bool _isAssetLoadComplete = false;

    /// <summary>
    /// Gives MyBetNums a fresh five-slot array when the component wakes, so the per-area indexing
    /// in the bet handler has a valid target before any round starts.
    /// </summary>
    void Awake()
    {
        MyBetNums = new int[5];
    }

    /// <summary>
    /// Write-only switch that releases DelayRequestGameConfig; it has no getter, so other classes
    /// can only raise or clear the flag.
    /// </summary>
    public bool IsAssetLoadComplete
    {
        set
        {
            _isAssetLoadComplete = value;
        }
    }

    /// <summary>
    /// 当前游戏状态
    /// </summary>
    public GAME_STATE CurrentGameState
    {
        get { return _CurrentGameState; }
        set
        {
            _CurrentGameState = value;

            // Runs on every assignment, including assignment of the same state, so each handler
            // that sets the state also updates the timer note shown by the UI manager.
            m_GameUIManager.ShowTimeNoteByGameState(_CurrentGameState);
        }
    }

    private static GameManager_10901800 myInstance;

    /// <summary>
    /// Finds the scene component once with FindObjectOfType and caches it; if none exists, the
    /// search is repeated on each access and null is returned.
    /// </summary>
    public static GameManager_10901800 Instance
    {
        get
        {
            if (myInstance == null)
            {
                myInstance = FindObjectOfType(typeof(GameManager_10901800)) as GameManager_10901800;
            }

            return myInstance;
        }
    }

    public GameManager_10901800()
    {
    }

    void Start()
    {
        // Attaches AssignDefaultFont to this object when it starts.
        gameObject.AddComponent<AssignDefaultFont>();
    }
    #region 游戏返回上层函数出处理

    /// <summary>
    /// 如果玩家已经点击准备出现下面错误：
    /// 
    /// 对战平台服务器信息：玩家已经点击了准备，不能再次发送
    /// 
    /// 那么客户端就不会收到确定状态的信息，玩家就再也不能发送开始信息
    /// 
    /// 只能等到点击下一盘之后才会收到状态信息，这样逻辑就不对了
    /// </summary>
    public override void Action_UserAgree(MSG_GR_R_UserAgree msg)
    {
    }

    public void Action_Join_Queue()
    {
    }

    public void Action_Requeue()
    {
    }

    public override void Action_UserLeft(SUserBaseInfo userInfo)
    {
    }

    public override void Action_LeftGame()
    {
        // Delegates leaving to the base class; no round state is cleared here.
        GameBase_QuitGame();
    }

    public override void Action_NormalChat(MSG_GR_RS_NormalTalk talkMsg)
    {

    }

    public override void Action_UpateExpLevel(MSG_GR_UpdateLevel updateExpLevelInfo)
    {

    }

    public override void Action_ResetBGVolume()
    {
        // The UI manager may not exist yet, so the volume is only applied when the singleton is
        // present.
        if (GameUIManager_10901800.Instance != null)
        {
            GameUIManager_10901800.Instance.Audio_GameBG.volume = GameSet.BGMusicVolume;
        }
    }

    public override void Action_UserSit(SUserBaseInfo userInfo)
    {
        // UserInfos is indexed by desk station, so a later sit on the same station replaces the
        // earlier entry.
        UserInfos[userInfo.iDeskStation] = userInfo;

        if (userInfo.uiUserID == MyUserInfo.uiUserID)
        {
            Debug.Log("自己坐下！！");
            // When the seated user is this client, the same request 150 sent after loading in
            // DelayRequestGameConfig is sent again, and the wallet labels are refreshed.
            SendGameData(150, 1);

            ShowUserInfo();
        }
    }

    /// <summary>
    /// 刚进入游戏获取初始化动作
    /// </summary>
    public override void EnterGame(CRspEnterGameMsgPara msgpaa, SUserBaseInfo[] DeskUsers)
    {
        // A negative result or a non-positive user number ends entry here, before UserInfos is
        // built and before the state request is scheduled.
        if (msgpaa.m_sResult < 0 || msgpaa.m_unUin <= 0)
        {
            Debug.LogError("登录失败！！！ Result=" + msgpaa.m_sResult + " msgpaa.m_unUin=" + msgpaa.m_unUin);
            return;
        }

        MyUserInfo = TSingleton<User>.Instance.UserInfo;
        MyUserInfo.uiUserID = (int)msgpaa.m_unUin;
        MyUserInfo.iDeskNO = msgpaa.m_usDeskIndex;
        MyUserInfo.iDeskStation = msgpaa.m_usDeskStation;
        MyUserInfo.iRoomID = msgpaa.m_usRoomID;
		// The seat table is sized by the room's desk capacity and filled by station, starting with
		// this client and then each non-null desk user.
		UserInfos = new SUserBaseInfo[GameManager.Instance.CurrentRoomInfo.uDeskPeople];
        UserInfos[MyUserInfo.iDeskStation] = MyUserInfo;

        if (DeskUsers != null)
        {
            for (int i = 0, iMax = DeskUsers.Length; i < iMax; i++)
            {
                if (DeskUsers[i] == null)
                {
                    continue;
                }

                UserInfos[DeskUsers[i].iDeskStation] = DeskUsers[i];
            }
        }

        // The state request is deferred to a coroutine so it is not sent before the scene assets
        // report that they have loaded.
        StartCoroutine(DelayRequestGameConfig(msgpaa));
    }

    private IEnumerator DelayRequestGameConfig(CRspEnterGameMsgPara msgpaa)
    {
        // Yields one frame per loop, so the request goes out on the first frame after the flag
        // turns true.
        while (!_isAssetLoadComplete)
        {
            yield return null;
        }

        SendGameData(150, 1);

        ShowUserInfo();
    }

    /// <summary>
    /// 其他玩家进入房间
    /// </summary>
    public override void PlayerEnterRoom(CRspOtherPlayerEnterRoom msgpaa)
    {
        // A negative flag is treated as a failed entry and leaves the seat table untouched.
        if (msgpaa.m_unFlag < 0)
        {
            Debug.LogError("用户坐下错误 " + msgpaa.m_unUin);
            return;
        }

        SUserBaseInfo sUserBaseInfo = new SUserBaseInfo();
        sUserBaseInfo.uiUserID = msgpaa.m_unUin;
        sUserBaseInfo.iRoomID = msgpaa.m_usRoomID;
        sUserBaseInfo.iDeskNO = msgpaa.m_usDeskIndex;
        sUserBaseInfo.iDeskStation = msgpaa.m_usDeskStation;
        // Converted with the same server-to-client gold rate used for every money field, so wallet
        // values compare in one unit with bets and chip values.
        sUserBaseInfo.iMoney = CommonManager.GoldRateSToC(msgpaa.m_unMoney);
        sUserBaseInfo.szNickName = CommonManager.ByteArrayToString(msgpaa.m_szNickName);
        // A sex value of 1 marks the user as a boy; any other value gives false.
        sUserBaseInfo.bBoy = msgpaa.m_usSex == 1 ? true : false;


        // Stored under the reported desk station, replacing whoever was listed there.
        UserInfos[sUserBaseInfo.iDeskStation] = sUserBaseInfo;
    }

    /// <summary>
    /// 其他玩家离开房间
    /// </summary>
    public override void PlayerLeaveRoom(CRspOtherPlayerLeaveRoom msgpaa)
    {
        if (msgpaa.m_unFlag < 0)
        {
            Debug.LogError("用户离开错误 " + msgpaa.m_unUin);
            return;
        }

        // Clears the seat by station only; the user number in the message is used just for the
        // error log.
        UserInfos[msgpaa.m_usDeskStation] = null;
    }

    /// <summary>
    /// 显示用户数据
    /// </summary>
    public void ShowUserInfo()
    {
        // Both labels read MyUserInfo, so they show whatever money value was last written into
        // that object.
        m_GameUIManager.UILbl_MyNickName.text   = GlobleConst.GetUserNickNameUnique(MyUserInfo.szNickName);
        m_GameUIManager.UILbl_MyWalletMoney.text = MyUserInfo.iMoney.ToString();
    }

    public override void Action_UserCut(int deskStation)
    {
        // Disconnection is only logged; no seat or round state changes here.
        Debug.Log("玩家断线了！！");
    }
    #endregion

    #region 游戏逻辑控制
    /// <summary>
    /// 游戏数据处理
    /// </summary>
    public override void HandleData(NetMessageHead headStruct, byte[] mainMsg)
    {
        // Dispatch on the assistant ID; each case parses mainMsg into the struct the server uses
        // for that ID, and IDs with no case are ignored.
        switch (headStruct.dwAssistantID)
        {
            case ASS_GM_GAME_STATION:            //游戏状态(请求 / 恢复)
                {
                    Debug.Log("@@@设置 游戏状态" );
                    // The clock is hidden and all groups reset before SetGameStation, which may
                    // restart the clock with the remaining time from the message.
                    m_GameUIManager.UI_Clock.gameObject.SetActive(false);
                    // 设置玩家组
                    for (int i = 0; i < m_GameUIManager.UIPlayerGroups.Length; i++)
                    {
                        m_GameUIManager.UIPlayerGroups[i].ResetPlayerGroup();
                    }

                    // Set true before parsing; SetGameStation then overwrites it with the
                    // message's flag for the state cases that carry one.
                    IsCanShangZhuang = true;

                    // Any early return inside SetGameStation, such as a missing banker, still lets
                    // the UI refresh below run.
                    SetGameStation(mainMsg);

                    // 游戏场景数据load 完毕
                    GameBase_HideGameLoadingScene();

                    Debug.Log("@@@  LeastNtPlay:" + LeastNtPlay + " CurrentGameState:" + CurrentGameState);

                    // These refreshes run after SetGameStation so they read the chip values,
                    // waiting list, history and banker it has just stored.
                    m_GameUIManager.ShowChouMaBetButton();
                    m_GameUIManager.RefleshShangZhuangList();
                    m_GameUIManager.RefleshLuZiList();
                    m_GameUIManager.ShowZhuangInfo();

                    // Bet buttons are only recalculated when restoring into betting with a known
                    // banker who is not this client.
                    if (CurrentGameState == GAME_STATE.GS_XIAZHU && ZhuangUser != null && ZhuangUser.uiUserID != MyUserInfo.uiUserID)
                    {
                        Debug.Log("@@@@  CurrentGameState:" + CurrentGameState + " ZhuangUser.iMoney：" + ZhuangUser.iMoney +
                            " AllXiaZhuNum:" + AllXiaZhuNum + " MyXiaZhuNum:" + MyXiaZhuNum + " iMoney:" + MyUserInfo.iMoney +
                            " MaxXiaZhuNum:" + _MaxXiaZhuNum);

                        // The last argument here is the fixed 500000 rather than _MaxXiaZhuNum,
                        // and the totals come from AllXiaZhuNum and MyXiaZhuNum as restored in the
                        // GS_XIAZHU case.
                        m_GameUIManager.SetChouMaBetButtonIsEnable(ZhuangUser.iMoney, AllXiaZhuNum, MyXiaZhuNum, MyUserInfo.iMoney, 500000);
                    }

                    Debug.Log("@@@@  BeginTime:" + TimeTypes.BeginTime
                        + "  EndTime:" + TimeTypes.EndTime + "  XiaZhuTime:" + TimeTypes.XiaZhuTime);
                }
                break;

            case ASS_GAME_BEGIN:
                {
                    NGUIDebug.Log("@@@游戏开始 ");
                    // A new round starts in the wait state; the bet and total arrays are replaced
                    // with zeroed ones so amounts from the previous round are not carried over.
                    CurrentGameState = GAME_STATE.GS_WAIT_ARGEE;

                    MyBetNums = new int[5];
                    TotalBetNums = new int[5];

                    // Cleared first so that, if the message names no banker, nothing from the last
                    // round is shown.
                    ZhuangUser = null;


                    // 设置玩家组
                    for (int i = 0; i < m_GameUIManager.UIPlayerGroups.Length; i++)
                    {
                        m_GameUIManager.UIPlayerGroups[i].ResetPlayerGroup();
                    }

                    // The countdown uses the BeginTime stored from the last game-station message.
                    m_GameUIManager.StartClock(TimeTypes.BeginTime, null);

                    m_GameUIManager.PlayGameBeginSound();
                    m_GameUIManager.CreateWaitingAnimation();

                    BeginUpgradeStruct msg = DataParse.BytesToStruct<BeginUpgradeStruct>(mainMsg);

                    // Converted before it is stored, so ZhuangWinLostMoney holds the client gold
                    // unit.
                    msg.iNtChengJi = CommonManager.GoldRateSToC(msg.iNtChengJi);

                    Debug.Log("游戏开始 iPlayLimit:" + msg.iPlayLimit + " iBeenPlayGame:" + msg.iBeenPlayGame +
                        " iNtChengJi:" + msg.iNtChengJi + " bIsCanShangZhuang:" + msg.bIsCanShangZhuang);

                    ZhuangPlayCount = msg.iNtPlayNum;
                    ZhuangWinLostMoney = msg.iNtChengJi;

                    // A station of -1 means no banker. If a station is given but GetUserByStation
                    // finds nobody, the handler returns here, skipping the waiting list,
                    // IsCanShangZhuang, the UI refresh and the money request below.
                    if (msg.iNtStation != -1)
                    {
                        ZhuangUser = GetUserByStation(msg.iNtStation);

                        if (ZhuangUser == null)
                        {
                            NGUIDebug.Log("找不到庄家");
                            return;
                        }
                    }
                    else
                    {
                        ZhuangUser = null;
                        NGUIDebug.Log("找不到庄家");
                    }

                    // The waiting list array is replaced by the message's array, so its length
                    // follows the message struct, not the 180 slots allocated at declaration.
                    WaitZhuangStations = msg.iWaitNtID;
                    WaitZhuangNum = msg.iWaitNtNum;

                    // Only a value of exactly 1 allows applying for banker.
                    IsCanShangZhuang = msg.bIsCanShangZhuang == 1;

                    m_GameUIManager.RefleshShangZhuangList();
                    m_GameUIManager.ShowZhuangInfo();
                    // Asks the shared GameManager for updated user money at the start of each
                    // round.
                    GameManager.Instance.RequestGetUserMoney();
                }
                break;

            case ASS_XIAZHU_TIME:
                {
                    m_GameUIManager.UILbl_NoteTime.text = "下注时间";
                    GameBeginXiaZhu msg = DataParse.BytesToStruct<GameBeginXiaZhu>(mainMsg);

                    // The converted maximum is what later bet-button checks compare against.
                    msg.iMaxNum = CommonManager.GoldRateSToC(msg.iMaxNum);

                    // Setting the state before the rest of the handler updates the timer note
                    // straight away.
                    CurrentGameState = GAME_STATE.GS_XIAZHU;
                    _MaxXiaZhuNum = msg.iMaxNum;

                    m_GameUIManager.CreateXiaZhuAnimation();
                    m_GameUIManager.PlayXiaZhuSound();

                    m_GameUIManager.StartClock(TimeTypes.XiaZhuTime, null);

                    // At the start of betting, totals are passed as zero because no bets have
                    // arrived yet; this uses the banker known before the -1 check below.
                    if (ZhuangUser != null && ZhuangUser.uiUserID != MyUserInfo.uiUserID)
                    {
                        m_GameUIManager.SetChouMaBetButtonIsEnable(ZhuangUser.iMoney, 0, 0, MyUserInfo.iMoney, _MaxXiaZhuNum);
                    }

                    // A banker station of -1 clears the banker after the buttons were set, so
                    // ShowZhuangInfo below shows no banker.
                    if (msg.bZhuangJiaStation == -1)
                    {
                        ZhuangUser = null;
                    }

                    m_GameUIManager.ShowZhuangInfo();

                    Debug.Log("@@@开始下注 iMaxNum:" + msg.iMaxNum);
                }
                break;

            case ASS_GM_NOTE:   //下注
                {
                    GameXiaZhuRsp msg = DataParse.BytesToStruct<GameXiaZhuRsp>(mainMsg);
                    // All three amounts are converted before use, so the area total, the added bet
                    // and the stored totals share one unit.
                    msg.iTotalNote = CommonManager.GoldRateSToC(msg.iTotalNote);
                    msg.iNum = CommonManager.GoldRateSToC(msg.iNum);
                    msg.iCountNote = CommonManager.GoldRateSToC(msg.iCountNote);

                    // itype selects the area (0 to 4) and indexes the UI groups, TotalBetNums and
                    // MyBetNums alike; the total is replaced with the server's figure rather than
                    // summed locally.
                    m_GameUIManager.UIPlayerGroups[msg.itype].ShowTotalBetNum(msg.iTotalNote);
                    TotalBetNums[msg.itype] = msg.iTotalNote;

                    if (msg.bDeskStation == MyUserInfo.iDeskStation)
                    {
                        Debug.Log("msg.itype" + msg.itype + " MyBetNums.Length" + MyBetNums.Length);
                        // Only this client's bets are added to MyBetNums; for example, bets of 100
                        // and then 50 on area 3 leave MyBetNums[3] at 150.
                        MyBetNums[msg.itype] += msg.iNum;
                        m_GameUIManager.UIPlayerGroups[msg.itype].ShowMyBetNum(MyBetNums[msg.itype]);
                    }

                    // A chip object for the single bet amount is created for every bet, whoever
                    // placed it.
                    m_GameUIManager.UIPlayerGroups[msg.itype].CreateChouMaObject(msg.iNum);

                    // 环绕声音
                    if (m_GameUIManager.AudioClip_Chouma != null)
                    {
                        StartCoroutine(m_GameUIManager.UIPlayerGroups[msg.itype].PlayHumanSound(m_GameUIManager.AudioClip_Chouma));
                    }

                    // Without a known banker the handler stops here, after the chip is drawn but
                    // before the bet buttons are recalculated.
                    if (ZhuangUser == null)
                    {
                        Debug.LogError("找不到庄家！！");
                        return;
                    }

                    int myWinMoney = 0;
                    int AllXianXiaZhu = 0;
                    // Sums this client's bets and all area totals; for example, MyBetNums
                    // {0,100,0,50,0} gives 150 and TotalBetNums {0,300,200,50,0} gives 550, and
                    // both go to SetChouMaBetButtonIsEnable with the banker's and this client's
                    // money.
                    for (int i = 0; i < MyBetNums.Length; i++) { myWinMoney += MyBetNums[i]; }
                    for (int i = 0; i < TotalBetNums.Length; i++) { AllXianXiaZhu += TotalBetNums[i]; }
                    if (ZhuangUser != null && ZhuangUser.uiUserID != MyUserInfo.uiUserID)
                    {
                        m_GameUIManager.SetChouMaBetButtonIsEnable(ZhuangUser.iMoney, AllXianXiaZhu, myWinMoney, MyUserInfo.iMoney, _MaxXiaZhuNum);
                    }
                }
                break;

            case ASS_GM_NT:         //申请/取消 庄家
                {
                    GameShangZhuang msg = DataParse.BytesToStruct<GameShangZhuang>(mainMsg);
                    msg.iCountNtNote = CommonManager.GoldRateSToC(msg.iCountNtNote);

                    Debug.Log("@@@游戏选庄结果 isShang:" + msg.shang + " iNtStaton:" + msg.iNtStaton + "  station:" + msg.station);

                    // The waiting list and count always come from this message, whether it reports
                    // an application or a withdrawal.
                    WaitZhuangStations = msg.zhuangstation;
                    WaitZhuangNum = msg.iCountNum;

                    if (msg.iNtStaton != -1)
                    {
                        // Banker data is only reloaded when the seat changes. A new banker gets
                        // the converted iCountNtNote as money and zeroed play count and result,
                        // while the same banker keeps his counters.
                        if (ZhuangUser == null || ZhuangUser.iDeskStation != msg.iNtStaton)
                        {
                            ZhuangUser = GetUserByStation(msg.iNtStaton);

                            if (ZhuangUser == null)
                            {
                                // If the new banker's station has no user, the handler returns
                                // before refreshing the banker display and waiting list.
                                Debug.LogError("找不到庄家！！");
                                return;
                            }

                            ZhuangUser.iMoney = msg.iCountNtNote;

                            ZhuangPlayCount = 0;
                            ZhuangWinLostMoney = 0;
                        }
                    }
                    else
                    {
                        ZhuangUser = null;
                    }


                    m_GameUIManager.ShowZhuangInfo();
                    m_GameUIManager.RefleshShangZhuangList();
                }
                break;

            case ASS_NT_XIA_ZHUANG: //庄家请求下庄
                {
                    NGUIDebug.Log("@@@庄家下庄请求已接受 ");
                    // Only shows a notice; the banker and waiting list are updated by later
                    // messages.
                    m_GameUIManager.ShowTishiNote("您的下庄申请已接收！");
                }
                break;

            case ASS_SEND_ALL_CARD:      //发牌消息
                {
                    NGUIDebug.Log("@@@发牌消息");

                    SendAllCardMsg msg = DataParse.BytesToStruct<SendAllCardMsg>(mainMsg);

                    // The state changes and the clock is hidden before the cards are laid out, and
                    // the bet buttons are disabled at the end of the handler.
                    CurrentGameState = GAME_STATE.GS_FAPAI;

                    m_GameUIManager.UI_Clock.gameObject.SetActive(false);

                    // bCard holds five areas of five cards back to back; area i, card j is at
                    // i*5+j, so area 2's fourth card (j = 3) is byte 13.
                    for (int i = 0; i < 5; i++)
                    {
                        byte[] cards = new byte[5];
                        for (int j = 0; j < 5; j++)
                        {
                            cards[j] = msg.bCard[i * 5 + j];
                        }

                        CardDatas[i] = cards;

                        m_GameUIManager.UIPlayerGroups[i].InitCards(CardDatas[i]);
                    }

                    // The deal animation runs as a coroutine on this component, starting from the
                    // reported desk station with bCardMing.
                    StartCoroutine(m_GameUIManager.PlaySendCardAnimation((int)msg.bDeskStation, msg.bCardMing));

                    m_GameUIManager.SetChouMaBetButtonIsDisable();
                }
                break;

            case ASS_SEND_CARD_END:     //开始比牌
                {
                    // Each reveal message opens one area, chosen by bDeskStation, using the cards
                    // stored by the deal handler.
                    GameBeginKaiPai msg = DataParse.BytesToStruct<GameBeginKaiPai>(mainMsg);

                    NGUIDebug.Log("@@@开牌消息 bCardType:" + msg.bCardType);
                    CurrentGameState = GAME_STATE.GS_KAIPAI;

                    byte[] cardHand = new byte[5];
                    for (int i = 0; i < 3; i++)
                    {
                        cardHand[i] = msg.bCardHand[i];
                    }
                    for (int i = 3; i < 5; i++)
                    {
                        cardHand[i] = msg.bCardPoint[i - 3];
                    }

                    // The three hand cards and two point cards go to KaiPai as separate arrays
                    // together with the stored five cards; the final true is passed here, while
                    // restores pass false.
                    m_GameUIManager.UIPlayerGroups[msg.bDeskStation].KaiPai(msg.bCardHand, msg.bCardPoint, CardDatas[msg.bDeskStation], msg.bCardType, true);
                }
                break;

            case ASS_GAME_END:      //游戏结束
                {
                    Debug.Log("@@@游戏安全结束");

                    GameEndMsg msg = DataParse.BytesToStruct<GameEndMsg>(mainMsg);
                    // Every money field is converted before the state changes, so IEGameEnd works
                    // only with client-unit amounts.
                    msg.iNtChageMoney = CommonManager.GoldRateSToC(msg.iNtChageMoney);
                    msg.iDesktionChageMoney = CommonManager.GoldRateSToC(msg.iDesktionChageMoney);
                    msg.iDesktionFanHuanMoney = CommonManager.GoldRateSToC(msg.iDesktionFanHuanMoney);
                    msg.iNtCountWin = CommonManager.GoldRateSToC(msg.iNtCountWin);
                    msg.iNtCountNote = CommonManager.GoldRateSToC(msg.iNtCountNote);

                    // The state becomes GS_WAIT_NEXT at once, while the result itself appears
                    // after the coroutine's delay.
                    CurrentGameState = GAME_STATE.GS_WAIT_NEXT;

                    StartCoroutine(IEGameEnd(msg));
                }
                break;

            case ASS_GM_IS_NT:      //确定庄家的位置
                {
                    Debug.Log("@@@确定庄家的位置 ");
                }
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// 改变当前玩家金钱
    /// </summary>
    public void Action_RefleshMyMoney(Game_10901800.MSG_GR_R_UserPoint msg)
    {
        // Either branch only redraws from data already held; the label is set from
        // MyUserInfo.iMoney, not from a field of msg.
        if (msg.dwUserID == MyUserInfo.uiUserID)
        {
            m_GameUIManager.UILbl_MyWalletMoney.text = MyUserInfo.iMoney.ToString();
        }
        else if (ZhuangUser != null && msg.dwUserID == ZhuangUser.uiUserID)
        {
            m_GameUIManager.ShowZhuangInfo();
        }
    }

    public override void Action_RefleshUserInfo(SUserBaseInfo user)
    {
        // For this client both the wallet label and the banker panel are redrawn, so the display
        // is right when this client is the banker.
        if (user.uiUserID == MyUserInfo.uiUserID)
        {
            m_GameUIManager.UILbl_MyWalletMoney.text = MyUserInfo.iMoney.ToString();

            m_GameUIManager.ShowZhuangInfo();
        }
        else if (ZhuangUser != null && user.uiUserID == ZhuangUser.uiUserID)
        {
            m_GameUIManager.ShowZhuangInfo();
        }
    }

    private IEnumerator IEGameEnd(GameEndMsg msg)
    {
        // The waiting list and banker play count come from the end message before the end clock
        // starts.
        WaitZhuangStations = msg.iWaitNtID;
        WaitZhuangNum = msg.iWaitNtNum;

        m_GameUIManager.StartClock(TimeTypes.EndTime, null);

        ZhuangPlayCount = msg.iNtCountPlay;

        // Vibrates the handheld device only when this client's converted change is positive.
        if (msg.iDesktionChageMoney > 0)
        {
            Handheld.Vibrate();
        }

        //显示庄家信息
        m_GameUIManager.ShowZhuangInfo();

        // The same four seconds drive the win effects and the wait before ShowGameResult, so the
        // result appears as the effects finish.
        int waitTime = 4;
        if (msg.iNtChageMoney > 0)
        {
            // UI group 0 shows the banker's win effect, and groups 1 to 4 below follow bIsWin[0]
            // to bIsWin[3].
            StartCoroutine(m_GameUIManager.UIPlayerGroups[0].PlayWinEffect(waitTime));
        }

        for (int i = 0; i < msg.bIsWin.Length; i++)
        {
            if (i >= 4)
                break;

            if (msg.bIsWin[i] > 0)
            {
                StartCoroutine(m_GameUIManager.UIPlayerGroups[i + 1].PlayWinEffect(waitTime));
            }  
        }


        // The history cursor is 1-based and wraps from 73 back to 1, so after round 72 the next
        // round overwrites the slot at index 0. For example, LuZiCount 5 writes bytes 16 to 19.
        LuZiCount++;

        if (LuZiCount == 73)
        {
            LuZiCount = 1;
        }
        for (int i = 0; i < msg.bIsWin.Length; i++)
        {
            LuZiIsWin[(LuZiCount - 1) * 4 + i] = msg.bIsWin[i];
        }
        for (int i = 0; i < msg.bIsYaZhu.Length; i++)
        {
            MyLuZi[(LuZiCount - 1) * 4 + i] = msg.bIsYaZhu[i];
        }

        m_GameUIManager.RefleshLuZiList();

        // The banker's money is replaced with the converted total from the message before the
        // display waits for the result.
        if(ZhuangUser != null)
        {
            ZhuangUser.iMoney = msg.iNtCountNote;
        }

        yield return new WaitForSeconds(waitTime);

        m_GameUIManager.ShowGameResult(msg.iNtChageMoney, msg.iDesktionChageMoney);
    }


    /// <summary>
    /// 游戏状态函数
    /// </summary>
    /// <param name="mainMsg"></param>
    private void SetGameStation(byte[] mainMsg)
    {
        // The first payload byte is the state; the same buffer is then parsed whole into the
        // struct for that state.
        byte status = mainMsg[0];

        // Enum.Parse on a numeric string also accepts numbers with no named member, so an unknown
        // state gets through here and falls to the default case below.
        CurrentGameState = (GAME_STATE)System.Enum.Parse(typeof(GAME_STATE), status.ToString());

        Debug.Log("游戏状态： " + CurrentGameState);

        switch (status)
        {
            // The set-game wait and agree wait share one struct and one path, and both mark the
            // round as not started.
            case (int)GAME_STATE.GS_WAIT_SETGAME:
            case (int)GAME_STATE.GS_WAIT_ARGEE: // 同意游戏
                {
                    IsGameBegin = false;
                    Debug.Log("等待东家设置状态 或者 等待同意设置");

                    GameStation_2 msg = DataParse.BytesToStruct<GameStation_2>(mainMsg);

                    msg.iNtWin = CommonManager.GoldRateSToC(msg.iNtWin);
                    msg.zhuangMoney = CommonManager.GoldRateSToC(msg.zhuangMoney);

                    // 改变筹码基础值
                    ChangeMoneyBase(msg.iChouMa);

                    // The three durations are stored on every restore and later drive StartClock
                    // in the begin, bet-time and end handlers.
                    TimeTypes.BeginTime = msg.iBeginTime;
                    TimeTypes.EndTime = msg.iTime;
                    TimeTypes.XiaZhuTime = msg.iXiaZhuTime;

                    LeastNtPlay = msg.iLeastNtPlay;
                    // The history and waiting arrays are replaced by the message's arrays, and
                    // LuZiCount resumes from the server's count so IEGameEnd writes at the right
                    // offset.
                    LuZiIsWin = msg.bIsWin;
                    LuZiCount = msg.iCountBaNum;

                    MyLuZi = msg.bIsYaZhu;
                    WaitZhuangStations = msg.iWaitNtID;
                    WaitZhuangNum = msg.iWaitNtNum;
                    ZhuangPlayCount = msg.iNtCountPlay;
                    ZhuangWinLostMoney = msg.iNtWin;

                    // The chip list is sized by iChouMaNum but copies no more than the message
                    // array holds; for example, iChouMaNum 6 with a five-value array leaves
                    // ChouMa[5] at 0.
                    ChouMa = new int[msg.iChouMaNum];
                    for (int i = 0; i < msg.iChouMaNum; i++)
                    {
                        if (i >= msg.iChouMa.Length)
                        {
                            break;
                        }

                        ChouMa[i] = msg.iChouMa[i];
                    }

                    // Example: with 5 chips of which the last 3 are enabled, DisEnableChouMaCount
                    // is 2.
                    DisEnableChouMaCount = msg.iChouMaNum - msg.iEnableLastChouMaCount;                    

                    if (msg.iShengYuTime > 0)
                    {
                        // Integer division, so a remaining value of 8500 starts the clock at 8; a
                        // value of zero or less starts no clock.
                        m_GameUIManager.StartClock(msg.iShengYuTime / 1000, null);
                    }
                    // As in the other cases, a named station with no user ends SetGameStation
                    // here, so IsCanShangZhuang below keeps the value HandleData set.
                    if (msg.iNtStation != -1)
                    {
                        ZhuangUser = GetUserByStation(msg.iNtStation);
                        
                        if (ZhuangUser == null)
                        {
                            Debug.LogError("找不到庄家！！");
                            return;
                        }

                        ZhuangUser.iMoney = msg.zhuangMoney;
                    }
                    else
                    {
                        ZhuangUser = null;
                    }

                    IsCanShangZhuang = msg.bIsCanShangZhuang == 1;
                }
                break;

            case (int)GAME_STATE.GS_XIAZHU:
                {
                    Debug.Log("下注状态");
                    // Restoring into betting also converts the per-area totals and this client's
                    // bets, because these are used to rebuild chip piles and labels.
                    IsGameBegin = true;

                    GameStation_4 msg = DataParse.BytesToStruct<GameStation_4>(mainMsg);

                    msg.iNtWin = CommonManager.GoldRateSToC(msg.iNtWin);
                    msg.zhuangMoney = CommonManager.GoldRateSToC(msg.zhuangMoney);

                    // 改变筹码基础值
                    ChangeMoneyBase(msg.iChouMa);
                    ChangeMoneyBase(msg.iXiaZhuNum);
                    ChangeMoneyBase(msg.iNoteNum);
                    msg.iAllNote = CommonManager.GoldRateSToC(msg.iAllNote);
                    msg.iPlayerNote = CommonManager.GoldRateSToC(msg.iPlayerNote);


                    TimeTypes.BeginTime = msg.iBeginTime;
                    TimeTypes.EndTime = msg.iTime;
                    TimeTypes.XiaZhuTime = msg.iXiaZhuTime;

                    LeastNtPlay = msg.iLeastNtPlay;
                    LuZiIsWin = msg.bIsWin;
                    LuZiCount = msg.iCountBaNum;

                    MyLuZi = msg.bIsYaZhu;
                    WaitZhuangStations = msg.iWaitNtID;
                    WaitZhuangNum = msg.iWaitNtNum;
                    ZhuangPlayCount = msg.iNtCountPlay;
                    ZhuangWinLostMoney = msg.iNtWin;
                    // The maximum bet is only restored in this state and in the bet-time message.
                    _MaxXiaZhuNum = CommonManager.GoldRateSToC(msg.iMaxNum);
                    Debug.Log("筹码个数：" + msg.iChouMaNum + "，最大筹码：" + _MaxXiaZhuNum);

                    ChouMa = new int[msg.iChouMaNum];
                    for (int i = 0; i < msg.iChouMaNum; i++)
                    {
                        if (i >= msg.iChouMa.Length)
                        {
                            break;
                        }
                        Debug.Log("筹码金额：" + msg.iChouMa[i]);
                        ChouMa[i] = msg.iChouMa[i];
                    }

                    DisEnableChouMaCount = msg.iChouMaNum - msg.iEnableLastChouMaCount; 

                    if (msg.iShengYuTime > 0)
                    {
                        m_GameUIManager.StartClock(msg.iShengYuTime / 1000, null);
                    }
                    
                    if (msg.iNtStation != -1)
                    {
                        ZhuangUser = GetUserByStation(msg.iNtStation);
                        
                        if (ZhuangUser == null)
                        {
                            Debug.LogError("找不到庄家！！发过来的位置：" + msg.iNtStation);
                            return;
                        }

                        ZhuangUser.iMoney = msg.zhuangMoney;
                    }
                    else
                    {
                        ZhuangUser = null;
                    }

                    // Rebuilds each area's chip pile by splitting its total into chip values; area
                    // 0 is skipped, the group IEGameEnd uses for the banker.
                    for (int i = 1; i < 5; i++)
                    {
                        List<int> betNumList = new List<int>();

                        GetBetNumPrefabNameList(msg.iXiaZhuNum[i], betNumList);
                        m_GameUIManager.UIPlayerGroups[i].ShowTotalBetNum(msg.iXiaZhuNum[i]);

                        for (int k = 0; k < betNumList.Count; k++)
                        {
                            m_GameUIManager.UIPlayerGroups[i].CreateChouMaObject(betNumList[k]);
                        }
                    }

                    // Only this restore fills MyBetNums and TotalBetNums for areas 1 to 4, so
                    // later bet messages add onto the restored amounts.
                    for (int i = 1; i < 5; i++)
                    {
                        MyBetNums[i] = msg.iNoteNum[i];
                        TotalBetNums[i] = msg.iXiaZhuNum[i];
                        m_GameUIManager.UIPlayerGroups[i].ShowMyBetNum(msg.iNoteNum[i]);
                    }

                    // These totals are what the ASS_GM_GAME_STATION handler passes to the
                    // bet-button check after this method returns.
                    AllXiaZhuNum = msg.iAllNote;
                    MyXiaZhuNum = msg.iPlayerNote;
                }
                break;

            case (int)GAME_STATE.GS_FAPAI:
                {
                    Debug.Log("发牌状态");
                    // The dealing restore converts bets and rebuilds chip piles and labels, but
                    // leaves MyBetNums and TotalBetNums as they were.
                    IsGameBegin = true;

                    GameStation_5 msg = DataParse.BytesToStruct<GameStation_5>(mainMsg);

                    msg.iNtWin = CommonManager.GoldRateSToC(msg.iNtWin);
                    msg.zhuangMoney = CommonManager.GoldRateSToC(msg.zhuangMoney);

                    // 改变筹码基础值
                    ChangeMoneyBase(msg.iChouMa);
                    ChangeMoneyBase(msg.iXiaZhuNum);
                    ChangeMoneyBase(msg.iNoteNum);

                    TimeTypes.BeginTime = msg.iBeginTime;
                    TimeTypes.EndTime = msg.iTime;
                    TimeTypes.XiaZhuTime = msg.iXiaZhuTime;

                    LeastNtPlay = msg.iLeastNtPlay;
                    LuZiIsWin = msg.bIsWin;
                    LuZiCount = msg.iCountBaNum;

                    MyLuZi = msg.bIsYaZhu;
                    WaitZhuangStations = msg.iWaitNtID;
                    WaitZhuangNum = msg.iWaitNtNum;
                    ZhuangPlayCount = msg.iNtCountPlay;
                    ZhuangWinLostMoney = msg.iNtWin;



                    ChouMa = new int[msg.iChouMaNum];
                    for (int i = 0; i < msg.iChouMaNum; i++)
                    {
                        if (i >= msg.iChouMa.Length)
                        {
                            break;
                        }

                        ChouMa[i] = msg.iChouMa[i];
                    }

                    DisEnableChouMaCount = msg.iChouMaNum - msg.iEnableLastChouMaCount; 

                    if (msg.iNtStation != -1)
                    {
                        ZhuangUser = GetUserByStation(msg.iNtStation);
                        
                        if (ZhuangUser == null)
                        {
                            Debug.LogError("找不到庄家！！");
                            return;
                        }

                        ZhuangUser.iMoney = msg.zhuangMoney;
                    }
                    else
                    {
                        ZhuangUser = null;
                    }

                    for (int i = 1; i < 5; i++)
                    {
                        List<int> betNumList = new List<int>();

                        GetBetNumPrefabNameList(msg.iXiaZhuNum[i], betNumList);
                        m_GameUIManager.UIPlayerGroups[i].ShowTotalBetNum(msg.iXiaZhuNum[i]);

                        for (int k = 0; k < betNumList.Count; k++)
                        {
                            m_GameUIManager.UIPlayerGroups[i].CreateChouMaObject(betNumList[k]);
                        }
                    }

                    for (int i = 1; i < 5; i++)
                    {
                        m_GameUIManager.UIPlayerGroups[i].ShowMyBetNum(msg.iNoteNum[i]);
                    }

                    // Cards use the same i*5+j layout as the deal message; each area's fifth card
                    // is shown with true and the first four with false.
                    for (int i = 0; i < 5; i++)
                    {
                        byte[] cards = new byte[5];
                        for (int j = 0; j < 5; j++)
                        {
                            cards[j] = msg.bCard[i * 5 + j];
                        }

                        CardDatas[i] = cards;

                        m_GameUIManager.UIPlayerGroups[i].InitCards(CardDatas[i]);

                        for (int j = 0; j < 5; j++)
                        {
                            if (j == 4)
                            {
                                m_GameUIManager.UIPlayerGroups[i].ShowCards(j, true);
                            }
                            else
                            {
                                m_GameUIManager.UIPlayerGroups[i].ShowCards(j, false);
                            }
                        }
                    }
                }
                break;

            case (int)GAME_STATE.GS_KAIPAI:
                {
                    // The reveal restore rebuilds chip piles and labels like the dealing restore,
                    // and then uses iCurShowStation to decide which areas are already open.
                    IsGameBegin = true;

                    Debug.Log("开牌状态");

                    GameStation_6 msg = DataParse.BytesToStruct<GameStation_6>(mainMsg);

                    msg.iNtWin = CommonManager.GoldRateSToC(msg.iNtWin);
                    msg.zhuangMoney = CommonManager.GoldRateSToC(msg.zhuangMoney);

                    // 改变筹码基础值
                    ChangeMoneyBase(msg.iChouMa);
                    ChangeMoneyBase(msg.iXiaZhuNum);
                    ChangeMoneyBase(msg.iNoteNum);

                    TimeTypes.BeginTime = msg.iBeginTime;
                    TimeTypes.EndTime = msg.iTime;
                    TimeTypes.XiaZhuTime = msg.iXiaZhuTime;

                    LeastNtPlay = msg.iLeastNtPlay;
                    LuZiIsWin = msg.bIsWin;
                    LuZiCount = msg.iCountBaNum;

                    MyLuZi = msg.bIsYaZhu;
                    WaitZhuangStations = msg.iWaitNtID;
                    WaitZhuangNum = msg.iWaitNtNum;
                    ZhuangPlayCount = msg.iNtCountPlay;
                    ZhuangWinLostMoney = msg.iNtWin;


                    
                    ChouMa = new int[msg.iChouMaNum];
                    for (int i = 0; i < msg.iChouMaNum; i++)
                    {
                        if (i >= msg.iChouMa.Length)
                        {
                            break;
                        }

                        ChouMa[i] = msg.iChouMa[i];
                    }

                    DisEnableChouMaCount = msg.iChouMaNum - msg.iEnableLastChouMaCount; 

                    if (msg.iNtStation != -1)
                    {
                        ZhuangUser = GetUserByStation(msg.iNtStation);
                        
                        if (ZhuangUser == null)
                        {
                            Debug.LogError("找不到庄家！！");
                            return;
                        }

                        ZhuangUser.iMoney = msg.zhuangMoney;
                    }
                    else
                    {
                        ZhuangUser = null;
                    }

                    for (int i = 1; i < 5; i++)
                    {
                        List<int> betNumList = new List<int>();

                        GetBetNumPrefabNameList(msg.iXiaZhuNum[i], betNumList);
                        m_GameUIManager.UIPlayerGroups[i].ShowTotalBetNum(msg.iXiaZhuNum[i]);

                        for (int k = 0; k < betNumList.Count; k++)
                        {
                            m_GameUIManager.UIPlayerGroups[i].CreateChouMaObject(betNumList[k]);
                        }
                    }

                    for (int i = 1; i < 5; i++)
                    {
                        m_GameUIManager.UIPlayerGroups[i].ShowMyBetNum(msg.iNoteNum[i]);
                    }

                    // A value of 0 opens every area, group 0 included. Otherwise areas 1 up to
                    // showStation are opened and the rest only lay out their cards; for example, 2
                    // opens areas 1 and 2 and lays out 0, 3 and 4.
                    int showStation = msg.iCurShowStation;
                    int[] types = msg.byType;

                    for (int i = 0; i < 5; i++)
                    {
                        byte[] cards = new byte[5];
                        for (int j = 0; j < 5; j++)
                        {
                            cards[j] = msg.bCard[i * 5 + j];
                        }

                        // Per area the hand cards are at i*3+j and the point cards at i*2+j; for
                        // example, area 4's hand starts at byte 12 and its points at byte 8.
                        byte[] CardHand = new byte[3];
                        for (int j = 0; j < 3; j++)
                        {
                            CardHand[j] = msg.iHandCard[i * 3 + j];
                        }


                        byte[] CardPoint = new byte[2];
                        for (int j = 0; j < 2; j++)
                        {
                            CardPoint[j] = msg.iPointCard[i * 2 + j];
                        }

                        CardDatas[i] = cards;

                        m_GameUIManager.UIPlayerGroups[i].InitCards(CardDatas[i]);

                        if(showStation == 0)
                        {
                            m_GameUIManager.UIPlayerGroups[i].KaiPai(CardHand, CardPoint, cards, types[i], false);
                        }
                        else
                        {
                            if(i > showStation || i == 0)
                            {
                                for(int j = 0; j < 5; j ++)
                                {
                                    if (j == 4)
                                    {
                                        m_GameUIManager.UIPlayerGroups[i].ShowCards(j, true);
                                    }
                                    else
                                    {
                                        m_GameUIManager.UIPlayerGroups[i].ShowCards(j, false);
                                    }   
                                }
                            }
                            else
                            {
                                m_GameUIManager.UIPlayerGroups[i].KaiPai(CardHand, CardPoint, cards, types[i], false);
                            }
                        }
                    }
                }
                break;

            case (int)GAME_STATE.GS_WAIT_NEXT: // 等待下一盘开始
                {
                    // Between rounds no bets or cards are restored; only settings, history,
                    // waiting list, clock and banker money are.
                    IsGameBegin = false;

                    Debug.Log("等待下一盘开始");

                    GameStation_7 msg = DataParse.BytesToStruct<GameStation_7>(mainMsg);

                    msg.iNtWin = CommonManager.GoldRateSToC(msg.iNtWin);
                    msg.zhuangMoney = CommonManager.GoldRateSToC(msg.zhuangMoney);

                    // 改变筹码基础值
                    ChangeMoneyBase(msg.iChouMa);

                    TimeTypes.BeginTime = msg.iBeginTime;
                    TimeTypes.EndTime = msg.iTime;
                    TimeTypes.XiaZhuTime = msg.iXiaZhuTime;

                    LeastNtPlay = msg.iLeastNtPlay;
                    LuZiIsWin = msg.bIsWin;
                    LuZiCount = msg.iCountBaNum;

                    MyLuZi = msg.bIsYaZhu;
                    WaitZhuangStations = msg.iWaitNtID;
                    WaitZhuangNum = msg.iWaitNtNum;
                    ZhuangPlayCount = msg.iNtCountPlay;
                    ZhuangWinLostMoney = msg.iNtWin;


                    ChouMa = new int[msg.iChouMaNum];
                    for (int i = 0; i < msg.iChouMaNum; i++)
                    {
                        if (i >= msg.iChouMa.Length)
                        {
                            break;
                        }

                        ChouMa[i] = msg.iChouMa[i];
                    }

                    DisEnableChouMaCount = msg.iChouMaNum - msg.iEnableLastChouMaCount; 

                    // The timer label is set here directly, and the clock only starts when time
                    // remains.
                    m_GameUIManager.UILbl_NoteTime.text = "空闲时间";
                    if (msg.iShengYuTime > 0)
                    {
                        m_GameUIManager.StartClock(msg.iShengYuTime / 1000, null);
                    }

                    // Unlike the other cases, a station of -1 here only logs and leaves ZhuangUser
                    // as it was.
                    if (msg.iNtStation != -1)
                    {
                        ZhuangUser = GetUserByStation(msg.iNtStation);

                        if (ZhuangUser == null)
                        {
                            NGUIDebug.Log("找不到庄家!! msg.iNtStation:" + msg.iNtStation);
                            return;
                        }

                        ZhuangUser.iMoney = msg.zhuangMoney;
                    }
                    else
                    {
                        NGUIDebug.Log("没有庄家");
                    }
                }
                break;

            default:
                // States with no case, including numbers accepted by Enum.Parse above, are only
                // logged.
                Debug.LogError("状态错误！");
                break;
        }
    }

    /// <summary>
    /// Converts a server gold array to client units through CommonManager; the callers then read
    /// the same array, so they depend on it being converted where it is.
    /// </summary>
    private void ChangeMoneyBase(int[] goldArray)
    {
        CommonManager.GoldRateSToCArray(goldArray);
    }

    /// <summary>
    /// Greedily splits betNum into chip values from ChouMa[4] down to ChouMa[0], recursing on each
    /// remainder. It reads indexes 0 to 4, so ChouMa needs at least five values. Example: chips
    /// {100,500,1000,5000,10000} and 12600 give 10000, 1000, 1000, 500 and 100.
    /// </summary>
    public void GetBetNumPrefabNameList(int betNum, List<int> betNumList)
    {
        if (betNum >= ChouMa[4])
        {
            // A zero or negative chip value would make the division below fail, so the split stops
            // and logs instead.
            if (ChouMa[4] <= 0)
            {
                Debug.LogError("错误：筹码4不大于0");
                return;
            }
            int whole = betNum / ChouMa[4];
            int remain = betNum % ChouMa[4];

            for (int i = 0; i < whole; i++)
            {
                betNumList.Add(ChouMa[4]);
            }
            // The remainder is always smaller than the chip just used, so each call moves down to
            // a smaller chip; an amount below ChouMa[0] ends the recursion with nothing added.
            GetBetNumPrefabNameList(remain, betNumList);
        }
        else if (betNum >= ChouMa[3])
        {
            if (ChouMa[3] <= 0)
            {
                Debug.LogError("错误：筹码3不大于0");
                return;
            }
            int whole = betNum / ChouMa[3];
            int remain = betNum % ChouMa[3];

            for (int i = 0; i < whole; i++)
            {
                betNumList.Add(ChouMa[3]);
            }

            GetBetNumPrefabNameList(remain, betNumList);
        }
        else if (betNum >= ChouMa[2])
        {
            if (ChouMa[2] <= 0)
            {
                Debug.LogError("错误：筹码2不大于0");
                return;
            }

            int whole = betNum / ChouMa[2];
            int remain = betNum % ChouMa[2];

            for (int i = 0; i < whole; i++)
            {
                betNumList.Add(ChouMa[2]);
            }

            GetBetNumPrefabNameList(remain, betNumList);
        }
        else if (betNum >= ChouMa[1])
        {
            if (ChouMa[1] <= 0)
            {
                Debug.LogError("错误：筹码1不大于0");
                return;
            }

            int whole = betNum / ChouMa[1];
            int remain = betNum % ChouMa[1];

            for (int i = 0; i < whole; i++)
            {
                betNumList.Add(ChouMa[1]);
            }

            GetBetNumPrefabNameList(remain, betNumList);
        }
        else if (betNum >= ChouMa[0])
        {
            if (ChouMa[0] <= 0)
            {
                Debug.LogError("错误：筹码0不大于0");
                return;
            }

            int whole = betNum / ChouMa[0];
            int remain = betNum % ChouMa[0];

            for (int i = 0; i < whole; i++)
            {
                betNumList.Add(ChouMa[0]);
            }

            GetBetNumPrefabNameList(remain, betNumList);
        }
    }

    /// <summary>
    /// Same greedy split over fixed amounts from 1000000 down to 5000, giving one prefab name per
    /// chip. Example: 1650000 gives CM100W, CM50W, CM10W and CM5W, and any remainder below 5000 is
    /// dropped.
    /// </summary>
    public void GetBetNumPrefabNameList(int betNum, List<string> prefabNameList)
    {
        if (betNum >= 1000000)
        {
            int whole = betNum / 1000000;
            int remain = betNum % 1000000;

            for (int i = 0; i < whole; i++)
            {
                prefabNameList.Add("CM100W");
            }
            GetBetNumPrefabNameList(remain, prefabNameList);
        }
        else if (betNum >= 500000)
        {
            int whole = betNum / 500000;
            int remain = betNum % 500000;

            for (int i = 0; i < whole; i++)
            {
                prefabNameList.Add("CM50W");
            }
            GetBetNumPrefabNameList(remain, prefabNameList);
        }
        else if (betNum >= 100000)
        {
            int whole = betNum / 100000;
            int remain = betNum % 100000;

            for (int i = 0; i < whole; i++)
            {
                prefabNameList.Add("CM10W");
            }
            GetBetNumPrefabNameList(remain, prefabNameList);
        }
        else if (betNum >= 50000)
        {
            int whole = betNum / 50000;
            int remain = betNum % 50000;

            for (int i = 0; i < whole; i++)
            {
                prefabNameList.Add("CM5W");
            }

            GetBetNumPrefabNameList(remain, prefabNameList);
        }
        else if (betNum >= 10000)
        {
            int whole = betNum / 10000;
            int remain = betNum % 10000;

            for (int i = 0; i < whole; i++)
            {
                prefabNameList.Add("CM1W");
            }
            GetBetNumPrefabNameList(remain, prefabNameList);
        }
        else if (betNum >= 5000)
        {
            int whole = betNum / 5000;
            int remain = betNum % 5000;

            for (int i = 0; i < whole; i++)
            {
                prefabNameList.Add("CM5K");
            }

            GetBetNumPrefabNameList(remain, prefabNameList);
        }
    }

    /// <summary>
    /// 根据位置得到玩家
    /// </summary>
    /// <param name="nDeskStation"></param>
    /// <returns></returns>
    public SUserBaseInfo GetUserByStation(int nDeskStation)
    {
        // This client is matched first by station unless it is watching; otherwise the seat table
        // is searched.
        if (MyUserInfo.iUserState != (int)USER_STATE.USER_WATCH_GAME && nDeskStation == MyUserInfo.iDeskStation)
        {
            return MyUserInfo;
        }

        for (int i = 0; i < UserInfos.Length; ++i)
        {
            var userInfo = UserInfos[i];
            // Null seats and watchers are skipped, so a station held only by a watcher returns
            // null, which callers treat as a missing banker.
            if (userInfo != null 
			    && userInfo.iDeskStation == nDeskStation
			    && userInfo.iUserState != (int)USER_STATE.USER_WATCH_GAME)
            {
                return userInfo;
            }
        }

        return null;
    }

    #endregion
}
