/*
 * Drives the client side of one table game: it records who sits at the table, asks the server for
 * the table state once the scene is ready, and passes each game message to GameUIManager_11301800.
 * EnterGame fills the seat table and starts DelayRequestGameConfig, which waits for the flag that
 * Start sets after the first frame and then sends the two game requests. The replies reach
 * HandleData, which drops every message until the game-station message arrives and sets
 * _isReceiveInitData. IsGameBegin is true while the server state is betting or revealing. This
 * class and the UI manager are both found by scene lookup through static Instance properties.
 */
using System.Collections;
using UnityEngine;

public class GameManager_11301800 : GameBase
{
    [HideInInspector]
    public bool IsGameBegin = false;    //下注或开奖中
    [HideInInspector]
    public bool ISShowgame = false;     //已关闭进入游戏的加载界面

    /// <summary>
    /// Only Action_UserSit checks this flag; DelayRequestGameConfig sends its requests without
    /// reading it.
    /// </summary>
    bool mHasSitDown;
    /// <summary>
    /// Stays false until the first game-station message, and until then HandleData drops all other
    /// messages.
    /// </summary>
    bool _isReceiveInitData;
    /// <summary>
    /// Start sets this after the first frame, and DelayRequestGameConfig polls it.
    /// </summary>
    bool _isAssetLoadComplete;

    void Awake()
    {
        // Loads the quick-chat phrases that UIQuickChat_11301800 shows.
        GameBase_Init();
    }

    IEnumerator Start()
    {
        // By the end of the first frame, objects loaded with the scene have already run their own
        // Start.
        yield return new WaitForEndOfFrame();
        _isAssetLoadComplete = true;

        gameObject.AddComponent<AssignDefaultFont>();
    }

    void Update()
    {
        // Unity also reports the Android back key as Escape, so both keys go to the quit handler.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            m_GameUIManager.OnQuitBtnPress();
        }
    }

    #region 网络信息

    public override void Action_UserSit(SUserBaseInfo userInfo)
    {
        // The seat requests are sent once; EnterGame sets mHasSitDown through
        // DelayRequestGameConfig.
        if (userInfo.uiUserID == MyUserInfo.uiUserID && mHasSitDown == false)
        {
            SendGameData(150, 1);
            SendGameData(180, 1);
            m_GameUIManager.RefreshUserInfo();
            mHasSitDown = true;
        }
    }

    public override void EnterGame(CRspEnterGameMsgPara msgpaa, SUserBaseInfo[] DeskUsers)
    {
        // A negative result or a zero user id ends here, so nothing is recorded and no requests
        // are sent.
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

        // There is one slot per seat, and stations index it directly. Each station must therefore
        // be below uDeskPeople: with 6 seats, the valid slots are 0 to 5.
        UserInfos = new SUserBaseInfo[GameManager.Instance.CurrentRoomInfo.uDeskPeople];
        UserInfos[MyUserInfo.iDeskStation] = MyUserInfo;

        if (DeskUsers != null)
        {
            for (int i = 0, length = DeskUsers.Length; i < length; i++)
            {
                if (DeskUsers[i] != null)
                {
                    // A desk user listed on my own station replaces the entry written just above.
                    UserInfos[DeskUsers[i].iDeskStation] = DeskUsers[i];
                }
            }
        }

        // This runs as a coroutine because Start may not have set _isAssetLoadComplete yet.
        StartCoroutine(DelayRequestGameConfig());
    }

    IEnumerator DelayRequestGameConfig()
    {
        // The table state is asked for only once the UI exists, since its handlers fill the UI.
        while (!_isAssetLoadComplete)
        {
            yield return null;
        }

        SendGameData(150, 1);
        SendGameData(180, 1);
        m_GameUIManager.RefreshUserInfo();

        mHasSitDown = true;
    }

    public override void PlayerEnterRoom(CRspOtherPlayerEnterRoom msgpaa)
    {
        // With a negative flag the seat table is left unchanged.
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
        // Money arrives in server units and is converted here, in the same way HandleData converts
        // bet amounts.
        userInfo.iMoney = CommonManager.GoldRateSToC(msgpaa.m_unMoney);
        userInfo.szNickName = CommonManager.ByteArrayToString(msgpaa.m_szNickName);
        // Only the value 1 gives true; any other value counts as false.
        userInfo.bBoy = (msgpaa.m_usSex == 1) ? true : false;
        // This overwrites whatever was stored at that station before.
        UserInfos[userInfo.iDeskStation] = userInfo;
    }

    public override void PlayerLeaveRoom(CRspOtherPlayerLeaveRoom msgpaa)
    {
        if (msgpaa.m_unFlag < 0)
        {
            Debug.LogError("用户离开错误 " + msgpaa.m_unUin);
            return;
        }
        // The seat is cleared by station, not by user id.
        UserInfos[msgpaa.m_usDeskStation] = null;
    }

    public override void Action_RefleshUserInfo(SUserBaseInfo user)
    {
        if (user.uiUserID == MyUserInfo.uiUserID)
        {
            // The UI takes the money from MyUserInfo, not from the user argument.
            m_GameUIManager.SetMoney = MyUserInfo.iMoney;
        }
    }

    #endregion

    #region 游戏消息处理

    public override void HandleData(NetMessageHead headStruct, byte[] mainMsg)
    {
        // Every message waits for the game station (assistant 2): the other handlers rely on the
        // chips, limits and records it sets.
        if (_isReceiveInitData == false && headStruct.dwAssistantID != (int)Game_11301800.ASS_GAME_MSG_TYPE.ASS_GM_GAME_STATION)
        {
            // Early messages are dropped, not queued, so anything that arrives before the station
            // message is lost.
            Debug.LogError("还未初始化：" + headStruct.dwAssistantID);
            return;
        }

        switch (headStruct.dwAssistantID)
        {
            case (int)Game_11301800.ASS_GAME_MSG_TYPE.ASS_GM_GAME_STATION:
                {
                    Debug.Log("@@@设置 游戏状态");
                    Game_11301800.GameStation_Head station = DataParse.BytesToStruct<Game_11301800.GameStation_Head>(mainMsg);
                    // Only bStation is read from the head here; SetGameStation receives the whole
                    // raw message.
                    IsGameBegin = IsPlayingState(station.bStation);
                    m_GameUIManager.SetGameStation(mainMsg);
                    // A repeated station message runs this again, along with the UI reset.
                    GameBase_HideGameLoadingScene();
                    _isReceiveInitData = true;
                }
                break;
            case (int)Game_11301800.ASS_GAME_MSG_TYPE.ASS_GAMESTATE_UPDATE:
                {
                    Game_11301800.GameStateUpdate state = DataParse.BytesToStruct<Game_11301800.GameStateUpdate>(mainMsg);
                    IsGameBegin = IsPlayingState(state.iState);
                    m_GameUIManager.GameStatusUpdate(mainMsg);
                }
                break;
            case (int)Game_11301800.ASS_GAME_MSG_TYPE.ASS_GAMEINFO:
                {
                    Game_11301800.GameInfo gameInfo = DataParse.BytesToStruct<Game_11301800.GameInfo>(mainMsg);
                    m_GameUIManager.GameInfoUpdate(gameInfo);
                }
                break;
            case (int)Game_11301800.ASS_GAME_MSG_TYPE.ASS_PLAYER_NOTE:
                {
                    // Every seat's bet comes back here; the amount is in server units.
                    Game_11301800.NoteResult noteResult = DataParse.BytesToStruct<Game_11301800.NoteResult>(mainMsg);
                    // The amount is converted in place, so UpdateBetsInfo only ever sees client
                    // units.
                    noteResult.NoteMoney = CommonManager.GoldRateSToC(noteResult.NoteMoney);
                    m_GameUIManager.UpdateBetsInfo(noteResult, MyUserInfo.iDeskStation);
                }
                // Assistant IDs not listed here fall out of the switch without any log.
                break;
        }
    }

    /// <summary>
    /// Betting and revealing count as a running round; leaving then needs a confirmation.
    /// </summary>
    bool IsPlayingState(uint nState)
    {
        // Every other state gives false, so leaving needs no confirmation outside these two.
        return nState == (uint)Game_11301800.GAME_STATUS.STATE_NOTE || nState == (uint)Game_11301800.GAME_STATUS.STATE_OPEN_PRIZE;
    }

    public override void Action_ResetBGVolume()
    {
        // Unity's null check, so this is false when the manager is missing or destroyed.
        if (m_GameUIManager)
        {
            m_GameUIManager.Audio_GameBG.volume = GameSet.BGMusicVolume;
        }
    }

    #endregion

    #region 单例实现
    private static GameManager_11301800 myInstance;

    private void OnDestroy()
    {
        // Clearing the cache makes the next Instance read search the scene again instead of
        // returning the destroyed object.
        myInstance = null;
    }

    private GameUIManager_11301800 m_GameUIManager
    {
        // The manager is looked up on every access, not cached in this class.
        get { return GameUIManager_11301800.Instance; }
    }

    public static GameManager_11301800 Instance
    {
        get
        {
            if (myInstance == null)
            {
                // The scene is searched only while the cache is empty, and this returns null if no
                // such object exists.
                myInstance = FindObjectOfType(typeof(GameManager_11301800)) as GameManager_11301800;
            }
            return myInstance;
        }
    }
    #endregion
}
