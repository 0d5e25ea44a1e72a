/*
 * Keeps the client-side state of one banker-style betting table and turns server messages into
 * that state and into calls on GameUIManager_10903800. EnterGame fills the seat table and, once
 * assets are reported loaded, sends the two setup requests. HandleData then ignores every message
 * until message 2 arrives, and SetGameStation decodes that message to rebuild state for whatever
 * phase the table is in. Later messages move CurrentGameState through waiting, betting, dealing,
 * opening and settlement, and every state assignment also refreshes the UI through the property
 * setter. Money values from the server pass through CommonManager.GoldRateSToC before they are
 * stored, compared or shown.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

using GameDefine_10903800;

public class GameManager_10903800 : GameBase
{
    #region 游戏状态通用属性

    /// <summary>
    /// Set to false by the waiting stations (0, 1 and 23) in SetGameStation and to true by stations
    /// 20, 21 and 22; no message in HandleData changes it.
    /// </summary>
    [HideInInspector]
    public bool IsGameBegin;
    /// <summary>
    /// Filled only by SetGameStation. BeginTime starts the clock when message 51 arrives, and
    /// XiaZhuTime starts it on the first message 96 of a betting phase.
    /// </summary>
    public TimeType TimeTypes;
    [HideInInspector]
    public int LeastNtPlay; //上庄最少局数
    /// <summary>
    /// Sized 6*6*8 = 288 bytes at start, but every SetGameStation branch replaces it with the
    /// struct's bIsWin array instead of copying into it, so its length then follows the message
    /// layout.
    /// </summary>
    [HideInInspector]
    public byte[] LuZiIsWin = new byte[6 * 6 * 8];
    /// <summary>
    /// Replaced the same way by the station struct's bIsYaZhu array.
    /// </summary>
    [HideInInspector]
    public byte[] MyLuZi = new byte[6 * 6 * 8];
    /// <summary>
    /// Set first from iCountBaNum and then overwritten with (index of the first zero byte in
    /// CardCol) / 8 when a zero exists, so the scan result wins over the reported count.
    /// </summary>
    [HideInInspector]
    public int LuZiCount;
    /// <summary>
    /// Twice the size of the flag arrays. It is written element by element from CardCol, so CardCol
    /// must be no longer than these 576 bytes.
    /// </summary>
    [HideInInspector]
    public byte[] LuZiCard = new byte[6 * 6 * 8 * 2];
    /// <summary>
    /// Count sent alongside WaitZhuangStations by messages 51, 104 and 84 and by every station
    /// struct; the UI reads both through RefleshShangZhuangList.
    /// </summary>
    [HideInInspector]
    public int WaitZhuangNum;
    /// <summary>
    /// Taken from iNtPlayNum on message 51 and from iNtCountPlay on message 84 and in the station
    /// structs.
    /// </summary>
    [HideInInspector]
    public int ZhuangPlayCount;
    /// <summary>
    /// Set from iMaxNum on message 96 and station 20 after conversion, then passed as the limit
    /// argument to SetChouMaBetButtonIsEnable.
    /// </summary>
    [HideInInspector]
    public Int64 MaxXiaZhuNum; //当前玩家最多下注
    [HideInInspector]
    public Int64 ZhuangWinLostMoney;
    /// <summary>
    /// Filled only by station 20, together with MyXiaZhuNum, and read only when message 2 enables
    /// the chip buttons during betting.
    /// </summary>
    [HideInInspector]
    public Int64 AllXiaZhuNum;
    [HideInInspector]
    public Int64 MyXiaZhuNum;
    /// <summary>
    /// Reset to 0 at the start of every message 2, then set from station 20's iCanNote and from
    /// each bet response (message 106).
    /// </summary>
    [HideInInspector]
    public Int64 MyCanNote; //我剩余可下注

    /// <summary> 当前游戏状态 </summary>
    private GAME_STATE _CurrentGameState;

    /// <summary>
    /// Holds whatever GetUserByStation returns, either MyUserInfo or an entry of UserInfos, so
    /// writing ZhuangUser.iMoney changes that seat record as well. It is null whenever the server
    /// reports banker station -1.
    /// </summary>
    public SUserBaseInfo ZhuangUser; //庄家
    [HideInInspector]
    public bool IsCanShangZhuang;

    /// <summary>
    /// Four pairs of card bytes, one pair per UI player group; written by message 54 and by
    /// stations 21 and 22, and read by message 98 through the opening station index.
    /// </summary>
    [HideInInspector]
    public byte[][] CardDatas = new byte[4][];

    /// <summary>
    /// The 180-slot array only serves until the first queue update, because messages and station
    /// structs assign their own array here.
    /// </summary>
    [HideInInspector]
    public int[] WaitZhuangStations = new int[180]; //位置编号
    /// <summary>
    /// Six betting areas, indexed by the itype of a bet response. Messages 2 and 51 replace both
    /// arrays with new zeroed ones, and stations 20–22 replace them with the struct arrays.
    /// </summary>
    [HideInInspector]
    public Int64[] MyBetNums = new Int64[6];
    [HideInInspector]
    public Int64[] TotalBetNums = new Int64[6];
    public int DisEnableChouMaCount; //当筹码小于此值是按钮禁用
    /// <summary>
    /// Chip denominations from the station struct. GetBetNumPrefabNameList reads indexes 0–4, so it
    /// needs at least five entries in ascending order.
    /// </summary>
    public Int64[] ChouMa;

    #endregion



    /// <summary>
    /// Resolved on every access, so it follows whatever GameUIManager_10903800.Instance holds at
    /// that moment.
    /// </summary>
    GameUIManager_10903800 m_GameUIManager { get { return GameUIManager_10903800.Instance; } }
    /// <summary>
    /// Gate for HandleData: while false, every message other than 2 is logged and dropped. Message
    /// 2 sets it only after the full station rebuild.
    /// </summary>
    private bool _isReceiveInitData;
    /// <summary>
    /// Polled each frame by DelayRequestGameConfig; only the write-only isAssetLoadComplete
    /// property sets it.
    /// </summary>
    private bool _isAssetLoadComplete;

    private static GameManager_10903800 myInstance = null;

    /// <summary>
    /// Lazily looks up the scene object on first use and caches it. OnDestroy clears the cache, so
    /// the next access searches the scene again.
    /// </summary>
    public static GameManager_10903800 Instance
    {
        get
        {
            if (myInstance == null)
            {
                myInstance = FindObjectOfType(typeof(GameManager_10903800)) as GameManager_10903800;
            }

            return myInstance;
        }
    }

    /// <summary> 游戏当前状态 </summary>
    public GAME_STATE CurrentGameState
    {
        get { return _CurrentGameState; }
        // Each assignment, including one that repeats the current value, also calls
        // ShowTimeNoteByGameState, so setting the state here and updating the UI are one step.
        set
        {
            _CurrentGameState = value;
            m_GameUIManager.ShowTimeNoteByGameState(_CurrentGameState);
        }
    }

    /// <summary>
    /// Write-only flag; setting it to true releases the wait in DelayRequestGameConfig.
    /// </summary>
    public bool isAssetLoadComplete
    {
        set { _isAssetLoadComplete = value; }
    }

    /// <summary>
    /// Waits until the end of the first frame before adding AssignDefaultFont, so it is added after
    /// the object's other Start code has run in that frame.
    /// </summary>
    IEnumerator Start()
    {
        yield return new WaitForEndOfFrame();
        gameObject.AddComponent<AssignDefaultFont>();
    }

    #region 游戏消息

    #region 进入游戏

    public void Action_UserAgree(MSG_GR_R_UserAgree msg)
    {

    }

    /// <summary>
    /// 玩家加入匹配队列成功
    /// </summary>
    public override void Action_Join_Queue()
    {
    }

    public void Action_Requeue()
    {
    }

    /// <summary>
    /// Quits only from the notification's confirm callback, so the message stays on screen until
    /// the player acknowledges it.
    /// </summary>
    public void Action_NO_MONEY_NOTI_GAME()
    {
        TSingleton<UIManager>.Instance.ShowNotifyMessage("你身上的" + CommonManager.GetMoneyName() + "不足！", () => { GameBase_QuitGame(); }, true);
    }

    public void Action_NoMoneyTickRoom()
    {
        GameBase_QuitGame();
    }

    public void Action_UserLeft(SUserBaseInfo userInfo)
    {
    }

    public void Action_LeftGame()
    {
        GameBase_QuitGame();
    }

    public void Action_NormalChat(MSG_GR_RS_NormalTalk talkMsg)
    {

    }

    public void Action_UpateExpLevel(MSG_GR_UpdateLevel updateExpLevelInfo)
    {
    }

    /// <summary>
    /// Only reacts when the seated user is this client. It sends the same two requests and
    /// refreshes the same labels as DelayRequestGameConfig.
    /// </summary>
    public override void Action_UserSit(SUserBaseInfo userInfo)
    {
        if (userInfo.uiUserID == MyUserInfo.uiUserID)
        {
            SendGameData(150, 1);
            SendGameData(180, 1);
            Debug.LogWarning("自己坐下！！");
            ShowUserInfo();
        }
    }

    /// <summary>
    /// A negative result or a zero user id stops entry before any state is touched; no seat table
    /// is built in that case.
    /// </summary>
    public override void EnterGame(CRspEnterGameMsgPara msgpaa, SUserBaseInfo[] DeskUsers)
    {
        if (msgpaa.m_sResult < 0 || msgpaa.m_unUin <= 0)
        {
            Debug.LogError("登录失败！！！ Result=" + msgpaa.m_sResult + " msgpaa.m_unUin=" + msgpaa.m_unUin);
            return;
        }

        // Builds this client's record on top of User.Instance.UserInfo, then overwrites the user
        // id, desk, station and room with the values the server assigned.
        MyUserInfo = User.Instance.UserInfo;
        MyUserInfo.uiUserID = (int)msgpaa.m_unUin;
        MyUserInfo.iDeskNO = msgpaa.m_usDeskIndex;
        MyUserInfo.iDeskStation = msgpaa.m_usDeskStation;
        MyUserInfo.iRoomID = msgpaa.m_usRoomID;

        // The seat table is sized from the room's uDeskPeople, so every desk station index
        // received later must be below that count or the assignments throw.
        UserInfos = new SUserBaseInfo[GameManager.Instance.CurrentRoomInfo.uDeskPeople];
        UserInfos[MyUserInfo.iDeskStation] = MyUserInfo;

        // Null entries in DeskUsers are skipped; a desk user on the same station as this client
        // replaces MyUserInfo in that slot.
        if (DeskUsers != null)
        {
            for (int i = 0, max = DeskUsers.Length; i < max; i++)
            {
                if (DeskUsers[i] != null)
                {
                    UserInfos[DeskUsers[i].iDeskStation] = DeskUsers[i];
                }
            }
        }

        // The setup requests are deferred to the coroutine so they go out only after assets finish
        // loading.
        StartCoroutine(DelayRequestGameConfig(msgpaa));
    }

    /// <summary>
    /// Yields one frame at a time until the asset flag is set, then sends the two setup requests
    /// and fills the name and wallet labels.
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
    }

    /// <summary>
    /// 玩家进入房间
    /// </summary>
    public override void PlayerEnterRoom(CRspOtherPlayerEnterRoom msgpaa)
    {
        // A negative flag rejects the entry and leaves UserInfos unchanged.
        if (msgpaa.m_unFlag < 0)
        {
            Debug.LogError("用户坐下错误 " + msgpaa.m_unUin);
            return;
        }
        SUserBaseInfo info = new SUserBaseInfo();

        info.uiUserID = msgpaa.m_unUin;
        info.iRoomID = msgpaa.m_usRoomID;
        info.iDeskNO = msgpaa.m_usDeskIndex;
        info.iDeskStation = msgpaa.m_usDeskStation;
        // The entering player's money goes through the same conversion as every other server
        // amount, so it can be compared with converted bet limits.
        info.iMoney = CommonManager.GoldRateSToC(msgpaa.m_unMoney);
        info.szNickName = CommonManager.ByteArrayToString(msgpaa.m_szNickName);
        info.bBoy = msgpaa.m_usSex == 1 ? true : false;
        // Replaces whatever record held this station; the index must be below the seat table
        // length set in EnterGame.
        UserInfos[info.iDeskStation] = info;
    }

    public override void PlayerLeaveRoom(CRspOtherPlayerLeaveRoom msgpaa)
    {
        if (msgpaa.m_unFlag < 0)
        {
            Debug.LogError("用户离开错误 " + msgpaa.m_unUin);
            return;
        }
        // Clears the seat slot. ZhuangUser is a separate reference and stays set until a later
        // message changes it.
        UserInfos[msgpaa.m_usDeskStation] = null;
    }

    /// <summary>
    /// 显示玩家信息
    /// </summary>
    public void ShowUserInfo()
    {
        // Names go through GlobleConst.GetUserNickNameUnique before display; the wallet label
        // shows the raw iMoney value.
        m_GameUIManager.UILbl_MyNickName.text = GlobleConst.GetUserNickNameUnique(MyUserInfo.szNickName);
        m_GameUIManager.UILbl_MyWalletMoney.text = MyUserInfo.iMoney.ToString();
    }

    public void Action_UserCut(int deskStation)
    {
        Debug.Log("玩家断线了！！");
    }

    public void OnLoginWServerEvent()
    {
        // Reloads the scene named "Game" by name.
        Application.LoadLevel("Game");
    }

    #endregion

    /// <summary>
    /// 处理网络数据
    /// </summary>
    /// <param name="headStruct">数据包头</param>
    /// <param name="mainMsg">数据包标准部分</param>
    public override void HandleData(NetMessageHead headStruct, byte[] mainMsg)
    {
        // Until message 2 has been fully handled, all other messages are dropped, because they
        // assume the chip list, seat table and banker already exist.
        if (!_isReceiveInitData && headStruct.dwAssistantID != 2)
        {
            Debug.LogError("还未初始化：" + headStruct.dwAssistantID);
            return;
        }
        switch (headStruct.dwAssistantID)
        {
            // Initial table snapshot. Bets are cleared and MyCanNote zeroed first, so
            // SetGameStation starts from empty values, and any station that has bets copies its
            // own arrays over them.
            case 2:
                Debug.Log("@@@设置 游戏状态");
                IsCanShangZhuang = true;
                MyCanNote = 0;

                MyBetNums = new Int64[6];
                TotalBetNums = new Int64[6];

                // Decodes the snapshot and sets CurrentGameState. An early return inside it
                // (banker not found) still lets the UI refresh below run.
                SetGameStation(mainMsg);
                m_GameUIManager.ShowChouMaBetButton();
                m_GameUIManager.RefleshShangZhuangList();
                m_GameUIManager.RefleshLuZiList(LuZiCard, LuZiIsWin, true);
                m_GameUIManager.ShowZhuangInfo();
                // During betting, the chip buttons are re-enabled from the restored totals, but
                // only when a banker exists and it is not this client.
                if (CurrentGameState == GAME_STATE.GS_XIAZHU)
                {
                    GameUIManager_10903800.Instance.PlayGameAnimation(GameAnimationType.Anim_XiaZhu);
                    // 选择筹码的按钮进入下注阶段并且不是庄家时
                    if (ZhuangUser != null && ZhuangUser.uiUserID != MyUserInfo.uiUserID)
                    {
                        Debug.LogError("@@@@  CurrentGameState:" + CurrentGameState
    + " ZhuangUser.iMoney：" + ZhuangUser.iMoney + " AllXiaZhuNum:" + AllXiaZhuNum
    + " MyXiaZhuNum:" + MyXiaZhuNum + " iMoney:" + MyUserInfo.iMoney + " MaxXiaZhuNum:" + MaxXiaZhuNum);

                        // MyCanNote here is the value restored by station 20, or 0 if the snapshot
                        // did not carry one.
                        m_GameUIManager.SetChouMaBetButtonIsEnable(
                            ZhuangUser.iMoney
                            , AllXiaZhuNum
                            , MyXiaZhuNum
                            , MyUserInfo.iMoney
                            , MaxXiaZhuNum
                            , MyCanNote);
                    }
                }
                Debug.Log("@@@@  BeginTime:" + TimeTypes.BeginTime + "  EndTime:" + TimeTypes.EndTime + "  XiaZhuTime:" + TimeTypes.XiaZhuTime);
                // The loading screen is hidden and the gate opened only after the whole snapshot
                // is applied, so no earlier message reaches a half-built table.
                GameBase_HideGameLoadingScene();
                _isReceiveInitData = true;
                break;

            // Start of a new round: the state goes to waiting, bets and the banker are cleared,
            // and each player group is reset before the new round data is read.
            case 51:
                CurrentGameState = GAME_STATE.GS_WAIT_ARGEE;

                MyBetNums = new Int64[6];
                TotalBetNums = new Int64[6];

                ZhuangUser = null;
                for (int i = 0; i < m_GameUIManager.UIPlayerGroups.Length; i++)
                {
                    m_GameUIManager.UIPlayerGroups[i].ResetPlayerGroup();
                }
                // The waiting countdown uses BeginTime, which comes from the last station
                // snapshot.
                m_GameUIManager.StartClock(TimeTypes.BeginTime);
                GameUIManager_10903800.Instance.PlayGameAnimation(GameAnimationType.Anim_Waiting);
                m_GameUIManager.PlayGameBeginSound();
                m_GameUIManager.CreateWaitingAnimation();
                // The header amounts and the chip array are converted in place before use.
                BeginUpgradeStruct st_BeginUpgradeStruct = DataParse.BytesToStruct<BeginUpgradeStruct>(mainMsg);
                st_BeginUpgradeStruct.iNtChengJi = CommonManager.GoldRateSToC(st_BeginUpgradeStruct.iNtChengJi);
                CommonManager.GoldRateSToCArray(st_BeginUpgradeStruct.iChouMa);
                Debug.Log("游戏开始 iPlayLimit:" + st_BeginUpgradeStruct.iPlayLimit
                    + " iBeenPlayGame:" + st_BeginUpgradeStruct.iBeenPlayGame + " iNtChengJi:" + st_BeginUpgradeStruct.iNtChengJi
                    + " bIsCanShangZhuang:" + st_BeginUpgradeStruct.bIsCanShangZhuang);
                ZhuangPlayCount = st_BeginUpgradeStruct.iNtPlayNum;
                ZhuangWinLostMoney = st_BeginUpgradeStruct.iNtChengJi;
                Debug.Log("@@@游戏开始 庄家:" + st_BeginUpgradeStruct.iNtStation);

                // A banker station that cannot be resolved stops handling here, so the queue, the
                // shang-zhuang flag and the money request below are skipped for this message.
                if (st_BeginUpgradeStruct.iNtStation != -1)
                {
                    ZhuangUser = GetUserByStation(st_BeginUpgradeStruct.iNtStation);
                    if (ZhuangUser == null)
                    {
                        Debug.LogError("找不到庄家！！");
                        return;
                    }
                }
                else
                {
                    ZhuangUser = null;
                }
                // The queue array from the message replaces the field as a whole.
                WaitZhuangStations = st_BeginUpgradeStruct.iWaitNtID;
                WaitZhuangNum = st_BeginUpgradeStruct.iWaitNtNum;
                IsCanShangZhuang = st_BeginUpgradeStruct.bIsCanShangZhuang == 1;
                m_GameUIManager.RefleshShangZhuangList();
                m_GameUIManager.ShowZhuangInfo();
                // Asks the platform for fresh user money at every round start; the replies come
                // back through the refresh handlers below.
                GameManager.Instance.RequestGetUserMoney();
                break;

            // Betting phase message. It may arrive more than once, and the clock, label and sound
            // are only started on the first one, when the state is not yet GS_XIAZHU.
            case 96:
                GameBeginXiaZhu st_GameBeginXiaZhu = DataParse.BytesToStruct<GameBeginXiaZhu>(mainMsg);
                st_GameBeginXiaZhu.iMaxNum = CommonManager.GoldRateSToC(st_GameBeginXiaZhu.iMaxNum);
                if (CurrentGameState != GAME_STATE.GS_XIAZHU)
                {
                    m_GameUIManager.UILbl_NoteTime.text = "下注时间";

                    CurrentGameState = GAME_STATE.GS_XIAZHU;
                    m_GameUIManager.StartClock(TimeTypes.XiaZhuTime);
                    m_GameUIManager.PlayXiaZhuSound();
                }
                // The betting animation and the max-bet value are refreshed on every copy of this
                // message, not only the first.
                GameUIManager_10903800.Instance.PlayGameAnimation(GameAnimationType.Anim_XiaZhu);
                MaxXiaZhuNum = st_GameBeginXiaZhu.iMaxNum;
                UnityEngine.Debug.Log("MaxXiaZhuNum=" + MaxXiaZhuNum);

                // Sums this client's and the whole table's bets over the six areas. After message
                // 51 both totals are 0.
                Int64 myAllNum = 0;
                Int64 allNum = 0;
                for (int i = 0; i < MyBetNums.Length; i++)
                {
                    myAllNum += MyBetNums[i];
                    allNum += TotalBetNums[i];
                }

                // A station that cannot be resolved ends handling before the chip buttons and the
                // team and banker views are refreshed.
                if (st_GameBeginXiaZhu.bZhuangJiaStation != -1)
                {
                    ZhuangUser = GetUserByStation(st_GameBeginXiaZhu.bZhuangJiaStation);
                    if (ZhuangUser == null)
                    {
                        Debug.LogError("找不到庄家！！");
                        return;
                    }
                }
                else
                {
                    ZhuangUser = null;
                }
                // 当不是庄家时才进行移动按钮
                if (ZhuangUser != null && ZhuangUser.uiUserID != MyUserInfo.uiUserID)
                {
                    // Both limit arguments receive MaxXiaZhuNum in this call.
                    m_GameUIManager.SetChouMaBetButtonIsEnable(
                        ZhuangUser.iMoney
                        , allNum
                        , myAllNum
                        , MyUserInfo.iMoney
                        , MaxXiaZhuNum
                        , MaxXiaZhuNum);
                }

                m_GameUIManager.ShowAllHideTeam();
                Debug.Log("@@@开始下注 庄家id:bZhuangJiaStation:" + st_GameBeginXiaZhu.bZhuangJiaStation + " iMaxNum:" + st_GameBeginXiaZhu.iMaxNum);
                m_GameUIManager.ShowZhuangInfo();
                break;

            // Bet response: every amount is converted first. iTotalNote is the area's running
            // total, while iNum is the size of this single bet.
            case 106:
                GameXiaZhuRsp st_GameXiaZhuRsp = DataParse.BytesToStruct<GameXiaZhuRsp>(mainMsg);
                st_GameXiaZhuRsp.iCountNote = CommonManager.GoldRateSToC(st_GameXiaZhuRsp.iCountNote);
                st_GameXiaZhuRsp.iNum = CommonManager.GoldRateSToC(st_GameXiaZhuRsp.iNum);
                st_GameXiaZhuRsp.iTotalNote = CommonManager.GoldRateSToC(st_GameXiaZhuRsp.iTotalNote);
                st_GameXiaZhuRsp.iAiNoteNum = CommonManager.GoldRateSToC(st_GameXiaZhuRsp.iAiNoteNum);
                st_GameXiaZhuRsp.iCanNote = CommonManager.GoldRateSToC(st_GameXiaZhuRsp.iCanNote);

                // The table total for the area is overwritten with the server figure, but this
                // client's own figure is accumulated locally. Example: two own bets of 100 on area
                // 2 leave MyBetNums[2] = 200 and TotalBetNums[2] equal to the last reported total.
                TotalBetNums[st_GameXiaZhuRsp.itype] = st_GameXiaZhuRsp.iTotalNote;
                MyCanNote = st_GameXiaZhuRsp.iCanNote;
                if (st_GameXiaZhuRsp.bDeskStation == MyUserInfo.iDeskStation)
                {
                    MyBetNums[st_GameXiaZhuRsp.itype] += st_GameXiaZhuRsp.iNum;
                }

                // Only the first chip name of the breakdown is turned into an object, so a 2350
                // bet shows one chip of its largest denomination, not the full breakdown.
                List<string> prefabNameList1 = new List<string>();
                GetBetNumPrefabNameList(st_GameXiaZhuRsp.iNum, prefabNameList1);
                if (prefabNameList1.Count > 0)
                {
                    // Own bets animate from player group 3, with the chip sound; bets from other
                    // seats animate from group 1.
                    if (st_GameXiaZhuRsp.bDeskStation == MyUserInfo.iDeskStation)
                    {
                        m_GameUIManager.UIPlayerGroups[3].CreateChouMaObject(prefabNameList1[0], st_GameXiaZhuRsp.itype, st_GameXiaZhuRsp.bDeskStation == MyUserInfo.iDeskStation);
                        m_GameUIManager.UIPlayerGroups[3].PlayHumanSound("Audio/common/chouma");
                    }
                    else
                    {
                        m_GameUIManager.UIPlayerGroups[1].CreateChouMaObject(prefabNameList1[0], st_GameXiaZhuRsp.itype, st_GameXiaZhuRsp.bDeskStation == MyUserInfo.iDeskStation);
                    }
                    if (st_GameXiaZhuRsp.bDeskStation != MyUserInfo.iDeskStation)
                    {
                        m_GameUIManager.UIPlayerGroups[1].PlayHumanSound("Audio/common/chouma");
                    }
                }

                {
                    // 选择筹码的按钮进入下注阶段并且不是庄家时
                    if (ZhuangUser == null)
                    {
                        // Without a banker, handling ends after the chip is drawn, and the buttons
                        // keep their previous state.
                        Debug.LogError("找不到庄家！！");
                        return;
                    }

                    // Totals are rebuilt from the two arrays instead of being accumulated, so they
                    // always match the per-area values just updated.
                    Int64 myAllNum1 = 0;
                    Int64 allNum1 = 0;

                    for (int i = 0; i < MyBetNums.Length; i++)
                    {
                        myAllNum1 += MyBetNums[i];
                    }
                    for (int i = 0; i < TotalBetNums.Length; i++)
                    {
                        allNum1 += TotalBetNums[i];
                    }
                    // 当不是庄家时才显示下注按钮
                    if (ZhuangUser != null && ZhuangUser.uiUserID != MyUserInfo.uiUserID)
                    {
                        m_GameUIManager.SetChouMaBetButtonIsEnable(
                            ZhuangUser.iMoney
                            , allNum1
                            , myAllNum1
                            , MyUserInfo.iMoney
                            , MaxXiaZhuNum
                            , MyCanNote);
                    }
                }
                break;

            // Banker queue update. The queue is always replaced, but the banker's money is only
            // written when the banker station changes, so an unchanged banker keeps its current
            // money.
            case 104:
                GameShangZhuang st_GameShangZhuang = DataParse.BytesToStruct<GameShangZhuang>(mainMsg);
                st_GameShangZhuang.iCountNtNote = CommonManager.GoldRateSToC(st_GameShangZhuang.iCountNtNote);
                Debug.Log("选庄结果庄家钱:" + st_GameShangZhuang.iCountNtNote);
                WaitZhuangStations = st_GameShangZhuang.zhuangstation;
                WaitZhuangNum = st_GameShangZhuang.iCountNum; //排队信息
                if (st_GameShangZhuang.iNtStaton != -1)
                {
                    if (ZhuangUser == null || ZhuangUser.iDeskStation != st_GameShangZhuang.iNtStaton)
                    {
                        // A station missing from the seat table stops handling before the banker
                        // and queue views are redrawn.
                        ZhuangUser = GetUserByStation(st_GameShangZhuang.iNtStaton);
                        if (ZhuangUser == null)
                        {
                            Debug.LogError("找不到庄家：" + st_GameShangZhuang.iNtStaton);
                            return;
                        }
                        ZhuangUser.iMoney = st_GameShangZhuang.iCountNtNote;
                    }
                }
                else
                {
                    ZhuangUser = null;
                }
                m_GameUIManager.ShowZhuangInfo();
                m_GameUIManager.RefleshShangZhuangList();
                break;

            // Only shows a notice confirming that the request to leave the banker seat was
            // received; no field changes.
            case 108:
                m_GameUIManager.ShowTishiNote("您的下庄申请已接收！");
                break;

            // Dealing. A repeat while the state is dealing or opening is ignored, so cards are not
            // dealt twice.
            case 54:
                if (CurrentGameState != GAME_STATE.GS_KAIPAI && CurrentGameState != GAME_STATE.GS_FAPAI)
                {
                    Debug.Log("@@@发牌消息");
                    SendAllCardMsg stSendAllCardMsg = DataParse.BytesToStruct<SendAllCardMsg>(mainMsg);
                    CurrentGameState = GAME_STATE.GS_FAPAI;
                    m_GameUIManager.UI_Clock.gameObject.SetActive(false);  // 下注倒计时消失
                    // Splits the flat card array into four two-byte hands: group i gets bCard[i*2]
                    // and bCard[i*2+1], so group 2 takes indexes 4 and 5.
                    for (int i = 0; i < 4; i++)
                    {
                        byte[] cardData = new byte[2];
                        for (int j = 0; j < 2; j++)
                        {
                            cardData[j] = stSendAllCardMsg.bCard[i * 2 + j];
                        }
                        CardDatas[i] = cardData;
                        m_GameUIManager.UIPlayerGroups[i].InitCards(CardDatas[i]);
                    }

                    // The deal animation only runs while group 0's first card object is hidden, so
                    // cards that are already visible are not dealt again.
                    if (!m_GameUIManager.UIPlayerGroups[0].CardGroup[0].gameObject.activeSelf)
                    {
                        StartCoroutine(m_GameUIManager.PlaySendCardAnimation(stSendAllCardMsg.bDeskStation, stSendAllCardMsg.bCardMing));
                    }
                    // Betting ends with the deal, so the chip buttons are disabled even if the
                    // animation did not run.
                    m_GameUIManager.SetChouMaBetButtonIsDisable();
                }
                break;

            // Opens one hand. bDeskStation indexes both UIPlayerGroups and CardDatas, so it must
            // be in 0–3 and that hand must already have been dealt.
            case 98:
                GameBeginKaiPai st_GameOpenCard = DataParse.BytesToStruct<GameBeginKaiPai>(mainMsg);
                Debug.Log("@@@开牌消息 bCardType:" + st_GameOpenCard.etype);
                CurrentGameState = GAME_STATE.GS_KAIPAI;
                // bCardHand is passed for both the hand and point arguments, and the card type
                // comes from the message instead of GetCardType28.
                m_GameUIManager.UIPlayerGroups[st_GameOpenCard.bDeskStation].KaiPai(st_GameOpenCard.bCardHand, st_GameOpenCard.bCardHand, CardDatas[st_GameOpenCard.bDeskStation], (int)st_GameOpenCard.etype, true);
                m_GameUIManager.UIPlayerGroups[st_GameOpenCard.bDeskStation].PlayKaiPaiSound(st_GameOpenCard.etype);
                break;

            // Settlement: all five amounts are converted before the coroutine reads them.
            case 84: //安全结束【统计本局】
                Debug.Log("@@@游戏安全结束");
                GameEndMsg st_GameEndMsg = DataParse.BytesToStruct<GameEndMsg>(mainMsg);
                st_GameEndMsg.iNtChageMoney = CommonManager.GoldRateSToC(st_GameEndMsg.iNtChageMoney);
                st_GameEndMsg.iDesktionChageMoney = CommonManager.GoldRateSToC(st_GameEndMsg.iDesktionChageMoney);
                st_GameEndMsg.iDesktionFanHuanMoney = CommonManager.GoldRateSToC(st_GameEndMsg.iDesktionFanHuanMoney);
                st_GameEndMsg.iNtCountWin = CommonManager.GoldRateSToC(st_GameEndMsg.iNtCountWin);
                st_GameEndMsg.iNtCountNote = CommonManager.GoldRateSToC(st_GameEndMsg.iNtCountNote);

                // The state changes at once, while the result display runs over time in GameEnd.
                CurrentGameState = GAME_STATE.GS_WAIT_NEXT;
                StartCoroutine(GameEnd(st_GameEndMsg));
                break;
        }
    }

    /// <summary> 获得下注飞行物的名字列表 </summary>
    public void GetBetNumPrefabNameList(Int64 betNum, List<string> prefabNameList)
    {
        // Greedy breakdown of a bet into chip names, largest denomination first. Each branch adds
        // as many copies of one denomination as fit and recurses on the remainder. Example with
        // chips 1,10,100,1000,10000 and bet 2350: two "1000", then 350 gives three "100", then 50
        // gives five "10", and 0 adds nothing. Amounts below ChouMa[0], including 0 and negatives,
        // add no names; a zero denomination at a reached index would throw on the division.
        if (betNum >= ChouMa[4])
        {
            Int64 num = betNum / ChouMa[4];
            Int64 mod = betNum % ChouMa[4];

            for (int i = 0; i < num; i++)
            {
                prefabNameList.Add(ChouMa[4].ToString());
            }
            GetBetNumPrefabNameList(mod, prefabNameList);
        }
        else if (betNum >= ChouMa[3])
        {
            Int64 num = betNum / ChouMa[3];
            Int64 mod = betNum % ChouMa[3];

            for (int i = 0; i < num; i++)
            {
                prefabNameList.Add(ChouMa[3].ToString());
            }
            GetBetNumPrefabNameList(mod, prefabNameList);
        }
        else if (betNum >= ChouMa[2])
        {
            Int64 num = betNum / ChouMa[2];
            Int64 mod = betNum % ChouMa[2];

            for (int i = 0; i < num; i++)
            {
                prefabNameList.Add(ChouMa[2].ToString());
            }
            GetBetNumPrefabNameList(mod, prefabNameList);
        }
        else if (betNum >= ChouMa[1])
        {
            Int64 num = betNum / ChouMa[1];
            Int64 mod = betNum % ChouMa[1];

            for (int i = 0; i < num; i++)
            {
                prefabNameList.Add(ChouMa[1].ToString());
            }
            GetBetNumPrefabNameList(mod, prefabNameList);
        }
        else if (betNum >= ChouMa[0])
        {
            Int64 num = betNum / ChouMa[0];
            Int64 mod = betNum % ChouMa[0];

            for (int i = 0; i < num; i++)
            {
                prefabNameList.Add(ChouMa[0].ToString());
            }
            GetBetNumPrefabNameList(mod, prefabNameList);
        }
    }

    /// <summary>
    /// The wallet label is rebuilt from MyUserInfo.iMoney, not from a value in msg, so MyUserInfo
    /// must already hold the new amount when this runs.
    /// </summary>
    public void Action_RefleshMyMoney(MSG_GR_R_UserPoint msg)
    {
        if (msg.dwUserID == MyUserInfo.uiUserID)
        {
            m_GameUIManager.UILbl_MyWalletMoney.text = MyUserInfo.iMoney.ToString();

            // When this client is the banker, the banker record is given the same money so the
            // banker panel matches the wallet.
            if (ZhuangUser != null && MyUserInfo.uiUserID == ZhuangUser.uiUserID)
            {
                ZhuangUser.iMoney = MyUserInfo.iMoney;
                m_GameUIManager.ShowZhuangInfo();
            }
        }
        else if (ZhuangUser != null && msg.dwUserID == ZhuangUser.uiUserID)
        {
            m_GameUIManager.ShowZhuangInfo();
        }
    }

    /// <summary>
    /// Throws when this client's own money is negative, whichever user the refresh is for.
    /// </summary>
    public override void Action_RefleshUserInfo(SUserBaseInfo user)
    {
        if (MyUserInfo.iMoney < 0)
        {
            throw new System.Exception("刷新玩家的钱为负数，有异常iMoney:" + MyUserInfo.iMoney);
        }
        if (user.uiUserID == MyUserInfo.uiUserID)
        {
            m_GameUIManager.UILbl_MyWalletMoney.text = MyUserInfo.iMoney.ToString();
        }
        else if (ZhuangUser != null && user.uiUserID == ZhuangUser.uiUserID)
        {
            m_GameUIManager.ShowZhuangInfo();
        }
    }

    /// <summary>
    /// Applies the settlement in order: queue and banker count, road map from this round's cards,
    /// result amounts, win effects and queue list. The result panel is hidden first and shown again
    /// 2.5 seconds later by ShowTimeGameResult.
    /// </summary>
    IEnumerator GameEnd(GameEndMsg msg)
    {
        WaitZhuangStations = msg.iWaitNtID;
        WaitZhuangNum = msg.iWaitNtNum;
        ZhuangPlayCount = msg.iNtCountPlay;

        m_GameUIManager.ShowZhuangInfo();
        // The false flag separates this per-round road map update from the full rebuild done on
        // message 2.
        m_GameUIManager.RefleshLuZiList(msg.bCard, msg.bIsWin, false);
        m_GameUIManager.ShowGameResult(msg.iNtChageMoney, msg.iDesktionChageMoney);
        m_GameUIManager.ShowEffectOfWin(msg);
        m_GameUIManager.RefleshShangZhuangList();
        m_GameUIManager.UI_JS.gameObject.SetActive(false);

        // The banker's money becomes the settled total from the message, after the views above
        // have been drawn with the old value.
        if (ZhuangUser != null)
        {
            ZhuangUser.iMoney = msg.iNtCountNote;
        }

        yield return new WaitForSeconds(2.5f);
        ShowTimeGameResult();
    }

    /// <summary>
    /// 切换背景音乐自动调节游戏内音量
    /// </summary>
    public override void Action_ResetBGVolume()
    {
        GameUIManager_10903800.Instance.Audio_GameBG.volume = GameSet.BGMusicVolume;
    }

    /// <summary>
    /// Guards against UI_JS being gone by the time the delay ends.
    /// </summary>
    private void ShowTimeGameResult()
    {
        if (m_GameUIManager.UI_JS != null)
        {
            m_GameUIManager.UI_JS.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Rebuilds all table state from a station snapshot. The first byte selects the layout, and the
    /// matching struct is parsed from the same buffer. All branches convert money, copy the timers,
    /// road map, queue and banker, and rebuild the chip list; the betting, dealing and opening
    /// branches also restore bet piles and cards.
    /// </summary>
    private void SetGameStation(byte[] mainMsg)
    {
        byte canshu = mainMsg[0];
        // Parses the byte's decimal text into the enum. A value with no matching name still parses
        // to a plain number and then falls to the default branch below.
        CurrentGameState = (GameDefine_10903800.GAME_STATE)Enum.Parse(typeof(GameDefine_10903800.GAME_STATE), canshu.ToString());
        Debug.Log("游戏状态： " + CurrentGameState);
        switch (canshu)
        {
            case 0:
            case 1:
                IsGameBegin = false;
                Debug.Log("等待东家设置状态 或者 等待同意设置");
                // Stations 0 and 1 share one layout and only restore configuration, with no bets
                // or cards.
                GameStation_2 st_GameStation_2 = DataParse.BytesToStruct<GameStation_2>(mainMsg);
                st_GameStation_2.iLeastMoney = CommonManager.GoldRateSToC(st_GameStation_2.iLeastMoney);
                st_GameStation_2.iNtWin = CommonManager.GoldRateSToC(st_GameStation_2.iNtWin);
                st_GameStation_2.iPlayerNoteLimit = CommonManager.GoldRateSToC(st_GameStation_2.iPlayerNoteLimit);
                st_GameStation_2.iAllNoteLimit = CommonManager.GoldRateSToC(st_GameStation_2.iAllNoteLimit);
                st_GameStation_2.zhuangMoney = CommonManager.GoldRateSToC(st_GameStation_2.zhuangMoney);
                CommonManager.GoldRateSToCArray(st_GameStation_2.iChouMa);

                TimeTypes.BeginTime = st_GameStation_2.iBeginTime;
                TimeTypes.EndTime = st_GameStation_2.iTime;
                TimeTypes.XiaZhuTime = st_GameStation_2.iXiaZhuTime;
                LeastNtPlay = st_GameStation_2.iLeastNtPlay;
                LuZiIsWin = st_GameStation_2.bIsWin;
                LuZiCount = st_GameStation_2.iCountBaNum;
                MyLuZi = st_GameStation_2.bIsYaZhu;
                // Copies the road-map bytes up to and including the first zero, then sets the
                // count from that position. Example: a first zero at index 40 gives LuZiCount = 40
                // / 8 = 5.
                for (int i = 0; i < st_GameStation_2.CardCol.Length; i++)
                {
                    LuZiCard[i] = st_GameStation_2.CardCol[i];
                    if (st_GameStation_2.CardCol[i] == 0)
                    {
                        LuZiCount = i / 8;
                        break;
                    }
                }
                WaitZhuangStations = st_GameStation_2.iWaitNtID;
                WaitZhuangNum = st_GameStation_2.iWaitNtNum;
                ZhuangPlayCount = st_GameStation_2.iNtCountPlay;
                ZhuangWinLostMoney = st_GameStation_2.iNtWin;
                // The remaining time is divided by 1000 with integer division, so 4500 starts a
                // 4-unit clock; a value of 0 or less leaves the clock untouched.
                if (st_GameStation_2.iShengYuTime > 0)
                {
                    m_GameUIManager.StartClock(st_GameStation_2.iShengYuTime / 1000);
                }
                // Station -1 means no banker. A station that cannot be resolved returns from the
                // whole method, which skips the chip setup below.
                if (st_GameStation_2.iNtStation != -1)
                {
                    ZhuangUser = GetUserByStation(st_GameStation_2.iNtStation);
                    if (ZhuangUser == null)
                    {
                        Debug.LogError("找不到庄家！！");
                        return;
                    }
                    ZhuangUser.iMoney = st_GameStation_2.zhuangMoney;
                }
                else
                {
                    ZhuangUser = null;
                }

                IsCanShangZhuang = st_GameStation_2.bIsCanShangZhuang == 1;
                // Copies at most the smaller of iChouMaNum and the array length; if the count is
                // larger, the extra slots stay 0. A count of 0 or less keeps the old chip list but
                // still rebuilds the chip objects.
                if (st_GameStation_2.iChouMaNum > 0)
                {
                    ChouMa = new Int64[st_GameStation_2.iChouMaNum];
                    for (int i = 0; i < st_GameStation_2.iChouMaNum && i < st_GameStation_2.iChouMa.Length; i++)
                    {
                        ChouMa[i] = st_GameStation_2.iChouMa[i];
                    }
                }
                else
                {
                    Debug.LogError("筹码数错误：" + st_GameStation_2.iChouMaNum);
                }
                m_GameUIManager.InitChouMaGameObject();
                break;

            // Betting station: also restores bet limits, totals, the remaining-bet amount and the
            // existing chip piles.
            case 20:
                Debug.Log("下注状态");
                IsGameBegin = true;
                GameStation_4 st_GameStation_4 = DataParse.BytesToStruct<GameStation_4>(mainMsg);
                st_GameStation_4.iLeastMoney = CommonManager.GoldRateSToC(st_GameStation_4.iLeastMoney);
                st_GameStation_4.iNtWin = CommonManager.GoldRateSToC(st_GameStation_4.iNtWin);
                st_GameStation_4.iPlayerNoteLimit = CommonManager.GoldRateSToC(st_GameStation_4.iPlayerNoteLimit);
                st_GameStation_4.iAllNoteLimit = CommonManager.GoldRateSToC(st_GameStation_4.iAllNoteLimit);
                st_GameStation_4.iAllNote = CommonManager.GoldRateSToC(st_GameStation_4.iAllNote);
                st_GameStation_4.iPlayerNote = CommonManager.GoldRateSToC(st_GameStation_4.iPlayerNote);
                st_GameStation_4.iMaxNum = CommonManager.GoldRateSToC(st_GameStation_4.iMaxNum);
                st_GameStation_4.iCanNote = CommonManager.GoldRateSToC(st_GameStation_4.iCanNote);
                st_GameStation_4.zhuangMoney = CommonManager.GoldRateSToC(st_GameStation_4.zhuangMoney);
                CommonManager.GoldRateSToCArray(st_GameStation_4.iChouMa);
                CommonManager.GoldRateSToCArray(st_GameStation_4.iXiaZhuNum);
                CommonManager.GoldRateSToCArray(st_GameStation_4.iNoteNum);

                m_GameUIManager.ShowAllHideTeam();
                GameUIManager_10903800.Instance.PlayGameAnimation(GameAnimationType.Anim_XiaZhu);
                TimeTypes.BeginTime = st_GameStation_4.iBeginTime;
                TimeTypes.EndTime = st_GameStation_4.iTime;
                TimeTypes.XiaZhuTime = st_GameStation_4.iXiaZhuTime;
                LeastNtPlay = st_GameStation_4.iLeastNtPlay;
                LuZiIsWin = st_GameStation_4.bIsWin;
                LuZiCount = st_GameStation_4.iCountBaNum;
                MyLuZi = st_GameStation_4.bIsYaZhu;
                MyCanNote = st_GameStation_4.iCanNote;
                for (int i = 0; i < st_GameStation_4.CardCol.Length; i++)
                {
                    LuZiCard[i] = st_GameStation_4.CardCol[i];
                    if (st_GameStation_4.CardCol[i] == 0)
                    {
                        LuZiCount = i / 8;
                        break;
                    }
                }
                WaitZhuangStations = st_GameStation_4.iWaitNtID;
                WaitZhuangNum = st_GameStation_4.iWaitNtNum;
                ZhuangPlayCount = st_GameStation_4.iNtCountPlay;
                ZhuangWinLostMoney = st_GameStation_4.iNtWin;
                MaxXiaZhuNum = st_GameStation_4.iMaxNum;
                // Assigns the struct arrays directly, so later bet responses write into them.
                MyBetNums = st_GameStation_4.iNoteNum;
                TotalBetNums = st_GameStation_4.iXiaZhuNum;
                if (st_GameStation_4.iShengYuTime > 0)
                {
                    m_GameUIManager.StartClock(st_GameStation_4.iShengYuTime / 1000);
                }
                if (st_GameStation_4.iNtStation != -1)
                {
                    ZhuangUser = GetUserByStation(st_GameStation_4.iNtStation);
                    if (ZhuangUser == null)
                    {
                        Debug.LogError("找不到庄家！！");
                        return;
                    }
                    ZhuangUser.iMoney = st_GameStation_4.zhuangMoney;
                }
                else
                {
                    ZhuangUser = null;
                }

                if (st_GameStation_4.iChouMaNum > 0)
                {
                    ChouMa = new Int64[st_GameStation_4.iChouMaNum];
                    for (int i = 0; i < st_GameStation_4.iChouMaNum && i < st_GameStation_4.iChouMa.Length; i++)
                    {
                        ChouMa[i] = st_GameStation_4.iChouMa[i];
                    }
                }
                else
                {
                    Debug.LogError("筹码数错误：" + st_GameStation_4.iChouMaNum);
                }
                m_GameUIManager.InitChouMaGameObject();
                // 之前步骤产生下注飞行物
                for (int i = 0; i < 6; i++)
                {
                    // Rebuilds each area's pile in two parts through group 1 without animation:
                    // own chips from iNoteNum, and other players' chips from the difference.
                    // Example: area total 500 with 200 own gives 200 marked as own and 300 as
                    // others.
                    List<string> prefabNameList1 = new List<string>();
                    GetBetNumPrefabNameList(st_GameStation_4.iNoteNum[i], prefabNameList1);
                    for (int j = 0; j < prefabNameList1.Count; j++)
                    {
                        m_GameUIManager.UIPlayerGroups[1].CreateChouMaObject(prefabNameList1[j], i, true, false);
                    }

                    List<string> prefabNameList2 = new List<string>();
                    GetBetNumPrefabNameList(st_GameStation_4.iXiaZhuNum[i] - st_GameStation_4.iNoteNum[i], prefabNameList2);
                    for (int j = 0; j < prefabNameList2.Count; j++)
                    {
                        m_GameUIManager.UIPlayerGroups[1].CreateChouMaObject(prefabNameList2[j], i, false, false);
                    }
                }
                AllXiaZhuNum = st_GameStation_4.iAllNote;
                MyXiaZhuNum = st_GameStation_4.iPlayerNote;
                break;

            // Dealing station: restores bets as in betting, then lays out the four dealt hands
            // without the deal animation.
            case 21:
                Debug.Log("发牌状态");
                IsGameBegin = true;
                GameStation_5 st_GameStation_5 = DataParse.BytesToStruct<GameStation_5>(mainMsg);
                st_GameStation_5.iLeastMoney = CommonManager.GoldRateSToC(st_GameStation_5.iLeastMoney);
                st_GameStation_5.iNtWin = CommonManager.GoldRateSToC(st_GameStation_5.iNtWin);
                st_GameStation_5.iPlayerNoteLimit = CommonManager.GoldRateSToC(st_GameStation_5.iPlayerNoteLimit);
                st_GameStation_5.iAllNoteLimit = CommonManager.GoldRateSToC(st_GameStation_5.iAllNoteLimit);
                st_GameStation_5.iAllNote = CommonManager.GoldRateSToC(st_GameStation_5.iAllNote);
                st_GameStation_5.iPlayerNote = CommonManager.GoldRateSToC(st_GameStation_5.iPlayerNote);
                st_GameStation_5.zhuangMoney = CommonManager.GoldRateSToC(st_GameStation_5.zhuangMoney);
                CommonManager.GoldRateSToCArray(st_GameStation_5.iChouMa);
                CommonManager.GoldRateSToCArray(st_GameStation_5.iXiaZhuNum);
                CommonManager.GoldRateSToCArray(st_GameStation_5.iNoteNum);

                m_GameUIManager.ShowAllHideTeam();
                m_GameUIManager.UI_Clock.gameObject.SetActive(false);  // 下注倒计时消失
                TimeTypes.BeginTime = st_GameStation_5.iBeginTime;
                TimeTypes.EndTime = st_GameStation_5.iTime;
                TimeTypes.XiaZhuTime = st_GameStation_5.iXiaZhuTime;
                LeastNtPlay = st_GameStation_5.iLeastNtPlay;
                LuZiIsWin = st_GameStation_5.bIsWin;
                MyLuZi = st_GameStation_5.bIsYaZhu;
                LuZiCount = st_GameStation_5.iCountBaNum;
                for (int i = 0; i < st_GameStation_5.CardCol.Length; i++)
                {
                    LuZiCard[i] = st_GameStation_5.CardCol[i];
                    if (st_GameStation_5.CardCol[i] == 0)
                    {
                        LuZiCount = i / 8;
                        break;
                    }
                }
                WaitZhuangStations = st_GameStation_5.iWaitNtID;
                WaitZhuangNum = st_GameStation_5.iWaitNtNum;
                ZhuangPlayCount = st_GameStation_5.iNtCountPlay;
                ZhuangWinLostMoney = st_GameStation_5.iNtWin;
                MyBetNums = st_GameStation_5.iNoteNum;
                TotalBetNums = st_GameStation_5.iXiaZhuNum;
                if (st_GameStation_5.iNtStation != -1)
                {
                    ZhuangUser = GetUserByStation(st_GameStation_5.iNtStation);
                    if (ZhuangUser == null)
                    {
                        Debug.LogError("找不到庄家！！");
                        return;
                    }
                    ZhuangUser.iMoney = st_GameStation_5.zhuangMoney;
                }
                else
                {
                    ZhuangUser = null;
                }

                if (st_GameStation_5.iChouMaNum > 0)
                {
                    ChouMa = new Int64[st_GameStation_5.iChouMaNum];
                    for (int i = 0; i < st_GameStation_5.iChouMaNum && i < st_GameStation_5.iChouMa.Length; i++)
                    {
                        ChouMa[i] = st_GameStation_5.iChouMa[i];
                    }
                }
                else
                {
                    Debug.LogError("筹码数错误：" + st_GameStation_5.iChouMaNum);
                }
                m_GameUIManager.InitChouMaGameObject();
                // 之前步骤产生下注飞行物
                for (int i = 0; i < 6; i++)
                {
                    List<string> prefabNameList1 = new List<string>();
                    GetBetNumPrefabNameList(st_GameStation_5.iNoteNum[i], prefabNameList1);
                    for (int j = 0; j < prefabNameList1.Count; j++)
                    {
                        m_GameUIManager.UIPlayerGroups[1].CreateChouMaObject(prefabNameList1[j], i, true, false);
                    }

                    List<string> prefabNameList2 = new List<string>();
                    GetBetNumPrefabNameList(st_GameStation_5.iXiaZhuNum[i] - st_GameStation_5.iNoteNum[i], prefabNameList2);
                    for (int j = 0; j < prefabNameList2.Count; j++)
                    {
                        m_GameUIManager.UIPlayerGroups[1].CreateChouMaObject(prefabNameList2[j], i, false, false);
                    }
                }

                // 显示牌。。。
                for (int i = 0; i < 4; i++)
                {
                    byte[] cardData = new byte[2];
                    for (int j = 0; j < 2; j++)
                    {
                        cardData[j] = st_GameStation_5.bCard[i * 2 + j];
                    }
                    CardDatas[i] = cardData;
                    m_GameUIManager.UIPlayerGroups[i].InitCards(CardDatas[i]);
                    // For each hand, card 1 is shown with true and card 0 with false, the same
                    // pattern used for unopened hands in the opening station.
                    for (int j = 0; j < 2; j++)
                    {
                        if (j == 1)
                        {
                            m_GameUIManager.UIPlayerGroups[i].ShowCards(j, true);
                        }
                        else
                        {
                            m_GameUIManager.UIPlayerGroups[i].ShowCards(j, false);
                        }
                    }

                }
                break;

            // Opening station: clears and rebuilds the chip piles, then restores each hand either
            // opened or as dealt, based on iCurShowStation.
            case 22:
                IsGameBegin = true;
                Debug.Log("开牌状态");
                GameStation_6 st_GameStation_6 = DataParse.BytesToStruct<GameStation_6>(mainMsg);
                st_GameStation_6.iLeastMoney = CommonManager.GoldRateSToC(st_GameStation_6.iLeastMoney);
                st_GameStation_6.iNtWin = CommonManager.GoldRateSToC(st_GameStation_6.iNtWin);
                st_GameStation_6.iPlayerNoteLimit = CommonManager.GoldRateSToC(st_GameStation_6.iPlayerNoteLimit);
                st_GameStation_6.iAllNoteLimit = CommonManager.GoldRateSToC(st_GameStation_6.iAllNoteLimit);
                st_GameStation_6.iAllNote = CommonManager.GoldRateSToC(st_GameStation_6.iAllNote);
                st_GameStation_6.iPlayerNote = CommonManager.GoldRateSToC(st_GameStation_6.iPlayerNote);
                st_GameStation_6.zhuangMoney = CommonManager.GoldRateSToC(st_GameStation_6.zhuangMoney);
                CommonManager.GoldRateSToCArray(st_GameStation_6.iChouMa);
                CommonManager.GoldRateSToCArray(st_GameStation_6.iXiaZhuNum);
                CommonManager.GoldRateSToCArray(st_GameStation_6.iNoteNum);

                m_GameUIManager.ShowAllHideTeam();
                m_GameUIManager.UI_Clock.gameObject.SetActive(false);  // 下注倒计时消失
                TimeTypes.BeginTime = st_GameStation_6.iBeginTime;
                TimeTypes.EndTime = st_GameStation_6.iTime;
                TimeTypes.XiaZhuTime = st_GameStation_6.iXiaZhuTime;
                LeastNtPlay = st_GameStation_6.iLeastNtPlay;
                LuZiIsWin = st_GameStation_6.bIsWin;
                MyLuZi = st_GameStation_6.bIsYaZhu;
                LuZiCount = st_GameStation_6.iCountBaNum;
                for (int i = 0; i < st_GameStation_6.CardCol.Length; i++)
                {
                    LuZiCard[i] = st_GameStation_6.CardCol[i];
                    if (st_GameStation_6.CardCol[i] == 0)
                    {
                        LuZiCount = i / 8;
                        break;
                    }
                }
                WaitZhuangStations = st_GameStation_6.iWaitNtID;
                WaitZhuangNum = st_GameStation_6.iWaitNtNum;
                ZhuangPlayCount = st_GameStation_6.iNtCountPlay;
                ZhuangWinLostMoney = st_GameStation_6.iNtWin;
                MyBetNums = st_GameStation_6.iNoteNum;
                TotalBetNums = st_GameStation_6.iXiaZhuNum;
                if (st_GameStation_6.iNtStation != -1)
                {
                    ZhuangUser = GetUserByStation(st_GameStation_6.iNtStation);
                    if (ZhuangUser == null)
                    {
                        Debug.LogError("找不到庄家！！");
                        return;
                    }
                    ZhuangUser.iMoney = st_GameStation_6.zhuangMoney;
                }
                else
                {
                    ZhuangUser = null;
                }

                if (st_GameStation_6.iChouMaNum > 0)
                {
                    ChouMa = new Int64[st_GameStation_6.iChouMaNum];
                    for (int i = 0; i < st_GameStation_6.iChouMaNum && i < st_GameStation_6.iChouMa.Length; i++)
                    {
                        ChouMa[i] = st_GameStation_6.iChouMa[i];
                    }
                }
                else
                {
                    Debug.LogError("筹码数错误：" + st_GameStation_6.iChouMaNum);
                }
                m_GameUIManager.InitChouMaGameObject();
                // 之前步骤产生下注飞行物
                for (int i = 0; i < 6; i++)
                {
                    // Existing chips on group 1 are destroyed once before rebuilding, so
                    // re-entering this snapshot does not stack a second set of piles.
                    if (i == 0)
                    {
                        m_GameUIManager.UIPlayerGroups[1].DestoryChouMa();
                    }
                    List<string> prefabNameList1 = new List<string>();
                    GetBetNumPrefabNameList(st_GameStation_6.iNoteNum[i], prefabNameList1);
                    for (int j = 0; j < prefabNameList1.Count; j++)
                    {
                        m_GameUIManager.UIPlayerGroups[1].CreateChouMaObject(prefabNameList1[j], i, true, false);
                    }

                    List<string> prefabNameList2 = new List<string>();
                    GetBetNumPrefabNameList(st_GameStation_6.iXiaZhuNum[i] - st_GameStation_6.iNoteNum[i], prefabNameList2);
                    for (int j = 0; j < prefabNameList2.Count; j++)
                    {
                        m_GameUIManager.UIPlayerGroups[1].CreateChouMaObject(prefabNameList2[j], i, false, false);
                    }
                }

                // 开牌
                int currentShowStation = st_GameStation_6.iCurShowStation; //标志目前显示哪个玩家开牌
                // The server card types are only logged; the opened hands below take their type
                // from GetCardType28 instead.
                int[] cardType = st_GameStation_6.byType;
                for (int i = 0; i < cardType.Length; i++)
                {
                    Debug.Log("@@@@  cardType[" + i + "]:" + cardType[i]);
                }
                Debug.LogError("currentShowStation = " + currentShowStation);
                // Each hand gets three two-byte slices taken at i*2: dealt cards, hand cards and
                // point cards.
                for (int i = 0; i < 4; i++)
                {
                    byte[] cardData = new byte[2];
                    for (int j = 0; j < 2; j++)
                    {
                        cardData[j] = st_GameStation_6.bCard[i * 2 + j];
                    }
                    byte[] handCardData = new byte[2];
                    for (int j = 0; j < 2; j++)
                    {
                        handCardData[j] = st_GameStation_6.iHandCard[i * 2 + j];
                        if (cardType[i] >0)
                        {
                            Debug.Log("位置"+i+" bCardNt[" + j + "]:" + handCardData[j]);
                        }
                    }
                    byte[] pointCardData = new byte[2];
                    for (int j = 0; j < 2; j++)
                    {
                        pointCardData[j] = st_GameStation_6.iPointCard[i * 2 + j];
                    }
                    CardDatas[i] = cardData;
                    m_GameUIManager.UIPlayerGroups[i].InitCards(cardData);
                    // When the marker is 1, all four hands are shown opened.
                    if (currentShowStation == 1)
                    {
                        m_GameUIManager.UIPlayerGroups[i].KaiPai(handCardData, pointCardData, cardData, GetCardType28(cardData), false);
                        continue;
                    }

                    // Otherwise group 0 is always opened, and groups at or after the marker are
                    // opened when the marker is not 0. Example: marker 2 opens groups 0, 2 and 3
                    // and leaves group 1 as dealt; marker 0 opens only group 0.
                    if( (i >= currentShowStation && currentShowStation!=0 )|| i == 0)
                    {
                        m_GameUIManager.UIPlayerGroups[i].KaiPai(handCardData, pointCardData, cardData, GetCardType28(cardData), false);
                    }
                    else
                    {
                        for (int j = 0; j < 2; j++)
                        {
                            if (j == 1)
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

            // Waiting-for-next-round station: restores the configuration, sets the idle label and
            // waiting animation, and creates no bet piles.
            case 23:
                IsGameBegin = false;
                Debug.Log("等待下一盘开始");
                GameStation_7 st_GameStation_7 = DataParse.BytesToStruct<GameStation_7>(mainMsg);
                st_GameStation_7.iNtWin = CommonManager.GoldRateSToC(st_GameStation_7.iNtWin);
                st_GameStation_7.iPlayerNoteLimit = CommonManager.GoldRateSToC(st_GameStation_7.iPlayerNoteLimit);
                st_GameStation_7.iAllNoteLimit = CommonManager.GoldRateSToC(st_GameStation_7.iAllNoteLimit);
                st_GameStation_7.zhuangMoney = CommonManager.GoldRateSToC(st_GameStation_7.zhuangMoney);
                CommonManager.GoldRateSToCArray(st_GameStation_7.iChouMa);
                CommonManager.GoldRateSToCArray(st_GameStation_7.iNoteNum);

                TimeTypes.BeginTime = st_GameStation_7.iBeginTime;
                TimeTypes.EndTime = st_GameStation_7.iTime;
                TimeTypes.XiaZhuTime = st_GameStation_7.iXiaZhuTime;
                LeastNtPlay = st_GameStation_7.iLeastNtPlay;
                LuZiIsWin = st_GameStation_7.bIsWin;
                MyLuZi = st_GameStation_7.bIsYaZhu;
                LuZiCount = st_GameStation_7.iCountBaNum;
                for (int i = 0; i < st_GameStation_7.CardCol.Length; i++)
                {
                    LuZiCard[i] = st_GameStation_7.CardCol[i];
                    if (st_GameStation_7.CardCol[i] == 0)
                    {
                        LuZiCount = i / 8;
                        break;
                    }
                }
                WaitZhuangStations = st_GameStation_7.iWaitNtID;
                WaitZhuangNum = st_GameStation_7.iWaitNtNum;
                ZhuangPlayCount = st_GameStation_7.iNtCountPlay;
                ZhuangWinLostMoney = st_GameStation_7.iNtWin;

                // Replaces whatever label a previous phase left on the timer.
                m_GameUIManager.UILbl_NoteTime.text = "空闲时间";
                GameUIManager_10903800.Instance.PlayGameAnimation(GameAnimationType.Anim_Waiting);

                if (st_GameStation_7.iShengYuTime > 0)
                {
                    m_GameUIManager.StartClock(st_GameStation_7.iShengYuTime / 1000);
                }
                if (st_GameStation_7.iNtStation != -1)
                {
                    ZhuangUser = GetUserByStation(st_GameStation_7.iNtStation);
                    if (ZhuangUser == null)
                    {
                        Debug.LogError("找不到庄家！！");
                        return;
                    }
                    ZhuangUser.iMoney = st_GameStation_7.zhuangMoney;
                }
                else
                {
                    ZhuangUser = null;
                }

                if (st_GameStation_7.iChouMaNum > 0)
                {
                    ChouMa = new Int64[st_GameStation_7.iChouMaNum];
                    for (int i = 0; i < st_GameStation_7.iChouMaNum && i < st_GameStation_7.iChouMa.Length; i++)
                    {
                        ChouMa[i] = st_GameStation_7.iChouMa[i];
                    }
                }
                else
                {
                    Debug.LogError("筹码数错误：" + st_GameStation_7.iChouMaNum);
                }
                m_GameUIManager.InitChouMaGameObject();
                break;

            default:
                Debug.LogError("状态错误！");
                break;
        }
    }

    /// <summary>
    /// Classifies a two-card hand: the special pair checks run in a fixed order and the first match
    /// sets a value from 19 down to 10; otherwise the value is the point total mod 10. Example:
    /// card numbers 8 and 5 give 13 % 10 = 3. Any array whose length is not 2 returns 100.
    /// </summary>
    public int GetCardType28(byte[] bCard)
    {
        int cardType = 100;
        if (bCard.Length == 2)
        {
            if (IsHuangDi(bCard))
            {
                cardType = 19;
            }
            else if (IsNiangNiang(bCard))
            {
                cardType = 18;
            }
            else if (IsTaiZi(bCard))
            {
                cardType = 17;
            }
            else if (IsDuiRen(bCard))
            {
                cardType = 16;
            }
            else if (IsDuiHe(bCard))
            {
                cardType = 15;
            }
            else if (IsDuiMei(bCard))
            {
                cardType = 14;
            }
            else if (IsDuizi(bCard))
            {
                cardType = 13;
            }
            else if (IsTianJiuWang(bCard))
            {
                cardType = 12;
            }
            else if (IsTianGang(bCard))
            {
                cardType = 11;
            }
            else if (IsDiGang(bCard))
            {
                cardType = 10;
            }
            else
            {
                cardType = (GetCardNum(bCard[0]) + GetCardNum(bCard[1])) % 10;
            }
        }
        return cardType;
    }
    /// <summary>
    /// Low four bits plus one, so a byte whose low nibble is 7 gives 8.
    /// </summary>
    private int GetCardNum(byte bCard)
    {
        return (bCard & 15) + 1;
    }
    /// <summary>
    /// Array.Sort reorders both arrays in place, so the caller's bCard is left in ascending order
    /// after any check that calls this. Both arrays must hold at least two bytes.
    /// </summary>
    private bool IsSameCard(byte[] bCard1, byte[] bCard2)
    {
        Array.Sort(bCard1);
        Array.Sort(bCard2);
        return bCard1[0] == bCard2[0] && bCard1[1] == bCard2[1];
    }
    /// <summary>
    /// Each of these helpers compares the hand with one fixed two-byte list through IsSameCard, so
    /// byte order in the hand does not matter.
    /// </summary>
    private bool IsHuangDi(byte[] bCard)
    {
        byte[] iCardList = new byte[]{
		79,34
		};
        return IsSameCard(bCard, iCardList);
    }
    private bool IsNiangNiang(byte[] bCard)
    {
        byte[] iCardList = new byte[]{
		11,43
		};
        return IsSameCard(bCard, iCardList);
    }
    private bool IsTaiZi(byte[] bCard)
    {
        byte[] iCardList = new byte[]{
		1,33
		};
        return IsSameCard(bCard, iCardList);
    }
    private bool IsDuiRen(byte[] bCard)
    {
        byte[] iCardList = new byte[]{
		7,39
		};
        return IsSameCard(bCard, iCardList);
    }
    private bool IsDuiHe(byte[] bCard)
    {
        byte[] iCardList = new byte[]{
		3,35
		};
        return IsSameCard(bCard, iCardList);
    }
    private bool IsDuiMei(byte[] bCard)
    {
        byte[] iCardList = new byte[]{
		25,57
		};
        return IsSameCard(bCard, iCardList);
    }
    /// <summary>
    /// Same fixed-pair comparison as above, with its own list.
    /// </summary>
    private bool IsDuiChang(byte[] bCard)
    {
        byte[] iCardList = new byte[]{
		21,53
		};
        return IsSameCard(bCard, iCardList);
    }
    private bool IsDuiBanDeng(byte[] bCard)
    {
        byte[] iCardList = new byte[]{
		19,51
		};
        return IsSameCard(bCard, iCardList);
    }
    private bool IsDuiDuan(byte[] bCard)
    {
        byte[] iCardList = new byte[]{
		10,42
		};
        return IsSameCard(bCard, iCardList);
    }
    private bool IsDuiHongtou(byte[] bCard)
    {
        byte[] iCardList = new byte[]{
		9,41
		};
        return IsSameCard(bCard, iCardList);
    }
    private bool IsDuiTongchui(byte[] bCard)
    {
        byte[] iCardList = new byte[]{
		6,38
		};
        return IsSameCard(bCard, iCardList);
    }
    private bool IsDuiYaowu(byte[] bCard)
    {
        byte[] iCardList = new byte[]{
		5,37
		};
        return IsSameCard(bCard, iCardList);
    }
    private bool IsDuiLai(byte[] bCard)
    {
        byte[] iCardList = new byte[]{
		8,40
		};
        return IsSameCard(bCard, iCardList);
    }
    private bool IsDui8(byte[] bCard)
    {
        byte[] iCardList = new byte[]{
		23, 55
		};
        return IsSameCard(bCard, iCardList);
    }
    private bool IsDui7(byte[] bCard)
    {
        byte[] iCardList = new byte[]{
		22, 54
		};
        return IsSameCard(bCard, iCardList);
    }
    private bool IsDui5(byte[] bCard)
    {
        byte[] iCardList = new byte[]{
		4, 36
		};
        return IsSameCard(bCard, iCardList);
    }

    /// <summary>
    /// True when both cards have the same number and their high bits pass IsSameSeCard.
    /// GetCardType28 only reaches this after every fixed-pair check has failed.
    /// </summary>
    private bool IsDuizi(byte[] bCard)
    {
        if (GetCardNum(bCard[0]) == GetCardNum(bCard[1]) && IsSameSeCard(bCard))
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Masks the high four bits of each byte, divides by 15 with integer division, and requires the
    /// results to differ by exactly 2. Example: high bits 0x00 and 0x20 give 0 and 32/15 = 2, so
    /// the result is true.
    /// </summary>
    private bool IsSameSeCard(byte[] iCardList)
    {
        int a = (iCardList[0] & 0xF0) / 15;
        int b = (iCardList[1] & 0xF0) / 15;
        return Mathf.Abs(b - a) == 2;
    }
    /// <summary>
    /// True when either card equals 43 and either card, the 43 included, has number 9 from
    /// GetCardNum.
    /// </summary>
    private bool IsTianJiuWang(byte[] bCard)
    {
        if (bCard[0] == 43 || bCard[1] == 43)
        {
            if (GetCardNum(bCard[0]) == 9 || GetCardNum(bCard[1]) == 9)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Same shape as the check above, but it needs number 8.
    /// </summary>
    private bool IsTianGang(byte[] bCard)
    {
        if (bCard[0] == 43 || bCard[1] == 43)
        {
            if (GetCardNum(bCard[0]) == 8 || GetCardNum(bCard[1]) == 8)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Like the check above, but the fixed card is 33 instead of 43.
    /// </summary>
    private bool IsDiGang(byte[] bCard)
    {
        if (bCard[0] == 33 || bCard[1] == 33)
        {
            if (GetCardNum(bCard[0]) == 8 || GetCardNum(bCard[1]) == 8)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// This client's record is returned first for its own station unless it is watching. Otherwise
    /// the seat table is scanned for a non-watching user on that station; null means no match,
    /// which every caller treats as a missing banker.
    /// </summary>
    public SUserBaseInfo GetUserByStation(int nDeskStation)
    {
        if (MyUserInfo.iUserState != (int)USER_STATE.USER_WATCH_GAME && nDeskStation == MyUserInfo.iDeskStation)
        {
            return MyUserInfo;
        }
        for (int i = 0; i < UserInfos.Length; i++)
        {
            SUserBaseInfo user = UserInfos[i];
            if (user != null && user.iDeskStation == nDeskStation && user.iUserState != (int)USER_STATE.USER_WATCH_GAME)
            {
                return user;
            }
        }
        return null;
    }

    #endregion

    /// <summary>
    /// Clears the cached singleton so a later Instance access does not return the destroyed object.
    /// </summary>
    void OnDestroy()
    {
        myInstance = null;
    }

    /// <summary>
    /// Phase durations copied from the station snapshot and passed to StartClock as they arrive.
    /// </summary>
    public struct TimeType
    {
        public int BeginTime;
        public int EndTime;
        public int XiaZhuTime;
    }
}
