// Start class of game 10901500 (table Niu-Niu), missing from the sources: written from its callers in the shape of GameManager_10900500.
using UnityEngine;
using System;
using System.Collections;
using System.Net;
using Game_10901500;
using GameStation_3 = Game_10900500.GameStation_3;
using GameStation_4 = Game_10900500.GameStation_4;
using GameStation_5 = Game_10900500.GameStation_5;
using GameStation_6 = Game_10900500.GameStation_6;
using NoteRandOneNTMsg = Game_10900500.NoteRandOneNTMsg;
using NoteSendCardRsg1 = Game_10900500.NoteSendCardRsg1;
using NoteKaiPaiBeignMsg = Game_10900500.NoteKaiPaiBeignMsg;
using NoteKaiPaiRsp = Game_10900500.NoteKaiPaiRsp;
using GameCutStruct = Game_10900500.GameCutStruct;
using ChatDataManager_10901500 = Game_10900200.ChatDataManager_10900200;

/// <summary>
/// 牛牛游戏客户端。
/// </summary>
public class GameManager_10901500 : GameBase
{
    /// <summary>
    /// The banker's desk station as the server numbers seats, not a screen direction. It is set by
    /// ASS_RAND_ONE_NT, ASS_SEND_BEGIN_XIAZHU and the station restores, and passes through
    /// GetPlayerDirectionView before it indexes PlayerGroups.
    /// </summary>
    [HideInInspector]
    public int ZhuangStation;
    /// <summary>
    /// The minimum needed to rob the bank, already at client rate; the rob countdown starts only
    /// when MyUserInfo.iMoney is strictly above it.
    /// </summary>
    [HideInInspector]
    public int NtMoneyLess;
    /// <summary>
    /// The seat the server names in iFirstSendStaion when it deals.
    /// </summary>
    [HideInInspector]
    public int FirstSendCardStation;
    /// <summary>
    /// Set by the bet-start message only when this player is not the banker, so a banker keeps the
    /// previous value.
    /// </summary>
    [HideInInspector]
    public int MaxXiaZhu;

    /// <summary>
    /// The raw state byte of the last station message, cast to GAME_STATE and logged.
    /// </summary>
    private GAME_STATE m_CurrentGameStation;

    /// <summary>
    /// Countdown lengths from the last station message. They go to StartClock as they are, while a
    /// restored state's iLeaveTime is divided by 1000 first.
    /// </summary>
    [HideInInspector]
    public TimeType TimeTypes;
    private int ActiveRewardVaul;
    private int ShowNNType;
    /// <summary>
    /// This player's five cards. The deal copies into this array, while the dealing and open-card
    /// restores replace it with the struct's own array.
    /// </summary>
    [HideInInspector]
    public byte[] MyCardData = new byte[5];

    /// <summary>
    /// Which seats have already opened their cards, indexed by desk station. It is recreated at
    /// each deal and at the dealing and open-card restores; a seat number of 5 or more throws.
    /// </summary>
    private bool[] isKaiPai = new bool[5];
    /// <summary>
    /// Backing field; the setter below also redraws the player groups.
    /// </summary>
    private bool _IsGameBegin = false;
    /// <summary>
    /// Set at the end of Start. DelayEnterGame waits on it, so no game data is sent before
    /// listening has begun.
    /// </summary>
    private bool _isCanStart;

    /// <summary>
    /// Every assignment, even of the same value, makes each active player group choose again
    /// between nickname and money. The null check lets this run before the UI manager exists.
    /// </summary>
    public bool IsGameBegin
    {
        get { return _IsGameBegin; }
        set
        {
            _IsGameBegin = value;
            if (m_GameUIManager_10901500 != null)
            {
                for (int i = 0; i < m_GameUIManager_10901500.PlayerGroups.Length; i++)
                {
                    if (m_GameUIManager_10901500.PlayerGroups[i].gameObject.activeInHierarchy)
                    {
                        m_GameUIManager_10901500.PlayerGroups[i].ShowNickNameOrMoney();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Held in a field, so SetTimeTypes can assign its members in place; if it were held in a
    /// property, those member assignments would not compile.
    /// </summary>
    public struct TimeType
    {
        public int BeginTime;       // 开始时间
        public int QiangZhuangTime; // 抢庄倒计时
        public int XiaZhuTime;      // 下注倒计时
        public int ShowCardTime;    // 比牌倒计时
        public int TickTime;        // 和服务器对时的当前时间
    }

    #region  系统初始化
    /// <summary>
    /// GameBase_Init runs before anything else here. The chat phrases load into the shared
    /// ChatDataManager, so chat can be shown as soon as messages arrive.
    /// </summary>
    void Awake()
    {
        GameBase_Init();
        gameObject.AddComponent<AssignDefaultFont>();
        ChatDataManager_10901500.Instance.LoadChatMessageConfigXML();
    }

    /// <summary>
    /// Waiting for the end of the first frame lets the scene's Awake and Start calls finish before
    /// GameBase_StartListenData. Only then may DelayEnterGame continue.
    /// </summary>
    IEnumerator Start()
    {
        yield return new WaitForEndOfFrame();
        GameBase_StartListenData();
        _isCanStart = true;
    }
    #endregion

    #region  处理服务端返回的数据
    /// <summary>
    /// Dispatches on the assistant id alone, so only this game's messages may be routed here. Ids
    /// not listed fall to the empty default.
    /// </summary>
    public override void HandleData(NetMessageHead headStruct, byte[] mainMsg)
    {
        switch (headStruct.dwAssistantID)
        {
            case (int)ASS_MSG_TYPE.ASS_GM_AGREE_GAME://用户同意
                {
                    // The agree message is parsed into its struct and passed to Action_UserAgree,
                    // which ignores it during a round.
                    MSG_GR_R_UserAgree msg = DataParse.BytesToStruct<MSG_GR_R_UserAgree>(mainMsg);
                    Action_UserAgree(msg);
                }
                break;
            case (int)ASS_MSG_TYPE.ASS_SAFE_END:
                Debug.Log("游戏安全结束");
                break;
            case (int)ASS_MSG_TYPE.ASS_GM_SEND_ALL_CARD_AT_END:
                Debug.Log("游戏结束后，把所有牌发送给客户端，用于录像明牌");
                break;
            case (int)ASS_MSG_TYPE.ASS_GM_SEND_USERLOST_INFO:
                Debug.Log(" 游戏结束后，把玩家输的详细信息发下去");
                break;
            case (int)ASS_MSG_TYPE.ASS_GM_GAME_STATION://游戏状态数据
                Debug.Log("设置 游戏状态  mainMsg.Length:" + mainMsg.Length);
                // A station reply means the table is loaded, so the loading scene and any hint are
                // removed before the state is rebuilt.
                GameBase_HideGameLoadingScene();
                m_GameUIManager_10901500.ShowOrHideTishiNote(false, string.Empty);
                SetGameStation(mainMsg);
                break;
            case (int)ASS_MSG_TYPE.ASS_GAME_BEGIN://游戏开始
                Debug.Log("游戏开始.....");
                // Ready hints are cleared only on active groups, since empty seats have hidden
                // groups.
                for (int i = 0; i < m_GameUIManager_10901500.PlayerGroups.Length; i++)
                {
                    if (m_GameUIManager_10901500.PlayerGroups[i].gameObject.activeInHierarchy)
                    {
                        m_GameUIManager_10901500.PlayerGroups[i].ShowOrHideReadyTishi(false);
                    }
                }
                m_GameUIManager_10901500.ShowOrHideTishiNote(false, string.Empty);
                // Setting IsGameBegin also redraws every active player's name-or-money text.
                IsGameBegin = true;
                m_GameUIManager_10901500.Obj_TimeClock.SetActive(false);
                m_GameUIManager_10901500.ShowOrHideJoinGameLoading(false);
                m_GameUIManager_10901500.ShowOrHideContinueBtns(false);
                // Cancels the desk-join retry that Action_UserSit schedules in auto-sit rooms, now
                // that the round has begun.
                if (IsInvoking("JoinDeskInterval"))
                {
                    CancelInvoke("JoinDeskInterval");
                }
                m_GameUIManager_10901500.PlayStartSound();
                break;
            case (int)ASS_MSG_TYPE.ASS_GAME_NOTE_QIANGZHUANG://抢庄开始
                // The payload starts with a big-endian int. BitConverter reads it in host order
                // and NetworkToHostOrder swaps it on a little-endian host: bytes 00 00 03 E8 read
                // as 0xE8030000 and swap to 1000. GoldRateSToC then converts it to client rate. A
                // payload shorter than four bytes makes BitConverter throw.
                NtMoneyLess = CommonManager.GoldRateSToC(IPAddress.NetworkToHostOrder(BitConverter.ToInt32(mainMsg, 0)));
                m_GameUIManager_10901500.ShowOrHideQiangNtBtn(true);
                // Without more money than the minimum, the buttons still show, but no countdown
                // starts and no automatic decline is set.
                if (MyUserInfo.iMoney > NtMoneyLess)
                {
                    m_GameUIManager_10901500.StartClock(TimeTypes.QiangZhuangTime, () =>
                    {
                        // When the clock runs out, this player declines to rob.
                        m_GameUIManager_10901500.OnBuQiangPress();
                    });
                }
                m_GameUIManager_10901500.ShowOrHideTishiNote(true, "当庄可以通杀!");
                break;
            case (int)ASS_MSG_TYPE.ASS_QIANGZHUANG_RSP://抢庄响应
                {
                    NoteUserQiangNTRsp msg = DataParse.BytesToStruct<NoteUserQiangNTRsp>(mainMsg);
                    // Only this player's own answer (direction 0) resets the clock's timeout
                    // event, since that timeout stands in for this player's answer.
                    int direction = GetPlayerDirectionView(msg.uDeskStation);
                    // A bIsQiang of 1 shows a rob; any other value shows a decline.
                    m_GameUIManager_10901500.PlayerGroups[direction].ShowOrHideQiangZhuangTishi(true, (1 == msg.bIsQiang));
                    if (direction == 0)
                    {
                        m_GameUIManager_10901500.ResetClockTimeOutEvent();
                    }
                    Debug.Log("抢庄响应消息, uDeskStation: " + msg.uDeskStation + " bIsQiang: " + msg.bIsQiang);
                }
                break;
            case (int)ASS_MSG_TYPE.ASS_RAND_ONE_NT://确定庄家
                {
                    NoteRandOneNTMsg msg = DataParse.BytesToStruct<NoteRandOneNTMsg>(mainMsg);
                    // From here the banker is known: the clock and rob buttons go, the banker
                    // badge moves to its seat, and every rob hint is cleared.
                    ZhuangStation = msg.iNtStation;
                    m_GameUIManager_10901500.Obj_TimeClock.SetActive(false);
                    m_GameUIManager_10901500.PlayZhuangImgMoveAnimation(GetPlayerDirectionView(ZhuangStation));
                    m_GameUIManager_10901500.ShowOrHideQiangNtBtn(false);
                    for (int i = 0; i < m_GameUIManager_10901500.PlayerGroups.Length; i++)
                    {
                        if (m_GameUIManager_10901500.PlayerGroups[i].gameObject.activeInHierarchy)
                        {
                            m_GameUIManager_10901500.PlayerGroups[i].ShowOrHideQiangZhuangTishi(false, false);
                        }
                    }
                    // Null when the banker's seat has no entry in UserInfos; flags 1 and 2 then
                    // show no note, while flag 0 needs no name. Any other flag value shows
                    // nothing.
                    SUserBaseInfo ntUser = GetUserByStation(msg.iNtStation);
                    switch (msg.iFlag)
                    {
                        case 0:
                            m_GameUIManager_10901500.ShowOrHideTishiNote(true, "无人抢庄,随机一个玩家坐庄!");
                            break;
                        case 1:
                            if (ntUser != null)
                            {
                                m_GameUIManager_10901500.ShowOrHideTishiNote(true, "仅" + ntUser.szNickName + "抢庄,直接坐庄!");
                            }
                            break;
                        case 2:
                            if (ntUser != null)
                            {
                                m_GameUIManager_10901500.ShowOrHideTishiNote(true, "多人抢庄," + ntUser.szNickName + "游戏币最多,直接坐庄!!");
                            }
                            break;
                    }
                }
                break;
            case (int)ASS_MSG_TYPE.ASS_SEND_BEGIN_XIAZHU://开始下注
                {
                    NoteXiaZhuMsg msg = DataParse.BytesToStruct<NoteXiaZhuMsg>(mainMsg);
                    // Converted to client rate before it is logged or stored.
                    msg.iMaxXiaZhu = CommonManager.GoldRateSToC(msg.iMaxXiaZhu);
                    Debug.Log("开始下注, uNtStation: " + msg.uNtStation + " iMaxXiaZhu: " + msg.iMaxXiaZhu);
                    ZhuangStation = msg.uNtStation;
                    m_GameUIManager_10901500.PlayerGroups[GetPlayerDirectionView(ZhuangStation)].ShowOrHideZhuangTishi(true);
                    UIClock_10901500.TimeOutEvent timeOutEvent;
                    // The banker gets no bet buttons and a timeout that does nothing. Everyone
                    // else gets the buttons and a timeout that clicks the first bet button for
                    // them.
                    if (ZhuangStation == MyUserInfo.iDeskStation)
                    {
                        m_GameUIManager_10901500.ShowOrHideTishiNote(true, "等待闲家下注！");
                        timeOutEvent = () => { };
                    }
                    else
                    {
                        m_GameUIManager_10901500.ShowOrHideTishiNote(true, "请选择下注金额！");
                        MaxXiaZhu = msg.iMaxXiaZhu;
                        timeOutEvent = () =>
                        {
                            m_GameUIManager_10901500.Obj_Bets[0].GetComponent<UIBet_10901500>().OnClick();
                        };
                        m_GameUIManager_10901500.ShowOrHideBetButtons(true);
                    }
                    m_GameUIManager_10901500.StartClock(TimeTypes.XiaZhuTime, timeOutEvent);
                }
                break;
            case (int)ASS_MSG_TYPE.ASS_XIAZHU_RSP://下注响应
                {
                    NoteXiaZhuRsp msg = DataParse.BytesToStruct<NoteXiaZhuRsp>(mainMsg);
                    // Converted in place, so the chip animation shows the client amount.
                    msg.iMoney = CommonManager.GoldRateSToC(msg.iMoney);
                    Debug.Log("游下注响应, uDeskStation: " + msg.uDeskStation + " iMoney: " + msg.iMoney);
                    int direction = GetPlayerDirectionView(msg.uDeskStation);
                    m_GameUIManager_10901500.ShowOrHideTishiNote(false, string.Empty);
                    m_GameUIManager_10901500.PlayerGroups[direction].PlayChouMaAnimation(msg.iMoney);
                    // Again, only this player's own bet resets the timeout.
                    if (direction == 0)
                    {
                        m_GameUIManager_10901500.ResetClockTimeOutEvent();
                    }
                }
                break;
            case (int)ASS_MSG_TYPE.ASS_SEND_CARD_MSG://发牌
                {
                    NoteSendCardRsg1 msg = DataParse.BytesToStruct<NoteSendCardRsg1>(mainMsg);
                    // A fresh array for each deal, so open flags from the last round cannot block
                    // this one.
                    isKaiPai = new bool[5];
                    FirstSendCardStation = msg.iFirstSendStaion;
                    m_GameUIManager_10901500.ShowOrHideBetButtons(false);
                    // Copies iCardCount bytes; a count above 5 makes Array.Copy throw.
                    Array.Copy(msg.bCard, MyCardData, msg.iCardCount);
                    m_GameUIManager_10901500.Obj_TimeClock.SetActive(false);
                    for (int i = 0; i < m_GameUIManager_10901500.PlayerGroups.Length; i++)
                    {
                        if (m_GameUIManager_10901500.PlayerGroups[i].gameObject.activeInHierarchy)
                        {
                            // Direction 0 is this player and gets the real cards, which can be
                            // tapped; every other active seat gets a blank five-byte hand.
                            if (i == 0)
                            {
                                m_GameUIManager_10901500.PlayerGroups[i].InitCards(MyCardData);
                                m_GameUIManager_10901500.PlayerGroups[i].SetIsCanHit(true);
                            }
                            else
                            {
                                m_GameUIManager_10901500.PlayerGroups[i].InitCards(new byte[5]);
                            }
                        }
                    }
                    // The deal animation runs as a coroutine of this object, so it stops if this
                    // object is destroyed.
                    StartCoroutine(m_GameUIManager_10901500.PlaySendCardAnimation());
                    Debug.Log("  发牌消息  msg.iFirstSendStaion:" + msg.iFirstSendStaion);
                }
                break;
            case (int)ASS_MSG_TYPE.ASS_SEND_CARD_FINISH://发牌完成
                Debug.Log("发牌完成消息");
                break;
            case (int)ASS_MSG_TYPE.ASS_BIGIN_KAIPAI_MSG://开牌开始
                {
                    NoteKaiPaiBeignMsg msg = DataParse.BytesToStruct<NoteKaiPaiBeignMsg>(mainMsg);
                    Debug.Log("开牌消息  ");
                }
                break;
            case (int)ASS_MSG_TYPE.ASS_BIGIN_KAIPAI_RSP://开牌响应
                {
                    NoteKaiPaiRsp msg = DataParse.BytesToStruct<NoteKaiPaiRsp>(mainMsg);
                    Debug.Log("开牌响应消息:msg.uDeskStation   " + msg.uDeskStation + "pai ID:  " + msg.iCardType);
                    // A repeat for a seat that has already opened is dropped. The array is indexed
                    // by desk station, not by direction.
                    if (isKaiPai[msg.uDeskStation])
                    {
                        return;
                    }
                    isKaiPai[msg.uDeskStation] = true;
                    int direction = GetPlayerDirectionView(msg.uDeskStation);
                    m_GameUIManager_10901500.PlayerGroups[direction].KaiPai(msg.iCardNt, msg.iCardPoint, msg.bCard, msg.iCardType);
                    m_GameUIManager_10901500.PlayerGroups[direction].PlayKaiPaiSound(msg.iCardType);
                    // When this player opens, the timeout is reset and the rub and open buttons
                    // are hidden.
                    if (msg.uDeskStation == MyUserInfo.iDeskStation)
                    {
                        m_GameUIManager_10901500.ResetClockTimeOutEvent();
                        m_GameUIManager_10901500.ShowOrHideCuoPaiButtons(false);
                    }
                }
                break;
            case (int)ASS_MSG_TYPE.ASS_CONTINUE_END://结算
                {
                    GameCutStruct msg = DataParse.BytesToStruct<GameCutStruct>(mainMsg);
                    m_GameUIManager_10901500.Obj_TimeClock.SetActive(false);
                    // Seat by seat, each score is converted in place and shown if that seat's
                    // group is active. A win for this player (direction 0) vibrates the device.
                    for (int i = 0; i < msg.iTurePoint.Length; i++)
                    {
                        msg.iTurePoint[i] = CommonManager.GoldRateSToC(msg.iTurePoint[i]);
                        int direction = GetPlayerDirectionView(i);
                        if (m_GameUIManager_10901500.PlayerGroups[direction].gameObject.activeInHierarchy)
                        {
                            m_GameUIManager_10901500.PlayerGroups[direction].ShowWinLost(msg.iTurePoint[i]);
                        }
                        if (direction == 0 && msg.iTurePoint[i] > 0)
                        {
                            Handheld.Vibrate();
                        }
                    }
                    // Read after the loop, so the sound gets the converted amount for this
                    // player's seat.
                    m_GameUIManager_10901500.PlayWinLostSound(msg.iTurePoint[MyUserInfo.iDeskStation]);
                    // The round is marked over before the money refresh, so the setter's redraw
                    // happens first and RefreshMoney then shows the new totals.
                    IsGameBegin = false;
                    // curMoneyArray is converted and shown the same way as the scores.
                    for (int i = 0; i < msg.curMoneyArray.Length; i++)
                    {
                        msg.curMoneyArray[i] = CommonManager.GoldRateSToC(msg.curMoneyArray[i]);
                        int direction = GetPlayerDirectionView(i);
                        if (m_GameUIManager_10901500.PlayerGroups[direction].gameObject.activeInHierarchy)
                        {
                            m_GameUIManager_10901500.PlayerGroups[direction].RefreshMoney(msg.curMoneyArray[i]);
                        }
                    }
                }
                break;
            case (int)ASS_MSG_TYPE.ASS_QUEDING_NT://庄家位置
                // Only logged; the banker seat itself comes from ASS_RAND_ONE_NT and
                // ASS_SEND_BEGIN_XIAZHU.
                Debug.Log("确定庄家的位置, iNtStation: " + IPAddress.NetworkToHostOrder(BitConverter.ToInt32(mainMsg, 0)));
                break;
            case (int)ASS_MSG_TYPE.ASS_GM_NORMAL_TALK_NEW://聊天消息
                {
                    // A payload longer than the struct is dropped. A shorter one is copied into a
                    // zeroed buffer of the struct's full length, so the parse always has every
                    // byte it reads: with a 300-byte struct, a 120-byte message leaves bytes 120
                    // to 299 at zero.
                    int msgLength = DataParse.GetStructLength<MSG_GR_RS_NormalTalk>();
                    if (msgLength < mainMsg.Length)
                    {
                        Debug.LogError("  NORMAL_TALK length is to long !!!!!");
                        return;
                    }
                    byte[] temmsg = new byte[msgLength];
                    Array.Copy(mainMsg, temmsg, mainMsg.Length);
                    Action_NormalChat(DataParse.BytesToStruct<MSG_GR_RS_NormalTalk>(temmsg));
                }
                break;
            case (int)ASS_MSG_TYPE.ASS_GM_GAME_OTHER_USER_COINS://刷新所有玩家钱
                {
                    GameDeskUserMoney userMoney = DataParse.BytesToStruct<GameDeskUserMoney>(mainMsg);
                    // GoldRateSToCArray converts the array in place before each active seat's
                    // money is refreshed.
                    CommonManager.GoldRateSToCArray(userMoney.lUserCoins);
                    for (int i = 0; i < userMoney.lUserCoins.Length; i++)
                    {
                        int direction = GetPlayerDirectionView(i);
                        if (m_GameUIManager_10901500.PlayerGroups[direction].gameObject.activeInHierarchy)
                        {
                            m_GameUIManager_10901500.PlayerGroups[direction].RefreshMoney(userMoney.lUserCoins[i]);
                        }
                    }
                }
                break;
            default:
                break;
        }
    }
    #endregion

    #region  刷新数据表现
    public override void Action_ResetBGVolume()
    {
        // The null check lets a volume change arrive before the UI exists.
        if (m_GameUIManager_10901500 != null)
        {
            m_GameUIManager_10901500.Audio_GameBG.volume = GameSet.BGMusicVolume;
        }
    }

    /// <summary>
    /// Invoked once, 30 seconds after this player auto-sits, unless a round begins or a restored
    /// in-round state cancels it first.
    /// </summary>
    void JoinDeskInterval()
    {
        SendGameData(102, 11);
    }

    public override void Action_UserAgree(MSG_GR_R_UserAgree msg)
    {
        Debug.Log("游戏同意, DeskNO: " + msg.bDeskNO + " DeskStation: " + msg.bDeskStation + " AgreeGame: " + msg.bAgreeGame);
        // Ready marks are not shown during a round.
        if (IsGameBegin)
        {
            return;
        }
        int direction = GetPlayerDirectionView(msg.bDeskStation);
        // A seat that maps outside the player groups is logged and ignored instead of indexing
        // past the array.
        if (direction < 0 || direction >= m_GameUIManager_10901500.PlayerGroups.Length)
        {
            Debug.LogError("游戏同意出错, DeskNO: " + msg.bDeskNO + " DeskStation: " + msg.bDeskStation + " AgreeGame: " + msg.bAgreeGame);
            return;
        }
        m_GameUIManager_10901500.PlayerGroups[direction].ShowOrHideReadyTishi(msg.bAgreeGame == 1);
    }

    public override void Action_Join_Queue()
    {
    }

    /// <summary>
    /// Shows the note and hides the clock, then changes desk after one second through IDChangeDesk.
    /// </summary>
    public override void Action_Requeue()
    {
        m_GameUIManager_10901500.ShowOrHideTishiNote(true, "人数过少，即将重新配桌。。。");
        m_GameUIManager_10901500.Obj_TimeClock.SetActive(false);
        StartCoroutine(IDChangeDesk());
    }

    IEnumerator IDChangeDesk()
    {
        yield return new WaitForSeconds(1.0f);
        m_GameUIManager_10901500.OnChangeDeskPress();
    }

    public override void Action_NO_MONEY_NOTI_GAME()
    {
        // Confirming the box quits the game.
        TSingleton<UIManager>.Instance.ShowNotifyMessage("你身上的" + CommonManager.GetMoneyName() + "不足！",
            () => { GameBase_QuitGame(); }, true, false, false);
    }

    public override void Action_NoMoneyTickRoom()
    {
        GameBase_QuitGame();
    }

    public override void Action_UserLeft(SUserBaseInfo userInfo)
    {
        // Hides the group and clears the UserInfos slot, both indexed by direction.
        int direction = GetPlayerDirectionView(userInfo.iDeskStation);
        m_GameUIManager_10901500.PlayerGroups[direction].gameObject.SetActive(false);
        UserInfos[direction] = null;
    }

    public override void Action_LeftGame()
    {
        GameBase_QuitGame();
    }

    public override void Action_NormalChat(MSG_GR_RS_NormalTalk talkMsg)
    {
        string strMsg = CommonManager.ByteArrayToString(talkMsg.szMessage);
        SUserBaseInfo user = GetUserByUserID(talkMsg.dwSendID);
        if (user == null)
        {
            Debug.LogError(" NormalChat user == null sendID:" + talkMsg.dwSendID);
            return;
        }
        int direction = GetPlayerDirectionView(user.iDeskStation);
        // The six codes #:501 to #:506 get no chat bubble, but every message, these included, goes
        // into the chat history.
        if (!strMsg.Equals("#:501") && !strMsg.Equals("#:502") && !strMsg.Equals("#:503")
            && !strMsg.Equals("#:504") && !strMsg.Equals("#:505") && !strMsg.Equals("#:506"))
        {
            m_GameUIManager_10901500.PlayerGroups[direction].ShowChat(strMsg);
        }
        ChatMessage chat = new ChatMessage();
        chat.SendUserName = user.szLoginID;
        chat.SendUserSex = user.bBoy;
        // The nickname passes through GetUserNickNameUnique before it is stored with the message.
        chat.SendUserNickName = GlobleConst.GetUserNickNameUnique(user.szNickName);
        chat.Message = strMsg;
        ChatDataManager_10901500.Instance.AddChatMessage(chat);
    }

    public override void Action_UserSit(SUserBaseInfo userInfo)
    {
        int direction = GetPlayerDirectionView(userInfo.iDeskStation);
        Debug.Log("玩家坐下！！！！ szNickName:" + userInfo.szNickName + "  uiUserID:" + userInfo.uiUserID + "  direction:" + direction + "  userInfo.iDeskStation:" + userInfo.iDeskStation);
        if (direction < 0 || direction >= m_GameUIManager_10901500.PlayerGroups.Length)
        {
            Debug.LogError("坐下错误szNickName:" + userInfo.szNickName + "  uiUserID:" + userInfo.uiUserID + "  direction:" + direction);
            return;
        }
        // UserInfos is indexed by direction, not by desk station.
        UserInfos[direction] = userInfo;
        if (userInfo.uiUserID == MyUserInfo.uiUserID)
        {
            // On this player's own sit, the frame message with assistant 1 is sent. In auto-sit
            // rooms, continue is then pressed and the 30-second JoinDeskInterval retry is
            // scheduled; otherwise the start button shows with a 30-second clock that quits if it
            // runs out.
            SendGameData((int)MAIN_MSG_TYPE.MDM_GM_GAME_FRAME, 1);
            if (CommonManager.IsAutoSit(GameManager.Instance.CurrentRoomInfo.dwRoomRule))
            {
                m_GameUIManager_10901500.OnContinuePress();
                Invoke("JoinDeskInterval", 30);
            }
            else
            {
                m_GameUIManager_10901500.UIBtn_KS.gameObject.SetActive(true);
                // A clock that is already running is left alone rather than restarted.
                if (!m_GameUIManager_10901500.Obj_TimeClock.activeInHierarchy)
                {
                    m_GameUIManager_10901500.StartClock(30, () => { GameBase_QuitGame(); });
                }
            }
            // Also requests the daily tasks and shows experience.
            GameTaskManager_10901500.Instance.RequstCurTaskDaily();
            m_GameUIManager_10901500.ShowExpInfo();
        }
        // During a round, other players who sit are recorded but their groups stay hidden; this
        // player's own group always shows.
        if (!IsGameBegin || userInfo.uiUserID == MyUserInfo.uiUserID)
        {
            m_GameUIManager_10901500.PlayerGroups[direction].gameObject.SetActive(true);
            m_GameUIManager_10901500.PlayerGroups[direction].ResetPlayerGroup(userInfo);
        }
        m_GameUIManager_10901500.ShowOrHideJoinGameLoading(false);
    }

    #region  玩家坐下消息
    public override void EnterGame(CRspEnterGameMsgPara msgpaa, SUserBaseInfo[] DeskUsers)
    {
        // A negative result or a user id of 0 or less means the entry failed, and nothing is
        // changed.
        if (msgpaa.m_sResult < 0 || msgpaa.m_unUin <= 0)
        {
            Debug.LogError("登录失败！！！ Result=" + msgpaa.m_sResult + " msgpaa.m_unUin=" + msgpaa.m_unUin);
            return;
        }
        // Starts from the shared User record, then writes this seat's numbers from the reply onto
        // it.
        MyUserInfo = TSingleton<User>.Instance.UserInfo;
        MyUserInfo.uiUserID = (int)msgpaa.m_unUin;
        MyUserInfo.iDeskNO = msgpaa.m_usDeskIndex;
        MyUserInfo.iDeskStation = msgpaa.m_usDeskStation;
        MyUserInfo.iRoomID = msgpaa.m_usRoomID;
        // The rest waits in DelayEnterGame until Start has run.
        StartCoroutine(DelayEnterGame(DeskUsers));
    }

    IEnumerator DelayEnterGame(SUserBaseInfo[] DeskUsers)
    {
        // Yielding a plain value resumes on the next frame, so this checks once per frame until
        // _isCanStart is set.
        while (!_isCanStart)
        {
            yield return 0.5f;
        }
        // Sends the same frame message and starts the same 30-second clock as a manual sit in
        // Action_UserSit.
        SendGameData((int)MAIN_MSG_TYPE.MDM_GM_GAME_FRAME, 1);
        m_GameUIManager_10901500.UIBtn_KS.gameObject.SetActive(true);
        if (!m_GameUIManager_10901500.Obj_TimeClock.activeInHierarchy)
        {
            m_GameUIManager_10901500.StartClock(30, () => { GameBase_QuitGame(); });
        }
        // This player's own seat always maps to direction 0.
        int direction = GetPlayerDirectionView(MyUserInfo.iDeskStation);
        m_GameUIManager_10901500.PlayerGroups[direction].gameObject.SetActive(true);
        m_GameUIManager_10901500.PlayerGroups[direction].ResetPlayerGroup(MyUserInfo);
        UserInfos[direction] = MyUserInfo;
        if (DeskUsers != null)
        {
            for (int i = 0; i < DeskUsers.Length; i++)
            {
                if (DeskUsers[i] != null)
                {
                    int ndirection = GetPlayerDirectionView(DeskUsers[i].iDeskStation);
                    // Each desk user is copied field by field into a new object, so UserInfos does
                    // not share the DeskUsers entries; null entries are empty seats and are
                    // skipped.
                    SUserBaseInfo tmp = new SUserBaseInfo();
                    tmp.uiUserID = DeskUsers[i].uiUserID;
                    tmp.iDeskNO = DeskUsers[i].iDeskNO;
                    tmp.iDeskStation = DeskUsers[i].iDeskStation;
                    tmp.iRoomID = DeskUsers[i].iRoomID;
                    tmp.iMoney = DeskUsers[i].iMoney;
                    tmp.szNickName = DeskUsers[i].szNickName;
                    tmp.bBoy = DeskUsers[i].bBoy;
                    m_GameUIManager_10901500.PlayerGroups[ndirection].gameObject.SetActive(true);
                    m_GameUIManager_10901500.PlayerGroups[ndirection].ResetPlayerGroup(tmp);
                    UserInfos[ndirection] = tmp;
                }
            }
        }
        m_GameUIManager_10901500.ShowOrHideJoinGameLoading(false);
    }

    public override void PlayerEnterRoom(CRspOtherPlayerEnterRoom msgpaa)
    {
        // A negative flag is logged and the join is ignored.
        if (msgpaa.m_unFlag < 0)
        {
            Debug.LogError("用户坐下错误 " + msgpaa.m_unUin);
            return;
        }
        SUserBaseInfo user = new SUserBaseInfo();
        user.uiUserID = msgpaa.m_unUin;
        user.iRoomID = msgpaa.m_usRoomID;
        user.iDeskNO = msgpaa.m_usDeskIndex;
        user.iDeskStation = msgpaa.m_usDeskStation;
        // Money is converted to client rate; an m_usSex of 1 sets bBoy, and any other value clears
        // it.
        user.iMoney = CommonManager.GoldRateSToC(msgpaa.m_unMoney);
        user.szNickName = CommonManager.ByteArrayToString(msgpaa.m_szNickName);
        user.bBoy = msgpaa.m_usSex == 1;
        int direction = GetPlayerDirectionView(user.iDeskStation);
        // The new player's group is shown only outside a round, but the player is always recorded
        // in UserInfos.
        if (!IsGameBegin)
        {
            m_GameUIManager_10901500.PlayerGroups[direction].gameObject.SetActive(true);
            m_GameUIManager_10901500.PlayerGroups[direction].ResetPlayerGroup(user);
        }
        UserInfos[direction] = user;
    }

    public override void PlayerLeaveRoom(CRspOtherPlayerLeaveRoom msgpaa)
    {
        if (msgpaa.m_unFlag < 0)
        {
            Debug.LogError("用户离开错误 " + msgpaa.m_unUin);
            return;
        }
        // The UserInfos slot is left as it is here; Action_UserLeft is what clears it.
        int direction = GetPlayerDirectionView(msgpaa.m_usDeskStation);
        m_GameUIManager_10901500.PlayerGroups[direction].gameObject.SetActive(false);
    }
    #endregion  玩家坐下消息

    public override void Action_UserCut(int deskStation)
    {
        NGUIDebug.Log("玩家断线了！！");
    }
    #endregion

    #region  检查游戏状态-- 游戏断线重连接要用到此函数
    private void SetGameStation(byte[] mainMsg)
    {
        // The first byte is the state. Each case then parses the whole buffer, state byte
        // included, into its station struct.
        byte bState = mainMsg[0];
        m_CurrentGameStation = (GAME_STATE)bState;
        Debug.Log("游戏状态： " + m_CurrentGameStation + "  DeskStation: " + MyUserInfo.iDeskStation);
        switch (bState)
        {
            // The waiting states only load timings and mark the table as not in a round.
            case (byte)GAME_STATE.GS_WAIT_SETGAME:
            case (byte)GAME_STATE.GS_WAIT_ARGEE:
                {
                    GameStation_2 station = DataParse.BytesToStruct<GameStation_2>(mainMsg);
                    SetTimeTypes(station.iBeginTime, station.iThinkTime, station.iNtTime, station.iShowCardTime);
                    ActiveRewardVaul = station.iActiveRewardVaul;
                    ShowNNType = station.iShowNNType;
                    IsGameBegin = false;
                }
                break;
            case (byte)GAME_STATE.GS_XUANZHUANG://抢庄
                {
                    GameStation_3 station = DataParse.BytesToStruct<GameStation_3>(mainMsg);
                    // Every in-round restore first hides the start button and the clock and resets
                    // the timeout, then draws the state.
                    HideStartAndClock();
                    SetTimeTypes(station.iBeginTime, station.iThinkTime, station.iNtTime, station.iShowCardTime);
                    NtMoneyLess = CommonManager.GoldRateSToC(station.iLessMoney);
                    ActiveRewardVaul = station.iActiveRewardVaul;
                    ShowNNType = station.iShowNNType;
                    UIClock_10901500.TimeOutEvent timeOutEvent = null;
                    // A bIsDo[i] of 1 means seat i has already answered, and its rob choice is
                    // shown. If this player has not answered, the buttons come back with a decline
                    // on timeout; other seats that have not answered show nothing.
                    for (int i = 0; i < station.bIsDo.Length; i++)
                    {
                        if (station.bIsDo[i] == 1)
                        {
                            m_GameUIManager_10901500.PlayerGroups[GetPlayerDirectionView(i)].ShowOrHideQiangZhuangTishi(true, station.bIsQiangNt[i] != 0);
                        }
                        else if (i == MyUserInfo.iDeskStation)
                        {
                            m_GameUIManager_10901500.ShowOrHideQiangNtBtn(true);
                            m_GameUIManager_10901500.ShowOrHideTishiNote(true, "当庄可以通杀！");
                            timeOutEvent = () => { m_GameUIManager_10901500.OnBuQiangPress(); };
                        }
                    }
                    // iLeaveTime is divided by 1000 with integer truncation, so 7500 gives 7. If
                    // no timeout was set, the clock runs with a null event.
                    m_GameUIManager_10901500.StartClock(station.iLeaveTime / 1000, timeOutEvent);
                    IsGameBegin = true;
                }
                break;
            case (byte)GAME_STATE.GS_XIAZHU://下注
                {
                    GameStation_4 station = DataParse.BytesToStruct<GameStation_4>(mainMsg);
                    HideStartAndClock();
                    SetTimeTypes(station.iBeginTime, station.iThinkTime, station.iNtTime, station.iShowCardTime);
                    ZhuangStation = station.iNtStation;
                    ActiveRewardVaul = station.iActiveRewardVaul;
                    ShowNNType = station.iShowNNType;
                    MaxXiaZhu = station.iDongTaiBeiLv;
                    m_GameUIManager_10901500.PlayerGroups[GetPlayerDirectionView(ZhuangStation)].ShowOrHideZhuangTishi(true);
                    UIClock_10901500.TimeOutEvent timeOutEvent = null;
                    // Seats with a bet above 0 show their chips. If this player has not bet, the
                    // banker waits, and anyone else gets the bet buttons and a first-button
                    // timeout, as with ASS_SEND_BEGIN_XIAZHU.
                    for (int i = 0; i < station.iXiaZhuNum.Length; i++)
                    {
                        if (station.iXiaZhuNum[i] > 0)
                        {
                            m_GameUIManager_10901500.PlayerGroups[GetPlayerDirectionView(i)].ShowChouMa(CommonManager.GoldRateSToC(station.iXiaZhuNum[i]));
                        }
                        else if (i == MyUserInfo.iDeskStation)
                        {
                            if (ZhuangStation == MyUserInfo.iDeskStation)
                            {
                                m_GameUIManager_10901500.ShowOrHideTishiNote(true, "等待闲家下注！");
                            }
                            else
                            {
                                m_GameUIManager_10901500.ShowOrHideTishiNote(true, "请选择下注金额！");
                                m_GameUIManager_10901500.ShowOrHideBetButtons(true);
                                timeOutEvent = () =>
                                {
                                    m_GameUIManager_10901500.Obj_Bets[0].GetComponent<UIBet_10901500>().OnClick();
                                };
                            }
                        }
                    }
                    m_GameUIManager_10901500.StartClock(station.iLeaveTime / 1000, timeOutEvent);
                    IsGameBegin = true;
                }
                break;
            case (byte)GAME_STATE.GS_FAPAI://发牌
                {
                    GameStation_5 station = DataParse.BytesToStruct<GameStation_5>(mainMsg);
                    HideStartAndClock();
                    SetTimeTypes(station.iBeginTime, station.iThinkTime, station.iNtTime, station.iShowCardTime);
                    ActiveRewardVaul = station.iActiveRewardVaul;
                    ShowNNType = station.iShowNNType;
                    // MyCardData now refers to the struct's own card array rather than a copy.
                    MyCardData = station.iUserCardList;
                    ZhuangStation = station.iNtStation;
                    // The desk station is checked against the number of groups before it is
                    // converted, so an out-of-range banker seat draws no badge.
                    if (ZhuangStation >= 0 && ZhuangStation < m_GameUIManager_10901500.PlayerGroups.Length)
                    {
                        m_GameUIManager_10901500.PlayerGroups[GetPlayerDirectionView(ZhuangStation)].ShowOrHideZhuangTishi(true);
                    }
                    for (int i = 0; i < station.iXiaZhuNum.Length; i++)
                    {
                        if (station.iXiaZhuNum[i] > 0)
                        {
                            m_GameUIManager_10901500.PlayerGroups[GetPlayerDirectionView(i)].ShowChouMa(CommonManager.GoldRateSToC(station.iXiaZhuNum[i]));
                        }
                    }
                    // Starts at 1: the other active seats get blank face-down hands, and direction
                    // 0 is filled with this player's cards just after, also face down.
                    for (int i = 1; i < m_GameUIManager_10901500.PlayerGroups.Length; i++)
                    {
                        if (m_GameUIManager_10901500.PlayerGroups[i].gameObject.activeInHierarchy)
                        {
                            m_GameUIManager_10901500.PlayerGroups[i].InitCards(new byte[5]);
                            for (int j = 0; j < 5; j++)
                            {
                                m_GameUIManager_10901500.PlayerGroups[i].ShowCards(j, false);
                            }
                        }
                    }
                    m_GameUIManager_10901500.PlayerGroups[0].InitCards(MyCardData);
                    m_GameUIManager_10901500.PlayerGroups[0].SetIsCanHit(true);
                    for (int j = 0; j < 5; j++)
                    {
                        m_GameUIManager_10901500.PlayerGroups[0].ShowCards(j, false);
                    }
                    // Open flags restart, since no one has opened at the dealing stage.
                    isKaiPai = new bool[5];
                    IsGameBegin = true;
                }
                break;
            case (byte)GAME_STATE.GS_BIPAI://开牌
                {
                    GameStation_6 station = DataParse.BytesToStruct<GameStation_6>(mainMsg);
                    HideStartAndClock();
                    SetTimeTypes(station.iBeginTime, station.iThinkTime, station.iNtTime, station.iShowCardTime);
                    ActiveRewardVaul = station.iActiveRewardVaul;
                    ShowNNType = station.iShowNNType;
                    ZhuangStation = station.iNtStation;
                    UIClock_10901500.TimeOutEvent timeOutEvent = null;
                    isKaiPai = new bool[5];
                    for (int i = 0; i < station.bIsDo.Length; i++)
                    {
                        int direction = GetPlayerDirectionView(i);
                        // Seat i's cards come from iUserCardList[i].data.
                        byte[] cardList = station.iUserCardList[i].data;
                        // A seat that has opened shows its result. The 3 bytes of CardNN and 2 of
                        // CardPoint are copied only when iCardType is above 0; otherwise the plain
                        // hand is laid out, and KaiPai gets the zero-filled arrays.
                        if (station.bIsDo[i] == 1)
                        {
                            byte[] cardNt = new byte[3];
                            byte[] cardPoint = new byte[2];
                            if (station.iCardType[i] > 0)
                            {
                                Array.Copy(station.CardNN[i].data, cardNt, cardNt.Length);
                                Array.Copy(station.CardPoint[i].data, cardPoint, cardPoint.Length);
                            }
                            else
                            {
                                m_GameUIManager_10901500.PlayerGroups[direction].InitCards(cardList);
                            }
                            m_GameUIManager_10901500.PlayerGroups[direction].KaiPai(cardNt, cardPoint, cardList, station.iCardType[i]);
                            isKaiPai[i] = true;
                        }
                        else if (i == MyUserInfo.iDeskStation)
                        {
                            // This player, not yet opened, gets the hand face down, the rub and
                            // open buttons, and a timeout that opens the cards quickly.
                            MyCardData = cardList;
                            m_GameUIManager_10901500.PlayerGroups[0].InitCards(MyCardData);
                            for (int j = 0; j < 5; j++)
                            {
                                m_GameUIManager_10901500.PlayerGroups[0].ShowCards(j, false);
                            }
                            m_GameUIManager_10901500.ShowOrHideCuoPaiButtons(true);
                            timeOutEvent = () => { m_GameUIManager_10901500.OnQuickOpenPress(); };
                        }
                        else
                        {
                            // Any other seat that has not opened gets a blank face-down hand.
                            m_GameUIManager_10901500.PlayerGroups[direction].InitCards(new byte[5]);
                            for (int j = 0; j < 5; j++)
                            {
                                m_GameUIManager_10901500.PlayerGroups[direction].ShowCards(j, false);
                            }
                        }
                        // Chips show only for seats that have a bet and an active group.
                        if (station.iXiaZhuNum[i] > 0 && m_GameUIManager_10901500.PlayerGroups[direction].gameObject.activeInHierarchy)
                        {
                            m_GameUIManager_10901500.PlayerGroups[direction].ShowChouMa(CommonManager.GoldRateSToC(station.iXiaZhuNum[i]));
                        }
                    }
                    m_GameUIManager_10901500.PlayerGroups[GetPlayerDirectionView(ZhuangStation)].ShowOrHideZhuangTishi(true);
                    m_GameUIManager_10901500.StartClock(station.iLeaveTime / 1000, timeOutEvent);
                    IsGameBegin = true;
                }
                break;
            case (byte)GAME_STATE.GS_WAIT_NEXT://等待下一局
                {
                    GameStation_7 station = DataParse.BytesToStruct<GameStation_7>(mainMsg);
                    SetTimeTypes(station.iBeginTime, station.iThinkTime, station.iNtTime, station.iShowCardTime);
                    ActiveRewardVaul = station.iActiveRewardVaul;
                    ShowNNType = station.iShowNNType;
                    IsGameBegin = false;
                }
                break;
            default:
                break;
        }
        // Any restored in-round state also ends the join wait; CancelInvoke with nothing pending
        // does nothing.
        if (IsGameBegin)
        {
            m_GameUIManager_10901500.ShowOrHideJoinGameLoading(false);
            CancelInvoke("JoinDeskInterval");
        }
    }

    /// <summary>
    /// TickTime starts equal to BeginTime; thinkTime becomes the bet time and ntTime the rob time.
    /// </summary>
    private void SetTimeTypes(int beginTime, int thinkTime, int ntTime, int showCardTime)
    {
        TimeTypes.BeginTime = beginTime;
        TimeTypes.TickTime = beginTime;
        TimeTypes.XiaZhuTime = thinkTime;
        TimeTypes.QiangZhuangTime = ntTime;
        TimeTypes.ShowCardTime = showCardTime;
    }

    private void HideStartAndClock()
    {
        m_GameUIManager_10901500.UIBtn_KS.gameObject.SetActive(false);
        m_GameUIManager_10901500.ResetClockTimeOutEvent();
        m_GameUIManager_10901500.Obj_TimeClock.SetActive(false);
    }
    #endregion

    /// <summary>
    /// Clears the static instance, so Instance searches the scene again, and empties the shared
    /// chat history so the next table starts without it.
    /// </summary>
    private void OnDestroy()
    {
        myInstance = null;
        ChatDataManager_10901500.Instance.ClearChatMessage();
    }

    /// <summary>
    /// Looked up on every access, so it follows whichever GameUIManager_10901500 is current.
    /// </summary>
    private GameUIManager_10901500 m_GameUIManager_10901500
    {
        get { return GameUIManager_10901500.Instance; }
    }

    private static GameManager_10901500 myInstance;
    public static GameManager_10901500 Instance
    {
        get
        {
            // Found lazily with FindObjectOfType. If none is in the scene, Instance returns null
            // and the next access searches again.
            if (myInstance == null)
            {
                myInstance = FindObjectOfType(typeof(GameManager_10901500)) as GameManager_10901500;
            }
            return myInstance;
        }
    }

    /// <summary>
    /// 获取玩家方位：自己总在0号位。
    /// </summary>
    public int GetPlayerDirectionView(int deskIndex)
    {
        // The offset from this player's seat, wrapped by uDeskPeople: with 5 seats and this player
        // at 3, seat 1 gives −2 + 5 = 3 and seat 4 gives 1. When both seats lie in 0 to
        // uDeskPeople − 1, the result does too; other inputs may fall outside, which is why
        // callers check it.
        int direction = deskIndex - MyUserInfo.iDeskStation;
        if (direction < 0) return (int)GameManager.Instance.CurrentRoomInfo.uDeskPeople + direction;
        return direction;
    }
}
