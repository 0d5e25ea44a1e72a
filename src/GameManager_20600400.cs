/*
 * Runs the client side of a mahjong table with GameUserCount seats (4 by default). HandleData
 * dispatches each server message by assistant ID and parses its bytes into structs through
 * DataParse. It then updates the round state kept here (banker seat, tiles left, the deferred-play
 * and can-hu flags) and tells GameUIManager_20600400 what to draw. Every server seat number is
 * turned into a screen direction by GetPlayerDirectionView, where direction 0 is the local player,
 * so MyUserInfo.iDeskStation must be set (EnterGame does it) before seat-based messages are
 * handled. The scene message and game start both reset the UI and state first, then rebuild them
 * from the message. Actions the player picks go back to the server through SendUserActionMsg.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Game_20600400;
using LitJson;

/// <summary>
/// 游戏逻辑类
/// </summary>
public class GameManager_20600400 : GameBase
{
    /// <summary>
    /// 开始游戏
    /// </summary>
    bool _IsGameBegin;

    /// <summary>
    /// 是否是开房间
    /// </summary>
    [NonSerialized]
    public bool IsKaiFangRoom = true;


    /// <summary>
    /// Number of seats at the table. It is the modulus used by GetPlayerDirectionView and the loop
    /// bound for per-seat arrays in the scene and game-end messages.
    /// </summary>
    [NonSerialized]
    public int GameUserCount = 4;

    /// <summary>
    /// Server seat number of the banker. Init sets it to -1, and it is filled from the scene header
    /// or from the game start message.
    /// </summary>
    [NonSerialized]
    public int ZhuangStation;

    /// <summary>
    /// Tiles left in the wall, refreshed from every message that carries iLeftMjCount. The UI reads
    /// it through ShowLeftMJCount.
    /// </summary>
    [NonSerialized]
    public int LeftMJCount;

    /// <summary>
    /// Set when the server allows playing a tile together with other actions. A later pass (flag
    /// 1024) in Handle_ACTION_R_SUCC then enables playing. Every success message clears it.
    /// </summary>
    bool mCanTurnOut;

    GameUIManager_20600400 mGameUIManager;

    /// <summary>
    /// True while the local player has been offered a pass, and with it a possible hu.
    /// Handle_ACTION_R_SUCC uses it to keep the local buttons up when another seat's discard-hu
    /// succeeds.
    /// </summary>
    [NonSerialized]
    public bool IsKeHu;

    private static GameManager_20600400 myInstance;

    public static GameManager_20600400 Instance
    {
        get
        {
            // Looked up lazily from the scene on first access and cached. It stays null if no such
            // component exists.
            if (myInstance == null)
            {
                myInstance = UnityEngine.Object.FindObjectOfType(typeof(GameManager_20600400)) as GameManager_20600400;
            }
            return myInstance;
        }
    }

    public bool IsGameBegin
    {
        get { return _IsGameBegin; }
        set
        {
            _IsGameBegin = value;
        }
    }

    //tmp 保存结束消息
    public Game_20600400.CMD_S_GameEnd mGameEndMsg;


    #region  游戏生命周期

    private void Awake()
    {
        // The UI manager is cached once here. Every handler below reaches the player groups
        // through it.
        mGameUIManager = GameUIManager_20600400.Instance;
        GameBase_Init();
    }

    private void Start()
    {

    }
    #endregion
    
    #region 游戏业务函数
    
    /// <summary>
    /// 初始化
    /// </summary>
    private void Init()
    {
        // -1 marks "no banker yet" until a scene or start message supplies one.
        ZhuangStation = -1;
        LeftMJCount = 0;
        mCanTurnOut = false;

        IsKeHu = false;
    }

    /// <summary>
    /// 消息处理函数
    /// </summary>
    public override void HandleData(NetMessageHead headStruct, byte[] mainMsg)
    {
        // Each case routes one assistant ID to its parser. IDs not listed, including 5, are
        // ignored.
        switch (headStruct.dwAssistantID)
        {
            case 1://玩家准备
                {
                    var data = DataParse.BytesToStruct<MSG_GR_R_UserAgree>(mainMsg);

                    UnityEngine.Debug.Log("ASS_GM_AGREE_GAME 获取玩家准备消息 bDeskStation:" + data.bDeskStation + " bAgreeGame:" + data.bAgreeGame);
                    Action_UserAgree(data);
                } break;
            case 2://场景消息
                // The scene message describes the whole table state, so the UI and round fields
                // are cleared before SetGameStation redraws them. Otherwise leftovers from an
                // earlier round would stay on screen.
                GameBase_HideGameLoadingScene();

                //还原游戏初始状态
                mGameUIManager.Init();
                Init();

                // 设置场景状态
                SetGameStation(mainMsg);
                break;
            case 5://? ASS_SOUNDINFO 源代码里的状态
                break;
            /********************begin****************************/
            case 513://游戏开始
                Handle_GAME_START(mainMsg);
                break;
            case 515://发牌
                Handle_SEND_MJ(mainMsg);
                break;
            case 516://摸牌
                Handle_TOUCH_MJ(mainMsg);
                break;
            case 517://服务器通知玩家操作
                Handle_NOTIFY_USER_OPERATE(mainMsg);
                break;
            case 518://玩家操作失败返回(主要分为本来玩家不需要操作 点击操作按钮 和 过手操作失败两种情况)
                DataParse.BytesToStruct<CMD_S_USER_ACTION_R_FAIL>(mainMsg);
                break;
            case 519://玩家操作成功返回
                Handle_ACTION_R_SUCC(mainMsg);
                break;
            case 521://游戏结束
                Handle_SUB_S_GAME_END(mainMsg);
                break;
            case 528://定时器消息
                Handle_NOTIFY_TIME(mainMsg);
                break;
        }
    }

    /// <summary>
    /// 场景状态信息
    /// </summary>
    private void SetGameStation(byte[] mainMsg)
    {
        byte[] d = new byte[12];
        // Only the first 12 bytes are parsed as the common GameStation header to get the banker.
        // The full buffer is then parsed again by the state-specific handler.
        Array.Copy(mainMsg, d, 12);
        var tmpMessage = DataParse.BytesToStruct<GameStation>(d);
        ZhuangStation = tmpMessage.byBankerSeatNo;

        // Byte 0 of the scene message is the game state. For example, 22 goes to
        // HandleGameStation5 and redraws hands, melds and discards. States not listed below draw
        // nothing beyond the reset done in HandleData.
        byte gameStatus = mainMsg[0];//获取状态值
        GAME_STATE state = (GAME_STATE)Enum.Parse(typeof(GAME_STATE), gameStatus.ToString());

        UnityEngine.Debug.Log("游戏状态： " + state + "  DeskStation: " + MyUserInfo.iDeskStation);

        switch (gameStatus)
        {
            case 0:
            case 1:
                {
                    HandleGameStation2(mainMsg);
                } break;
            case 20:
            case 21:
                {
                    HandleGameStation4(mainMsg);
                } break;
            case 22:
                {
                    HandleGameStation5(mainMsg);
                } break;
            case 24:
                {
                    HandleGameStation6(mainMsg);
                } break;
        }
    }
    /// <summary>
    /// 是否准备中...状态
    /// </summary>
    private void HandleGameStation2(byte[] mainMsg)
    {
        var data = DataParse.BytesToStruct<GameStation_2>(mainMsg);

        UnityEngine.Debug.Log(" 处理同意状态GameStation2");
        // Walks the server seats, so bIsAgree is indexed by seat and the player group by its
        // screen direction.
        for (int i = 0; i < GameUserCount; i++)
        {
            // With the local station at 2 and 4 seats, seat 2 maps to direction 0, and the local
            // seat is the one whose not-yet-agreed state triggers the request below.
            int direction = GetPlayerDirectionView(i);
            if (direction == 0 && (int)data.bIsAgree[i] == 0) //request start
            {
                SendGameData(180, 1);
            }
            if (data.bIsAgree[i] == 1)
            {
                mGameUIManager.mPlayerGroups[direction].ShowOrHideReadyTishi(true);
            }
        }
    }

    /// <summary>
    /// 筛色子状态
    /// </summary>
    private void HandleGameStation3(byte[] mainMsg)
    {
        var data = DataParse.BytesToStruct<GameStation_3>(mainMsg);
        UnityEngine.Debug.Log(" 处理投骰子状态GameStation3  LeftMJCount:" + LeftMJCount);

        mGameUIManager.ShowOrHideCenter(true);

        // The banker icon is placed by direction, so ZhuangStation must already hold the value
        // SetGameStation read from the header.
        mGameUIManager.ShowZhuangICON(GetPlayerDirectionView(this.ZhuangStation));

        LeftMJCount = data.iLeftMjCount;
        mGameUIManager.ShowLeftMJCount();

        // Round counters are shown only in a room opened by a player, as IsKaiFangRoom marks.
        if (IsKaiFangRoom)
            mGameUIManager.ShowLeftRound(data.iTotalRound, data.iLeftRound);
    }

    /// <summary>
    /// 发牌状态
    /// </summary>
    private void HandleGameStation4(byte[] mainMsg)
    {
        var data = DataParse.BytesToStruct<GameStation_4>(mainMsg);

        UnityEngine.Debug.Log(" 处理发牌状态GameStation4  LeftMJCount:" + LeftMJCount);
        LeftMJCount = data.iLeftMjCount;
        mGameUIManager.ShowLeftMJCount();

        //处理游戏显示
        int directionView = GetPlayerDirectionView(this.ZhuangStation);

        mGameUIManager.ShowZhuangICON(directionView);

        // Ready markers are hidden on every visible seat, because dealing has begun.
        for (int i = 0; i < mGameUIManager.mPlayerGroups.Length; i++)
        {
            if (mGameUIManager.mPlayerGroups[i].gameObject.activeInHierarchy)
            {
                mGameUIManager.mPlayerGroups[i].ShowOrHideReadyTishi(false);
            }
        }

        mGameUIManager.ShowOrHideCenter(true);

        if (IsKaiFangRoom)
            mGameUIManager.ShowLeftRound(data.iTotalRound, data.iLeftRound);
    }

    /// <summary>
    /// 游戏状态5
    /// </summary>
    private void HandleGameStation5(byte[] mainMsg)
    {
        var data = DataParse.BytesToStruct<GameStation_5>(mainMsg);
        int directionView = GetPlayerDirectionView(this.ZhuangStation);
        mGameUIManager.ShowZhuangICON(directionView);

        LeftMJCount = data.iLeftMjCount;
        mGameUIManager.ShowLeftMJCount();

        // Stays -1 unless byCurOpStatus is 0. A value of -1 matches no direction, so then no hand
        // gets the play arrow below.
        int CurOperateDirection = -1;

        if (data.byCurOpStatus == 0)
        {
            CurOperateDirection = GetPlayerDirectionView(data.byCurOperateStation);
        }
        UnityEngine.Debug.Log(" 处理游戏中状态GameStation5  LeftMJCount:" + data.iLeftMjCount
            + " byCurOpStatus:" + data.byCurOpStatus + " byCurOperateStation:" + data.byCurOperateStation + " TurnOutCardDirection:" + CurOperateDirection);
        mGameUIManager.ShowOrHideCenter(true);

        for (int i = 0; i < mGameUIManager.mPlayerGroups.Length; i++)
        {
            if (mGameUIManager.mPlayerGroups[i].gameObject.activeInHierarchy)
            {
                //隐藏准备
                mGameUIManager.mPlayerGroups[i].ShowOrHideReadyTishi(false);
            }
        }

        if (IsKaiFangRoom)
            mGameUIManager.ShowLeftRound(data.iTotalRound, data.iLeftRound);

        #region  显示箭头,,,服务器说，无论什么状态，这个地方都有意义，怪怪的，和老手唧唧歪歪：
        // The countdown light always follows bySeatNo with iDjsTimes, whatever byCurOpStatus is.
        int CurrentShowTimeDirection = GetPlayerDirectionView(data.bySeatNo);
        mGameUIManager.mFengAndTimeManager.ShowLight(CurrentShowTimeDirection, data.iDjsTimes, true);
        #endregion
       

        // The three meld lists hold 4 slots per seat at offset seat*4. Each nonzero slot is one
        // tile value, copied four times into a 4-tile array, even for peng. For seat 1, slot 2 is
        // at index 6.
        for (int j = 0; j < GameUserCount; j++)
        {
            int direction = GetPlayerDirectionView(j);
            for (int i = 0; i < 4; i++)
            {
                // Melds are drawn only for seats whose player group is active. Empty seats are
                // skipped.
                if (data.byMingGangCardList[j * 4 + i] > 0 && mGameUIManager.mPlayerGroups[direction].gameObject.activeInHierarchy)
                {
                    byte[] mj4 = new byte[4];
                    for (int k = 0; k < 4; k++)
                    {
                        mj4[k] = data.byMingGangCardList[j * 4 + i];
                    }
                    mGameUIManager.mPlayerGroups[direction].CreateLanPaiGroup(E_ACTION_TYPE.EACTION_GANG_BU, mj4);
                }
                if (data.byAnGangCardList[j * 4 + i] > 0 && mGameUIManager.mPlayerGroups[direction].gameObject.activeInHierarchy)
                {
                    byte[] mj4 = new byte[4];
                    for (int k = 0; k < 4; k++)
                    {
                        mj4[k] = data.byAnGangCardList[j * 4 + i];
                    }
                    mGameUIManager.mPlayerGroups[direction].CreateLanPaiGroup(E_ACTION_TYPE.EACTION_GANG_AN, mj4);
                }
                if (data.byPengCardList[j * 4 + i] > 0 && mGameUIManager.mPlayerGroups[direction].gameObject.activeInHierarchy)
                {
                    byte[] mj4 = new byte[4];
                    for (int k = 0; k < 4; k++)
                    {
                        mj4[k] = data.byPengCardList[j * 4 + i];
                    }
                    mGameUIManager.mPlayerGroups[direction].CreateLanPaiGroup(E_ACTION_TYPE.EACTION_PENG, mj4);
                }
            }
        }
        
        //显示手牌数量
        for(int j = 0; j < GameUserCount; j++)
        {
            int direc = GetPlayerDirectionView(j);
            List<MahJong> handmjs = new List<MahJong>();

            // The local hand comes from byMyHandMjs with zero bytes skipped. Every other seat gets
            // byOtherSeatMjCount[seat] face-down tiles built as MahJong(0).
            if (direc == 0)
            {
                for (int i = 0; i < data.byMyHandMjs.Length; i++)
                {
                    if (data.byMyHandMjs[i] > 0)
                    {
                        handmjs.Add(new MahJong(data.byMyHandMjs[i]));
                    }
                }

                // The arrow shows on the hand of the seat whose turn it is, taken from
                // CurOperateDirection.
                bool isArrow = CurOperateDirection == 0;
                mGameUIManager.mPlayerGroups[0].ShowAllMJ(handmjs, isArrow);
            }
            else
            {
                for (int i = 0; i < data.byOtherSeatMjCount[j]; i++)
                {
                    MahJong mj = new MahJong(0);
                    handmjs.Add(mj);
                }
                if(mGameUIManager.mPlayerGroups[direc].gameObject.activeInHierarchy)
                    mGameUIManager.mPlayerGroups[direc].ShowAllMJ(handmjs, (CurOperateDirection == direc));
            }
        }

        //显示出牌
        for (int j = 0; j < GameUserCount; j++)
        {
            int direction = GetPlayerDirectionView(j);
            if (mGameUIManager.mPlayerGroups[direction].gameObject.activeInHierarchy)
            {
                // Discards are stored 34 per seat at offset seat*34. Zero slots are empty, and
                // each nonzero tile is re-added to that seat's discard area in order.
                for (int h=0;h<34;h++)
                {
                    if (data.byOutCardList[j * 34 + h] > 0)
                    {
                        mGameUIManager.mPlayerGroups[direction].ShowOutMJ(data.byOutCardList[j * 34 + h], false);
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// 游戏结束状态
    /// </summary>
    private void HandleGameStation6(byte[] mainMsg)
    {
        GameDataParse dataPrase = new GameDataParse();
        // This struct is parsed with a GameDataParse instance passed to DataParse, as the live
        // game-end message also is. The stored end info is then what ShowJS presents.
        var data = DataParse.BytesToStruct<GameStation_6>(mainMsg, dataPrase);
        mGameEndMsg = data.sGameEndInfo;
        UnityEngine.Debug.Log(" 处理游戏结算状态消息  GameStation6 GameStation_6.Length:" + DataParse.GetStructLength<GameStation_6>() + "  mainMsg.Length:"+mainMsg.Length);

        mGameUIManager.ShowJS();
    }
    #endregion

    #region  处理消息

    /// <summary>
    /// 游戏开始
    /// </summary>
    void Handle_GAME_START(byte[] mainMsg)
    {
        // Like the scene message, a new round clears the UI and the round fields before the banker
        // and tile count are read.
        mGameUIManager.Init();
        Init();

        CMD_S_GameStart info = DataParse.BytesToStruct<CMD_S_GameStart>(mainMsg);
        this.ZhuangStation = (int)info.byBankerSeatNo;

        int zhuangDirection = GetPlayerDirectionView(this.ZhuangStation);

        UnityEngine.Debug.Log(" 处理游戏开始 Handle_GAME_START ZhuangStation:" + info.byBankerSeatNo + "  zhuangDirection:" + zhuangDirection);

        LeftMJCount = info.iLeftMjCount;

        for (int i = 0; i < mGameUIManager.mPlayerGroups.Length; i++)
        {
            if (mGameUIManager.mPlayerGroups[i].gameObject.activeInHierarchy)
            {
                mGameUIManager.mPlayerGroups[i].ShowOrHideReadyTishi(false);
            }
        }

        mGameUIManager.ShowOrHideCenter(true);

        mGameUIManager.ShowZhuangICON(zhuangDirection);
        mGameUIManager.ShowLeftMJCount();

        if (IsKaiFangRoom)
            mGameUIManager.ShowLeftRound(info.iTotalRound, info.iLeftRound);
    }

    //发牌
    void Handle_SEND_MJ(byte[] mainMsg)
    {
        CMD_S_SendMj info = DataParse.BytesToStruct<CMD_S_SendMj>(mainMsg);

        UnityEngine.Debug.Log(" 处理发牌 Handle_SEND_MJ  byMjCount:" + info.byMjCount + "  iLeftMjCount:" + info.iLeftMjCount);
        // Only the first byMjCount entries of byMjs are real tiles for the local hand.
        byte[] sends = new byte[info.byMjCount];
        Array.Copy(info.byMjs, sends, info.byMjCount);

        //处理游戏显示
        int directionView = GetPlayerDirectionView(this.ZhuangStation);

        LeftMJCount = info.iLeftMjCount;
        mGameUIManager.ShowLeftMJCount();

        // Only direction 0 gets real tile values. Other visible seats get blank arrays, 14 tiles
        // for the banker's direction and 13 otherwise. Because the i == 0 branch comes first, a
        // local banker still receives its real tiles.
        for (int i = 0; i < mGameUIManager.mPlayerGroups.Length; i++)
        {
            if (mGameUIManager.mPlayerGroups[i].gameObject.activeInHierarchy)
            {
                if (i == 0)
                {
                    mGameUIManager.mPlayerGroups[i].SendAllMJ(sends);
                }
                else
                {
                    if (directionView == i)
                    {
                        mGameUIManager.mPlayerGroups[i].SendAllMJ(new byte[14]);
                    }
                    else
                    {
                        mGameUIManager.mPlayerGroups[i].SendAllMJ(new byte[13]);
                    }
                }
            }
        }
    }


    /// <summary>
    /// 通知玩家操作
    /// </summary>
    void Handle_NOTIFY_USER_OPERATE(byte[] mainMsg)
    {
        /*******1. 解析消息 并 处理解析**********/
        int parseStructLength = DataParse.GetStructLength<CMD_S_NOTIFY_USER_OPERATE>();

        //剥离结构体的byte[]
        byte[] structData = new byte[parseStructLength];
        // The message is a fixed CMD_S_NOTIFY_USER_OPERATE struct followed by a packed list of
        // stOpCardList records. The buffer is split at the struct length and each part is parsed
        // on its own.
        byte[] arrListData = new byte[mainMsg.Length - parseStructLength];

        Array.Copy(mainMsg, structData, parseStructLength);
        CMD_S_NOTIFY_USER_OPERATE data = DataParse.BytesToStruct<CMD_S_NOTIFY_USER_OPERATE>(structData);
        UnityEngine.Debug.Log(" Handle_NOTIFY_USER_OPERATE 服务器通知玩家操作 dwEnableAction:" + data.dwEnableAction);

        //剥离结构体的List泛型数据
        Array.Copy(mainMsg, parseStructLength, arrListData, 0, arrListData.Length);
        var outCardListMsg = (List<stOpCardList>)DataParse.ByteListToStructList<stOpCardList>(arrListData);

        List<ActionTypeInfo> actionTypeList = new List<ActionTypeInfo>();


        /*******2. 分析数据,显示操作按钮并保存信息**********/
        if ((data.dwEnableAction & 1u) == 1u)//出牌
        {
            // When playing a tile is the only option, the hand is enabled at once and no buttons
            // are needed. When other options come with it, playing waits in mCanTurnOut until the
            // player passes.
            if (data.dwEnableAction == 1u)
            {
                //可以出牌
                mGameUIManager.mPlayerGroups[0].SetIsCanOut(true);
            }
            else
            {
                mCanTurnOut = true;
            }

        }

        // Each gang or peng flag can yield several options, one per matching entry of the op-card
        // list.
        if ((data.dwEnableAction & 16u) == 16u)//碰
        {
            GetActionTypeList(E_ACTION_TYPE.EACTION_PENG, E_CARD_LIST_TYPE.ECARDLISTTYPE_PENG, outCardListMsg, actionTypeList);
        }
        if ((data.dwEnableAction & 32u) == 32u)//点杠
        {
            GetActionTypeList(E_ACTION_TYPE.EACTION_GANG_DIAN, E_CARD_LIST_TYPE.ECARDLISTTYPE_GANG_DIAN, outCardListMsg, actionTypeList);
        }
        if ((data.dwEnableAction & 64u) == 64u)//补杠
        {
            GetActionTypeList(E_ACTION_TYPE.EACTION_GANG_BU, E_CARD_LIST_TYPE.ECARDLISTTYPE_GANG_BU, outCardListMsg, actionTypeList);
        }
        if ((data.dwEnableAction & 128u) == 128u)//暗杠
        {
            GetActionTypeList(E_ACTION_TYPE.EACTION_GANG_AN, E_CARD_LIST_TYPE.ECARDLISTTYPE_GANG_AN, outCardListMsg, actionTypeList);
        }
        if ((data.dwEnableAction & 256u) == 256u)//自摸
        {
            // Self-drawn hu carries an empty 4-tile array, while the discard hu below puts byOutMj
            // in slot 0.
            ActionTypeInfo actionType = new ActionTypeInfo();
            actionType.ActionType = E_ACTION_TYPE.EACTION_HU_ZIMO;
            actionType.ActionCards = new byte[4];
            actionTypeList.Add(actionType);
        }
        if ((data.dwEnableAction & 512u) == 512u)//点炮胡
        {
            ActionTypeInfo actionType = new ActionTypeInfo();
            actionType.ActionType = E_ACTION_TYPE.EACTION_HU_DIAN;
            actionType.ActionCards = new byte[4];
            actionType.ActionCards[0] = data.byOutMj;
            actionTypeList.Add(actionType);
        }
        
        if ((data.dwEnableAction & 1024u) == 1024u)//过
        {
            ActionTypeInfo actionType = new ActionTypeInfo();
            actionType.ActionType = E_ACTION_TYPE.EACTION_GIVEUP;
            actionType.ActionCards = new byte[4];

            // Pass goes in at index 0 so it comes before every other option in the list given to
            // ShowLanPaiButton.
            actionTypeList.Insert(0, actionType);

            // Marks that the local player was offered a response, which changes how
            // Handle_ACTION_R_SUCC hides buttons.
            IsKeHu = true;
        }

        /*******3. 显示可操作按钮**********/
        mGameUIManager.ShowLanPaiButton(actionTypeList);
    }

    /// <summary>
    /// 通知用户断线
    /// </summary>
    private void Handle_NOTIFY_USER_NET_CUT(byte[] mainMsg)
    {
        var data = DataParse.BytesToStruct<MSG_NOTIFY_USER_NET_CUT>(mainMsg);

        int playerDirection = GetPlayerDirectionView(data.byNetCutSeatNo);

        // Seats that map outside the player groups are logged and ignored.
        if (playerDirection >= mGameUIManager.mPlayerGroups.Length)
        {
            UnityEngine.Debug.LogError("通知用户断线 座位错误 byNetCutSeatNo:" + data.byNetCutSeatNo);
            return;
        }

        mGameUIManager.mPlayerGroups[playerDirection].ShowCut(data.bIsNetCut == 1);
    }

    private void GetActionTypeList(E_ACTION_TYPE actionType, E_CARD_LIST_TYPE listType, List<stOpCardList> actionCardListMsg, List<ActionTypeInfo> actionTypeList)
    {
        for (int i = 0; i < actionCardListMsg.Count; i++)
        {
            // Keeps only the records whose byCardltType equals the requested list type. Each one
            // becomes an option whose cards are that record's byCard.
            if (actionCardListMsg[i].byCardltType == (int)listType)
            {
                ActionTypeInfo info = new ActionTypeInfo();
                info.ActionType = actionType;
                info.ActionCards = actionCardListMsg[i].byCard;
                actionTypeList.Add(info);
            }
        }
    }

    /// <summary>
    /// 玩家操作成功返回
    /// </summary>
    void Handle_ACTION_R_SUCC(byte[] mainMsg)
    {
        CMD_S_USER_ACTION_R_SUCC data = DataParse.BytesToStruct<CMD_S_USER_ACTION_R_SUCC>(mainMsg);
        UnityEngine.Debug.Log("处理玩家操作成功返回消息 Hand_ACTION_R_SUCC");

        for (int i = 0; i < mGameUIManager.mPlayerGroups.Length; i++)
        {
            if (mGameUIManager.mPlayerGroups[i].gameObject.activeInHierarchy)
            {
                mGameUIManager.mPlayerGroups[i].HideOutMJArrowTips();
            }
        }

        // For a discard hu while the local player still holds response options, buttons close only
        // if the local player is the one who won. For any other action, the local buttons close at
        // once.
        bool isHuDian = (data.dwAction & 512u) == 512u;
        if (isHuDian && IsKeHu)
        {
            int huDirection = GetPlayerDirectionView(data.bySeatNo);
            if (huDirection == 0)
            {
                mGameUIManager.HideLanPaiButton();
                IsKeHu = false;
            }
        }
        else
        {
            mGameUIManager.HideLanPaiButton();
        }

        // The tile shown as just played is removed before the new action is drawn.
        mGameUIManager.DistroyChuPaiObj();

        bool isGiveUp = false;
        int actionDirection = GetPlayerDirectionView(data.bySeatNo);

        if ((data.dwAction & 1u) == 1u)//出牌
        {
            for (int i = 0; i < mGameUIManager.mPlayerGroups.Length; i++)
            {
                if (mGameUIManager.mPlayerGroups[i].gameObject.activeInHierarchy)
                {
                    mGameUIManager.mPlayerGroups[i].HideOutMJArrowTips();
                }
            }
            // A played tile is byCard[0], shown in the acting seat's area.
            byte outCard = data.byCard[0];
            mGameUIManager.mPlayerGroups[actionDirection].ChuPai(outCard);
        }
        if ((data.dwAction & 16u) == 16u)//碰
        {
            // Peng and discard gang take the tile from the discarder's pile, found through
            // byOutMjSetaNo, before the meld is shown for the acting seat.
            int outDirection = GetPlayerDirectionView(data.byOutMjSetaNo);
            if (mGameUIManager.mPlayerGroups[outDirection].gameObject.activeInHierarchy)
            {
                mGameUIManager.mPlayerGroups[outDirection].DestroyLastOutMJ(data.byOutMj);
            }
            mGameUIManager.mPlayerGroups[actionDirection].ShowLanPaiAction(E_ACTION_TYPE.EACTION_PENG, data.byCard);
        }
        if ((data.dwAction & 32u) == 32u)//点杠
        {
            int outDirection = GetPlayerDirectionView(data.byOutMjSetaNo);
            if (mGameUIManager.mPlayerGroups[outDirection].gameObject.activeInHierarchy)
            {
                mGameUIManager.mPlayerGroups[outDirection].DestroyLastOutMJ(data.byOutMj);
            }
            mGameUIManager.mPlayerGroups[actionDirection].ShowLanPaiAction(E_ACTION_TYPE.EACTION_GANG_DIAN, data.byCard);
        }
        if ((data.dwAction & 64u) == 64u && mGameUIManager.mPlayerGroups[actionDirection].gameObject.activeInHierarchy)//补杠
        {
            mGameUIManager.mPlayerGroups[actionDirection].ShowLanPaiAction(E_ACTION_TYPE.EACTION_GANG_BU, data.byCard);
        }
        if ((data.dwAction & 128u) == 128u && mGameUIManager.mPlayerGroups[actionDirection].gameObject.activeInHierarchy)//暗杠
        {
            mGameUIManager.mPlayerGroups[actionDirection].ShowLanPaiAction(E_ACTION_TYPE.EACTION_GANG_AN, data.byCard);
        }
        if ((data.dwAction & 256u) == 256u && mGameUIManager.mPlayerGroups[actionDirection].gameObject.activeInHierarchy)//自摸
        {
            mGameUIManager.mPlayerGroups[actionDirection].ShowLanPaiAction(E_ACTION_TYPE.EACTION_HU_ZIMO, data.byCard);
        }
        if ((data.dwAction & 512u) == 512u && mGameUIManager.mPlayerGroups[actionDirection].gameObject.activeInHierarchy)//点炮胡
        {
            mGameUIManager.mPlayerGroups[actionDirection].ShowLanPaiAction(E_ACTION_TYPE.EACTION_HU_DIAN, data.byCard);
        }
        if ((data.dwAction & 1024u) == 1024u)//过
        {
            isGiveUp = true;
        }

        // A successful pass releases a play that Handle_NOTIFY_USER_OPERATE deferred. mCanTurnOut
        // is then cleared after every success so that a deferred play cannot carry into a later
        // turn.
        if (isGiveUp && mCanTurnOut)
        {
            mGameUIManager.mPlayerGroups[0].SetIsCanOut(true);
        }
        mCanTurnOut = false;
    }

    /// <summary>
    /// 玩家操作失败返回
    /// </summary>
    void Handle_ACTION_R_FAIL(byte[] mainMsg)
    {
        // Only code 1 closes the action buttons.
        if (DataParse.BytesToStruct<CMD_S_USER_ACTION_R_FAIL>(mainMsg).iCode == 1)
        {
            mGameUIManager.HideLanPaiButton();
        }
    }

    /// <summary>
    /// 游戏结束
    /// </summary>
    void Handle_SUB_S_GAME_END(byte[] mainMsg)
    {
        CMD_S_GameEnd data = DataParse.BytesToStruct<CMD_S_GameEnd>(mainMsg, new GameDataParse());
        mGameEndMsg = data;
        // Marks for the UI manager that the round has ended with its result.
        mGameUIManager.mHasHu = true;

        UnityEngine.Debug.Log("处理游戏结束的消息 Handle_SUB_S_GAME_END ZhuangStation:" + ZhuangStation);

        // Per seat, the detail counts decide how the hand is shown face up. With iDetailCount[0]
        // the last nonzero tile is split off and passed as the hu tile. With iDetailCount[2] the
        // last tile is dropped and 0 is passed instead.
        for (int i = 0; i < GameUserCount; i++)
        {
            int direction = GetPlayerDirectionView(i);
            if (direction > mGameUIManager.mPlayerGroups.Length)
            {
                UnityEngine.Debug.LogError(" 胡牌玩家倒牌错位错误 direction:" + direction + " i:" + i);
                return;
            }

            if (data.userDetail[i].iDetailCount[0] > 0)
            {
                List<MahJong> handmjs = new List<MahJong>();
                for (int j = 0; j < data.userDetail[i].byHandMjs.Length; j++)
                {
                    if (data.userDetail[i].byHandMjs[j] > 0)
                    {
                        handmjs.Add(new MahJong(data.userDetail[i].byHandMjs[j]));
                    }
                }
                if (handmjs.Count > 0)
                {
                    // With hand bytes {3,5,5,0}, handmjs holds 3,5,5, so huMj is 5 and the hand
                    // shown is 3,5.
                    byte huMj = handmjs[handmjs.Count - 1].Data;
                    handmjs.RemoveAt(handmjs.Count - 1);
                    mGameUIManager.mPlayerGroups[direction].ShowDaoPai(handmjs, huMj);
                }
            }

            if (data.userDetail[i].iDetailCount[2] > 0)
            {
                List<MahJong> handmjs = new List<MahJong>();
                for (int j = 0; j < data.userDetail[i].byHandMjs.Length; j++)
                {
                    if (data.userDetail[i].byHandMjs[j] > 0)
                    {
                        handmjs.Add(new MahJong(data.userDetail[i].byHandMjs[j]));
                    }
                }
                if (handmjs.Count > 0)
                {
                    handmjs.RemoveAt(handmjs.Count - 1);
                    mGameUIManager.mPlayerGroups[direction].ShowDaoPai(handmjs, 0);
                }
            }
        }

        // The result panel opens here only when byIsLiuJu is 1. Otherwise this handler only
        // records the result and lays down the hands.
        if (data.byIsLiuJu == 1)
        {
            mGameUIManager.ShowJS();
        }
    }

    void Handle_TOUCH_MJ(byte[] mainMsg)
    {
        var data = DataParse.BytesToStruct<CMD_S_TouchMj>(mainMsg);

        LeftMJCount = data.iLeftMjCount;
        mGameUIManager.ShowLeftMJCount();

        UnityEngine.Debug.Log("处理用户摸牌消息 Handle_TOUCH_MJ LeftMJCount:" + LeftMJCount + " byCurUserSeatNo:" + data.byCurUserSeatNo + "  byTouchMj:" + data.byTouchMj);

        int TouchDirection = GetPlayerDirectionView(data.byCurUserSeatNo);
        // The dealing sound plays only for the local player's draw.
        if (TouchDirection == 0)
        {
            AudioManager_20600400.Instance.PlayCommonAudio(GameAudioPath.DealCard);
        }
        // A draw for a seat with no active group is logged as an error and not drawn.
        if (mGameUIManager.mPlayerGroups[TouchDirection].gameObject.activeInHierarchy)
        {
            mGameUIManager.mPlayerGroups[TouchDirection].MoPai(data.byTouchMj);
        }
        else
        {
            Debug.LogError("  用户摸牌错误");
        }

    }

    void Handle_NOTIFY_TIME(byte[] mainMsg)
    {
        CMD_S_NOTIFY_TIME timeMessage = DataParse.BytesToStruct<CMD_S_NOTIFY_TIME>(mainMsg);

        int TurnOutCardDirection = GetPlayerDirectionView(timeMessage.bySeatNo);

        Debug.Log("处理定时器小 TurnOutCardDirection:" + TurnOutCardDirection + " bySeatNo:" + timeMessage.bySeatNo + "  SeatNoDirection:" + GetPlayerDirectionView(timeMessage.bySeatNo));

        // Moves the turn light and countdown to the seat named in the timer message.
        mGameUIManager.mFengAndTimeManager.ShowLight(TurnOutCardDirection, timeMessage.iDjsTimes, true);
    }

    public override void Action_UserAgree(MSG_GR_R_UserAgree msg)
    {
        // Ready messages are ignored once IsGameBegin is set.
        if (IsGameBegin)
        {
            return;
        }

        int playerDirection = GetPlayerDirectionView(msg.bDeskStation);

        UnityEngine.Debug.Log("游戏同意, DeskNO: " + msg.bDeskNO + " DeskStation: " + msg.bDeskStation + " AgreeGame: " + msg.bAgreeGame + " direction:" + playerDirection + " mPlayerGroups.Length:" + mGameUIManager.mPlayerGroups.Length);

        // Directions outside 0..GameUserCount-1 and inactive seats are logged and dropped before
        // any sound or marker.
        if (playerDirection >= GameUserCount || playerDirection < 0)
        {
            UnityEngine.Debug.LogError("游戏同意出错, DeskNO: " + msg.bDeskNO + " DeskStation: " + msg.bDeskStation + " AgreeGame: " + msg.bAgreeGame);
            return;
        }
        if (!mGameUIManager.mPlayerGroups[playerDirection].gameObject.activeInHierarchy)
        {
            UnityEngine.Debug.LogError("不存在的位置 direction:" + playerDirection);
            return;
        }

        AudioManager_20600400.Instance.PlayCommonAudio(GameAudioPath.Ready);

        mGameUIManager.mPlayerGroups[playerDirection].ShowOrHideReadyTishi(true);
    }

    public override void EnterGame(CRspEnterGameMsgPara msgpaa, SUserBaseInfo[] DeskUsers)
    {
        //登录错误
        if (msgpaa.m_sResult < 0 || msgpaa.m_unUin <= 0)
        {
            UnityEngine.Debug.LogError("登录失败！！！ Result=" + msgpaa.m_sResult + " msgpaa.m_unUin=" + msgpaa.m_unUin);
            return;
        }
        UnityEngine.Debug.Log("进入麻将  m_usDeskStation:" + msgpaa.m_usDeskStation + "   m_usDeskIndex:" + msgpaa.m_usDeskIndex);
        MyUserInfo = User.Instance.UserInfo;

        MyUserInfo.uiUserID = (int)msgpaa.m_unUin;
        MyUserInfo.iDeskNO = msgpaa.m_usDeskIndex;
        // The desk station must be stored before GetPlayerDirectionView is called, because every
        // direction is measured from it. Once it is set, the local seat maps to direction 0.
        MyUserInfo.iDeskStation = msgpaa.m_usDeskStation;
        MyUserInfo.iRoomID = msgpaa.m_usRoomID;

        int playerDirection = GetPlayerDirectionView(MyUserInfo.iDeskStation);
        UserInfos[playerDirection] = MyUserInfo;

        mGameUIManager.mPlayerGroups[playerDirection].ShowInfo(MyUserInfo);

        SendGameData(150, 1);//点击确定进入游戏

        //显示其他人信息
        if (DeskUsers != null)
        {
            // Null entries are skipped. Each other desk user is copied field by field into a new
            // SUserBaseInfo stored under its direction.
            for (int i = 0; i < DeskUsers.Length; i++)
            {
                if (DeskUsers[i] != null)
                {
                    int direction = GetPlayerDirectionView(DeskUsers[i].iDeskStation);

                    SUserBaseInfo info = new SUserBaseInfo();
                    info.uiUserID = DeskUsers[i].uiUserID;
                    info.iDeskNO = DeskUsers[i].iDeskNO;
                    info.iDeskStation = DeskUsers[i].iDeskStation;
                    info.iRoomID = DeskUsers[i].iRoomID;
                    info.iMoney = DeskUsers[i].iMoney;
                    info.szNickName = DeskUsers[i].szNickName;
                    info.bBoy = DeskUsers[i].bBoy;

                    UserInfos[direction] = info;
                    mGameUIManager.mPlayerGroups[direction].ShowInfo(info);
                }
            }
        }
    }

    public override void PlayerEnterRoom(CRspOtherPlayerEnterRoom msgpaa)
    {
        // A negative flag means the sit-down failed, and nothing is shown.
        if (msgpaa.m_unFlag < 0)
        {
            UnityEngine.Debug.LogError("用户坐下错误 " + msgpaa.m_unUin);
            return;
        }
        SUserBaseInfo info = new SUserBaseInfo();
        info.uiUserID = msgpaa.m_unUin;
        info.iRoomID = msgpaa.m_usRoomID;
        info.iDeskNO = msgpaa.m_usDeskIndex;
        info.iDeskStation = msgpaa.m_usDeskStation;
        // Money is converted with CommonManager.GoldRateSToC and the nickname decoded from bytes.
        // Sex value 1 counts as a boy. This handler only shows the info and does not write
        // UserInfos.
        info.iMoney = CommonManager.GoldRateSToC(msgpaa.m_unMoney);
        info.szNickName = CommonManager.ByteArrayToString(msgpaa.m_szNickName);
        info.bBoy = (msgpaa.m_usSex == 1) ? true : false;

        int playerDirection = GetPlayerDirectionView(info.iDeskStation);

        if (playerDirection >= mGameUIManager.mPlayerGroups.Length)
        {
            UnityEngine.Debug.LogError("PlayerEnterRoom 错位错误！！");
            return;
        }
        mGameUIManager.mPlayerGroups[playerDirection].ShowInfo(info);
    }

    public override void PlayerLeaveRoom(CRspOtherPlayerLeaveRoom msgpaa)
    {
        if (msgpaa.m_unFlag < 0)
        {
            UnityEngine.Debug.LogError("用户离开错误 " + msgpaa.m_unUin);
            return;
        }

        int playerDirection = GetPlayerDirectionView(msgpaa.m_usDeskStation);

        // Seats beyond the player groups are logged and ignored.
        if (playerDirection >= mGameUIManager.mPlayerGroups.Length)
        {
            UnityEngine.Debug.LogError("PlayerLeaveRoom 错位错误！！");
            return;
        }

        mGameUIManager.mPlayerGroups[playerDirection].UserLeft();
    }

    public override void Action_UserSit(SUserBaseInfo userInfo)
    {
        int direction = GetPlayerDirectionView(userInfo.iDeskStation);

        Debug.Log("玩家坐下！！！！ szNickName:" + userInfo.szNickName + "  uiUserID:" + userInfo.uiUserID + "  direction:" + direction + "  userInfo.iDeskStation:" + userInfo.iDeskStation);

        // Out-of-range directions are logged and not stored.
        if (direction >= GameUserCount || direction < 0)
        {
            Debug.LogError("坐下错误" + "szNickName:" + userInfo.szNickName + "  uiUserID:" + userInfo.uiUserID + "  direction:" + direction + "  userInfo.iDeskStation:" + userInfo.iDeskStation);
            return;
        }

        UserInfos[direction] = userInfo;

        // When the seated user is the local player, the same entry message as in EnterGame is
        // sent.
        if (userInfo.uiUserID == MyUserInfo.uiUserID)//点击确定进入游戏
        {
            SendGameData(150, 1);
        }
    }

    public void SendUserActionMsg(E_ACTION_TYPE actionType, byte[] cardDatas)
    {
        CMD_C_USER_DO_ACTION pm = new CMD_C_USER_DO_ACTION();
        // The action enum is sent as its numeric value in dwAction, with the chosen cards passed
        // through unchanged.
        pm.dwAction = (uint)actionType;
        pm.byCards = cardDatas;
        SendGameData<CMD_C_USER_DO_ACTION>(pm, 180, 262);
    }

    #endregion
  

    #region  外部工具
    /********************Begin   工具*****************************/
    /// <summary>
    /// 位置数 deskindex  转为 界面显示位置数 direction
    /// </summary>
    public int GetPlayerDirectionView(int deskIndex)
    {
        // Rotates server seats so the local seat becomes 0. With 4 seats and local station 2, seat
        // 3 gives 1, and seat 1 gives -1, which wraps to 3. This works only while deskIndex and
        // the local station lie in 0..GameUserCount-1.
        int direction = deskIndex - MyUserInfo.iDeskStation;
        if (direction < 0)
        {
            return GameUserCount + direction;
        }
        else
        {
            return direction;
        }
    }


    /********************end   工具*****************************/
    #endregion
}
