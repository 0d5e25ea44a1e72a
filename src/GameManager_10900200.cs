/*
 * Runs the client side of a banker card game at a table the code treats as having two seats,
 * directions 0 and 1. Network messages arrive in HandleData, which switches on the assistant ID,
 * decodes the payload into a struct with DataParse, converts money with
 * CommonManager.GoldRateSToC, and drives the player panels, prompts and countdown clock of the
 * GameUIManager_10900200 singleton. Seats come from the server as desk stations and are shown by
 * view direction from GetPlayerDirectionView, where the local player is always direction 0. A
 * state snapshot (ID 2) goes to SetGameStation, which rebuilds the table for the current phase
 * when a player joins or returns mid-round. ZhuangStation, MyCardData, TimeTypes and isKaiPai are
 * written by both paths and read by later messages, while EnterGame waits for the flag that Start
 * sets before it sends anything.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Net;
using Game_10900200;
using Game_10900500;
using GameStation_6 = Game_10900200.GameStation_6;
using GameCutStruct = Game_10900200.GameCutStruct;

/// <summary>
/// 牛牛游戏客户端。
/// </summary>
public class GameManager_10900200 : GameBase
{
    /// <summary>
    /// Server desk station of the banker, not a view direction. Messages 54 and 55 and the betting,
    /// dealing and showdown snapshots set it, and it always goes through GetPlayerDirectionView
    /// before a panel is picked.
    /// </summary>
    [HideInInspector]
    public int ZhuangStation;
    /// <summary>
    /// Least money needed to grab the bank, already converted for the client. Message 52 shows the
    /// countdown only when MyUserInfo.iMoney is strictly greater than this, so a player holding
    /// exactly this amount sees the grab buttons but no clock.
    /// </summary>
    [HideInInspector]
    public int NtMoneyLess;
    /// <summary>
    /// Station that the deal message names as the first to receive cards.
    /// </summary>
    [HideInInspector]
    public int FirstSendCardStation;
    /// <summary>
    /// Largest stake a non-banker may place in this round, set by message 55 or by the betting
    /// snapshot.
    /// </summary>
    [HideInInspector]
    public int MaxXiaZhu;
	
    /// <summary>
    /// Phase parsed from the first byte of the last state snapshot.
    /// </summary>
    private GAME_STATE m_CurrentGameStation; //游戏状态 
	
	/// <summary>
	/// Countdown lengths taken from every state snapshot and passed later to StartClock, so a phase
	/// message that arrives before any snapshot starts its clock with zero.
	/// </summary>
	[HideInInspector]
	public TimeType TimeTypes = new TimeType();//定时器的时间类型
    private int ActiveRewardVaul = 0;
    private int KaiPaiMode = 0;
    private int ShowNNType = 0;
    /// <summary>
    /// The local player's five cards. Message 57 copies into this array, while the dealing and
    /// showdown snapshots replace it with the array from the decoded struct.
    /// </summary>
    [HideInInspector]
    public byte[] MyCardData = new byte[5];//用户手中牌

    /// <summary>
    /// One "already opened" flag per desk station. It is recreated at each deal and each snapshot
    /// so a repeated open response for the same seat is ignored, and any station outside 0 and 1
    /// would throw when indexed.
    /// </summary>
    private bool[] isKaiPai = new bool[2];

    /// <summary>
    /// 是否游戏已经开始。
    /// </summary>
    private bool _IsGameBegin;
    /// <summary>
    /// Marks a round in progress. Seating code reads it to decide whether newcomers get a panel,
    /// and setting it refreshes the name or money line of every visible panel.
    /// </summary>
    public bool IsGameBegin
    {
        get { return this._IsGameBegin; }
        set
        {
            this._IsGameBegin = value;
            // The UI singleton may not exist yet during early snapshots, so the refresh is skipped
            // then and only the flag changes.
            if (m_GameUIManager_10900200 != null)
                for (int i = 0; i < m_GameUIManager_10900200.PlayerGroups.Length; i++)
                    if (m_GameUIManager_10900200.PlayerGroups[i].gameObject.activeInHierarchy)
                        if (value)
                            m_GameUIManager_10900200.PlayerGroups[i].ShowNickNameOrMoney();
                        else
                            m_GameUIManager_10900200.PlayerGroups[i].ShowNickNameOrMoney();
        }
    }

    /// <summary>
    /// Becomes true one frame after Start begins listening. DelayEnterGame polls it so that seat
    /// setup never runs before the listener is active.
    /// </summary>
    private bool _isCanStart = false;

	/// <summary>
	/// Holds the per-phase countdown lengths exactly as the state snapshot delivers them.
	/// </summary>
	public struct TimeType
	{
		public int BeginTime;		// 开始时间
		public int QiangZhuangTime;	// 抢庄倒计时
		public int XiaZhuTime;		// 下注倒计时
		public int ShowCardTime;	// 比牌倒计时
		/// <summary>
		/// Every snapshot branch sets this to the snapshot's begin time as well.
		/// </summary>
		public int TickTime;		// 和服务器对时的当前时间
	}

	/// <summary>
	/// Runs the GameBase setup before anything else, so the listener that Start later opens has its
	/// base state in place. The chat phrase configuration is also loaded here, before any chat
	/// message can arrive.
	/// </summary>
	private void Awake()
    {
		base.GameBase_Init();

        #region   设置默认字体         !!固定写法
        base.gameObject.AddComponent<AssignDefaultFont>();
        #endregion
        
        ChatDataManager_10900200.Instance.LoadChatMessageConfigXML();
    }

    /// <summary>
    /// As a coroutine, Start returns before listening begins. The frame wait gives other Awake and
    /// Start code a chance to finish first.
    /// </summary>
    IEnumerator Start()
    {
        yield return new WaitForEndOfFrame();
		
		GameBase_StartListenData();
        // Releases DelayEnterGame, which has been waiting on this flag.
        _isCanStart = true;
    }

    /// <summary>
    /// 处理数据的抽象实现。
    /// </summary>
    /// <param name="headStruct"></param>
    /// <param name="mainMsg"></param>
    public override void HandleData(NetMessageHead headStruct, byte[] mainMsg)
    {
        // The assistant ID selects how mainMsg is read. Most cases map the whole payload onto a
        // struct, while 52 and 62 read only the first four bytes as a big-endian Int32. IDs not
        // listed fall to default and are ignored.
        switch (headStruct.dwAssistantID)
        {
            case 1://用户同意
                {
                    // The decoded agree message goes to Action_UserAgree, which ignores it while a
                    // round is running.
                    MSG_GR_R_UserAgree msg = DataParse.BytesToStruct<MSG_GR_R_UserAgree>(mainMsg);
                    Action_UserAgree(msg);//游戏开始 
                    break;
                }
            case 88://游戏强制结束
                Debug.Log("游戏安全结束");
                break;
            case 200://游戏结束后，把所有牌发送给客户端，用于录像明牌
                Debug.Log("游戏结束后，把所有牌发送给客户端，用于录像明牌");
                break;
            case 201:// 游戏结束后，把玩家输的详细信息发下去
                Debug.Log(" 游戏结束后，把玩家输的详细信息发下去");
                break;
            case 2://游戏状态数据
                Debug.Log("设置 游戏状态  mainMsg.Length:" + mainMsg.Length);
                // The loading screen and prompt are hidden before the snapshot is applied, because
                // SetGameStation may show its own prompt for the current phase.
                this.GameBase_HideGameLoadingScene();
                m_GameUIManager_10900200.ShowOrHideTishiNote(false, string.Empty);
                SetGameStation(mainMsg);
                break;
            case 51://游戏开始
                Debug.Log("游戏开始.....");
                // Ready marks from the waiting phase are cleared only on panels that are visible.
                for (int i = 0; i < m_GameUIManager_10900200.PlayerGroups.Length; i++)
                    if (m_GameUIManager_10900200.PlayerGroups[i].gameObject.activeInHierarchy)
                        m_GameUIManager_10900200.PlayerGroups[i].ShowOrHideReadyTishi(false);
                m_GameUIManager_10900200.ShowOrHideTishiNote(false, string.Empty);
                IsGameBegin = true;
                m_GameUIManager_10900200.Obj_TimeClock.SetActive(false);
                m_GameUIManager_10900200.ShowOrHideJoinGameLoading(false);
                m_GameUIManager_10900200.ShowOrHideContinueBtns(false);
                // Stops the delayed rejoin scheduled in Action_UserSit, since a round has started.
                if (IsInvoking("JoinDeskInterval")) CancelInvoke("JoinDeskInterval");
                m_GameUIManager_10900200.PlayStartSound();
                break;
            case 52://抢庄开始
                // The first four bytes arrive in network byte order. NetworkToHostOrder turns them
                // into a host Int32 before the amount is converted for the client.
                NtMoneyLess = CommonManager.GoldRateSToC(IPAddress.NetworkToHostOrder(BitConverter.ToInt32(mainMsg, 0)));
                m_GameUIManager_10900200.ShowOrHideQiangNtBtn(true);
                // The grab and pass buttons always appear. Only a player with enough money gets a
                // countdown, and its timeout presses "don't grab" for them.
                if (MyUserInfo.iMoney > NtMoneyLess)  //如果自己的钱不少与庄家要求的钱,显示时间
                {
                    m_GameUIManager_10900200.StartClock(TimeTypes.QiangZhuangTime, delegate() { m_GameUIManager_10900200.OnBuQiangPress(); });                          
                }
                m_GameUIManager_10900200.ShowOrHideTishiNote(true, "当庄可以通杀!");
                break;
            case 53://抢庄响应
                NoteUserQiangNTRsp qiangzhuang = DataParse.BytesToStruct<NoteUserQiangNTRsp>(mainMsg);
                // Whoever answered, grab or pass, is marked on their own panel.
                int selectStation = GetPlayerDirectionView(qiangzhuang.uDeskStation);
                m_GameUIManager_10900200.PlayerGroups[selectStation].ShowOrHideQiangZhuangTishi(true, qiangzhuang.bIsQiang == 1);
                // Direction 0 is the local player. Once their answer is in, the clock's timeout
                // action is reset so the automatic "don't grab" from message 52 does not fire as
                // well.
                if (selectStation == 0) m_GameUIManager_10900200.ResetClockTimeOutEvent();
                Debug.Log("抢庄响应消息, uDeskStation: " + qiangzhuang.uDeskStation + " bIsQiang: " + qiangzhuang.bIsQiang);
                break;
            case 54://最终抢庄
                NoteRandOneNTMsg finalRandOneNt = DataParse.BytesToStruct<NoteRandOneNTMsg>(mainMsg);
                ZhuangStation = finalRandOneNt.iNtStation;
                m_GameUIManager_10900200.Obj_TimeClock.SetActive(false);
                // The banker badge moves to the winner's view direction, then every visible
                // panel's grab marker is cleared.
                int dir = GetPlayerDirectionView(this.ZhuangStation);
                m_GameUIManager_10900200.PlayZhuangImgMoveAnimation(dir);
                m_GameUIManager_10900200.ShowOrHideQiangNtBtn(false);
                for (int i = 0, max1 = m_GameUIManager_10900200.PlayerGroups.Length; i < max1; i++)
                    if (m_GameUIManager_10900200.PlayerGroups[i].gameObject.activeInHierarchy)
                        m_GameUIManager_10900200.PlayerGroups[i].ShowOrHideQiangZhuangTishi(false, false);
                // iFlag chooses the explanation. 0 means nobody grabbed and a player was picked at
                // random, 1 means a single grabber, and 2 means several grabbed and the one with
                // the most money won. Any other value shows no prompt, and if the banker's user is
                // not found no name is shown.
                switch (finalRandOneNt.iFlag)
                {
                    case 0://无人抢庄时，随机给一个玩家庄
                        m_GameUIManager_10900200.ShowOrHideTishiNote(true, "无人抢庄,随机一个玩家坐庄!");
                        break;
                    case 1://仅有一个玩家抢庄，直接坐庄
                        SUserBaseInfo user1 = GetUserByStation(finalRandOneNt.iNtStation);
                        if (user1 != null)
                            m_GameUIManager_10900200.ShowOrHideTishiNote(true, "仅" + user1.szNickName + "抢庄,直接坐庄!");
                        break;
                    case 2://最多人抢庄，钱最多，坐庄
                        SUserBaseInfo user2 = GetUserByStation(finalRandOneNt.iNtStation);
                        if (user2 != null)
                            m_GameUIManager_10900200.ShowOrHideTishiNote(true, "多人抢庄," + user2.szNickName + "游戏币最多,直接坐庄!!");
                        break;
                }
                break;
            case 55://开始下注
                NoteXiaZhuMsg beginPoints = DataParse.BytesToStruct<NoteXiaZhuMsg>(mainMsg);
                // The stake cap is converted in place before it is logged and stored in MaxXiaZhu.
                beginPoints.iMaxXiaZhu = CommonManager.GoldRateSToC(beginPoints.iMaxXiaZhu);
                Debug.Log("开始下注, uNtStation: " + beginPoints.uNtStation + " iMaxXiaZhu: " + beginPoints.iMaxXiaZhu);
                this.ZhuangStation = beginPoints.uNtStation;
                int zhuangDir = GetPlayerDirectionView(this.ZhuangStation);
                m_GameUIManager_10900200.PlayerGroups[zhuangDir].ShowOrHideZhuangTishi(true);
                UIClock_10900200.TimeOutEvent xiaZhuDelegate = null;
                // The banker does not bet, so they get a waiting prompt and a timeout that does
                // nothing. Everyone else gets the bet buttons and a timeout that clicks the first
                // bet button for them, placing the smallest offered stake automatically.
                if (this.ZhuangStation == MyUserInfo.iDeskStation)
                {
                    m_GameUIManager_10900200.ShowOrHideTishiNote(true, "等待闲家下注！");
                    xiaZhuDelegate = delegate() { return; };
                }
                else
                {
                    m_GameUIManager_10900200.ShowOrHideTishiNote(true, "请选择下注金额！");
                    this.MaxXiaZhu = beginPoints.iMaxXiaZhu;
                    xiaZhuDelegate = delegate() { m_GameUIManager_10900200.Obj_Bets[0].GetComponent<UIBet_10900200>().OnClick(); };
                    m_GameUIManager_10900200.ShowOrHideBetButtons(true);
                }
                m_GameUIManager_10900200.StartClock(TimeTypes.XiaZhuTime, xiaZhuDelegate);
                break;
            case 56://游戏进入下注状态中下注响应
                NoteXiaZhuRsp xiaZhuRsp = DataParse.BytesToStruct<NoteXiaZhuRsp>(mainMsg);
                // Converted before use, so the chip animation shows the client amount.
                xiaZhuRsp.iMoney = CommonManager.GoldRateSToC(xiaZhuRsp.iMoney);
                Debug.Log("游下注响应, uDeskStation: " + xiaZhuRsp.uDeskStation + " iMoney: " + xiaZhuRsp.iMoney);
                int xiazhuDir = GetPlayerDirectionView(xiaZhuRsp.uDeskStation);
                m_GameUIManager_10900200.ShowOrHideTishiNote(false, string.Empty);
                m_GameUIManager_10900200.PlayerGroups[xiazhuDir].PlayChouMaAnimation(xiaZhuRsp.iMoney);
                // The local player's own bet resets the clock's timeout action so the automatic
                // bet is not placed as well.
                if (xiazhuDir == 0) m_GameUIManager_10900200.ResetClockTimeOutEvent();
                break;
            case 57://发牌消息
                NoteSendCardRsg1 sendCard = DataParse.BytesToStruct<NoteSendCardRsg1>(mainMsg);

                // A fresh deal starts with no seat marked as opened.
                isKaiPai = new bool[2];
                FirstSendCardStation = sendCard.iFirstSendStaion;
                m_GameUIManager_10900200.ShowOrHideBetButtons(false);
                // Copies iCardCount cards into the existing five-byte MyCardData. A count larger
                // than five, or larger than bCard, makes Array.Copy throw.
                Array.Copy(sendCard.bCard, MyCardData, sendCard.iCardCount);
                m_GameUIManager_10900200.Obj_TimeClock.SetActive(false);
                // Only the local panel (index 0) gets real cards and can be clicked. Other visible
                // panels get five zero bytes so they show cards without revealing them.
                for (int i = 0; i < m_GameUIManager_10900200.PlayerGroups.Length; i++)
                    if (m_GameUIManager_10900200.PlayerGroups[i].gameObject.activeInHierarchy)
                        if (i == 0)
                        {
                            m_GameUIManager_10900200.PlayerGroups[i].InitCards(MyCardData);
                            m_GameUIManager_10900200.PlayerGroups[i].SetIsCanHit(true);
                        }
                        else
                            m_GameUIManager_10900200.PlayerGroups[i].InitCards(new byte[5]);
                // The deal animation runs as a coroutine on this component, so HandleData returns
                // before it ends.
                StartCoroutine(m_GameUIManager_10900200.PlaySendCardAnimation());
                Debug.Log("  发牌消息  msg.iFirstSendStaion:" + sendCard.iFirstSendStaion);
                break;
            case 58://发牌完成消息(经客户端动画播放完毕后，再告知服务器)
                Debug.LogError("发牌完成消息");
                break;
            case 59://开牌开始消息;
                NoteKaiPaiBeignMsg openBegin = DataParse.BytesToStruct<NoteKaiPaiBeignMsg>(mainMsg);
                Debug.Log("开牌消息  ");
                break;
            case 60://开牌响应
                NoteKaiPaiRsp openCard = DataParse.BytesToStruct<NoteKaiPaiRsp>(mainMsg);

                Debug.Log("开牌响应消息:msg.uDeskStation   " + openCard.uDeskStation + "pai ID:  " + openCard.iCardType);
                
                // An open response for a seat that has already opened is dropped, which guards
                // against a repeated message playing the reveal twice.
                if (isKaiPai[openCard.uDeskStation])
                    break;

                isKaiPai[openCard.uDeskStation] = true;
                int dicstation = GetPlayerDirectionView(openCard.uDeskStation);
                // iCardNt, iCardPoint and bCard go straight to the panel, together with the hand
                // type that also picks the sound.
                m_GameUIManager_10900200.PlayerGroups[dicstation].KaiPai(openCard.iCardNt, openCard.iCardPoint, openCard.bCard, openCard.iCardType);
                m_GameUIManager_10900200.PlayerGroups[dicstation].PlayKaiPaiSound(openCard.iCardType);
                // When the local player's hand is opened, their timeout and the buttons for
                // turning cards over are removed.
                if (openCard.uDeskStation == MyUserInfo.iDeskStation)
                {
                    m_GameUIManager_10900200.ResetClockTimeOutEvent();
                    m_GameUIManager_10900200.ShowOrHideCuoPaiButtons(false);
                }

                break;
            case 61://开牌结束消息 
                Debug.Log("游戏安全结束");
                // Ends the round. Each seat's result and current money are converted in place,
                // then shown by direction on panels that are visible.
                GameCutStruct end = DataParse.BytesToStruct<GameCutStruct>(mainMsg);
                this.m_GameUIManager_10900200.Obj_TimeClock.SetActive(false);
                for (int i = 0; i < end.iTurePoint.Length; i++)//获胜玩家的牌明地
                {
                    end.iTurePoint[i] = CommonManager.GoldRateSToC(end.iTurePoint[i]);
                    int direction = GetPlayerDirectionView(i);
                    if (m_GameUIManager_10900200.PlayerGroups[direction].gameObject.activeInHierarchy)
                    {
                        m_GameUIManager_10900200.PlayerGroups[direction].ShowWinLost(end.iTurePoint[i]);
                        Debug.LogWarning("第 " + direction + "号玩家胜负钱：" + end.iTurePoint[i]);
                    }
                    // The device vibrates only for a positive result at direction 0, the local
                    // player.
                    if (direction == 0 && end.iTurePoint[i] > 0)
                        Handheld.Vibrate();
                }
                // Indexed by desk station, not direction, because iTurePoint is ordered by server
                // seat.
                m_GameUIManager_10900200.PlayWinLostSound(end.iTurePoint[MyUserInfo.iDeskStation]);

                // Cleared between the two loops, so the setter refreshes the name or money lines
                // before the new balances are written.
                IsGameBegin = false;
                for (int i = 0, max2 = end.curMoneyArray.Length; i < max2; i++)//刷新玩家钱
                {
                    end.curMoneyArray[i] = CommonManager.GoldRateSToC(end.curMoneyArray[i]);
                    int direction = GetPlayerDirectionView(i);
                    if (m_GameUIManager_10900200.PlayerGroups[direction].gameObject.activeInHierarchy)
                        m_GameUIManager_10900200.PlayerGroups[direction].RefreshMoney(end.curMoneyArray[i]);
                }
                break;
            case 62://确定庄部位
                // Reads the banker station from the first four bytes in network order. It is only
                // logged and does not change ZhuangStation.
                int iNtStation = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(mainMsg, 0));
                Debug.Log("确定庄家的位置, iNtStation: " + iNtStation);
                break;
            case 301://聊天消息
                Debug.Log(" NORMAL_TALK  mainMsg.Length:" + mainMsg.Length);
                // A payload longer than the talk struct is rejected. A shorter one is copied into
                // a buffer of exactly the struct's size, so the unused tail stays zero before
                // decoding.
                int msgLength = DataParse.GetStructLength<MSG_GR_RS_NormalTalk>();
                if (msgLength < mainMsg.Length)
                {
                    Debug.LogError("  NORMAL_TALK length is to long !!!!!");
                    return;
                }

                byte[] temmsg = new byte[msgLength];
                Array.Copy(mainMsg, temmsg, mainMsg.Length);

                MSG_GR_RS_NormalTalk outData = DataParse.BytesToStruct<MSG_GR_RS_NormalTalk>(temmsg);
                Action_NormalChat(outData);
                break;
            case 3://刷新所有玩家钱
                // GoldRateSToCArray is called on the coin array in place before it is read.
                GameDeskUserMoney userMoney = DataParse.BytesToStruct<GameDeskUserMoney>(mainMsg);
                CommonManager.GoldRateSToCArray(userMoney.lUserCoins);
                // The index i is a desk station. Each seat's coins go to the panel at that
                // station's view direction, and seats whose panel is hidden are skipped.
                for (int i = 0, max3 = m_GameUIManager_10900200.PlayerGroups.Length; i < max3; i++)//刷新玩家钱
                {
                    int direction = GetPlayerDirectionView(i);
                    if (m_GameUIManager_10900200.PlayerGroups[direction].gameObject.activeInHierarchy)
                        m_GameUIManager_10900200.PlayerGroups[direction].RefreshMoney(userMoney.lUserCoins[i]);
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Reapplies the volume from GameSet to the background music source, if the UI singleton
    /// exists.
    /// </summary>
    public override void Action_ResetBGVolume()
    {
        if (this.m_GameUIManager_10900200 != null)
        {
            this.m_GameUIManager_10900200.Audio_GameBG.volume = GameSet.BGMusicVolume;
        }
    }

    /// <summary>
    /// Invoked by name through Invoke and CancelInvoke, so renaming it breaks the scheduled rejoin
    /// from Action_UserSit.
    /// </summary>
    void JoinDeskInterval()
    {
        SendGameData(102, 11);
    }

    /// <summary>
    /// 游戏开始。
    /// </summary>
    /// <param name="msg"></param>
    public override void Action_UserAgree(MSG_GR_R_UserAgree msg)
    {
        Debug.Log("游戏同意, DeskNO: " + msg.bDeskNO + " DeskStation: " + msg.bDeskStation + " AgreeGame: " + msg.bAgreeGame);

        // Ready marks are ignored during a round, because message 51 has already cleared them.
        if (IsGameBegin)
            return;

        int direction = GetPlayerDirectionView(msg.bDeskStation);
        // Only directions 0 and 1 have panels here. Any other value is logged and dropped so
        // PlayerGroups is never indexed out of range.
        if (direction < 0 || direction > 1)
        {
            Debug.LogError("游戏同意出错, DeskNO: " + msg.bDeskNO + " DeskStation: " + msg.bDeskStation + " AgreeGame: " + msg.bAgreeGame);
            return;
        }
        // Agreeing shows the ready mark and hides the last round's cards and hand-type hint on
        // that panel.
        m_GameUIManager_10900200.PlayerGroups[direction].ShowOrHideReadyTishi(msg.bAgreeGame == 1);
        m_GameUIManager_10900200.PlayerGroups[direction].ShowOrHideAllCards(false);
        m_GameUIManager_10900200.PlayerGroups[direction].Obj_NiuNiuTishi.SetActive(false);
    }


    public override void Action_Join_Queue()
    { }

    /// <summary>
    /// Warns that too few players are seated, stops the clock, then moves to another table after a
    /// short delay.
    /// </summary>
    public override void Action_Requeue()
    {
        m_GameUIManager_10900200.ShowOrHideTishiNote(true, "人数过少，即将重新配桌。。。");
        m_GameUIManager_10900200.Obj_TimeClock.SetActive(false);
        StartCoroutine(IDChangeDesk());
    }

    IEnumerator IDChangeDesk()
    {
        // The one-second pause leaves the notice on screen before the table change starts.
        yield return new WaitForSeconds(1);
        m_GameUIManager_10900200.OnChangeDeskPress();
    }

    /// <summary>
    /// 没钱提示框
    /// </summary>
    public void Action_NO_MONEY_NOTI_GAME()
    {
        // The notice's callback quits the game, so closing it leaves the table.
        TSingleton<UIManager>.Instance.ShowNotifyMessage("你身上的" + CommonManager.GetMoneyName() + "不足！", delegate() { GameBase_QuitGame(); }, true, false, false);
    }
    public override void Action_NoMoneyTickRoom()
    {
        GameBase_QuitGame();
    }

    public override void Action_UserLeft(SUserBaseInfo userInfo)
    {
        // Hides the leaving player's panel and clears their UserInfos entry at that direction.
        // Note that UserInfos is indexed by direction here and in the seating methods.
        int direction = GetPlayerDirectionView(userInfo.iDeskStation);
        this.m_GameUIManager_10900200.PlayerGroups[direction].gameObject.SetActive(false);
        UserInfos[direction] = null;
    }

    public override void Action_LeftGame()
    {
        GameBase_QuitGame();
    }

    /// <summary>
    /// 玩家聊天。
    /// </summary>
    /// <param name="talkMsg"></param>
    public override void Action_NormalChat(MSG_GR_RS_NormalTalk talkMsg)
    {
        // The sender is looked up by user ID. If they are not at this table the message is logged
        // and dropped before anything is shown or queued.
        string szMessage = CommonManager.ByteArrayToString(talkMsg.szMessage);
        SUserBaseInfo tempUser = GetUserByUserID(talkMsg.dwSendID);
        if (tempUser == null)
        {
            Debug.LogError(" NormalChat user == null sendID:" + talkMsg.dwSendID);
            return;
        }
        int direction = GetPlayerDirectionView(tempUser.iDeskStation);
        // Messages equal to one of the six "#:" codes get no speech bubble. Every other message is
        // shown on the sender's panel.
        if (!szMessage.Equals("#:501") && !szMessage.Equals("#:502") && !szMessage.Equals("#:503")
            && !szMessage.Equals("#:504") && !szMessage.Equals("#:505") && !szMessage.Equals("#:506"))
        {
            m_GameUIManager_10900200.PlayerGroups[direction].ShowChat(szMessage);
            Debug.Log("VIP头像跳过");
        }


        //语言消息缓存在消息队列
        ChatMessage chatMessage = new ChatMessage();
        chatMessage.SendUserName = tempUser.szLoginID;
        chatMessage.SendUserSex = tempUser.bBoy;
        chatMessage.SendUserNickName = GlobleConst.GetUserNickNameUnique(tempUser.szNickName);
        chatMessage.Message = szMessage;
        ChatDataManager_10900200.Instance.AddChatMessage(chatMessage);
    }


    public override void Action_UserSit(SUserBaseInfo userInfo)
    {
        int direction = GetPlayerDirectionView(userInfo.iDeskStation);
        Debug.Log("玩家坐下！！！！ szNickName:" + userInfo.szNickName + "  uiUserID:" + userInfo.uiUserID
                + "  direction:" + direction + "  userInfo.iDeskStation:" + userInfo.iDeskStation);

        // A direction outside 0 and 1 is rejected before UserInfos or PlayerGroups is indexed.
        if (direction < 0 || direction > 1)
        {
            Debug.LogError("坐下错误szNickName:" + userInfo.szNickName + "  uiUserID:" + userInfo.uiUserID
                + "  direction:" + direction + "  userInfo.iDeskStation:" + userInfo.iDeskStation);
            return;
        }

        UserInfos[direction] = userInfo;

        // Extra setup runs only when the local player sits down. On an auto-sit room the player
        // continues at once and a rejoin request is scheduled for 30 seconds later, which message
        // 51 or a running-round snapshot cancels. Otherwise the start button appears with a
        // 30-second clock that quits on timeout, unless a clock is already running.
        if (userInfo.uiUserID == MyUserInfo.uiUserID)
        {
            this.SendGameData(150, 1);
            if (CommonManager.IsAutoSit(GameManager.Instance.CurrentRoomInfo.dwRoomRule))
            {
                m_GameUIManager_10900200.OnContinuePress();
                Invoke("JoinDeskInterval", 30);
            }
            else
            {
                GameUIManager_10900200.Instance.UIBtn_KS.gameObject.SetActive(true);
                if (!GameUIManager_10900200.Instance.Obj_TimeClock.activeInHierarchy)
                    GameUIManager_10900200.Instance.StartClock(30, delegate() { GameBase_QuitGame(); });
            }
            GameTaskManager_10900200.Instance.RequstCurTaskDaily();
            m_GameUIManager_10900200.ShowExpInfo();
        }
        // Another player's panel is not shown while a round is running, though their entry was
        // stored above. The local player's panel is always shown.
        if (!IsGameBegin || (IsGameBegin && userInfo.uiUserID == MyUserInfo.uiUserID))
        {
            this.m_GameUIManager_10900200.PlayerGroups[direction].gameObject.SetActive(true);
            this.m_GameUIManager_10900200.PlayerGroups[direction].ResetPlayerGroup(userInfo);
        }
        m_GameUIManager_10900200.ShowOrHideJoinGameLoading(false);
    }

    /*---------------------------以下方法需要重写(基类中virtual方法，非抽象.必须重写)-----------------------------------*/

    public override void EnterGame(CRspEnterGameMsgPara msgpaa, SUserBaseInfo[] DeskUsers)
    {
        // A negative result or a zero user ID means entry failed. In that case MyUserInfo is left
        // unchanged and no seat setup starts.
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
        // Seat setup is put off to a coroutine, because EnterGame can arrive before Start has
        // begun listening.
        StartCoroutine(DelayEnterGame(DeskUsers));
    }

    IEnumerator DelayEnterGame(SUserBaseInfo[] DeskUsers)
    {
        // Returning a float from a coroutine does not delay by that amount in Unity, so this loop
        // checks the flag once per frame.
        while (!_isCanStart)
        {
            yield return 0.5f;
        }
        // Sends the same data as Action_UserSit does for the local player, and shows the start
        // button with a 30-second clock that quits on timeout, unless a clock is already running.
        SendGameData(150, 1);
        GameUIManager_10900200.Instance.UIBtn_KS.gameObject.SetActive(true);
        if (!GameUIManager_10900200.Instance.Obj_TimeClock.activeInHierarchy)
            GameUIManager_10900200.Instance.StartClock(30, delegate() { GameBase_QuitGame(); });
        GameUIManager_10900200.Instance.ShowOrHideContinueBtns(false);

        // The local panel is set up first, so the loop below only adds the other players.
        int direction = GetPlayerDirectionView(MyUserInfo.iDeskStation);
        this.m_GameUIManager_10900200.PlayerGroups[direction].gameObject.SetActive(true);
        this.m_GameUIManager_10900200.PlayerGroups[direction].ResetPlayerGroup(MyUserInfo);
        UserInfos[direction] = MyUserInfo;
        if (DeskUsers != null)
            for (int i = 0; i < DeskUsers.Length; i++)
                if (DeskUsers[i] != null)
                {
                    int ndirection = GetPlayerDirectionView(DeskUsers[i].iDeskStation);
                    // Copies the listed fields of each desk user into a new object before storing
                    // it in UserInfos. iMoney is copied without conversion here.
                    SUserBaseInfo tmp = new SUserBaseInfo();
                    tmp.uiUserID = DeskUsers[i].uiUserID;
                    tmp.iDeskNO = DeskUsers[i].iDeskNO;
                    tmp.iDeskStation = DeskUsers[i].iDeskStation;
                    tmp.iRoomID = DeskUsers[i].iRoomID;
                    tmp.iMoney = DeskUsers[i].iMoney;
                    tmp.szNickName = DeskUsers[i].szNickName;
                    tmp.bBoy = DeskUsers[i].bBoy;
                    this.m_GameUIManager_10900200.PlayerGroups[ndirection].gameObject.SetActive(true);
                    this.m_GameUIManager_10900200.PlayerGroups[ndirection].ResetPlayerGroup(tmp);
                    UserInfos[ndirection] = tmp;
                }
        m_GameUIManager_10900200.ShowOrHideJoinGameLoading(false);
    }

    public override void PlayerEnterRoom(CRspOtherPlayerEnterRoom msgpaa)
    {
        // A negative flag means the server refused the entry, so nothing is recorded.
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
        // Money is converted on arrival and the nickname is decoded from bytes. Sex value 1 means
        // boy and anything else means girl.
        user.iMoney = CommonManager.GoldRateSToC(msgpaa.m_unMoney);
        user.szNickName = CommonManager.ByteArrayToString(msgpaa.m_szNickName);
        user.bBoy = msgpaa.m_usSex == 1 ? true : false;

        int direction = GetPlayerDirectionView(user.iDeskStation);
        // A player who enters mid-round is recorded in UserInfos but gets no panel until the round
        // is over.
        if (!IsGameBegin)
        {
            this.m_GameUIManager_10900200.PlayerGroups[direction].gameObject.SetActive(true);
            this.m_GameUIManager_10900200.PlayerGroups[direction].ResetPlayerGroup(user);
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
        // Only hides the panel for the leaving seat.
        int direction = GetPlayerDirectionView(msgpaa.m_usDeskStation);
        this.m_GameUIManager_10900200.PlayerGroups[direction].gameObject.SetActive(false);
    }

    public override void Action_UserCut(int deskStation)
    {
        NGUIDebug.Log(new object[]
            {
                "玩家断线了！！"
            });
    }
    /*---------------------------以上方法需要重写(基类中虚方法virtual，非抽象.必须重写)-----------------------------------*/

    private void SetGameStation(byte[] mainMsg)
    {
        // The first byte of every snapshot is the phase. The rest of the payload is read as the
        // struct that belongs to that phase.
        Byte bState = mainMsg[0];
        // A numeric string always parses, even when the byte matches no named GAME_STATE. Such a
        // byte is only logged, because the switch below has no default.
        m_CurrentGameStation = (GAME_STATE)Enum.Parse(typeof(GAME_STATE), bState.ToString());
        Debug.Log("游戏状态： " + m_CurrentGameStation + "  DeskStation: " + MyUserInfo.iDeskStation);

        // Each branch copies the snapshot's countdowns into TimeTypes, with TickTime set equal to
        // BeginTime. The branches for a running round also hide the start button and stop the
        // clock before rebuilding the table.
        switch (bState)
        {
            case (byte)GAME_STATE.GS_WAIT_SETGAME://等待东家设置状态
            case (byte)GAME_STATE.GS_WAIT_ARGEE://等待同意设置状态
                {
                    GameStation_2 struct2 = DataParse.BytesToStruct<GameStation_2>(mainMsg);
                    TimeTypes.BeginTime = struct2.iBeginTime;
                    TimeTypes.TickTime = struct2.iBeginTime;
                    TimeTypes.XiaZhuTime = struct2.iThinkTime;
                    TimeTypes.QiangZhuangTime = struct2.iNtTime;
                    TimeTypes.ShowCardTime = struct2.iShowCardTime;
                    ActiveRewardVaul = struct2.iActiveRewardVaul;
                    ShowNNType = struct2.iShowNNType;
                    Debug.Log("获取定时器的时间 等待同意设置   bState:" + bState + "   iBeginTime:" +
                        struct2.iBeginTime + "  XiaZhuTime:" + struct2.iThinkTime + "  QiangZhuangTime:" + struct2.iNtTime
                        + "  ShowCardTime:" + struct2.iShowCardTime);
                    // Waiting phases mark no round running, so later seat events show newcomers'
                    // panels.
                    IsGameBegin = false;
                    break;
                }
            case (byte)GAME_STATE.GS_XIAZHU://可以开始游戏状态(玩家下注状态)
                {
                    GameStation_4 struct4 = DataParse.BytesToStruct<GameStation_4>(mainMsg);
                    GameUIManager_10900200.Instance.UIBtn_KS.gameObject.SetActive(false);
                    GameUIManager_10900200.Instance.ResetClockTimeOutEvent();
                    GameUIManager_10900200.Instance.Obj_TimeClock.SetActive(false);
                    TimeTypes.BeginTime = struct4.iBeginTime;
                    TimeTypes.TickTime = struct4.iBeginTime;
                    TimeTypes.XiaZhuTime = struct4.iThinkTime;
                    TimeTypes.QiangZhuangTime = struct4.iNtTime;
                    TimeTypes.ShowCardTime = struct4.iShowCardTime;
                    ZhuangStation = struct4.iNtStation;
                    Debug.Log("获取定时器的时间 下注状态   bState:" + bState + "   iBeginTime:" +
                        struct4.iBeginTime + "  XiaZhuTime:" + struct4.iThinkTime + "  QiangZhuangTime:" + struct4.iNtTime
                        + "  ShowCardTime:" + struct4.iShowCardTime);
                    ActiveRewardVaul = struct4.iActiveRewardVaul;
                    ShowNNType = struct4.iShowNNType;
                    this.MaxXiaZhu = struct4.iDongTaiBeiLv;

                    // The remaining time is divided by 1000 with integer division, so 7500 becomes
                    // 7 and anything under 1000 becomes 0.
                    int timeCount = struct4.iLeaveTime / 1000;
                    int[] iXiaZhuMoney = struct4.iXiaZhuNum;
                   
                    int zhuangDir = this.GetPlayerDirectionView(this.ZhuangStation);
                    this.m_GameUIManager_10900200.PlayerGroups[zhuangDir].ShowOrHideZhuangTishi(true);
                    UIClock_10900200.TimeOutEvent onTimeOut = null;
                    // Seats that have bet show their converted chips. If the local seat has not
                    // bet, the banker only sees the waiting prompt, while anyone else gets the bet
                    // buttons and a timeout that clicks the first bet button.
                    for (int i = 0; i < iXiaZhuMoney.Length; i++)
                        if (iXiaZhuMoney[i] > 0)
                        {
                            int chouDir = this.GetPlayerDirectionView(i);
                            this.m_GameUIManager_10900200.PlayerGroups[chouDir].ShowChouMa(CommonManager.GoldRateSToC(iXiaZhuMoney[i]));
                        }
                        else if (i == MyUserInfo.iDeskStation)
                            if (this.ZhuangStation == MyUserInfo.iDeskStation)
                            {
                                this.m_GameUIManager_10900200.ShowOrHideTishiNote(true, "等待闲家下注！");
                            }
                            else
                            {
                                this.m_GameUIManager_10900200.ShowOrHideTishiNote(true, "请选择下注金额！");
                                this.m_GameUIManager_10900200.ShowOrHideBetButtons(true);
                                onTimeOut = delegate() { m_GameUIManager_10900200.Obj_Bets[0].GetComponent<UIBet_10900200>().OnClick(); };
                            }
                    // onTimeOut stays null unless the local non-banker still has to bet, so the
                    // clock runs without an action in every other case.
                    this.m_GameUIManager_10900200.StartClock(timeCount, onTimeOut);
                    IsGameBegin = true;
                    break;
                }
            case (byte)GAME_STATE.GS_XUANZHUANG://不能开始游戏状态（由游戏框架扭转）(等待玩家抢庄)
                {
                    GameStation_3 struct3 = DataParse.BytesToStruct<GameStation_3>(mainMsg);
                    GameUIManager_10900200.Instance.UIBtn_KS.gameObject.SetActive(false);
                    GameUIManager_10900200.Instance.ResetClockTimeOutEvent();
                    GameUIManager_10900200.Instance.Obj_TimeClock.SetActive(false);
                    TimeTypes.BeginTime = struct3.iBeginTime;
                    TimeTypes.TickTime = struct3.iBeginTime;
                    TimeTypes.XiaZhuTime = struct3.iThinkTime;
                    TimeTypes.QiangZhuangTime = struct3.iNtTime;
                    TimeTypes.ShowCardTime = struct3.iShowCardTime;
                    NtMoneyLess = CommonManager.GoldRateSToC(struct3.iLessMoney);
                    ActiveRewardVaul = struct3.iActiveRewardVaul;
                    ShowNNType = struct3.iShowNNType;
                    Debug.Log("获取定时器的时间 选庄状态   bState:" + bState + "   iBeginTime:" +
                        struct3.iBeginTime + "  XiaZhuTime:" + struct3.iThinkTime + "  QiangZhuangTime:" + struct3.iNtTime
                        + "  ShowCardTime:" + struct3.iShowCardTime);
                    int timeCount = struct3.iLeaveTime / 1000;
                    byte[] isDo = struct3.bIsDo;
                    byte[] isQiangNt = struct3.bIsQiangNt;
                    UIClock_10900200.TimeOutEvent onTimeOut = null;

                    // Loops over the panel count, so bIsDo and bIsQiangNt must have at least that
                    // many entries. A seat that has answered shows its grab or pass mark. If the
                    // local seat has not answered, it gets the grab buttons and a timeout that
                    // passes for it.
                    for (int i = 0, max1 = m_GameUIManager_10900200.PlayerGroups.Length; i < max1; i++)
                        if (isDo[i] == 1)
                        {
                            int direction = GetPlayerDirectionView(i);
                            if (isQiangNt[i] == 0)
                                m_GameUIManager_10900200.PlayerGroups[direction].ShowOrHideQiangZhuangTishi(true, false);
                            else
                                m_GameUIManager_10900200.PlayerGroups[direction].ShowOrHideQiangZhuangTishi(true, true);
                        }
                        else if (i == MyUserInfo.iDeskStation)
                        {
                            m_GameUIManager_10900200.ShowOrHideQiangNtBtn(true);
                            m_GameUIManager_10900200.ShowOrHideTishiNote(true, "当庄可以通杀！");
                            onTimeOut = delegate() { m_GameUIManager_10900200.OnBuQiangPress(); };
                        }
                    m_GameUIManager_10900200.StartClock(timeCount, onTimeOut);
                    IsGameBegin = true;
                    break;
                }
            case (byte)GAME_STATE.GS_FAPAI://发牌状态     
                {
                    GameStation_5 card = DataParse.BytesToStruct<GameStation_5>(mainMsg);
                    GameUIManager_10900200.Instance.UIBtn_KS.gameObject.SetActive(false);
                    GameUIManager_10900200.Instance.ResetClockTimeOutEvent();
                    GameUIManager_10900200.Instance.Obj_TimeClock.SetActive(false);
                    TimeTypes.BeginTime = card.iBeginTime;
                    TimeTypes.TickTime = card.iBeginTime;
                    TimeTypes.XiaZhuTime = card.iThinkTime;
                    TimeTypes.QiangZhuangTime = card.iNtTime;
                    TimeTypes.ShowCardTime = card.iShowCardTime;
                    ActiveRewardVaul = card.iActiveRewardVaul;
                    Debug.Log("获取定时器的时间 发牌状态   bState:" + bState + "   iBeginTime:" +
                        card.iBeginTime + "  XiaZhuTime:" + card.iThinkTime + "  QiangZhuangTime:" + card.iNtTime
                        + "  ShowCardTime:" + card.iShowCardTime);
                    ShowNNType = card.iShowNNType;

                    // MyCardData is replaced by the snapshot's card array and is no longer the
                    // array created by the field initializer.
                    this.MyCardData = card.iUserCardList;
                    int[] iXiaZhuMoney = card.iXiaZhuNum;
                    this.ZhuangStation = card.iNtStation;
                    // The banker badge is shown only for station 0 or 1, so an out-of-range value
                    // from the snapshot never indexes a panel.
                    if (ZhuangStation >= 0 && ZhuangStation < 2)
                    {
                        int zhuangDir = GetPlayerDirectionView(this.ZhuangStation);
                        m_GameUIManager_10900200.PlayerGroups[zhuangDir].ShowOrHideZhuangTishi(true);
                    }

                    for (int i = 0; i < iXiaZhuMoney.Length; i++)
                        if (iXiaZhuMoney[i] > 0)
                        {
                            int chouDir = GetPlayerDirectionView(i);
                            m_GameUIManager_10900200.PlayerGroups[chouDir].ShowChouMa(CommonManager.GoldRateSToC(iXiaZhuMoney[i]));
                        }

                    // Starts at 1 so only other players' visible panels get blank cards. All five
                    // are hidden face down.
                    for (int i = 1, max2 = m_GameUIManager_10900200.PlayerGroups.Length; i < max2; i++)
                        if (m_GameUIManager_10900200.PlayerGroups[i].gameObject.activeInHierarchy)
                        {
                            m_GameUIManager_10900200.PlayerGroups[i].InitCards(new byte[5]);
                            for (int j = 0; j < 5; j++)
                                m_GameUIManager_10900200.PlayerGroups[i].ShowCards(j, false);
                        }

                    // The local panel gets its real cards, face down but clickable, as at the end
                    // of message 57.
                    m_GameUIManager_10900200.PlayerGroups[0].InitCards(MyCardData);
                    m_GameUIManager_10900200.PlayerGroups[0].SetIsCanHit(true);
                    for (int j = 0; j < 5; j++)
                        m_GameUIManager_10900200.PlayerGroups[0].ShowCards(j, false);
                    // A fresh deal phase means nobody has opened yet.
                    isKaiPai = new bool[2];
                    IsGameBegin = true;
                    break;
                }
            case (byte)GAME_STATE.GS_BIPAI://开牌状态
                {
                    GameStation_6 open = DataParse.BytesToStruct<GameStation_6>(mainMsg);
                    GameUIManager_10900200.Instance.UIBtn_KS.gameObject.SetActive(false);
                    GameUIManager_10900200.Instance.ResetClockTimeOutEvent();
                    GameUIManager_10900200.Instance.Obj_TimeClock.SetActive(false);
                    TimeTypes.BeginTime = open.iBeginTime;
                    TimeTypes.TickTime = open.iBeginTime;
                    TimeTypes.XiaZhuTime = open.iThinkTime;
                    TimeTypes.QiangZhuangTime = open.iNtTime;
                    TimeTypes.ShowCardTime = open.iShowCardTime;
                    ActiveRewardVaul = open.iActiveRewardVaul;
                    Debug.LogError("获取定时器的时间 比牌状态   bState:" + bState + "   iBeginTime:" +
                        open.iBeginTime + "  XiaZhuTime:" + open.iThinkTime + "  QiangZhuangTime:" + open.iNtTime
                        + "  ShowCardTime:" + open.iShowCardTime + ""
                        +open.iNtStation);
                    ShowNNType = open.iShowNNType;

                    int timeCount = open.iLeaveTime / 1000;
                    BYTE_5[] iNormalCards = open.iUserCardList;
                    int[] iXiaZhuMoney = open.iXiaZhuNum;
                   
                    this.ZhuangStation = open.iNtStation;
                    byte[] isDo = open.bIsDo;
                    int[] iCardNN = open.iCardType;
                    // CardNN and CardPoint are fixed five-byte blocks. For an opened hand only the
                    // first three and the first two bytes are passed, matching what message 60
                    // hands to KaiPai.
                    BYTE_5[] iCardNT = open.CardNN;
                    BYTE_5[] iCardPoint = open.CardPoint;
                    UIClock_10900200.TimeOutEvent tick = null;
                    isKaiPai = new bool[2];
                    // isDo[i] == 1 means seat i has already opened. A hand type above 0 is shown
                    // with its split of three and two cards, and type 0 or below is shown as the
                    // plain five cards with empty split arrays. Each opened seat is marked in
                    // isKaiPai so a late message 60 for it is ignored.
                    for (int i = 0; i < isDo.Length; i++)
                    {
                        int direction = GetPlayerDirectionView(i);
                        if (isDo[i] == 1)
                        {
                            if (iCardNN[i] > 0)
                            {
                                byte[] cardnt = new byte[3];
                                for (byte j = 0; j < cardnt.Length; j++)
                                    cardnt[j] = iCardNT[i].data[j];
                                byte[] cardpoint = new byte[2];
                                for (byte j = 0; j < cardpoint.Length; j++)
                                    cardpoint[j] = iCardPoint[i].data[j];
                                byte[] card = iNormalCards[i].data;
                                m_GameUIManager_10900200.PlayerGroups[direction].KaiPai(cardnt, cardpoint, card, iCardNN[i]);
                            }
                            else
                            {
                                byte[] card = iNormalCards[i].data;
                                m_GameUIManager_10900200.PlayerGroups[direction].InitCards(card);
                                m_GameUIManager_10900200.PlayerGroups[direction].KaiPai(new byte[3], new byte[2], card, iCardNN[i]);
                            }
                            isKaiPai[i] = true;
                        }
                        else if (i == MyUserInfo.iDeskStation)
                        {
                            MyCardData = (byte[])(iNormalCards[i].data);
                            m_GameUIManager_10900200.PlayerGroups[0].InitCards(MyCardData);
                            for (int j = 0; j < 5; j++)
                                m_GameUIManager_10900200.PlayerGroups[0].ShowCards(j, false);
                            m_GameUIManager_10900200.ShowOrHideCuoPaiButtons(true);
                            tick = delegate() { m_GameUIManager_10900200.OnQuickOpenPress(); };
                        }
                        else
                        {
                            m_GameUIManager_10900200.PlayerGroups[direction].InitCards(new byte[5]);
                            for (int j = 0; j < 5; j++)
                                m_GameUIManager_10900200.PlayerGroups[direction].ShowCards(j, false);

                        }
                        // Chips are shown only on visible panels and only for a positive stake.
                        if (iXiaZhuMoney[i] > 0 && m_GameUIManager_10900200.PlayerGroups[direction].gameObject.activeInHierarchy)
                            m_GameUIManager_10900200.PlayerGroups[direction].ShowChouMa(CommonManager.GoldRateSToC(iXiaZhuMoney[i]));
                    }

                    int zhuangDir = this.GetPlayerDirectionView(this.ZhuangStation);
                    m_GameUIManager_10900200.PlayerGroups[zhuangDir].ShowOrHideZhuangTishi(true);
                    // tick is set only when the local seat still has to open. Otherwise the clock
                    // runs with no timeout action.
                    m_GameUIManager_10900200.StartClock(timeCount, tick);
                    IsGameBegin = true;
                    break;
                }
            case (byte)GAME_STATE.GS_WAIT_NEXT://结束状态
                {
                    GameStation_7 end = DataParse.BytesToStruct<GameStation_7>(mainMsg);
                    TimeTypes.BeginTime = end.iBeginTime;
                    TimeTypes.TickTime = end.iBeginTime;
                    TimeTypes.XiaZhuTime = end.iThinkTime;
                    TimeTypes.QiangZhuangTime = end.iNtTime;
                    TimeTypes.ShowCardTime = end.iShowCardTime;
                    ActiveRewardVaul = end.iActiveRewardVaul;
                    Debug.Log("获取定时器的时间  等待下一盘开始   bState:" + bState + "   iBeginTime:" +
                        end.iBeginTime + "  XiaZhuTime:" + end.iThinkTime + "  QiangZhuangTime:" + end.iNtTime
                        + "  ShowCardTime:" + end.iShowCardTime);
                    // Between rounds only the countdowns are taken and the round is marked over.
                    IsGameBegin = false;
                    break;
                }
        }
        // While a round is running, the join spinner is hidden and the pending rejoin from
        // Action_UserSit is cancelled.
        if (IsGameBegin)
        {
            m_GameUIManager_10900200.ShowOrHideJoinGameLoading(false);
            CancelInvoke("JoinDeskInterval");
        }

    }

    /// <summary>
    /// 销毁资源，赋空
    /// </summary>
    void OnDestroy()
    {
        // Clears the cached instance, so a later read of Instance searches the scene again instead
        // of returning this destroyed object.
        myInstance = null;
        ChatDataManager_10900200.Instance.ClearChatMessage();
    }

    private static GameManager_10900200 myInstance;
    /// <summary>
    /// Reads the UI singleton on every access instead of caching it, so the null checks in
    /// IsGameBegin and Action_ResetBGVolume see its current state.
    /// </summary>
    private GameUIManager_10900200 m_GameUIManager_10900200 { get { return GameUIManager_10900200.Instance; } }


    /// <summary>
    /// 资源的单例。
    /// </summary>
    public static GameManager_10900200 Instance
    {
        get
        {
            // The first read, or the first after OnDestroy, searches the scene. If no such
            // component exists, null is returned.
            if (myInstance == null)
                myInstance = FindObjectOfType(typeof(GameManager_10900200)) as GameManager_10900200;

            return myInstance;
        }
    }

    /// <summary>
    /// 获取玩家方位。
    /// </summary>
    /// <param name="deskIndex"></param>
    /// <returns></returns>
    public int GetPlayerDirectionView(int deskIndex)
    {
        // Shifts stations so the local seat becomes direction 0 and others follow in station
        // order, wrapping by the room's seat count. With two seats and the local player at station
        // 1, station 0 gives 0 − 1 = −1, and −1 + 2 = 1, while station 1 gives 0.
        int direction = deskIndex - MyUserInfo.iDeskStation;
        if (direction < 0)
        {
            return (int)GameManager.Instance.CurrentRoomInfo.uDeskPeople + direction;
        }
        else
        {
            return direction;
        }
    }

    #region adj

    private static UIClock_10900200.TimeOutEvent adj;
    #endregion
}
