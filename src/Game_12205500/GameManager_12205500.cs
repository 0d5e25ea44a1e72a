/*
 * Drives the client side of a five-area betting table in Unity. It turns UI events into outgoing
 * commands and turns incoming server messages into game state and label updates. Awake wires the
 * UI manager and registers handlers for events 1002 to 1010; most handlers send commands under
 * main ID 180. The server's replies arrive through HandleData, which checks each payload's length,
 * converts it to a struct and routes it by assistant ID. The handlers share GameState, the chip
 * values in BetNumTemp, the per-area and per-chip bet counts in BetInfo, the continue-bet snapshot
 * in _tempDatas, PlayerMoney, LotterySum and the eight seat entries in ItemPlayers. A round runs
 * through the bet, open-prize, account and free state messages: bets update BetInfo, the
 * open-prize message copies BetInfo into the snapshot that a later continue bet sends back, the
 * account message rolls the bank to the server's balance, and the free message clears BetInfo for
 * the next round.
 */
using System;
using System.Text;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Game_12205500
{
    public class GameManager_12205500 : GameBase
    {
        /// <summary>
        /// Cache for Instance; it stays null until a lookup finds a GameManager_12205500 in the
        /// scene.
        /// </summary>
        private static GameManager_12205500 myInstance;

        /// <summary>
        /// Searches the scene on first use and keeps the result; while no such component exists,
        /// every call searches again and returns null.
        /// </summary>
        public static GameManager_12205500 Instance
        {
            get
            {
                if (myInstance == null)
                    myInstance = (GameManager_12205500)FindObjectOfType(typeof(GameManager_12205500));
                return myInstance;
            }
        }


        /// <summary>
        /// UI manager taken from the shared BaseGameUIManager singleton in Awake. Every label,
        /// button, sound and timer call below goes through it.
        /// </summary>
        private GameUIManager_12205500 _gameUi;
        /// <summary>
        /// 游戏结算界面
        /// </summary>
        private GameUIJS_12205500 _gameJS;
        /// <summary>
        /// 游戏加载界面
        /// </summary>
        private GameUILoading_12205500 _gameLoading;

        /// <summary>
        /// Current phase as last reported by the server. The scene and state-update handlers set
        /// it, and the quit, bet, continue and auto handlers read it to decide what is allowed.
        /// </summary>
        protected GameState GameState;


        /// <summary>
        /// Chip values, one for each chip index from 0 to 4. The scene message overwrites them,
        /// OnSwitchCallback picks one through BetNumIndex, and GetAllMoneyBetInfo multiplies bet
        /// counts by them.
        /// </summary>
        protected int[] BetNumTemp = new int[]
        {
            0, 0, 0, 0, 0
        };
        /// <summary>
        /// Selected chip index. OnSwitchCallback keeps it in the range 0..4, and OnBetCallback
        /// sends it to the server as nBetMoneyIndex.
        /// </summary>
        protected int BetNumIndex;
        /// <summary>
        /// Area bet ceiling. The scene message stores it after ChangeRateSToC, while a successful
        /// bet result stores the server value as received.
        /// </summary>
        protected long BetNumMax;
        /// <summary>
        /// True while auto mode is on. UpdateGameState then disables the betting buttons, and the
        /// auto timer may fire a continue bet.
        /// </summary>
        protected bool IsEnableAuto;

        /// <summary>
        /// 标记续押是否能够点击
        /// </summary>
        protected bool IsTrrigerAuto;

        /// <summary>
        /// Bank balance as confirmed by the server. Local bets are subtracted only in the bank
        /// label; the field changes only when a scene message arrives or a money roll completes.
        /// </summary>
        protected long PlayerMoney;

        /// <summary>
        /// 彩金池
        /// </summary>
        protected long LotterySum;
        /// <summary>
        /// 当前牌局
        /// </summary>
        protected int CurrGameCount;

        /// <summary>
        /// 玩家是否在房间内
        /// </summary>
        protected bool IsPlayerInThisGame;
        /// <summary>
        /// 玩家信息
        /// </summary>
        protected ItemPlayer[] ItemPlayers = new ItemPlayer[]
        {
            new ItemPlayer{ImageName = -1,Name = string.Empty},
            new ItemPlayer{ImageName = -1, Index = 1,Name = string.Empty},
            new ItemPlayer{ImageName = -1, Index = 2,Name = string.Empty},
            new ItemPlayer{ImageName = -1, Index = 3,Name = string.Empty},
            new ItemPlayer{ImageName = -1, Index = 4,Name = string.Empty},
            new ItemPlayer{ImageName = -1, Index = 5,Name = string.Empty},
            new ItemPlayer{ImageName = -1, Index = 6,Name = string.Empty},
            new ItemPlayer{ImageName = -1, Index = 7,Name = string.Empty},
        };
        /// <summary>
        /// 下注信息
        /// </summary>
        protected int[,] BetInfo = new int[5, 5];
        /// <summary>
        /// 续押保存
        /// </summary>
        private readonly BetterList<int> _tempDatas = new BetterList<int>();

        #region Mono

        private void Awake()
        {
            GameBase_HideGameLoadingScene();
            GameBase_StartListenData();
            // The 'as' cast yields null when the registered UI manager is of another type. In that
            // case the UI and loading-panel setup is skipped.
            _gameUi = MonoSingleton<BaseGameUIManager>.Instance as GameUIManager_12205500;
            if(_gameUi != null)
            {
                _gameUi.InitUI();
                var loading = _gameUi.GameUIGetGameLoading();
                if(loading!=null)
                {
                    _gameLoading = loading.GetComponent<GameUILoading_12205500>();
                    if (_gameLoading != null)
                    {
                        // The loading panel's state tip starts hidden and is shown from the
                        // callback passed to PlayLoading. SUB_S_GAME_SCENE later hides or shows
                        // the panel, depending on whether the player is in this game.
                        _gameLoading.UpdateActiveStateTip(false);
                        _gameLoading.PlayLoading(() =>{ _gameLoading.UpdateActiveStateTip(true); },0.5f);
                    }
                }
            }
            // Handlers are registered whether or not the UI manager was found.
            SetEventExcuter();
        }

        /// <summary>
        /// Binds event IDs 1002 to 1010 to the handlers below through the shared EventManager, with
        /// exactly one handler for each ID.
        /// </summary>
        private void SetEventExcuter()
        {
            //游戏退出的回掉
            EventManager.Instance.Set(1002u, OnGameQuitCallback);
            //兑换按钮的回掉
            EventManager.Instance.Set(1003u, OnBankCallback);
            EventManager.Instance.Set(1004u, OnAutoCallback);
            EventManager.Instance.Set(1005u, OnSwitchCallback);
            EventManager.Instance.Set(1006u, OnContinueCallback);
            EventManager.Instance.Set(1007u, OnBetCallback);
            EventManager.Instance.Set(1008u, OnCleanCallback);
            EventManager.Instance.Set(1009u, OnMusicBgCallback);
            EventManager.Instance.Set(1010u, OnMusicEffectCallback);
        }

        #region EventCallback


        private void OnGameQuitCallback(object sender, EventArgs e)
        {
            // Leaving is refused while any bet count in BetInfo is nonzero. The can't-leave tip is
            // shown instead, and no dialog opens.
            if (IsSetBetInfo())
            {
                _gameUi.GameUIUpdateActiveMsgTip(GameUIManager_12205500.EMsgTip.CanotToLeave, true);
                return;
            }
            // At this point there are no local bets. If the round is in the bet, open-prize or
            // account phase, the confirmation also sends an exit command before quitting; in any
            // other phase the confirmation only quits.
            if (GameState == GameState.STATE_BET || GameState == GameState.STATE_OPEN_PRIZE || GameState == GameState.STATE_ACCONT)
            {
                TSingleton<UIManager>.Instance.ShowNotifyMessage("正在游戏中，您确定要退出游戏吗？", () =>
                {
                    // Runs only if the player confirms the dialog. The exit notice with the user
                    // ID goes out under main ID 180 before GameBase_QuitGame is called.
                    var upMarkChart = new CMD_C_Player_Exit();
                    upMarkChart.nUserID = CommonBase._MyUserInfo.uiUserID;
                    SendGameData(upMarkChart, 180, (int)CMD_SUB_TYPE.TSUB_C_PLAYER_EXIT);
                    GameBase_QuitGame();
                });
            }
            else
            {
                TSingleton<UIManager>.Instance.ShowNotifyMessage("您确定要直接退出游戏吗？", GameBase_QuitGame);
            }
        }

        private void OnBankCallback(object sender, EventArgs e)
        {
            // Opens the shared recharge panel; no game state changes.
            TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.ReCharge);
        }

        private void OnAutoCallback(object sender, EventArgs e)
        {
            // The cast yields null for any other EventArgs. In that case nothing happens, not even
            // the button refresh below.
            var gameAutoParam = e as GameAutoParam;
            if (gameAutoParam != null)
            {
                Debuger.LogTip("gameAutoParam=" + (gameAutoParam.AutoStatus == 0 ? "取消自动" : "进入自动"));
                switch (gameAutoParam.AutoStatus)
                {
                    // AutoStatus 0 turns auto off, swaps the buttons back and stops the UI timer.
                    // A value of 1 turns auto on and starts a timer. Any other value leaves auto
                    // unchanged, but the buttons are still refreshed below.
                    case 0:
                        IsEnableAuto = false;
                        _gameUi.UpdateActiveBtnAuto(true);
                        _gameUi.UpdateActiveBtnAutoCancel(false);
                      
                     _gameUi.EndTimer();
                        break;
                    case 1:
                       IsEnableAuto = true;
                        _gameUi.UpdateActiveBtnAuto(false);
                        _gameUi.UpdateActiveBtnAutoCancel(true);
                        // The timer callback fires a continue bet at most once per round. It
                        // requires auto still on, the bet phase and IsTrrigerAuto false, then sets
                        // IsTrrigerAuto so later calls skip. CMD_S_STATE_UPDATE_OPENPRIZE clears
                        // the flag for the next round.
                        _gameUi.StartTimer(() =>
                        {
                            if (IsEnableAuto && !IsTrrigerAuto &&GameState == GameState.STATE_BET)
                            {
                                IsTrrigerAuto = true;
                                OnContinueCallback(null, null);
                            }
                        });
                        break;
                }
                // Re-applies button enablement, because the betting buttons depend on the auto
                // flag as well as on the phase.
                UpdateGameState(GameState, IsEnableAuto);
            }
        }

        private void OnSwitchCallback(object sender, EventArgs e)
        {
            // Cycles the chip index through 0..4 and shows the chosen chip's value. From index 4,
            // the increment gives 5 and the modulo wraps it to 0.
            ++BetNumIndex;
            BetNumIndex = BetNumIndex % 5;
            _gameUi.GameUISetLblBetScroe(BetNumTemp[BetNumIndex]);
        }


        private void OnBetCallback(object sender, EventArgs e)
        {
            // Bets are sent only in the bet phase. In any other phase, the current phase name is
            // logged and nothing is sent.
            if (GameState == GameState.STATE_BET)
            {
                var gameBetParam = e as GameBetParam;
                if (gameBetParam != null)
                {
                    // Only the area and the chip index go out. BetInfo and the bank label change
                    // only when the server's CMD_S_PLAYER_BET_RESULT confirms the bet.
                    var upMarkChart = new CMD_C_Player_Bet();
                    upMarkChart.nDeskStation = CommonBase._MyUserInfo.iDeskStation;
                    upMarkChart.nAreaIndex = (int)gameBetParam.type;
                    upMarkChart.nBetMoneyIndex = BetNumIndex;
                    SendGameData(upMarkChart,180, (int)CMD_SUB_TYPE.TSUB_C_PLAYER_BET);
                }
                else
                {
                    Debuger.LogTip("==OnBetCallback==param is null");
                }
            }
            else
            {
                Debuger.LogTip("State=" + GetEnumName((GameState)GameState));
            }
        }

        private void OnContinueCallback(object sender, EventArgs e)
        {
            if (GameState == GameState.STATE_BET)
            {
                // The request is sent only if the last round's snapshot holds at least one nonzero
                // count. Otherwise nothing happens and nothing is logged.
                if (IsTrriggleContinue())
                {
                    var upMarkChart = new CMD_C_Player_Continue_Bet();
                    upMarkChart.nDeskStation = CommonBase._MyUserInfo.iDeskStation;
                    upMarkChart.nUserID = CommonBase._MyUserInfo.uiUserID;
                    // Sends the whole snapshot: 25 counts in area-major order (entry area * 5 +
                    // chip), as filled by CMD_S_STATE_UPDATE_OPENPRIZE.
                    upMarkChart.nBetData = new int[_tempDatas.size];
                    Array.Copy(_tempDatas.ToArray(), upMarkChart.nBetData, _tempDatas.size);
                    SendGameData(upMarkChart, 180, (int)CMD_SUB_TYPE.TSUB_C_PLAYER_CONTINUE_BET);
                }
            }
            else
            {
                Debuger.LogTip("State=" + GetEnumName((GameState)GameState));
            }
        }

        private void OnCleanCallback(object sender, EventArgs e)
        {
            // Sends a clear request with no body, in any phase. The server's reply decides whether
            // anything is cleared.
            SendGameData(180, (int)CMD_SUB_TYPE.TSUB_C_PLAYER_CLEAR_BET);
        }

        private void OnMusicBgCallback(object sender, EventArgs e)
        {
            // Flips the flag before replaying the background sound, so the replay call runs with
            // the new setting.
            _gameUi.IsEnableMusicBg = !_gameUi.IsEnableMusicBg;
            _gameUi.GameUIPlayBackgroundSound(GameUIManager_12205500.EGameSoundName.BackgroundBg);
            _gameUi.GameUIUpdateStatueUISet();
        }

        private void OnMusicEffectCallback(object sender, EventArgs e)
        {
            _gameUi.IsEnableMusicEffect = !_gameUi.IsEnableMusicEffect;
            // Only flips the effect flag and refreshes the settings UI; no sound is replayed.
            _gameUi.GameUIUpdateStatueUISet();
        }
        #endregion

        #endregion

        #region 服务器发送


        /// <summary>
        /// 全匹配比较
        /// </summary>
        private bool IsMatchLength<T>(byte[] dataMsg)
        {
            // Requires the payload to be exactly the struct size. A shorter or longer payload is
            // logged, and the caller drops the whole message, so a size mismatch silences that
            // message type instead of being misread.
            var length = DataParse.GetStructLength<T>();
            if (length != dataMsg.Length)
            {
                Debug.LogError("len not match! clent=" + length + " server=" + dataMsg.Length);
                return false;
            }
            return true;
        }
        public override void HandleData(NetMessageHead headStruct, byte[] dataMsg)
        {
            // Assistant IDs at or above Int32.MaxValue are dropped before the (int) cast below.
            if (headStruct.dwAssistantID >= Int32.MaxValue)
            {
                Debuger.LogError("headStruct.dwAssistantID is Error bState=" + headStruct.dwAssistantID);
                return;
            }
            var messageType = CommonHelp.GetEnumTypeByIndex<ASS_GAME_TYPE>((int)headStruct.dwAssistantID);
            // Every message except assistant ID 53 is logged.
            if (headStruct.dwAssistantID != 53)
            {
                Debuger.LogTip(headStruct.dwAssistantID + "=message=" + messageType);
            }
            // Moves the result panel back to its tween start position on incoming messages outside
            // the settlement state, so it is hidden unless the account handler plays it forward again.
            if (_gameJS != null && GameState != GameState.STATE_ACCONT)
            {
                // This runs with the phase from before the message is handled. So the account
                // message itself first snaps the panel back, and then its handler plays the panel
                // in again.
                var tween = _gameJS.GetComponent<TweenPosition>();
                if (tween != null)
                {
                    _gameJS.transform.localPosition = tween.from;
                }
            }
            // Most replies are ignored until IsPlayerInThisGame is true. The scene message sets
            // that flag from its payload, and the free-state message sets it to true. The scene,
            // free and open-prize messages are handled regardless of the flag. Types not listed
            // fall through with no effect.
            switch (messageType)
            {
                #region Core
                case ASS_GAME_TYPE.SUB_S_GAME_SCENE:
                    SUB_S_GAME_SCENE(dataMsg);
                    break;
                case ASS_GAME_TYPE.CMD_S_PLAYER_BET_RESULT:
                    if (IsPlayerInThisGame)
                    {
                        CMD_S_PLAYER_BET_RESULT(dataMsg);
                    }
                    break;
                case ASS_GAME_TYPE.CMD_S_PLAYER_CLEAR_BET_RESULT:
                    if (IsPlayerInThisGame)
                    {
                        CMD_S_PLAYER_CLEAR_BET_RESULT(dataMsg);
                    }
                    break;
                case ASS_GAME_TYPE.CMD_S_PLAYER_BET_BROADCAST:
                    if (IsPlayerInThisGame)
                    {
                        CMD_S_PLAYER_BET_BROADCAST(dataMsg);
                    }
                    break;
                case ASS_GAME_TYPE.CMD_S_STATE_UPDATE_FREE:
                    // A player whom the scene message marked as not in the game is admitted from
                    // the next free phase on.
                    IsPlayerInThisGame = true;
                    CMD_S_STATE_UPDATE_FREE(dataMsg);
                    break;
                case ASS_GAME_TYPE.CMD_S_STATE_UPDATE_BET:
                    if (IsPlayerInThisGame)
                    {
                        CMD_S_STATE_UPDATE_BET(dataMsg);
                    }
                    break;
                case ASS_GAME_TYPE.CMD_S_STATE_UPDATE_OPENPRIZE:
                    // Not gated, so the card, history and continue snapshot update even before the
                    // player is in the game.
                    CMD_S_STATE_UPDATE_OPENPRIZE(dataMsg);
                    break;
                case ASS_GAME_TYPE.CMD_S_STATE_UPDATE_ACCOUNT:
                    if (IsPlayerInThisGame)
                    {
                        CMD_S_STATE_UPDATE_ACCOUNT(dataMsg);
                    }
                    break;
                case ASS_GAME_TYPE.CMD_S_LOTTERY_POOL_UPDATE:
                    if (IsPlayerInThisGame)
                    {
                        CMD_S_LOTTERY_POOL_UPDATE(dataMsg);
                    }
                    break;
                case ASS_GAME_TYPE.CMD_S_PLAYER_WIN_LOTTERY:
                    if (IsPlayerInThisGame)
                    {
                        CMD_S_PLAYER_WIN_LOTTERY(dataMsg);
                    }
                    break;
                case ASS_GAME_TYPE.CMD_S_PLAYER_CONTINUE_BET:
                    if (IsPlayerInThisGame)
                    {
                        CMD_S_PLAYER_CONTINUE_BET(dataMsg);
                    }
                    break;
                #endregion
            }
        }


        private void SUB_S_GAME_SCENE(byte[] dataMsg)
        {
            // Full table snapshot, handled in any phase. It rebuilds the state, labels, chips,
            // history and timers from the server's values.
            if (IsMatchLength<SUB_S_GAME_SCENE>(dataMsg))
            {
                var msg = DataParse.BytesToStruct<SUB_S_GAME_SCENE>(dataMsg);
                // The raw state byte is mapped to GameState by index.
                GameState = msg.byState.GetEnumTypeByIndex<GameState>();
                Debuger.LogTip(GetEnumName((GameState)GameState));
                // Only a value of exactly 1 counts as in the game. Any other value keeps the
                // loading panel up with its tip.
                IsPlayerInThisGame = msg.bPlayerInThisGame==1;
                if(_gameLoading!=null)
                {
                    if(IsPlayerInThisGame)
                    {
                        _gameLoading.gameObject.SetActive(false);
                        _gameLoading.UpdateActiveStateTip(false);
                    }
                    else
                    {
                        _gameLoading.gameObject.SetActive(true);
                        _gameLoading.UpdateActiveStateTip(true);
                    }
                }
                // Button states are applied here with the current auto flag; the auto handler call
                // further down refreshes them again.
                UpdateGameState(GameState, IsEnableAuto);
                _gameUi.CleanResult();
                _gameUi.GameUISetCardResult(msg.byResultCard);
                // The server count is zero-based, so a count of 0 is shown as round 1.
                CurrGameCount = msg.nGameCount + 1;

                // A result card of zero skips showing the card back and the card; any positive
                // value shows both for the current round.
                if (msg.byResultCard > 0)
                {
                    _gameUi.GameUISetCardBack(CurrGameCount);
                    _gameUi.GameUIUpdateStatusCard(true);
                }
                Debug.Log("msg.nGameCount=" + msg.nGameCount);
                // Loads the server's result history after CleanResult has emptied the UI list, so
                // a repeated scene message does not duplicate entries.
                _gameUi.AddResult(msg.byGameResultRecords);

                /*声音*/
                _gameUi.GameUIPlayBackgroundSound(GameUIManager_12205500.EGameSoundName.BackgroundBg);
                /*下注配置*/
                _gameUi.GameUISetLblAllHeitao(msg.n64AreaTotalBet[3]);
                // Array index 0 feeds the Fangkuai labels, 1 Meihua, 2 Hongxin, 3 Heitao and 4
                // King. Every handler below uses this same mapping for totals, own bets, odds and
                // win counts.
                _gameUi.GameUISetLblAllHongxin(msg.n64AreaTotalBet[2]);
                _gameUi.GameUISetLblAllMeihua(msg.n64AreaTotalBet[1]);
                _gameUi.GameUISetLblAllFangkuai(msg.n64AreaTotalBet[0]);
                _gameUi.GameUISetLblAllKing(msg.n64AreaTotalBet[4]);
                _gameUi.GameUISetLblSelfHeitao(msg.n64PlayerAreaBet[3]);
                _gameUi.GameUISetLblSelfHongxin(msg.n64PlayerAreaBet[2]);
                _gameUi.GameUISetLblSelfMeihua(msg.n64PlayerAreaBet[1]);
                _gameUi.GameUISetLblSelfFangkuai(msg.n64PlayerAreaBet[0]);
                _gameUi.GameUISetLblSelfKing(msg.n64PlayerAreaBet[4]);

                // Odds arrive as tenths: a value of 35 is shown as 3.5.
                _gameUi.GameUISetLblBetHeitao(msg.nAreaOdds[3] * 0.1);
                _gameUi.GameUISetLblBetHongxin(msg.nAreaOdds[2] * 0.1);
                _gameUi.GameUISetLblBetMeihua(msg.nAreaOdds[1] * 0.1);
                _gameUi.GameUISetLblBetFangkuai(msg.nAreaOdds[0] * 0.1);
                _gameUi.GameUISetLblBetKing(msg.nAreaOdds[4] * 0.1);
                // Copies as many chip values as the message carries into the five-entry array;
                // this throws if the message carries more than five. The label then shows the
                // value at the still-current BetNumIndex.
                Array.Copy(msg.nBetNum, BetNumTemp, msg.nBetNum.Length);
                _gameUi.GameUISetLblBetScroe(BetNumTemp[BetNumIndex]);
                // The ceiling is converted through the server-to-client gold rate before it is
                // stored.
                BetNumMax = ChangeRateSToC(msg.nMax64AreaBet);
                Debuger.LogTip("BetNumMax=" + BetNumMax);
                _gameUi.GameUISetLblPaiju(CurrGameCount);
                _gameUi.GameUISetLblCountHeitao(msg.nAreaWinCount[3]);
                _gameUi.GameUISetLblCountHongxin(msg.nAreaWinCount[2]);
                _gameUi.GameUISetLblCountMeihua(msg.nAreaWinCount[1]);
                _gameUi.GameUISetLblCountFangkuai(msg.nAreaWinCount[0]);
                _gameUi.GameUISetLblCountKing(msg.nAreaWinCount[4]);
                // Restarts the countdown with the seconds left in the current phase.
                _gameUi.StartTimerCount(msg.nRemainTimeSec);
                // Resets the confirmed balance and the lottery pool to the server's values.
                PlayerMoney = msg.n64PlayerMoney;
                _gameUi.GameUISetLblBank(PlayerMoney);
                LotterySum = msg.n64LotterySum;
                _gameUi.GameUISetLblCaijing(LotterySum);
                // Replays the auto handler with a fresh parameter object. The auto buttons, timer
                // and button states are re-derived from that object's AutoStatus.
                OnAutoCallback(null, new GameAutoParam());
                // Auto, auto-cancel and continue are enabled only when a nonzero continue snapshot
                // exists. Continue also needs the bet phase.
                _gameUi.GameUISetStatusBtnAuto(IsTrriggleContinue());
                _gameUi.GameUISetStatusBtnAutoCancel(IsTrriggleContinue());
                _gameUi.GameUISetStatusBtnContinue(IsTrriggleContinue() && GameState == GameState.STATE_BET);

            }
        }

        private void CMD_S_PLAYER_BET_RESULT(byte[] dataMsg)
        {
            if (IsMatchLength<CMD_S_Player_Bet_Result>(dataMsg))
            {
                var msg = DataParse.BytesToStruct<CMD_S_Player_Bet_Result>(dataMsg);
                // Code 0 is success. Codes 1 and 2 play a warning sound and show a note panel. Any
                // other code is ignored.
                switch (msg.nErrorCode)
                {
                    case 0: //下注成功
                        Debuger.LogTip("下注成功");
                        // Stores the server's ceiling as received, without ChangeRateSToC.
                        BetNumMax = msg.n64AreaBetMax;
                        _gameUi.GameUISetLblSelfHeitao(msg.n64PlayerAreaBet[3]);
                        _gameUi.GameUISetLblSelfHongxin(msg.n64PlayerAreaBet[2]);
                        _gameUi.GameUISetLblSelfMeihua(msg.n64PlayerAreaBet[1]);
                        _gameUi.GameUISetLblSelfFangkuai(msg.n64PlayerAreaBet[0]);
                        _gameUi.GameUISetLblSelfKing(msg.n64PlayerAreaBet[4]);
                        _gameUi.GameUISetLblAllHeitao(msg.n64AreaTotalBet[3]);
                        _gameUi.GameUISetLblAllHongxin(msg.n64AreaTotalBet[2]);
                        _gameUi.GameUISetLblAllMeihua(msg.n64AreaTotalBet[1]);
                        _gameUi.GameUISetLblAllFangkuai(msg.n64AreaTotalBet[0]);
                        _gameUi.GameUISetLblAllKing(msg.n64AreaTotalBet[4]);
                        // Counts one more bet of the chip at nBetMoneyIndex in area nAreaIndex.
                        // Both indices must be in 0..4, or the BetInfo lookup throws.
                        var count = GetBetInfo(msg.nAreaIndex, msg.nBetMoneyIndex);
                        ++count;
                        SetBetInfo(msg.nAreaIndex, msg.nBetMoneyIndex, count);
                        Debuger.LogTip("=PlayerMoney=" + PlayerMoney);
                        // The bank label shows the confirmed balance minus all local bets;
                        // PlayerMoney itself is untouched until the account message. Example: with
                        // PlayerMoney 1000 and a chip value of 50 at index 2, two bets with that
                        // chip in one area give a count of 2 and a label of 1000 - 100 = 900.
                        _gameUi.GameUISetLblBank(PlayerMoney - GetAllMoneyBetInfo());
                        Debuger.LogTip("=PlayerMoney - GetAllMoneyBetInfo()=" + (PlayerMoney - GetAllMoneyBetInfo()));

                        break;

                    case 1: //玩家分数不够
                        _gameUi.GameUIPlayCommonSound(GameUIManager_12205500.EGameSoundName.Common, "GameAnteWarn");
                        // The note text is set from the callback that receives the panel, and only
                        // if that panel is a NoteMsg.
                        TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.NoteMsg,
                            pnl =>
                            {
                                var msgTip = pnl as NoteMsg;
                                if (msgTip != null)
                                {
                                    msgTip.ShowNotMsg("身上的钱不够",1);
                                }
                            }
                                    );

                        break;

                    case 2: //下注总额超过上限
                        _gameUi.GameUIPlayCommonSound(GameUIManager_12205500.EGameSoundName.Common, "GamePushAnte");
                        TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.NoteMsg,
                            pnl =>
                            {
                                var msgTip = pnl as NoteMsg;
                                if (msgTip != null)
                                {
                                    msgTip.ShowNotMsg("区域下注总额超过限制",1);
                                }
                            }
                                    );
                        break;
                }
            }
        }

        /// <summary>
        /// 取消所有下注 结果
        /// </summary>
        private void CMD_S_PLAYER_CLEAR_BET_RESULT(byte[] dataMsg)
        {
            if (IsMatchLength<CMD_S_Player_Clear_Bet_Result>(dataMsg))
            {
                var msg = DataParse.BytesToStruct<CMD_S_Player_Clear_Bet_Result>(dataMsg);
                // Code 0 copies the server's labels, clears every local bet count and restores the
                // bank label to the full confirmed balance. Code 1 only logs, and any other code
                // does nothing.
                switch (msg.byResultCode)
                {
                    case 0:
                        _gameUi.GameUISetLblSelfHeitao(msg.n64PlayerAreaBet[3]);
                        _gameUi.GameUISetLblSelfHongxin(msg.n64PlayerAreaBet[2]);
                        _gameUi.GameUISetLblSelfMeihua(msg.n64PlayerAreaBet[1]);
                        _gameUi.GameUISetLblSelfFangkuai(msg.n64PlayerAreaBet[0]);
                        _gameUi.GameUISetLblSelfKing(msg.n64PlayerAreaBet[4]);
                        _gameUi.GameUISetLblAllHeitao(msg.n64AreaTotalBet[3]);
                        _gameUi.GameUISetLblAllHongxin(msg.n64AreaTotalBet[2]);
                        _gameUi.GameUISetLblAllMeihua(msg.n64AreaTotalBet[1]);
                        _gameUi.GameUISetLblAllFangkuai(msg.n64AreaTotalBet[0]);
                        _gameUi.GameUISetLblAllKing(msg.n64AreaTotalBet[4]);
                        ResetBetInfo();
                        _gameUi.GameUISetLblBank( PlayerMoney);
                        break;
                    case 1: //其他错误
                        Debuger.LogTip("其他错误");
                        break;
                }
            }
        }

        private void CMD_S_PLAYER_BET_BROADCAST(byte[] dataMsg)
        {
            if (IsMatchLength<CMD_S_Player_Bet_Broadcast>(dataMsg))
            {
                var msg = DataParse.BytesToStruct<CMD_S_Player_Bet_Broadcast>(dataMsg);
                // Another player's bet changes only the area totals; own bet labels and BetInfo
                // are untouched.
                _gameUi.GameUISetLblAllHeitao(msg.n64AreaTotalBet[3]);
                _gameUi.GameUISetLblAllHongxin(msg.n64AreaTotalBet[2]);
                _gameUi.GameUISetLblAllMeihua(msg.n64AreaTotalBet[1]);
                _gameUi.GameUISetLblAllFangkuai(msg.n64AreaTotalBet[0]);
                _gameUi.GameUISetLblAllKing(msg.n64AreaTotalBet[4]);
            }
        }

        private void CMD_S_STATE_UPDATE_FREE(byte[] dataMsg)
        {
            if (IsMatchLength<CMD_S_State_Update_Free>(dataMsg))
            {
                var msg = DataParse.BytesToStruct<CMD_S_State_Update_Free>(dataMsg);
                // Opens the free phase: hides the loading panel, zeroes all ten bet labels and the
                // local bet counts, and turns the card face down, so the next bet phase starts
                // from an empty table.
                GameState = msg.byState.GetEnumTypeByIndex<GameState>();
                Debuger.LogTip(GetEnumName((GameState) GameState));
                if(_gameLoading!=null)
                {
                    _gameLoading.gameObject.SetActive(false);
                    _gameLoading.UpdateActiveStateTip(false);
                }
                UpdateGameState(GameState, IsEnableAuto);
                _gameUi.StartTimerCount(msg.nTime);
                _gameUi.GameUISetLblSelfHeitao( 0);
                _gameUi.GameUISetLblSelfHongxin( 0);
                _gameUi.GameUISetLblSelfMeihua( 0);
                _gameUi.GameUISetLblSelfFangkuai( 0);
                _gameUi.GameUISetLblSelfKing( 0);
                _gameUi.GameUISetLblAllHeitao( 0);
                _gameUi.GameUISetLblAllHongxin( 0);
                _gameUi.GameUISetLblAllMeihua( 0);
                _gameUi.GameUISetLblAllFangkuai( 0);
                _gameUi.GameUISetLblAllKing( 0);
                // Continue betting still works after this clear, because the open-prize handler
                // has already copied the counts into the snapshot.
                ResetBetInfo();
                // Shows the card back with the round number still held from the last bet or scene
                // message.
                _gameUi.GameUISetCardBack(CurrGameCount);
                _gameUi.GameUIUpdateStatusCard(false);
            }
        }

        private void CMD_S_STATE_UPDATE_BET(byte[] dataMsg)
        {
            if (IsMatchLength<CMD_S_State_Update_Bet>(dataMsg))
            {
                _gameUi.GameUIPlayCommonSound(GameUIManager_12205500.EGameSoundName.Common, "GameAnteBegin");
                // Clears the winner highlight that the account handler set on each seat, then
                // redraws the seats.
                for (var i = 0; i < ItemPlayers.Length; i++)
                {
                    var item = ItemPlayers[i];
                    if (item != null)
                    {
                        item.IsChoose = false;
                    }
                }
                UpdatePlayersState();
                var msg = DataParse.BytesToStruct<CMD_S_State_Update_Bet>(dataMsg);
                GameState = msg.byState.GetEnumTypeByIndex<GameState>();
                Debuger.LogTip(GetEnumName((GameState) GameState));
                UpdateGameState(GameState, IsEnableAuto);
                // The countdown gets a callback that plays the same bet-start sound again.
                _gameUi.StartTimerCount(msg.nTime,
                    () =>
                    {
                        _gameUi.GameUIPlayCommonSound(GameUIManager_12205500.EGameSoundName.Common, "GameAnteBegin");
                    });
                // A server count of 0 (round 1) marks a fresh cycle, so the result history and all
                // five win counts are cleared.
                CurrGameCount = msg.nGameCount + 1;
                _gameUi.GameUISetLblPaiju(CurrGameCount);
                if (CurrGameCount <= 1)
                {
                    _gameUi.CleanResult();
                    _gameUi.GameUISetLblCountHeitao(0);
                    _gameUi.GameUISetLblCountHongxin(0);
                    _gameUi.GameUISetLblCountMeihua(0);
                    _gameUi.GameUISetLblCountFangkuai(0);
                    _gameUi.GameUISetLblCountKing(0);
                }
                // Continue becomes available here only if the previous round left a nonzero
                // snapshot.
                _gameUi.GameUISetStatusBtnContinue(IsTrriggleContinue() && GameState == GameState.STATE_BET);
            }
        }

        private void CMD_S_STATE_UPDATE_OPENPRIZE(byte[] dataMsg)
        {
            if (IsMatchLength<CMD_S_State_Update_OpenPrize>(dataMsg))
            {
                var msg = DataParse.BytesToStruct<CMD_S_State_Update_OpenPrize>(dataMsg);
                GameState = msg.byState.GetEnumTypeByIndex<GameState>();
                Debuger.LogTip(GetEnumName((GameState) GameState));
                UpdateGameState(GameState, IsEnableAuto);
                // Shows and sounds the result card, appends it to the history and refreshes the
                // five win counts.
                _gameUi.GameUISetCardResult(msg.byResultCard);
                _gameUi.GameUIPlayEffectSound(GameUIManager_12205500.EGameSoundName.EffectCard, msg.byResultCard);
                _gameUi.GameUIUpdateStatusCard(true);
                _gameUi.StartTimerCount(msg.nTime);
                _gameUi.AddResult(new[] { msg.byResultCard });
                _gameUi.GameUISetLblCountHeitao(msg.nAreaWinCount[3]);
                _gameUi.GameUISetLblCountHongxin(msg.nAreaWinCount[2]);
                _gameUi.GameUISetLblCountMeihua(msg.nAreaWinCount[1]);
                _gameUi.GameUISetLblCountFangkuai(msg.nAreaWinCount[0]);
                _gameUi.GameUISetLblCountKing(msg.nAreaWinCount[4]);
                // Re-arms the auto continue for the next bet phase.
                IsTrrigerAuto = false;
                // Replaces the snapshot with this round's counts in area-major order, so entry
                // area * 5 + chip holds BetInfo[area, chip]. For example, two bets in area 1 with
                // chip 3 put 2 at entry 8. A round without bets leaves an all-zero snapshot, which
                // disables continue until the player bets again.
                _tempDatas.Clear();
                var sb = new StringBuilder();
                for (var i = 0; i < BetInfo.GetLength(0); i++)
                {
                    for (var j = 0; j < BetInfo.GetLength(1); j++)
                    {
                        var item = GetBetInfo(i, j);
                        _tempDatas.Add(item);
                        sb.Append(item + "=");
                    }
                }
                Debuger.LogTip(sb.ToString());
                // Continue also needs the bet phase, so it stays disabled unless this message's
                // state byte maps to STATE_BET.
                _gameUi.GameUISetStatusBtnAuto(IsTrriggleContinue());
                _gameUi.GameUISetStatusBtnAutoCancel(IsTrriggleContinue());
                _gameUi.GameUISetStatusBtnContinue(IsTrriggleContinue() && GameState == GameState.STATE_BET);
            }
        }

        private void CMD_S_STATE_UPDATE_ACCOUNT(byte[] dataMsg)
        {
            if (IsMatchLength<CMD_S_State_Update_Account>(dataMsg))
            {
                var msg = DataParse.BytesToStruct<CMD_S_State_Update_Account>(dataMsg);
                GameState = msg.byState.GetEnumTypeByIndex<GameState>();
                Debuger.LogTip(GetEnumName((GameState) GameState));
                UpdateGameState(GameState, IsEnableAuto);
                _gameUi.GameUISetLblSelfHeitao(msg.n64PlayerAreaBet[3]);
                _gameUi.GameUISetLblSelfHongxin(msg.n64PlayerAreaBet[2]);
                _gameUi.GameUISetLblSelfMeihua(msg.n64PlayerAreaBet[1]);
                _gameUi.GameUISetLblSelfFangkuai(msg.n64PlayerAreaBet[0]);
                _gameUi.GameUISetLblSelfKing(msg.n64PlayerAreaBet[4]);

                // The result panel is looked up once from the UI manager and kept for later
                // messages.
                if (_gameJS == null)
                {
                    var js = _gameUi.GameUIGetGameJS();
                    if (js != null)
                    {
                        _gameJS = js.GetComponent<GameUIJS_12205500>();
                    }
                }
                if (_gameJS != null)
                {
                    var jsTweenPos = _gameJS.GetComponent<TweenPosition>();
                    if (jsTweenPos != null)
                    {
                        // Snaps the panel to the tween's start before playing forward, so it
                        // slides in from the same place every round.
                        _gameJS.transform.localPosition = jsTweenPos.from;
                        jsTweenPos.enabled = true;
                        jsTweenPos.PlayForward();
                    }
                    _gameJS.InitUi();
                    // Fills the panel from the card the UI currently shows and the server's total
                    // win for the player.
                    _gameJS.SetResult(_gameUi.GameUIGetCardResult(), msg.n64PlayerTotalWin);
                    _gameUi.GameUISetLblGetScroe(msg.n64PlayerTotalWin);
                    // When the countdown callback runs, the panel slides back out and the
                    // lottery-win label hides. The win label rolls to 0, and the bank label rolls
                    // from the old balance to the server's new one. PlayerMoney is updated only in
                    // that roll's completion callback.
                    _gameUi.StartTimerCount(msg.nTime, () =>
                    {
                        Debuger.LogTip("msg.n64PlayerTotalWin= " + msg.n64PlayerTotalWin + " msg.n64PlayerMoney=" +
                                       msg.n64PlayerMoney);
                        _gameUi.UpdateActiveLblCaijingWin(false);
                        if (jsTweenPos != null)
                        {
                            jsTweenPos.enabled = true;
                            jsTweenPos.PlayReverse();
                        }
                        _gameUi.GameUISetRollLblGetScroe(msg.n64PlayerTotalWin, 0, () =>
                        {
                            _gameUi.GameUISetLblGetScroe(0);
                        });
                        _gameUi.GameUISetRollLblBank(PlayerMoney, msg.n64PlayerMoney, () =>
                        {
                            PlayerMoney = msg.n64PlayerMoney;
                            _gameUi.GameUISetLblBank(PlayerMoney);
                        }
                            );
                    });
                }
                // Marks each of the eight seats as a winner when its bPlayerWin entry is 1, so
                // bPlayerWin needs at least eight entries.
                for (var i = 0; i < ItemPlayers.Length; i++)
                {
                    var item = ItemPlayers[i];
                    if (item != null)
                    {
                        item.IsChoose = msg.bPlayerWin[i] == 1;
                    }
                }
                UpdatePlayersState();
            }
        }

        private void CMD_S_LOTTERY_POOL_UPDATE(byte[] dataMsg)
        {
            if (IsMatchLength<CMD_S_Lottery_Pool_Update>(dataMsg))
            {
                var msg = DataParse.BytesToStruct<CMD_S_Lottery_Pool_Update>(dataMsg);
                // Animates from the current pool to the new one and commits LotterySum only in the
                // roll's completion callback.
                _gameUi.GameUISetRollLblCaijing(LotterySum, msg.n64LotterySum, () =>
                {
                    LotterySum = msg.n64LotterySum;
                    _gameUi.GameUISetLblCaijing(LotterySum);
                }
                    );
            }
        }

        private void CMD_S_PLAYER_WIN_LOTTERY(byte[] dataMsg)
        {
            if (IsMatchLength<CMD_S_Player_Win_Lottery>(dataMsg))
            {
                var msg = DataParse.BytesToStruct<CMD_S_Player_Win_Lottery>(dataMsg);
                Debuger.LogTip("玩家赢彩金信息" + msg.n64PlayerWinLotteryNum +
                               "  msg.n64PlayerMoney=" + msg.n64PlayerMoney);
                // Shows the win amount and rolls the bank to the server's balance. The account
                // handler's countdown callback hides this label again.
                _gameUi.GameUISetLblCaijingWin(msg.n64PlayerWinLotteryNum);
                _gameUi.GameUISetRollLblBank(PlayerMoney, msg.n64PlayerMoney, () =>
                {
                    PlayerMoney = msg.n64PlayerMoney;
                    _gameUi.GameUISetLblBank(PlayerMoney);
                }
                    );
            }
        }
        private void CMD_S_PLAYER_CONTINUE_BET(byte[] dataMsg)
        {
            if (IsMatchLength<CMD_S_Player_Continue_Bet>(dataMsg))
            {
                var msg = DataParse.BytesToStruct<CMD_S_Player_Continue_Bet>(dataMsg);
                switch (msg.nErrorCode)
                {
                    case 0: //续押成功
                        Debuger.LogTip("续押成功");
                        _gameUi.GameUISetLblSelfHeitao(msg.n64PlayerAreaBet[3]);
                        _gameUi.GameUISetLblSelfHongxin(msg.n64PlayerAreaBet[2]);
                        _gameUi.GameUISetLblSelfMeihua(msg.n64PlayerAreaBet[1]);
                        _gameUi.GameUISetLblSelfFangkuai(msg.n64PlayerAreaBet[0]);
                        _gameUi.GameUISetLblSelfKing(msg.n64PlayerAreaBet[4]);
                        _gameUi.GameUISetLblAllHeitao(msg.n64AreaTotalBet[3]);
                        _gameUi.GameUISetLblAllHongxin(msg.n64AreaTotalBet[2]);
                        _gameUi.GameUISetLblAllMeihua(msg.n64AreaTotalBet[1]);
                        _gameUi.GameUISetLblAllFangkuai(msg.n64AreaTotalBet[0]);
                        _gameUi.GameUISetLblAllKing(msg.n64AreaTotalBet[4]);
                        var sb = new StringBuilder();
                        // Replaces rather than adds to the local counts. BetInfo is cleared and
                        // refilled from nBetData in the same area-major layout as the request
                        // (entry i * 5 + j), so nBetData needs at least 25 entries.
                        ResetBetInfo();
                        for (var i = 0; i < BetInfo.GetLength(0); i++)
                        {
                            for (var j = 0; j < BetInfo.GetLength(1); j++)
                            {
                                var item = msg.nBetData[i * BetInfo.GetLength(1) + j];
                                SetBetInfo(i, j, item);
                                sb.Append(item + "=");
                            }
                        }
                        Debuger.LogTip(sb.ToString());
                        Debuger.LogTip("=PlayerMoney=" + PlayerMoney);
                        // Bank label recomputed as in a single bet result: the confirmed balance
                        // minus the value of all counts.
                        _gameUi.GameUISetLblBank( PlayerMoney - GetAllMoneyBetInfo());
                        Debuger.LogTip("=PlayerMoney - GetAllMoneyBetInfo()=" +
                                       (PlayerMoney - GetAllMoneyBetInfo()));

                        break;

                    // Failure codes mirror the single bet result: 1 and 2 show a warning panel,
                    // and other codes are ignored.
                    case 1: //玩家分数不够
                        _gameUi.GameUIPlayCommonSound(GameUIManager_12205500.EGameSoundName.Common, "GameAnteWarn");
                        TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.NoteMsg,
                            pnl =>
                            {
                                var msgTip = pnl as NoteMsg;
                                if (msgTip != null)
                                {
                                    msgTip.ShowNotMsg("身上的钱不够",1);
                                }
                            }
                                    );
                        Debuger.LogTip("身上的钱不够");

                        break;

                    case 2: //下注总额超过上限
                        _gameUi.GameUIPlayCommonSound(GameUIManager_12205500.EGameSoundName.Common, "GamePushAnte");
                        TSingleton<UIManager>.Instance.ShowPanel(UIPanelDefine.PanelID.NoteMsg,
                            pnl =>
                            {
                                var msgTip = pnl as NoteMsg;
                                if (msgTip != null)
                                {
                                    msgTip.ShowNotMsg("区域下注总额超过限制",1);
                                }
                            }
                            );
                        break;
                }
            }
        }
        #endregion

        #region 辅助
        /// <summary>
        /// 游戏当前状态
        /// </summary>
        private void UpdateGameState(GameState state, bool isEnableAuto)
        {
            // The seven betting buttons are enabled only in the bet phase with auto off. For
            // example, the bet phase with auto on disables all seven and shows the Auto tip
            // instead of a phase tip.
            _gameUi.GameUISetStatusBtnClean(state == GameState.STATE_BET && !isEnableAuto);
            _gameUi.GameUISetStatusBtnSwitch(state == GameState.STATE_BET && !isEnableAuto);
            _gameUi.GameUISetStatusBtnHeitao(state == GameState.STATE_BET && !isEnableAuto);
            _gameUi.GameUISetStatusBtnHongxin(state == GameState.STATE_BET && !isEnableAuto);
            _gameUi.GameUISetStatusBtnMeihua(state == GameState.STATE_BET && !isEnableAuto);
            _gameUi.GameUISetStatusBtnFangkuai(state == GameState.STATE_BET && !isEnableAuto);
            _gameUi.GameUISetStatusBtnKing(state == GameState.STATE_BET && !isEnableAuto);
            if (isEnableAuto)
            {
                _gameUi.GameUIUpdateActiveMsgTip(GameUIManager_12205500.EMsgTip.Auto);
            }
            else
            {
                // Without auto, the bet phase shows the BetYes tip, wait-start and open-prize hide
                // it by passing false, account and free show BetNo, and Max is logged as an error.
                switch (state)
                {
                    case GameState.STATE_WAIT_START:
                        _gameUi.GameUIUpdateActiveMsgTip(GameUIManager_12205500.EMsgTip.BetYes, false);
                        break;
                    case GameState.STATE_BET:
                        _gameUi.GameUIUpdateActiveMsgTip(GameUIManager_12205500.EMsgTip.BetYes);
                        break;
                    case GameState.STATE_OPEN_PRIZE:
                        _gameUi.GameUIUpdateActiveMsgTip(GameUIManager_12205500.EMsgTip.BetYes, false);
                        break;
                    case GameState.STATE_ACCONT:
                        _gameUi.GameUIUpdateActiveMsgTip(GameUIManager_12205500.EMsgTip.BetNo);
                        break;
                    case GameState.STATE_FREE:
                        _gameUi.GameUIUpdateActiveMsgTip(GameUIManager_12205500.EMsgTip.BetNo);
                        break;
                    case GameState.Max:
                        Debuger.LogError("状态异常");
                        break;
                    default:
                        break;
                }
            }
        }

        private void UpdatePlayersState()
        {
            for (var i = 0; i < ItemPlayers.Length; i++)
            {
                var item = ItemPlayers[i];
                // A seat is drawn as occupied only when its name is non-empty; PlayerLeaveRoom
                // empties the name to free a seat.
                _gameUi.SetInfoPlayer(!string.IsNullOrEmpty(item.Name), item);

            }
        }

        public long ChangeRateSToC(long gold)
        {
            // Delegates to CommonManager's server-to-client gold conversion.
            return CommonManager.GoldRateSToC(gold);
        }

        public void ResetBetInfo()
        {
            // Zeroes every cell, after which IsSetBetInfo returns false and GetAllMoneyBetInfo
            // returns 0.
            for (var i = 0; i < BetInfo.GetLength(0); i++)
            {
                for (var j = 0; j < BetInfo.GetLength(1); j++)
                {
                    BetInfo[i, j] = 0;
                }
            }
        }

        public void SetBetInfo(int type, int moneyIndex, int count)
        {
            // BetInfo[area, chip index] holds how many bets of that chip sit in that area. Both
            // indices must be in 0..4, since the array is 5 by 5.
            BetInfo[type, moneyIndex] = count;
        }

        public int GetBetInfo(int type, int moneyIndex)
        {
            return BetInfo[type, moneyIndex];
        }

        public long GetAllMoneyBetInfo()
        {
            var count = 0;
            for (var i = 0; i < BetInfo.GetLength(0); i++)
            {
                for (var j = 0; j < BetInfo.GetLength(1); j++)
                {
                    // Each cell contributes its count times the chip value for its column. For
                    // example, counts of 2 at [1,2] and 1 at [4,0] with chip values 50 and 10 give
                    // 2 * 50 + 1 * 10 = 110.
                    count += BetInfo[i, j] * BetNumTemp[j];
                }
            }
            return count;
        }

        public bool IsSetBetInfo()
        {
            var flag = false;
            for (var i = 0; i < BetInfo.GetLength(0); i++)
            {
                for (var j = 0; j < BetInfo.GetLength(1); j++)
                {
                    // The result becomes true once any cell is nonzero. The break leaves only the
                    // inner loop, so scanning continues, but the result cannot change back.
                    if (BetInfo[i, j] != 0)
                    {
                        flag = true;
                        break;
                    }
                }
            }
            return flag;
        }

        /// <summary>
        /// 能否触发续押
        /// </summary>
        public bool IsTrriggleContinue()
        {
            var flag = false;
            // An empty snapshot, as before the first open-prize message, returns false, the same
            // as an all-zero one.
            for (var i = 0; i < _tempDatas.size; i++)
            {
                if (_tempDatas[i] != 0)
                {
                    flag = true;
                    break;
                }
            }
            return flag;
        }

        #endregion



        #region 接口
        /// <summary>
        /// 游戏同意
        /// </summary>
        public override void Action_UserAgree(MSG_GR_R_UserAgree msg)
        {
            // Only logs the agreement fields; no state changes.
            Debuger.LogTip("游戏同意, DeskNO: " + msg.bDeskNO + " DeskStation: " + msg.bDeskStation + " AgreeGame: " +
                            msg.bAgreeGame);
        }
        /// <summary>
        /// 排队
        /// </summary>
        public override void Action_Join_Queue()
        {
            Debuger.LogTip("正在排队中，请稍等");
        }

        /// <summary>
        /// 游戏显示玩家上方金币
        /// </summary>
        public override void CheckBankMoney(int money)
        {
            Debuger.Log("CheckBankMoney " + money);
        }


        /// <summary>
        /// 重新排队
        /// </summary>
        public override void Action_Requeue()
        {
            Debuger.LogTip(" 人数过少，重新排队");
        }

        public override void Action_ShowUserInfo()
        {
            Debuger.LogTip("显示玩家的信息");
        }

        /// <summary>
        /// 金币不足通知
        /// </summary>
        public override void Action_NO_MONEY_NOTI_GAME()
        {
            Debuger.LogTip("游戏币不足");
            // Shows a message box whose callback quits the game.
            ShowBoxMsg("你身上的游戏币不足！", GameBase_QuitGame);
        }

        /// <summary>
        /// 破产
        /// </summary>
        public override void Action_NoMoneyTickRoom()
        {
            Debuger.LogTip("游戏币不足，踢出房间");
            // Quits at once, with no dialog.
            GameBase_QuitGame();
        }

        /// <summary>
        /// 玩家离开
        /// </summary>
        public override void Action_UserLeft(SUserBaseInfo userInfo)
        {
            Debuger.LogTip("玩家离开桌子");
            // Clears the leaving user's view slot; the client then quits whichever user this is
            // called for.
            var direction = GetPlayerDirectionView(userInfo.iDeskStation);

            UserInfos[direction] = null;

            GameBase_QuitGame();
        }

        public override void Action_LeftGame()
        {
            Debuger.LogTip("退出游戏");
            GameBase_QuitGame();
        }

        /// <summary>
        /// 玩家坐下
        /// </summary>
        public override void Action_UserSit(SUserBaseInfo userInfo)
        {
            var direction = GetPlayerDirectionView(userInfo.iDeskStation);
            Debuger.Log("玩家坐下！！！！ szNickName:" + userInfo.szNickName + "  uiUserID:" + userInfo.uiUserID +
                         "  direction:" + direction + "  userInfo.iDeskStation:" + userInfo.iDeskStation);
            // Seats are stored by view direction relative to this client, not by desk station.
            UserInfos[direction] = userInfo;


            // Only the local player's own sit sends the (150, 1) request that EnterGame also
            // sends.
            if (userInfo.uiUserID == MyUserInfo.uiUserID)
            {
                Debug.Log("玩家坐下！！！！ 2222222222");

                SendGameData(150, 1);
            }
        }



        /// <summary>
        /// 初始化
        /// </summary>
        public override void EnterGame(CRspEnterGameMsgPara msgpaa, SUserBaseInfo[] DeskUsers)
        {
            // Starts from the shared user record, refreshes its money fields from that same
            // record, then overwrites the identity and seat fields with those from the enter
            // response.
            MyUserInfo = TSingleton<User>.Instance.UserInfo;
            Action_RefleshUserInfo(MyUserInfo);
            MyUserInfo.uiUserID = ((int)(msgpaa.m_unUin));
            MyUserInfo.iDeskNO = ((int)msgpaa.m_usDeskIndex);
            MyUserInfo.iDeskStation = ((int)msgpaa.m_usDeskStation);
            MyUserInfo.iRoomID = ((int)msgpaa.m_usRoomID);
            //推送玩家信息的时候只记录位置信息
            var direction = GetPlayerDirectionView(MyUserInfo.iDeskStation);
            // The local player lands at direction 0, because GetPlayerDirectionView subtracts its
            // own station.
            UserInfos[direction] = MyUserInfo;

            SendGameData(150, 1);



            Debug.Log("MyUserInfo.iDeskStation=" + MyUserInfo.iDeskStation + "玩家坐下！SUserBaseInfo:" + DeskUsers.Length );
            // Seat entries are filled by array position i, while Index is set to the desk station
            // modulo 8. DeskUsers must have at most eight entries, and a null entry leaves its
            // seat unchanged.
            for (int i = 0; i < DeskUsers.Length; i++)
            {
                var item = DeskUsers[i];
                if(item!=null)
                {
                    var player = ItemPlayers[i];

                    player.Index = (item.iDeskStation % 8);
                    player.Name = item.szNickName;
                    // ImageName is 1 when bBoy is set and 0 otherwise.
                    player.ImageName = item.bBoy?1:0;
                }
            }

            // The local player's own seat is indexed by its desk station, which must be in 0..7.
            var myplayer = ItemPlayers[MyUserInfo.iDeskStation];
            myplayer.Index = (MyUserInfo.iDeskStation % 8);
            myplayer.Name = MyUserInfo.szNickName;
           
            myplayer.ImageName = MyUserInfo.bBoy?1:0;
            UpdatePlayersState();



        }

        /// <summary>
        /// 其他玩家进入房间
        /// </summary>
        public override void PlayerEnterRoom(CRspOtherPlayerEnterRoom msgpaa)
        {
            Debuger.LogTip("用户进入游戏" + msgpaa.m_usDeskStation + " name=" + msgpaa.m_szNickName.ByteArrayToString());

            // The seat index is the desk station modulo 8; for example, station 10 maps to seat 2.
            var direction = msgpaa.m_usDeskStation % 8;

            var player = ItemPlayers[direction];
            player.Index = direction;
            player.Name = msgpaa.m_szNickName.ByteArrayToString();
            // m_usSex is stored directly as ImageName.
            player.ImageName = msgpaa.m_usSex;
            UpdatePlayersState();
        }

        /// <summary>
        /// 玩家离开房间
        /// </summary>
        public override void PlayerLeaveRoom(CRspOtherPlayerLeaveRoom msgpaa)
        {
            Debuger.LogTip("用户离开游戏" + msgpaa.m_usDeskStation + " name=" + msgpaa.m_szNickName.ByteArrayToString());
            var direction = msgpaa.m_usDeskStation % 8;
            var player = ItemPlayers[direction];
            player.Index = direction;
            // Emptying the name makes UpdatePlayersState draw the seat as free; the win highlight
            // is cleared too.
            player.Name = string.Empty;
            player.ImageName = msgpaa.m_ussex;
            player.IsChoose = false;
            UpdatePlayersState();
        }

        /// <summary>
        /// 玩家断线
        /// </summary>
        public override void Action_UserCut(int deskStation)
        {
            Debuger.LogTip("玩家断线");
        }



        public override void Action_RefleshUserInfo(SUserBaseInfo userInfo)
        {
            Debuger.LogTip("刷新玩家身上的金币等信息！");
            // Copies only the money and progress fields; identity and seat fields keep their
            // values.
            MyUserInfo.iExperience = userInfo.iExperience;
            MyUserInfo.iMoney = userInfo.iMoney;
            MyUserInfo.iBank = userInfo.iBank;
            MyUserInfo.iTreasure = userInfo.iTreasure;
            MyUserInfo.iMatchTicket = userInfo.iMatchTicket;
            MyUserInfo.iExchangeBill = userInfo.iExchangeBill;
        }



        public override void OnApplicationQuit()
        {
            Debuger.LogTip("退出游戏");
            base.OnApplicationQuit();
        }

        public override void Action_UpateExpLevel(MSG_GR_UpdateLevel updateExpLevelInfo)
        {
            Debuger.LogTip("更新经验等级");
        }

        public int GetPlayerDirectionView(int deskIndex)
        {
            // Converts a desk station into a seat relative to the local player. It subtracts the
            // player's own station and wraps negative results by the desk size from GameManager's
            // current room. For example, with own station 3 and six seats, station 1 gives -2 and
            // then 6 - 2 = 4, while station 5 gives 2.
            var deskindex = deskIndex - MyUserInfo.iDeskStation;
            if (deskindex < 0)
            {
                return (int)GameManager.Instance.CurrentRoomInfo.uDeskPeople + deskindex;
            }
            else
            {
                return deskindex;
            }
        }


        public String GetEnumName(GameState status)
        {
            string name = string.Empty;
            // Returns an empty string for Max and for any other unlisted value.
            switch (status)
            {
                case GameState.STATE_WAIT_START:
                    name = "启动 状态";
                    break;
                case GameState.STATE_BET:
                    name = "下注 状态";
                    break;
                case GameState.STATE_OPEN_PRIZE:
                    name = "开奖 状态";
                    break;
                case GameState.STATE_ACCONT:
                    name = "结算 状态";
                    break;
                case GameState.STATE_FREE:
                    name = "空闲 状态";
                    break;
            }
            return name;
        }
        #endregion
    }
}
