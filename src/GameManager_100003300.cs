/*
 * Runs the client side of a three-seat card table in Unity. Start binds UI events to the
 * callbacks. HandleData turns each server message into state changes and UI updates, and the
 * callbacks send the local player's choices back through SendGameData. Server seats are mapped to
 * view slots by GetPlayerDirectionView_ddz, which always maps the local seat to slot 0, and every
 * per-player array here (UserCard, IsShowCard, IsAutoOutCard) is indexed by view slot. The play to
 * beat lives in cbBigCard/cbBigCardCount, and UpdateMulDisplay combines the multiplier parts.
 * SetGameStation rebuilds this state on joining or reconnecting, and GenerateTipCards with
 * AdviseCallback cycles suggested plays.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using TorriZa;
using Define_100003300;
using _10003300;
using GameDefine_100003300;
using Library_100003300;
using OutCardStruct = Game_10306600.OutCardStruct;
using BeginPlayStruct = Game_10306600.BeginPlayStruct;
using Result_info = Game_10306600.Result_info;
using BACK_CARD_TYPE = Game_10306600.BACK_CARD_TYPE;
using TableMsgType = GameDefine_100003300.ASS_GAME_MSG_TYPE;

public class GameManager_100003300 : GameBase
{
    /// <summary>
    /// Seconds on the begin clock started when the local player is seated or enters a desk; when it
    /// runs out, GameBase_QuitGame is called.
    /// </summary>
    public const int TimeBegin = 10;
    public const int TimeCantPutCard = 5;

    /// <summary>
    /// 超时自动托管
    /// </summary>
    public const int TimeAutoPutCard = 1;

    /// <summary>
    /// Besides its name, this value (20) is used throughout as the size of card and count buffers,
    /// such as cbBigCard, the hint buffers and the per-bulk count tables, and as the upper bound of
    /// the rank scans in GenerateTipCards.
    /// </summary>
    public const int TimeWaitToLeave = 20;

    /// <summary>
    /// 加倍休闲时间
    /// </summary>
    public const int TimeJiaBei = 3;

    /// <summary>
    /// 搓桌休闲时间
    /// </summary>
    public const int TimeChuoZhuo = 30;

    /// <summary>
    /// 抢地主用的时间
    /// </summary>
    public const int TimeRubLandLord = 5;

    /// <summary>
    /// Number of consecutive turn timeouts after which ChangeCountUnPlayTimeOut stops playing for
    /// the player and asks the server for auto-play instead.
    /// </summary>
    private const int CountUnPlayCardTime = 3;

    /// <summary>
    /// Found in Start; almost every method here dereferences it without a check, so they rely on
    /// Start having found a GameUIManager.
    /// </summary>
    private GameUIManager _gameUi;

    /// <summary>
    /// Cache for Instance; cleared in OnDestroy so a later access searches the scene again.
    /// </summary>
    private static GameManager_100003300 _myInstance = null;

    /// <summary>
    /// Per view slot: whether that player's hand is face up. Other slots' hands are drawn with
    /// their faces visible only when this is set.
    /// </summary>
    [HideInInspector] public bool[] IsShowCard;
    /// <summary>
    /// Per view slot auto-play flags, filled from AUTO messages and station data; TuoguanCallback
    /// and UnTuoguanCallback also set slot 0 directly, without waiting for the server's echo.
    /// </summary>
    [HideInInspector] public bool[] IsAutoOutCard;//server auto; client need confirm
    /// <summary>
    /// A count of 0 means there is no play to beat, which is why CanOutCard and AutoOutCard receive
    /// cbBigCardCount == 0 as their last argument.
    /// </summary>
    [HideInInspector] public byte cbBigCardCount = 0;//出牌里面的大牌的个数
    /// <summary>
    /// Card bytes of the play currently on top. InitGameData allocates TimeWaitToLeave bytes, and
    /// BACK_OUT_CARD_MSG copies at most that many.
    /// </summary>
    [HideInInspector] public byte[] cbBigCard;//出牌里面的大牌

    /// <summary>
    /// View slot whose turn it is; only slot 0 lets the local player act, and OnUILClkMyCard hides
    /// the action buttons for any other value.
    /// </summary>
    [HideInInspector] public int iNowOutCardPeople = 0;//取值0-2
    /// <summary>
    /// View slot of the player whose play is on top; 0 means the local player's own play is on top,
    /// so AutoOutCard and the click checks treat the turn as a fresh lead.
    /// </summary>
    [HideInInspector] public int iBigOutCardStation = 0;//取值0-2
    /// <summary>
    /// View slot of the landlord, compared with 0 to choose the first-play timeout and with message
    /// slots in DOUBLE_ACK_MSG.
    /// </summary>
    [HideInInspector] public int iNtPeople = 0;//取值0-2

    /// <summary>
    /// Hands of all three view slots: Card[v].data holds card bytes and CardNum[v] their count.
    /// Slot 0 is the hand that playing, tips and auto-play read; other slots hold real cards only
    /// when they were shown.
    /// </summary>
    [HideInInspector] public Game_10306600.UserCardInfo UserCard = new Game_10306600.UserCardInfo(0);

    /// <summary>
    /// Number of local cards already revealed by the SendCard deal animation.
    /// </summary>
    [HideInInspector] public int SendCardIndex = 0;

    /// <summary>
    /// Rob, bomb and spring parts are exponents: UpdateMulDisplay multiplies by 2 to the power of
    /// each, so a rob count of 2 gives a factor of 4.
    /// </summary>
    private byte cbRobMul = 0;//抢庄倍数
    private byte cbBombMul = 0;//炸弹倍数
    private byte cbChunTian = 0;//春天 1，反春 2

    /// <summary>
    /// Reset with the round data and when auto-play is cancelled.
    /// </summary>
    [HideInInspector] int iOverOutCardCount = 0; //自动出牌次数

    /// <summary>
    /// Read by OnUILClkMyCard, ChongxuanCallback and the turn timers to choose between the
    /// first-play buttons and the follow buttons, and to choose between a timeout that plays and
    /// one that passes.
    /// </summary>
    private bool isFirstNTPutCard = true;//地主是否在第一轮中第一次出牌，地主出牌后设置为false

    /// <summary>
    /// True only while card play is running (from SEND_RESULT_MSG or a reconnect in play state
    /// until the round ends); gates TuoguanCallback and the card-click checks.
    /// </summary>
    [HideInInspector] private bool IsBeginPlay = false;

    /// <summary>
    /// Last product from UpdateMulDisplay; the result dialog receives it cast to int.
    /// </summary>
    [HideInInspector] private double iTotalMultiple = 1;
    /// <summary>
    /// When true, AutoOutCard computes a play even when it must follow another player's play.
    /// </summary>
    [HideInInspector] private bool bLastOneCard = false;
    /// <summary>
    /// Show-card, back-card and task parts are plain factors: UpdateMulDisplay applies each only
    /// when it is above 1, so their neutral value is 1.
    /// </summary>
    private byte cbResShowCardMul = 1;
    private byte cbBkCardMul = 1;
    private int iSTaskMul = 1;

    /// <summary>
    /// Set when back cards are dealt and cleared on a pass.
    /// </summary>
    [HideInInspector] private bool bCloseCue = false;
    /// <summary>
    /// Bomb count taken from the server's table sync and reconnect data; passed to the result
    /// dialog.
    /// </summary>
    [HideInInspector] private int _iBombCount = 0;

    /// <summary>
    /// Seconds on the local clock in the wait-next station; when it runs out, the game is quit
    /// immediately.
    /// </summary>
    [HideInInspector] private int nBeginTime = 15;

    /// <summary>
    /// Passed by ref to PlayCardSound on every play shown; reset at the start of play, on
    /// READY_RES_MSG and on each new turn.
    /// </summary>
    [HideInInspector] private int iTrunCount = 0;

    /// <summary>
    /// Index of the tip shown last by AdviseCallback; GenerateTipCards resets it to -1, so the
    /// first press shows tip 0.
    /// </summary>
    public int mnCurrentTipCardsIndex;

    /// <summary>
    /// Suggested plays for the current local turn, rebuilt by GenerateTipCards whenever the turn
    /// comes to slot 0.
    /// </summary>
    public List<CardList> mTipCardsList = new List<CardList>();

    /// <summary>
    /// Set only at the end of Start, after the UI is found and the events are bound; DelayEnterGame
    /// waits for it before touching the UI.
    /// </summary>
    private bool _isCanStart;
    #region 游戏数据
    /// <summary>
    /// 游戏状态
    /// </summary>
    private GAME_STATE m_CurrentGameStation;

    private bool _IsGameBegin = false;

    /// <summary>
    /// Overwritten from station data; used as the length of the call clock in QIANG_MSG.
    /// </summary>
    public static int nCallScoreTime = 5;//叫分用的时间
    public static int nThinkTime = 15;//思考时间

    /// <summary>
    /// Setting the flag also refreshes the name-or-money label of every active player group, so
    /// each assignment has a visible effect even when the value is unchanged.
    /// </summary>
    public bool IsGameBegin
    {
        get { return _IsGameBegin; }
        set
        {
            _IsGameBegin = value;
            if (_gameUi != null)
            {
                for (int i = 0; i < _gameUi.PlayerGroups.Length; ++i)
                {
                    if (_gameUi.PlayerGroups[i].gameObject.activeInHierarchy)
                    {
                        _gameUi.PlayerGroups[i].ShowNickNameOrMoney();
                    }
                }
            }

        }
    }
    #endregion

    /// <summary>
    /// Clears the cached instance and the stored chat when the object goes away.
    /// </summary>
    private void OnDestroy()
    {
        _myInstance = null;
        ChatDataManager_10003300.Instance.ClearChatMessage();
    }

    /// <summary>
    /// Lazy lookup: the first access after startup or after destruction searches the scene with
    /// FindObjectOfType, and the result is null when no such component exists.
    /// </summary>
    public static GameManager_100003300 Instance
    {
        get
        {
            if (_myInstance == null)
            {
                _myInstance = GameObject.FindObjectOfType(typeof(GameManager_100003300)) as GameManager_100003300;
            }
            return _myInstance;
        }
    }

    /// <summary>
    /// Setup order matters: base listening and InitGameData come first, then the UI lookup, then
    /// the event bindings, and _isCanStart is set last.
    /// </summary>
    private void Start()
    {
        GameBase_Init();
        GameBase_StartListenData();
        // Allocates IsShowCard, IsAutoOutCard and cbBigCard, which HandleData and every callback
        // index into.
        InitGameData();

        _gameUi = MonoSingleton<BaseGameUIManager>.Instance as GameUIManager;
        // Without the UI manager the method ends here, so no callbacks are bound and _isCanStart
        // stays false, which keeps DelayEnterGame waiting.
        if (_gameUi == null)
        {
            return;
        }
        _gameUi.ShowJoinGameLoading(false);
        _gameUi.InitUI();

        // Each UI event is bound to its handler; the handlers use _gameUi, which is why binding
        // comes after the null check.
        EventManager.Instance.Set(CustomEvent.CHANGE_DESK, ChangeDeskCallback);
        EventManager.Instance.Set(CustomEvent.CONTINUE, ContinueCallback);
        EventManager.Instance.Set(CustomEvent.QUIT_GAME, GameQuitCallback);
        EventManager.Instance.Set(CustomEvent.SHOP, GameShopCallback);
        EventManager.Instance.Set(CustomEvent.CARD_PLAY, CardPlayCallback);
        EventManager.Instance.Set(CustomEvent.CARD_UNPLAY, CardUnPlayCallback);
        EventManager.Instance.Set(CustomEvent.LANDLORD_ROB, LandholderRobCallback);
        EventManager.Instance.Set(CustomEvent.LANDLORD_UNROB, LandholderUnRobCallback);
        EventManager.Instance.Set(CustomEvent.LANDLORD_ASK, LandholderAskCallback);
        EventManager.Instance.Set(CustomEvent.LANDLORD_UNASK, LandholderUnAskCallback);
        EventManager.Instance.Set(CustomEvent.TUOGUAN, TuoguanCallback);
        EventManager.Instance.Set(CustomEvent.UNTUOGUAN, UnTuoguanCallback);
        EventManager.Instance.Set(CustomEvent.ADVISE, AdviseCallback);
        EventManager.Instance.Set(CustomEvent.CARD_SHOW, CardShowCallback);
        EventManager.Instance.Set(CustomEvent.RATE_DOUBLE, RateDoubleCallback);
        EventManager.Instance.Set(CustomEvent.RATE_UNDOUBLE, RateUnDoubleCallback);
        EventManager.Instance.Set(CustomEvent.QUICK_START, QuickStartCallback);
        EventManager.Instance.Set(CustomEvent.GAME_QUIT_IMMEDIATE, GameQuitImmediateCallback);
        EventManager.Instance.Set(CustomEvent.CHEST_ACTIVE, ChestActiveCallback);
        EventManager.Instance.Set(CustomEvent.CHONGXUAN, ChongxuanCallback);

        _isCanStart = true;


        // Adds the default-font component to this object at startup.
        gameObject.AddComponent<AssignDefaultFont>();

        ChatDataManager_10003300.Instance.LoadChatMessageConfigXML();
    }

    /// <summary>
    /// Lowers every raised card and, during play, disables the first-play and follow buttons, since
    /// nothing is selected after the reset.
    /// </summary>
    private void ChongxuanCallback(object sender, EventArgs e)
    {
        _gameUi.ResetAllCardYPosition(0);
        if (IsBeginPlay)
        {
            if (isFirstNTPutCard == true)
            {
                _gameUi.SetFunFirstCardStatus(false);
            }
            else
            {
                _gameUi.SetFunsPutCardStatus(false);
            }
            // This second check runs after the first, so when the local player's own play is on
            // top (iBigOutCardStation 0) the first-play buttons are the ones set last.
            if (iBigOutCardStation == 0)
            {
                _gameUi.SetFunFirstCardStatus(false);
            }
            else
            {
                _gameUi.SetFunsPutCardStatus(false);
            }
        }
    }

    /// <summary>
    /// 自动出牌逻辑
    /// </summary>
    public void AutoOutCard(bool isShowCover = true)
    {
        // Plays the local turn without input: the cancel-auto button follows isShowCover, a play
        // is computed, removed from the hand and drawn, or a pass is shown, and the result is sent
        // as an OutCardStruct. Used by timeouts, auto mode and the AUTO echo.
        if (isShowCover)
        {
            _gameUi.ShowBtnCancelAuto();
        }
        else
        {
            _gameUi.HideBtnCancelAuto();
        }
        Game_10306600.OutCardStruct OutCardMsg = new Game_10306600.OutCardStruct(0);
        // A play is computed only when the local player's own play is on top, in auto mode, or
        // when bLastOneCard is set; otherwise iCardCount stays 0 and the turn is sent as a pass.
        if (iBigOutCardStation == 0 || IsAutoOutCard[0] || bLastOneCard == true)
        {
            // The last argument tells the logic whether there is nothing to beat.
            CUpGradeGameLogic.AutoOutCard(UserCard.Card[0].data, UserCard.CardNum[0],
                cbBigCard, cbBigCardCount,
                OutCardMsg.iCardList, ref OutCardMsg.iCardCount, cbBigCardCount == 0);
        }
        //出牌
        if (OutCardMsg.iCardCount > 0)
        {
            // The shape drives the animation and sound; iCardList[0] % 16 passes the low four bits
            // of the first card byte to the sound.
            int iCardShape = CUpGradeGameLogic.GetCardShape(OutCardMsg.iCardList,
                OutCardMsg.iCardCount, false);
            _gameUi.PlayAnimate(iCardShape, 0);
            _gameUi.PlayCardSound(0, iCardShape, (byte)(OutCardMsg.iCardList[0] % 16), ref iTrunCount);
            _gameUi.UpdateUserPutCard(0, OutCardMsg.iCardList, OutCardMsg.iCardCount, true);
            // RemoveCard works with the count from before the play, so CardNum is reduced only
            // afterwards: playing 2 of 17 cards scans 17 slots and leaves 15.
            CUpGradeGameLogic.RemoveCard(OutCardMsg.iCardList, OutCardMsg.iCardCount,
                UserCard.Card[0].data, UserCard.CardNum[0]);
            UserCard.CardNum[0] -= (byte)OutCardMsg.iCardCount;
            _gameUi.UpdateUserCard(0, UserCard.Card[0].data, UserCard.CardNum[0], true);
        }
        else //不可以出牌
        {
            _gameUi.PlayerGroups[0].ShowOrHideActiveSign(true, "UI_Game_Pass");
            _gameUi.PlaySoundUnPlay(_gameUi.PlayerGroups[0].UserSex);
        }
        // Hides all buttons and stops the clock before sending, so the turn UI ends whether a play
        // or a pass was chosen.
        CloseFunStatus();

        // Serialized length minus the unused slots of iCardList; the copy keeps the first
        // iSendCount bytes of the struct image, so the trimmed bytes come off its end. Playing 3
        // cards drops iCardList.Length - 3 bytes, and a pass drops the whole list.
        int iSendCount = DataParse.GetStructLength<OutCardStruct>() -
                         (OutCardMsg.iCardList.Length - OutCardMsg.iCardCount);
        byte[] sendBuffer = new byte[iSendCount];
        byte[] pBuffer = DataParse.StructToBytes(OutCardMsg);
        DataParse.MemCpy(sendBuffer, pBuffer, 0, 0, iSendCount);
        // The landlord mark is redrawn on the changed hand.
        _gameUi.UpdateCardTag(iNtPeople);
        _gameUi.ResetAllCardYPosition(0);
        SendGameData(sendBuffer, 180, (int)MsgID.SEND_CARD_MSG);
    }

    /// <summary>
    /// 关闭按钮状态
    /// </summary>
    public void CloseFunStatus()
    {
        // Hides every action button and tip and stops the turn clock; each action callback calls
        // it before sending its choice.
        _gameUi.HideAllBtnFun();
        _gameUi.HideGameObjectTips();
        _gameUi.HideBtnUnRobLandholder();
        _gameUi.HideBtnRobLandholder();
        _gameUi.HideBtnCallLandholder();
        _gameUi.HideBtnUnCallLandholder();
        _gameUi.HideBtnBeginTip();
        _gameUi.HideBtnShowCard();
        _gameUi.HideBtnDouble();
        _gameUi.HideBtnUnDouble();
        _gameUi.StopClock();
        _gameUi.HideBtnBeginTip();
    }

    private void ChangeDeskCallback(object sender, EventArgs e)
    {
        // Changing desk is handled as quitting the game.
        GameBase_QuitGame();
    }

    private void ContinueCallback(object sender, EventArgs e)
    {
        // Clears the middle of the table, then sends the agree message that readies the player for
        // the next round.
        _gameUi.ResetAllMiddleUI();
        CloseFunStatus();
        _gameUi.PlaySoundGameBg();
        SendGameData(180, (int)TableMsgType.ASS_GM_AGREE_GAME);
    }

    private void GameQuitCallback(object sender, EventArgs e)
    {
        // Quitting is refused while a game is running; otherwise a confirmation dialog calls
        // GameBase_QuitGame.
        if (IsGameBegin)
        {
            TSingleton<UIManager>.Instance.ShowNoteMessage("已开始，无法退出", 0.5f);
            return;
        }
        else
        {
            TSingleton<UIManager>.Instance.ShowNotifyMessage("是否确定退出游戏？", GameBase_QuitGame, false);
        }
    }

    private void GameShopCallback(object sender, EventArgs e)
    {
        // Opens the pay page in a web view, passing the player's login ID as the userName query
        // parameter.
        JavaManager_100003300.Instance.StartWebView(ConfigInfo.WEB_SERVER_URL + "/pay/?userName=" + MyUserInfo.szLoginID);
    }

    /// <summary>
    /// Play button: reads the raised cards, checks them against cbBigCard and the hand, and on
    /// success removes them, redraws, and sends them. An empty or illegal selection is only shown
    /// as a pass locally and nothing is sent.
    /// </summary>
    private void CardPlayCallback(object sender, EventArgs e)
    {
        // A manual play resets the consecutive-timeout counter used by ChangeCountUnPlayTimeOut.
        CancelUnPlayTimeOut();
        _gameUi.CancelInvokeStopSoundClock();
        CloseFunStatus();
        Game_10306600.OutCardStruct OutCardMsg = new Game_10306600.OutCardStruct(0);
        // GetUpCardList fills iCardList with the raised cards and returns how many there are.
        OutCardMsg.iCardCount = _gameUi.GetUpCardList(0, OutCardMsg.iCardList);
        bool bCanOutCard = CUpGradeGameLogic.CanOutCard(OutCardMsg.iCardList,
            OutCardMsg.iCardCount, cbBigCard, cbBigCardCount, UserCard.Card[0].data,
            UserCard.CardNum[0], cbBigCardCount == 0);
        //出牌
        if (OutCardMsg.iCardCount > 0 && bCanOutCard)
        {
            _gameUi.UpdateUserPutCard(0, OutCardMsg.iCardList, OutCardMsg.iCardCount, true);
            CUpGradeGameLogic.RemoveCard(OutCardMsg.iCardList, OutCardMsg.iCardCount, UserCard.Card[0].data,
                UserCard.CardNum[0]);
            UserCard.CardNum[0] -= (byte)OutCardMsg.iCardCount;
            // The hand is sorted again after removal so the redraw shows it in order.
            CUpGradeGameLogic.SortCard(UserCard.Card[0].data, null, UserCard.CardNum[0]);
            _gameUi.UpdateUserCard(0, UserCard.Card[0].data, UserCard.CardNum[0], true);
            int iCardShape = CUpGradeGameLogic.GetCardShape(OutCardMsg.iCardList, OutCardMsg.iCardCount, false);
            _gameUi.PlayAnimate(iCardShape, 0);
            _gameUi.PlayCardSound(0, iCardShape, (byte)(OutCardMsg.iCardList[0] % 16), ref iTrunCount);

            // Card counts are refreshed for every slot, not just the local one.
            for (int i = 0; i < UserCard.CardNum.Length; ++i)
            {
                _gameUi.UpdateUserCardNum(i, UserCard.CardNum[i]);
            }

            int iSendCount = DataParse.GetStructLength<OutCardStruct>() -
                             (OutCardMsg.iCardList.Length - OutCardMsg.iCardCount);
            byte[] sendBuffer = new byte[iSendCount];
            byte[] pBuffer = DataParse.StructToBytes(OutCardMsg);
            DataParse.MemCpy(sendBuffer, pBuffer, 0, 0, iSendCount);
            // Same trimmed send as in AutoOutCard: only iCardCount card bytes of the list go out.
            SendGameData(sendBuffer, 180, (int)MsgID.SEND_CARD_MSG);
        }
        //不可以出牌
        else
        {
            // Only the local display changes in this branch; no message is sent.
            if (_gameUi.PlayerGroups[0] != null)
            {
                _gameUi.PlayerGroups[0].ShowOrHideAllPutCards(false);
                _gameUi.PlayerGroups[0].ShowOrHideActiveSign(true, "UI_Game_Pass");
                _gameUi.PlaySoundUnPlay(_gameUi.PlayerGroups[0].UserSex);
            }
        }
        _gameUi.ResetAllCardYPosition(0);
    }

    /// <summary>
    /// Pass button and pass timeout: shows the pass locally and sends an OutCardStruct with zero
    /// cards, which trims the whole card list from the message. Unlike CardPlayCallback it does not
    /// reset the timeout counter, so timeouts that end in a pass still count toward auto-play.
    /// </summary>
    private void CardUnPlayCallback(object sender, EventArgs e)
    {
        _gameUi.CancelInvokeStopSoundClock();
        CloseFunStatus();
        if (_gameUi.PlayerGroups[0] != null)
        {
            _gameUi.PlayerGroups[0].ShowOrHideAllPutCards(false);
            _gameUi.PlayerGroups[0].ShowOrHideActiveSign(true, "UI_Game_Pass");
            _gameUi.PlaySoundUnPlay(_gameUi.PlayerGroups[0].UserSex);
        }
        Game_10306600.OutCardStruct OutCardMsg = new Game_10306600.OutCardStruct(0);
        OutCardMsg.iCardCount = 0;
        int iSendCount = DataParse.GetStructLength<OutCardStruct>() -
                         (OutCardMsg.iCardList.Length - OutCardMsg.iCardCount);
        byte[] sendBuffer = new byte[iSendCount];
        byte[] pBuffer = DataParse.StructToBytes(OutCardMsg);
        DataParse.MemCpy(sendBuffer, pBuffer, 0, 0, iSendCount);
        bCloseCue = false;
        SendGameData(sendBuffer, 180, (int)MsgID.SEND_CARD_MSG);
    }

    /// <summary>
    /// Sends a rob choice with iValue 1 for the local seat; PlayMultipleFun runs only when robbing,
    /// not when declining.
    /// </summary>
    private void LandholderRobCallback(object sender, EventArgs e)
    {
        CloseFunStatus();
        _gameUi.CancelInvokeStopSoundClock();
        if (_gameUi.PlayerGroups[0] != null)
        {
            _gameUi.PlayerGroups[0].ShowOrHideActiveSign(true, "UI_Game_Rob");
            _gameUi.PlaySoundRobNT(_gameUi.PlayerGroups[0].UserSex);
        }
        RobNTStruct RobNTRes = new RobNTStruct();
        RobNTRes.bDeskStation = (byte)MyUserInfo.iDeskStation;
        RobNTRes.iValue = 1;
        SendGameData(RobNTRes, 180, (int)MsgID.ROB_TIME_MSG);//抢庄消息
        _gameUi.PlayMultipleFun();
    }

    /// <summary>
    /// Sends a rob choice with iValue 0; also the expiry action of the rob clock in ROB_TIME_MSG
    /// and in the rob phase of SetGameStation.
    /// </summary>
    private void LandholderUnRobCallback(object sender, EventArgs e)
    {
        CloseFunStatus();
        _gameUi.CancelInvokeStopSoundClock();
        if (_gameUi.PlayerGroups[0] != null)
        {
            _gameUi.PlayerGroups[0].ShowOrHideActiveSign(true, "UI_Game_Unrob");
            _gameUi.PlaySoundUnRobNT(_gameUi.PlayerGroups[0].UserSex);
        }
        RobNTStruct RobNTRes = new RobNTStruct();
        RobNTRes.bDeskStation = (byte)MyUserInfo.iDeskStation;
        RobNTRes.iValue = 0;
        SendGameData(RobNTRes, 180, (int)MsgID.ROB_TIME_MSG);//抢庄消息
    }

    /// <summary>
    /// Call button: sends a CallScoreStruct for the local seat with flag 0 and the value set below.
    /// </summary>
    private void LandholderAskCallback(object sender, EventArgs e)
    {
        CloseFunStatus();
        _gameUi.CancelInvokeStopSoundClock();
        if (_gameUi.PlayerGroups[0] != null)
        {
            _gameUi.PlayerGroups[0].ShowOrHideActiveSign(true, "UI_Game_Call");
            _gameUi.PlaySoundCallNT(_gameUi.PlayerGroups[0].UserSex);
        }
        CallScoreStruct CallScoreRes = new CallScoreStruct();
        CallScoreRes.bCallScoreflag = 0;
        CallScoreRes.bDeskStation = (byte)MyUserInfo.iDeskStation;
        CallScoreRes.iValue = (byte)(3);//叫三分，没叫则为0被不会触发该消息
        SendGameData(CallScoreRes, 180, (int)MsgID.QIANG_MSG);//叫三分消息
    }

    /// <summary>
    /// Decline button: sends value 0; the call clock in QIANG_MSG and in the call phase of
    /// SetGameStation runs it when time is up, which is why it is public and accepts null
    /// arguments.
    /// </summary>
    public void LandholderUnAskCallback(object sender, EventArgs e)
    {
        CloseFunStatus();
        _gameUi.CancelInvokeStopSoundClock();
        if (_gameUi.PlayerGroups[0] != null)
        {
            _gameUi.PlayerGroups[0].ShowOrHideActiveSign(true, "UI_Game_UnCall");
            _gameUi.PlaySoundUnCallNT(_gameUi.PlayerGroups[0].UserSex);
        }
        CallScoreStruct CallScoreRes = new CallScoreStruct();
        CallScoreRes.bCallScoreflag = 0;
        CallScoreRes.bDeskStation = (byte)MyUserInfo.iDeskStation;
        CallScoreRes.iValue = 0;//叫分，没叫则为0被不会触发该消息
        SendGameData(CallScoreRes, 180, (int)MsgID.QIANG_MSG);//叫三分消息
    }

    /// <summary>
    /// Ignored until play has begun; then it sets the local auto flag at once, locks card hits and
    /// asks the server for auto-play.
    /// </summary>
    public void TuoguanCallback(object sender, EventArgs e)
    {
        if (IsBeginPlay)
        {
            CloseFunStatus();
            IsAutoOutCard[0] = true;
            _gameUi.PlayerGroups[0].SetIsCanHit(false);
            _gameUi.ShowBtnCancelAuto();
            AutoStruct AutoRes = new AutoStruct();
            AutoRes.bAuto = 1;//tuoguan
            SendGameData(AutoRes, 180, (int)MsgID.AUTO);//托管消息
        }
    }

    /// <summary>
    /// Works at any time, unlike TuoguanCallback; resets the timeout counter, so three new timeouts
    /// are needed before auto-play is requested again.
    /// </summary>
    public void UnTuoguanCallback(object sender, EventArgs e)
    {
        CancelUnPlayTimeOut();
        CloseFunStatus();
        _gameUi.HideBtnCancelAuto();
        _gameUi.PlayerGroups[0].SetIsCanHit(true);
        IsAutoOutCard[0] = false;
        iOverOutCardCount = 0;
        AutoStruct AutoRes = new AutoStruct();
        AutoRes.bAuto = 0;//untuoguan
        SendGameData(AutoRes, 180, (int)MsgID.AUTO);//托管消息
    }

    /// <summary>
    /// Cycles through mTipCardsList: from -1 the presses show tips 0, 1, 2 and then 0 again for a
    /// list of three. With no tips, which is also the case when there is no play to beat, it passes
    /// for the player and sends a zero-card play.
    /// </summary>
    public void AdviseCallback(object sender, EventArgs e)
    {
        if (mTipCardsList.Count > 0)
        {
            mnCurrentTipCardsIndex++;
            // The modulo keeps the index in range: with 3 tips, index 2 plus one wraps to 0.
            mnCurrentTipCardsIndex %= mTipCardsList.Count;

            _gameUi.PlayerGroups[0].SetCardUp(mTipCardsList[mnCurrentTipCardsIndex].byCard);
            _gameUi.SetFunsPutCardStatus(true);
        }
        else
        {
            _gameUi.HideAllBtnFun();
            _gameUi.StopClock();
            _gameUi.PlayerGroups[0].ShowOrHideActiveSign(true, "UI_Game_Pass");
            _gameUi.PlaySoundUnPlay(_gameUi.PlayerGroups[0].UserSex);

            Game_10306600.OutCardStruct OutCard = new Game_10306600.OutCardStruct(0);
            OutCard.iCardCount = 0;
            int iSendCount = DataParse.GetStructLength<OutCardStruct>() -
                             (OutCard.iCardList.Length - OutCard.iCardCount);
            byte[] sendBuffer = new byte[iSendCount];
            byte[] pBuffer = DataParse.StructToBytes(OutCard);
            DataParse.MemCpy(sendBuffer, pBuffer, 0, 0, iSendCount);

            SendGameData(sendBuffer, 180, (int)MsgID.SEND_CARD_MSG);
            _gameUi.ResetAllCardYPosition(0);
        }
    }

    public void CardShowCallback(object sender, EventArgs e)
    {
        // The value is read from the UI before CloseFunStatus hides the buttons.
        int iCurCardValue = _gameUi.GetCurShowCardValue();
        CloseFunStatus();
        if (_gameUi.PlayerGroups[0] != null)
        {
            _gameUi.PlaySoundShowCard(_gameUi.PlayerGroups[0].UserSex);
        }
        // Sends the chosen show-card value for the local seat.
        ShowCardStruct ShowCardRes = new ShowCardStruct(0);
        ShowCardRes.bDeskStation = (byte)MyUserInfo.iDeskStation;
        ShowCardRes.iValue = iCurCardValue;
        SendGameData(ShowCardRes, 180, (int)MsgID.SHOW_MSG);//开枪消息
    }

    /// <summary>
    /// Sends bDouble 1 for the local seat; RateUnDoubleCallback sends 0 and is also the default
    /// action when a double clock runs out.
    /// </summary>
    public void RateDoubleCallback(object sender, EventArgs e)
    {
        CloseFunStatus();
        _gameUi.CancelInvokeStopSoundClock();
        if (_gameUi.PlayerGroups[0] != null)
        {
            _gameUi.PlayerGroups[0].ShowOrHideActiveSign(true, "UI_Game_Jia");
            _gameUi.PlaySoundDouble(_gameUi.PlayerGroups[0].UserSex);
        }
        SendGameData(new tagDouble()
        {
            bDouble = 1,
            nDeskStation = (byte)MyUserInfo.iDeskStation
        }, 180, (int)MsgID.DOUBLE_MSG);
    }

    public void RateUnDoubleCallback(object sender, EventArgs e)
    {
        CloseFunStatus();
        _gameUi.CancelInvokeStopSoundClock();
        if (_gameUi.PlayerGroups[0] != null)
        {
            _gameUi.PlayerGroups[0].ShowOrHideActiveSign(true, "UI_Game_Bujia");
            _gameUi.PlaySoundUnDouble(_gameUi.PlayerGroups[0].UserSex);
        }
        SendGameData(new tagDouble()
        {
            bDouble = 0,
            nDeskStation = (byte)MyUserInfo.iDeskStation
        }, 180, (int)MsgID.DOUBLE_MSG);
    }

    public void QuickStartCallback(object sender, EventArgs e)
    {
        // Shows the quick-start button and hides the join loading screen.
        _gameUi.ShowBtnQuickStart();
        _gameUi.ShowJoinGameLoading(false);
    }

    private void GameQuitImmediateCallback(object sender, EventArgs e)
    {
        // Quits without the confirmation that GameQuitCallback shows.
        GameBase_QuitGame();
    }

    private void ChestActiveCallback(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// 初始化游戏逻辑数据
    /// </summary>
    public void InitGameData()
    {
        // Arrays are allocated only when missing or shorter than needed, so later calls reuse and
        // clear the same arrays.
        if (IsShowCard == null || IsShowCard.Length < 3) IsShowCard = new bool[3];
        if (IsAutoOutCard == null || IsAutoOutCard.Length < 3) IsAutoOutCard = new bool[3];
        // cbBigCard gets TimeWaitToLeave (20) bytes, the same size the tip and hint buffers use.
        if (cbBigCard == null || cbBigCard.Length < TimeWaitToLeave) cbBigCard = new byte[TimeWaitToLeave];

        for (int i = 0; i < UserCard.Card.Length; ++i)
        {
            // Clears the first 45 bytes of each hand buffer, so each data array must hold at least
            // 45 bytes.
            Array.Clear(UserCard.Card[i].data, 0, 45);
            UserCard.CardNum[i] = 0;
        }
        Array.Clear(IsShowCard, 0, 3);
        Array.Clear(IsAutoOutCard, 0, 3);
        cbBigCardCount = 0;
        Array.Clear(cbBigCard, 0, TimeWaitToLeave);
        iNowOutCardPeople = 0;
        iBigOutCardStation = 0;
        iNtPeople = 0;
        SendCardIndex = 0;
        // Multiplier parts return to neutral values (factors 1, exponents 0), so UpdateMulDisplay
        // then yields only the room base point.
        iTotalMultiple = 1;

        cbResShowCardMul = 1;
        cbBkCardMul = 1;
        cbRobMul = 0;
        cbBombMul = 0;
        cbChunTian = 0;
        iSTaskMul = 1;

        iOverOutCardCount = 0;
        // Assigned through the property, so player labels are refreshed as part of the reset.
        IsGameBegin = false;
        IsBeginPlay = false;
        bLastOneCard = false;
        bCloseCue = false;
        _iBombCount = 0;
    }

    /// <summary>
    /// Resets the round data and clears the three view slots and the shared widgets; runs at game
    /// begin, on READY_RES_MSG, when the local player is seated and in the waiting stations.
    /// </summary>
    public void ReStartGameInitUI()
    {
        InitGameData();
        _gameUi.HideAllBtnFun();
        _gameUi.HideBtnCancelAuto();
        _gameUi.ShowBatteryAndTime();
        _gameUi.StopClock();
        _gameUi.UpdateTask(false, string.Empty, 1);
        // Walks exactly three slots, so PlayerGroups must hold at least three entries.
        for (int i = 0; i < 3; ++i)
        {
            _gameUi.UpdateUserPutCard(i, null, 0, false);
            _gameUi.UpdateUserCard(i, null, 0, false);
            _gameUi.UpdateUserCardNum(i, 0);
            _gameUi.UpdateTuoguanFlag(i, false);
            _gameUi.ShowOrHideDoubleSign(i, false);
            _gameUi.PlayerGroups[i].ShowOrHideActiveSign(false, string.Empty);
        }
        _gameUi.UpdateTips(string.Empty, false, 2);
        // Runs after InitGameData reset the parts, so the display falls back to the room base
        // point.
        UpdateMulDisplay();
        _gameUi.PlaySoundStart();
        _gameUi.UpdateShowCardBarProgress(0);
        _gameUi.HideJoinGameLoading();
        _gameUi.HidePlayerGroupsReadyTishi();
        _gameUi.HideDiZhuTag();
        _gameUi.DisableBtnAuto();
    }

    /// <summary>
    /// Consecutive local turn timeouts; reset by CancelUnPlayTimeOut on a manual play, at the start
    /// of play and when auto-play is cancelled.
    /// </summary>
    private byte _countUnPlayCard = 0;

    /// <summary>
    /// Counts one timeout and reports whether the limit was hit. With the limit at 3, the first and
    /// second timeouts return false and the caller plays or passes for the player; the third sends
    /// an auto-play request and returns true, so the caller does nothing more and the AUTO reply
    /// plays the turn if it is still the local player's.
    /// </summary>
    public bool ChangeCountUnPlayTimeOut()
    {
        _countUnPlayCard++;
        Debug.Log("_countUnPlayCard=" + _countUnPlayCard);
        // Using >= keeps sending the request on every further timeout until the counter is reset.
        if (_countUnPlayCard >= CountUnPlayCardTime)
        {
            AutoStruct AutoRes = new AutoStruct();
            AutoRes.bAuto = 1; //tuoguan
            SendGameData(AutoRes, 180, (int) MsgID.AUTO); //托管消息
            return true;
        }
        return false;
    }

    /// <summary>
    /// Clears the consecutive-timeout count after an action by the player.
    /// </summary>
    public void CancelUnPlayTimeOut()
    {
        Debug.Log("CancelUnPlayTimeOut=");
        _countUnPlayCard = 0;
    }
    #region 处理网络数据

    /// <summary>
    /// Dispatches each server message by dwAssistantID. Each case parses mainMsg into the struct
    /// for that ID with DataParse.BytesToStruct and turns seat numbers into view slots before
    /// touching per-player state. Some IDs are accepted and ignored.
    /// </summary>
    public override void HandleData(NetMessageHead headStruct, byte[] mainMsg)
    {
        switch (headStruct.dwAssistantID)
        {
            case (uint)TableMsgType.ASS_GM_GAME_STATION:
                {
                    // The station message ends the loading screens and rebuilds state through
                    // SetGameStation.
                    GameBase_HideGameLoadingScene();
                    _gameUi.HideJoinGameLoading();
                    SetGameStation(mainMsg);
                }
                break;
            case (uint)TableMsgType.ASS_GM_AGREE_GAME:
                {
                    // Shows the ready mark of the agreeing seat and resets the multiplier display
                    // to 1.
                    MSG_GR_R_UserAgree msg = DataParse.BytesToStruct<MSG_GR_R_UserAgree>(mainMsg, null);
                    Action_UserAgree(msg);

                    _gameUi.UpdateMulDisplay(1);
                }
                break;
            case (uint)MsgID.BEGIN_MSG://ASS_GAME_BEGIN
                {
                    // Game begin: the task text and its multiplier come from the begin message.
                    BeginUpgradeStruct BeginMsg = DataParse.BytesToStruct<BeginUpgradeStruct>(mainMsg, null);
                    Debug.Log("游戏开始");
                    // IsGameBegin is set after this call because InitGameData inside it sets the
                    // flag back to false.
                    ReStartGameInitUI();//游戏开始
                    IsGameBegin = true;
                    _gameUi.UpdateTask(true, CommonManager.ByteArrayToString(BeginMsg.szTaskInfo), BeginMsg.iTaskMul);
                }
                break;
            case (uint)MsgID.SEND_ALL_MSG://发牌
                {
                    // Deal: all hands arrive packed one after another in iUserCardList, with one
                    // count per seat in iUserCardCount.
                    SendAllStruct SendAllMsg = DataParse.BytesToStruct<SendAllStruct>(mainMsg, null);
                    _gameUi.HideJoinGameLoading();

                    // Offsets build up across seats: with counts 17, 17 and 17, seat 0 reads bytes
                    // 0 to 16, seat 1 bytes 17 to 33 and seat 2 bytes 34 to 50.
                    int offset = 0;
                    for (int i = 0; i < _gameUi.PlayerGroups.Length; ++i)
                    {
                        _gameUi.PlayerGroups[i].ShowOrHideReadyTishi(false);
                        if (_gameUi.PlayerGroups[i].gameObject.activeInHierarchy)
                        {
                            // Seat to view slot: with the local seat at 2, seat 2 maps to (3 - 2 +
                            // 2) % 3 = 0, seat 1 to 1 and seat 0 to 2.
                            int iIndex = GetPlayerDirectionView_ddz(i);
                            int iCardCount = SendAllMsg.iUserCardCount[i];
                            byte[] tempBuffer = new byte[iCardCount];
                            DataParse.MemCpy(tempBuffer, SendAllMsg.iUserCardList, 0, offset, iCardCount);
                            offset += iCardCount;
                            // Each hand is sorted before it is stored so every later draw and
                            // check sees it in order.
                            CUpGradeGameLogic.SortCard(tempBuffer, null, (byte) iCardCount);
                            UserCard.CardNum[iIndex] = (byte) iCardCount;
                            Array.Copy(tempBuffer, UserCard.Card[iIndex].data, iCardCount);
                            // The local hand is revealed card by card by SendUserAllCard, with
                            // card hits locked during the deal.
                            if (iIndex == 0)
                            {
                                _gameUi.PlayerGroups[0].SetIsCanHit(false);
                                SendUserAllCard();
                            }
                            // These run once per active group; SendCard hides the show-card button
                            // and stops the deal animation when the deal is over.
                            _gameUi.ShowBtnShowCard();
                            _gameUi.PlayAnimFaPai();
                        }
                    }
                }
                break;
            case (uint)MsgID.BACK_DATA_MSG://发底牌又称暗牌
                break;
            case (uint)MsgID.WAIT_ROB_MSG:
                break;
            case (uint) MsgID.QIANG_MSG: //叫分消息
            {
                // Call turn: card hits are enabled and the call marker is shown for every caller.
                _gameUi.PlayerGroups[0].SetIsCanHit(true);
                _gameUi.ShowQiangDiZhuTag();
                CallScoreStruct CallScoreMsg = DataParse.BytesToStruct<CallScoreStruct>(mainMsg, null);
                int iPeopleForCallScore = GetPlayerDirectionView_ddz(CallScoreMsg.bDeskStation);

                // Only a local caller gets the call and decline buttons, and only the local clock
                // has an expiry action: declining after nCallScoreTime seconds. Other callers get
                // a clock without action.
                if (iPeopleForCallScore == 0)
                {
                    _gameUi.SetBtnShowPostionLeft(new UIButton[]
                    {
                        _gameUi.BtnUnCall
                    });

                    _gameUi.SetBtnShowPostionRight(new UIButton[]
                    {
                        _gameUi.BtnCall
                    });
                    _gameUi.StartClock(nCallScoreTime, () => { LandholderUnAskCallback(null, null); },
                        iPeopleForCallScore);
                }
                else
                {
                    _gameUi.StartClock(nCallScoreTime, null, iPeopleForCallScore);
                }
                break;
            }
            case (uint) MsgID.CALL_SCORE_MSG: //叫分结果
            {
                // Call result: the clock stops; for the local seat only the buttons are hidden,
                // since its sign and sound were shown when the button was pressed.
                CallScoreStruct msg = DataParse.BytesToStruct<CallScoreStruct>(mainMsg, null);
                _gameUi.StopClock();
                int iPeople = GetPlayerDirectionView_ddz(msg.bDeskStation);
                if (iPeople == 0)
                {
                    _gameUi.HideBtnCallLandholder();
                    _gameUi.HideBtnUnCallLandholder();
                }
                else
                {
                    // For other seats a positive iValue shows the call sign and sound, and 0 shows
                    // the decline sign.
                    if (msg.iValue > 0)
                    {
                        _gameUi.PlaySoundCallNT(_gameUi.PlayerGroups[iPeople].UserSex);
                        _gameUi.PlayerGroups[iPeople].ShowOrHideActiveSign(true, "UI_Game_Call");
                    }
                    else
                    {
                        _gameUi.PlaySoundUnCallNT(_gameUi.PlayerGroups[iPeople].UserSex);
                        _gameUi.PlayerGroups[iPeople].ShowOrHideActiveSign(true, "UI_Game_UnCall");
                    }
                }
                break;
            }
            case (uint) MsgID.CALL_SCORE_REQUEST: //下轮叫分会发个该消息过来
            {
                CallScoreStruct CallScoreMsg = DataParse.BytesToStruct<CallScoreStruct>(mainMsg, null);
                // Clears the signs of the previous call round.
                _gameUi.HideActiveSign();
                int iPeople = GetPlayerDirectionView_ddz(CallScoreMsg.bDeskStation);
                break;
            }
            case (uint) MsgID.READY_RES_MSG:
                // Clears the table for a new hand and resets the turn sound counter.
                Debug.Log("等待同意设置");
                IsGameBegin = true;
                iTrunCount = 0;
                ReStartGameInitUI();
                break;
            case (uint) MsgID.ROB_TIME_MSG: //抢庄
            {
                // Rob turn: same pattern as calling, with TimeRubLandLord seconds and declining to
                // rob as the local expiry action.
                RobNTStruct RobTimeMsg = DataParse.BytesToStruct<RobNTStruct>(mainMsg, null);
                int iPeopleForRobNT = GetPlayerDirectionView_ddz(RobTimeMsg.bDeskStation);
                if (iPeopleForRobNT == 0)
                {
                    _gameUi.SetBtnShowPostionRight(new UIButton[]
                    {
                        _gameUi.BtnRob
                    });
                    _gameUi.SetBtnShowPostionLeft(new UIButton[]
                    {
                        _gameUi.BtnUnRob
                    });
                    _gameUi.StartClock(TimeRubLandLord, () => { LandholderUnRobCallback(null, null); }, iPeopleForRobNT);
                }
                else
                {
                    _gameUi.StartClock(TimeRubLandLord, null, iPeopleForRobNT);
                }
            }
                break;
            case (uint)MsgID.RATEALLIN_MSG://抢庄倍率
                {
                    // The rob count becomes an exponent: cbRobNtCnt 2 makes the total four times
                    // larger.
                    AwardPointStruct awardPoint = DataParse.BytesToStruct<AwardPointStruct>(mainMsg, null);
                    cbRobMul = awardPoint.cbRobNtCnt;
                    UpdateMulDisplay();
                    _gameUi.PlayMultipleFun();
                }
                break;
            case (uint)MsgID.ROBNT_MSG://抢庄消息
                {
                    // Rob result: local rob buttons and the clock are always cleared; another
                    // seat's choice is shown by sign and sound.
                    RobNTStruct RobNTResponce = DataParse.BytesToStruct<RobNTStruct>(mainMsg, null);
                    int iRobPeople = GetPlayerDirectionView_ddz(RobNTResponce.bDeskStation);
                    _gameUi.HideBtnRobLandholder();
                    _gameUi.HideBtnUnRobLandholder();
                    _gameUi.StopClock();
                    if (iRobPeople != 0)
                    {
                        if (RobNTResponce.iValue > 0)
                        {
                            _gameUi.PlayerGroups[iRobPeople].ShowOrHideActiveSign(true, "UI_Game_Rob");
                            _gameUi.PlaySoundRobNT(_gameUi.PlayerGroups[iRobPeople].UserSex);
                        }
                        else
                        {
                            _gameUi.PlayerGroups[iRobPeople].ShowOrHideActiveSign(true, "UI_Game_Unrob");
                            _gameUi.PlaySoundUnRobNT(_gameUi.PlayerGroups[iRobPeople].UserSex);
                        }
                    }
                }
                break;
            case (uint) MsgID.UPGRADE_STATION_MSG:
            {
                // Landlord decided: iNtPeople becomes the landlord's view slot and the rob
                // exponent is taken from bRobMul.
                RobNTStruct msg = DataParse.BytesToStruct<RobNTStruct>(mainMsg, null);
                _gameUi.HideActiveSign();
                iNtPeople = GetPlayerDirectionView_ddz(msg.bDeskStation);
                _gameUi.UpdatePlayerStatus(iNtPeople);
                cbRobMul = msg.bRobMul;
                UpdateMulDisplay();

                // Hides the battery and clock widgets.
                _gameUi.HideSldBattery();
                _gameUi.HideLblTimeNow();
            }
                break;
            case (uint)MsgID.BACK_CARD_EX_MSG://底牌发给所有玩家
                {
                    // Back cards dealt to the landlord, sent to every player.
                    bCloseCue = true;
                    BackCardExStruct BackCardMsg = DataParse.BytesToStruct<BackCardExStruct>(mainMsg, null);
                    int iPeople = GetPlayerDirectionView_ddz(BackCardMsg.iGiveBackPeople);
                    // The cards are written after the receiver's current cards only for the local
                    // slot or a shown hand: 17 cards plus 3 fill slots 17 to 19.
                    if (iPeople == 0 || IsShowCard[iPeople])
                    {
                        DataParse.MemCpy(UserCard.Card[iPeople].data, BackCardMsg.iBackCard,
                            UserCard.CardNum[iPeople], 0, BackCardMsg.iBackCardCount);
                    }


                    // The count grows in every case, so hidden hands still show the right number
                    // of cards.
                    UserCard.CardNum[iPeople] += BackCardMsg.iBackCardCount;
                    CUpGradeGameLogic.SortCard(UserCard.Card[iPeople].data, null, UserCard.CardNum[iPeople]);
                    if (iPeople == 0 || IsShowCard[iPeople])
                    {
                        _gameUi.UpdateUserCard(iPeople, UserCard.Card[iPeople].data, UserCard.CardNum[iPeople], true);
                    }
                    if (iPeople == 0)
                    {
                        // Outside auto mode, the first three back cards are raised in the local
                        // hand so the player sees which cards were added.
                        if (!IsAutoOutCard[0])
                        {
                            _gameUi.PlayerGroups[0].SetIsCanHit(true);
                            byte[] byBuffer = new byte[3];
                            Array.Copy(BackCardMsg.iBackCard, byBuffer, 3);
                            _gameUi.PlayerGroups[0].SetCardUp(byBuffer);
                        }
                    }
                    _gameUi.UpdateBackCard(BackCardMsg.iBackCard, BackCardMsg.iBackCardCount);

                    // Two separate mappings: GetBkCardMul gives the factor used in the total,
                    // while the chain below only chooses the label and number passed to
                    // SetBackCardMultiple. Shape codes outside 1 to 7 keep UG_BKCARD_NONE with 1.
                    byte byBackShape = CUpGradeGameLogic.GetBkCardShape(BackCardMsg.iBackCard, BackCardMsg.iBackCardCount);
                    cbBkCardMul = CUpGradeGameLogic.GetBkCardMul(byBackShape);
                    UpdateMulDisplay();

                    BACK_CARD_TYPE type = BACK_CARD_TYPE.UG_BKCARD_NONE;
                    int mulValue = 1;
                    if (byBackShape == 1)
                    {
                        type = BACK_CARD_TYPE.UG_BKCARD_2K;
                        mulValue = 4;
                    }
                    else if (byBackShape == 2)
                    {
                        type = BACK_CARD_TYPE.UG_BKCARD_KING;
                        mulValue = 2;
                    }
                    else if (byBackShape == 3)
                    {
                        type = BACK_CARD_TYPE.UG_BKCARD_DOUBLE;
                        mulValue = 2;
                    }
                    else if (byBackShape == 4)
                    {
                        type = BACK_CARD_TYPE.UG_BKCARD_THREE;
                        mulValue = 3;
                    }
                    else if (byBackShape == 5)
                    {
                        type = BACK_CARD_TYPE.UG_BKCARD_FLUSH;
                        mulValue = 3;
                    }
                    else if (byBackShape == 6)
                    {
                        type = BACK_CARD_TYPE.UG_BKCARD_STRAIGHT;
                        mulValue = 3;
                    }
                    else if (byBackShape == 7)
                    {
                        type = BACK_CARD_TYPE.UG_BKCARD_STRAIGHT_FLUSH;
                        mulValue = 4;
                    }
                    _gameUi.SetBackCardMultiple(type, mulValue);
                    _gameUi.StopClock();
                    // Starts at seat 1, so the counts of the view slots for seats 1 and 2 are
                    // refreshed.
                    for (int i = 1; i < UserCard.CardNum.Length; ++i)
                    {
                        int iIndex = GetPlayerDirectionView_ddz(i);
                        _gameUi.UpdateUserCardNum(iIndex, UserCard.CardNum[iIndex]);
                    }
                    // Redraws the landlord mark on the changed hands.
                    _gameUi.UpdateCardTag(iNtPeople);
                }
                break;
            case (uint)MsgID.SHOW_MSG:////开枪消息
                {
                    ShowCardStruct ShowMsg = DataParse.BytesToStruct<ShowCardStruct>(mainMsg, null);
                }
                break;
            case (uint)MsgID.SHOW_RES_MSG://开枪结果
                {
                    // Show-card result: the multiplier keeps the largest value seen, so with 1
                    // held, a value of 4 raises it to 4 and a later 2 leaves it at 4.
                    ShowCardStruct ShowMsg = DataParse.BytesToStruct<ShowCardStruct>(mainMsg, null);
                    int iPeople = GetPlayerDirectionView_ddz(ShowMsg.bDeskStation);
                    if (ShowMsg.iValue > 0 && ShowMsg.iValue > cbResShowCardMul)
                    {
                        cbResShowCardMul = (byte)ShowMsg.iValue;
                    }
                    UpdateMulDisplay();
                    if (IsGameBegin)
                    {
                        // During a game a shown hand replaces that slot's cards and is marked face
                        // up; only other slots are redrawn, since the local hand is already
                        // visible.
                        if (ShowMsg.iValue > 0)
                        {
                            IsShowCard[iPeople] = true;
                            UserCard.CardNum[iPeople] = ShowMsg.iCardCount;
                            Array.Copy(ShowMsg.iCardList, UserCard.Card[iPeople].data, ShowMsg.iCardCount);
                            CUpGradeGameLogic.SortCard(UserCard.Card[iPeople].data, null,
                                UserCard.CardNum[iPeople]);
                            if (iPeople != 0)
                            {
                                _gameUi.UpdateUserCard(iPeople, UserCard.Card[iPeople].data, UserCard.CardNum[iPeople],
                                    true);
                                _gameUi.PlaySoundShowCard(_gameUi.PlayerGroups[iPeople].UserSex);
                                //显示开枪手牌 但是没有出牌时显示出来
                                if (_gameUi.PlayerGroups[iPeople].IsShowPutCard() == true)
                                {
                                    _gameUi.PlayerGroups[iPeople].SetPlayerHandCardCoverStatus(true);
                                }
                                //其他人没有出牌 显示开枪时牌盖持续显示
                                else
                                {
                                    _gameUi.PlayerGroups[iPeople].SetPlayerHandCardCoverStatus(false);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Before the game has begun, only other seats' shown cards are stored and
                        // IsShowCard is left unchanged.
                        if (iPeople != 0 && ShowMsg.iValue > 0)
                        {
                            UserCard.CardNum[iPeople] = ShowMsg.iCardCount;
                            Array.Copy(ShowMsg.iCardList, UserCard.Card[iPeople].data, ShowMsg.iCardCount);
                            CUpGradeGameLogic.SortCard(UserCard.Card[iPeople].data, null,
                                UserCard.CardNum[iPeople]);
                            _gameUi.PlaySoundShowCard(_gameUi.PlayerGroups[iPeople].UserSex);
                        }
                    }
                }
                break;
            // Card play starts: the flags, the auto button, the turn sound counter and the timeout
            // counter are reset before the first turn is set up.
            case (uint)MsgID.SEND_RESULT_MSG://第一次开始游戏，开始出牌
                Debug.Log("等待同意设置");
                IsGameBegin = true;
                IsBeginPlay = true;
                _gameUi.EnableBtnAuto();
                iTrunCount = 0;
                CancelUnPlayTimeOut();
                {
                    BeginPlayStruct BeginPlayMsg = DataParse.BytesToStruct<BeginPlayStruct>(mainMsg, null);
                    // The first player both leads and is treated as the holder of the top play.
                    int iPeople = GetPlayerDirectionView_ddz(BeginPlayMsg.iOutDeskStation);
                    iNowOutCardPeople = iPeople;
                    iBigOutCardStation = iNowOutCardPeople;
                    bool bTuo = IsAutoOutCard[iNowOutCardPeople];
                    if (iNowOutCardPeople == 0)
                    {
                        // In auto mode the local player plays after a one-second clock; otherwise
                        // the first-play buttons appear and the nThinkTime clock plays for the
                        // player on timeout until the timeout limit is reached.
                        if (bTuo)
                        {
                            _gameUi.HideAllBtnFun();
                            _gameUi.StartClock(1, () => { AutoOutCard(); }, iNowOutCardPeople);
                        }
                        else
                        {
                            isFirstNTPutCard = true;
                            //turn to user outcard  chooses card and sends it via btnPutCard
                            _gameUi.SetFunsPutCardDizhu(true);
                            _gameUi.StartClock(nThinkTime, () =>
                            {
                                bool res = ChangeCountUnPlayTimeOut();
                                if (!res)
                                    AutoOutCard(false);
                            }, iNowOutCardPeople);

                            // The play button is enabled only if the raised cards already form a
                            // legal play.
                            SetFunBtnPutCardStatus();
                        }
                    }
                    else
                    {
                        // Other players' turns only get a clock without action, shorter when that
                        // player is on auto.
                        _gameUi.HideAllBtnFun();
                        if (bTuo)
                        {
                            _gameUi.StartClock(TimeAutoPutCard, null, iNowOutCardPeople);
                        }
                        else
                        {
                            _gameUi.StartClock(nThinkTime, null, iNowOutCardPeople);
                        }
                    }

                    // bShowCard is indexed by seat, so each entry is moved to its view slot.
                    for (int i = 0; i < BeginPlayMsg.bShowCard.Length; ++i)
                    {
                        int iIndex = GetPlayerDirectionView_ddz(i);
                        IsShowCard[iIndex] = (1 == BeginPlayMsg.bShowCard[i]);
                    }

                    // Shown hands of the other two slots are copied whole from cbCard and drawn
                    // face up; the local slot is skipped since its hand is already held. The sort
                    // uses the counts already stored for those slots.
                    for (int i = 0; i < UserCard.Card.Length; ++i)
                    {
                        int iIndex = GetPlayerDirectionView_ddz(i);
                        if (iIndex == 0)
                        {
                            continue;
                        }
                        if (IsShowCard[iIndex])
                        {
                            Array.Copy(BeginPlayMsg.cbCard[i].data, UserCard.Card[iIndex].data,
                                BeginPlayMsg.cbCard[i].data.Length);
                            CUpGradeGameLogic.SortCard(UserCard.Card[iIndex].data, null,
                                UserCard.CardNum[iIndex]);
                            _gameUi.UpdateUserCard(iIndex, UserCard.Card[iIndex].data, UserCard.CardNum[iIndex], true);
                        }
                    }
                }
                break;
            case (uint)MsgID.SEND_CARD_MSG://出牌 client receive out card message
                {
                    // Turn notification: iNextDeskStation names the next player, and iCardList can
                    // carry that player's current hand.
                    var sCardMsg = DataParse.BytesToStruct<OutCardMsg>(mainMsg, null);
                    // A count of 255 is handled apart: the turn goes to the local slot without a
                    // seat lookup, and the method returns before the normal path and tip
                    // generation.
                    if (sCardMsg.iCardCount == 255)
                    {
                        Debug.LogError("msg.iCardCount=" + sCardMsg.iCardCount);
                        iNowOutCardPeople = 0;
                        _gameUi.PlayerGroups[iNowOutCardPeople].ShowOrHideActiveSign(false, string.Empty);
                        if (IsAutoOutCard[iNowOutCardPeople])
                        {
                            _gameUi.HideAllBtnFun();
                            _gameUi.ShowBtnCancelAuto();
                            _gameUi.StartClock(TimeAutoPutCard, () => { AutoOutCard(); }, iNowOutCardPeople);
                        }
                        else
                        {
                            _gameUi.HideBtnCancelAuto();
                            // A trial AutoOutCard into a scratch buffer only decides whether any
                            // legal play exists; nothing is played from it.
                            byte[] byOutCardBuffer = new byte[45];
                            int iOutCardCount = 0;
                            CUpGradeGameLogic.AutoOutCard(UserCard.Card[iNowOutCardPeople].data,
                                UserCard.CardNum[iNowOutCardPeople], cbBigCard, cbBigCardCount,
                                byOutCardBuffer, ref iOutCardCount, cbBigCardCount == 0);
                            // With no legal play only pass is offered, the hand is locked, and
                            // after 5 seconds AutoOutCard(false) sends a pass when it finds no
                            // play.
                            if (iOutCardCount <= 0)
                            {
                                _gameUi.SetFunsPassStatus();
                                _gameUi.PlayerGroups[0].SetIsCanHit(false);
                                _gameUi.UpdateTips("没有大过上家的牌!", true, 5f);

                                _gameUi.StartClock(5, () =>
                                {
                                    AutoOutCard(false);
                                }, iNowOutCardPeople);
                            }
                            else
                            {
                                _gameUi.ResetAllCardYPosition(0);
                                _gameUi.SetFunsPutCardDizhu(true);
                                _gameUi.PlayerGroups[0].SetIsCanHit(true);
                                _gameUi.StartClock(nThinkTime, () =>
                                {
                                    bool res = ChangeCountUnPlayTimeOut();
                                    if (!res)
                                        AutoOutCard(false);
                                }, iNowOutCardPeople);
                            }
                        }
                        return;
                    }
                    // Normal path: the next player's previous play and sign are cleared as their
                    // turn begins.
                    int iPeople = GetPlayerDirectionView_ddz(sCardMsg.iNextDeskStation);
                    iNowOutCardPeople = iPeople;
                    _gameUi.UpdateUserCardNum(iNowOutCardPeople, UserCard.CardNum[iNowOutCardPeople]);
                    _gameUi.UpdateUserPutCard(iNowOutCardPeople, null, 0, false);
                    _gameUi.PlayerGroups[iNowOutCardPeople].ShowOrHideActiveSign(false, string.Empty);
                    //开启自动出牌
                    bool bTuo = IsAutoOutCard[iNowOutCardPeople];
                    // The local player's turn gets buttons, a timeout action and fresh tips; other
                    // slots only get a clock.
                    if (iNowOutCardPeople == 0)
                    {
                        // When the message carries cards, they replace the local hand, so the
                        // server's copy is used for every check that follows.
                        if (sCardMsg.iCardCount > 0)
                        {
                            UserCard.CardNum[0] = sCardMsg.iCardCount;
                            DataParse.MemCpy(UserCard.Card[0].data, sCardMsg.iCardList, 0, 0, sCardMsg.iCardCount);
                        }
                        // In auto mode the turn is played after TimeAutoPutCard seconds with the
                        // cancel-auto button shown.
                        if (bTuo)
                        {
                            _gameUi.HideAllBtnFun();
                            _gameUi.ShowBtnCancelAuto();
                            _gameUi.StartClock(TimeAutoPutCard, () => { AutoOutCard(true); },
                                iNowOutCardPeople);
                        }
                        else
                        {
                            _gameUi.HideBtnCancelAuto();
                            if (sCardMsg.iCardCount > 0)
                            {
                                byte[] byOutCardBuffer = new byte[45];
                                int iOutCardCount = 0;
                                CUpGradeGameLogic.AutoOutCard(UserCard.Card[0].data, UserCard.CardNum[0],
                                    cbBigCard, cbBigCardCount, byOutCardBuffer, ref iOutCardCount,
                                    cbBigCardCount == 0);
                                // No legal play: pass only, hand locked, and after 5 seconds
                                // CardUnPlayCallback sends the pass and hides the buttons.
                                if (iOutCardCount <= 0)
                                {
                                    _gameUi.SetFunsPassStatus();
                                    _gameUi.PlayerGroups[0].SetIsCanHit(false);
                                    _gameUi.UpdateTips("没有大过上家的牌!", true, 5f);
                                    _gameUi.StartClock(5, () =>
                                    {
                                        CardUnPlayCallback(null, null);

                                        _gameUi.HideAllBtnFun();
                                    }, iNowOutCardPeople);
                                }
                                else
                                {
                                    _gameUi.PlayerGroups[0].SetIsCanHit(true);
                                    // The timeout action differs: while the landlord's first play
                                    // is pending it plays automatically; in every other case it
                                    // passes through CardUnPlayCallback, until the timeout limit
                                    // turns auto-play on.
                                    if (iNtPeople == 0)
                                    {
                                        if (isFirstNTPutCard == true)
                                        {
                                            _gameUi.SetFunsPutCardDizhu(true);
                                            // In this branch the timeout plays automatically until
                                            // the counter reaches its limit, where auto-play is
                                            // requested instead. The same pattern appears in the
                                            // reconnect path.
                                            _gameUi.StartClock(nThinkTime, () =>
                                            {
                                                bool res = ChangeCountUnPlayTimeOut();
                                                if (!res)
                                                    AutoOutCard(false);
                                            }, iNowOutCardPeople);
                                        }
                                        else
                                        {
                                            _gameUi.SetFunsPutCardStatus(false);
                                            _gameUi.StartClock(nThinkTime, () =>
                                            {
                                                bool res = ChangeCountUnPlayTimeOut();
                                                if (!res)
                                                    CardUnPlayCallback(null, null);
                                            }, iNowOutCardPeople);
                                        }
                                    }
                                    else
                                    {
                                        // Any local turn while the local player is not the
                                        // landlord clears the first-play flag.
                                        isFirstNTPutCard = false;
                                        _gameUi.SetFunsPutCardStatus(false);
                                        _gameUi.StartClock(nThinkTime, () =>
                                        {
                                            bool res = ChangeCountUnPlayTimeOut();
                                            if (!res)
                                                CardUnPlayCallback(null, null);
                                        }, iNowOutCardPeople);
                                    }
                                }
                                // Enables the play button only when the raised cards already form
                                // a legal play.
                                SetFunBtnPutCardStatus();
                            }
                            else
                            {
                                // Without hand data in the message, only a TimeAutoPutCard clock
                                // without action is started.
                                _gameUi.StartClock(TimeAutoPutCard, null, iNowOutCardPeople);
                            }
                        }

                        // Tips are rebuilt on every local turn from a copy of the hand;
                        // GenerateTipCards clears the list again and resets the index to -1.
                        byte[] cbHandCardBuffer = new byte[TimeWaitToLeave];
                        Array.Copy(UserCard.Card[0].data, cbHandCardBuffer, UserCard.CardNum[0]);
                        int iHandCardsCount = UserCard.CardNum[0];
                        mTipCardsList.Clear();
                        GenerateTipCards(cbHandCardBuffer, iHandCardsCount, cbBigCard, cbBigCardCount);
                    }
                    else
                    {
                        // Other slots get their hand cover redrawn and a clock without action.
                        _gameUi.UpdateUserHandCardCoverStatus(iNowOutCardPeople);
                        _gameUi.HideAllBtnFun();
                        if (bTuo)
                        {
                            _gameUi.StartClock(TimeAutoPutCard, null, iNowOutCardPeople);
                        }
                        else
                        {
                            _gameUi.StartClock(nThinkTime, null, iNowOutCardPeople);
                        }
                    }
                }
                break;
            case (uint)MsgID.SEND_CARD_RESULT_MSG://出牌结果
                break;
            case (uint)MsgID.NEW_TURN_MSG://开始新一轮出牌
            {
                //isFirstNTPutCard  设置为false，保证 自己出牌此时不在设置为第一轮第一次出牌
                isFirstNTPutCard = false;

                iTrunCount = 0;
                // The player named by the message leads, so the play to beat is cleared; with
                // cbBigCardCount 0, later checks treat the turn as a free lead and
                // GenerateTipCards returns no tips.
                NewTurnStruct NewTurnMsg = DataParse.BytesToStruct<NewTurnStruct>(mainMsg, null);
                iNowOutCardPeople = GetPlayerDirectionView_ddz(NewTurnMsg.bDeskStation);
                iBigOutCardStation = iNowOutCardPeople;
                cbBigCardCount = 0;
                Array.Clear(cbBigCard, 0, TimeWaitToLeave);
                // Every slot's last play and pass sign is cleared for the new turn.
                for (int i = 0; i < _gameUi.PlayerGroups.Length; ++i)
                {
                    _gameUi.UpdateUserPutCard(i, null, 0, false);
                    _gameUi.PlayerGroups[i].ShowOrHideActiveSign(false, "UI_Game_Pass");
                }
                bool bTuo = IsAutoOutCard[iNowOutCardPeople];
                if (iNowOutCardPeople == 0)
                {
                    if (bTuo)
                    {
                        _gameUi.HideAllBtnFun();
                        _gameUi.ShowBtnCancelAuto();
                        _gameUi.StartClock(TimeAutoPutCard, () => { AutoOutCard(); }, iNowOutCardPeople);
                    }
                    else
                    {
                        _gameUi.SetFunsPutCardDizhu(true);
                        _gameUi.HideBtnCancelAuto();
                        // With one card left, that card is played after TimeAutoPutCard seconds
                        // without waiting for input.
                        if (UserCard.CardNum[0] == 1)
                        {
                            _gameUi.StartClock(TimeAutoPutCard, () => { AutoOutCard(false); }, iNowOutCardPeople);
                        }
                        else
                        {
                            _gameUi.StartClock(nThinkTime, () =>
                            {
                                bool res = ChangeCountUnPlayTimeOut();
                                if (!res)
                                    AutoOutCard(false);
                            }, iNowOutCardPeople);
                        }
                        // Enables the play button only when the raised cards already form a legal
                        // play.
                        SetFunBtnPutCardStatus();
                    }
                }
                else
                {
                    _gameUi.HideAllBtnFun();
                    if (bTuo)
                    {
                        _gameUi.StartClock(TimeAutoPutCard, null, iNowOutCardPeople);
                    }
                    else
                    {
                        _gameUi.StartClock(nThinkTime, null, iNowOutCardPeople);
                    }
                }
                // Hides the remaining action signs once the new turn is set up.
                _gameUi.HideActiveSign();
            }
                break;
            case (uint)MsgID.BACK_OUT_CARD_MSG://同步桌面出牌内容
                {
                    // Table sync after a play or a pass: the play becomes the one to beat, hands
                    // are resynced from the server's copy and the bomb count is taken over.
                    OutCardMsg OutCardMessage = DataParse.BytesToStruct<OutCardMsg>(mainMsg, null);
                    int iPeople = GetPlayerDirectionView_ddz(OutCardMessage.bDeskStation);
                    iBigOutCardStation = iPeople;
                    // Only counts from 1 to TimeWaitToLeave (20) are copied, since cbBigCard holds
                    // 20 bytes.
                    if (OutCardMessage.iCardCount > 0 && OutCardMessage.iCardCount <= TimeWaitToLeave)
                    {
                        cbBigCardCount = OutCardMessage.iCardCount;
                        DataParse.MemCpy(cbBigCard, OutCardMessage.iCardList, 0, 0, OutCardMessage.iCardCount);
                        _gameUi.UpdateUserPutCard(iPeople, cbBigCard, cbBigCardCount, true);
                    }
                    // Whenever the count is not negative, the local hand is replaced by the
                    // server's copy and sorted.
                    if (OutCardMessage.iCardHandCount >= 0)
                    {
                        DataParse.MemCpy(UserCard.Card[0].data, OutCardMessage.iCardHand, 0, 0,
                            OutCardMessage.iCardHandCount);
                        UserCard.CardNum[0] = OutCardMessage.iCardHandCount;
                        CUpGradeGameLogic.SortCard(UserCard.Card[0].data, null, OutCardMessage.iCardHandCount);
                        _gameUi.UpdateUserCard(0, UserCard.Card[0].data, UserCard.CardNum[0], true);
                    }
                    _iBombCount = OutCardMessage.iBombCount;
                    _gameUi.StopClock();
                    if (iPeople == 0)
                    {
                        _gameUi.HideGameObjectTips();
                        _gameUi.HideAllBtnFun();
                        _gameUi.PlayerGroups[0].ShowOrHideActiveSign(false, "UI_Game_Pass");
                        // The local play is drawn and voiced here only when bLastCard is 1;
                        // otherwise CardPlayCallback or AutoOutCard already showed it when the
                        // card was sent.
                        if (OutCardMessage.bLastCard == 1)
                        {
                            string path = "Audio/putong/" + (_gameUi.PlayerGroups[iPeople].UserSex ? "man" : "wom") + "/outcard.u3d";
                            _gameUi.PlaySound(path, _gameUi.AudioSources[0], true);
                            _gameUi.UpdateUserPutCard(0, OutCardMessage.iCardList, OutCardMessage.iCardCount,
                                OutCardMessage.iCardCount > 0);
                            int iCardShape = CUpGradeGameLogic.GetCardShape(OutCardMessage.iCardList,
                                OutCardMessage.iCardCount, false);
                            _gameUi.PlayAnimate(iCardShape, iPeople);
                            _gameUi.PlayCardSound(0, iCardShape, (byte)(OutCardMessage.iCardList[0] % 16), ref iTrunCount);
                        }
                    }
                    else
                    {
                        // Another seat's remaining hand is stored from iCardOutCard and drawn face
                        // up only when that hand is shown.
                        DataParse.MemCpy(UserCard.Card[iPeople].data, OutCardMessage.iCardOutCard, 0, 0,
                            OutCardMessage.iCardOutHandCount);
                        UserCard.CardNum[iPeople] = OutCardMessage.iCardOutHandCount;
                        if (OutCardMessage.iCardCount > 0)
                        {
                            // A play by another slot ends the landlord's first-play phase.
                            isFirstNTPutCard = false;
                            _gameUi.UpdateUserPutCard(iPeople, cbBigCard, cbBigCardCount, true);
                            int iCardShape = CUpGradeGameLogic.GetCardShape(OutCardMessage.iCardList, OutCardMessage.iCardCount,
                                false);
                            _gameUi.PlayAnimate(iCardShape, iPeople);
                            _gameUi.PlayCardSound(iPeople, iCardShape, (byte)(OutCardMessage.iCardList[0] % 16), ref iTrunCount);
                        }
                        else
                        {
                            // A zero-card message from another seat is shown as a pass.
                            _gameUi.PlayerGroups[iPeople].ShowOrHideActiveSign(true, "UI_Game_Pass");
                            _gameUi.PlaySoundUnPlay(_gameUi.PlayerGroups[iPeople].UserSex);
                        }
                        _gameUi.UpdateUserCard(iPeople, OutCardMessage.iCardOutCard, OutCardMessage.iCardOutHandCount,
                            IsShowCard[iPeople]);
                    }
                    // Counts of every slot are refreshed after the sync.
                    for (int i = 0; i < UserCard.CardNum.Length; ++i)
                    {
                        int iIndex = GetPlayerDirectionView_ddz(i);
                        _gameUi.UpdateUserCardNum(iIndex, UserCard.CardNum[iIndex]);
                    }
                    _gameUi.UpdateCardTag(iNtPeople);
                }
                break;
            case (uint)MsgID.AUTO://托管
                {
                    AutoStruct AutoMsg = DataParse.BytesToStruct<AutoStruct>(mainMsg, null);
                    // Auto messages for seat 255 are ignored.
                    if (AutoMsg.bDeskStation == 255)
                    {
                    }
                    else
                    {
                        int iPeople = GetPlayerDirectionView_ddz(AutoMsg.bDeskStation);
                        // The flag of the named slot is set, then every slot's auto marker is
                        // redrawn.
                        IsAutoOutCard[iPeople] = (1 == AutoMsg.bAuto);
                        for (int i = 0; i < IsAutoOutCard.Length; ++i)
                        {
                            _gameUi.UpdateTuoguanFlag(i, IsAutoOutCard[i]);
                        }
                        // When the local slot turns auto on during its own turn, the turn is
                        // played at once.
                        if (iPeople == 0 && IsAutoOutCard[0])
                        {
                            if (iNowOutCardPeople == 0)
                            {
                                AutoOutCard();
                            }
                        }
                    }
                }
                break;
            case (uint)MsgID.RATE_MSG://倍率协议 炸弹消息
                {
                    // The bomb count becomes an exponent: 2 bombs double the total twice, a factor
                    // of 4.
                    AwardPointStruct AwardMsg = DataParse.BytesToStruct<AwardPointStruct>(mainMsg, null);
                    cbBombMul = (byte)AwardMsg.iBombNum;
                    UpdateMulDisplay();
                }
                break;
            case (uint)MsgID.READY_NEXT_MSG:
                // Between hands: all buttons, clocks, hands, signs and animations are cleared and
                // play flags reset, without touching the multiplier parts.
                _gameUi.HideAllBtnFun();
                _gameUi.HideBtnCancelAuto();
                _gameUi.ShowBatteryAndTime();
                _gameUi.StopClock();
                IsGameBegin = false;
                IsBeginPlay = false;
                _gameUi.DisableBtnAuto();
                _gameUi.PlayerGroups[0].SetIsCanHit(false);
                _gameUi.HideDiZhuTag();
                for (int i = 0; i < UserCard.Card.Length; ++i)
                {
                    _gameUi.UpdateUserPutCard(i, null, 0, false);
                    _gameUi.UpdateUserCard(i, null, 0, false);
                }
                for (int i = 0; i < _gameUi.PlayerGroups.Length; ++i)
                {
                    _gameUi.PlayerGroups[i].ShowOrHideActiveSign(false, string.Empty);
                    _gameUi.PlayerGroups[i].ShowOrHideDoubleSign(false);
                    _gameUi.PlayerGroups[i].SetNormalHeadIcon();
                    _gameUi.PlayerGroups[i].UpdateTuoguanFlag(false);
                    _gameUi.PlayerGroups[i].UpdateAlarm(false, 0);
                    _gameUi.PlayerGroups[i].SetPlayerHandCardCoverStatus(false);
                }
                _gameUi.DestoryAllAnimations();
                _gameUi.HideQiangDiZhuTag();
                break;
            case (uint)MsgID.GAME_END_MSG:////结算协议
            case (uint)MsgID.GAME_CUT_END_MSG://结算协议
            {
                // Both end messages share this path: clear the table, convert amounts, fill
                // Result_info and open the result dialog.
                _gameUi.HideAllBtnFun();
                _gameUi.HideBtnCancelAuto();
                _gameUi.ShowBatteryAndTime();
                _gameUi.StopClock();
                GameDefine_100003300.GameEndStruct EndMsg = DataParse.BytesToStruct<GameDefine_100003300.GameEndStruct>(mainMsg,
                    null);
                // The return value is not used, so the conversion acts on the point and tax arrays
                // themselves, before they are shown and applied.
                CommonManager.GoldRateSToCArray(EndMsg.iTurePoint);
                CommonManager.GoldRateSToCArray(EndMsg.iTax);

                IsGameBegin = false;
                IsBeginPlay = false;
                _gameUi.DisableBtnAuto();
                _gameUi.PlayerGroups[0].SetIsCanHit(false);
                _gameUi.HideDiZhuTag();
                for (int i = 0; i < UserCard.Card.Length; ++i)
                {
                    _gameUi.UpdateUserPutCard(i, null, 0, false);
                    _gameUi.UpdateUserCard(i, null, 0, false);
                }
                for (int i = 0; i < _gameUi.PlayerGroups.Length; ++i)
                {
                    _gameUi.PlayerGroups[i].ShowOrHideActiveSign(false, string.Empty);
                    _gameUi.PlayerGroups[i].ShowOrHideDoubleSign(false);
                    _gameUi.PlayerGroups[i].SetNormalHeadIcon();
                    _gameUi.PlayerGroups[i].UpdateTuoguanFlag(false);
                    _gameUi.PlayerGroups[i].UpdateAlarm(false, 0);
                    _gameUi.PlayerGroups[i].SetPlayerHandCardCoverStatus(false);
                }
                _gameUi.DestoryAllAnimations();
                Result_info resultInfo = new Result_info(0);
                resultInfo.iNtIdentity = iNtPeople;
                resultInfo.TaiFei = EndMsg.iTax;
                // When both spring flags are positive, the bFanChun value is the one kept, and
                // UpdateMulDisplay counts it as an exponent of 2.
                if (EndMsg.bChunTian > 0)
                {
                    cbChunTian = EndMsg.bChunTian;
                    resultInfo.bChunTian = true;
                }
                if (EndMsg.bFanChun > 0)
                {
                    cbChunTian = EndMsg.bFanChun;
                    resultInfo.bFanChun = true;
                }

                // The task multiplier is taken for the local seat only.
                iSTaskMul = EndMsg.iSpecialTaskMul[MyUserInfo.iDeskStation];
                UpdateMulDisplay();

                // The base shown in the dialog is the total from the UpdateMulDisplay call just
                // made, truncated to int.
                resultInfo.iBase = (int)iTotalMultiple;

                // Net change per seat is point minus tax, while iResult keeps the gross point:
                // point 100 and tax 5 add 95 to the money and show 100 in the result.
                for (byte i = 0; i < _gameUi.PlayerGroups.Length; i++)
                {
                    int iIndex = GetPlayerDirectionView_ddz(i);
                    _gameUi.PlayerGroups[iIndex].ChangeMoney(
                        (EndMsg.iTurePoint[i] - EndMsg.iTax[i]));

                    resultInfo.cbSex[iIndex] = (byte)((_gameUi.PlayerGroups[iIndex].UserInfo.bBoy) ? 1 : 0);
                    resultInfo.strNickName[iIndex] = _gameUi.PlayerGroups[iIndex].UserInfo.szNickName;
                    resultInfo.iResult[iIndex] = EndMsg.iTurePoint[i];
                }
                _gameUi.ShowResultDlg(resultInfo, _iBombCount, resultInfo.iBase);
            }
                break;
            case (uint)MsgID.SHOW_COUNT_MSG://放牌数量
                {
                    // Refreshes every slot's card count from UserCard while a game is running; the
                    // parsed struct itself is not read.
                    ShowCardCountStruct ShowCountMsg = DataParse.BytesToStruct<ShowCardCountStruct>(mainMsg, null);
                    if (IsGameBegin)
                    {
                        for (int i = 0; i < UserCard.CardNum.Length; ++i)
                        {
                            int iIndex = GetPlayerDirectionView_ddz(i);
                            _gameUi.UpdateUserCardNum(iIndex, UserCard.CardNum[iIndex]);
                        }
                    }
                }
                break;
            case (uint)MsgID.SPECIAL_TASK_MSG://任务完成提示返回消息
                {
                    // Chest progress is updated only when the message names the local seat.
                    tagUserPowerChange tmpMsg = DataParse.BytesToStruct<tagUserPowerChange>(mainMsg, null);
                    int iIndex = GetPlayerDirectionView_ddz(tmpMsg.cbChairID);
                    if (iIndex != 0)
                        return;
                    ActiveChestManager.Instance.UpdateActiveProgress(tmpMsg.cbAddScore, tmpMsg.cbTotal);
                }
                break;
            case (uint)MsgID.REPEAT_CARD_MSG:
                break;
            case (uint)MsgID.WECHAT_SHARE_MSG://分享后发送的消息
                break;
            case (uint)MsgID.NOCARD_SHAPE_MSG: //全倒
                {
                    // Replaces the local hand with the server's list, clears the local play on the
                    // table and redraws the hand.
                    OutCardStruct outCardStruct = DataParse.BytesToStruct<OutCardStruct>(mainMsg, null);
                    UserCard.CardNum[0] = (byte)outCardStruct.iCardCount;
                    Array.Copy(outCardStruct.iCardList, UserCard.Card[0].data, outCardStruct.iCardCount);
                    CUpGradeGameLogic.SortCard(UserCard.Card[0].data, null, UserCard.CardNum[0]);
                    _gameUi.UpdateUserPutCard(0, null, 0, false);
                    _gameUi.UpdateUserCard(0, UserCard.Card[0].data, UserCard.CardNum[0], true);
                }
                break;
            case (uint) MsgID.DOUBLE_ACK_MSG: //加倍消息返回
            {
                // Double reply: for a seat other than the landlord, the double buttons appear,
                // enabled only when bDouble is positive, with a TimeJiaBei clock that declines on
                // expiry; for the landlord's seat, a waiting tip appears instead.
                tagDouble msg = DataParse.BytesToStruct<tagDouble>(mainMsg, null);
                int iIndex = GetPlayerDirectionView_ddz(msg.nDeskStation);
                if (iIndex != iNtPeople)
                {
                    if (msg.bDouble <= 0)
                    {
                        _gameUi.UpdateTips("由于你的" + CommonManager.GetMoneyName() + "不足，不能进行加倍！", true, 3);
                    }
                    _gameUi.SetFunsJiaBeiStatus(msg.bDouble > 0);
                    _gameUi.StartClock(TimeJiaBei, () => { RateUnDoubleCallback(null, null); }, iIndex);
                }
                else
                {
                    _gameUi.StopClock();
                    _gameUi.HideBtnDouble();
                    _gameUi.HideBtnUnDouble();
                    _gameUi.UpdateTips("等待农民加倍中...", true, TimeJiaBei);
                }
            }
                break;
            case (uint) MsgID.DOUBLE_MSG: //加倍消息
            {
                // Double decision: local buttons are hidden; other seats get the matching sign and
                // sound, and every seat's double mark follows bDouble.
                tagDouble msg = DataParse.BytesToStruct<tagDouble>(mainMsg, null);
                int iIndex = GetPlayerDirectionView_ddz(msg.nDeskStation);
                if (iIndex == 0)
                {
                    _gameUi.HideBtnDouble();
                    _gameUi.HideBtnUnDouble();
                }
                if (iIndex != 0)
                {
                    if (msg.bDouble <= 0)
                    {
                        _gameUi.PlaySoundUnDouble(_gameUi.PlayerGroups[iIndex].UserSex);
                        _gameUi.PlayerGroups[iIndex].ShowOrHideActiveSign(true, "UI_Game_Bujia", 0.5f);
                    }
                    else
                    {
                        _gameUi.PlaySoundDouble(_gameUi.PlayerGroups[iIndex].UserSex);
                        _gameUi.PlayerGroups[iIndex].ShowOrHideActiveSign(true, "UI_Game_Jia", 0.5f);
                    }
                }
                _gameUi.ShowOrHideDoubleSign(iIndex, (msg.bDouble != 0));
            }
                break;
            case (uint) MsgID.ASK_DOUBLE_MSG: //询问加倍
                // Hides the double sign and buttons of the local slot.
                _gameUi.PlayerGroups[0].ShowOrHideActiveSign(false, "UI_Game_Jia");
                _gameUi.HideBtnDouble();
                _gameUi.HideBtnUnDouble();
                break;
            case (uint) MsgID.ALARM_MSG: //报警
                {
                    // Alarm from another seat shows its remaining cards; isAlarmed plays the alarm
                    // sound only once per player, while the count voice plays every time.
                    tagJingBao msg = DataParse.BytesToStruct<tagJingBao>(mainMsg, null);
                    int iIndex = GetPlayerDirectionView_ddz(msg.nDeskStation);
                    if (iIndex != 0)
                    {
                        _gameUi.PlayerGroups[iIndex].UpdateAlarm(true, msg.iCardCount);
                        if (!_gameUi.PlayerGroups[iIndex].isAlarmed)
                        {
                            _gameUi.PlayerGroups[iIndex].isAlarmed = true;
                            _gameUi.PlaySoundAlarm();
                        }
                        _gameUi.PlaySoundSanZhang(_gameUi.PlayerGroups[iIndex].UserSex, msg.iCardCount);
                    }
                    else
                    {
                        // The local slot's alarm display is cleared instead.
                        _gameUi.PlayerGroups[iIndex].UpdateAlarm(false, 0);
                    }
                }
                break;
            case (uint) NetMessageDefine.ASS_NORMAL_TALK: //聊天内容
                // Chat: messages longer than MSG_GR_RS_NormalTalk are dropped, and shorter ones
                // are zero-padded to its size before parsing, so a 120-byte message for a 300-byte
                // struct gets 180 zero bytes.
                Debug.Log(" NORMAL_TALK  mainMsg.Length:" + mainMsg.Length);
                int size = DataParse.GetStructLength<MSG_GR_RS_NormalTalk>();
                if (size < mainMsg.Length)
                {
                    Debug.LogError("  NORMAL_TALK length is to long !!!!!");
                    return;
                }
                byte[] nBuffer = new byte[size];
                Array.Copy(mainMsg, nBuffer, mainMsg.Length);
                var mMsg = DataParse.BytesToStruct<MSG_GR_RS_NormalTalk>(nBuffer, null);
                Action_NormalChat(mMsg);
                break;
        }
    }

    /// <summary>
    /// Legality of a selection for the local player against the current play; the count is passed
    /// by ref but is not changed here.
    /// </summary>
    public bool CanOutCard(byte[] bUpCardList, ref int iUpCardCount)
    {
        return CUpGradeGameLogic.CanOutCard(bUpCardList, iUpCardCount, cbBigCard, cbBigCardCount,
            UserCard.Card[0].data, UserCard.CardNum[0], cbBigCardCount == 0);
    }

    /// <summary>
    /// 发牌（从大到小排序）
    /// </summary>
    public void SendUserAllCard()
    {
        // Starts the deal animation from the first card with the landlord and rob markers hidden.
        _gameUi.HideDiZhuTag();

        SendCardIndex = 0;
        _gameUi.HideQiangDiZhuTag();
        SendCard();
        _gameUi.PlayerGroups[0].SetIsCanHit(false);
    }

    /// <summary>
    /// One step of the deal animation: reveals one more card in every slot, advances the progress
    /// bar and schedules itself again 0.2 seconds later until the local hand is fully shown.
    /// </summary>
    public void SendCard()
    {
        // The deal ends when every local card is visible; a pending call is cancelled and the
        // show-card button and animation are removed.
        if (SendCardIndex >= UserCard.CardNum[0])
        {
            SendCardIndex = 0;
            if (IsInvoking("SendCard"))
            {
                CancelInvoke("SendCard");
            }
            _gameUi.HideBtnShowCard();
            _gameUi.StopAnimFaPai();
            return;
        }

        string path = "Audio/putong/man/fapai.u3d";
        _gameUi.PlaySound(path, _gameUi.AudioSources[0], true);

        // Progress after this step: with 17 cards, the first step shows 1/17 and the seventeenth
        // shows 17/17.
        _gameUi.UpdateShowCardBarProgress((SendCardIndex + 1.0f) / UserCard.CardNum[0]);
        _gameUi.UpdateUserCard(0, UserCard.Card[0].data, SendCardIndex + 1, true);
        // Other slots are drawn with the same card count as the local slot, face up only when
        // their hand is shown.
        for (int i = 1; i < IsShowCard.Length; ++i)
        {
            _gameUi.UpdateUserCard(i, UserCard.Card[i].data, SendCardIndex + 1, IsShowCard[i]);
            _gameUi.UpdateUserCardNum(i, SendCardIndex + 1);
        }
        SendCardIndex++;

        _gameUi.PlayerGroups[1].SetPlayerHandCardCoverStatus(false);
        _gameUi.PlayerGroups[2].SetPlayerHandCardCoverStatus(false);
        
        // Invoke by name keeps the loop going; only the check at the top stops it.
        Invoke("SendCard", 0.2f);
    }

    /// <summary>
    /// Multiplies the parts into iTotalMultiple and shows it: base point (when above 1), show-card
    /// factor, 2 to the rob count, back-card factor, 2 to the bomb count, 2 to the spring value and
    /// task factor. Base 2, rob 2, back 3 and bomb 1 give 2 × 4 × 3 × 2 = 48.
    /// </summary>
    void UpdateMulDisplay()
    {
        double iCurrentMultiple = 1;
        iCurrentMultiple *= CommonBase_100003300._CurrentRoomInfo.iBasePoint > 1 ? CommonBase_100003300._CurrentRoomInfo.iBasePoint : 1;
        if (cbResShowCardMul > 1)
        {
            iCurrentMultiple *= cbResShowCardMul;
        }
        iCurrentMultiple *= Math.Pow(2, cbRobMul);
        if (cbBkCardMul > 1)
        {
            iCurrentMultiple *= cbBkCardMul;
        }
        iCurrentMultiple *= Math.Pow(2, cbBombMul);
        iCurrentMultiple *= Math.Pow(2, cbChunTian);
        if (iSTaskMul > 1)
        {
            iCurrentMultiple *= iSTaskMul;
        }
        iTotalMultiple = iCurrentMultiple;
        _gameUi.UpdateMulDisplay(iTotalMultiple);
    }

    /// <summary>
    /// 赋值给UI玩家
    /// </summary>
    /// <param name="userInfo"></param>
    public void UpdateUserInfo(Define_100003300.MSG_GP_USER_REFLASH userInfo)
    {
        // Passes the refresh message to every player group; each group decides whether it applies
        // to it.
        for (int i = 0; i < _gameUi.PlayerGroups.Length; ++i)
        {
            _gameUi.PlayerGroups[i].ReflashUserInfo(userInfo);
        }
    }

    /// <summary>
    /// 用户点击手牌
    /// </summary>
    public void OnUILClkMyCard()
    {
        // On a card click during the local turn, the first-play and follow buttons are enabled
        // only when the raised cards form a legal play.
        byte[] byBuffer = new byte[54];
        int iCount = _gameUi.GetUpCardList(0, byBuffer);
        if (iNowOutCardPeople == 0)
        {
            if (IsBeginPlay)
            {
                if (isFirstNTPutCard == true)
                {
                    _gameUi.SetFunFirstCardStatus(CanOutCard(byBuffer, ref iCount));
                }
                else
                {
                    _gameUi.SetFunsPutCardStatus(CanOutCard(byBuffer, ref iCount));
                }
                // This check runs after the first one, so when the local player's own play is on
                // top (iBigOutCardStation 0) the first-play buttons are set last.
                if (iBigOutCardStation == 0)
                {
                    _gameUi.SetFunFirstCardStatus(CanOutCard(byBuffer, ref iCount));
                }
                else
                {
                    _gameUi.SetFunsPutCardStatus(CanOutCard(byBuffer, ref iCount));
                }
            }
        }
        else
        {
            // Clicks outside the local turn hide the action buttons.
            _gameUi.HideAllBtnFun();
        }
    }

    public void Action_LeftWait()
    {
        Action_LeftGame();
    }

    #endregion 处理网络数据

    /// <summary>
    /// Once a game is running an agree message only stops the clock; before that it shows the ready
    /// mark of the agreeing seat.
    /// </summary>
    public override void Action_UserAgree(MSG_GR_R_UserAgree msg)
    {
        Debug.Log("游戏同意, DeskNO: " + msg.bDeskNO + " DeskStation: " + msg.bDeskStation + " AgreeGame: " + msg.bAgreeGame + "IsGameBegin:" + IsGameBegin);
        if (IsGameBegin)
        {
            _gameUi.StopClock();
            return;
        }
        int iDirection = GetPlayerDirectionView_ddz(msg.bDeskStation);
        _gameUi.PlayerGroups[iDirection].ShowOrHideReadyTishi(true);

    }


    public void Action_GameBegin()
    {
        CommonBase._MyUserInfo.iUserState = 21;
    }
    public void Action_GameEnd()
    {
        CommonBase._MyUserInfo.iUserState = 2;
    }

    public void Action_Join_Queue()
    {
    }

    /// <summary>
    /// Stops the clock and, when the shared user state is 3, leaves the desk one second later
    /// through IDChangeDesk.
    /// </summary>
    public override void Action_Requeue()
    {
        _gameUi.StopClock();
        if (CommonBase._MyUserInfo.iUserState == 3)
        {
            StartCoroutine(IDChangeDesk());
        }
    }

    IEnumerator IDChangeDesk()
    {
        yield return new WaitForSeconds(1);
        Action_LeftWait();
    }



    public override void Action_NO_MONEY_NOTI_GAME()
    {
        // Shows the not-enough-money notice; closing it quits the game.
        TSingleton<UIManager>.Instance.ShowNotifyMessage("你身上的" + CommonManager.GetMoneyName() + "不足！", () =>
        {
            QuitGame();
        }, true);
    }

    public override void Action_NoMoneyTickRoom()
    {
        QuitGame();
    }

    public void QuitGame()
    {
        GameBase_QuitGame();
    }

    /// <summary>
    /// Hides the group of a leaving player, never the local slot.
    /// </summary>
    public override void Action_UserLeft(SUserBaseInfo userInfo)
    {
        int direction = GetPlayerDirectionView_ddz(userInfo.iDeskStation);
        Debug.Log("Action_UserLeft direction=" + direction);
        if (userInfo.uiUserID != MyUserInfo.uiUserID && direction != 0)
        {
            Debug.Log("direction;" + direction);
            _gameUi.PlayerGroups[direction].gameObject.SetActive(false);
        }
    }

    public override void Action_LeftGame()
    {
        QuitGame();
    }

    /// <summary>
    /// Chat from a seated player: finds the sender by user ID among the groups and ignores senders
    /// not found (user ID 0). Messages equal to the six listed codes get no bubble, but every
    /// message is stored in the chat history.
    /// </summary>
    public override void Action_NormalChat(MSG_GR_RS_NormalTalk talkMsg)
    {
        string sMsg = CommonManager.ByteArrayToString(talkMsg.szMessage);
        SUserBaseInfo chatUser = new SUserBaseInfo();
        for (int i = 0; i < _gameUi.PlayerGroups.Length; ++i)
        {
            if (_gameUi.PlayerGroups[i].UserInfo.uiUserID == talkMsg.dwSendID)
            {
                chatUser = _gameUi.PlayerGroups[i].UserInfo;
                break;
            }
        }
        if (chatUser.uiUserID == 0)
        {
            Debug.LogError(" NormalChat user == null sendID:" + talkMsg.dwSendID);
            return;
        }
        int direction = GetPlayerDirectionView_ddz(chatUser.iDeskStation);
        //语音聊天表情下标 
        if (!sMsg.Equals("#:501") && !sMsg.Equals("#:502") && !sMsg.Equals("#:503") && !sMsg.Equals("#:504") && !sMsg.Equals("#:505") && !sMsg.Equals("#:506"))
        {
            _gameUi.PlayerGroups[direction].ShowChat(sMsg);
        }
        ChatMessage msg = new ChatMessage();
        msg.SendUserName = chatUser.szLoginID;
        msg.SendUserSex = chatUser.bBoy;
        msg.SendUserNickName = GlobleConst.GetUserNickNameUnique(chatUser.szNickName);
        msg.Message = sMsg;
        ChatDataManager_10003300.Instance.AddChatMessage(msg);
        if (UIChat_100003300.Instance != null)
        {
            UIChat_100003300.Instance.ShowChatRecord();
        }
    }

    /// <summary>
    /// A player sits: first hides any active group that shows the same user or a user from another
    /// desk, then fills that seat's slot. For the local user it also sends SendGameData(150, 1),
    /// resets the table UI and starts the begin clock, which quits the game when it runs out.
    /// </summary>
    public override void Action_UserSit(SUserBaseInfo userInfo)
    {
        int direction = GetPlayerDirectionView_ddz(userInfo.iDeskStation);
        for (int i = 0; i < _gameUi.PlayerGroups.Length; ++i)
        {
            if (_gameUi.PlayerGroups[i].gameObject.activeInHierarchy)
            {
                if (userInfo.uiUserID == _gameUi.PlayerGroups[i].UserInfo.uiUserID ||
                     _gameUi.PlayerGroups[i].UserInfo.iDeskNO != MyUserInfo.iDeskNO)
                {
                    _gameUi.PlayerGroups[i].gameObject.SetActive(false);
                }
            }
        }
        _gameUi.PlayerGroups[direction].ResetPlayerGroup(userInfo);
        _gameUi.PlayerGroups[direction].SetNormalHeadIcon();
        if (userInfo.uiUserID == MyUserInfo.uiUserID)
        {
            SendGameData(150, 1);
            _gameUi.PlaySoundGameBg();

            bool isReconnect = false;
            _gameUi.ShowJoinGameLoading(isReconnect);
            if (!isReconnect)
            {
                _gameUi.HideJoinGameLoading();
                ReStartGameInitUI();
                _gameUi.StartClock(TimeBegin, GameBase_QuitGame, direction);
                _gameUi.SetBtnShowPostionRight(new UIButton[]
                {
                    _gameUi.BtnBegin
                });
            }
            // Schedules JoinDeskInterval after 30 seconds; SetGameStation cancels it once the game
            // has begun.
            Invoke("JoinDeskInterval", 30);
        }

        _gameUi.PlayerGroups[direction].gameObject.SetActive(true);
        
    }

    /// <summary>
    /// Rejects a failed entry (negative result or non-positive user ID), stores the desk, seat and
    /// room in MyUserInfo and sets up the table in a coroutine.
    /// </summary>
    public override void EnterGame(CRspEnterGameMsgPara msgpaa, SUserBaseInfo[] DeskUsers)
    {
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

        StartCoroutine(DelayEnterGame(DeskUsers));
    }

    /// <summary>
    /// Waits for Start to finish, then seats the local user and fills the other slots from
    /// DeskUsers unless the local slot already shows this user.
    /// </summary>
    IEnumerator DelayEnterGame(SUserBaseInfo[] DeskUsers)
    {
        // Unity resumes the coroutine on the next frame for a plain value such as 0.5f, so this
        // polls once per frame until Start has set _isCanStart.
        while (!_isCanStart)
        {
            yield return 0.5f;
        }
        int direction = GetPlayerDirectionView_ddz(MyUserInfo.iDeskStation);
        // When the local slot already holds this user ID, the table is already set up and nothing
        // more is done.
        bool isReconnect = _gameUi.PlayerGroups[direction].UserInfo != null && _gameUi.PlayerGroups[direction].UserInfo.uiUserID == MyUserInfo.uiUserID;
        if (isReconnect)
        {
            yield break;
        }
        _gameUi.PlayerGroups[direction].ResetPlayerGroup(MyUserInfo);
        _gameUi.PlayerGroups[direction].SetNormalHeadIcon();
        _gameUi.PlayerGroups[direction].gameObject.SetActive(true);
        SendGameData(150, 1);
        _gameUi.PlaySoundGameBg();

        _gameUi.ShowJoinGameLoading(isReconnect);
        if (!isReconnect)
        {
            _gameUi.HideJoinGameLoading();
            ReStartGameInitUI();
            _gameUi.StartClock(TimeBegin, GameBase_QuitGame, direction);
            _gameUi.SetBtnShowPostionRight(new UIButton[]
            {
                _gameUi.BtnBegin
            });
        }
        // Slots 1 and up are emptied before the desk users are filled in, so stale players from an
        // earlier desk disappear.
        for (int i = 1; i < _gameUi.PlayerGroups.Length; ++i)
        {
            _gameUi.PlayerGroups[i].gameObject.SetActive(false);
            _gameUi.PlayerGroups[i].UserInfo = new SUserBaseInfo();
        }

        if (DeskUsers != null)
        {
            for (int i = 0; i < DeskUsers.Length; ++i)
            {
                if (DeskUsers[i] != null)
                {
                    // Each desk user is copied into a new SUserBaseInfo and placed at the view
                    // slot of its seat.
                    int ndirection = GetPlayerDirectionView_ddz(DeskUsers[i].iDeskStation);
                    SUserBaseInfo tmp = new SUserBaseInfo();
                    tmp.uiUserID = DeskUsers[i].uiUserID;
                    tmp.iDeskNO = DeskUsers[i].iDeskNO;
                    tmp.iDeskStation = DeskUsers[i].iDeskStation;
                    tmp.iRoomID = DeskUsers[i].iRoomID;
                    tmp.iMoney = DeskUsers[i].iMoney;
                    tmp.szNickName = DeskUsers[i].szNickName;
                    tmp.bBoy = DeskUsers[i].bBoy;
                    _gameUi.PlayerGroups[ndirection].ResetPlayerGroup(tmp);
                    _gameUi.PlayerGroups[ndirection].SetNormalHeadIcon();
                    _gameUi.PlayerGroups[ndirection].gameObject.SetActive(true);
                }
            }
        }
    }

    public override void PlayerEnterRoom(CRspOtherPlayerEnterRoom msgpaa)
    {
        // Another player entered: money is converted with GoldRateSToC and sex 1 means boy. The
        // slot is reset only when it shows a different user, so a repeated message keeps the
        // group's current state.
        if (msgpaa.m_unFlag < 0)
        {
            Debug.LogError("用户坐下错误 " + msgpaa.m_unUin);
            return;
        }
        SUserBaseInfo otherUserInfo = new SUserBaseInfo();
        otherUserInfo.uiUserID = msgpaa.m_unUin;
        otherUserInfo.iRoomID =msgpaa.m_usRoomID;
        otherUserInfo.iDeskNO = msgpaa.m_usDeskIndex;
        otherUserInfo.iDeskStation = msgpaa.m_usDeskStation;
        otherUserInfo.iMoney = CommonManager.GoldRateSToC(msgpaa.m_unMoney);
        otherUserInfo.szNickName = CommonManager.ByteArrayToString(msgpaa.m_szNickName);
        otherUserInfo.bBoy = (msgpaa.m_usSex == 1) ? true : false;
        int direction = GetPlayerDirectionView_ddz(otherUserInfo.iDeskStation);
        if (_gameUi.PlayerGroups[direction].UserInfo == null ||
            _gameUi.PlayerGroups[direction].UserInfo.uiUserID != otherUserInfo.uiUserID)
        {
            _gameUi.PlayerGroups[direction].ResetPlayerGroup(otherUserInfo);
            _gameUi.PlayerGroups[direction].SetNormalHeadIcon();
        }
        _gameUi.PlayerGroups[direction].gameObject.SetActive(true);
    }

    public override void PlayerLeaveRoom(CRspOtherPlayerLeaveRoom msgpaa)
    {
        // Another player left: the slot is hidden and its user info replaced with an empty one,
        // never for the local user or slot 0.
        if (msgpaa.m_unFlag < 0)
        {
            Debug.LogError("用户离开错误 " + msgpaa.m_unUin);
            return;
        }
        int disDir = msgpaa.m_usDeskStation;
        int direction = GetPlayerDirectionView_ddz(disDir);
        if (msgpaa.m_unUin != MyUserInfo.uiUserID && direction != 0)
        {
            Debug.Log("用户离开direction;" + direction);
            //删除用户
            _gameUi.PlayerGroups[direction].gameObject.SetActive(false);
            _gameUi.PlayerGroups[direction].UserInfo = new SUserBaseInfo();
        }
    }

    public override void Action_UserCut(int deskStation)
    {
        Debug.Log("玩家断线了！！");
    }

    public override void Action_RefleshUserInfo(SUserBaseInfo userInfo)
    {
    }

    //根据服务器传过来的用户ID刷新用户信息
    public void Action_RefleshMyMoney(Define_100003300.MSG_GR_R_UserPoint msg)
    {
        // Refreshes the label only of the active group whose user ID matches the message.
        for (int i = 0; i < _gameUi.PlayerGroups.Length; ++i)
        {
            if (_gameUi.PlayerGroups[i].gameObject.activeInHierarchy)
            {
                if (_gameUi.PlayerGroups[i].UserInfo != null &&
                    _gameUi.PlayerGroups[i].UserInfo.uiUserID == (long)msg.dwUserID)
                {
                    _gameUi.PlayerGroups[i].ShowNickNameOrMoney();
                }
            }
        }
    }

    /// <summary>
    /// 登录W服务器完成的事件
    /// </summary>
    public void OnLoginWServerEvent()
    {
        Debug.Log("登陆W服务器完成的事件");
        Loading_100003300.Instance.HideBoxMsg();
    }

    /// <summary>
    /// moneyArray is indexed by seat, so each amount is shown at that seat's view slot.
    /// </summary>
    private void RefreshMoney(long[] moneyArray)
    {
        for (byte i = 0; i < _gameUi.PlayerGroups.Length; ++i)
        {
            int iIndex = GetPlayerDirectionView_ddz(i);
            _gameUi.PlayerGroups[iIndex].ShowMoney(moneyArray[i]);
        }
    }

    /// <summary>
    /// Rebuilds client state from a station snapshot when entering or reconnecting: the first byte
    /// selects the state, and each state parses its own GameStation struct and restores timers,
    /// multipliers, hands, buttons and flags.
    /// </summary>
    private void SetGameStation(byte[] mainMsg)
    {
        byte bState = mainMsg[0];
        m_CurrentGameStation = (GAME_STATE)Enum.Parse(typeof(GAME_STATE), bState.ToString());
        Debug.Log("游戏状态： " + m_CurrentGameStation + "  DeskStation: " + MyUserInfo.iDeskStation + " bState=" +
                  bState);
        switch (bState)
        {
            // Waiting states: table reset, begin clock that quits when it runs out, timings and
            // chest limits taken over, and ready marks shown per seat.
            case (int)GAME_STATE.GS_WAIT_SETGAME:
            case (int)GAME_STATE.GS_WAIT_ARGEE:
                {
                    Debug.Log("等待同意设置");
                    GameStation_2 GameStationMsg = DataParse.BytesToStruct<GameStation_2>(mainMsg, null);
                    _gameUi.UpdateDiFen(CommonManager.GoldRateSToC(GameStationMsg.DiFen));
                    CommonManager.GoldRateSToCArray(GameStationMsg.moneyArray);
                    ReStartGameInitUI();
                    _gameUi.StartClock(GameStationMsg.iBeginTime, GameBase_QuitGame, 0);
                    _gameUi.SetBtnShowPostionRight(new UIButton[]
                    {
                        _gameUi.BtnBegin
                    });
                    RefreshMoney(GameStationMsg.moneyArray);
                    nCallScoreTime = GameStationMsg.iCallScoreTime;//叫分用的时间
                    nThinkTime = GameStationMsg.iThinkTime;//共用的思考时间
                    ActiveChestManager.Instance.InitMaxValue(GameStationMsg.iMaxActiveVal,
                        GameStationMsg.iMaxSunshineVal);
                    for (int i = 0; i < GameStationMsg.bArgee.Length; ++i)
                    {
                        int iIndex = GetPlayerDirectionView_ddz(i);
                        byte IsAgress = GameStationMsg.bArgee[i];
                        UIPlayerGroup_100003300 photo = _gameUi.PlayerGroups[iIndex];
                        if (photo != null)
                        {
                            photo.ShowOrHideReadyTishi(IsAgress == 1);
                        }
                    }
                }
                break;
            // Deal and bidding states: money, timings and multiplier parts are restored, then auto
            // flags, hands and the bidding phase named by iGameFlag.
            case (int)GAME_STATE.GS_SEND_CARD:
            case (int)GAME_STATE.GS_WAIT_BACK://底牌和开枪
                {
                    GameStation_3 GameStationMsg = DataParse.BytesToStruct<GameStation_3>(mainMsg, null);
                    _gameUi.UpdateDiFen(CommonManager.GoldRateSToC(GameStationMsg.DiFen));
                    CommonManager.GoldRateSToCArray(GameStationMsg.moneyArray);
                    RefreshMoney(GameStationMsg.moneyArray);
                    ActiveChestManager.Instance.InitMaxValue(GameStationMsg.iMaxActiveVal,
                        GameStationMsg.iMaxSunshineVal);

                    nCallScoreTime = GameStationMsg.iCallScoreTime;//叫分用的时间
                    cbResShowCardMul = GameStationMsg.cbShowCardMul;
                    cbRobMul = GameStationMsg.cbRobNtMul;
                    cbBkCardMul = GameStationMsg.cbBkCardMul;
                    UpdateMulDisplay();
                    nThinkTime = GameStationMsg.iThinkTime;//共用的思考时间

                    _gameUi.UpdateTask(true, CommonManager.ByteArrayToString(GameStationMsg.szTaskInfo), GameStationMsg.iTaskMul);

                    // Auto flags are indexed by seat and moved to view slots; only the local slot
                    // controls the cancel-auto button.
                    for (int i = 0; i < GameStationMsg.bAuto.Length; ++i)
                    {
                        int iIndex = GetPlayerDirectionView_ddz(i);
                        IsAutoOutCard[iIndex] = (1 == GameStationMsg.bAuto[i]);
                        if (iIndex == 0)
                        {
                            if (IsAutoOutCard[iIndex])
                            {
                                _gameUi.ShowBtnCancelAuto();
                            }
                            else
                            {
                                _gameUi.HideBtnCancelAuto();
                            }
                        }
                    }
                    for (int i = 0; i < _gameUi.PlayerGroups.Length; ++i)
                    {
                        _gameUi.PlayerGroups[i].ShowOrHideReadyTishi(false);
                    }
                    // Hands are packed one after another in iUserCardList, like the deal message;
                    // only the local hand is drawn, others only get their count.
                    int iCardOffset = 0;
                    for (int i = 0; i < GameStationMsg.iUserCardCount.Length; ++i)
                    {
                        int iIndex = GetPlayerDirectionView_ddz(i);
                        int iCardCount = GameStationMsg.iUserCardCount[i];
                        byte[] byBuffer = new byte[iCardCount];
                        DataParse.MemCpy(byBuffer, GameStationMsg.iUserCardList, 0, iCardOffset, iCardCount);
                        iCardOffset += iCardCount;
                        CUpGradeGameLogic.SortCard(byBuffer, null, (byte)iCardCount);
                        UserCard.CardNum[iIndex] = (byte)iCardCount;
                        Array.Copy(byBuffer, UserCard.Card[iIndex].data, iCardCount);
                        if (iIndex == 0)
                        {
                            _gameUi.UpdateUserCard(iIndex, UserCard.Card[iIndex].data, UserCard.CardNum[iIndex], true);
                        }
                        _gameUi.UpdateUserCardNum(iIndex, iCardCount);
                    }

                    switch (GameStationMsg.iGameFlag)
                    {
                        // Call phase: buttons and a decline-on-expiry clock only for a local
                        // caller, using the remaining iLeaveTime.
                        case 1://抢地主
                            _gameUi.ShowQiangDiZhuTag();
                            int iDirectionForCallScore = GetPlayerDirectionView_ddz(GameStationMsg.iCallScorePeople);
                            _gameUi.PlayerGroups[iDirectionForCallScore].ShowOrHideActiveSign(false, "UI_Game_Call");
                            if (iDirectionForCallScore == 0)
                            {
                                _gameUi.SetBtnShowPostionRight(new UIButton[]
                                {
                                    _gameUi.BtnCall
                                });
                                _gameUi.SetBtnShowPostionLeft(new UIButton[]
                                {
                                    _gameUi.BtnUnCall
                                });
                                _gameUi.StartClock(GameStationMsg.iLeaveTime, () =>
                                {
                                    LandholderUnAskCallback(null, null);
                                }, iDirectionForCallScore);
                            }
                            else
                            {
                                _gameUi.StartClock(GameStationMsg.iLeaveTime, null, iDirectionForCallScore);
                            }
                            // Entries equal to byte.MaxValue are skipped; every other seat's
                            // earlier choice is shown as a call or decline sign.
                            for (int i = 0; i < GameStationMsg.iCallScore.Length; ++i)
                            {
                                if (GameStationMsg.iCallScore[i] != byte.MaxValue)
                                {
                                    int iIndex = GetPlayerDirectionView_ddz(i);
                                    _gameUi.PlayerGroups[iIndex].ShowOrHideActiveSign(true,
                                        GameStationMsg.iCallScore[i] > 0 ? "UI_Game_Call" : "UI_Game_UnCall", 0.2f);
                                }
                            }
                            break;
                        case 2:
                            // Rob phase: same pattern, declining to rob on expiry.
                            int iDirectionForRobLandholder = GetPlayerDirectionView_ddz(GameStationMsg.iCallScorePeople);
                            _gameUi.PlayerGroups[iDirectionForRobLandholder].ShowOrHideActiveSign(false, string.Empty);
                            if (iDirectionForRobLandholder == 0)
                            {
                                _gameUi.SetBtnShowPostionRight(new UIButton[]
                                {
                                    _gameUi.BtnRob
                                });

                                _gameUi.SetBtnShowPostionLeft(new UIButton[]
                                {
                                     _gameUi.BtnUnRob
                                });
                                _gameUi.StartClock(GameStationMsg.iLeaveTime, () =>
                                {
                                    LandholderUnRobCallback(null, null);
                                }, iDirectionForRobLandholder);
                            }
                            else
                            {
                                _gameUi.StartClock(GameStationMsg.iLeaveTime, null, iDirectionForRobLandholder);
                            }
                            break;
                        case 3:
                            // Double phase: a local landlord only waits; otherwise the local
                            // seat's entry in bDouble decides whether buttons with a decline
                            // clock, the not-doubled sign or the doubled sign appear.
                            iNtPeople = GetPlayerDirectionView_ddz(GameStationMsg.iUpGradePeople);
                            if (iNtPeople == 0)
                            {
                                _gameUi.StopClock();
                                _gameUi.HideBtnDouble();
                                _gameUi.HideBtnUnDouble();
                                _gameUi.UpdateTips("等待农民加倍中...", true, 3);
                            }
                            else
                            {
                                _gameUi.HideBtnDouble();
                                _gameUi.HideBtnUnDouble();
                                if (GameStationMsg.bDouble[MyUserInfo.iDeskStation] == 0)
                                {
                                    if (GameStationMsg.bDouble[0] <= 0)
                                    {
                                        _gameUi.UpdateTips("由于你的" + CommonManager.GetMoneyName() + "不足，不能进行加倍！",
                                            true, GameStationMsg.iLeaveDoubleTime);
                                    }
                                    _gameUi.SetFunsJiaBeiStatus(GameStationMsg.bDouble[0] > 0);
                                    _gameUi.StartClock(GameStationMsg.iLeaveDoubleTime, () =>
                                    {
                                        RateUnDoubleCallback(null, null);
                                    }, 0);
                                }
                                else if (GameStationMsg.bDouble[MyUserInfo.iDeskStation] == 1)
                                {
                                    _gameUi.ShowOrHideDoubleSign(0, false);
                                    _gameUi.PlayerGroups[0].ShowOrHideActiveSign(false, "UI_Game_Bujia", 0.2f);
                                }
                                else if (GameStationMsg.bDouble[MyUserInfo.iDeskStation] == 2)
                                {
                                    _gameUi.ShowOrHideDoubleSign(0, true);
                                    _gameUi.PlayerGroups[0].ShowOrHideActiveSign(true, "UI_Game_Jia", 0.2f);
                                }
                            }
                            break;
                        case 4:
                        case 5:
                            // The back cards follow the hands in iUserCardList, at the offset
                            // reached after the last hand; the 5-byte buffer takes at most 5
                            // cards.
                            iNtPeople = GetPlayerDirectionView_ddz(GameStationMsg.iUpGradePeople);
                            int iBackCardCount = GameStationMsg.iBackCardCount;
                            byte[] byBackCardList = new byte[5];
                            DataParse.MemCpy(byBackCardList, GameStationMsg.iUserCardList, 0, iCardOffset, iBackCardCount);
                            _gameUi.UpdateBackCard(byBackCardList, (byte)iBackCardCount);
                            byte backCardShape = CUpGradeGameLogic.GetBkCardShape(byBackCardList, (byte)iBackCardCount);
                            cbBkCardMul = CUpGradeGameLogic.GetBkCardMul(backCardShape);
                            UpdateMulDisplay();
                            break;
                    }
                    // Bidding counts as a running game but not as card play, so TuoguanCallback
                    // stays disabled.
                    _gameUi.HideBtnBeginTip();
                    IsGameBegin = true;
                    IsBeginPlay = false;
                }
                break;
            case (int)GAME_STATE.GS_PLAY_GAME:
                // Play state: buttons and ready marks are cleared before the snapshot is applied.
                CloseFunStatus();
                for (int i = 0; i < _gameUi.PlayerGroups.Length; ++i)
                {
                    _gameUi.PlayerGroups[i].ShowOrHideReadyTishi(false);
                }
                _gameUi.HideBtnBeginTip();
                GameStation_4 GameStationMsg2 = DataParse.BytesToStruct<GameStation_4>(mainMsg, null);

                _gameUi.UpdateDiFen(CommonManager.GoldRateSToC(GameStationMsg2.DiFen));
                CommonManager.GoldRateSToCArray(GameStationMsg2.moneyArray);
                RefreshMoney(GameStationMsg2.moneyArray);
                nCallScoreTime = GameStationMsg2.iCallScoreTime;//叫分用的时间
                _iBombCount = GameStationMsg2.iBombCount;
                cbResShowCardMul = GameStationMsg2.cbShowCardMul;
                cbRobMul = GameStationMsg2.cbRobNtMul;
                cbBombMul = GameStationMsg2.cbBombMul;
                nThinkTime = GameStationMsg2.iThinkTime;
                _gameUi.UpdateTask(true, CommonManager.ByteArrayToString(GameStationMsg2.szTaskInfo), GameStationMsg2.iTaskMul);
                ActiveChestManager.Instance.InitMaxValue(GameStationMsg2.iMaxActiveVal,
                    GameStationMsg2.iMaxSunshineVal);

                // The current player and the holder of the top play are moved to view slots.
                iNowOutCardPeople = GetPlayerDirectionView_ddz(GameStationMsg2.iOutCardPeople);
                iBigOutCardStation = GetPlayerDirectionView_ddz(GameStationMsg2.iBigOutPeople);

                // Auto flags are moved to view slots and drawn; only the local slot controls the
                // cancel-auto button.
                for (int i = 0; i < GameStationMsg2.bAuto.Length; ++i)
                {
                    int iIndex = GetPlayerDirectionView_ddz(i);
                    IsAutoOutCard[iIndex] = (1 == GameStationMsg2.bAuto[i]);
                    _gameUi.UpdateTuoguanFlag(iIndex, IsAutoOutCard[iIndex]);
                    if (iIndex == 0)
                    {
                        if (IsAutoOutCard[iIndex])
                        {
                            _gameUi.ShowBtnCancelAuto();
                        }
                        else
                        {
                            _gameUi.HideBtnCancelAuto();
                        }
                    }
                }
                // iUserCardList holds, per seat in order, that seat's hand and then its cards on
                // the table, followed by the play to beat and finally the back cards. With hands
                // 10, 12, 15 and table cards 0, 2, 0, the play to beat starts at byte 39.
                int iOffset = 0;
                for (int i = 0; i < UserCard.CardNum.Length; ++i)
                {
                    int iIndex = GetPlayerDirectionView_ddz(i);
                    IsShowCard[iIndex] = (1 == GameStationMsg2.bShowCard[i]);
                    int iCardCount = GameStationMsg2.iUserCardCount[i];
                    byte[] byBuffer = new byte[iCardCount];
                    DataParse.MemCpy(byBuffer, GameStationMsg2.iUserCardList, 0, iOffset, iCardCount);
                    iOffset += iCardCount;
                    CUpGradeGameLogic.SortCard(byBuffer, null, (byte)iCardCount);
                    UserCard.CardNum[iIndex] = (byte)iCardCount;
                    Array.Copy(byBuffer, UserCard.Card[iIndex].data, iCardCount);
                    if (iIndex == 0)
                    {
                        _gameUi.UpdateUserCard(iIndex, UserCard.Card[iIndex].data, UserCard.CardNum[iIndex], true);
                    }
                    else
                    {
                        _gameUi.UpdateUserCard(iIndex, UserCard.Card[iIndex].data, UserCard.CardNum[iIndex], IsShowCard[iIndex]);
                        //显示开枪手牌 但是没有出牌时显示出来
                        if (IsShowCard[iIndex] == true)
                        {
                            if (_gameUi.PlayerGroups[iIndex].IsShowPutCard() == true)
                            {
                                _gameUi.PlayerGroups[iIndex].SetPlayerHandCardCoverStatus(true);
                            }
                            //其他人没有出牌 显示开枪时牌盖持续显示
                            else
                            {
                                _gameUi.PlayerGroups[iIndex].SetPlayerHandCardCoverStatus(false);
                            }
                        }
                    }
                    _gameUi.UpdateUserCardNum(iIndex, iCardCount);
                    int iDeskCardCount = GameStationMsg2.iDeskCardCount[i];
                    if (iDeskCardCount > 0)
                    {
                        byte[] byBuffer1 = new byte[iDeskCardCount];
                        DataParse.MemCpy(byBuffer1, GameStationMsg2.iUserCardList, 0, iOffset, iDeskCardCount);
                        _gameUi.UpdateUserPutCard(iIndex, byBuffer1, iDeskCardCount, true);
                        iOffset += iDeskCardCount;
                    }
                    // Bit i of bIsPass marks a pass by seat i; the sign is shown except on the
                    // current player's slot. A value of 5 marks seats 0 and 2.
                    if ((GameStationMsg2.bIsPass & (1 << i)) == (1 << i))
                    {
                        _gameUi.PlayerGroups[iIndex].ShowOrHideActiveSign(iIndex != iNowOutCardPeople, "UI_Game_Pass");
                    }
                }

                //底牌出牌数量
                cbBigCardCount = GameStationMsg2.iBaseOutCount;
                // The play to beat is read right after the last seat's table cards.
                if (cbBigCardCount > 0)
                {
                    DataParse.MemCpy(cbBigCard, GameStationMsg2.iUserCardList, 0, iOffset, cbBigCardCount);
                    iOffset += cbBigCardCount;
                }

                int iCount = GameStationMsg2.iBackCardCount;
                byte[] byBackCardList2 = new byte[5];
                DataParse.MemCpy(byBackCardList2, GameStationMsg2.iUserCardList, 0, iOffset, iCount);
                _gameUi.UpdateBackCard(byBackCardList2, (byte)iCount);
                byte bkShape = CUpGradeGameLogic.GetBkCardShape(byBackCardList2, (byte)iCount);
                cbBkCardMul = CUpGradeGameLogic.GetBkCardMul(bkShape);
                UpdateMulDisplay();

                // The landlord slot is set after the back cards, before the turn setup below uses
                // it.
                iNtPeople = GetPlayerDirectionView_ddz(GameStationMsg2.iUpGradePeople);

                Debug.Log("msg.iUpGradePeople=" + GameStationMsg2.iUpGradePeople);

                //auto computechoose card
                if (iNowOutCardPeople == 0)
                {
                    // Local turn on reconnect: the same trial auto play, button and timeout
                    // choices as in SEND_CARD_MSG, followed by tip generation.
                    _gameUi.UpdateUserPutCard(0, null, 0, false);
                    byte[] byOutCardBuffer = new byte[45];
                    int iOutCardCount = 0;
                    CUpGradeGameLogic.AutoOutCard(UserCard.Card[0].data, UserCard.CardNum[0], cbBigCard,
                        cbBigCardCount, byOutCardBuffer, ref iOutCardCount, cbBigCardCount == 0);
                    if (iOutCardCount <= 0)
                    {
                        _gameUi.UpdateTips("没有大过上家的牌!", true, 5f);
                        _gameUi.PlayerGroups[0].SetIsCanHit(false);
                        _gameUi.SetFunsPassStatus();
                        _gameUi.StartClock(5, () =>
                        {
                            CardUnPlayCallback(null, null);
                            _gameUi.HideAllBtnFun();
                        }, iNowOutCardPeople);
                    }
                    else
                    {
                        _gameUi.PlayerGroups[0].SetIsCanHit(true);
                        if (iNtPeople == 0)
                        {
                            if (isFirstNTPutCard == true)
                            {
                                _gameUi.SetFunsPutCardDizhu(true);
                                _gameUi.StartClock(nThinkTime, () =>
                                {
                                    bool res = ChangeCountUnPlayTimeOut();
                                    if (!res)
                                        AutoOutCard(false);
                                }, iNowOutCardPeople);
                            }
                            else
                            {
                                _gameUi.SetFunsPutCardStatus(false);
                                _gameUi.StartClock(nThinkTime, () =>
                                {
                                    bool res = ChangeCountUnPlayTimeOut();
                                    if (!res)
                                        CardUnPlayCallback(null, null);
                                }, iNowOutCardPeople);
                            }
                        }
                        else
                        {
                            isFirstNTPutCard = false;
                            _gameUi.SetFunsPutCardStatus(false);
                            _gameUi.StartClock(nThinkTime, () =>
                            {
                                bool res = ChangeCountUnPlayTimeOut();
                                if (!res)
                                    CardUnPlayCallback(null, null);
                            }, iNowOutCardPeople);
                        }
                        SetFunBtnPutCardStatus();
                    }
                    //自己重连 不论任何时候 都隐藏取消托管 隐藏不出按钮
                    _gameUi.HideBtnCancelAuto();

                    // Tips for the restored local turn are built from a copy of the hand.
                    byte[] cbHandCardBuffer = new byte[TimeWaitToLeave];
                    Array.Copy(UserCard.Card[0].data, cbHandCardBuffer, (int)UserCard.CardNum[0]);
                    int iHandCardsCount = UserCard.CardNum[0];

                    mTipCardsList.Clear();
                    GenerateTipCards(cbHandCardBuffer, iHandCardsCount, cbBigCard, cbBigCardCount);
                }
                // On reconnect with auto-play active, the turn is played immediately when it is
                // the local player's turn.
                if (IsAutoOutCard[0])
                {
                    _gameUi.HideAllBtnFun();
                    if (iNowOutCardPeople == 0)
                        AutoOutCard();
                    _gameUi.PlayerGroups[0].ShowOrHideActiveSign(false, "UI_Game_Jia", 0);
                }
                // Play state counts as a running game with card play active.
                IsGameBegin = true;
                IsBeginPlay = true;

                _gameUi.UpdatePlayerStatus(iNtPeople);
                break;
            case (int)GAME_STATE.GS_WAIT_NEXT:
                // Between hands: table reset, begin clock that quits when it runs out, timings and
                // chest limits taken over.
                GameStation_5 setting = DataParse.BytesToStruct<GameStation_5>(mainMsg, null);
                _gameUi.UpdateDiFen(CommonManager.GoldRateSToC(setting.DiFen));
                CommonManager.GoldRateSToCArray(setting.moneyArray);
                ReStartGameInitUI();
                _gameUi.StartClock(setting.iBeginTime, GameBase_QuitGame, 0);
                _gameUi.SetBtnShowPostionRight(new UIButton[]
                {
                    _gameUi.BtnBegin
                });
                RefreshMoney(setting.moneyArray);
                nCallScoreTime = setting.iCallScoreTime;//叫分用的时间
                nThinkTime = setting.iThinkTime;//共用的思考时间
                ActiveChestManager.Instance.InitMaxValue(setting.iMaxActiveVal, setting.iMaxSunshineVal);
                for (int i = 0; i < setting.bArgee.Length; ++i)
                {
                    int iDirection = GetPlayerDirectionView_ddz(i);
                    if (iDirection == 0)
                    {
                        // The local slot gets an nBeginTime clock that quits immediately when it
                        // runs out; other slots show their ready marks.
                        _gameUi.StartClock(nBeginTime, () => { GameQuitImmediateCallback(null, null); }, iDirection);
                    }
                    else
                    {
                        _gameUi.PlayerGroups[iDirection].ShowOrHideReadyTishi(setting.bArgee[i] == 1);
                    }
                }
                IsGameBegin = false;
                break;
        }

        // Once a running game is restored, the loading screen goes away and the pending join timer
        // is cancelled.
        if (IsGameBegin)
        {
            _gameUi.HideJoinGameLoading();
            CancelInvoke("JoinDeskInterval");
        }
    }

    /// <summary>
    /// 加入房间超时
    /// </summary>
    void JoinDeskInterval()
    {
    }

    /// <summary>
    /// 判断起发按钮是否可以接收用户点击
    /// </summary>
    public void SetFunBtnPutCardStatus()
    {
        // Enables the play button only when at least one card is raised and the raised cards form
        // a legal play.
        byte[] byCanPlayCardList = new byte[54];
        int iUpCardCount = _gameUi.GetUpCardList(0, byCanPlayCardList);
        bool success = CanOutCard(byCanPlayCardList, ref iUpCardCount);
        _gameUi.SetBtnStatusPutCard(success && iUpCardCount > 0);
    }

    //提示大牌
    public void ArtificialIntelligenceTipCards_(bool bPlayerClickedSingleCards)
    {
        // Hint for the local player's raised cards. It returns early only when play has not begun
        // and it is not the local turn.
        if (IsBeginPlay == false && iNowOutCardPeople != 0) return;
        byte[] cbHandCardBuffer = new byte[TimeWaitToLeave];
        Array.Copy(UserCard.Card[0].data, cbHandCardBuffer, (int)UserCard.CardNum[0]);
        int iHandCardsCount = UserCard.CardNum[0];

        byte[] byBuffer = new byte[TimeWaitToLeave];
        int iCount = _gameUi.GetUpCardList(0, byBuffer);

        //procedure one: express user no up
        if (cbBigCardCount == 0) //PlayerNoUpCards
        {
            // With no play to beat, hints only come from AITipCards, and only for a click on
            // single cards.
            if (bPlayerClickedSingleCards)
            {
                AITipCards(byBuffer, iCount, cbHandCardBuffer, iHandCardsCount);
            }
        }
        else
        {
            bool bCanPut = CUpGradeGameLogic.CanOutCard(byBuffer, iCount, cbBigCard, cbBigCardCount,
                cbHandCardBuffer, iHandCardsCount, false);
            // When the raised cards already beat the play, no hint is given.
            if (bCanPut == true)//user do not need help
            {
                return;
            }
            ArtificialIntelligenceTipBiggerCards(byBuffer, iCount, cbHandCardBuffer, iHandCardsCount,
                cbBigCard, cbBigCardCount,
                bPlayerClickedSingleCards);
        }
    }

    /// <summary>
    /// 大牌提示
    /// </summary>
    /// <param name="byPlayerChooseCards">玩家自己选择的牌</param>
    /// <param name="nChooseCardsCount">玩家自己已选择的牌数</param>
    /// <param name="byHandCards"></param>
    /// <param name="nHandCardsCount"></param>
    /// <param name="byBigCardsSource"></param>
    /// <param name="nBigCardsCountSource"></param>
    /// <param name="bSingle"></param>
    public void ArtificialIntelligenceTipBiggerCards(byte[] byPlayerChooseCards, int nChooseCardsCount, byte[] byHandCards,
        int nHandCardsCount, byte[] byBigCardsSource, int nBigCardsCountSource,
        bool bSingle)
    {
        // Without a selection or a play to beat there is nothing to match against.
        if (nChooseCardsCount == 0)
        {
            return;
        }

        if (nBigCardsCountSource == 0)
        {
            return;
        }

        //玩家是否已经有比上家大的牌
        //单牌判断
        if (nBigCardsCountSource == 1 && nChooseCardsCount == 1)
        {
            // A single chosen card already higher than a single play needs no hint.
            int iBigCardBulk = CUpGradeGameLogic.GetCardBulk(byBigCardsSource[0], false);
            int iCardBulk = CUpGradeGameLogic.GetCardBulk(byPlayerChooseCards[0], false);
            if (iCardBulk > iBigCardBulk)
            {
                return;
            }
        }

        List<CardList> allSuggestCardsArray = new List<CardList>();

        //大牌拷贝
        byte[] byBigCards = new byte[TimeWaitToLeave];
        Array.Copy(byBigCardsSource, byBigCards, nBigCardsCountSource);
        int nBigCount = nBigCardsCountSource;

        byte cardShape = CUpGradeGameLogic.GetCardShape(byBigCards, nBigCount, false);
        byte[] byAIRes = new byte[TimeWaitToLeave];
        int nResCount = 0;

        //判断当前有几种出牌的可能性.普通的牌都必须要管
        do
        {
            // Builds a rising chain of suggestions: each round asks TackOutCardMoreThanLast for
            // cards beating the previous find, which then becomes the next target, so the list
            // runs from the smallest beating play upward.
            CardList item = new CardList();
            item.byCard = new byte[TimeWaitToLeave];
            nResCount = 0;
            CUpGradeGameLogic.TackOutCardMoreThanLast(byHandCards, nHandCardsCount, byBigCards, nBigCount,
                byAIRes, ref nResCount, false);
            if (nResCount == 0)
            {
                // can not put card 
                break;
            }
            Array.Copy(byAIRes, item.byCard, nResCount);
            item.nCardsCount = nResCount;
            allSuggestCardsArray.Add(item);
            Array.Copy(byAIRes, byBigCards, nResCount);
            nBigCount = nResCount;
            // A find made of the bytes 0x4e and 0x4f is kept but ends the chain, since nothing is
            // searched above it.
            if (nResCount == 2)
            {
                if ((byAIRes[0] == 0x4e && byAIRes[1] == 0x4f) || (byAIRes[1] == 0x4e && byAIRes[0] == 0x4f))
                {
                    // can not kill a card pair
                    nResCount = 0;
                    continue;
                }
            }
        } while (nResCount != 0);

        if (allSuggestCardsArray.Count == 0)
        {
            return;
        }

        //拉抓比较. 第一刀可选择炸弹，后续的牌如果不是必须压过的牌最好选择炸弹也要管
        bool bMustPut = (nChooseCardsCount >= nBigCount);
        // bMustPut compares the selection with the size of the last find in the chain; shape codes
        // 24 and 26 use 6 and 8 cards instead.
        if (cardShape == 24)
        {
            bMustPut = (nChooseCardsCount >= 6);
        }
        if (cardShape == 26)
        {
            bMustPut = (nChooseCardsCount >= 8);
        }

        // For these shapes, when the selection is smaller, the list is rebuilt against only the
        // ranks held three or more times in the play, so a play of three 5s with a 9 chains from
        // the three 5s alone.
        if (!bMustPut && (cardShape == 8 || cardShape == 10 || cardShape == 16 || cardShape == 20 || cardShape == 24 || cardShape == 26))
        {
            // Per low-nibble count of the play's cards.
            byte[] byBigCardsCount = new byte[16];

            for (int i = 0; i < nBigCardsCountSource; ++i)
            {
                byte byCardValue = (byte) (byBigCardsSource[i] % 16);
                byBigCardsCount[byCardValue]++;
            }

            //每个单元都时3的个数
            byte[] byCardTemp = new byte[TimeWaitToLeave];
            //3 的个数
            int n3Count = 0;
            for (int i = 0; i < 16; ++i)
            {
                if (byBigCardsCount[i] > 2)
                {
                    for (int j = 0; j < nBigCardsCountSource; ++j)
                    {
                        if (byBigCardsSource[j] % 16 == (byte) i)
                        {
                            byCardTemp[n3Count] = byBigCardsSource[j];
                            n3Count++;
                        }
                    }
                }
            }

            // The first chain is discarded and replaced by the triple-based chain.
            allSuggestCardsArray.Clear();
            //炸弹 
            do
            {
                CardList item = new CardList();
                item.byCard = new byte[TimeWaitToLeave];
                nResCount = 0;
                CUpGradeGameLogic.TackOutCardMoreThanLast(byHandCards, nHandCardsCount, byCardTemp, n3Count, byAIRes,
                    ref nResCount, false);
                if (nResCount == 0)
                {
                    // can not put card 
                    break;
                }

                Array.Copy(byAIRes, item.byCard, nResCount);
                item.nCardsCount = nResCount;
                allSuggestCardsArray.Add(item);
                Array.Copy(byAIRes, byCardTemp, nResCount);
                n3Count = nResCount;
                if (nResCount == 2)
                {
                    if ((byAIRes[0] == 0x4e && byAIRes[1] == 0x4f) || (byAIRes[1] == 0x4e && byAIRes[0] == 0x4f))
                    {
                        // can not kill a card pair
                        nResCount = 0;
                        continue;
                    }
                }
            } while (nResCount != 0);
        }

        // First pass: keeps suggestions that contain every chosen card. The inner loop breaks on
        // the first chosen card not found, leaving failed false.
        List<Int32> indexArray1 = new List<Int32>();

        //自动推荐首先要满足玩家手中已有的牌
        for (int j = 0; j < allSuggestCardsArray.Count; ++j)
        {
            bool failed = false;

            for (int i = 0; i < nChooseCardsCount; ++i)
            {
                failed = false;

                int k = 0;
                while (k < allSuggestCardsArray[j].nCardsCount)
                {
                    if (byPlayerChooseCards[i] == allSuggestCardsArray[j].byCard[k])
                    {
                        failed = true;
                        break;
                    }
                    k++;
                }

                if (!failed)
                {
                    break;
                }
            }

            if (failed)
            {
                indexArray1.Add(j);
            }
        }

        //最小原则
        if (indexArray1.Count > 0)
        {
            // The first match is the smallest in the chain. When the selection is at least as
            // large as that match, it is left alone; otherwise the match is raised.
            int iIndex = indexArray1[0];

            if (nChooseCardsCount >= allSuggestCardsArray[iIndex].nCardsCount)
            {
                return;
            }

            _gameUi.PlayerGroups[0].SetCardUp(allSuggestCardsArray[iIndex].byCard);
        }
        else
        {
            //如果是单牌则不进行二次分析了
            if (bSingle)
            {
                // A single-card click gets no second pass.
                return;
            }

            //过滤一些必须出完的牌
            List<Int32> indexArray2 = new List<Int32>();
            // Second pass: keeps suggestions whose cards are all among the chosen cards, and the
            // first of these is raised.
            for (int j = 0; j < allSuggestCardsArray.Count; ++j)
            {
                bool failed = false;

                int k = 0;
                while (k < allSuggestCardsArray[j].nCardsCount)
                {
                    failed = false;
                    for (int i = 0; i < nChooseCardsCount; ++i)
                    {
                        if (byPlayerChooseCards[i] == allSuggestCardsArray[j].byCard[k])
                        {
                            failed = true;
                            break;
                        }
                    }

                    if (!failed)
                    {
                        break;
                    }

                    k++;
                }

                if (failed)
                {
                    indexArray2.Add(j);
                }
            }

            //最小原则
            if (indexArray2.Count > 0)
            {
                int iIndex = indexArray2[0];
                _gameUi.PlayerGroups[0].SetCardUp(allSuggestCardsArray[iIndex].byCard);
            }
        }
    }

    /// <summary>
    /// 自动出牌主逻辑
    /// </summary>
    /// <param name="byUpCards">有向上的牌为,用来过滤一些敲尾的牌</param>
    /// <param name="nUpCount"></param>
    /// <param name="byHandCards"></param>
    /// <param name="nHandCardsCount"></param>
    public void AITipCards(byte[] byUpCards, int nUpCount, byte[] byHandCards, int nHandCardsCount)
    {
        // Hints while leading: extends a raised group of three into a longer shape from the hand.
        // Three of one bulk grow into consecutive triples, three consecutive singles into a run,
        // and two consecutive pairs into a longer pair run; the result is raised.
        byte[] byPutUpCards = new byte[TimeWaitToLeave];
        int iResultCount = 0;

        if (nUpCount == 3)
        {
            // Shape code 7 on three raised cards takes the triple path.
            if (CUpGradeGameLogic.GetCardShape(byUpCards, nUpCount, false) == 7)
            {
                //能否改成三拉牌，给手上剩余的连续三数提示
                int iBulk = CUpGradeGameLogic.GetCardBulk(byUpCards[0], false);
                int iLA = iBulk;
                // Triples above bulk 13 are not extended.
                if (iBulk > 13)
                {
                    return;
                }

                //手上牌
                byte[] byHandCardsCount = new byte[TimeWaitToLeave];
                // Counts per bulk, skipping card bytes of 0x40 and above.
                for (int i = 0; i < nHandCardsCount; ++i)
                {
                    if (byHandCards[i] < 0x40)//不要大小王
                    {
                        byte byCardValue = CUpGradeGameLogic.GetCardBulk(byHandCards[i], false);
                        byHandCardsCount[byCardValue]++;
                    }
                }

                // Extends while each higher bulk up to 14 has three or more cards. A triple of
                // bulk 5 with three 6s, three 7s and two 8s ends at 7.
                for (int i = iBulk + 1; i <= 14; ++i)
                {
                    if (byHandCardsCount[i] >= 3)
                    {
                        iLA = i;
                    }
                    else
                    {
                        break; //如果中间断了
                    }
                }

                if (iLA == iBulk)
                {
                    return;
                }

                // Result: the raised cards plus three cards of each bulk from iBulk + 1 to iLA;
                // the 5, 6, 7 example gives 9 cards.
                Array.Copy(byUpCards, byPutUpCards, nUpCount);
                iResultCount = nUpCount;

                for (int i = iBulk + 1; i <= iLA; ++i)
                {
                    int iCount = 0;
                    for (int j = 0; j < nHandCardsCount; ++j)
                    {
                        if (i == CUpGradeGameLogic.GetCardBulk(byHandCards[j], false))
                        {
                            byPutUpCards[iResultCount] = byHandCards[j];
                            iResultCount++;
                            iCount++;
                            if (iCount == 3)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            else
            {
                // Other three-card selections must be consecutive bulks in falling order, and
                // neither of the lower two may be bulk 14.
                bool bContinue = true;
                for (int j = 0; j < nUpCount - 1; ++j)
                {
                    int iBulk1 = CUpGradeGameLogic.GetCardBulk(byUpCards[j], false);
                    int iBulk2 = CUpGradeGameLogic.GetCardBulk(byUpCards[j + 1], false);
                    if (iBulk1 != (iBulk2 + 1))
                    {
                        bContinue = false;
                        break;
                    }

                    if (iBulk2 == 14)
                    {
                        bContinue = false;
                        break;
                    }
                }

                if (bContinue)
                {
                    Array.Copy(byUpCards, byPutUpCards, nUpCount);
                    int iLA = CUpGradeGameLogic.GetCardBulk(byUpCards[0], false);
                    // Extension starts at slot 3 after the copied three cards and adds one card
                    // per higher bulk up to 14 until a bulk is missing.
                    int index = 3;
                    for (int k = iLA + 1; k <= 14; ++k)
                    {
                        bool bFind = false;
                        for (int j = 0; j < nHandCardsCount; ++j)
                        {
                            if (CUpGradeGameLogic.GetCardBulk(byHandCards[j], false) == k)
                            {
                                byPutUpCards[index] = byHandCards[j];
                                index++;
                                bFind = true;
                                break;
                            }
                        }

                        if (!bFind)
                        {
                            break;
                        }
                    }

                    // Fewer than 5 cards is no run, so no hint: raised 7, 6, 5 with an 8 and a 9
                    // in hand gives 5 cards, but with only an 8 gives none.
                    if (index < 5)
                    {
                        index = 0;
                    }
                    iResultCount = index;
                }
            }
        }
        else if (nUpCount == 4)
        {
            //拖拉机
            int iBulk = CUpGradeGameLogic.GetCardBulk(byUpCards[0], false);
            int iBulk1 = CUpGradeGameLogic.GetCardBulk(byUpCards[1], false);
            int iBulk2 = CUpGradeGameLogic.GetCardBulk(byUpCards[2], false);
            int iBulk3 = CUpGradeGameLogic.GetCardBulk(byUpCards[3], false);
            // Four raised cards must be two pairs of consecutive bulks in the order a, a, a-1,
            // a-1.
            if (iBulk != iBulk1 || iBulk2 != iBulk3 ||
                (iBulk2 + 1) != iBulk)
            {
                return;
            }

            int iLA = iBulk;
            int la = iLA;

            //手上牌
            byte[] byHandCardsCount = new byte[TimeWaitToLeave];
            for (int i = 0; i < nHandCardsCount; ++i)
            {
                if (byHandCards[i] < 0x40)
                {
                    byte byCardValue = CUpGradeGameLogic.GetCardBulk(byHandCards[i], false);
                    byHandCardsCount[byCardValue]++;
                }
            }

            // Extends while each higher bulk up to 14 has two or more cards. Pairs of 6 and 5 with
            // two 7s, two 8s and one 9 end at 8 and raise 8 cards.
            for (int i = iLA + 1; i <= 14; ++i)
            {
                if (byHandCardsCount[i] >= 2)
                {
                    la = i;
                }
                else
                {
                    break; //如果中间断了
                }
            }

            if (la == iLA)
            {
                return;
            }

            Array.Copy(byUpCards, byPutUpCards, nUpCount);
            iResultCount = nUpCount;

            for (int i = iLA + 1; i <= la; ++i)
            {
                int iCount = 0;
                for (int j = 0; j < nHandCardsCount; ++j)
                {
                    if (i == CUpGradeGameLogic.GetCardBulk(byHandCards[j], false))
                    {
                        byPutUpCards[iResultCount] = byHandCards[j];
                        iResultCount++;
                        iCount++;
                        if (iCount == 2)
                        {
                            break;
                        }
                    }
                }
            }
        }

        // Cards are raised only when an extension was found.
        if (iResultCount != 0)
        {
            _gameUi.PlayerGroups[0].SetCardUp(byPutUpCards);
            UnityEngine.Debug.Log("upCardCount=" + iResultCount);
        }
    }

    /// <summary>
    /// Fills mTipCardsList with plays from the hand that answer the current play: first the
    /// candidates for the play's shape code in rising rank order, then every four-of-a-kind that
    /// CanOutCard accepts, then the 0x4f/0x4e pair when both are held.
    /// </summary>
    public void GenerateTipCards(byte[] byHandCards, int nHandCardsCount, byte[] byCurrentBigCards, int nBigCardsCount)
    {
        mTipCardsList.Clear();
        // AdviseCallback adds one before showing, so -1 makes the first press show tip 0.
        mnCurrentTipCardsIndex = -1;

        // No tips without a hand or without a play to beat, so AdviseCallback passes in those
        // cases.
        if (nHandCardsCount == 0 || nBigCardsCount == 0)
        {
            return;
        }

        if (byHandCards.Length < nHandCardsCount || byCurrentBigCards.Length < nBigCardsCount)
        {
            return;
        }

        // Number of cards per bulk in the hand; the index is the bulk from GetCardBulk.
        byte[] byCardsBulks = new byte[TimeWaitToLeave];
        for (int i = 0; i < nHandCardsCount; ++i)
        {
            byte tempc;
            tempc = CUpGradeGameLogic.GetCardBulk(byHandCards[i], false);
            byCardsBulks[tempc] ++;
        }

        byte tempb = CUpGradeGameLogic.GetCardShape(byCurrentBigCards, nBigCardsCount, false);
        switch (tempb)
        {
            // Single: first bulks above the play that are held exactly once, then bulks held more
            // than once, one card each. Against bulk 10 with one 12 and two 11s, the tips are the
            // 12 and then an 11.
            case 1:
                {
                    byte bulkO = CUpGradeGameLogic.GetCardBulk(byCurrentBigCards[0], false);
                    for (int i = bulkO + 1; i < TimeWaitToLeave; i++)
                    {
                        if (byCardsBulks[i] == 1)
                        {
                            for (int k = 0; k < nHandCardsCount; ++k)
                            {
                                byte iTempCards;
                                iTempCards = CUpGradeGameLogic.GetCardBulk(byHandCards[k], false);
                                if (iTempCards == i)
                                {
                                    CardList item = new CardList();
                                    item.byCard = new byte[45];
                                    item.byCard[0] = byHandCards[k];
                                    item.nCardsCount = 1;
                                    mTipCardsList.Add(item);
                                    break;
                                }
                            }
                        }
                    }
                    for (int i = bulkO + 1; i < TimeWaitToLeave; i++)
                    {
                        if (byCardsBulks[i] > 1)
                        {
                            for (int k = 0; k < nHandCardsCount; ++k)
                            {
                                byte iTempCards;
                                iTempCards = CUpGradeGameLogic.GetCardBulk(byHandCards[k], false);
                                if (iTempCards == i)
                                {
                                    CardList item = new CardList();
                                    item.byCard = new byte[45];
                                    item.byCard[0] = byHandCards[k];
                                    item.nCardsCount = 1;
                                    mTipCardsList.Add(item);
                                    break;
                                }
                            }
                        }
                    }
                    break;
                }
            // Pair: bulks above the play held exactly twice come first, then bulks held more
            // often, two cards each.
            case 2:
                {
                    byte bulkp = CUpGradeGameLogic.GetCardBulk(byCurrentBigCards[0], false);
                    for (int i = bulkp + 1; i < TimeWaitToLeave; i++)
                    {
                        if (byCardsBulks[i] == 2)
                        {
                            int iLinkCount = 0;
                            CardList item = new CardList();
                            item.byCard = new byte[45];
                            for (int k = 0; k < nHandCardsCount; ++k)
                            {
                                byte iTempCards;
                                iTempCards = CUpGradeGameLogic.GetCardBulk(byHandCards[k], false);
                                if (iTempCards == i)
                                {
                                    item.byCard[iLinkCount] = byHandCards[k];
                                    iLinkCount++;
                                    if (iLinkCount == 2)
                                    {
                                        item.nCardsCount = iLinkCount;
                                        mTipCardsList.Add(item);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    for (int i = bulkp + 1; i < TimeWaitToLeave; i++)
                    {
                        if (byCardsBulks[i] > 2)
                        {
                            int iLinkCount = 0;
                            CardList item = new CardList();
                            item.byCard = new byte[45];
                            for (int k = 0; k < nHandCardsCount; ++k)
                            {
                                byte iTempCards;
                                iTempCards = CUpGradeGameLogic.GetCardBulk(byHandCards[k], false);
                                if (iTempCards == i)
                                {
                                    item.byCard[iLinkCount] = byHandCards[k];
                                    iLinkCount++;
                                    if (iLinkCount == 2)
                                    {
                                        item.nCardsCount = iLinkCount;
                                        mTipCardsList.Add(item);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                break;
            case 4:
            case 12:
            case 14:
                {
                    // Runs of singles, pairs or triples: byCount cards per bulk, and iTipCount is
                    // the run length. A 6-card play of shape 12 gives byCount 2 and 3 bulks.
                    byte byCount = (byte)(tempb == 4 ? 1 : (tempb == 12 ? 2 : 3));
                    int iTipCount = nBigCardsCount / byCount;
                    byte bulkt = CUpGradeGameLogic.GetCardBulk(byCurrentBigCards[nBigCardsCount - 1], false);
                    // Windows start above the bulk of the play's last card and end no higher than
                    // bulk 14: with 3 bulks the start goes up to 12.
                    for (int i = bulkt + 1; i <= 15 - iTipCount; ++i)
                    {
                        bool bEnough = true;
                        for (int j = i; j < i + iTipCount; ++j)
                        {
                            if (byCardsBulks[j] < byCount)
                            {
                                bEnough = false;
                                break;
                            }
                        }
                        if (bEnough)
                        {
                            CardList item = new CardList();
                            item.byCard = new byte[45];
                            item.nCardsCount = 0;
                            for (int j = i; j < i + iTipCount; ++j)
                            {
                                int iLinkCount = 0;
                                for (int k = 0; k < nHandCardsCount; ++k)
                                {
                                    byte iTempCards;
                                    iTempCards = CUpGradeGameLogic.GetCardBulk(byHandCards[k], false);
                                    if (iTempCards == j)
                                    {
                                        item.byCard[item.nCardsCount] = byHandCards[k];
                                        item.nCardsCount++;
                                        iLinkCount++;
                                        if (iLinkCount == byCount) break;
                                    }
                                }
                            }
                            mTipCardsList.Add(item);
                        }
                    }
                }
                break;
            #region 三张
            // Three of a bulk above the play's first card, first from bulks held exactly 3 times,
            // then 4 times, with a kicker for codes 8 and 10.
            case 7:
            case 8:
            case 10:
                {
                    byte byCountP = CUpGradeGameLogic.GetCardBulk(byCurrentBigCards[0], false);
                    for (int i = 3; i <= 4; i++)
                    {
                        for (int j = byCountP + 1; j < TimeWaitToLeave; j++)
                        {
                            if (i == byCardsBulks[j])
                            {
                                int iLinkCount = 0;
                                CardList item = new CardList();
                                item.byCard = new byte[45];
                                for (int k = 0; k < nHandCardsCount; ++k)
                                {
                                    byte iTempCards;
                                    iTempCards = CUpGradeGameLogic.GetCardBulk(byHandCards[k], false);
                                    if (iTempCards == j)
                                    {
                                        item.byCard[iLinkCount] = byHandCards[k];
                                        iLinkCount++;
                                        if (iLinkCount == 3)
                                        {
                                            // Code 10 adds a pair: only the first bulk held
                                            // exactly twice is tried; when no bulk is held twice,
                                            // the first bulk held more often whose count differs
                                            // from the triple bulk's count is used, which also
                                            // skips the triple bulk itself.
                                            if (tempb == 10)
                                            {
                                                bool bResult = false;
                                                for (int m = 0; m < TimeWaitToLeave; ++m)
                                                {
                                                    if (byCardsBulks[m] == 2)
                                                    {
                                                        int iLinkCounta = 0;
                                                        for (int n = 0; n < nHandCardsCount; ++n)
                                                        {
                                                            byte iPairCard;
                                                            iPairCard = CUpGradeGameLogic.GetCardBulk(byHandCards[n], false);
                                                            if (iPairCard == m)
                                                            {
                                                                item.byCard[iLinkCount + iLinkCounta] = byHandCards[n];
                                                                iLinkCounta++;
                                                                if (iLinkCounta == 2)
                                                                {
                                                                    bResult = true;
                                                                    break;
                                                                }
                                                            }
                                                        }
                                                        break;
                                                    }
                                                }
                                                if (bResult == false)
                                                {
                                                    for (int m = 0; m < TimeWaitToLeave; ++m)
                                                    {
                                                        if (byCardsBulks[m] > 2 && byCardsBulks[m] != byCardsBulks[j])
                                                        {
                                                            int iLinkCountb = 0;
                                                            for (int n = 0; n < nHandCardsCount; ++n)
                                                            {
                                                                byte iPairCard;
                                                                iPairCard = CUpGradeGameLogic.GetCardBulk(byHandCards[n], false);
                                                                if (iPairCard == m)
                                                                {
                                                                    item.byCard[iLinkCount + iLinkCountb] = byHandCards[n];
                                                                    iLinkCountb++;
                                                                    if (iLinkCountb == 2)
                                                                    {
                                                                        bResult = true;
                                                                        break;
                                                                    }
                                                                }
                                                            }
                                                            break;
                                                        }
                                                    }
                                                }
                                                if (bResult == true)
                                                {
                                                    item.nCardsCount = iLinkCount + 2;
                                                    mTipCardsList.Add(item);
                                                }
                                            }
                                            else if (tempb == 8)
                                            {
                                                // Code 8 adds one card by the same rule: the first
                                                // bulk held once, otherwise the first bulk held more
                                                // often with a count different from the triple
                                                // bulk's count.
                                                bool bResult = false;
                                                for (int m = 0; m < TimeWaitToLeave; ++m)
                                                {
                                                    if (byCardsBulks[m] == 1)
                                                    {
                                                        for (int n = 0; n < nHandCardsCount; ++n)
                                                        {
                                                            byte iSingleCard;
                                                            iSingleCard = CUpGradeGameLogic.GetCardBulk(byHandCards[n], false);
                                                            if (iSingleCard == m)
                                                            {
                                                                item.byCard[iLinkCount] = byHandCards[n];
                                                                bResult = true;
                                                                break;
                                                            }
                                                        }
                                                        break;
                                                    }
                                                }
                                                if (bResult == false)
                                                {
                                                    for (int m = 0; m < TimeWaitToLeave; ++m)
                                                    {
                                                        if (byCardsBulks[m] > 1 && byCardsBulks[m] != byCardsBulks[j])
                                                        {
                                                            for (int n = 0; n < nHandCardsCount; ++n)
                                                            {
                                                                byte iSingleCard;
                                                                iSingleCard = CUpGradeGameLogic.GetCardBulk(byHandCards[n], false);
                                                                if (iSingleCard == m)
                                                                {
                                                                    item.byCard[iLinkCount] = byHandCards[n];
                                                                    bResult = true;
                                                                    break;
                                                                }
                                                            }
                                                            break;
                                                        }
                                                    }
                                                }
                                                if (bResult == true)
                                                {
                                                    item.nCardsCount = iLinkCount + 1;
                                                    mTipCardsList.Add(item);
                                                }
                                            }
                                            else
                                            {
                                                // Code 7 is the bare three cards.
                                                item.nCardsCount = iLinkCount;
                                                mTipCardsList.Add(item);
                                            }
                                            break;
                                        }
                                    }
                                }
                            }
						}
					}
				}
				break;
			// Four of a bulk above the play, bare for code 39 or with kickers for codes 24 and 26.
			// Kickers are chosen once for the whole hand, from bulks held 1 to 3 times, so never
			// from a bulk held four times.
			case 24:
			case 26:
			case 39:
                {
                    // Two single kickers from different bulks, taking bulks held once first, then
                    // twice, then three times.
                    bool bDouble = false;
                    byte[] byDoubleCards = new byte[2];
                    for (int j = 0, i = 1; i <= 3 && j < 2; i++)
                    {
                        for (int k = 0; k < TimeWaitToLeave; ++k)
                        {
                            if (i == byCardsBulks[k])
                            {
                                for (int m = 0; m < nHandCardsCount; ++m)
                                {
                                    byte iTempCards;
                                    iTempCards = CUpGradeGameLogic.GetCardBulk(byHandCards[m], false);
                                    if (iTempCards == k)
                                    {
                                        byDoubleCards[j] = byHandCards[m];
                                        j++;
                                        break;
                                    }
                                }
                            }
                            if (j == 2)
                            {
                                bDouble = true;
                                break;
                            }
                        }
                    }
                    // Two pairs from different bulks, taking bulks held twice first, then three
                    // times.
                    bool bFeiDouble = false;
                    byte[] byFeiDoubleCards = new byte[4];
                    for (int j = 0, i = 2; i <= 3 && j < 2; i++)
                    {
                        for (int k = 0; k < TimeWaitToLeave; ++k)
                        {
                            if (i == byCardsBulks[k])
                            {
                                int temp = 0;
                                for (int m = 0; m < nHandCardsCount; ++m)
                                {
                                    byte iTempCards;
                                    iTempCards = CUpGradeGameLogic.GetCardBulk(byHandCards[m], false);
                                    if (iTempCards == k)
                                    {
                                        byFeiDoubleCards[j * 2 + temp] = byHandCards[m];
                                        temp++;
                                        if (temp == 2)
                                        {
                                            j++;
                                            break;
                                        }
                                    }
                                }
                            }
                            if (j == 2)
                            {
                                bFeiDouble = true;
                                break;
                            }
                        }
                    }
                    // Only bulks held exactly 4 times and above the play's first card are tried;
                    // without the needed kickers, codes 24 and 26 add nothing.
                    byte byCountT = CUpGradeGameLogic.GetCardBulk(byCurrentBigCards[0], false);
                    for (int i = byCountT + 1; i < TimeWaitToLeave; i++)
                    {
                        if (byCardsBulks[i] == 4)
                        {
                            int iLinkCount = 0;
                            CardList item = new CardList();
                            item.byCard = new byte[45];
                            for (int k = 0; k < nHandCardsCount; ++k)
                            {
                                byte iTempCards;
                                iTempCards = CUpGradeGameLogic.GetCardBulk(byHandCards[k], false);
                                if (iTempCards == i)
                                {
                                    item.byCard[iLinkCount] = byHandCards[k];
                                    iLinkCount++;
                                    if (iLinkCount == 4)
                                    {
                                        if (tempb == 24)
                                        {
                                            if (bDouble == true)
                                            {
                                                item.byCard[4] = byDoubleCards[0];
                                                item.byCard[5] = byDoubleCards[1];
                                                item.nCardsCount = 6;
                                                mTipCardsList.Add(item);
                                            }
                                        }
                                        else if (tempb == 26)
                                        {
                                            if (bFeiDouble == true)
                                            {
                                                item.byCard[4] = byFeiDoubleCards[0];
                                                item.byCard[5] = byFeiDoubleCards[1];
                                                item.byCard[6] = byFeiDoubleCards[2];
                                                item.byCard[7] = byFeiDoubleCards[3];
                                                item.nCardsCount = 8;
                                                mTipCardsList.Add(item);
                                            }

                                        }
                                        else
                                        {
                                            item.nCardsCount = iLinkCount;
                                            mTipCardsList.Add(item);
                                        }
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                break;
            case 16:
            case 20:
                {
                    // Counts per bulk in the play; iC3Count is how many bulks appear exactly three
                    // times and iC3StartL the lowest of them.
                    byte[] bHasCount = new byte[TimeWaitToLeave];
                    for (int i = 0; i < nBigCardsCount; ++i)
                    {
                        byte iTempCards;
                        iTempCards = CUpGradeGameLogic.GetCardBulk(byCurrentBigCards[i], false);
                        bHasCount[iTempCards]++;
                    }
                    int iC3Count = 0;
                    byte iC3StartL = TimeWaitToLeave;
                    for (int i = 0; i < TimeWaitToLeave; ++i)
                    {
                        if (bHasCount[i] == 3)
                        {
                            iC3Count++;
                            if (iC3StartL > i)
                            {
                                iC3StartL = (byte)i;
                            }
                        }
                    }

                    // Windows of iC3Count consecutive bulks, each held at least 3 times, starting
                    // above iC3StartL and ending no higher than bulk 14; three cards of each bulk
                    // are taken.
                    for (int i = iC3StartL + 1; i <= 15 - iC3Count; ++i)
                    {
                        bool bEnough = true;
                        for (int j = i; j < i + iC3Count; ++j)
                        {
                            if (byCardsBulks[j] < 3)
                            {
                                bEnough = false;
                                break;
                            }
                        }
                        if (bEnough)
                        {
                            CardList item = new CardList();
                            item.byCard = new byte[45];
                            item.nCardsCount = 0;
                            for (int j = i; j < i + iC3Count; ++j)
                            {
                                int iLinkCount = 0;
                                for (int k = 0; k < nHandCardsCount; ++k)
                                {
                                    byte iTempCards;
                                    iTempCards = CUpGradeGameLogic.GetCardBulk(byHandCards[k], false);
                                    if (iTempCards == j)
                                    {
                                        item.byCard[item.nCardsCount] = byHandCards[k];
                                        item.nCardsCount++;
                                        iLinkCount++;
                                        if (iLinkCount == 3) break;
                                    }
                                }
                            }
                            bool bResult = false;
                            // Code 16 adds one kicker card per triple, taking bulks held once
                            // first and skipping the window's bulks. Two triples with a lone 3 and
                            // a lone 13 in hand take the 3 and the 13.
                            if (tempb == 16)
                            {
                                int iAC3Count = 0;
                                for (int d = 1; d <= 4; ++d)
                                {
                                    for (int nResult = 0; nResult < TimeWaitToLeave; ++nResult)
                                    {
                                        if (d == byCardsBulks[nResult])
                                        {
                                            bool bHasSelect = false;
                                            for (int j = i; j < i + iC3Count; ++j)
                                            {
                                                if (nResult == j)
                                                {
                                                    bHasSelect = true;
                                                    break;
                                                }
                                            }
                                            if (bHasSelect) continue;
                                            int iLinkCount = 0;
                                            for (int k = 0; k < nHandCardsCount; ++k)
                                            {
                                                byte iTempCards;
                                                iTempCards = CUpGradeGameLogic.GetCardBulk(byHandCards[k], false);
                                                if (iTempCards == nResult)
                                                {
                                                    item.byCard[item.nCardsCount] = byHandCards[k];
                                                    item.nCardsCount++;
                                                    iAC3Count++;
                                                    iLinkCount++;
                                                    if (iLinkCount == d) break;
                                                    if (iC3Count == iAC3Count)
                                                    {
                                                        bResult = true;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        if (iC3Count == iAC3Count)
                                        {
                                            bResult = true;
                                            break;
                                        }
                                    }
                                    if (iC3Count == iAC3Count)
                                    {
                                        bResult = true;
                                        break;
                                    }
                                }
                            }
                            else if (tempb == 20)
                            {
                                // Code 20 adds one pair per triple, from bulks held 2 to 4 times
                                // outside the window.
                                int iAC3Count = 0;
                                for (int d = 2; d <= 4; ++d)
                                {
                                    for (int nResult = 0; nResult < TimeWaitToLeave; ++nResult)
                                    {
                                        if (d == byCardsBulks[nResult])
                                        {
                                            bool bHasSelect = false;
                                            for (int j = i; j < i + iC3Count; ++j)
                                            {
                                                if (nResult == j)
                                                {
                                                    bHasSelect = true;
                                                    break;
                                                }
                                            }
                                            if (bHasSelect) continue;
                                            int iLinkCount = 0;
                                            // A bulk held 2 or 3 times gives one pair (iNeedLink
                                            // 2), and a bulk held 4 times gives 4 cards that count
                                            // as two pairs.
                                            int iNeedLink = (d / 2) * 2;
                                            for (int k = 0; k < nHandCardsCount; ++k)
                                            {
                                                byte iTempCards;
                                                iTempCards = CUpGradeGameLogic.GetCardBulk(byHandCards[k], false);
                                                if (iTempCards == nResult)
                                                {
                                                    item.byCard[item.nCardsCount] = byHandCards[k];
                                                    item.nCardsCount++;
                                                    iLinkCount++;
                                                    if (iLinkCount == iNeedLink)
                                                    {
                                                        iAC3Count++;
                                                        if (iNeedLink == 4)
                                                        {
                                                            iAC3Count++;
                                                        }
                                                        break;
                                                    }
                                                    if (iC3Count == iAC3Count)
                                                    {
                                                        bResult = true;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        if (iC3Count == iAC3Count)
                                        {
                                            bResult = true;
                                            break;
                                        }
                                    }
                                    if (iC3Count == iAC3Count)
                                    {
                                        bResult = true;
                                        break;
                                    }
                                }
                            }
                            // Windows without enough kickers add no tip.
                            if (bResult == true)
                            {
                                mTipCardsList.Add(item);
                            }
                        }
                    }
                }
                break;
                #endregion
        }
        // Every bulk held four times is offered as four cards, after the shape tips.
        for (int i = 0; i < TimeWaitToLeave; i++)
        {
            if (byCardsBulks[i] == 4)//计算炸弹
            {
                byte[] byBomb = new byte[TimeWaitToLeave];
                // Finds the first byte from 0 to 13 of this bulk and builds the four bytes j,
                // j+16, j+32 and j+48, which share the low four bits.
                for (byte j = 0; j <= 13; ++j)
                {
                    if (i == CUpGradeGameLogic.GetCardBulk(j, false))
                    {
                        byBomb[0] = j;
                        byBomb[1] = (byte)(j + 16);
                        byBomb[2] = (byte)(j + 32);
                        byBomb[3] = (byte)(j + 48);
                        break;
                    }
                }
                // The four cards are added only when CanOutCard accepts them against the current
                // play.
                if (CUpGradeGameLogic.CanOutCard(byBomb, 4, byCurrentBigCards, nBigCardsCount, byHandCards, nHandCardsCount, false))
                {
                    CardList item = new CardList();
                    item.byCard = new byte[45];
                    item.nCardsCount = 4;
                    Array.Copy(byBomb, item.byCard, 4);
                    mTipCardsList.Add(item);
                }
            }
        }

        // When bulks 16 and 17 are each held once, the two bytes 0x4f and 0x4e are added as the
        // last tip.
        if (byCardsBulks[16] == 1 && byCardsBulks[17] == 1)
        {
            CardList item = new CardList();
            item.byCard = new byte[45];
            item.nCardsCount = 2;

            item.byCard[0] = 0x4f;
            item.byCard[1] = 0x4e;
            mTipCardsList.Add(item);
        }
    }

    #region 方向转换
    /// <summary>
    /// 通过服务器上的位置，获取相对于本地的方向
    /// 3-ｘ+位置
    /// </summary>
    /// <param name="deskIndex">服务器桌子调度</param>
    /// <returns></returns>
    public int GetPlayerDirectionView_ddz(int deskIndex)
    {
        //桌子上总玩家数为3
        return Math.Abs(3 - deskIndex + MyUserInfo.iDeskStation) % 3;
    }

    #endregion 方向转换
    /// <summary>
    /// Marks the game sound settings for an update and refreshes the time and battery display.
    /// </summary>
    public override void Action_ResetBGVolume()
    {
        GameUIManager.IsUpdateGameSound = true;
        _gameUi.UpdateTimeAndBattery();
    }
}
