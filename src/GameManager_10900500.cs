/*
 * Drives the client side of a card round: grabbing the banker, betting, dealing and opening cards,
 * with each step turned into calls on the GameUIManager_10900500 singleton. HandleData dispatches
 * each server message by assistant ID and decodes its bytes into a struct. It then updates shared
 * fields such as ZhuangStation, MyCardData, isKaiPai and TimeTypes before updating the player
 * groups. SetGameStation rebuilds the table from the state snapshot carried by ASS_GR_BEGIN_GAME,
 * so a client joining mid-round sees the current phase. Server seat numbers are always mapped
 * through GetPlayerDirectionView, which puts the local player at view index 0. Start must finish
 * before DelayEnterGame continues.
 */
using Ionic.Zlib;



using UnityEngine;

using System.Collections;


using BYTE = System.Byte;

using WORD = System.UInt16;

using DWORD = System.UInt32;

using Game_10900500;
using ChatDataManager_10900500 = Game_10900200.ChatDataManager_10900200;

using System;

/// <summary>
/// Seat-related fields in this class hold server desk stations, not view indices. Any code that
/// touches PlayerGroups or UserInfos must first convert them with GetPlayerDirectionView.
/// </summary>
public class GameManager_10900500 : GameBase
{
    [HideInInspector]
    public int ZhuangStation;

    [HideInInspector]
    public int NtMoneyLess;

    [HideInInspector]
    public int FirstSendCardStation;

    [HideInInspector]
    public int MaxXiaZhu;

    /// <summary>
    /// State byte from the last snapshot, parsed into GAME_STATE by SetGameStation.
    /// </summary>
    private GAME_STATE m_CurrentGameStation;

    [HideInInspector]
    public TimeType TimeTypes;

    private int ActiveRewardVaul;

    private int KaiPaiMode;

    private int ShowNNType;

    [HideInInspector]
    public byte[] MyCardData = new byte[5];

    /// <summary>
    /// Indexed by server desk station. A seat marked true here has already been shown opened, so
    /// later SC_OPEN_CARD_RSP messages for that seat are ignored. The array is replaced with
    /// all-false at each deal and on the dealing and comparing snapshots.
    /// </summary>
    private bool[] isKaiPai = new bool[5];

    private bool _IsGameBegin = false;

    private bool _isCanStart;

    public bool IsGameBegin
    {
        get
        {
            return _IsGameBegin;
        }
        // Every write, even one that repeats the current value, refreshes the name-or-money
        // display of each active player group. The null check covers the case where the UI
        // singleton is absent.
        set
        {
            _IsGameBegin = value;

            if(m_GameUIManager_10900500 != null)
            {
                for (int i = 0; i < m_GameUIManager_10900500.PlayerGroups.Length; i++)
                {

                    if (m_GameUIManager_10900500.PlayerGroups[i].gameObject.activeInHierarchy)
                    {
                        if (value)
                        {
                            m_GameUIManager_10900500.PlayerGroups[i].ShowNickNameOrMoney();

                        }
                        else
                        {
                            m_GameUIManager_10900500.PlayerGroups[i].ShowNickNameOrMoney();
                        }
                    }
                }
            }
        }
    }

    #region  系统初始化

    void Awake()
    {
        // Base setup runs first in Awake so later code can rely on it; the chat phrase config is
        // loaded here so it is ready before any chat arrives.
        GameBase_Init();

        gameObject.AddComponent<AssignDefaultFont>();

        ChatDataManager_10900500.Instance.LoadChatMessageConfigXML();
    }

    IEnumerator Start()
    {
        // Listening starts only after the end of the first frame, so every Awake has run before
        // messages reach HandleData.
        yield return new WaitForEndOfFrame();

        GameBase_StartListenData();

        _isCanStart = true;
    }
	#endregion

    #region  处理服务端返回的数据
    /// <summary>
    /// Each case decodes mainMsg with DataParse.BytesToStruct using the layout that matches the
    /// assistant ID. Money fields are converted with GoldRateSToC before display. A repeated open
    /// response returns early from the whole method rather than breaking.
    /// </summary>
    public override void HandleData(NetMessageHead headStruct, byte[] mainMsg)
    {
        switch (headStruct.dwAssistantID)
        {
		#region 框架消息sv
            //游戏同意
            case (int)ASS_MSG_TYPE.ASS_GM_AGREE_GAME:
                {
                    MSG_GR_R_UserAgree msg = DataParse.BytesToStruct<MSG_GR_R_UserAgree>(mainMsg);
                    Action_UserAgree(msg);
                }
                break;
			#region 代码归类录像回放
            case (int)Game_10900500.SocketCmd10900500.SUB_S_DIAN_PAO_FAIL:
                {
                    Debug.Log("游戏安全结束");
                }
                break;
            case (int)Game_10900500.SocketCmd10900500.SUB_S_SEND_COMPLETE_TO_CLIENT:
                {
                    Debug.Log("游戏结束后，把所有牌发送给客户端，用于录像明牌");
                }
                break;
            case (int)Game_10900500.SocketCmd10900500.SUB_S_ACTIVE_REWARD_RSP:
                {
                    Debug.Log(" 游戏结束后，把玩家输的详细信息发下去");
                }
                break;
			#endregion
		#endregion
			#region 框架消息ser
            case (int)Game_10900500.SocketCmd10900500.ASS_GR_BEGIN_GAME:
                {
                    Debug.Log("设置 游戏状态  mainMsg.Length:" + mainMsg.Length);
                    // The snapshot message also ends the loading screen and clears any tip before
                    // SetGameStation restores the phase it describes.
                    GameBase_HideGameLoadingScene();

                    m_GameUIManager_10900500.ShowOrHideTishiNote(false, string.Empty);

                    SetGameStation(mainMsg);
                }
                break;
			#endregion
			#region 上层处理代码归类
			#region 上层处理
            //开始游戏
            case(int)SocketCmd10900500.SC_START_GAME:
                Debug.Log("游戏开始.....");

                // The ready marks from the waiting phase are cleared on every visible seat because
                // the round has begun.
                for (int i = 0; i < m_GameUIManager_10900500.PlayerGroups.Length; i++)
                {
                    if (m_GameUIManager_10900500.PlayerGroups[i].gameObject.activeInHierarchy)
                    {
                        m_GameUIManager_10900500.PlayerGroups[i].ShowOrHideReadyTishi(false);
                    }
                }

                m_GameUIManager_10900500.ShowOrHideTishiNote(false, string.Empty);

                // Setting IsGameBegin here also blocks Action_UserAgree from showing ready marks
                // and hides groups for players who sit down mid-round.
                IsGameBegin = true;

                m_GameUIManager_10900500.Obj_TimeClock.SetActive(false);

                m_GameUIManager_10900500.ShowOrHideJoinGameLoading(false);

                m_GameUIManager_10900500.ShowOrHideContinueBtns(false);

                // The 30-second retry queued by Action_UserSit is no longer needed once a round
                // starts.
                if (IsInvoking("JoinDeskInterval"))
                {
                    CancelInvoke("JoinDeskInterval");
                }

                m_GameUIManager_10900500.PlayStartSound();
				
                break;

            case (int)SocketCmd10900500.SC_NT_RSP:
                {
                    // The payload is a bare 4-byte integer in network byte order. For example,
                    // bytes 00 00 03 E8 are read by BitConverter on a little-endian host as
                    // 0xE8030000, and NetworkToHostOrder turns that back into 1000 before the
                    // money-rate conversion.
                    NtMoneyLess = CommonManager.GoldRateSToC(System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt32(mainMsg, 0)));

                    m_GameUIManager_10900500.ShowOrHideQiangNtBtn(true);

                    // The clock, whose timeout presses the decline button for the player, starts
                    // only when the local player has more money than the threshold. The grab
                    // button and tip appear either way.
                    if (MyUserInfo.iMoney > NtMoneyLess)
                    {
                        m_GameUIManager_10900500.StartClock(TimeTypes.QiangZhuangTime, () =>
                        {
                            m_GameUIManager_10900500.OnBuQiangPress();

                        });
                    }
                    m_GameUIManager_10900500.ShowOrHideTishiNote(true, "当庄可以通杀!");
                }
                break;

            case (int)SocketCmd10900500.SC_SHOW_NT_RSP:
                {
                    NoteUserQiangNTRsp msg = DataParse.BytesToStruct<NoteUserQiangNTRsp>(mainMsg);

                    int direction = GetPlayerDirectionView(msg.uDeskStation);
                    m_GameUIManager_10900500.PlayerGroups[direction].ShowOrHideQiangZhuangTishi(true, (1 == msg.bIsQiang));
                    // Direction 0 means the response is the local player's own, so the pending
                    // clock timeout is reset and does not press decline a second time.
                    if (direction == 0)
                    {
                        m_GameUIManager_10900500.ResetClockTimeOutEvent();
                    }

                    Debug.Log("抢庄响应消息, uDeskStation: " + msg.uDeskStation + " bIsQiang: " + msg.bIsQiang);
                }
                break;

            case (int)SocketCmd10900500.SC_SHOW_NT:
                {
                    NoteRandOneNTMsg msg = DataParse.BytesToStruct<NoteRandOneNTMsg>(mainMsg);

                    // The banker's desk station is stored before the move animation so later
                    // phases can find the banker seat.
                    ZhuangStation = msg.iNtStation;

                    m_GameUIManager_10900500.Obj_TimeClock.SetActive(false);

                    int direction = GetPlayerDirectionView(ZhuangStation);
                    m_GameUIManager_10900500.PlayZhuangImgMoveAnimation(direction);

                    m_GameUIManager_10900500.ShowOrHideQiangNtBtn(false);

                    // Grab and decline marks are cleared on all five view slots once a banker is
                    // picked.
                    for (int i = 0; i < 5; i++)
                    {
                        if (m_GameUIManager_10900500.PlayerGroups[i].gameObject.activeInHierarchy)
                        {
                            m_GameUIManager_10900500.PlayerGroups[i].ShowOrHideQiangZhuangTishi(false, false);
                        }
                    }

                    // iFlag picks the tip text: 0 for a random banker, 1 for a single grabber, 2
                    // for several grabbers with the banker chosen by money. Cases 1 and 2 show
                    // nothing when the banker's user info is not found, and other values show no
                    // tip.
                    switch (msg.iFlag)
                    {
                        case 0:
                            m_GameUIManager_10900500.ShowOrHideTishiNote(true, "无人抢庄,随机一个玩家坐庄!");
                            break;
                        case 1:
                            var ntUser1 = GetUserByStation(msg.iNtStation);

                            if (ntUser1 != null)
                            {
                                m_GameUIManager_10900500.ShowOrHideTishiNote(true, "仅" + ntUser1.szNickName + "抢庄,直接坐庄!");
                            }
                            break;
                        case 2:
                            var ntUser = GetUserByStation(msg.iNtStation);

                            if (ntUser != null)
                            {
                                m_GameUIManager_10900500.ShowOrHideTishiNote(true, "多人抢庄," + ntUser.szNickName + "游戏币最多,直接坐庄!!");
                            }
                            break;
                        default:
                            break;
                    }
                }
                break;

            case (int)SocketCmd10900500.SC_START_XIA_ZHU:
                {
                    NoteXiaZhuMsg msg = DataParse.BytesToStruct<NoteXiaZhuMsg>(mainMsg);
                    // The limit is converted in place so the log, MaxXiaZhu and the bet buttons
                    // all see client-side amounts.
                    msg.iMaxXiaZhu = CommonManager.GoldRateSToC(msg.iMaxXiaZhu);

                    Debug.Log("开始下注, uNtStation: " + msg.uNtStation + " iMaxXiaZhu: " + msg.iMaxXiaZhu);

                    ZhuangStation = msg.uNtStation;

                    int direction = GetPlayerDirectionView(ZhuangStation);
                    m_GameUIManager_10900500.PlayerGroups[direction].ShowOrHideZhuangTishi(true);


                    UIClock_10900500.TimeOutEvent timeOutEvent;

                    // When the local player is banker the clock still runs but its timeout does
                    // nothing. For anyone else, the timeout clicks the first bet button so a
                    // default bet is placed.
                    if (ZhuangStation == MyUserInfo.iDeskStation)
                    {
                        m_GameUIManager_10900500.ShowOrHideTishiNote(true, "等待闲家下注！");
                        timeOutEvent = () => { };
                    }
                    else
                    {
                        m_GameUIManager_10900500.ShowOrHideTishiNote(true, "请选择下注金额！");

                        MaxXiaZhu = msg.iMaxXiaZhu;

                        timeOutEvent = () =>
                        {
                            m_GameUIManager_10900500.Obj_Bets[0].GetComponent<UIBet_10900500>().OnClick();
                        };

                        m_GameUIManager_10900500.ShowOrHideBetButtons(true);
                    }
                    m_GameUIManager_10900500.StartClock(TimeTypes.XiaZhuTime, timeOutEvent);
                }
                break;

            case (int)SocketCmd10900500.SC_XIA_ZHU_RSP:
                {
                    NoteXiaZhuRsp msg = DataParse.BytesToStruct<NoteXiaZhuRsp>(mainMsg);
                    // The amount is converted before the chip animation so the chips show
                    // client-side money.
                    msg.iMoney = CommonManager.GoldRateSToC(msg.iMoney);

                    Debug.Log("游下注响应, uDeskStation: " + msg.uDeskStation + " iMoney: " + msg.iMoney);

                    int direction = GetPlayerDirectionView(msg.uDeskStation);
                    m_GameUIManager_10900500.ShowOrHideTishiNote(false, string.Empty);
                    m_GameUIManager_10900500.PlayerGroups[direction].PlayChouMaAnimation(msg.iMoney);

                    // Only the local player's own bet (view 0) resets the betting clock timeout.
                    if (direction == 0)
                    {
                        m_GameUIManager_10900500.ResetClockTimeOutEvent();
                    }
                }
                break;

            case (int)SocketCmd10900500.SC_SEND_CARD:
                {
                    NoteSendCardRsg1 msg = DataParse.BytesToStruct<NoteSendCardRsg1>(mainMsg);

                    // A fresh all-false array per deal means every seat may be opened exactly once
                    // this round.
                    isKaiPai = new bool[5];
                    FirstSendCardStation = msg.iFirstSendStaion;

                    m_GameUIManager_10900500.ShowOrHideBetButtons(false);
                    // Only msg.iCardCount bytes are copied into MyCardData; the rest of the 5-byte
                    // buffer is left as it was.
                    Array.Copy(msg.bCard, MyCardData, msg.iCardCount);

                    m_GameUIManager_10900500.Obj_TimeClock.SetActive(false);

                    for (int i = 0; i < m_GameUIManager_10900500.PlayerGroups.Length; i++)
                    {
                        if (m_GameUIManager_10900500.PlayerGroups[i].gameObject.activeInHierarchy)
                        {
                            // Only view 0 gets real card bytes and can be tapped. The other
                            // visible seats get five zero bytes, so their faces stay unknown until
                            // an open response supplies them.
                            if (i == 0)
                            {
                                m_GameUIManager_10900500.PlayerGroups[i].InitCards(MyCardData);

                                m_GameUIManager_10900500.PlayerGroups[i].SetIsCanHit(true);//发牌时为自己玩家可点击牌，之后可禁用
                            }
                            else
                            {
                                m_GameUIManager_10900500.PlayerGroups[i].InitCards(new byte[5]);
                            }
                        }
                    }

                    // The deal animation runs as a coroutine on this component, so it stops if
                    // this object is destroyed.
                    StartCoroutine(m_GameUIManager_10900500.PlaySendCardAnimation());
                    Debug.Log("  发牌消息  msg.iFirstSendStaion:" + msg.iFirstSendStaion);
                }
                break;

            case (int)SocketCmd10900500.SC_SEND_CARD_COMPLETE:
                {
                    Debug.LogError("发牌完成消息");
                }
                break;

            case (int)SocketCmd10900500.SC_OPEN_CARD_START:
                {
                    // The open-start struct is decoded but only logged; no UI changes happen here.
                    NoteKaiPaiBeignMsg msg = DataParse.BytesToStruct<NoteKaiPaiBeignMsg>(mainMsg);
                    Debug.Log("开牌消息  ");
                }
                break;

            case (int)SocketCmd10900500.SC_OPEN_CARD_RSP:
                {
                    NoteKaiPaiRsp msg = DataParse.BytesToStruct<NoteKaiPaiRsp>(mainMsg);

                    Debug.Log("开牌响应消息:msg.uDeskStation   " + msg.uDeskStation + "pai ID:  " + msg.iCardType);

                    // The check is keyed by server desk station, so opened seats restored by the
                    // comparing snapshot are also skipped. Without it a repeated response would
                    // replay the open animation and sound.
                    if (isKaiPai[msg.uDeskStation])
                    {
                        return;
                    }

                    isKaiPai[msg.uDeskStation] = true;

                    int direction_ = GetPlayerDirectionView(msg.uDeskStation);

                    // The server sends the type, split data and full card list together, so one
                    // KaiPai call shows the final hand.
                    m_GameUIManager_10900500.PlayerGroups[direction_].KaiPai(msg.iCardNt, msg.iCardPoint, msg.bCard, msg.iCardType);

                    m_GameUIManager_10900500.PlayerGroups[direction_].PlayKaiPaiSound(msg.iCardType);


                    // When the opener is the local player, the open timeout is reset and the
                    // manual-open buttons are hidden.
                    if (msg.uDeskStation == MyUserInfo.iDeskStation)
                    {
                        m_GameUIManager_10900500.ResetClockTimeOutEvent();
                        m_GameUIManager_10900500.ShowOrHideCuoPaiButtons(false);
                    }
                }
                break;

            case (int)SocketCmd10900500.SC_END:
                {
                    Debug.Log("游戏安全结束");
                    GameCutStruct msg = DataParse.BytesToStruct<GameCutStruct>(mainMsg);

                    m_GameUIManager_10900500.Obj_TimeClock.SetActive(false);

                    // iTurePoint is indexed by desk station and converted in place. For each
                    // visible seat the win or loss is shown, and the phone vibrates only when the
                    // local player (view 0) won a positive amount.
                    for (int i = 0; i < msg.iTurePoint.Length; i++)
                    {
                        msg.iTurePoint[i] = CommonManager.GoldRateSToC(msg.iTurePoint[i]);
						
						int direction = GetPlayerDirectionView(i);
				        if (m_GameUIManager_10900500.PlayerGroups[direction].gameObject.activeInHierarchy)
				        {
				            m_GameUIManager_10900500.PlayerGroups[direction].ShowWinLost(msg.iTurePoint[i]);
				            Debug.LogWarning("第 " + direction + "号玩家胜负钱：" + msg.iTurePoint[i]);
				        }

				        if (direction == 0 && msg.iTurePoint[i] > 0)
				        {
				            Handheld.Vibrate();
				        }
                    }

                    // The sound is chosen from the local player's converted result, looked up by
                    // desk station rather than view index.
                    m_GameUIManager_10900500.PlayWinLostSound(msg.iTurePoint[MyUserInfo.iDeskStation]);

                    // The round is marked over before balances refresh, which also re-enables
                    // ready marks and shows newly seated players again.
                    IsGameBegin = false;

                    int m = msg.curMoneyArray.Length;

                    // Final balances are indexed by desk station and converted in place before
                    // each visible group is refreshed.
                    for (int i = 0; i < m; i++)
                    {
                       
                        msg.curMoneyArray[i] = CommonManager.GoldRateSToC(msg.curMoneyArray[i]);

						int direction = GetPlayerDirectionView(i);
                        if (m_GameUIManager_10900500.PlayerGroups[direction].gameObject.activeInHierarchy)
                        {
                            m_GameUIManager_10900500.PlayerGroups[direction].RefreshMoney(msg.curMoneyArray[i]);
                        }
                    }
                }
                break;
            case (int)SocketCmd10900500.SC_NT_STATION_RSP:
                {
                    // The same 4-byte network-order integer layout as SC_NT_RSP; the value is only
                    // logged.
                    int ntStation = System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt32(mainMsg, 0));
                    Debug.Log("确定庄家的位置, iNtStation: " + ntStation);
                }
                break;
			#endregion
			#endregion
            case 301:
                Debug.Log(" NORMAL_TALK  mainMsg.Length:" + mainMsg.Length);

                // The chat struct has a fixed size. A longer message is dropped, and a shorter one
                // is copied into a zeroed buffer of the full size so BytesToStruct always gets
                // enough bytes. For example, a 120-byte message into a 500-byte struct leaves 380
                // trailing zeros.
                int datelength = DataParse.GetStructLength<MSG_GR_RS_NormalTalk>();

                if (datelength < mainMsg.Length)
                {
                    Debug.LogError("  NORMAL_TALK length is to long !!!!!");
                    return;
                }
                byte[] mainMsg_Send = new byte[datelength];

                Array.Copy(mainMsg, mainMsg_Send, mainMsg.Length);

                MSG_GR_RS_NormalTalk normalTalk = DataParse.BytesToStruct<MSG_GR_RS_NormalTalk>(mainMsg_Send);

                Action_NormalChat(normalTalk);
                break;

            case 3:

                Game_10900500.GameDeskUserMoney gameDeskUserMoney =
                    DataParse.BytesToStruct<Game_10900500.GameDeskUserMoney>(mainMsg);

                // The coin array is converted in place, then the five desk stations are mapped to
                // views and only visible groups are refreshed.
                CommonManager.GoldRateSToCArray(gameDeskUserMoney.lUserCoins);

                for (int i = 0; i < 5; i++)
                {
                    int direction = GetPlayerDirectionView(i);
                    if (m_GameUIManager_10900500.PlayerGroups[direction].gameObject.activeInHierarchy)
                    {
                        m_GameUIManager_10900500.PlayerGroups[direction].RefreshMoney(gameDeskUserMoney.lUserCoins[i]);
                    }
                }
                break;

            default:

                break;
        }
    }
    #endregion

    #region  刷新数据表现


    /// <summary>
    /// 重置背景音乐音量
    /// </summary>
    public override void Action_ResetBGVolume()
    {
        // The UI singleton may not exist yet, so the volume is applied only when it does.
        if (m_GameUIManager_10900500 != null)
        {
            m_GameUIManager_10900500.Audio_GameBG.volume = GameSet.BGMusicVolume;
        }
    }


    
    /// <summary>
    /// Scheduled by Action_UserSit with a 30-second delay after an auto-sit. It is cancelled when
    /// SC_START_GAME arrives or a snapshot shows a running round.
    /// </summary>
    void JoinDeskInterval()
    {
        SendGameData(102, 11);
    }

    /// <summary>
    /// 游戏同意：true = 自己同意，false = 别人同意
    /// </summary>
    /// <param name="msg"></param>
    public override void Action_UserAgree(MSG_GR_R_UserAgree msg)
    {
        Debug.Log("游戏同意, DeskNO: " + msg.bDeskNO
                                     + " DeskStation: " + msg.bDeskStation
                                     + " AgreeGame: " + msg.bAgreeGame);

        // Ready marks only make sense before a round, so agree messages during play are ignored.
        if (IsGameBegin)
        {
            return;
        }

        int direction = GetPlayerDirectionView(msg.bDeskStation);

        // An out-of-range view index is logged and the message is dropped instead of indexing
        // PlayerGroups.
        if (direction < 0 || direction > 5)
        {
            Debug.LogError("游戏同意出错, DeskNO: " + msg.bDeskNO
                                         + " DeskStation: " + msg.bDeskStation
                                         + " AgreeGame: " + msg.bAgreeGame);
            return;
        }

        // bAgreeGame equal to 1 shows the ready mark; any other value hides it.
        m_GameUIManager_10900500.PlayerGroups[direction].ShowOrHideReadyTishi((msg.bAgreeGame == 1));
    }

    /// <summary>
    /// 服务器返回，表示加入排队成功
    /// </summary>
    public override void Action_Join_Queue()
    {
    }

    /// <summary>
    /// 提示游戏过程清空玩家
    /// </summary>
    public override void Action_Requeue()
    {
        m_GameUIManager_10900500.ShowOrHideTishiNote(true, "人数过少，即将重新配桌。。。");
        m_GameUIManager_10900500.Obj_TimeClock.SetActive(false);
        // The one-second wait in IDChangeDesk leaves the tip on screen before the desk change is
        // requested.
        StartCoroutine(IDChangeDesk());

    }

    IEnumerator IDChangeDesk()
    {
        yield return new WaitForSeconds(1.0f);
        m_GameUIManager_10900500.OnChangeDeskPress();
    }


    //金币场gameserver发来的金币小于房间限制时，提示并退出游戏
    public void Action_NO_MONEY_NOTI_GAME()
    {
        // The notification's callback quits the game only after the player dismisses the message.
        TSingleton<UIManager>.Instance.ShowNotifyMessage("你身上的" + CommonManager.GetMoneyName() + "不足！",
            () => { GameBase_QuitGame(); }, true, false, false);
    }
    public override void Action_NoMoneyTickRoom()
    {
        GameBase_QuitGame();
    }

    /// <summary>
    /// 处理游戏玩家离开，通常是gameserver传来的，主要此时SUserBaseInfo可能为空，所以参数传的是userInfo
    /// 
    /// 现在防抖模式，已经不发送离开消息，但游戏仍然需要监听离开消息进行处理
    /// </summary>
    /// <param name="userInfo"></param>
    public override void Action_UserLeft(SUserBaseInfo userInfo)
    {
        // The seat's group is hidden and its UserInfos slot cleared. The user info comes in as a
        // parameter because the stored one may already be null.
        int direction = GetPlayerDirectionView(userInfo.iDeskStation);
        m_GameUIManager_10900500.PlayerGroups[direction].gameObject.SetActive(false);

        UserInfos[direction] = null;
    }

    /// <summary>
    /// 主动离开游戏
    /// </summary>
    public override void Action_LeftGame()
    {
        GameBase_QuitGame();
    }

    /// <summary>
    /// 聊天消息
    /// </summary>
    /// <param name="talkMsg"></param>
    public override void Action_NormalChat(MSG_GR_RS_NormalTalk talkMsg)
    {
        string strMsg = CommonManager.ByteArrayToString(talkMsg.szMessage);

        // The sender is looked up by user ID. An unknown sender is logged and the message is not
        // shown or recorded.
        var UserI = GetUserByUserID(talkMsg.dwSendID);
        
        if (UserI == null)
        {
            Debug.LogError(" NormalChat user == null sendID:" + talkMsg.dwSendID);
            return;
        }
        int direction = GetPlayerDirectionView(UserI.iDeskStation);
         // A message equal to any of the six listed codes gets no chat bubble, but it still
         // reaches the chat history below like any other text.
         if (!strMsg.Equals("#:501")
               && !strMsg.Equals("#:502")
               && !strMsg.Equals("#:503")
               && !strMsg.Equals("#:504")
               && !strMsg.Equals("#:505")
               && !strMsg.Equals("#:506"))
         {
             m_GameUIManager_10900500.PlayerGroups[direction].ShowChat(strMsg);
             Debug.Log("VIP头像跳过");
         }
         
        ChatMessage chat = new ChatMessage();

        chat.SendUserName = UserI.szLoginID;

        chat.SendUserSex = UserI.bBoy;

       // The nickname goes through GlobleConst.GetUserNickNameUnique before being stored with the
       // message.
       chat.SendUserNickName = GlobleConst.GetUserNickNameUnique(UserI.szNickName);
        
        chat.Message = strMsg;

        ChatDataManager_10900500.Instance.AddChatMessage(chat);
    }

    /// <summary>
    /// 有玩家坐下
    /// </summary>
    /// <param name="userInfo"></param>
    public override void Action_UserSit(SUserBaseInfo userInfo)
    {
        int direction = GetPlayerDirectionView(userInfo.iDeskStation);

        Debug.Log("玩家坐下！！！！ szNickName:" + userInfo.szNickName + "  uiUserID:" + userInfo.uiUserID + "  direction:" + direction + "  userInfo.iDeskStation:" + userInfo.iDeskStation);

        // Seats that map outside the view range are rejected before UserInfos is written.
        if (direction < 0 || direction > 5)
        {
            Debug.LogError("坐下错误szNickName:" + userInfo.szNickName + "  uiUserID:" + userInfo.uiUserID + "  direction:" + direction + "  userInfo.iDeskStation:" + userInfo.iDeskStation);
            return;
        }

        UserInfos[direction] = userInfo;

        // Only the local player's own sit triggers the balance check, the start flow, the daily
        // task request and the experience display.
        if (userInfo.uiUserID == MyUserInfo.uiUserID)
        {
            SendGameData((int)Game_10900500.SocketCmd10900500.CS_USER_CHECK_ROOM_BALANCE, 1);

            // In auto-sit rooms the client continues at once and queues JoinDeskInterval 30
            // seconds later. Otherwise the start button appears, and a 30-second clock that quits
            // the game starts unless a clock is already showing.
            if (CommonManager.IsAutoSit(GameManager.Instance.CurrentRoomInfo.dwRoomRule))
            {
                m_GameUIManager_10900500.OnContinuePress();
				
                Invoke("JoinDeskInterval", 30);
            }
            else
            {
                Game_10900500.GameUIManager_10900500.Instance.UIBtn_KS.gameObject.SetActive(true);

                if (!Game_10900500.GameUIManager_10900500.Instance.Obj_TimeClock.activeInHierarchy)
                {
                    Game_10900500.GameUIManager_10900500.Instance.StartClock(30, () =>
                    {
                        GameBase_QuitGame();
                    });
                }
            }

            GameTaskManager_10900500.Instance.RequstCurTaskDaily();

            m_GameUIManager_10900500.ShowExpInfo();
        }

        // This is equivalent to "not in a round, or the sitter is the local player". Other players
        // who sit during a round are stored in UserInfos but their group stays hidden.
        if (!IsGameBegin || (IsGameBegin && userInfo.uiUserID == MyUserInfo.uiUserID))
        {
            m_GameUIManager_10900500.PlayerGroups[direction].gameObject.SetActive(true);

            m_GameUIManager_10900500.PlayerGroups[direction].ResetPlayerGroup(userInfo);

        }


        m_GameUIManager_10900500.ShowOrHideJoinGameLoading(false);
    }

    #region  玩家坐下消息

    /// <summary>
    /// 其他玩家进入
    /// </summary>
    /// <param name="msgpaa"></param>
    /// <param name="DeskUsers"></param>
    public override void EnterGame(CRspEnterGameMsgPara msgpaa, SUserBaseInfo[] DeskUsers)
    {
        //返回不合法
        if (msgpaa.m_sResult < 0 || msgpaa.m_unUin <= 0)
        {
            Debug.LogError("登录失败！！！ Result=" + msgpaa.m_sResult + " msgpaa.m_unUin=" + msgpaa.m_unUin);
            return;
        }

        // MyUserInfo is the shared User singleton's record, updated in place with the desk and
        // room assigned by the server.
        MyUserInfo = TSingleton<User>.Instance.UserInfo;

        MyUserInfo.uiUserID = (int)msgpaa.m_unUin;
        MyUserInfo.iDeskNO = msgpaa.m_usDeskIndex;
        MyUserInfo.iDeskStation = msgpaa.m_usDeskStation;
        MyUserInfo.iRoomID = msgpaa.m_usRoomID;
        // Seat setup is deferred to a coroutine because it needs Start to have run first.
        StartCoroutine(DelayEnterGame(DeskUsers));
    }

    IEnumerator DelayEnterGame(SUserBaseInfo[] DeskUsers)
    {
        // Each pass yields a plain value, which Unity resumes on a later frame, so this polls
        // until Start sets _isCanStart.
        while (!_isCanStart)
        {
            yield return 0.5f;
        }

        // The same start flow as a non-auto-sit Action_UserSit: balance check, start button, and a
        // 30-second quit clock if no clock is running.
        SendGameData((int)Game_10900500.SocketCmd10900500.CS_USER_CHECK_ROOM_BALANCE, 1);
        Game_10900500.GameUIManager_10900500.Instance.UIBtn_KS.gameObject.SetActive(true);

        if (!Game_10900500.GameUIManager_10900500.Instance.Obj_TimeClock.activeInHierarchy)
        {
            Game_10900500.GameUIManager_10900500.Instance.StartClock(30, () =>
            {
                GameBase_QuitGame();
            });
        }

        // The local player always maps to view 0 here, since the direction is taken from the
        // player's own station.
        int direction = GetPlayerDirectionView(this.MyUserInfo.iDeskStation);
        m_GameUIManager_10900500.PlayerGroups[direction].gameObject.SetActive(true);

        m_GameUIManager_10900500.PlayerGroups[direction].ResetPlayerGroup(this.MyUserInfo);
        UserInfos[direction] = this.MyUserInfo;

        if (DeskUsers != null)
        {
            for (int i = 0; i < DeskUsers.Length; i++)
            {

                if (DeskUsers[i] != null)
                {
                    int ndirection = GetPlayerDirectionView(DeskUsers[i].iDeskStation);

                    // Each desk user is copied field by field into a new SUserBaseInfo, so
                    // UserInfos holds records separate from the DeskUsers array.
                    SUserBaseInfo tmp = new SUserBaseInfo();

                    tmp.uiUserID = DeskUsers[i].uiUserID;
                    tmp.iDeskNO = DeskUsers[i].iDeskNO;
                    tmp.iDeskStation = DeskUsers[i].iDeskStation;
                    tmp.iRoomID = DeskUsers[i].iRoomID;
                    tmp.iMoney = DeskUsers[i].iMoney;
                    tmp.szNickName = DeskUsers[i].szNickName;
                    tmp.bBoy = DeskUsers[i].bBoy;

                    m_GameUIManager_10900500.PlayerGroups[ndirection].gameObject.SetActive(true);

                    m_GameUIManager_10900500.PlayerGroups[ndirection].ResetPlayerGroup(tmp);

                    this.UserInfos[ndirection] = tmp;
                }
            }
        }
        m_GameUIManager_10900500.ShowOrHideJoinGameLoading(false);
    }

    /// <summary>
    /// 其他玩家进入
    /// </summary>
    /// <param name="msgpaa"></param>
    public override void PlayerEnterRoom(CRspOtherPlayerEnterRoom msgpaa)
    {
        // A negative flag is logged and the entry ignored.
        if (msgpaa.m_unFlag < 0)
        {
            Debug.LogError("用户坐下错误 " + msgpaa.m_unUin);
            return;
        }

        SUserBaseInfo tmp = new SUserBaseInfo();

        tmp.uiUserID = msgpaa.m_unUin;
        tmp.iRoomID = msgpaa.m_usRoomID;
        tmp.iDeskNO = msgpaa.m_usDeskIndex;
        tmp.iDeskStation = msgpaa.m_usDeskStation;
        tmp.iMoney = CommonManager.GoldRateSToC(msgpaa.m_unMoney);
        tmp.szNickName = CommonManager.ByteArrayToString(msgpaa.m_szNickName);
        // Sex value 1 maps to bBoy true; any other value maps to false.
        tmp.bBoy = (msgpaa.m_usSex == 1 ? true : false);

        int direction = GetPlayerDirectionView(tmp.iDeskStation);
		
        // During a round the newcomer is recorded but not shown. The group appears on a later
        // refresh, such as the end-of-round money update.
        if (!IsGameBegin)
        {
            m_GameUIManager_10900500.PlayerGroups[direction].gameObject.SetActive(true);
            m_GameUIManager_10900500.PlayerGroups[direction].ResetPlayerGroup(tmp);
        }
        UserInfos[direction] = tmp;
    }

    /// <summary>
    /// 其他玩家离开
    /// </summary>
    /// <param name="msgpaa"></param>
    public override void PlayerLeaveRoom(CRspOtherPlayerLeaveRoom msgpaa)
    {

        if (msgpaa.m_unFlag < 0)
        {
            Debug.LogError("用户离开错误 " + msgpaa.m_unUin);
            return;
        }

        // Only the seat's group is hidden here; the UserInfos slot is left unchanged.
        int direction = GetPlayerDirectionView(msgpaa.m_usDeskStation);

        m_GameUIManager_10900500.PlayerGroups[direction].gameObject.SetActive(false);
    }
    #endregion  玩家坐下消息

    /// <summary>
    /// 玩家断线::可忽略，外层可以处理断线重起的消息
    /// </summary>
    /// <param name="deskStation"></param>
    public override void Action_UserCut(int deskStation)
    {
        NGUIDebug.Log("玩家断线了！！");
    }
	#endregion

    #region  检查游戏状态-- 游戏断线重连接要用到此函数
    /// <summary>
    /// 检查游戏状态
    /// </summary>
    /// <param name="mainMsg">网络数据</param>
    private void SetGameStation(byte[] mainMsg)
    {
        // The first byte of every snapshot is the state, and the remaining layout depends on it.
        // Each case re-parses the whole buffer as a different GameStation struct.
        BYTE bState = mainMsg[0];

        // The byte is turned into its decimal text and parsed as a GAME_STATE.
        m_CurrentGameStation = (GAME_STATE)(int)System.Enum.Parse(typeof(GAME_STATE), bState.ToString());

        Debug.Log("游戏状态： " + m_CurrentGameStation + "  DeskStation: " + MyUserInfo.iDeskStation);

        switch (bState)
        {
            // Waiting states only load timings and settings and mark no round in progress.
            case (byte)GAME_STATE.GS_WAIT_SETGAME:
            case (byte)GAME_STATE.GS_WAIT_ARGEE:
                {
                    GameStation_2 GameStation_2 = DataParse.BytesToStruct<GameStation_2>(mainMsg);

                    TimeTypes.BeginTime = GameStation_2.iBeginTime;
                    // TickTime is taken from iBeginTime in every state, not from a separate field.
                    TimeTypes.TickTime = GameStation_2.iBeginTime;
                    TimeTypes.XiaZhuTime = GameStation_2.iThinkTime;
                    TimeTypes.QiangZhuangTime = GameStation_2.iNtTime;
                    TimeTypes.ShowCardTime = GameStation_2.iShowCardTime;
                    ActiveRewardVaul = GameStation_2.iActiveRewardVaul;
                    ShowNNType = GameStation_2.iShowNNType;
                    Debug.Log("获取定时器的时间 等待同意设置   bState:" + bState + "   iBeginTime:" + GameStation_2.iBeginTime
                        + "  XiaZhuTime:" + GameStation_2.iThinkTime + "  QiangZhuangTime:"
                        + GameStation_2.iNtTime + "  ShowCardTime:" + GameStation_2.iShowCardTime);

                    IsGameBegin = false;
                }
                break;
            case (byte)GAME_STATE.GS_XIAZHU:
                {
                    GameStation_4 GameStation_4 = DataParse.BytesToStruct<GameStation_4>(mainMsg);

                    // Every mid-round state first hides the start button and stops any running
                    // clock, so no old timeout from the waiting phase survives.
                    Game_10900500.GameUIManager_10900500.Instance.UIBtn_KS.gameObject.SetActive(false);

                    Game_10900500.GameUIManager_10900500.Instance.ResetClockTimeOutEvent();

                    Game_10900500.GameUIManager_10900500.Instance.Obj_TimeClock.SetActive(false);

                    TimeTypes.BeginTime = GameStation_4.iBeginTime;
                    TimeTypes.TickTime = GameStation_4.iBeginTime;
                    TimeTypes.XiaZhuTime = GameStation_4.iThinkTime;
                    TimeTypes.QiangZhuangTime = GameStation_4.iNtTime;
                    TimeTypes.ShowCardTime = GameStation_4.iShowCardTime;
                    ZhuangStation = GameStation_4.iNtStation;

                    Debug.Log("获取定时器的时间 下注状态   bState:" + bState + "   iBeginTime:" + GameStation_4.iBeginTime
                        + "  XiaZhuTime:" + GameStation_4.iThinkTime + "  QiangZhuangTime:"
                        + GameStation_4.iNtTime + "  ShowCardTime:" + GameStation_4.iShowCardTime);

                    ActiveRewardVaul = GameStation_4.iActiveRewardVaul;
                    ShowNNType = GameStation_4.iShowNNType;
                    MaxXiaZhu = GameStation_4.iDongTaiBeiLv;
                    // The remaining time is divided by 1000 with integer truncation. For example,
                    // 7500 becomes 7 before it goes to StartClock.
                    int leavetime = GameStation_4.iLeaveTime / 1000;

                    int[] iXiaZhuNum = GameStation_4.iXiaZhuNum;

                    int direction = GetPlayerDirectionView(ZhuangStation);
                    m_GameUIManager_10900500.PlayerGroups[direction].ShowOrHideZhuangTishi(true);

                    UIClock_10900500.TimeOutEvent timeOutEvent = null;

                    // iXiaZhuNum is indexed by desk station. Seats with a positive bet show chips.
                    // The local player without a bet sees either the banker-waiting tip or the bet
                    // buttons, and in the second case gets a timeout that places the first bet.
                    for (int i = 0; i < iXiaZhuNum.Length; i++)
                    {
                        if (iXiaZhuNum[i] > 0)
                        {
                            int direction_ = GetPlayerDirectionView(i);
                            m_GameUIManager_10900500.PlayerGroups[direction_].ShowChouMa(CommonManager.GoldRateSToC(iXiaZhuNum[i]));
                        }
                        else
                        {

                            if (i == MyUserInfo.iDeskStation)
                            {
                                if (ZhuangStation == MyUserInfo.iDeskStation)
                                {
                                    m_GameUIManager_10900500.ShowOrHideTishiNote(true, "等待闲家下注！");
                                }
                                else
                                {
                                    m_GameUIManager_10900500.ShowOrHideTishiNote(true, "请选择下注金额！");

                                    m_GameUIManager_10900500.ShowOrHideBetButtons(true);

                                    timeOutEvent = () =>
                                    {
                                        m_GameUIManager_10900500.Obj_Bets[0].GetComponent<UIBet_10900500>().OnClick();
                                    };
                                }
                            }

                        }
                    }
                    // timeOutEvent stays null unless the local player still has to bet, so the
                    // resumed clock may have no timeout action.
                    m_GameUIManager_10900500.StartClock(leavetime, timeOutEvent);

                    IsGameBegin = true;
                }
                break;
            case (byte)GAME_STATE.GS_XUANZHUANG:
                {
                    GameStation_3 GameStation_3 = DataParse.BytesToStruct<GameStation_3>(mainMsg);

                    Game_10900500.GameUIManager_10900500.Instance.UIBtn_KS.gameObject.SetActive(false);

                    Game_10900500.GameUIManager_10900500.Instance.ResetClockTimeOutEvent();

                    Game_10900500.GameUIManager_10900500.Instance.Obj_TimeClock.SetActive(false);

                    TimeTypes.BeginTime = GameStation_3.iBeginTime;
                    TimeTypes.TickTime = GameStation_3.iBeginTime;
                    TimeTypes.XiaZhuTime = GameStation_3.iThinkTime;
                    TimeTypes.QiangZhuangTime = GameStation_3.iNtTime;
                    TimeTypes.ShowCardTime = GameStation_3.iShowCardTime;
                    NtMoneyLess = CommonManager.GoldRateSToC(GameStation_3.iLessMoney);
                    ActiveRewardVaul = GameStation_3.iActiveRewardVaul;
                    ShowNNType = GameStation_3.iShowNNType;

                    Debug.Log("获取定时器的时间 选庄状态   bState:" + bState + "   iBeginTime:" + GameStation_3.iBeginTime
                        + "  XiaZhuTime:" + GameStation_3.iThinkTime + "  QiangZhuangTime:"
                        + GameStation_3.iNtTime + "  ShowCardTime:" + GameStation_3.iShowCardTime);

                    // Integer division, so 2999 gives 2.
                    int leavetime = GameStation_3.iLeaveTime / 1000;

                    byte[] is_Do = GameStation_3.bIsDo;
                    byte[] is_QiangNt = GameStation_3.bIsQiangNt;

                    UIClock_10900500.TimeOutEvent timeOutEvent = null;

                    // bIsDo[i] equal to 1 means seat i has already answered the grab, and
                    // bIsQiangNt[i] equal to 0 shows a decline, otherwise a grab. If the local
                    // player has not answered, the grab button and tip appear with an auto-decline
                    // timeout.
                    for (int i = 0; i < 5; i++)
                    {
                        if (is_Do[i] == 1)
                        {
                            int direction = GetPlayerDirectionView(i);
                            if (is_QiangNt[i] == 0)
                            {
                                m_GameUIManager_10900500.PlayerGroups[direction].ShowOrHideQiangZhuangTishi(true, false);
                            }
                            else
                            {
                                m_GameUIManager_10900500.PlayerGroups[direction].ShowOrHideQiangZhuangTishi(true, true);
                            }
                        }
                        else
                        {
                            if (i == MyUserInfo.iDeskStation)
                            {
                                m_GameUIManager_10900500.ShowOrHideQiangNtBtn(true);
                                m_GameUIManager_10900500.ShowOrHideTishiNote(true, "当庄可以通杀！");

                                timeOutEvent = () =>
                                {
                                    m_GameUIManager_10900500.OnBuQiangPress();
                                };

                            }
                        }
                    }
                    m_GameUIManager_10900500.StartClock(leavetime, timeOutEvent);

                    IsGameBegin = true;
                }
                break;

            case (byte)GAME_STATE.GS_FAPAI:
                {
                    GameStation_5 GameStation_5 = DataParse.BytesToStruct<GameStation_5>(mainMsg);

                    Game_10900500.GameUIManager_10900500.Instance.UIBtn_KS.gameObject.SetActive(false);

                    Game_10900500.GameUIManager_10900500.Instance.ResetClockTimeOutEvent();

                    Game_10900500.GameUIManager_10900500.Instance.Obj_TimeClock.SetActive(false);

                    TimeTypes.BeginTime = GameStation_5.iBeginTime;
                    TimeTypes.TickTime = GameStation_5.iBeginTime;
                    TimeTypes.XiaZhuTime = GameStation_5.iThinkTime;
                    TimeTypes.QiangZhuangTime = GameStation_5.iNtTime;
                    TimeTypes.ShowCardTime = GameStation_5.iShowCardTime;
                    ActiveRewardVaul = GameStation_5.iActiveRewardVaul;

                    Debug.Log("获取定时器的时间 发牌状态   bState:" + bState + "   iBeginTime:" + GameStation_5.iBeginTime
                        + "  XiaZhuTime:" + GameStation_5.iThinkTime + "  QiangZhuangTime:"
                        + GameStation_5.iNtTime + "  ShowCardTime:" + GameStation_5.iShowCardTime);

                    ShowNNType = GameStation_5.iShowNNType;

                    // MyCardData now refers to the snapshot's own array instead of the 5-byte
                    // buffer.
                    MyCardData = GameStation_5.iUserCardList;

                    int[] iXiaZhuNum = GameStation_5.iXiaZhuNum;

                    ZhuangStation = GameStation_5.iNtStation;
                    // The banker mark is drawn only when iNtStation is a valid seat from 0 to 4.
                    if (ZhuangStation >= 0 && ZhuangStation < 5)
                    {
                        int direction = GetPlayerDirectionView(ZhuangStation);
                        m_GameUIManager_10900500.PlayerGroups[direction].ShowOrHideZhuangTishi(true);
                    }

                    for (int i = 0; i < iXiaZhuNum.Length; i++)
                    {
                        if (iXiaZhuNum[i] > 0)
                        {
                            int direction = GetPlayerDirectionView(i);
                            m_GameUIManager_10900500.PlayerGroups[direction].ShowChouMa(CommonManager.GoldRateSToC(iXiaZhuNum[i]));
                        }
                    }

                    // The loop starts at 1 so only other seats get five face-down placeholder
                    // cards; view 0 is set up separately below with real bytes.
                    for (int i = 1; i < m_GameUIManager_10900500.PlayerGroups.Length; i++)
                    {
                        if (m_GameUIManager_10900500.PlayerGroups[i].gameObject.activeInHierarchy)
                        {
                            m_GameUIManager_10900500.PlayerGroups[i].InitCards(new byte[5]);

                            for (int j = 0; j < 5; j++)
                            {
                                m_GameUIManager_10900500.PlayerGroups[i].ShowCards(j, false);
                            }
                        }
                    }

                    m_GameUIManager_10900500.PlayerGroups[0].InitCards(MyCardData);
                    m_GameUIManager_10900500.PlayerGroups[0].SetIsCanHit(true);//发牌时为自己玩家可点击牌，之后可禁用

                    // The local cards are loaded but shown hidden, and they stay tappable via
                    // SetIsCanHit.
                    for (int i = 0; i < 5; i++)
                    {
                        m_GameUIManager_10900500.PlayerGroups[0].ShowCards(i, false);
                    }

                    // Opened marks are reset so SC_OPEN_CARD_RSP messages for this round are
                    // accepted.
                    isKaiPai = new bool[5];

                    IsGameBegin = true;
                }
                break;

            case (byte)GAME_STATE.GS_BIPAI:
                {
                    GameStation_6 GameStation_6 = DataParse.BytesToStruct<GameStation_6>(mainMsg);

                    Game_10900500.GameUIManager_10900500.Instance.UIBtn_KS.gameObject.SetActive(false);

                    Game_10900500.GameUIManager_10900500.Instance.ResetClockTimeOutEvent();

                    Game_10900500.GameUIManager_10900500.Instance.Obj_TimeClock.SetActive(false);

                    TimeTypes.BeginTime = GameStation_6.iBeginTime;
                    TimeTypes.TickTime = GameStation_6.iBeginTime;
                    TimeTypes.XiaZhuTime = GameStation_6.iThinkTime;
                    TimeTypes.QiangZhuangTime = GameStation_6.iNtTime;
                    TimeTypes.ShowCardTime = GameStation_6.iShowCardTime;
                    ActiveRewardVaul = GameStation_6.iActiveRewardVaul;

                    Debug.LogError("获取定时器的时间 比牌状态   bState:" + bState + "   iBeginTime:" + GameStation_6.iBeginTime
                        + "  XiaZhuTime:" + GameStation_6.iThinkTime + "  QiangZhuangTime:"
                        + GameStation_6.iNtTime + "  ShowCardTime:" + GameStation_6.iShowCardTime
                        + "" + GameStation_6.iNtStation);

                    ShowNNType = GameStation_6.iShowNNType;
                    int leavetime = GameStation_6.iLeaveTime / 1000;

                    var cardData = GameStation_6.iUserCardList;

                    var XiaZhu = GameStation_6.iXiaZhuNum;
                    ZhuangStation = GameStation_6.iNtStation;

                    // bIsDo[i] equal to 1 means seat i has already opened its cards.
                    var isDo = GameStation_6.bIsDo;

                    var myCardType = GameStation_6.iCardType;

                    var myCardNn = GameStation_6.CardNN;

                    var myCardPoint = GameStation_6.CardPoint;

                    UIClock_10900500.TimeOutEvent timeOutEvent = null;

                    // isKaiPai is rebuilt from bIsDo below, so later open responses for seats
                    // shown as opened here are ignored.
                    isKaiPai = new bool[5];
                    for (int i = 0; i < isDo.Length; i++)
                    {
                        int direction = GetPlayerDirectionView(i);
                        if (isDo[i] == 1)
                        {

                            // A positive card type shows the opened hand with its two-part split
                            // from the snapshot. A type of 0 or less loads the cards and opens
                            // them with zeroed split arrays.
                            if (myCardType[i] > 0)
                            {

                                // Three bytes are taken from CardNN and two from CardPoint for
                                // each opened seat, then passed to KaiPai in that order.
                                byte[] myCardPointTemp = new byte[3];
                                for (byte idx = 0; idx < myCardPointTemp.Length; idx++)
                                {
                                    myCardPointTemp[idx] = myCardNn[i].data[idx];
                                }
                                byte[] myCardNnTemp = new byte[2];
                                for (byte idx = 0; idx < myCardNnTemp.Length; idx++)
                                {
                                    myCardNnTemp[idx] = myCardPoint[i].data[idx];
                                }
                                byte[] cardList = cardData[i].data;
                                m_GameUIManager_10900500.PlayerGroups[direction].KaiPai(myCardPointTemp, myCardNnTemp, cardList, myCardType[i]);
                            }
                            else
                            {
                                byte[] cardList = cardData[i].data;
                                m_GameUIManager_10900500.PlayerGroups[direction].InitCards(cardList);
                                m_GameUIManager_10900500.PlayerGroups[direction].KaiPai(new byte[3], new byte[2], cardList, myCardType[i]);
                            }

                            isKaiPai[i] = true;

                        }
                        else
                        {
                            // If the local player has not opened yet, their real cards are loaded
                            // hidden, the manual-open buttons appear, and the clock timeout does a
                            // quick open. Other unopened seats get hidden placeholders.
                            if (i == MyUserInfo.iDeskStation)
                            {
                                MyCardData = cardData[i].data;

                                m_GameUIManager_10900500.PlayerGroups[0].InitCards(MyCardData);

                                for (int j = 0; j < 5; j++)
                                {
                                    m_GameUIManager_10900500.PlayerGroups[0].ShowCards(j, false);
                                }

                                m_GameUIManager_10900500.ShowOrHideCuoPaiButtons(true);

                                timeOutEvent = () =>
                                {
                                    m_GameUIManager_10900500.OnQuickOpenPress();
                                };
                            }
                            else
                            {
                                m_GameUIManager_10900500.PlayerGroups[direction].InitCards(new byte[5]);

                                for (int j = 0; j < 5; j++)
                                {
                                    m_GameUIManager_10900500.PlayerGroups[direction].ShowCards(j, false);
                                }
                            }
                        }

                        // Chips are drawn only for seats with a positive bet whose group is
                        // visible.
                        if (XiaZhu[i] > 0 && m_GameUIManager_10900500.PlayerGroups[direction].gameObject.activeInHierarchy)
                        {
                            m_GameUIManager_10900500.PlayerGroups[direction].ShowChouMa(CommonManager.GoldRateSToC(XiaZhu[i]));
                        }
                    }

                    // Unlike the dealing snapshot, the banker mark here uses iNtStation without a
                    // range check.
                    int direction_ = GetPlayerDirectionView(ZhuangStation);
                    m_GameUIManager_10900500.PlayerGroups[direction_].ShowOrHideZhuangTishi(true);

                    //设置定时器
                    m_GameUIManager_10900500.StartClock(leavetime, timeOutEvent);

                    IsGameBegin = true;
                }
                break;

            case (byte)GAME_STATE.GS_WAIT_NEXT:
                {
                    GameStation_7 GameStation_7 = DataParse.BytesToStruct<GameStation_7>(mainMsg);

                    TimeTypes.BeginTime = GameStation_7.iBeginTime;
                    TimeTypes.TickTime = GameStation_7.iBeginTime;
                    TimeTypes.XiaZhuTime = GameStation_7.iThinkTime;
                    TimeTypes.QiangZhuangTime = GameStation_7.iNtTime;
                    TimeTypes.ShowCardTime = GameStation_7.iShowCardTime;
                    ActiveRewardVaul = GameStation_7.iActiveRewardVaul;

                    Debug.Log("获取定时器的时间  等待下一盘开始   bState:" + bState + "   iBeginTime:" + GameStation_7.iBeginTime
                        + "  XiaZhuTime:" + GameStation_7.iThinkTime + "  QiangZhuangTime:"
                        + GameStation_7.iNtTime + "  ShowCardTime:" + GameStation_7.iShowCardTime);

                    IsGameBegin = false;
                }
                break;
            default:
                break;
        }

        // A running round makes the loading overlay and the pending JoinDeskInterval retry
        // unnecessary.
        if (IsGameBegin)
        {
            m_GameUIManager_10900500.ShowOrHideJoinGameLoading(false);
        
            CancelInvoke("JoinDeskInterval");
        }
    }
	#endregion

    private void OnDestroy()
    {
        // Clearing the static reference makes Instance search the scene again after this object is
        // destroyed.
        myInstance = null;

        ChatDataManager_10900500.Instance.ClearChatMessage();
    }

    /// <summary>
    /// Always reads the UI singleton, so calls made after the UI is gone get null; the IsGameBegin
    /// setter checks for this.
    /// </summary>
    private GameUIManager_10900500 m_GameUIManager_10900500
    {
        get { return GameUIManager_10900500.Instance; }
    }

    private static GameManager_10900500 myInstance;
    public static GameManager_10900500 Instance
    {
        get
        {
            if (myInstance == null)
            {
                // The lookup is lazy and cached until OnDestroy clears it.
                myInstance = FindObjectOfType(typeof(GameManager_10900500)) as GameManager_10900500;
            }
            return myInstance;
        }
    }

    /// <summary>
    /// Rotates desk stations so the local player is view 0. For example, with the local player at
    /// station 3 in a 5-person desk, station 1 gives 1 - 3 = -2 and then 5 - 2 = 3, while station 4
    /// gives 1. Any index at or above uDeskPeople plus the local station would fall outside 0 to
    /// uDeskPeople - 1.
    /// </summary>
    public int GetPlayerDirectionView(int deskIndex)
    {
        int direction = deskIndex - MyUserInfo.iDeskStation;
        if (direction < 0) return (int)GameManager.Instance.CurrentRoomInfo.uDeskPeople + direction;
        return direction;
    }

    /// <summary>
    /// 定义10900500的时间
    /// </summary>
    public struct TimeType
    {
        /// <summary>
        /// 游戏开始的时候
        /// </summary>
        public int BeginTime;

        /// <summary>
        /// Used as the clock length when SC_NT_RSP starts the grab phase.
        /// </summary>
        public int QiangZhuangTime;

        /// <summary>
        /// Used as the clock length when SC_START_XIA_ZHU starts the betting phase.
        /// </summary>
        public int XiaZhuTime;

        public int ShowCardTime;

        /// <summary>
        /// Filled from iBeginTime in every snapshot.
        /// </summary>
        public int TickTime;
    }

    static UIClock_10900500.TimeOutEvent cachedTimeOutEvent;
}
