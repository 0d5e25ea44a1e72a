/*
 * Drives the table screen of a three-area betting game: it turns server state messages into
 * labels, animations and sounds, and turns player taps into bet requests. GameStatusUpdate handles
 * live phase changes (betting, prize opening, settlement), and SetGameStation rebuilds the same
 * screen for a player who joins mid-round; both rely on GameInfoUpdate for limits, chip values and
 * history. Each phase runs a chain of animations in which one step's finish callback or Invoke
 * starts the next, ending with the result dialog and a waiting animation until the next betting
 * phase. Bet results come back through UpdateBetsInfo, which updates totals, chips, balance and
 * statistics. Asset bundles are loaded on first use, cached in fields and unloaded in OnDestroy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Scene component reached through Instance. Start wires the widgets first and only then asks
/// GameManager_11301800 to begin listening, so server messages arrive after the labels, chips and
/// cards they touch are ready.
/// </summary>
public class GameUIManager_11301800 : MonoBehaviour
{
    /// <summary>
    /// Bet areas in the order Table_Guan, Table_He, Table_Qin, matching the AreaIndex values 0, 1,
    /// 2 set in OnBetBtnPress; the same order indexes bets, limits, statistics and the win markers.
    /// </summary>
    public GameObject[] Obj_Bets = new GameObject[3];
    /// <summary>
    /// One chip button per denomination; the order must match ChipsInfo, ChouMa_num, ChouMaInit and
    /// both caption arrays, because all of them are indexed by the same chip index.
    /// </summary>
    public GameObject[] Obj_Chips = new GameObject[5];
    /// <summary>
    /// Filled in Init from each chip's child named Check. The visible one marks the selected chip,
    /// and OnBetBtnPress refuses to bet unless the entry at nCheckIndex is active.
    /// </summary>
    public GameObject[] Obj_Checks = new GameObject[5];

    /// <summary>
    /// Pool of effect sources; PlayGameSound puts each new clip on the first source that is not
    /// playing.
    /// </summary>
    public AudioSource[] Audio_Game;
    public AudioSource Audio_GameBG;

    public GameObject Obj_TimeClock;
    public GameObject Obj_TishiNote;
    public GameObject Obj_JoinGameLoading;
    /// <summary>
    /// Two cards: index 0 is flipped by TurnGuangCard, index 1 by TurnQingCard.
    /// </summary>
    public GameObject[] Obj_Card = new GameObject[2];
    /// <summary>
    /// PlayWinAnimation and StopWinAnimation read entries 0 and 2, so the inspector must supply at
    /// least three entries.
    /// </summary>
    public GameObject[] Obj_WinBox = new GameObject[2];

    public UIButton UIBtn_GameSet;
    public UIButton UIBtn_GameExit;
    public UIButton UIBtn_GamePay;
    public UIButton UIBtn_GameBank;
    public UIButton UIBtn_Ludang;
    public UIButton UIBtn_HideScore;
    public UIButton UIBtn_RecordTable;
    public UIButton UIBtn_CancelJoinLoading;

    public UILabel UILabel_Ju;
    public UILabel UILabel_Chang;

    public UILabel UILabel_Max;
    public UILabel UILabel_Min;
    public UILabel UILabel_He;

    public UILabel ULabel_Guan;
    public UILabel ULabel_He;
    public UILabel ULabel_Qin;

    /// <summary>
    /// One label per area; UpdateUserBet walks these by the length of UserBetsInfo.TotalBets, so
    /// both label arrays need at least that many entries.
    /// </summary>
    public UILabel[] UILabel_TotalBets;
    public UILabel[] UILabel_MyBets;

    public UITexture Texture_Head;
    public UILabel UILabel_Money;
    public UILabel UILabel_NickName;

    public Transform Parent_Animation;
    public Transform Parent_GameLoading;
    public Transform Parent_GameUI;
    public Transform PanelSecond;

    public UIRecord_11301800 Record;
    public UILuDanTeam LuDanTeam;

    /// <summary>
    /// UpdateLoading returns at once while this is null.
    /// </summary>
    private GameObject Instan_JoinGameLoading;

    /// <summary>
    /// Phase parsed from the last state or station message.
    /// </summary>
    private Game_11301800.GAME_STATUS m_CurStation;
    /// <summary>
    /// Betting countdown in seconds, used when the betting clock starts; it holds 10 from ReSet
    /// until a STATE_NOTE update replaces it.
    /// </summary>
    private int m_NoteWaitTick = 10;
    /// <summary>
    /// Seconds the result dialog stays up before sliding out; replaced by settlement ticks.
    /// </summary>
    private int m_WaiteNext = 8;

    private GameObject Obj_Game_VS;
    /// <summary>
    /// Shared slot for the shuffle and burn animations; whichever starts while an object is already
    /// here reuses that object instead of creating a new one.
    /// </summary>
    private GameObject CurAnimation;
    private GameObject Obj_Begin;
    private GameObject Obj_WinAnimation;
    private GameObject Obj_SwardAnimation;
    private GameObject Obj_Result;
    private GameObject Obj_NexGame;
    private GameObject Obj_Ludang;
    private GameObject Obj_RecordTable;

    /// <summary>
    /// Every chip created by GetNewChip, kept so ClearChips can destroy them when a new betting
    /// phase starts.
    /// </summary>
    private List<GameObject> ListChip = new List<GameObject>();

    /// <summary>
    /// Index of the selected chip; UpdateChipBtnStatus can push it to -1 when no chip is
    /// affordable.
    /// </summary>
    private int nCheckIndex = 0;

    /// <summary>
    /// Holds per-area totals from all seats, this player's own bets, and LimitBets, the running
    /// per-area sum that UpdateLimitBet subtracts from the limits.
    /// </summary>
    Game_11301800.UserBets UserBetsInfo = new Game_11301800.UserBets(0);

    /// <summary>
    /// Denominations used for affordability checks; these defaults are replaced by the first five
    /// values GameInfoUpdate receives.
    /// </summary>
    private long[] ChipsInfo = { 10000, 50000, 100000, 500000, 1000000 };

    /// <summary>
    /// Winning area of the opened prize: 0 selects the Guan effect, 2 the Qin effect, any other
    /// value the He marker.
    /// </summary>
    private byte bzWinIndex = 0;
    /// <summary>
    /// Raw values of the two cards: -1 hides a card, 0 shows its back, larger values are decoded
    /// into a sprite name by UpdateCard.
    /// </summary>
    private int[] CardData = new int[2];

    /// <summary>
    /// nLimitInterval bounds the gap between areas 0 and 2 and nLimitInterval_Peace bounds area 1,
    /// as computed in UpdateLimitBet.
    /// </summary>
    private long nLimitInterval = 0;
    private long nLimitInterval_Peace = 0;
    /// <summary>
    /// Lower limit the balance must reach before OnBetBtnPress sends a bet.
    /// </summary>
    private long nBetLimit = 0;
    /// <summary>
    /// Counters shown by UpdateGameNum; nGameChang advances at each settlement, nGameJu when a
    /// settlement reports StateStageCount 0.
    /// </summary>
    private int nGameJu = 0;
    private int nGameChang = 0;
    private long nMaxLimit = 0;
    private long nMinLimit = 0;
    private long nHeLimit = 0;
    /// <summary>
    /// Next write slot in HistroyRecord.
    /// </summary>
    private byte nCurRecord = 0;
    /// <summary>
    /// Slot in LinkPrizeHistory holding the current run of equal results.
    /// </summary>
    private byte CurLinkPrizeHistory = 0;
    /// <summary>
    /// Set when a settlement starts a new Ju, so the next betting phase redraws the record views
    /// from the cleared history.
    /// </summary>
    private bool bNew = false;
    /// <summary>
    /// Local balance behind SetMoney.
    /// </summary>
    private long mCurMoney = 0;

    /// <summary>
    /// Clips already loaded by PlayGameSound, keyed by the path it was given, without the .u3d
    /// suffix.
    /// </summary>
    private Dictionary<string, AudioClip> AudioClipMap = new Dictionary<string, AudioClip>();

    /// <summary>
    /// Denomination captions: UpdateChipBtnStatus shows set 1 while betting is enabled and set 2
    /// while it is disabled.
    /// </summary>
    public UILabel[] ChouMa_Label_1 = new UILabel[5];
    public UILabel[] ChouMa_Label_2 = new UILabel[5];

    /// <summary>
    /// Denominations matched against bet amounts in GetNewChip; filled together with ChipsInfo.
    /// </summary>
    private long[] ChouMa_num = { 0, 0, 0, 0, 0 };

    /// <summary>
    /// Running per-area statistics shown in the record table.
    /// </summary>
    private Game_11301800.Statistics StatisticsData = new Game_11301800.Statistics(0);

    /// <summary>
    /// Ring of the last 66 prize results written at nCurRecord; a new Ju fills every slot with
    /// 0xff.
    /// </summary>
    private byte[] HistroyRecord = new byte[66];

    /// <summary>
    /// Ring of up to 19 runs: data[0] is a result code (1, 3, 2 for PrizeIndex 0, 1, 2, and 0 where
    /// nothing is recorded) and data[1] is how many times in a row it occurred.
    /// </summary>
    private Game_11301800.BYTE_2[] LinkPrizeHistory = new Game_11301800.BYTE_2[19];

    /// <summary>
    /// Depth for the next chip sprite; each chip takes two values so newer chips draw over older
    /// ones, and ClearChips restores 30.
    /// </summary>
    private int ChouMa_Depth = 30;

    /// <summary>
    /// Chip prefabs taken from the bundles, in denomination order.
    /// </summary>
    private GameObject[] ChouMaInit = new GameObject[5];

    /// <summary>
    /// Bundles stay loaded while this component lives so their prefabs can be instantiated again,
    /// and are released in OnDestroy.
    /// </summary>
    private AssetBundle[] _abCMArray = new AssetBundle[5];

    private AssetBundle _abBigEye;
    private AssetBundle _abFireCard;
    private AssetBundle _abGameJS;
    private AssetBundle _abGameSet;
    private AssetBundle _abGameSword;
    private AssetBundle _abGameVS;
    private AssetBundle _abGameWaitingAnimation;
    private AssetBundle _abGameWashCard;
    private AssetBundle _abGameWinGuan;
    private AssetBundle _abGameWinQin;
    private AssetBundle _abGameXiazhuAnimation;
    private AssetBundle _abGameZJB;
    #region 实例

    /// <summary>
    /// 全局唯一的一个游戏管理器实例
    /// </summary>
    static GameUIManager_11301800 myInstance;
    /// <summary>
    /// 全局唯一的一个游戏管理器实例
    /// </summary>
    public static GameUIManager_11301800 Instance
    {
        // Searches the scene on first access and caches the result; OnDestroy clears the cache so
        // a later scene finds its own component.
        get
        {
            if (myInstance == null)
            {
                myInstance = FindObjectOfType(typeof(GameUIManager_11301800)) as GameUIManager_11301800;
            }
            return myInstance;
        }
    }

    #endregion

    void Awake()
    {
        // Gives each run entry its two-byte data array before any handler indexes into it; Awake
        // precedes Start, so this happens before listening begins.
        for (int i = 0; i < LinkPrizeHistory.Length; i++)
        {
            LinkPrizeHistory[i].data = new byte[2];
        }
    }

    #region 方法重载
    void Start()
    {
        // Init must come before GameBase_StartListenData, because the handlers for incoming
        // messages use the labels, chips and cards Init prepares.
        Init();
        Audio_GameBG.volume = GameSet.BGMusicVolume;
        Audio_GameBG.loop = true;
        Audio_GameBG.Play();
        GameManager_11301800.Instance.GameBase_StartListenData();
    }

    /// <summary>
    /// Plays a one-shot clip on the first idle source at the game volume; if every source is busy
    /// the sound is skipped. An unknown path is loaded from path plus .u3d and cached for later
    /// calls.
    /// </summary>
    public void PlayGameSound(string audioPath)
    {
        if (AudioClipMap.ContainsKey(audioPath))
        {
            for (int i = 0; i < Audio_Game.Length; i++)
            {
                if (!Audio_Game[i].isPlaying)
                {
                    Audio_Game[i].Stop();

                    Audio_Game[i].clip = AudioClipMap[audioPath];
                    Audio_Game[i].volume = GameSet.GameMusicVolume;
                    Audio_Game[i].loop = false;
                    Audio_Game[i].Play();
                    break;
                }
            }
        }
        else
        {
            // Playing and caching both happen in the load callback, so the path enters the map
            // only after its clip has arrived.
            CommonManager.CreateAudioFromAssetsBundleImmediate(true, audioPath + ".u3d",
                   (audioClip_) =>
                   {
                        for (int i = 0; i < Audio_Game.Length; i++)
                        {
                            if (!Audio_Game[i].isPlaying)
                            {
                                Audio_Game[i].Stop();

                                Audio_Game[i].clip = audioClip_;
                                Audio_Game[i].volume = GameSet.GameMusicVolume;
                                Audio_Game[i].loop = false;
                                Audio_Game[i].Play();
                                break;
                            }
                        }

                        AudioClipMap.Add(audioPath, audioClip_);
                   }, 255);
        }

    }

    /// <summary>
    /// Loads chip prefabs first so chips can be created as soon as data arrives, wires every
    /// button, resets counters, then clears bets, limits and cards and sets the chip buttons from
    /// the current balance.
    /// </summary>
    private void Init()
    {
        InitChouMa();


        Obj_TimeClock.SetActive(false);
        Obj_TishiNote.SetActive(false);

        EventDelegate.Set(UIBtn_GameSet.onClick, OnGameSetBtnPress);
        EventDelegate.Set(UIBtn_GameExit.onClick, OnQuitBtnPress);
        EventDelegate.Set(UIBtn_GamePay.onClick, OnShopBtnPress);

        for (int btnCount = 0; btnCount < Obj_Bets.Length; btnCount++)
        {
            // Each bet area gets a UIXiaZhu_11301800 component added at run time.
            Obj_Bets[btnCount].AddComponent<UIXiaZhu_11301800>();
        }
        for (int btnCount = 0; btnCount < Obj_Chips.Length; btnCount++)
        {
            // Obj_Checks is overwritten from each chip's Check child, so the loop bound of
            // Obj_Chips.Length requires Obj_Checks to be at least as long.
            Obj_Checks[btnCount] = Obj_Chips[btnCount].transform.FindChild("Check").gameObject;
            UIEventListener.Get((Obj_Chips[btnCount])).onClick = OnChipBtnPress;
        }

        EventDelegate.Set(UIBtn_HideScore.onClick, OnHideScorePress);
        EventDelegate.Set(UIBtn_Ludang.onClick, OnHideLudangPress);
        EventDelegate.Set(UIBtn_RecordTable.onClick, OnRecordTablePress);
        EventDelegate.Set(UIBtn_GameBank.onClick, OnBankBtnPress);
        // The bank button is wired but hidden.
        UIBtn_GameBank.gameObject.SetActive(false);
        
        EventDelegate.Set(UIBtn_CancelJoinLoading.onClick, OnCancelJoinLoadingBtnPress);
        UIBtn_CancelJoinLoading.gameObject.SetActive(false);


        ReSet();

        UserBetsInfo.Init();
        UpdateUserBet();
        UpdateLimitBet();
        // RestCard(-1) hides both cards, since UpdateCard shows a card only when its data is 0 or
        // more.
        RestCard(-1);
        UpdateChipBtnStatus();
    }

    /// <summary>
    /// Clears counters, limits and the chip selection only; history arrays, statistics, bets and
    /// the balance are kept.
    /// </summary>
    public void ReSet()
    {
        m_NoteWaitTick = 10;
        m_WaiteNext = 8;
        nGameJu = 0;
        nGameChang = 0;
        nLimitInterval = 0;
        nLimitInterval_Peace = 0;
        nBetLimit = 0;
        nMaxLimit = 0;
        nMinLimit = 0;
        nHeLimit = 0;
        nCheckIndex = 0;
        bNew = false;

    }
    #endregion
    /// <summary>
    /// Assigning also refreshes the money label; UpdateChipBtnStatus reads mCurMoney, so set this
    /// before re-evaluating the chips.
    /// </summary>
    public long SetMoney
    {
        get
        {
            return mCurMoney;
        }
        set
        {
            mCurMoney = value;
            UILabel_Money.text = mCurMoney.ToString();
        }
    }

    public void RefreshUserInfo()
    {
        // Shows the nickname from the shared user info, passed through
        // GlobleConst.GetUserNickNameUnique.
        UILabel_NickName.text = GlobleConst.GetUserNickNameUnique(GameManager_11301800.Instance.MyUserInfo.szNickName);
    }

    public void ReStartGameInitUI()
    {
        // Only resets the clock's timeout handler; the rest of the screen is left as is.
        ResetClockTimeOutEvent();
    }

    /// <summary>
    /// A positive timeout schedules HideTishiNote that many seconds later, whether the note was
    /// shown or hidden.
    /// </summary>
    public void ShowOrHideTishiNote(bool isShow, string noteText, float fTimeOut = 0)
    {
        Obj_TishiNote.SetActive(isShow);
        if (isShow)
        {
            Obj_TishiNote.transform.FindChild("Label_Note").GetComponent<UILabel>().text = noteText;
        }
        if (fTimeOut > 0)
        {
            Invoke("HideTishiNote", fTimeOut);
        }
    }
    public void HideTishiNote()
    {
        Obj_TishiNote.SetActive(false);
    }

    public void ShowOrHideJoinGameLoading(bool isShow)
    {
        // Showing the loading panel also hides the hint note so it is not left on top.
        Obj_JoinGameLoading.SetActive(isShow);
        if (isShow)
        {
            ShowOrHideTishiNote(false, string.Empty);
        }
    }

    public void UpdateLoading()
    {
        // Restarts the Font_1 tween only when it is not already running; nothing happens while no
        // loading instance exists.
        if (null == Instan_JoinGameLoading)
        {
            return;
        }
        var tmpObj = Instan_JoinGameLoading.transform.FindChild("Font_1").gameObject;
        if (null != tmpObj)
        {
            tmpObj.SetActive(true);
            var tmpTPC = tmpObj.GetComponent<TweenPosition>();
            if (null != tmpTPC && !tmpTPC.enabled)
            {
                tmpTPC.enabled = true;
                tmpTPC.PlayForward();
                tmpTPC.ResetToBeginning();
            }
        }
    }

    /// <summary>
    /// Selects the chip whose object name equals strName and hides every other check; a name that
    /// matches none hides all checks and leaves nCheckIndex unchanged.
    /// </summary>
    public void SetCheckStatus(string strName)
    {
        for (int i = 0; i < Obj_Chips.Length; i++)
        {
            if (Obj_Chips[i].name.Equals(strName))
            {
                nCheckIndex = i;
                Obj_Checks[i].SetActive(true);
            }
            else
            {
                Obj_Checks[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// With bEnable, each chip is enabled when the balance covers it, and the selection slides down
    /// to the largest affordable chip; without it, every chip is disabled and unchecked and the
    /// second caption set is shown.
    /// </summary>
    public void UpdateChipBtnStatus(bool bEnable = true)
    {
        bool bTemp = false;
        // Walks from the largest denomination down, so an unaffordable selection drops one step
        // per chip until an affordable chip is reached.
        for (int i = ChipsInfo.Length - 1; i >= 0; i--)
        {
            if (bEnable)
            {
                // A denomination of 0 or less disables its chip whatever the balance.
                if (ChipsInfo[i] <= 0)
                {
                    Obj_Chips[i].GetComponent<UIButton>().isEnabled = false;
                    Obj_Checks[i].SetActive(false);
                }
                else
                {
                    bTemp = (mCurMoney >= ChipsInfo[i]);
                    Obj_Chips[i].GetComponent<UIButton>().isEnabled = bTemp;
                    if (!bTemp)
                    {
                        Obj_Checks[i].SetActive(false);
                        // E.g. defaults 10000 to 1000000, balance 120000, selection 4: chips 4 and
                        // 3 are disabled and the selection drops to 3 then 2; chip 2 (100000) is
                        // affordable and checked. With balance 5000 every chip is disabled and the
                        // selection ends at -1.
                        if (nCheckIndex >= i)
                        {
                            nCheckIndex = i - 1;
                        }
                    }
                    else
                    {
                        // With nothing selected, the first affordable chip met, which is the
                        // largest, becomes the selection.
                        if (nCheckIndex < 0)
                        {
                            nCheckIndex = i;
                            Obj_Checks[i].SetActive(bTemp);
                        }
                        else
                        {
                            Obj_Checks[i].SetActive(i == nCheckIndex);
                        }
                    }
                }
                // Enabled state shows the first caption set.
                ChouMa_Label_2[i].gameObject.SetActive(false);
                ChouMa_Label_1[i].gameObject.SetActive(true);
            }
            else
            {
                // Disabled branch leaves nCheckIndex as it was, so the same chip is reselected
                // when betting reopens if it is still affordable.
                Obj_Chips[i].GetComponent<UIButton>().isEnabled = false;
                Obj_Checks[i].gameObject.SetActive(false);
                ChouMa_Label_2[i].gameObject.SetActive(true);
                ChouMa_Label_1[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 开启计时器
    /// </summary>
    /// <param name="timeOut">超时时间</param>
    /// <param name="timeOutEvent">超时调用事件</param>
    public void StartClock(int timeOut, UIClock_11301800.TimeOutEvent timeOutEvent)
    {
        // Starts the countdown only for a positive timeout; otherwise the clock is left as it was.
        Debug.Log("开启计时器  timeOut:" + timeOut);
        if (timeOut > 0)
        {
            Obj_TimeClock.SetActive(true);
            Obj_TimeClock.GetComponent<UIClock_11301800>().StartClock(timeOut, timeOutEvent);
        }
    }

    /// <summary>
    /// Stops the countdown and hides the clock.
    /// </summary>
    public void StopClock()
    {
        Obj_TimeClock.GetComponent<UIClock_11301800>().StopClock();
        Obj_TimeClock.SetActive(false);
    }

    /// <summary>
    /// The timeout handler is reset only while the clock is visible.
    /// </summary>
    public void ResetClockTimeOutEvent()
    {
        if (Obj_TimeClock.activeInHierarchy)
        {
            Obj_TimeClock.GetComponent<UIClock_11301800>().ResetTimeOutEvent();
        }
    }

    #region 更新游戏信息 界面状态
    /// <summary>
    /// Handles a live phase change: STATE_NOTE starts a betting round, STATE_OPEN_PRIZE runs the
    /// reveal chain, STATE_ACCONT shows the result and records it in statistics and history.
    /// </summary>
    public void GameStatusUpdate(byte[] mainMsg)
    {
        Game_11301800.GameStateUpdate gameStateData = DataParse.BytesToStruct<Game_11301800.GameStateUpdate>(mainMsg);
        // Enum.Parse of the numeric text also accepts values outside the enum; such a value
        // matches none of the branches below and the message changes nothing.
        m_CurStation = (Game_11301800.GAME_STATUS)Enum.Parse(typeof(Game_11301800.GAME_STATUS), gameStateData.iState.ToString());
        if (m_CurStation == Game_11301800.GAME_STATUS.STATE_NOTE)
        {
            // The balance is refreshed from the shared user info before the chip buttons are later
            // re-enabled from it.
            SetMoney = GameManager_11301800.Instance.MyUserInfo.iMoney;
            if (!GameManager_11301800.Instance.ISShowgame)
            {
                ShowOrHideJoinGameLoading(false);
                GameManager_11301800.Instance.ISShowgame = true;
            }

            // Clearing per-round bets lets the limit labels show full limits again; RestCard(-1)
            // hides the cards until the deal animation shows them.
            UserBetsInfo.Init();
            UpdateUserBet();
            UpdateLimitBet();
            RestCard(-1);
            // First betting phase of a new Ju: the record views are redrawn from the history
            // cleared at the last settlement.
            if (bNew)
            {
                bNew = false;
                //回归连路状态
                Record.ReSet(HistroyRecord, nCurRecord);
                LuDanTeam.ReSet(LinkPrizeHistory, CurLinkPrizeHistory);

                if (null != Obj_Ludang)
                {
                    Obj_Ludang.GetComponent<UIRecordPath_11301800>().Init(LinkPrizeHistory, CurLinkPrizeHistory);
                }
            }
            // Any result dialog or waiting animation left from the previous round is removed.
            if (null != Obj_Result)
            {
                GameManager_11301800.Instance.DestroyGameObject(Obj_Result);
            }
            if (null != Obj_NexGame)
            {
                GameManager_11301800.Instance.DestroyGameObject(Obj_NexGame);
            }
            // Old chips go, and betting stays disabled until the shuffle or burn animation
            // finishes and re-enables it.
            ClearChips();
            UpdateChipBtnStatus(false);

            Game_11301800.GameStateUpdate_Note gameStateDatastNote = DataParse.BytesToStruct<Game_11301800.GameStateUpdate_Note>(mainMsg);
            // Integer division by 1000 sets the clock in whole seconds; e.g. a Tick of 15500 gives
            // 15.
            m_NoteWaitTick = gameStateDatastNote.Tick / 1000;

            RefreshUserInfo();
            UpdateGameNum();
            UIBtn_HideScore.isEnabled = true;
            // AniKind 1 plays the shuffle, any other value the burn; both end by dealing the
            // cards, enabling chips and starting the clock.
            if (gameStateDatastNote.AniKind == 1)
            {
                PlayShuffleAnimation();
            }
            else
            {
                PlayBurnCardAnimation();
            }

        }
        else if (m_CurStation == Game_11301800.GAME_STATUS.STATE_OPEN_PRIZE)
        {
            // Prize opening: stores the winner and both card values, disables betting and the hide
            // button.
            Game_11301800.GameStateUpdate_OpenPrize gameStateDatastOpenPrize = DataParse.BytesToStruct<Game_11301800.GameStateUpdate_OpenPrize>(mainMsg);
            if (null != Obj_Result)
            {
                GameManager_11301800.Instance.DestroyGameObject(Obj_Result);
            }
            if (null != Obj_NexGame)
            {
                GameManager_11301800.Instance.DestroyGameObject(Obj_NexGame);
            }
            bzWinIndex = gameStateDatastOpenPrize.bPrizeIndex;
            CardData[0] = gameStateDatastOpenPrize.bGGCard;
            CardData[1] = gameStateDatastOpenPrize.bQQCard;
            UpdateChipBtnStatus(false);
            UIBtn_HideScore.isEnabled = false;

            // The clock and waiting animation stop first; the sword animation then starts the
            // chain of sword, impact, first card flip, second card flip and win effect.
            StopClock();
            StopNextAnimation();
            PlaySwardAnimation();
        }
        else if (m_CurStation == Game_11301800.GAME_STATUS.STATE_ACCONT)
        {
            // Settlement: money values are converted in place before any of them is used.
            Game_11301800.GameStateUpdate_Account gameStateDatastAccount = DataParse.BytesToStruct<Game_11301800.GameStateUpdate_Account>(mainMsg);
            gameStateDatastAccount.WinMoney = CommonManager.GoldRateSToC(gameStateDatastAccount.WinMoney);
            gameStateDatastAccount.NoteMoney = CommonManager.GoldRateSToC(gameStateDatastAccount.NoteMoney);
            CommonManager.GoldRateSToCArray(gameStateDatastAccount.mWin);

            UpdateChipBtnStatus(false);
            m_WaiteNext = gameStateDatastAccount.Tick / 1000;
            // NoteMoney is added to the shared user info and to the local balance separately.
            GameManager_11301800.Instance.MyUserInfo.iMoney += gameStateDatastAccount.NoteMoney;
            SetMoney = mCurMoney + gameStateDatastAccount.NoteMoney;
            RefreshUserInfo();
            StopNextAnimation();
            StopWinAnimation();
            ShowResultDlg(gameStateDatastAccount.WinMoney);
            long tempMoney = 0;
            // For each area a positive win counts as a win and may raise that area's highest win;
            // every win value, zero or negative too, adds to the area total and to tempMoney. E.g.
            // mWin {300, 0, -100} gives tempMoney 200.
            for (int i = 0; i < 3; i++)
            {
                if (gameStateDatastAccount.mWin[i] > 0)
                {
                    StatisticsData.nWinTime[i]++;
                    if (gameStateDatastAccount.mWin[i] > StatisticsData.nHighWins[i])
                    {
                        StatisticsData.nHighWins[i] = gameStateDatastAccount.mWin[i];
                    }
                }
                StatisticsData.nAllWins[i] += gameStateDatastAccount.mWin[i];
                tempMoney += gameStateDatastAccount.mWin[i];
            }
            if (tempMoney > StatisticsData.nHighWin)
            {
                StatisticsData.nHighWin = tempMoney;
            }
            // PrizeIndex 0 and 2 count in their own slots; any other value counts in slot 1.
            if (gameStateDatastAccount.PrizeIndex == 0)
            {
                StatisticsData.nPrizeCount[0]++;
            }
            else if (gameStateDatastAccount.PrizeIndex == 2)
            {
                StatisticsData.nPrizeCount[2]++;
            }
            else
            {
                // The Chang of each such result is stored at position count minus 1; e.g. the
                // third one, in Chang 12, writes 12 into index 2.
                StatisticsData.nPrizeCount[1]++;
                int tmpCount = StatisticsData.nPrizeCount[1];
                StatisticsData.nHePrizeIndex[tmpCount - 1] = nGameChang;
            }
            // Writes the result at the current slot, redraws the record, then advances the slot,
            // wrapping after 66: slot 65 is followed by slot 0.
            HistroyRecord[nCurRecord] = (byte)gameStateDatastAccount.PrizeIndex;
            Record.ReSet(HistroyRecord, nCurRecord);
            nCurRecord = (byte)((nCurRecord + 1) % 66);

            // Maps PrizeIndex 0, 1, 2 to run codes 1, 3, 2; any other index also becomes 2.
            byte tempV = (byte)(gameStateDatastAccount.PrizeIndex == 0 ? 1 : (gameStateDatastAccount.PrizeIndex == 1 ? 3 : 2));
            // The same result as the current run lengthens it; e.g. PrizeIndex 0 twice then 2
            // leaves {1,2} in one slot and {2,1} in the next.
            if (tempV == LinkPrizeHistory[CurLinkPrizeHistory].data[0])
            {
                LinkPrizeHistory[CurLinkPrizeHistory].data[1]++;
            }
            else
            {
                // An empty current slot takes the first run without advancing.
                if (LinkPrizeHistory[CurLinkPrizeHistory].data[0] == 0)
                {
                    LinkPrizeHistory[CurLinkPrizeHistory].data[0] = tempV;
                    LinkPrizeHistory[CurLinkPrizeHistory].data[1] = 1;
                }
                else
                {
                    // A different result opens the next slot, wrapping after 19 and overwriting
                    // the oldest run.
                    CurLinkPrizeHistory = (byte)((CurLinkPrizeHistory + 1) % 19);
                    LinkPrizeHistory[CurLinkPrizeHistory].data[0] = tempV;
                    LinkPrizeHistory[CurLinkPrizeHistory].data[1] = 1;
                }
            }
            LuDanTeam.ReSet(LinkPrizeHistory, CurLinkPrizeHistory);

            if (null != Obj_Ludang)
            {
                Obj_Ludang.GetComponent<UIRecordPath_11301800>().Init(LinkPrizeHistory, CurLinkPrizeHistory);
            }
            if (null != Obj_RecordTable)
            {
                Obj_RecordTable.GetComponent<UIRecordTable_11301800>().Init(StatisticsData, nGameChang);
            }


            // The next Chang is the reported count plus one. A count of 0 starts a new Ju and
            // clears statistics and history; the views were already redrawn above with the old
            // data, and bNew makes the next betting phase redraw them cleared.
            nGameChang = (int)gameStateDatastAccount.StateStageCount + 1;
            if (gameStateDatastAccount.StateStageCount == 0)
            {
                nGameJu++;
                StatisticsData.Reset();
                for (int i = HistroyRecord.Length, tmpCount = 0; tmpCount < i; tmpCount++)
                {
                    HistroyRecord[tmpCount] = 0xff;
                }
                nCurRecord = 0;
                for (int i = 0; i < LinkPrizeHistory.Length; i++)
                {
                    Array.Clear(LinkPrizeHistory[i].data, 0, LinkPrizeHistory[i].data.Length);
                }
                CurLinkPrizeHistory = 0;
                bNew = true;
            }
        }
    }

    /// <summary>
    /// Applies the full table info: chip values, limits, Ju and Chang numbers, current limit bets,
    /// statistics and both histories.
    /// </summary>
    public void GameInfoUpdate(Game_11301800.GameInfo msg, bool isFirst = false)
    {
        // Every money field is converted by CommonManager before use; arrays are converted in
        // place.
        CommonManager.GoldRateSToCArray(msg.NoteMoneyKind);
        msg.TotalNoteLimit = CommonManager.GoldRateSToC(msg.TotalNoteLimit);
        msg.SelfNoteLimit = CommonManager.GoldRateSToC(msg.SelfNoteLimit);
        msg.NoteMoney_LowerLimit = CommonManager.GoldRateSToC(msg.NoteMoney_LowerLimit);
        msg.LimitInterval = CommonManager.GoldRateSToC(msg.LimitInterval);
        msg.LimitInterval_Peace = CommonManager.GoldRateSToC(msg.LimitInterval_Peace);
        msg.LongNote = CommonManager.GoldRateSToC(msg.LongNote);
        msg.HuNote = CommonManager.GoldRateSToC(msg.HuNote);
        msg.PeaceNote = CommonManager.GoldRateSToC(msg.PeaceNote);
        CommonManager.GoldRateSToCArray(msg.mWin);
        CommonManager.GoldRateSToCArray(msg.mNote);
        CommonManager.GoldRateSToCArray(msg.mBigWins);
        msg.mBigWin = CommonManager.GoldRateSToC(msg.mBigWin);


        // The first five converted values become both the affordability table and the chip values,
        // and the chip buttons are re-evaluated at once.
        Array.Copy(msg.NoteMoneyKind, ChipsInfo, 5);
        UpdateChipBtnStatus();
        for (int i = 0; i < 5; i++)
        {
            ChouMa_num[i] = msg.NoteMoneyKind[i];
            // Values of 10000 or more are shown in units of 10000 with integer division: 50000
            // shows 5万, 15000 shows 1万, 5000 shows 5000.
            if (msg.NoteMoneyKind[i] >= 10000)
            {
                ChouMa_Label_1[i].text = (msg.NoteMoneyKind[i] / 10000) + "万";
                ChouMa_Label_2[i].text = (msg.NoteMoneyKind[i] / 10000) + "万";
            }
            else
            {
                ChouMa_Label_1[i].text = msg.NoteMoneyKind[i].ToString();
                ChouMa_Label_2[i].text = msg.NoteMoneyKind[i].ToString();
            }
        }

        nMaxLimit = msg.TotalNoteLimit;
        nMinLimit = msg.NoteMoney_LowerLimit;
        nHeLimit = msg.LimitInterval_Peace;
        UpdateLimit();
        // Ju is shown as GameCount plus one; with isFirst the stage count is shown as sent,
        // otherwise plus one.
        nGameJu = msg.GameCount + 1;
        nGameChang = isFirst ? msg.GameStageCount : msg.GameStageCount + 1;
        UpdateGameNum();
        nBetLimit = msg.NoteMoney_LowerLimit;
        nLimitInterval = msg.LimitInterval;
        nLimitInterval_Peace = msg.LimitInterval_Peace;
        // LimitBets are seeded from the server totals: LongNote into area 0, PeaceNote into area
        // 1, HuNote into area 2.
        UserBetsInfo.LimitBets[0] = msg.LongNote;
        UserBetsInfo.LimitBets[1] = msg.PeaceNote;
        UserBetsInfo.LimitBets[2] = msg.HuNote;
        UpdateLimitBet();
        UpdateUserBet();
        for (int i = 0; i < 3; i++)
        {
            StatisticsData.mBet[i] = msg.mNote[i];
            StatisticsData.nBetTime[i] = msg.mNoteCount[i];
            StatisticsData.nWinTime[i] = msg.mWinNoteCount[i];
            StatisticsData.nHighWins[i] = msg.mBigWins[i];
            StatisticsData.nAllWins[i] = msg.mWin[i];
            StatisticsData.nPrizeCount[i] = msg.mPrizeCount[i];
        }
        StatisticsData.nHighWin = msg.mBigWin;
        // Copies as many He positions as the message holds.
        Array.Copy(msg.mHePrizeIndex, StatisticsData.nHePrizeIndex, msg.mHePrizeIndex.Length);


        // The record ring arrives with its current slot, so later settlements continue where the
        // server left it.
        Array.Copy(msg.mPrizRecord, HistroyRecord, HistroyRecord.Length);
        nCurRecord = msg.mCurIndex;
        Record.ReSet(HistroyRecord, nCurRecord);

        for (int i = 0; i < LinkPrizeHistory.Length; i++)
        {
            // Server results 0, 1, 2 become run codes 1, 3, 2; anything else becomes 0, read
            // elsewhere as an empty run.
            byte tempV0 = msg.LinkPrizeHistory[i].data[0];
            LinkPrizeHistory[i].data[0] = (byte)(tempV0 == 0 ? 1 : (tempV0 == 1 ? 3 : (tempV0 == 2 ? 2 : 0)));
            LinkPrizeHistory[i].data[1] = msg.LinkPrizeHistory[i].data[1];
        }
        CurLinkPrizeHistory = msg.CurLinkPrizeHistory;
        LuDanTeam.ReSet(LinkPrizeHistory, CurLinkPrizeHistory);
    }

    /// <summary>
    /// Shows the total, lower and He limits.
    /// </summary>
    public void UpdateLimit()
    {
        UILabel_Max.text = nMaxLimit.ToString();
        UILabel_Min.text = nMinLimit.ToString();
        UILabel_He.text = nHeLimit.ToString();
    }

    /// <summary>
    /// Each label shows the limit minus the current gap, floored at 0. E.g. interval 100000, peace
    /// 50000, LimitBets {60000, 10000, 20000}: Guan 100000-40000 = 60000, He 50000-10000 = 40000,
    /// Qin 100000+40000 = 140000.
    /// </summary>
    public void UpdateLimitBet()
    {
        long tempV0 = nLimitInterval - (UserBetsInfo.LimitBets[0] - UserBetsInfo.LimitBets[2]);
        ULabel_Guan.text = (tempV0 < 0 ? 0 : tempV0).ToString();
        tempV0 = nLimitInterval_Peace - (UserBetsInfo.LimitBets[1]);
        ULabel_He.text = (tempV0 < 0 ? 0 : tempV0).ToString();
        tempV0 = nLimitInterval - (UserBetsInfo.LimitBets[2] - UserBetsInfo.LimitBets[0]);
        ULabel_Qin.text = (tempV0 < 0 ? 0 : tempV0).ToString();
    }

    /// <summary>
    /// Shows each area's total from all seats next to this player's own amount.
    /// </summary>
    public void UpdateUserBet()
    {
        for (int i = 0; i < UserBetsInfo.TotalBets.Length; i++)
        {
            UILabel_TotalBets[i].text = UserBetsInfo.TotalBets[i].ToString();
            UILabel_MyBets[i].text = UserBetsInfo.MyBets[i].ToString();
        }
    }

    /// <summary>
    /// Shows the Ju and Chang counters.
    /// </summary>
    public void UpdateGameNum()
    {
        UILabel_Ju.text = nGameJu.ToString();
        UILabel_Chang.text = nGameChang.ToString();
    }

    /// <summary>
    /// Stops any win effect, creates the result panel on first use or reuses it, fills it with
    /// nMoney and slides it in. ReverseResultDlg is scheduled after m_WaiteNext seconds; nMoney of
    /// 0 or more plays the win voice, less the lose voice, from the folder chosen by the user's
    /// bBoy flag.
    /// </summary>
    public void ShowResultDlg(long nMoney)
    {
        StopWinAnimation();
        if (null == Obj_Result)
        {
            if (!_abGameJS)
            {
                _abGameJS = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(11301800u, true, "/Prefab/Game/Game_JS.u3d"));
            }
            Obj_Result = Instantiate(_abGameJS.mainAsset) as GameObject;
            Obj_Result.transform.parent = PanelSecond;
            Obj_Result.transform.localPosition = Vector3.zero;
            Obj_Result.transform.localScale = Vector3.one;
            Obj_Result.GetComponent<UIResult_11301800>().Init(nMoney);
            TweenPosition tempTP = Obj_Result.GetComponent<TweenPosition>();
            tempTP.enabled = true;
            tempTP.PlayForward();
            Invoke("ReverseResultDlg", m_WaiteNext);

            PlayGameSound("/Audio/Game/" + (CommonBase._MyUserInfo.bBoy ? "man" : "wom") + (nMoney >= 0 ? "/win" : "/lose"));

        }
        else
        {
            Obj_Result.GetComponent<UIResult_11301800>().Init(nMoney);
            TweenPosition tempTP = Obj_Result.GetComponent<TweenPosition>();
            tempTP.enabled = true;
            tempTP.PlayForward();
            Invoke("ReverseResultDlg", m_WaiteNext);
            PlayGameSound("/Audio/Game/" + (CommonBase._MyUserInfo.bBoy ? "man" : "wom") + (nMoney >= 0 ? "/win" : "/lose"));
        }

    }

    /// <summary>
    /// Slides the panel back out and destroys it when the tween ends; with no panel it moves on
    /// directly.
    /// </summary>
    public void ReverseResultDlg()
    {
        if (null != Obj_Result)
        {
            TweenPosition tempTP = Obj_Result.GetComponent<TweenPosition>();
            tempTP.enabled = true;
            tempTP.PlayReverse();
            tempTP.SetOnFinished(DestroyResultDlg);
        }
        else
        {
            DestroyResultDlg();
        }
    }

    /// <summary>
    /// Cancels a pending reverse, destroys the panel and starts the waiting animation, which stays
    /// until the next STATE_NOTE or STATE_OPEN_PRIZE removes it.
    /// </summary>
    public void DestroyResultDlg()
    {
        CancelInvoke("ReverseResultDlg");
        if (null != Obj_Result)
        {
            GameManager_11301800.Instance.DestroyGameObject(Obj_Result);
        }
        PlayNextAnimation();
    }

    /// <summary>
    /// Creates the waiting animation on first use, or restarts the existing one's sprite animation.
    /// </summary>
    public void PlayNextAnimation()
    {
        if (null == Obj_NexGame)
        {
            if (!_abGameWaitingAnimation)
            {
                _abGameWaitingAnimation = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(11301800u, true, "/Prefab/Game/Game_Waiting_Animation.u3d"));
            }
            Obj_NexGame = Instantiate(_abGameWaitingAnimation.mainAsset) as GameObject;
            Obj_NexGame.transform.parent = Parent_GameLoading;
            Obj_NexGame.transform.localPosition = Vector3.zero;
            Obj_NexGame.transform.localScale = Vector3.one;

            var tmpCom = Obj_NexGame.GetComponentInChildren<UISpriteAnimation>();
            if (null != tmpCom)
            {
                tmpCom.enabled = true;
                tmpCom.ResetToBeginning();
            }
        }
        else
        {
            var tmpCom = Obj_NexGame.GetComponentInChildren<UISpriteAnimation>();
            if (null != tmpCom)
            {
                tmpCom.enabled = true;
                tmpCom.ResetToBeginning();
            }
        }
    }

    /// <summary>
    /// Removes the waiting animation if it exists.
    /// </summary>
    public void StopNextAnimation()
    {
        if (null != Obj_NexGame)
        {
            GameManager_11301800.Instance.DestroyGameObject(Obj_NexGame);
        }
    }

    /// <summary>
    /// Creates the sword effect on first use at a fixed offset, or replays the existing one, with
    /// the knife sound.
    /// </summary>
    public void PlaySwardAnimation()
    {
        if (null == Obj_SwardAnimation)
        {
            if (!_abGameSword)
            {
                _abGameSword = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(11301800u, true, "/Prefab/Game/Game_Sword.u3d"));
            }
            Obj_SwardAnimation = Instantiate(_abGameSword.mainAsset) as GameObject;
            Obj_SwardAnimation.transform.parent = Parent_GameLoading;
            Obj_SwardAnimation.transform.localScale = Vector3.one;
            Obj_SwardAnimation.transform.localPosition = new Vector3(-5, 65, 0);

            var tmpCom = Obj_SwardAnimation.GetComponentInChildren<UISpriteAnimation>();
            if (null != tmpCom)
            {
                tmpCom.enabled = true;
                tmpCom.ResetToBeginning();
            }
            PlayGameSound("/Audio/Game/" + (CommonBase._MyUserInfo.bBoy ? "man" : "wom") + "/knife");
            var tempTA = Obj_SwardAnimation.GetComponent<TweenAlpha>();
            tempTA.enabled = true;
            tempTA.ResetToBeginning();
            tempTA.PlayForward();
            // StopSwardAnimation runs when the fade ends, so the impact only begins after the
            // sword has faded.
            tempTA.SetOnFinished(StopSwardAnimation);
        }
        else
        {
            var tmpCom = Obj_SwardAnimation.GetComponent<UISpriteAnimation>();
            tmpCom.enabled = true;
            tmpCom.ResetToBeginning();

            PlayGameSound("/Audio/Game/" + (CommonBase._MyUserInfo.bBoy ? "man" : "wom") + "/knife");
            var tempTA = Obj_SwardAnimation.GetComponent<TweenAlpha>();
            tempTA.enabled = true;
            tempTA.ResetToBeginning();
            tempTA.PlayForward();
            tempTA.SetOnFinished(StopSwardAnimation);
        }

    }

    /// <summary>
    /// Removes the sword effect and moves on to the impact.
    /// </summary>
    public void StopSwardAnimation()
    {
        if (null != Obj_SwardAnimation)
        {
            GameManager_11301800.Instance.DestroyGameObject(Obj_SwardAnimation);
        }
        PlayImpactAnimation();
    }

    /// <summary>
    /// Plays the VS clip and schedules StopImpactAnimation after the length of the object's default
    /// clip; that timer, not an animation event, starts the card flips.
    /// </summary>
    public void PlayImpactAnimation()
    {
        if (null == Obj_Game_VS)
        {
            if (!_abGameVS)
            {
                _abGameVS = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(11301800u, true, "/Prefab/Game/Game_VS.u3d"));
            }
            Obj_Game_VS = Instantiate(_abGameVS.mainAsset) as GameObject;
            Obj_Game_VS.transform.parent = Parent_GameLoading;
            Obj_Game_VS.transform.localScale = Vector3.one;
            Obj_Game_VS.transform.localPosition = Vector3.zero;

            Obj_Game_VS.animation.Stop();
            Obj_Game_VS.animation.Play("VS");
            Invoke("StopImpactAnimation", Obj_Game_VS.animation.clip.length);
            PlayGameSound("/Audio/Game/" + (CommonBase._MyUserInfo.bBoy ? "man" : "wom") + "/pengzhuang");
        }
        else
        {
            Obj_Game_VS.animation.Stop();
            Obj_Game_VS.animation.Play("VS");
            Invoke("StopImpactAnimation", Obj_Game_VS.animation.clip.length);
            PlayGameSound("/Audio/Game/" + (CommonBase._MyUserInfo.bBoy ? "man" : "wom") + "/pengzhuang");
        }
    }

    /// <summary>
    /// Removes the impact effect and starts flipping the first card.
    /// </summary>
    public void StopImpactAnimation()
    {
        if (null != Obj_Game_VS)
        {
            GameManager_11301800.Instance.DestroyGameObject(Obj_Game_VS);
        }
        TurnGuangCard();
    }

    /// <summary>
    /// Fades the shuffle effect in; StopShuffleAdnimation runs when the fade finishes.
    /// </summary>
    public void PlayShuffleAnimation()
    {
        if (null == CurAnimation)
        {
            if (!_abGameWashCard)
            {
                _abGameWashCard = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(11301800u, true, "/Prefab/Game/Game_WashCard.u3d"));
            }
            CurAnimation = Instantiate(_abGameWashCard.mainAsset) as GameObject;
            CurAnimation.transform.parent = Parent_GameLoading;
            CurAnimation.transform.localScale = Vector3.one;
            CurAnimation.transform.localPosition = Vector3.zero;
            var tmpCom = CurAnimation.GetComponentInChildren<UISpriteAnimation>();
            tmpCom.enabled = true;
            tmpCom.ResetToBeginning();
            var tmpTA = CurAnimation.GetComponentInChildren<TweenAlpha>();
            tmpTA.enabled = true;
            tmpTA.ResetToBeginning();
            tmpTA.PlayForward();
            tmpTA.SetOnFinished(StopShuffleAdnimation);
        }
        else
        {
            var tmpCom = CurAnimation.GetComponentInChildren<UISpriteAnimation>();
            tmpCom.enabled = true;
            tmpCom.ResetToBeginning();
            var tmpTA = CurAnimation.GetComponentInChildren<TweenAlpha>();
            tmpTA.enabled = true;
            tmpTA.ResetToBeginning();
            tmpTA.PlayForward();
            tmpTA.SetOnFinished(StopShuffleAdnimation);
        }
    }

    /// <summary>
    /// Removes the effect, deals both cards by replaying their position tweens, shows the betting
    /// start effect, enables chips for the current balance and starts the clock with m_NoteWaitTick
    /// seconds; the timeout handler does nothing.
    /// </summary>
    public void StopShuffleAdnimation()
    {
        if (null != CurAnimation)
        {
            GameManager_11301800.Instance.DestroyGameObject(CurAnimation);
        }

        for (int i = 0; i < Obj_Card.Length; i++)
        {
            Obj_Card[i].SetActive(true);
            TweenPosition tmpTP = Obj_Card[i].GetComponent<TweenPosition>();
            tmpTP.enabled = true;
            tmpTP.ResetToBeginning();
            tmpTP.PlayForward();
        }
        if (null == Obj_Begin)
        {
            if (!_abGameXiazhuAnimation)
            {
                _abGameXiazhuAnimation = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(11301800u, true, "/Prefab/Game/Game_Xiazhu_Animation.u3d"));
            }
            Obj_Begin = Instantiate(_abGameXiazhuAnimation.mainAsset) as GameObject;
            Obj_Begin.transform.parent = Parent_GameLoading;
            Obj_Begin.transform.localScale = Vector3.one;
            Obj_Begin.transform.localPosition = Vector3.zero;
            TweenScale tempTS = Obj_Begin.GetComponent<TweenScale>();
            tempTS.enabled = true;
            tempTS.ResetToBeginning();
            tempTS.SetOnFinished(StopBeginAnination);
        }
        else
        {
            TweenScale tempTS = Obj_Begin.GetComponent<TweenScale>();
            tempTS.enabled = true;
            tempTS.ResetToBeginning();
            tempTS.SetOnFinished(StopBeginAnination);
        }

        UpdateChipBtnStatus();
        StartClock(m_NoteWaitTick, () =>
        {

        });
    }

    /// <summary>
    /// Plays the FireCard clip with a card sound and schedules StopBurnCardAniation after the
    /// default clip length.
    /// </summary>
    public void PlayBurnCardAnimation()
    {
        if (null == CurAnimation)
        {
            if (!_abFireCard)
            {
                _abFireCard = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(11301800u, true, "/Prefab/Game/Game_FireCard.u3d"));
            }
            CurAnimation = Instantiate(_abFireCard.mainAsset) as GameObject;
            CurAnimation.transform.parent = Parent_GameLoading;
            CurAnimation.transform.localScale = Vector3.one;
            CurAnimation.transform.localPosition = Vector3.zero;

            CurAnimation.animation.Stop();
            CurAnimation.animation.Play("FireCard");
            PlayGameSound("/Audio/Game/" + (CommonBase._MyUserInfo.bBoy ? "man" : "wom") + "/carddrop");
            Invoke("StopBurnCardAniation", CurAnimation.animation.clip.length);
        }
        else
        {
            PlayGameSound("/Audio/Game/" + (CommonBase._MyUserInfo.bBoy ? "man" : "wom") + "/carddrop");
            Invoke("StopBurnCardAniation", CurAnimation.animation.clip.length);
        }
    }

    /// <summary>
    /// Same ending as StopShuffleAdnimation with an extra card sound; SetGameStation also schedules
    /// it to resume a betting phase that is mid-deal.
    /// </summary>
    public void StopBurnCardAniation()
    {
        if (null != CurAnimation)
        {
            GameManager_11301800.Instance.DestroyGameObject(CurAnimation);
        }

        for (int i = 0; i < Obj_Card.Length; i++)
        {
            Obj_Card[i].SetActive(true);
            TweenPosition tmpTP = Obj_Card[i].GetComponent<TweenPosition>();
            tmpTP.enabled = true;
            tmpTP.ResetToBeginning();
            tmpTP.PlayForward();
        }

        PlayGameSound("/Audio/Game/" + (CommonBase._MyUserInfo.bBoy ? "man" : "wom") + "/carddrop");

        if (null == Obj_Begin)
        {
            if (!_abGameXiazhuAnimation)
            {
                _abGameXiazhuAnimation = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(11301800u, true, "/Prefab/Game/Game_Xiazhu_Animation.u3d"));
            }
            Obj_Begin = Instantiate(_abGameXiazhuAnimation.mainAsset) as GameObject;
            Obj_Begin.transform.parent = Parent_GameLoading;
            Obj_Begin.transform.localScale = Vector3.one;
            Obj_Begin.transform.localPosition = Vector3.zero;
            TweenScale tempTS = Obj_Begin.GetComponent<TweenScale>();
            tempTS.enabled = true;
            tempTS.ResetToBeginning();
            tempTS.SetOnFinished(StopBeginAnination);

            UpdateChipBtnStatus();
            StartClock(m_NoteWaitTick, () =>
            {

            });
        }
        else
        {
            TweenScale tempTS = Obj_Begin.GetComponent<TweenScale>();
            tempTS.enabled = true;
            tempTS.ResetToBeginning();
            tempTS.SetOnFinished(StopBeginAnination);

            UpdateChipBtnStatus();
            StartClock(m_NoteWaitTick, () =>
            {

            });
        }
    }

    /// <summary>
    /// Removes the betting start effect once its scale tween ends.
    /// </summary>
    public void StopBeginAnination()
    {
        if (null != Obj_Begin)
        {
            GameManager_11301800.Instance.DestroyGameObject(Obj_Begin);
        }
    }

    /// <summary>
    /// Rebuilds the screen for a player joining mid-round. The same bytes are parsed as GameInfo
    /// for limits and history, as GameStation_Head for the phase, and then as the struct of that
    /// phase.
    /// </summary>
    public void SetGameStation(byte[] mainMsg)
    {
        Game_11301800.GameInfo gameInfo = DataParse.BytesToStruct<Game_11301800.GameInfo>(mainMsg);
        GameInfoUpdate(gameInfo, false);
        Game_11301800.GameStation_Head stationMsg = DataParse.BytesToStruct<Game_11301800.GameStation_Head>(mainMsg);

        SetMoney = GameManager_11301800.Instance.MyUserInfo.iMoney;
        m_CurStation = (Game_11301800.GAME_STATUS)Enum.Parse(typeof(Game_11301800.GAME_STATUS), stationMsg.bStation.ToString());
        if (m_CurStation == Game_11301800.GAME_STATUS.STATE_NOTE)
        {
            if (!GameManager_11301800.Instance.ISShowgame)
            {
                ShowOrHideJoinGameLoading(false);
                GameManager_11301800.Instance.ISShowgame = true;
            }
            Game_11301800.GameStateData_Note tempGGSD = DataParse.BytesToStruct<Game_11301800.GameStateData_Note>(mainMsg);

            // Adds each area's totals and own bets to the values already held, and lays one chip
            // per area only when the area total equals a single denomination.
            long tempTotalMoney = 0;
            for (int i = 0; i < tempGGSD.NoteMoney.Length; i++)
            {
                UserBetsInfo.TotalBets[i] += tempGGSD.AreaNotes[i];
                GetNewChip(i, tempGGSD.AreaNotes[i]);

                UserBetsInfo.MyBets[i] += tempGGSD.NoteMoney[i];
                tempTotalMoney += tempGGSD.NoteMoney[i];
            }
            UpdateUserBet();

            RefreshUserInfo();
            UpdateChipBtnStatus();

            // A non-negative PlayAniTick means the deal is still running: StopBurnCardAniation is
            // invoked after that many seconds, since Invoke reads its delay in seconds, and starts
            // the clock with m_NoteWaitTick. Otherwise the remaining tick becomes whole seconds
            // and the clock starts right away.
            if (tempGGSD.PlayAniTick >= 0)
            {
                Invoke("StopBurnCardAniation", tempGGSD.PlayAniTick);
            }
            else
            {
                // Integer arithmetic: 14800 becomes 14, then 14000, then 14; a tick under 1000
                // becomes 0 and no clock starts.
                tempGGSD.Tick = tempGGSD.Tick / 1000 * 1000 / 1000;
                if (tempGGSD.Tick > 0)
                {
                    StartClock(tempGGSD.Tick, () =>
                    {

                    });
                    RestCard();
                }
            }

            // The hide button is enabled only when mHideNote is positive.
            UIBtn_HideScore.isEnabled = tempGGSD.mHideNote > 0;

        }
        else if (m_CurStation == Game_11301800.GAME_STATUS.STATE_OPEN_PRIZE)
        {
            // Prize opening rejoin resumes the reveal by how much time is left: e.g. TotalTick
            // 20000 and Tick 12000 (above half) starts at the impact, Tick 7000 (above a quarter)
            // starts at the card flips, Tick 3000 only shows both card backs.
            Game_11301800.GameStateData_OpenPrize tempGGSO = DataParse.BytesToStruct<Game_11301800.GameStateData_OpenPrize>(mainMsg);
            UpdateChipBtnStatus(false);
            RestCard();

            bzWinIndex = tempGGSO.bPrizeIndex;
            CardData[0] = tempGGSO.bGGCard;
            CardData[1] = tempGGSO.bQQCard;

            if (tempGGSO.Tick > tempGGSO.TotalTick / 2)
            {
                StopSwardAnimation();
            }
            else if (tempGGSO.Tick > tempGGSO.TotalTick / 4)
            {
                TurnGuangCard();
            }
            else
            {
                ShowCard(true, true);
            }

        }
        else if (m_CurStation == Game_11301800.GAME_STATUS.STATE_ACCONT)
        {
            // Settlement rejoin shows both faces and the result dialog.
            Game_11301800.GameStateData_Account tempGGSA = DataParse.BytesToStruct<Game_11301800.GameStateData_Account>(mainMsg);
            UpdateChipBtnStatus(false);
            CardData[0] = tempGGSA.bGGCard;
            CardData[1] = tempGGSA.bQQCard;
            ShowCard(false, true);
            // Only a tick above 1000 replaces m_WaiteNext; otherwise the dialog is scheduled with
            // the value already held.
            if (tempGGSA.Tick > 1000)
            {
                m_WaiteNext = tempGGSA.Tick / 1000;
                ShowResultDlg(tempGGSA.WinMoney1);
            }
            else
            {
                ShowResultDlg(tempGGSA.WinMoney1);
                if (tempGGSA.Tick > 0) UnityEngine.Debug.LogError("stationMsg.Tick: " + tempGGSA.Tick);
            }
        }
    }

    /// <summary>
    /// Starts card 0's flip, swaps in its face 0.5 seconds later, and flips card 1 when the
    /// rotation ends. EventDelegate.Set replaces earlier finish handlers, so repeated rounds do not
    /// stack them.
    /// </summary>
    public void TurnGuangCard()
    {
        TweenRotation tempTR = Obj_Card[0].GetComponent<TweenRotation>();
        tempTR.enabled = true;
        tempTR.ResetToBeginning();
        tempTR.PlayForward();
        Invoke("UpdateGaungCard", 0.5f);
        EventDelegate.Set(tempTR.onFinished, TurnQingCard);
    }

    /// <summary>
    /// Flips card 1 the same way and starts the win effect when the rotation ends.
    /// </summary>
    public void TurnQingCard()
    {
        TweenRotation tempTR = Obj_Card[1].GetComponent<TweenRotation>();
        tempTR.enabled = true;
        tempTR.ResetToBeginning();
        tempTR.PlayForward();
        Invoke("UpdateQingCard", 0.5f);
        EventDelegate.Set(tempTR.onFinished, PlayWinAnimation);
    }
    /// <summary>
    /// Replaces any earlier win effect and plays the win voice. Index 0 and 2 load their own effect
    /// and light the Guan or Qin area marker and win box; any other index lights only the He area
    /// marker.
    /// </summary>
    public void PlayWinAnimation()
    {
        if (null != Obj_WinAnimation)
        {
            GameManager_11301800.Instance.DestroyGameObject(Obj_WinAnimation);
        }
        PlayGameSound("/Audio/Game/" + (CommonBase._MyUserInfo.bBoy ? "man" : "wom") + "/wincard");
        GameObject tmpObj0 = null;
        GameObject tmpObj1 = null;
        if (bzWinIndex == 0)
        {
            if (!_abGameWinGuan)
            {
                _abGameWinGuan = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(11301800u, true, "/Prefab/Game/Game_WinGuan.u3d"));
            }
            Obj_WinAnimation = Instantiate(_abGameWinGuan.mainAsset) as GameObject;
            Obj_WinAnimation.transform.localPosition = Vector3.zero;
            Obj_WinAnimation.transform.parent = transform;
            Obj_WinAnimation.transform.localScale = Vector3.one;
            tmpObj0 = Obj_Bets[0].transform.FindChild("WinGuan").gameObject;
            tmpObj1 = Obj_WinBox[0].transform.FindChild("Winbox").gameObject;

            #region 设置动画
            if (null != Obj_WinAnimation)
            {
                Obj_WinAnimation.transform.parent = Parent_GameLoading;
                Obj_WinAnimation.transform.localScale = Vector3.one;
                Obj_WinAnimation.transform.localPosition = Vector3.zero;
                Obj_WinAnimation.GetComponent<UISpriteAnimation>().enabled = true;
                Obj_WinAnimation.GetComponent<UISpriteAnimation>().loop = true;
                Obj_WinAnimation.GetComponent<UISpriteAnimation>().ResetToBeginning();
            }
            if (null != tmpObj0)
            {
                tmpObj0.SetActive(true);
                tmpObj0.GetComponent<UISpriteAnimation>().enabled = true;
                tmpObj0.GetComponent<UISpriteAnimation>().ResetToBeginning();
            }

            if (null != tmpObj1)
            {
                tmpObj1.SetActive(true);
                tmpObj1.GetComponent<UISpriteAnimation>().enabled = true;
                tmpObj1.GetComponent<UISpriteAnimation>().ResetToBeginning();
            }
            #endregion

            // Removed after 5 seconds unless StopWinAnimation runs first, as ShowResultDlg does.
            Invoke("StopWinAnimation", 5);
        }
        else if (bzWinIndex == 2)
        {
            if (!_abGameWinQin)
            {
                _abGameWinQin = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(11301800u, true, "/Prefab/Game/Game_WinQin.u3d"));
            }
            Obj_WinAnimation = Instantiate(_abGameWinQin.mainAsset) as GameObject;
            Obj_WinAnimation.transform.localPosition = Vector3.zero;
            Obj_WinAnimation.transform.parent = transform;
            Obj_WinAnimation.transform.localScale = Vector3.one;
            tmpObj0 = Obj_Bets[2].transform.FindChild("WinQin").gameObject;
            tmpObj1 = Obj_WinBox[2].transform.FindChild("Winbox").gameObject;
            #region 设置动画
            if (null != Obj_WinAnimation)
            {
                Obj_WinAnimation.transform.parent = Parent_GameLoading;
                Obj_WinAnimation.transform.localScale = Vector3.one;
                Obj_WinAnimation.transform.localPosition = Vector3.zero;
                Obj_WinAnimation.GetComponent<UISpriteAnimation>().enabled = true;
                Obj_WinAnimation.GetComponent<UISpriteAnimation>().loop = true;
                Obj_WinAnimation.GetComponent<UISpriteAnimation>().ResetToBeginning();

            }
            if (null != tmpObj0)
            {
                tmpObj0.SetActive(true);
                tmpObj0.GetComponent<UISpriteAnimation>().enabled = true;
                tmpObj0.GetComponent<UISpriteAnimation>().ResetToBeginning();
            }

            if (null != tmpObj1)
            {
                tmpObj1.SetActive(true);
                tmpObj1.GetComponent<UISpriteAnimation>().enabled = true;
                tmpObj1.GetComponent<UISpriteAnimation>().ResetToBeginning();
            }
            #endregion

            Invoke("StopWinAnimation", 5);
        }
        else
        {
            tmpObj0 = Obj_Bets[1].transform.FindChild("WinHe").gameObject;
            #region 设置动画
            if (null != Obj_WinAnimation)
            {
                Obj_WinAnimation.transform.parent = Parent_GameLoading;
                Obj_WinAnimation.transform.localScale = Vector3.one;
                Obj_WinAnimation.transform.localPosition = Vector3.zero;
                Obj_WinAnimation.GetComponent<UISpriteAnimation>().enabled = true;
                Obj_WinAnimation.GetComponent<UISpriteAnimation>().loop = true;
                Obj_WinAnimation.GetComponent<UISpriteAnimation>().ResetToBeginning();
            }
            if (null != tmpObj0)
            {
                tmpObj0.SetActive(true);
                tmpObj0.GetComponent<UISpriteAnimation>().enabled = true;
                tmpObj0.GetComponent<UISpriteAnimation>().ResetToBeginning();
            }

            if (null != tmpObj1)
            {
                tmpObj1.SetActive(true);
                tmpObj1.GetComponent<UISpriteAnimation>().enabled = true;
                tmpObj1.GetComponent<UISpriteAnimation>().ResetToBeginning();
            }
            #endregion

            Invoke("StopWinAnimation", 5);
        }
    }

    /// <summary>
    /// Cancels the pending 5 second stop, removes the effect, and hides the three area markers and
    /// the win boxes at 0 and 2 whichever area won.
    /// </summary>
    public void StopWinAnimation()
    {
        CancelInvoke("StopWinAnimation");
        if (null != Obj_WinAnimation)
        {
            GameManager_11301800.Instance.DestroyGameObject(Obj_WinAnimation);
        }

        Obj_Bets[0].transform.FindChild("WinGuan").gameObject.SetActive(false);
        Obj_Bets[1].transform.FindChild("WinHe").gameObject.SetActive(false);
        Obj_Bets[2].transform.FindChild("WinQin").gameObject.SetActive(false);
        Obj_WinBox[0].transform.FindChild("Winbox").gameObject.SetActive(false);
        Obj_WinBox[2].transform.FindChild("Winbox").gameObject.SetActive(false);
    }

    /// <summary>
    /// Sets both cards to one value and redraws them; the default 0 shows both backs.
    /// </summary>
    public void RestCard(int nDefaultData = 0)
    {
        for (int i = 0; i < CardData.Length; i++)
        {
            CardData[i] = nDefaultData;
            UpdateCard(i);
        }
    }

    /// <summary>
    /// bBackCard forces the back sprites; otherwise the faces are decoded. Either way bShow then
    /// decides visibility, overriding what UpdateCard set.
    /// </summary>
    public void ShowCard(bool bBackCard, bool bShow)
    {
        for (int i = 0; i < CardData.Length; i++)
        {
            if (bBackCard)
            {
                Obj_Card[i].GetComponent<UISprite>().spriteName = ("0_" + i);
            }
            else
            {
                UpdateCard(i);
            }
            Obj_Card[i].SetActive(bShow);
        }
    }

    /// <summary>
    /// A value of 0 or less shows the back sprite 0_index. Otherwise the high nibble plus one and
    /// the low nibble mod 14 plus one name the sprite, 14 becoming 1: 0x2C gives 3_13, 0x1D gives
    /// 2_1.
    /// </summary>
    public void UpdateCard(int nIndex)
    {
        if (CardData[nIndex] <= 0)
        {
            Obj_Card[nIndex].GetComponent<UISprite>().spriteName = ("0_" + nIndex);
        }
        else
        {
            int tempV0 = (CardData[nIndex] & 0xF0) / 16 + 1;
            int tempV1 = (CardData[nIndex] & 0x0F) % 14 + 1;
            if (tempV1 == 14) tempV1 = 1;
            Obj_Card[nIndex].GetComponent<UISprite>().spriteName = (tempV0 + "_" + tempV1);
        }
        Obj_Card[nIndex].SetActive(CardData[nIndex] >= 0);
    }

    /// <summary>
    /// Invoked by name 0.5 seconds into the first card's flip.
    /// </summary>
    public void UpdateGaungCard()
    {
        UpdateCard(0);
    }

    /// <summary>
    /// Invoked by name 0.5 seconds into the second card's flip.
    /// </summary>
    public void UpdateQingCard()
    {
        UpdateCard(1);
    }
    #endregion

    #region 用户操作执行

    /// <summary>
    /// Applies one bet result from any seat; nMyStation decides whether the balance and own bets
    /// change.
    /// </summary>
    public void UpdateBetsInfo(Game_11301800.NoteResult stBetInfo, int nMyStation)
    {
        // Failures are shown only to the seat that placed the bet, as a two second note chosen by
        // ErrorCode; code 1 also calls OnBankBtnPress.
        if (stBetInfo.ErrorCode > 0)
        {
            if (stBetInfo.nDeskStation != nMyStation)
            {
                return;
            }
            if (stBetInfo.ErrorCode == 1)
            {
                OnBankBtnPress();
                ShowOrHideTishiNote(true, "身上的钱不够！", 2);
            }
            else if (stBetInfo.ErrorCode == 2)
            {
                ShowOrHideTishiNote(true, "自己下注限制！", 2);
            }
            else if (stBetInfo.ErrorCode == 3)
            {
                ShowOrHideTishiNote(true, "总下注限制！", 2);
            }
            else if (stBetInfo.ErrorCode == 4)
            {
                ShowOrHideTishiNote(true, "单次下注限制", 2);
            }
            else if (stBetInfo.ErrorCode == 5)
            {
                ShowOrHideTishiNote(true, "关公与秦琼限红！", 2);
            }
            else if (stBetInfo.ErrorCode == 6)
            {
                ShowOrHideTishiNote(true, "超过和下注的最大限制！", 2);
            }
            else
            {
                ShowOrHideTishiNote(true, "其它一些未知错误", 2);
            }
        }
        else
        {
            // Every success, from any seat, raises the area total, lays a chip, counts in the
            // statistics and adds to LimitBets; AreaIndex is used directly as the array index.
            UserBetsInfo.TotalBets[stBetInfo.AreaIndex] += stBetInfo.NoteMoney;
            GetNewChip(stBetInfo.AreaIndex, stBetInfo.NoteMoney);
            PlayGameSound("/Audio/Game/xiazhu");


            StatisticsData.nBetTime[stBetInfo.AreaIndex]++;
            StatisticsData.mBet[stBetInfo.AreaIndex] += stBetInfo.NoteMoney;

            UserBetsInfo.LimitBets[stBetInfo.AreaIndex] += stBetInfo.NoteMoney;
            if (stBetInfo.nDeskStation == nMyStation)
            {
                UserBetsInfo.MyBets[stBetInfo.AreaIndex] += stBetInfo.NoteMoney;
                //修改钱数
                GameManager_11301800.Instance.MyUserInfo.iMoney -= stBetInfo.NoteMoney;
                // The shared user info and the local balance are reduced separately, then the
                // chips are re-evaluated, which can move the selection to a smaller chip.
                SetMoney = mCurMoney - stBetInfo.NoteMoney;
                RefreshUserInfo();


                UpdateChipBtnStatus();
            }


            // An open record table is refreshed with the new statistics.
            if (null != Obj_RecordTable)
            {
                Obj_RecordTable.GetComponent<UIRecordTable_11301800>().Init(StatisticsData, nGameChang);
            }
            UpdateUserBet();
            UpdateLimitBet();
        }
    }

    /// <summary>
    /// Loads each of the five chip bundles once and keeps its prefab in ChouMaInit; bundle order
    /// must match the order of Obj_Chips and ChouMa_num.
    /// </summary>
    public void InitChouMa()
    {
        if (!_abCMArray[0])
        {
            _abCMArray[0] = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(11301800u, true, "/Prefab/Game/CM1W.u3d"));
        }
        ChouMaInit[0] = _abCMArray[0].mainAsset as GameObject;
        if (!_abCMArray[1])
        {
            _abCMArray[1] = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(11301800u, true, "/Prefab/Game/CM5W.u3d"));
        }
        ChouMaInit[1] = _abCMArray[1].mainAsset as GameObject;
        if (!_abCMArray[2])
        {
            _abCMArray[2] = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(11301800u, true, "/Prefab/Game/CM10W.u3d"));
        }
        ChouMaInit[2] = _abCMArray[2].mainAsset as GameObject;
        if (!_abCMArray[3])
        {
            _abCMArray[3] = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(11301800u, true, "/Prefab/Game/CM50W.u3d"));
        }
        ChouMaInit[3] = _abCMArray[3].mainAsset as GameObject;
        if (!_abCMArray[4])
        {
            _abCMArray[4] = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(11301800u, true, "/Prefab/Game/CM100W.u3d"));
        }
        ChouMaInit[4] = _abCMArray[4].mainAsset as GameObject;
    }

    /// <summary>
    /// Creates a chip for an amount equal to one denomination and scatters it inside the area; any
    /// other amount, or a missing prefab, returns null and no chip is drawn.
    /// </summary>
    public GameObject GetNewChip(int nIndex, long nMoney)
    {
        string strResName = string.Empty;
        int nMoneyKind = -1;
        for (int i = 0; i < ChouMa_num.Length; i++)
        {
            if (ChouMa_num[i] == nMoney)
            {
                nMoneyKind = i;
                break;
            }
        }
        if (nMoneyKind > 4 || nMoneyKind < 0)
        {
            return null;
        }
        if (ChouMaInit[nMoneyKind] == null)
        {
            return null;
        }
        GameObject newChip = Instantiate(ChouMaInit[nMoneyKind]) as GameObject;
        newChip.gameObject.AddComponent<AssignDefaultFont>();
        newChip.SetActive(true);

        // Background and label take consecutive depths, so each new chip draws over the earlier
        // ones.
        newChip.transform.FindChild("Background").GetComponent<UISprite>().depth = ChouMa_Depth++;
        UILabel tempUL = newChip.transform.FindChild("Label").GetComponent<UILabel>();
        tempUL.depth = ChouMa_Depth++;
        // Captioned like the chip buttons: 100000 shows 10万.
        if (ChouMa_num[nMoneyKind] >= 10000)
        {
            tempUL.text = (ChouMa_num[nMoneyKind] / 10000) + "万";
        }
        else
        {
            tempUL.text = ChouMa_num[nMoneyKind] + "";
        }

        ListChip.Add(newChip);

        newChip.transform.parent = Obj_Bets[nIndex].transform;
        newChip.transform.localScale = Vector3.one * 0.5f;
        BoxCollider tempBox = Obj_Bets[nIndex].GetComponent<BoxCollider>();
        // The chip is placed randomly inside the area's BoxCollider with a 25 unit margin and
        // raised by 10; a 300 by 200 box gives X in -125..125 and Y in -65..85.
        float nTempX = tempBox.size.x / 2 - 25;
        nTempX = UnityEngine.Random.Range(-nTempX, nTempX);
        float nTempY = tempBox.size.y / 2 - 25;
        nTempY = UnityEngine.Random.Range(-nTempY, nTempY) + 10;
        newChip.transform.localPosition = new Vector3(nTempX, nTempY, 0);
        return newChip;
    }

    /// <summary>
    /// Destroys every created chip and restarts chip depths at 30.
    /// </summary>
    public void ClearChips()
    {
        for (int i = 0; i < ListChip.Count; i++)
        {
            GameManager_11301800.Instance.DestroyGameObject(ListChip[i]);
        }
        ListChip.Clear();
        ChouMa_Depth = 30;
    }

    #endregion

    #region 按钮触发事件

    /// <summary>
    /// Quits the game from the loading panel.
    /// </summary>
    private void OnCancelJoinLoadingBtnPress()
    {
        GameManager_11301800.Instance.GameBase_QuitGame();
    }

    /// <summary>
    /// Refuses to quit while this player has any bet; during a game asks for confirmation first,
    /// otherwise quits at once.
    /// </summary>
    public void OnQuitBtnPress()
    {
        long nTempMoneys = 0;
        for (int i = 0, length = UserBetsInfo.MyBets.Length; i < length; i++)
        {
            nTempMoneys += UserBetsInfo.MyBets[i];
        }
        if (nTempMoneys > 0)
        {
            TSingleton<UIManager>.Instance.ShowNoteMessage("已下注，无法退出", 0.5f);
        }
        else if (GameManager_11301800.Instance.IsGameBegin)
        {
            TSingleton<UIManager>.Instance.ShowNotifyMessage("你正在游戏中，确定要退出来吗？", GameManager_11301800.Instance.GameBase_QuitGame, false, false, false);
        }
        else
        {
            GameManager_11301800.Instance.GameBase_QuitGame();
        }
    }

    /// <summary>
    /// A new settings panel is instantiated on every press.
    /// </summary>
    private void OnGameSetBtnPress()
    {
        if (!_abGameSet)
        {
            _abGameSet = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(11301800u, true, "/Prefab/Game/Game_Set.u3d"));
        }
        GameObject tempPanel_Set = Instantiate(_abGameSet.mainAsset) as GameObject;
        tempPanel_Set.transform.parent = PanelSecond;
        tempPanel_Set.transform.localPosition = Vector3.zero;
        tempPanel_Set.transform.localScale = Vector3.one;
    }

    private void OnBankBtnPress()
    {
    }

    /// <summary>
    /// Opens the pay page in a web view for the user's login id.
    /// </summary>
    private void OnShopBtnPress()
    {
        JavaManager.Instance.StartWebView(ConfigInfo.WEB_SERVER_URL + "/pay/?userName=" + GameManager_11301800.Instance.MyUserInfo.szLoginID);
    }

    /// <summary>
    /// Sends a bet of the selected chip on the area named by obj, provided a visible chip is
    /// selected and the balance reaches the lower limit.
    /// </summary>
    public void OnBetBtnPress(GameObject obj)
    {
        if (nCheckIndex < 0 || nCheckIndex >= Obj_Chips.Length || !Obj_Checks[nCheckIndex].activeInHierarchy)
        {
            return;
        }
        if (mCurMoney < nBetLimit)
        {
            Debug.LogError("下注错误：" + mCurMoney + " nBetLimit: " + nBetLimit + " ChipsInfo: " + ChipsInfo[nCheckIndex]);
            return;
        }

        Game_11301800.NoteMoneyData tempGD;
        tempGD = new Game_11301800.NoteMoneyData();

        // Areas are recognised by object name only.
        if (obj.name.Equals("Table_Guan"))
        {
            tempGD.AreaIndex = 0;
        }
        else if (obj.name.Equals("Table_He"))
        {
            tempGD.AreaIndex = 1;
        }
        else if (obj.name.Equals("Table_Qin"))
        {
            tempGD.AreaIndex = 2;
        }
        tempGD.nDeskStation = GameManager_11301800.Instance.MyUserInfo.iDeskStation;
        // The chip index is sent, not an amount; the balance changes only when UpdateBetsInfo
        // later reports success.
        tempGD.NoteKind = nCheckIndex;
        GameManager_11301800.Instance.SendGameData<Game_11301800.NoteMoneyData>(tempGD, 180, 56);
    }

    private void OnChipBtnPress(GameObject obj)
    {
        SetCheckStatus(obj.name);
    }

    /// <summary>
    /// Sends the hide request and disables the button until the next betting phase re-enables it.
    /// </summary>
    private void OnHideScorePress()
    {
        GameManager_11301800.Instance.SendGameData(180, 60);
        UIBtn_HideScore.isEnabled = false;
    }

    /// <summary>
    /// Creates the road panel, then waits 0.2 seconds before filling it with the run history.
    /// Obj_Ludang is already set during the wait, so another press only reactivates it.
    /// </summary>
    IEnumerator InLudang()
    {
        if (!_abBigEye)
        {
            _abBigEye = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(11301800u, true, "/Prefab/Game/Game_Bigeye.u3d"));
        }
        Obj_Ludang = Instantiate(_abBigEye.mainAsset) as GameObject;
        Obj_Ludang.transform.parent = PanelSecond;
        Obj_Ludang.transform.localScale = Vector3.one;
        Obj_Ludang.transform.localPosition = Vector3.zero;
        yield return new WaitForSeconds(0.2f);
        Obj_Ludang.GetComponent<UIRecordPath_11301800>().Init(LinkPrizeHistory, CurLinkPrizeHistory);
        Obj_Ludang.SetActive(true);
    }

    /// <summary>
    /// Creates the road panel on first press; later presses only show the existing one.
    /// </summary>
    private void OnHideLudangPress()
    {
        if (null == Obj_Ludang)
        {
            StartCoroutine(InLudang());
        }
        else
        {
            Obj_Ludang.SetActive(true);
        }
    }

    /// <summary>
    /// Toggles the record table: creates and fills it, or destroys it. The field is cleared
    /// explicitly so the next press creates a new table at once.
    /// </summary>
    private void OnRecordTablePress()
    {
        if (null == Obj_RecordTable)
        {
            if (!_abGameZJB)
            {
                _abGameZJB = AssetBundle.CreateFromMemoryImmediate(CommonManager.UnPackFile(11301800u, true, "/Prefab/Game/Game_ZJB.u3d"));
            }
            Obj_RecordTable = Instantiate(_abGameZJB.mainAsset) as GameObject;
            Obj_RecordTable.transform.parent = PanelSecond;
            Obj_RecordTable.transform.localScale = Vector3.one;
            Obj_RecordTable.transform.localPosition = Vector3.zero;
            Obj_RecordTable.GetComponent<UIRecordTable_11301800>().Init(StatisticsData, nGameChang);
        }
        else
        {
            GameManager_11301800.Instance.DestroyGameObject(Obj_RecordTable);
            Obj_RecordTable = null;
        }
    }
    #endregion

    /// <summary>
    /// Clears the cached instance and unloads every bundle with true, which also unloads the
    /// objects loaded from them; the fields are cleared so a later load would reopen the bundles.
    /// </summary>
    void OnDestroy()
    {
        myInstance = null;
        for (int i = 0; i < 5; i++)
        {
            if (_abCMArray[i])
            {
                _abCMArray[i].Unload(true);
            }
        }
        _abCMArray = new AssetBundle[5];


        if (_abBigEye)
        {
            _abBigEye.Unload(true);
        }
        _abBigEye = null;

        if (_abFireCard)
        {
            _abFireCard.Unload(true);
        }
        _abFireCard = null;

        if (_abGameJS)
        {
            _abGameJS.Unload(true);
        }
        _abGameJS = null;

        if (_abGameSet)
        {
            _abGameSet.Unload(true);
        }
        _abGameSet = null;

        if (_abGameSword)
        {
            _abGameSword.Unload(true);
        }
        _abGameSword = null;

        if (_abGameVS)
        {
            _abGameVS.Unload(true);
        }
        _abGameVS = null;

        if (_abGameWaitingAnimation)
        {
            _abGameWaitingAnimation.Unload(true);
        }
        _abGameWaitingAnimation = null;

        if (_abGameWashCard)
        {
            _abGameWashCard.Unload(true);
        }
        _abGameWashCard = null;

        if (_abGameWinGuan)
        {
            _abGameWinGuan.Unload(true);
        }
        _abGameWinGuan = null;

        if (_abGameWinQin)
        {
            _abGameWinQin.Unload(true);
        }
        _abGameWinQin = null;

        if (_abGameXiazhuAnimation)
        {
            _abGameXiazhuAnimation.Unload(true);
        }
        _abGameXiazhuAnimation = null;

        if (_abGameZJB)
        {
            _abGameZJB.Unload(true);
        }
        _abGameZJB = null;
    }
}
