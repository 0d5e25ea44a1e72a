/*
 * Runs the client side of a nine-line slot game with a gamble round and a bonus round, sitting
 * between UI button events, the server's binary messages and the GameUIManager_12300100 view.
 * Start binds each UI event name to a callback through EventManager. HandleData routes each server
 * reply by its assistant id to a handler that checks the length, decodes a struct and converts
 * gold values to client units. The handlers store the values in the shared _data fields and time
 * UI animations with vp_Timer. Button callbacks send CMD_C_* requests, and the replies set
 * _gameEventStatus, which GameAuto reads to press Start or Score again while auto play is on.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using TorriZa_Shuihu;


namespace Game_12300100
{
    /// <summary>
    /// 游戏管理
    /// </summary>
    public class GameManager_12300100 : GameBase
    {
        /// <summary>
        /// 保存本此游戏类实例
        /// </summary>
        private static GameManager_12300100 myInstance;

        /// <summary>
        /// 游戏主界面
        /// </summary>
        private GameUIManager_12300100 _gameUi;

        /// <summary>
        /// 玩家本局下注
        /// </summary>
        private int _dataPlayerBet;

        /// <summary>
        /// 玩家游戏币
        /// </summary>
        private long _dataPlayerMoney;

        /// <summary>
        /// 玩家赢分
        /// </summary>
        private int _dataWinScore;

        /// <summary>
        /// 下注最小值
        /// </summary>
        private int _dataBetMin;

        /// <summary>
        /// 下注最大值
        /// </summary>
        private int _dataBetMax;

        /// <summary>
        /// 下注服务器最大值
        /// </summary>
        private int _dataBetServerMax;

        /// <summary>
        /// 玩家下注线数
        /// </summary>
        private int _dataLineCount = 1;

        /// <summary>
        /// 玩家下注线最大值
        /// </summary>
        private int _dataLineMax = 9;

        /// <summary>
        /// 玩家下注线最小值
        /// </summary>
        private int _dataLineMin = 1;

        /// <summary>
        /// 15个slot 的结果数据
        /// </summary>
        private readonly byte[] _dataCurrGameResult = new byte[15];


        /// <summary>
        /// 游戏状态
        /// </summary>
        private EGameState _gameState;

        /// <summary>
        /// 是游戏自动
        /// </summary>
        private bool _isGameAuto;

        /// <summary>
        /// 是游戏自动快速
        /// </summary>
        private bool _isGameAutoQuick;

        /// <summary>
        /// 游戏事件状态  0 动画播放中  1 开始按键  2 得分
        /// </summary>
        private byte _gameEventStatus;

        /// <summary>
        /// 游戏是否初始化中
        /// </summary>
        private bool _isInitGame = true;

        /// <summary>
        /// 获奖线
        /// </summary>
        private readonly byte[] _byWinLine = new byte[18];

        /// <summary>
        /// 线的slot数据
        /// </summary>
        private readonly byte[] _byLineData = new byte[90];

        /// <summary>
        /// 获奖线获得的奖金
        /// </summary>
        private readonly int[] _nLineWinScore = new int[18];

        /// <summary>
        /// 游戏帮助界面
        /// </summary>
        private GameUIHelp_12300100 _helpUi;

        /// <summary>
        /// 游戏银行界面
        /// </summary>
        private GameUIBank_12300100 _bankUi;

        /// <summary>
        /// 设置界面
        /// </summary>
        private UIGameSet _setUi;

        /// <summary>
        /// 比倍界面
        /// </summary>
        private GameUIBetRate_12300100 _betRateUi;

        /// <summary>
        /// 小玛丽界面
        /// </summary>
        private GameUIMary_12300100 _maryUi;

        /// <summary>
        /// 游戏加载UI 界面
        /// </summary>
        private GameUILoading_12300100 _loadingUi;

        /// <summary>
        /// CMD_S_PlayGame_Result 超时回调任务
        /// </summary>
        private vp_Timer.Handle _handleCMD_S_PlayGame_Result = new vp_Timer.Handle();

        /// <summary>
        /// 玩法相关界面类实例，通用单例（网页弹出界面）
        /// </summary>
        public static GameManager_12300100 Instance
        {
            get
            {
                if (myInstance == null)
                {
                    myInstance = FindObjectOfType(typeof(GameManager_12300100)) as GameManager_12300100;
                }
                return myInstance;
            }
        }


        /// <summary>
        /// Unity calls Start once before the first frame update. The steps run in this order: hide
        /// the loading scene, start listening for game data, set up the view, register every button
        /// event, and reset the bet and money fields to their defaults.
        /// </summary>
        private void Start()
        {
            GameBase_HideGameLoadingScene();

            GameBase_StartListenData();
            // The as-cast yields null when the shared BaseGameUIManager singleton is not a
            // GameUIManager_12300100. In that case UI setup and the loading panel are skipped, and
            // every later callback that touches _gameUi would throw NullReferenceException.
            _gameUi = MonoSingleton<BaseGameUIManager>.Instance as GameUIManager_12300100;
            if (_gameUi != null)
            {
                _gameUi.InitUI();
                _gameUi.ResetUI();

                // Shows the loading panel and starts its progress. OnLoadingFinishCallback
                // destroys the panel once PlayLoading reports that it has finished.
                GetUILoading();

            }

            SetEventListener();
            InitGameData();

            gameObject.AddComponent<AssignDefaultFont>();
        }

        /// <summary>
        /// 初始化游戏数据
        /// </summary>
        private void InitGameData()
        {
            // Resets play to one line, a minimum and maximum bet of 1 and a nine-line ceiling, and
            // clears money, win, bet and the 15-cell result. _dataBetServerMax is not touched
            // here; it is set only from a GAMESTATION_PLAY message.
            _dataLineCount = 1;
            _dataBetMin = 1;
            _dataBetMax = 1;
            _dataLineMin = 1;
            _dataLineMax = 9;
            _dataWinScore = 0;
            _dataPlayerMoney = 0L;
            _dataPlayerBet = 0;
            Array.Clear(_dataCurrGameResult, 0, _dataCurrGameResult.Length);

            // _isInitGame stays true until the first GAMESTATION_PLAY is handled, which uses it to
            // call GameUIGameInit only once. Both auto flags start off, and only OnAutoCallback
            // turns them on.
            _isInitGame = true;
            _isGameAuto = false;
            _isGameAutoQuick = false;

           
        }

        /// <summary>
        /// 设置事件监听
        /// </summary>
        private void SetEventListener()
        {
            //游戏退出
            EventManager.Instance.Set(EventManager.GAME_QUIT, OnGameQuitCallback);
            //在StratMenu里面查找到help菜单
            EventManager.Instance.Set(EventManager.COM_HELP, OnHelpCallback);
            //在StratMenu里面查找到Set菜单
            EventManager.Instance.Set(EventManager.COM_SET, OnSettingCallback);
            //在StratMenu里面查找到Bank菜单
            EventManager.Instance.Set(EventManager.COM_BANK, OnBankCallback);
            //线数量减少按钮
            EventManager.Instance.Set(EventManager.GAME_BET_LINE_MINUS, OnBetLineMinusCallback);
            //线数量增加按钮
            EventManager.Instance.Set(EventManager.GAME_BET_LINE_ADD, OnBetLineAddCallback);
            //压分减少按钮
            EventManager.Instance.Set(EventManager.GAME_BET_SCORE_MINUS, OnBetScoreMinusCallback);
            //压分增加按钮
            EventManager.Instance.Set(EventManager.GAME_BET_SCORE_ADD, OnBetScoreAddCallback);
            //比倍分 0.5
            EventManager.Instance.Set(EventManager.GAME_RATE_0_5, OnRate0_5Callback);
            //比倍分 1
            EventManager.Instance.Set(EventManager.GAME_RATE_1_0, OnRate1_0Callback);
            //比倍分 2
            EventManager.Instance.Set(EventManager.GAME_RATE_2_0, OnRate2_0Callback);
            //开始按钮
            EventManager.Instance.Set(EventManager.GAME_START, OnStartCallback);
            //取分
            EventManager.Instance.Set(EventManager.GAME_SCORE, OnScoreCallback);
            //全部停止
            EventManager.Instance.Set(EventManager.GAME_ALL_STOP, OnAllStopCallback);

            //游戏自动
            EventManager.Instance.Set(EventManager.GAME_AUTO, OnAutoCallback);
            //比倍选择
            EventManager.Instance.Set(EventManager.GAME_BET_RATE, OnBetRateCallback);

            //播放铃铛声音
            EventManager.Instance.Set(EventManager.GAME_SOUND_DING, OnSoundDingCallback);

            //播放按键声音
            EventManager.Instance.Set(EventManager.GAME_SOUND_BTN, OnSoundBtnCallback);

            // GAME_MONEY_REFRESH carries the new money value as the sender object rather than in
            // EventArgs; see OnMoneyRefreshCallback.
            EventManager.Instance.Set(EventManager.GAME_MONEY_REFRESH, OnMoneyRefreshCallback);

            // Closing the auto chooser is ignored while either auto flag is set.
            EventManager.Instance.Set(EventManager.GAME_AUTO_CLOSE, OnAutoCloseCallback);
        }

        #region 游戏界面UI按钮事件回调

        /// <summary>
        /// 自动状态关闭回调
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnAutoCloseCallback(object sender, EventArgs e)
        {
            // While normal or quick auto is running, the auto button and chooser are left as they
            // are. Only in manual mode does the auto button come back and the chooser hide.
            if (_isGameAuto || _isGameAutoQuick)
            {
                return;
            }

            _gameUi.GameUIShowBtnAuto();
            _gameUi.GameUIHideAutoChoose();
        }


        /// <summary>
        /// 退出游戏请求回调
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnGameQuitCallback(object sender, EventArgs e)
        {
            string tempContent = string.Empty;
            // The view's GameStatus picks the prompt. At zero or below, confirming quits locally
            // at once. Otherwise confirming runs ConfirmExitGame, which tells the server first.
            if (_gameUi.GameStatus <= 0)
            {
                tempContent = "您确定要直接退出游戏吗？";
                //游戏没有进行中
                TSingleton<UIManager>.Instance.ShowNotifyMessage(tempContent, GameBase_QuitGame, false, false, false);
            }
            else
            {
                tempContent = "正在游戏中，您确定要退出游戏吗？";
                TSingleton<UIManager>.Instance.ShowNotifyMessage(tempContent, ConfirmExitGame, false, false, false);
            }
        }

        /// <summary>
        /// 确认退出游戏
        /// </summary>
        private void ConfirmExitGame()
        {
            // Sends C_EXIT_GAME with this user's id and then quits locally without waiting for any
            // reply.
            CMD_C_Exit_Game cmdCExitGame = new CMD_C_Exit_Game();
            cmdCExitGame.nUSerID = MyUserInfo.uiUserID;
            SendGameData(cmdCExitGame, (int) ASS_GAME_TYPE.ASS_GAME_MAIN, (int) GAME_SUB_TYPE.C_EXIT_GAME);
            GameBase_QuitGame();
        }

        #region 游戏各种按钮

        /// <summary>
        /// 更新服务器数据的金币
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnMoneyRefreshCallback(object sender, EventArgs e)
        {
            // The sender object is turned into text and parsed. A sender that is not a whole
            // number makes long.Parse throw FormatException, so the event must carry a numeric
            // sender.
            string tempMoney = sender + string.Empty;
            long money = long.Parse(tempMoney);
            // Only an increase is written to _dataPlayerMoney and the bank label. A smaller
            // incoming value is ignored, but the bet limits below are still recomputed from the
            // money that is kept.
            if (money > _dataPlayerMoney)
            {
                Debug.Log("money =" + money);
                //游戏币有变化,对比大小，大的是派奖结果
                _dataPlayerMoney = money;
                _gameUi.GameUISetLblBank(tempMoney);
            }
            if (_bankUi != null)
            {
                _bankUi.ShowBankMoneyInfo();
            }
            // The per-line bet ceiling is money divided by the line maximum, clamped to the server
            // limit. Example: money 900 with _dataLineMax 9 gives 100, and with _dataBetServerMax
            // 50 the ceiling becomes 50. If the int cast of a very large quotient wraps to a
            // negative value, the server limit is used as well.
            _dataBetMax = (int)(_dataPlayerMoney /_dataLineMax);
            if (_dataBetMax > _dataBetServerMax || _dataBetMax < 0)
            {
                _dataBetMax = _dataBetServerMax;
            }

            // After a money refresh the per-line bet jumps straight to the recomputed ceiling.
            // UpdateGameStatusByMoney then enables Start only if money covers line count × bet,
            // and it also switches auto play off.
            _dataPlayerBet = _dataBetMax;
            _gameUi.GameUISetLblBetScroe(_dataPlayerBet);
            _gameUi.GameUISetLblBetAll(_dataLineMax*_dataPlayerBet);
            UpdateGameStatusByMoney(_dataPlayerMoney >= (_dataLineCount*_dataPlayerBet));
        }

        /// <summary>
        /// 播放点击的声音
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSoundBtnCallback(object sender, EventArgs e)
        {
            _gameUi.GameUIPlayCommonSound(GameUIManager_12300100.EGameCommonSound.btsounds);
        }

        /// <summary>
        /// 播放铃铛的声音
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSoundDingCallback(object sender, EventArgs e)
        {
            _gameUi.GameUIPlayEffectSound(GameUIManager_12300100.EGameEffectSound.ding);
        }

        /// <summary>
        /// 比倍选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBetRateCallback(object sender, EventArgs e)
        {
            // Sends the pick from BetRateParam.Rate as C_PLAYGAMBLE. Any other EventArgs type gets
            // only the click sound.
            EventManager.Instance.Excute(EventManager.GAME_SOUND_BTN);
            BetRateParam param = e as BetRateParam;
            if (param != null)
            {
                CMD_C_Play_Gamble cmdCPlayGamble = new CMD_C_Play_Gamble();
                cmdCPlayGamble.byPlayerChoose = param.Rate;
                SendGameData(cmdCPlayGamble, (int) ASS_GAME_TYPE.ASS_GAME_MAIN,
                    (int) GAME_SUB_TYPE.C_PLAYGAMBLE);
            }
        }


        /// <summary>
        /// 游戏自动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnAutoCallback(object sender, EventArgs e)
        {
            GameAutoParam autoParam = e as GameAutoParam;
            if (autoParam != null)
            {
                // AutoStatus 0 clears both flags, 1 sets normal auto and 2 sets auto plus quick;
                // any other value changes nothing. Turning auto on calls GameAuto at once, which
                // acts on the current _gameEventStatus, so auto begins with a Start or Score press
                // when the game is waiting for one.
                switch (autoParam.AutoStatus)
                {
                    case 0:
                        _isGameAutoQuick = false;
                        _isGameAuto = false;
                        //取消自动
                        _gameUi.GameUIUpdateAutoStatus(false);
                        break;
                    case 1:
                        _isGameAuto = true;
                        _isGameAutoQuick = false;
                        //自动
                        _gameUi.GameUIUpdateAutoStatus(true);
                        GameAuto();
                        break;
                    case 2:
                        _isGameAuto = true;
                        _isGameAutoQuick = true;
                        //快速自动
                        _gameUi.GameUIUpdateAutoStatus(true);
                        GameAuto();
                        break;
                }
            }
        }

        /// <summary>
        /// 游戏快速停止按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnAllStopCallback(object sender, EventArgs e)
        {
            // While auto is on, pressing All Stop re-dispatches GAME_AUTO with a
            // default-constructed GameAutoParam and returns, without touching the reels.
            // OnAutoCallback then acts on that parameter's AutoStatus.
            if (_isGameAuto)
            {
                EventManager.Instance.Excute(EventManager.GAME_AUTO, this, new GameAutoParam());
                return;
            }
            AllStopCallback();
        }

        /// <summary>
        /// 游戏快速停止
        /// </summary>
        private void AllStopCallback()
        {
            // The click sound is skipped only when both auto and quick auto are on, which is the
            // case when CMD_S_PlayGame_Result_New calls this method directly.
            if (!_isGameAuto || !_isGameAutoQuick)
            {
                
                EventManager.Instance.Excute(EventManager.GAME_SOUND_BTN);
            }

            // Cancels the delayed handler that CMD_S_PlayGame_Result_New scheduled under this
            // handle. This way the post-spin steps below run once rather than a second time when
            // that timer expires.
            _handleCMD_S_PlayGame_Result.Cancel();

            // A bonus follows only when the spin paid something and the server sub-state is
            // GAMEBONUS. It is kept as 0 or 1 because the view methods take an int.
            int isBonus = _dataWinScore > 0 && _gameState == EGameState.GAMEBONUS ? 1 : 0;
            Debuger.Log("_dataWinScore=" + _dataWinScore);
            // Hands the stored symbols, the running line totals from GetBetLineAllScore and the
            // winning lines to the view, together with the stake (bet per line × line count, e.g.
            // 10 × 9 = 90). The view returns a delay that times the next step.
            float timeGameResult = _gameUi.GameUIGameResult(isBonus, _dataPlayerMoney, _dataWinScore,
                _dataPlayerBet*_dataLineCount, _dataCurrGameResult, GetBetLineAllScore(_nLineWinScore),
                GetWinBetLinesInfo(_byWinLine, _byLineData).ToArray());
            //延后时间，保证连线播放结束
            timeGameResult += 0.5f;
            // When the display ends, a bonus win asks the server to enter the bonus round.
            // Otherwise the status becomes 2 (Score) for a win or 1 (Start) for none, and GameAuto
            // carries auto play on from there.
            vp_Timer.In(timeGameResult, () =>
            {
                //是否有Bonus
                if (isBonus > 0)
                {
                    //发送bonus
                    SendGameData((int) ASS_GAME_TYPE.ASS_GAME_MAIN, (int) GAME_SUB_TYPE.C_INTO_BONUS);
                }
                else
                {
                    if (_dataWinScore > 0)
                    {
                        _gameEventStatus = 2;
                    }
                    else
                    {
                        _gameEventStatus = 1;
                    }

                    //自动
                    GameAuto();
                }
            });
        }



        /// <summary>
        /// 游戏取分按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnScoreCallback(object sender, EventArgs e)
        {
            // Same auto guard as the other buttons: while auto is on, the press goes to GAME_AUTO
            // instead of taking the score.
            if (_isGameAuto)
            {
                EventManager.Instance.Excute(EventManager.GAME_AUTO, this, new GameAutoParam());
                return;
            }
            ScoreCallback();
            // The money check uses the value from before the score request, because the reply
            // updates money later in CMD_S_GAMESCORE_RESULT. This call also ends auto play, which
            // ScoreCallback alone, when used by GameAuto, does not do.
            UpdateGameStatusByMoney(_dataPlayerMoney >= (_dataLineCount*_dataPlayerBet));
        }

        /// <summary>
        /// 游戏取分
        /// </summary>
        private void ScoreCallback()
        {

            // Disables all three gamble buttons before C_GAMESCORE is sent; they stay off until
            // UpdateGameUIBtnFuns enables them again. GameAuto calls this method directly so that
            // auto play keeps running.
            _gameUi.GameUISetBtnRate0_5Status(false);
            _gameUi.GameUISetBtnRate1_0Status(false);
            _gameUi.GameUISetBtnRate2_0Status(false);

            //发送取分
            SendGameData((int) ASS_GAME_TYPE.ASS_GAME_MAIN, (int) GAME_SUB_TYPE.C_GAMESCORE);
        }


        /// <summary>
        /// 游戏开始按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnStartCallback(object sender, EventArgs e)
        {
            if (_isGameAuto)
            {
                EventManager.Instance.Excute(EventManager.GAME_AUTO, this, new GameAutoParam());
                return;
            }
            StartCallback();
        }

        /// <summary>
        /// 游戏开始
        /// </summary>
        private void StartCallback()
        {
            // Clears the previous win display and lines before any money check. It also lays out
            // the buttons with the current win score and isGamePlaying true, which shows All Stop.
            _gameUi.GameUIHideScore();
            UpdateGameUIBtnFuns(_dataPlayerMoney, _dataWinScore, true);
            _gameUi.GameUIHideLines();

            Debug.Log("_dataPlayerMoney=" + _dataPlayerMoney + " _dataPlayerBet * _dataLineCount=" +
                      (_dataPlayerBet*_dataLineCount));
            // temp is the money left after the stake. Example: money 100, bet 10, 9 lines leaves
            // 10, so the spin may go ahead; with bet 12 it would be -8 and the not-enough-money
            // branch runs.
            long temp = _dataPlayerMoney - (_dataPlayerBet*_dataLineCount);
            if (temp >= 0)
            {
                // Even when the stake fits, money below the room minimum bet blocks the spin with
                // a short note. The bank balance only chooses between the bank hint and the top-up
                // hint, and the auto flags are not cleared on this path.
                if (_dataPlayerMoney < _dataBetMin)
                {
                    string content = "游戏币低于房间游戏币！";
                    long bank = MyUserInfo.iBank;
                    string tempInfo = string.Empty;
                    if (bank > 0)
                    {
                        tempInfo = " 请到银行取钱!";
                    }
                    else
                    {
                        tempInfo = " 请进行充值操作!";
                    }
                    TSingleton<UIManager>.Instance.ShowNoteMessage(content + tempInfo, 0.5f);
                    
                    return;
                }

                CMD_C_Player_PlayGame cmdCPlayerPlayGame = new CMD_C_Player_PlayGame();
                cmdCPlayerPlayGame.nLineCount = _dataLineCount;
                // The per-line bet is converted to server units with GoldRateCToS, while the line
                // count is sent as it is.
                cmdCPlayerPlayGame.nPlayerBet = CommonManager.GoldRateCToS(_dataPlayerBet);
                SendGameData(cmdCPlayerPlayGame, (int) ASS_GAME_TYPE.ASS_GAME_MAIN,
                    (int) GAME_SUB_TYPE.C_PLAYGAME);
            }
            else
            {
                //玩家钱不够
                long bank = MyUserInfo.iBank;
                Debuger.Log("bank=" + bank);
                string tempInfo = string.Empty;
                if (bank > 0)
                {
                    //有钱
                    tempInfo = " 您的金币不足,请到银行取钱!";
                }
                else
                {
                    tempInfo = " 您的金币不足,请进行充值操作!";
                }
                // Shows the shortage tip and ends auto play, so GameAuto does not keep trying a
                // spin the player cannot afford.
                _gameUi.GameUIShowTipMoney(tempInfo);
                _isGameAutoQuick = false;
                _isGameAuto = false;
                _gameUi.GameUIUpdateAutoStatus(false);
            }
        }

        #region 比倍界面按钮

        /// <summary>
        /// 比倍分2.0
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRate2_0Callback(object sender, EventArgs e)
        {
            // The three gamble buttons differ only in the byGambleType they send: 2.0 sends 1, 1.0
            // sends 2 and 0.5 sends 3. Each first hides the gamble view with GetUIBetRate(false),
            // and CMD_S_INTO_GAMBLE shows it again when the server answers.
            if (_isGameAuto)
            {
                EventManager.Instance.Excute(EventManager.GAME_AUTO, this, new GameAutoParam());
                return;
            }
            GetUIBetRate(false);
            EventManager.Instance.Excute(EventManager.GAME_SOUND_BTN);

            //乘以2
            CMD_C_Into_Gamble cmdCIntoGamble = new CMD_C_Into_Gamble();
            cmdCIntoGamble.byGambleType = 1;
            SendGameData(cmdCIntoGamble, (int)ASS_GAME_TYPE.ASS_GAME_MAIN,
                (int)GAME_SUB_TYPE.C_INTO_GAMBLE);
        }

        /// <summary>
        /// 比倍分1.0
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRate1_0Callback(object sender, EventArgs e)
        {
            if (_isGameAuto)
            {
                EventManager.Instance.Excute(EventManager.GAME_AUTO, this, new GameAutoParam());
                return;
            }
            GetUIBetRate(false);
            EventManager.Instance.Excute(EventManager.GAME_SOUND_BTN);
            
            CMD_C_Into_Gamble cmdCIntoGamble = new CMD_C_Into_Gamble();
            // Type 2 goes with the 1.0 button; the mapping is listed at OnRate2_0Callback.
            cmdCIntoGamble.byGambleType = 2;
            SendGameData(cmdCIntoGamble, (int)ASS_GAME_TYPE.ASS_GAME_MAIN,
                (int)GAME_SUB_TYPE.C_INTO_GAMBLE);
        }

        /// <summary>
        /// 比倍分0.5
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRate0_5Callback(object sender, EventArgs e)
        {
            if (_isGameAuto)
            {
                EventManager.Instance.Excute(EventManager.GAME_AUTO, this, new GameAutoParam());
                return;
            }
            GetUIBetRate(false);
            EventManager.Instance.Excute(EventManager.GAME_SOUND_BTN);
          
            CMD_C_Into_Gamble cmdCIntoGamble = new CMD_C_Into_Gamble();
            // Type 3 goes with the 0.5 button.
            cmdCIntoGamble.byGambleType = 3;
            SendGameData(cmdCIntoGamble, (int)ASS_GAME_TYPE.ASS_GAME_MAIN,
                (int)GAME_SUB_TYPE.C_INTO_GAMBLE);
        }

        #endregion

        /// <summary>
        /// 游戏压分增加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBetScoreAddCallback(object sender, EventArgs e)
        {
            if (_isGameAuto)
            {
                EventManager.Instance.Excute(EventManager.GAME_AUTO, this, new GameAutoParam());
                return;
            }
            EventManager.Instance.Excute(EventManager.GAME_SOUND_BTN);
            // The bet rises in steps of the minimum bet and wraps back to the minimum once it
            // passes the ceiling. Example: min 10, ceiling 50, bet 50 → 60 → back to 10.
            _dataPlayerBet += _dataBetMin;

            // The ceiling is recomputed from current money on every press, the same way as in
            // OnMoneyRefreshCallback.
            _dataBetMax= (int)(_dataPlayerMoney / _dataLineMax);
            if (_dataBetMax > _dataBetServerMax || _dataBetMax < 0)
            {
                _dataBetMax = _dataBetServerMax;
            }

            if (_dataPlayerBet > _dataBetMax)
            {
                _dataPlayerBet = _dataBetMin;
            }
            _gameUi.GameUISetLblBetScroe(_dataPlayerBet);
            // The total shown is line count × bet, and the Start button follows whether money
            // covers that total; auto play is switched off as well.
            _gameUi.GameUISetLblBetAll(_dataLineCount*_dataPlayerBet);
            UpdateGameStatusByMoney(_dataPlayerMoney >= (_dataLineCount*_dataPlayerBet));
        }

        /// <summary>
        /// 游戏压分减少
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBetScoreMinusCallback(object sender, EventArgs e)
        {
            if (_isGameAuto)
            {
                EventManager.Instance.Excute(EventManager.GAME_AUTO, this, new GameAutoParam());
                return;
            }
            EventManager.Instance.Excute(EventManager.GAME_SOUND_BTN);
            // The bet steps down by the minimum bet and wraps to the ceiling when it falls below
            // the minimum. Example: min 10, ceiling 50, bet 10 → 0 → 50.
            _dataPlayerBet -= _dataBetMin;

            _dataBetMax = (int)(_dataPlayerMoney / _dataLineMax);
            if (_dataBetMax > _dataBetServerMax || _dataBetMax < 0)
            {
                _dataBetMax = _dataBetServerMax;
            }

            if (_dataPlayerBet < _dataBetMin)
            {
                _dataPlayerBet = _dataBetMax;
            }
            _gameUi.GameUISetLblBetScroe(_dataPlayerBet);
            _gameUi.GameUISetLblBetAll(_dataLineCount*_dataPlayerBet);
            UpdateGameStatusByMoney(_dataPlayerMoney >= (_dataLineCount*_dataPlayerBet));
        }

        /// <summary>
        /// 游戏压线数量增加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBetLineAddCallback(object sender, EventArgs e)
        {
            if (_isGameAuto)
            {
                EventManager.Instance.Excute(EventManager.GAME_AUTO, this, new GameAutoParam());
                return;
            }
            EventManager.Instance.Excute(EventManager.GAME_SOUND_BTN);
            // The line ceiling is how many lines money can pay for at the current bet, capped at 9
            // and never below 1; with a zero bet it is 9. Example: money 45 and bet 10 give 4
            // lines, so from 4 lines the next press goes to 5 and wraps to 1.
            _dataLineMin = 1;
            //玩家可以下的线上限
            long tempMaxLine = _dataPlayerBet > 0 ? _dataPlayerMoney/_dataPlayerBet : 9;
            _dataLineMax = tempMaxLine > 9 ? 9 : (int) Math.Max(_dataLineMin, tempMaxLine);
            _dataLineCount++;
            if (_dataLineCount > _dataLineMax)
            {
                _dataLineCount = _dataLineMin;
            }

            _gameUi.GameUISetLblBetLine(_dataLineCount);
            _gameUi.GameUISetLblBetAll(_dataLineCount*_dataPlayerBet);
            UpdateGameStatusByMoney(_dataPlayerMoney >= (_dataLineCount*_dataPlayerBet));
        }

        /// <summary>
        /// 游戏压线数量减少
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBetLineMinusCallback(object sender, EventArgs e)
        {
            if (_isGameAuto)
            {
                EventManager.Instance.Excute(EventManager.GAME_AUTO, this, new GameAutoParam());
                return;
            }
            EventManager.Instance.Excute(EventManager.GAME_SOUND_BTN);
            // Uses the same line ceiling as the add button; stepping below 1 wraps to the ceiling.
            // Example: money 45, bet 10, at 1 line the press goes to 0 and wraps to 4.
            _dataLineMin = 1;
            //玩家可以下的线上限
            long tempMaxLine = _dataPlayerBet > 0 ? _dataPlayerMoney/_dataPlayerBet : 9;
            _dataLineMax = tempMaxLine > 9 ? 9 : (int) Math.Max(_dataLineMin, tempMaxLine);

            _dataLineCount--;
            if (_dataLineCount < _dataLineMin)
            {
                _dataLineCount = _dataLineMax;
            }

            _gameUi.GameUISetLblBetLine(_dataLineCount);
            _gameUi.GameUISetLblBetAll(_dataLineCount*_dataPlayerBet);
            UpdateGameStatusByMoney(_dataPlayerMoney >= (_dataLineCount*_dataPlayerBet));
        }

        /// <summary>
        /// 游戏排行榜回调
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBankCallback(object sender, EventArgs e)
        {
            // Plays the click and asks the shared GameManager to show its rank view. This handler
            // does not open _bankUi.
            EventManager.Instance.Excute(EventManager.GAME_SOUND_BTN);
            GameManager.Instance.GameShowRank();
        }

        /// <summary>
        /// 游戏设置回调
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSettingCallback(object sender, EventArgs e)
        {
            EventManager.Instance.Excute(EventManager.GAME_SOUND_BTN);
           GetUISet();
        }

        /// <summary>
        /// 游戏帮助回调
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnHelpCallback(object sender, EventArgs e)
        {
            EventManager.Instance.Excute(EventManager.GAME_SOUND_BTN);
            GetUIHelp();
        }

        #endregion

        #endregion

        #region 游戏数据处理相关逻辑

        /// <summary>
        /// 接收真正的数据来源
        /// </summary>
        /// <param name="headStruct"></param>
        /// <param name="dataMsg"></param>
        public override void HandleData(NetMessageHead headStruct, byte[] dataMsg)
        {
            // Maps the assistant id to ASS_GAME_TYPE. A result at or above Int32.MaxValue counts
            // as an unknown id, and the message is dropped after logging. Ids with no case below
            // are ignored without any log.
            ASS_GAME_TYPE tempEnum = CommonHelp.GetEnumTypeByIndex<ASS_GAME_TYPE>((int) headStruct.dwAssistantID);
            if ((int) tempEnum >= Int32.MaxValue)
            {
                Debuger.LogError("headStruct.dwAssistantID is Error bState=" + headStruct.dwAssistantID);
                return;
            }
            Debuger.LogTip(headStruct.dwAssistantID + "=message=" + tempEnum.ToString());
            switch (tempEnum)
            {
                // Each handler receives the raw bytes and checks their length against its own
                // struct before decoding.
                case ASS_GAME_TYPE.SUB_S_GAME_SCENE:
                    //设置游戏状态
                    SetGameStation(dataMsg);
                    break;
                case ASS_GAME_TYPE.CMD_S_PLAYGAME_RESULT:
                    //游戏返回数据
                    CMD_S_PlayGame_Result_New(dataMsg);
                    break;
                case ASS_GAME_TYPE.CMD_S_GAMESCORE_RESULT:
                    //取分返回
                    CMD_S_GAMESCORE_RESULT(dataMsg);
                    break;
                case ASS_GAME_TYPE.CMD_S_INTO_GAMBLE:
                    //进入比倍数返回
                    CMD_S_INTO_GAMBLE(dataMsg);
                    break;
                case ASS_GAME_TYPE.CMD_S_GAMBLE_RESULT:
                    //比倍分返回
                    CMD_S_GAMBLE_RESULT(dataMsg);
                    break;
                case ASS_GAME_TYPE.CMD_S_GAMBLE_FINISH:
                    //比倍分完成
                    CMD_S_GAMBLE_FINISH(dataMsg);
                    break;
                case ASS_GAME_TYPE.CMD_S_INTO_BONUS:
                    //JKPOT进入
                    CMD_S_INTO_BONUS(dataMsg);
                    break;
                case ASS_GAME_TYPE.CMD_S_BONUS_RESULT:
                    //JKPOT结果
                    CMD_S_BONUS_RESULT(dataMsg);
                    break;
                case ASS_GAME_TYPE.CMD_S_BONUS_FINISH:
                    //JKPOT 完成
                    CMD_S_BONUS_FINISH(dataMsg);
                    break;
            }
        }


        /// <summary>
        /// 游戏是否自动
        /// </summary>
        private void GameAuto()
        {
            // One step of the auto loop; it acts only while _isGameAuto is set. Status 0 only
            // refreshes the auto display, 1 presses Start and 2 presses Score. Server replies set
            // the status and call this method, so spins repeat until a flag is cleared.
            Debuger.Log("=GameAuto=_isGameAuto=" + _isGameAuto + "  _gameEventStatus=" + _gameEventStatus);
            if (_isGameAuto)
            {
                switch (_gameEventStatus)
                {
                    case 0:
                        _gameUi.GameUIUpdateAutoStatus(_isGameAuto);
                        break;
                    case 1:
                        //开始
                        StartCallback();
                        break;
                    case 2:
                        //得分
                        ScoreCallback();
                        break;
                }
            }
        }

        /// <summary>
        /// JKPOT 完成
        /// </summary>
        /// <param name="dataMsg"></param>
        private void CMD_S_BONUS_FINISH(byte[] dataMsg)
        {
            // End of the bonus round: money, main win, total bet and per-line bet are converted
            // from server units before use.
            if (IsMatchLength<CMD_S_Bonus_Finish>(dataMsg))
            {
                CMD_S_Bonus_Finish cmdSBonusFinish = DataParse.BytesToStruct<CMD_S_Bonus_Finish>(dataMsg);
                cmdSBonusFinish.nPlayerMoney = CommonManager.GoldRateSToC(cmdSBonusFinish.nPlayerMoney);
                cmdSBonusFinish.nPlayerMainGameWin = CommonManager.GoldRateSToC(cmdSBonusFinish.nPlayerMainGameWin);
                cmdSBonusFinish.nPlayerTotalBet = CommonManager.GoldRateSToC(cmdSBonusFinish.nPlayerTotalBet);
                cmdSBonusFinish.nPlayerBetPerLine =CommonManager.GoldRateSToC(cmdSBonusFinish.nPlayerBetPerLine);

                
                // With a main-game win, the shown money is the server figure minus the total bet;
                // otherwise the server figure is shown unchanged. Example: money 1000, total bet
                // 90 and a win show 910.
                if (cmdSBonusFinish.nPlayerMainGameWin > 0)
                {
                    _dataPlayerMoney = cmdSBonusFinish.nPlayerMoney - cmdSBonusFinish.nPlayerTotalBet;
                }
                else
                {
                    _dataPlayerMoney = cmdSBonusFinish.nPlayerMoney;
                }
                // Restores win, line count and bet from the reply. The win then picks the next
                // auto step: Score (2) when positive, Start (1) otherwise. GameAuto runs before
                // the bet labels below are refreshed.
                _dataWinScore = cmdSBonusFinish.nPlayerMainGameWin;
                _dataLineCount = cmdSBonusFinish.nPlayerLineCount;
                _dataPlayerBet = cmdSBonusFinish.nPlayerBetPerLine;
                _gameUi.GameUIResetGame();

                UpdateGameUILblInfos(_dataPlayerMoney, _dataWinScore);
                UpdateGameUIBtnFuns(_dataPlayerMoney, _dataWinScore);
                if (_dataWinScore > 0)
                {
                    _gameUi.GameUIShowTip("比倍", "取分");
                    _gameEventStatus = 2;

                    GameAuto();
                }
                else
                {
                    _gameUi.GameUIShowTip("请按【开始】键", string.Empty);
                    _gameEventStatus = 1;

                    GameAuto();
                }

                _gameUi.GameUISetLblBetLine(_dataLineCount);
                _gameUi.GameUISetLblBetScroe(_dataPlayerBet);
                _gameUi.GameUISetLblBetAll(_dataLineCount*_dataPlayerBet);
                _gameUi.GameUIHideLines();
                //移除小玛丽界面
                GameUIMary_12300100 tempUIMary = GetUIMary();
                if (tempUIMary != null)
                {
                    DestroyImmediate(tempUIMary.gameObject);
                }
            }
        }

        /// <summary>
        /// JKPOT 结果
        /// </summary>
        /// <param name="dataMsg"></param>
        private void CMD_S_BONUS_RESULT(byte[] dataMsg)
        {
            // Each bonus step carries old and new positions, the remaining count and an item
            // array. Money, total bonus win and total bet are converted to client units first.
            if (IsMatchLength<CMD_S_Bonus_Result>(dataMsg))
            {
                CMD_S_Bonus_Result cmdSBonusResult = DataParse.BytesToStruct<CMD_S_Bonus_Result>(dataMsg);
                cmdSBonusResult.nPlayerMoney = CommonManager.GoldRateSToC(cmdSBonusResult.nPlayerMoney);
                cmdSBonusResult.nPlayerBonusTotalWin = CommonManager.GoldRateSToC(cmdSBonusResult.nPlayerBonusTotalWin) ;// 奖池获得的分数
                cmdSBonusResult.nPlayerTotalBet = CommonManager.GoldRateSToC(+cmdSBonusResult.nPlayerTotalBet);

                //奖池桌面
                GameUIMary_12300100 tempUIMary = GetUIMary();
                if (tempUIMary!=null)
                {
                    // GetDataByIndex24 gives the item value at the new position. Byte.MaxValue
                    // from it makes this handler log an error and send no further request.
                    byte dataTemp = tempUIMary.GetDataByIndex24(cmdSBonusResult.nNewPosition); 
                    Debug.Log("cmdSBonusResult .nOldPosition=" + cmdSBonusResult.nOldPosition+"cmdSBonusResult.nNewPosition="+
                        cmdSBonusResult.nNewPosition+"  dataTemp"+dataTemp+" nRemianCount="+ cmdSBonusResult.nRemianCount);
                    if (dataTemp < Byte.MaxValue)
                    {  
                        byte soundData = Byte.MaxValue;
                        List<GameUIManager_12300100.ItemData> tempAllItemDatas=new List<GameUIManager_12300100.ItemData>();
                        // tempAllItemDatas collects the slots of byFourItemData to highlight. With
                        // nFourItemRate positive, every slot equal to the value at index 2 is
                        // taken. If none of them equals the landed item and nBonusItemRate is
                        // positive, slots equal to the landed item are added. Example: {3,5,5,7}
                        // with landed item 7 gives slots 1, 2 and 3.
                        if (cmdSBonusResult.nFourItemRate > 0)
                        {
                            for (int i = 0; i < cmdSBonusResult.byFourItemData.Length; i++)
                            {
                                byte byFourItemData = cmdSBonusResult.byFourItemData[i];
                                if (byFourItemData == cmdSBonusResult.byFourItemData[2])
                                {
                                    tempAllItemDatas.Add(new GameUIManager_12300100.ItemData()
                                    {
                                        Index = i,
                                        Data = byFourItemData
                                    });
                                }
                            }

                            GameUIManager_12300100.ItemData tempCenterItemData =
                                tempAllItemDatas.Find(c => c.Data == dataTemp);
                            if (tempCenterItemData == null && cmdSBonusResult.nBonusItemRate > 0)
                            {
                                for (int i = 0; i < cmdSBonusResult.byFourItemData.Length; i++)
                                {
                                    byte byFourItemData = cmdSBonusResult.byFourItemData[i];
                                    if (byFourItemData == dataTemp)
                                    {
                                        tempAllItemDatas.Add(new GameUIManager_12300100.ItemData()
                                        {
                                            Index = i,
                                            Data = dataTemp
                                        });
                                    }
                                }
                            }
                            // With the four-item rate, the icon sound always uses the value at
                            // index 2, whether or not any landed-item slots were added.
                            soundData = cmdSBonusResult.byFourItemData[2];
                        }
                        else
                        {
                            // Without the four-item rate, only slots equal to the landed item
                            // count, and only when nBonusItemRate is positive. A sound is queued
                            // only if at least one slot matched.
                            if (cmdSBonusResult.nBonusItemRate > 0)
                            {
                                for (int i = 0; i < cmdSBonusResult.byFourItemData.Length; i++)
                                {
                                    byte byFourItemData = cmdSBonusResult.byFourItemData[i];
                                    if (byFourItemData == dataTemp)
                                    {
                                        tempAllItemDatas.Add(new GameUIManager_12300100.ItemData()
                                        {
                                            Index = i,
                                            Data = dataTemp
                                        });
                                    }
                                }
                            }
                            if (tempAllItemDatas.Count > 0)
                            {
                                soundData = dataTemp;
                            }
                        }

                        // StartRoll receives the converted totals, the remaining count, both
                        // positions and the highlighted slots, and returns the time used to
                        // schedule the next request.
                        float timeRoll = tempUIMary.StartRoll(cmdSBonusResult.nPlayerMoney,
                            cmdSBonusResult.nPlayerBonusTotalWin,
                            cmdSBonusResult.nPlayerTotalBet, cmdSBonusResult.nRemianCount,
                            cmdSBonusResult.byFourItemData, cmdSBonusResult.nOldPosition,
                            cmdSBonusResult.nNewPosition, tempAllItemDatas.ToArray());
                        Debug.Log("timeRoll=" + timeRoll + "  soundData=" + soundData);
                        // A soundData still equal to Byte.MaxValue means nothing matched, so no
                        // icon sound plays. Otherwise the sound plays 4 seconds in, whatever
                        // timeRoll is.
                        if (soundData < Byte.MaxValue)
                        {
                            vp_Timer.In(4, () => _gameUi.PlaySoundIcon(soundData));
                        }
                        // With no highlighted slots, a roll longer than 3.1 seconds gets one extra
                        // second before the next request. Example: timeRoll 4 → 4 − 3 = 1 > 0.1 →
                        // 5.
                        if (tempAllItemDatas.Count<=0)
                        {
                            if ((timeRoll - 3) > 0.1f)
                            {
                                timeRoll++;
                            }
                        }    
                        // After the roll, a remaining count of zero or less sends
                        // C_BONUS_TAKESCORE. Otherwise C_BONUS_READY requests the next step.
                        vp_Timer.In(timeRoll, () =>
                        {
                            if (cmdSBonusResult.nRemianCount <= 0)
                            {    
                                SendGameData((int) ASS_GAME_TYPE.ASS_GAME_MAIN, (int) GAME_SUB_TYPE.C_BONUS_TAKESCORE);
                            }
                            else
                            {
                                SendGameData((int) ASS_GAME_TYPE.ASS_GAME_MAIN, (int) GAME_SUB_TYPE.C_BONUS_READY);
                            }
                        });
                    }
                    else
                    {
                        Debug.LogError("cmdSBonusResult.nNewPosition="+ cmdSBonusResult.nNewPosition+"dataTemp"+ dataTemp);
                    }
                 
                }
            }
        }

        /// <summary>
        /// 进入JKPOT
        /// </summary>
        /// <param name="dataMsg"></param>
        private void CMD_S_INTO_BONUS(byte[] dataMsg)
        {
            if (IsMatchLength<CMD_S_Into_Bonus>(dataMsg))
            {
                // Status 0 keeps GameAuto idle for the whole bonus round.
                _gameEventStatus = 0;
                _gameUi.GameUIHideScore();
                //取消特效
                GameObject flagGo = _gameUi.GameUIGetEffectSceneFlag();

                CMD_S_Into_Bonus cmdSIntoBonus = DataParse.BytesToStruct<CMD_S_Into_Bonus>(dataMsg);
                cmdSIntoBonus.nPlayerMoney = CommonManager.GoldRateSToC(cmdSIntoBonus.nPlayerMoney);
                cmdSIntoBonus.nPlayerMainGameWin = CommonManager.GoldRateSToC(cmdSIntoBonus.nPlayerMainGameWin);
                cmdSIntoBonus.nPlayerTotalBet = CommonManager.GoldRateSToC(cmdSIntoBonus.nPlayerTotalBet);
                Debug.Log("CMD_S_INTO_BONUS nRemianCount=" + cmdSIntoBonus.nRemianCount);
               
                //弹出japkpot界面
                GameUIMary_12300100 uiTemp = GetUIMary();
                // The view is hidden and shown again 0.3 s later. At 2 s the effect object fetched
                // from the view is destroyed, the view is filled from the reply, C_BONUS_READY
                // asks for the first step and the main buttons are enabled again. If GetUIMary
                // returns null, none of this happens and no request is sent.
                if (uiTemp != null)
                {
                    UICommonHelp.SetActiveStatus(false, uiTemp.gameObject);
                    vp_Timer.In(0.3f, () => { UICommonHelp.SetActiveStatus(true, uiTemp.gameObject); });
                    vp_Timer.In(2, () =>
                    {
                        DestroyImmediate(flagGo);

                        uiTemp.ResetUI(cmdSIntoBonus.nPlayerMoney, cmdSIntoBonus.nPlayerMainGameWin,
                            cmdSIntoBonus.nPlayerTotalBet, cmdSIntoBonus.nRemianCount, cmdSIntoBonus.byPositionItem,
                            cmdSIntoBonus.nItemMultiply, cmdSIntoBonus.nSameIconMultiply);

                        //开始调用
                        SendGameData((int) ASS_GAME_TYPE.ASS_GAME_MAIN, (int) GAME_SUB_TYPE.C_BONUS_READY);

                        _gameUi.GameUIEnableBtnStart(true);
                        _gameUi.GameUIEnableBtnScore(true);
                        _gameUi.GameUIEnableBtnRate(true);
                    });
                }
            }
        }

        /// <summary>
        /// 取分后完成
        /// </summary>
        /// <param name="dataMsg"></param>
        private void CMD_S_GAMBLE_FINISH(byte[] dataMsg)
        {
            // End of the gamble: money, line count and per-line bet come back in client units, and
            // the win is cleared.
            if (IsMatchLength<CMD_S_Gamble_Finish>(dataMsg))
            {
                CMD_S_Gamble_Finish cmdSGambleFinish = DataParse.BytesToStruct<CMD_S_Gamble_Finish>(dataMsg);
                cmdSGambleFinish.nPlayerMoney = CommonManager.GoldRateSToC(cmdSGambleFinish.nPlayerMoney);
                cmdSGambleFinish.nPlayerBet = CommonManager.GoldRateSToC(cmdSGambleFinish.nPlayerBet);
                cmdSGambleFinish.nPlayerBetPerLine = CommonManager.GoldRateSToC(cmdSGambleFinish.nPlayerBetPerLine);

                _dataPlayerMoney = cmdSGambleFinish.nPlayerMoney;
                _dataLineCount = cmdSGambleFinish.nPlayerLineCount;
                _dataPlayerBet = cmdSGambleFinish.nPlayerBetPerLine;
                _dataWinScore = 0;
                _gameUi.GameUIResetGame();

                UpdateGameUILblInfos(_dataPlayerMoney, _dataWinScore);
                UpdateGameUIBtnFuns(_dataPlayerMoney, _dataWinScore);
                // _dataWinScore was just set to 0, so this check always takes the Start branch
                // with status 1. UpdateGameUIBtnFuns has already disabled the gamble buttons for
                // the same reason.
                if (_dataWinScore > 0)
                {
                    _gameUi.GameUIShowTip("比倍", "取分");
                    _gameEventStatus = 2;
                }
                else
                {
                    _gameUi.GameUIShowTip("请按【开始】键", string.Empty);
                    _gameEventStatus = 1;
                }

                _gameUi.GameUISetLblBetLine(_dataLineCount);
                _gameUi.GameUISetLblBetScroe(_dataPlayerBet);
                _gameUi.GameUISetLblBetAll(_dataLineCount*_dataPlayerBet);
                _gameUi.GameUIHideLines();

                //移除开奖界面
                GameUIBetRate_12300100 tempUIBetRate = GetUIBetRate();
                if (tempUIBetRate!=null)
                {
                    DestroyImmediate(tempUIBetRate.gameObject);
                }
            }
        }

        /// <summary>
        /// 开奖返回
        /// </summary>
        /// <param name="dataMsg"></param>
        private void CMD_S_GAMBLE_RESULT(byte[] dataMsg)
        { 
            if (IsMatchLength<CMD_S_Gamble_Result>(dataMsg))
            {
                CMD_S_Gamble_Result cmdSGambleResult = DataParse.BytesToStruct<CMD_S_Gamble_Result>(dataMsg);
                cmdSGambleResult.nPlayerMoney = CommonManager.GoldRateSToC(cmdSGambleResult.nPlayerMoney);
                cmdSGambleResult.nPlayerBet = CommonManager.GoldRateSToC(cmdSGambleResult.nPlayerBet);
                GameUIBetRate_12300100 uiTemp = GetUIBetRate();
                if (uiTemp!=null)
                {
                    // Builds the three bytes ShowSaiZi takes: the two point values, then 0 when
                    // byResultType equals the player's choice and 1 otherwise. Example: points 3
                    // and 4 with a matching choice give {3, 4, 0}, and the _dian sound gets the
                    // text "7".
                    byte[] data = new byte[3];
                    data[0] = (byte) (cmdSGambleResult.nPoint1);
                    data[1] = (byte) (cmdSGambleResult.nPoint2);
                    data[2] = cmdSGambleResult.byResultType == cmdSGambleResult.byPlayerChooseType
                        ? (byte) 0
                        : (byte) 1;
                    uiTemp.ShowSaiZi(cmdSGambleResult.nPlayerBet,data);
                    _gameUi.GameUIStopBackgroundSound();
                    _gameUi.GameUIPlayEffectSound(GameUIManager_12300100.EGameEffectSound._dian,
                        string.Format("{0}", data[0] + data[1]));
                    // After 1.5 s the shu sound plays when data[2] is 1 and ying when it is 0;
                    // then the history flags are refreshed.
                    vp_Timer.In(1.5f, () =>
                    {
                        if (data[2] == 1)
                        {
                            _gameUi.GameUIPlayEffectSound(GameUIManager_12300100.EGameEffectSound.shu);
                        }
                        else
                        {
                            _gameUi.GameUIPlayEffectSound(GameUIManager_12300100.EGameEffectSound.ying);
                        }
                        uiTemp.UpdateFlags(cmdSGambleResult.byHistory);

                    });
                }
               
            }
        }

        /// <summary>
        /// 进入倍数返回
        /// </summary>
        /// <param name="dataMsg"></param>
        private void CMD_S_INTO_GAMBLE(byte[] dataMsg)
        {
            if (IsMatchLength<CMD_S_Into_Gamble>(dataMsg))
            {
                // Status 0 keeps GameAuto idle while the gamble view is open.
                _gameEventStatus = 0;
                _gameUi.GameUIHideScore();
                //取消特效
                GameObject flagGo = _gameUi.GameUIGetEffectSceneFlag();

                CMD_S_Into_Gamble tempMsg = DataParse.BytesToStruct<CMD_S_Into_Gamble>(dataMsg);
                tempMsg.nPlayerMoney = CommonManager.GoldRateSToC(tempMsg.nPlayerMoney);
                tempMsg.nPlayerBet = CommonManager.GoldRateSToC(tempMsg.nPlayerBet);

                 GameUIBetRate_12300100 uiTemp = GetUIBetRate();
                // Uses the same timing as entering the bonus: hide the view and show it again
                // after 0.3 s. At 2 s the effect object is destroyed and the view is reset with
                // bet, history and the return callback. 0.2 s after that, the ready animation and
                // gamble music start.
                if (uiTemp!=null)
                {
                    UICommonHelp.SetActiveStatus(false, uiTemp.gameObject);
                    vp_Timer.In(0.3f, () => { UICommonHelp.SetActiveStatus(true, uiTemp.gameObject); });
                    vp_Timer.In(2, () =>
                    {
                        DestroyImmediate(flagGo);
                        uiTemp.ResetUI(tempMsg.nPlayerBet, tempMsg.byHistory, OnBetRateReturnCallback);
                        vp_Timer.In(0.2f,()=>
                        {
                            uiTemp.PlayAnimReady();
                            _gameUi.GameUIPlayBackgroundSound(GameUIManager_12300100.EGameBackgroundSound._bibeibgsound);
                        });
                      

                    });
                }
            }
        }

        /// <summary>
        /// 烟鸡和大小回调
        /// </summary>
        private void OnBetRateReturnCallback()
        {
            //开始调用
            CMD_C_Play_Gamble cmdCPlayGamble = new CMD_C_Play_Gamble();
            // The RETURN choice goes through the same C_PLAYGAMBLE message as a normal pick; the
            // gamble view calls this method through the callback given to ResetUI.
            cmdCPlayGamble.byPlayerChoose = (int) EBetGambleChoose.RETURN;
            SendGameData(cmdCPlayGamble, (int) ASS_GAME_TYPE.ASS_GAME_MAIN,
                (int) GAME_SUB_TYPE.C_PLAYGAMBLE);
        }

        /// <summary>
        /// 取分返回
        /// </summary>
        /// <param name="dataMsg"></param>
        private void CMD_S_GAMESCORE_RESULT(byte[] dataMsg)
        {
            // Score reply: the bet limits are replaced by the server's converted values. A
            // positive score plays the score sound, starts the rolling labels and delays the label
            // refresh by 1 s; a zero score refreshes at once.
            if (IsMatchLength<CMD_S_GameScore_Result>(dataMsg))
            {
                CMD_S_GameScore_Result cmdSGameScoreResult = DataParse.BytesToStruct<CMD_S_GameScore_Result>(dataMsg);
                cmdSGameScoreResult.nGameScore = CommonManager.GoldRateSToC(cmdSGameScoreResult.nGameScore);
                cmdSGameScoreResult.nPlayerMoney = CommonManager.GoldRateSToC(cmdSGameScoreResult.nPlayerMoney);
                cmdSGameScoreResult.nBetLimitMin = CommonManager.GoldRateSToC(cmdSGameScoreResult.nBetLimitMin);
                cmdSGameScoreResult.nBetLimitMax = CommonManager.GoldRateSToC(cmdSGameScoreResult.nBetLimitMax);
                _dataBetMin = cmdSGameScoreResult.nBetLimitMin;
                _dataBetMax = cmdSGameScoreResult.nBetLimitMax;
                _gameUi.GameUIHideScore();

                float tempTimeDelay = 0;
                Debug.Log("cmdSGameScoreResult.nProfit=" + cmdSGameScoreResult.nProfit);

                if (cmdSGameScoreResult.nGameScore > 0)
                {
                    tempTimeDelay = 1;
                    //播放得分音效
                    _gameUi.GameUIPlayCommonSound(GameUIManager_12300100.EGameCommonSound.defen);
                    _gameUi.GameUISetLblBankRoll(_dataPlayerMoney, cmdSGameScoreResult.nPlayerMoney);
                    _gameUi.GameUISetLblWinRoll(cmdSGameScoreResult.nGameScore, 0);
                }

                //动画播放完成后刷新joker，win lable
                vp_Timer.In(tempTimeDelay, () =>
                {
                    // Money takes the server value only now, after the delay, so the rolling
                    // labels start from the old figure. The win is then cleared and the labels
                    // redrawn from the current fields.
                    _dataPlayerMoney = cmdSGameScoreResult.nPlayerMoney;
                    _gameUi.GameUISetLblBank(_dataPlayerMoney);
                    _gameUi.GameUISetLblBetLine(_dataLineCount);
                    _gameUi.GameUISetLblBetScroe(_dataPlayerBet);
                    _gameUi.GameUISetLblBetAll(_dataLineCount*_dataPlayerBet);
                    _dataWinScore = 0;
                    _gameUi.GameUISetLblWin(_dataWinScore);
                    _gameUi.GameUIResetGame();
                });
                // One second after the refresh, the status becomes 1 so GameAuto can spin again,
                // and Score is enabled again. Example: with a positive score the refresh happens
                // at 1 s and the auto step at 2 s.
                vp_Timer.In(tempTimeDelay + 1, () =>
                {
                    _gameEventStatus = 1;

                    GameAuto();
                    _gameUi.GameUIEnableBtnScore(true);
                    
                });
            }
        }

        /// <summary>
        /// 游戏返回数据
        /// </summary>
        /// <param name="dataMsg"></param>
        private void CMD_S_PlayGame_Result_New(byte[] dataMsg)
        {
            // Spin result. The start music plays unless both auto flags are on. All Stop is
            // enabled, then money values are converted and bet, line count, win and money are
            // stored.
            if (IsMatchLength<CMD_S_PlayGame_Result_New>(dataMsg))
            {
                if (!_isGameAuto || !_isGameAutoQuick)
                {
                    _gameUi.GameUIPlayBackgroundSound(GameUIManager_12300100.EGameBackgroundSound.start);
                }
                _gameUi.GameUIEnableBtnAllStop(true);
                CMD_S_PlayGame_Result_New cmdSPlaygameResult =
                    DataParse.BytesToStruct<CMD_S_PlayGame_Result_New>(dataMsg);
                cmdSPlaygameResult.nPlayerBet = CommonManager.GoldRateSToC(cmdSPlaygameResult.nPlayerBet);
                CommonManager.GoldRateSToCArray(cmdSPlaygameResult.nLineWinScore);
                cmdSPlaygameResult.nPlayerMoney = CommonManager.GoldRateSToC(cmdSPlaygameResult.nPlayerMoney);
                cmdSPlaygameResult.nTotalWinScore = CommonManager.GoldRateSToC(cmdSPlaygameResult.nTotalWinScore);

                _dataWinScore = cmdSPlaygameResult.nTotalWinScore;
                _dataPlayerMoney = cmdSPlaygameResult.nPlayerMoney;
                _dataPlayerBet = cmdSPlaygameResult.nPlayerBet;
                _dataLineCount = cmdSPlaygameResult.nLineCount;
                Debuger.Log("_dataPlayerMoney=" + _dataPlayerMoney + " nPlayerBet=" + _dataPlayerBet + "_dataLineCount=" +
                            _dataLineCount);

                // The fixed arrays are cleared and refilled over their own lengths (18 win flags,
                // 90 cells, 18 scores). A reply array shorter than that makes Array.Copy throw
                // ArgumentException.
                Array.Clear(_byWinLine, 0, _byWinLine.Length);
                Array.Copy(cmdSPlaygameResult.byWinLine, _byWinLine, _byWinLine.Length);

                Array.Clear(_byLineData, 0, _byLineData.Length);
                Array.Copy(cmdSPlaygameResult.byLineData, _byLineData, _byLineData.Length);

                Array.Clear(_nLineWinScore, 0, _nLineWinScore.Length);
                Array.Copy(cmdSPlaygameResult.nLineWinScore, _nLineWinScore, _nLineWinScore.Length);
                // The 15 symbols are reordered into display order, and the sub-state decides
                // whether a bonus follows.
                TranslateSResultToCResult(cmdSPlaygameResult.byGameResult);
                _gameState = CommonHelp.GetEnumTypeByIndex<EGameState>(cmdSPlaygameResult.byGameSubStatus);
                // Only a winning spin has the stake subtracted from the shown money; a losing spin
                // shows the server figure unchanged. Example: server money 1000, bet 10, 9 lines
                // and a win show 910.
                long temp = _dataPlayerMoney - cmdSPlaygameResult.nPlayerBet*cmdSPlaygameResult.nLineCount;
                if (_dataWinScore > 0)
                {
                    _dataPlayerMoney = temp;
                }
                _gameUi.GameUISetLblBank(_dataPlayerMoney);

                // Quick auto skips the spin animation: All Stop is disabled and AllStopCallback
                // shows the result at once and continues the loop.
                if (_isGameAuto && _isGameAutoQuick)
                {
                    //快速自动游戏
                    _gameUi.GameUIEnableBtnAllStop(false);
                    AllStopCallback();
                }
                else
                {
                    _gameUi.GameUIEnableBtnAllStop(true);
                    int isBonus = _dataWinScore > 0 && _gameState == EGameState.GAMEBONUS ? 1 : 0;
                    // GameUIGamePlay gets the same data AllStopCallback uses and returns how long
                    // the spin takes. Start, Score and the gamble buttons stay disabled until that
                    // time has passed.
                    float time = _gameUi.GameUIGamePlay(isBonus, _dataPlayerMoney, _dataWinScore,
                        _dataPlayerBet*_dataLineCount, _dataCurrGameResult, GetBetLineAllScore(_nLineWinScore),
                        GetWinBetLinesInfo(_byWinLine, _byLineData).ToArray());
                    Debuger.LogTip("CMD_S_PLAYGAME_RESULT  time=" + time);

                    _gameUi.GameUIEnableBtnStart(false);
                    _gameUi.GameUIEnableBtnScore(false);
                    _gameUi.GameUIEnableBtnRate(false);
                    //延后时间，保证转盘转动停止动画播放完成

                    if (time > 0)
                    {
                        // Scheduled under _handleCMD_S_PlayGame_Result so that All Stop can cancel
                        // it. A bonus win hides the bonus view and sends C_INTO_BONUS. Otherwise
                        // the status is set, GameAuto runs and the buttons are enabled again. When
                        // time is not positive, nothing is scheduled here.
                        vp_Timer.In(time, () =>
                        {
                            if (isBonus > 0)
                            {
                                GetUIMary(false);
                                SendGameData((int) ASS_GAME_TYPE.ASS_GAME_MAIN, (int) GAME_SUB_TYPE.C_INTO_BONUS);
                            }
                            else
                            {
                                if (_dataWinScore > 0)
                                {
                                    _gameEventStatus = 2;
                                }
                                else
                                {
                                    _gameEventStatus = 1;
                                }

                                //自动
                                GameAuto();
                                
                                _gameUi.GameUIEnableBtnStart(true);
                                _gameUi.GameUIEnableBtnScore(true);
                                _gameUi.GameUIEnableBtnRate(true);

                            }
                        }, _handleCMD_S_PlayGame_Result);
                    }
                }
            }
        }

        /// <summary>
        /// 获取赢每一个线获取的奖金,只接收不为0的
        /// </summary>
        /// <param name="byWinLine"></param>
        /// <param name="byLineData"></param>
        /// <returns></returns>
        private BetterList<BetLine> GetWinBetLinesInfo(byte[] byWinLine, byte[] byLineData)
        {
            // Splits byLineData into equal slices, one per entry of byWinLine; 18 flags over 90
            // cells gives 5 cells per slice. Entries whose flag is 0 are skipped.
            int bettingLineCount = byWinLine.Length;
            int iconDataCount = byLineData.Length/bettingLineCount;
            BetterList<BetLine> winBetLines = new BetterList<BetLine>();
            for (byte i = 0; i < bettingLineCount; ++i)
            {
                byte tempWinLine = byWinLine[i];
                //计算每一行每个小格子的数据
                if (tempWinLine >= 1)
                {
                    BetLine betLineWinInfo = new BetLine();
                    betLineWinInfo.LineIndex = (byte) (i%9);

                    //作为开始位置和结束位置

                    byte startIndex = (byte) (i*iconDataCount);
                    // Slice bounds for entry i run from i×5 to i×5+4; entry 3 covers cells 15–19
                    // and entry 17 covers 85–89. All of these fit in a byte.
                    byte endIndex = (byte) ((i + 1)*iconDataCount - 1);

                    if (endIndex < byLineData.Length)
                    {
                        int indexTemp = 0;
                        // ResultIndexs has one slot per cell of the slice, and the items for this
                        // line are read from the view in cell order.
                        betLineWinInfo.ResultIndexs = new byte[5];
                        //获取指定线条上的物品数据
                        BetterList<GameUIManager_12300100.ItemData> itemsData = _gameUi.GameUIGetItemData(
                            betLineWinInfo.LineIndex, new byte[] {9, 9, 9, 9, 9});

                        for (byte j = startIndex; j <= endIndex; ++j)
                        {
                            byte betData = byLineData[j];
                            // A non-zero cell records the view's item index at that position. A
                            // zero cell records GameUIManager_12300100.ItemCount instead.
                            if (betData >= 1)
                            {
                                betLineWinInfo.ResultIndexs[indexTemp] = (byte) itemsData[indexTemp].Index;
                            }
                            else
                            {
                                betLineWinInfo.ResultIndexs[indexTemp] = GameUIManager_12300100.ItemCount;
                            }
                            indexTemp++;
                        }
                    }

                    // A flagged line is added even when its slice would run past byLineData; in
                    // that case ResultIndexs stays null.
                    winBetLines.Add(betLineWinInfo);
                }
            }
            // Sorts by line number using the difference of the two indexes; both are 0–8, so the
            // subtraction cannot overflow.
            winBetLines.Sort(delegate(BetLine a, BetLine b) { return a.LineIndex - b.LineIndex; });
            return winBetLines;
        }

        /// <summary>
        /// 是否匹配数据长度
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="dataMsg"></param>
        /// <returns></returns>
        private bool IsMatchLength<T>(byte[] dataMsg)
        {
            // Compares the message size with the struct size that DataParse reports for T. On a
            // mismatch both sizes are logged, and callers drop the message with no other reaction.
            int len = DataParse.GetStructLength<T>();
            if (len != dataMsg.Length)
            {
                Debug.LogError("len not match! clent=" + len + " server=" + dataMsg.Length);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 设置游戏状态
        /// </summary>
        /// <param name="dataMsg"></param>
        private void SetGameStation(byte[] dataMsg)
        {
            // The first byte is read before any length check, so an empty message throws
            // IndexOutOfRangeException here.
            byte bState = dataMsg[0];
            GameState tempEnum = CommonHelp.GetEnumTypeByIndex<GameState>((int)bState);
            // A mapped value at or above Byte.MaxValue counts as an unknown state. For every other
            // value the three main buttons are enabled and auto play is cancelled before the
            // switch, even when no case matches.
            if ((int) tempEnum >= Byte.MaxValue)
            {
                Debuger.LogError("bState is Error bState=" + bState);
                return;
            }
            Debuger.LogTip(bState + "=SetGameStation=" + tempEnum.ToString());
            _gameUi.GameUIEnableBtnStart( true);
            _gameUi.GameUIEnableBtnScore(true);
            _gameUi.GameUIEnableBtnRate( true);
            _gameUi.OnBtnAutoCancelCallback();
            switch (tempEnum)
            {
                case GameState.GAMESTATION_PLAY:
                    GAMESTATION_PLAY(dataMsg);
                    break;
                case GameState.GAMESTATION_BONUS:
                    //进入U盘
                    GAMESTATION_BONUS(dataMsg);
                    break;
                case GameState.GAMESTATION_GAMBLE:
                    //进入bibeng
                    GAMESTATION_GAMBLE(dataMsg);
                    break;
            }
        }



        /// <summary>
        /// 游戏状态 Bibeng
        /// </summary>
        /// <param name="dataMsg"></param>
        private void GAMESTATION_GAMBLE(byte[] dataMsg)
        {
            // Rejoining during a gamble: the view is reset with the converted gamble score and
            // history, and 0.2 s later it plays the ready animation with gamble music. Unlike
            // CMD_S_INTO_GAMBLE, there is no hide and show and no 2 s wait.
            if (IsMatchLength<GameStation_Gamble>(dataMsg))
            {
                _gameUi.GameUIHideScore();
                GameStation_Gamble tempMsg = DataParse.BytesToStruct<GameStation_Gamble>(dataMsg);
                tempMsg.nPlayerMoney = CommonManager.GoldRateSToC(tempMsg.nPlayerMoney);
                tempMsg.nPlayerGambleScore = CommonManager.GoldRateSToC(tempMsg.nPlayerGambleScore);

                GameUIBetRate_12300100 uiTemp = GetUIBetRate();
                //正式逻辑
                if (uiTemp!=null)
                {
                    uiTemp.ResetUI(tempMsg.nPlayerGambleScore,tempMsg.byHistory, OnBetRateReturnCallback);
                    vp_Timer.In(0.2f,()=>
                    {
                        uiTemp.PlayAnimReady();
                        _gameUi.GameUIPlayBackgroundSound(GameUIManager_12300100.EGameBackgroundSound._bibeibgsound);
                    });
                }
            }
        }

        /// <summary>
        /// 游戏状态 JKPOT
        /// </summary>
        /// <param name="dataMsg"></param>
        private void GAMESTATION_BONUS(byte[] dataMsg)
        {
            // Rejoining during a bonus: the view is filled from the converted state. Then
            // C_BONUS_TAKESCORE is sent when no count remains, or C_BONUS_READY to continue.
            if (IsMatchLength<GameStation_Bonus>(dataMsg))
            {
                _gameUi.GameUIHideScore();
                GameStation_Bonus cmdSGameStationBonus = DataParse.BytesToStruct<GameStation_Bonus>(dataMsg);
                cmdSGameStationBonus.nPlayerMoney = CommonManager.GoldRateSToC(cmdSGameStationBonus.nPlayerMoney);
                cmdSGameStationBonus.nPlayerBonusWin = CommonManager.GoldRateSToC(cmdSGameStationBonus.nPlayerBonusWin);
                cmdSGameStationBonus.nPlayerTotalBet = CommonManager.GoldRateSToC(cmdSGameStationBonus.nPlayerTotalBet);
                //直接弹出JKPOT
                GameUIMary_12300100 tempUIMary = GetUIMary();
                if (tempUIMary != null)
                {
                    tempUIMary.ResetUI(cmdSGameStationBonus.nPlayerMoney, cmdSGameStationBonus.nPlayerBonusWin,
                        cmdSGameStationBonus.nPlayerTotalBet, cmdSGameStationBonus.nRemianCount,
                        cmdSGameStationBonus.byPositionItem, cmdSGameStationBonus.nItemMultiply,
                        cmdSGameStationBonus.nSameIconMultiply);

                    if (cmdSGameStationBonus.nRemianCount <= 0)
                    {
                        //玩法结束
                        SendGameData((int) ASS_GAME_TYPE.ASS_GAME_MAIN, (int) GAME_SUB_TYPE.C_BONUS_TAKESCORE);
                        Debug.Log("================刚进游戏，小玛丽就结束了。。。");
                    }
                    else
                    {
                        //开始调用
                        SendGameData((int) ASS_GAME_TYPE.ASS_GAME_MAIN, (int) GAME_SUB_TYPE.C_BONUS_READY);
                    }
                }
            }
        }

        /// <summary>
        /// 游戏状态 play
        /// </summary>
        /// <param name="dataMsg"></param>
        private void GAMESTATION_PLAY(byte[] dataMsg)
        {
            if (IsMatchLength<GameStation_Play>(dataMsg))
            {
                // Scene state for normal play. It converts money, win and bet limits, restores
                // line count, money, win and the symbols, and then chooses a bet that fits the
                // player's money.
                GameStation_Play cmdSGameStationPlay = DataParse.BytesToStruct<GameStation_Play>(dataMsg);
                cmdSGameStationPlay.nPlayerMoney = CommonManager.GoldRateSToC(cmdSGameStationPlay.nPlayerMoney);
                cmdSGameStationPlay.nWinScore = CommonManager.GoldRateSToC(cmdSGameStationPlay.nWinScore);
                cmdSGameStationPlay.nBetMinLimit = CommonManager.GoldRateSToC(cmdSGameStationPlay.nBetMinLimit);
                cmdSGameStationPlay.nBetMaxLimit = CommonManager.GoldRateSToC(cmdSGameStationPlay.nBetMaxLimit);
                _gameState = CommonHelp.GetEnumTypeByIndex<EGameState>(cmdSGameStationPlay.bySubGameStation);
                _dataLineCount = cmdSGameStationPlay.nBetLineCount;
                _dataPlayerMoney = cmdSGameStationPlay.nPlayerMoney;
                _dataWinScore = cmdSGameStationPlay.nWinScore;
                TranslateSResultToCResult(cmdSGameStationPlay.byGameResult);
                _dataLineMin = 1;

                //现在只有9条线
                _dataLineMax = Mathf.Min(9, _dataLineCount);
                // The minimum bet is at least 1. The bet ceiling is money split over _dataLineMax
                // lines (the restored count, capped at 9), capped at the server maximum, which is
                // also kept in _dataBetServerMax for later clamping.
                _dataBetMin = Mathf.Max(1, cmdSGameStationPlay.nBetMinLimit);
                _dataBetMax = (int)Mathf.Min(_dataPlayerMoney / _dataLineMax, cmdSGameStationPlay.nBetMaxLimit);
                _dataBetServerMax = cmdSGameStationPlay.nBetMaxLimit;

                // Below the minimum total the bet is the minimum; between the minimum and maximum
                // totals it is money split evenly over the lines; above that it is the ceiling.
                // Example: 9 lines, min 1, server max 100, money 90: ceiling 10, totals 9 and 90,
                // so the bet is 90 / 9 = 10.
                int tempTotalBetMin = _dataLineMax*_dataBetMin;
                int tempTotalBetMax = _dataLineMax * _dataBetMax;
                if (_dataPlayerMoney < tempTotalBetMin)
                {
                    _dataPlayerBet = _dataBetMin;
                }
                else if (_dataPlayerMoney >= tempTotalBetMin && _dataPlayerMoney <= tempTotalBetMax)
                {
                    _dataPlayerBet = (int) (_dataPlayerMoney/_dataLineMax);
                }
                else
                {
                    _dataPlayerBet = _dataBetMax;
                }
                // The labels use _dataLineMax, which equals the restored line count whenever that
                // count is 9 or less.
                _gameUi.GameUISetLblBetLine(_dataLineMax);
                _gameUi.GameUISetLblBetScroe(_dataPlayerBet);
                _gameUi.GameUISetLblBetAll(_dataLineMax*_dataPlayerBet);
                _gameUi.SetAllResult(false, _dataCurrGameResult);
                _gameUi.GameUISetLblBank(_dataPlayerMoney);
                _gameUi.GameUISetLblWin(_dataWinScore);
                _gameUi.GameUIResetGame();
                
                // A pending win makes Score the next auto step (2); otherwise it is Start (1).
                if (cmdSGameStationPlay.nWinScore > 0)
                {
                    _gameEventStatus = 2;
                }
                else
                {
                    _gameEventStatus = 1;
                }
                Debuger.LogTip("=========GAME_STATE_PLAY=" + _gameState.ToString());

                // UpdateGameStatusByMoney switches auto play off, so rejoining a table does not
                // resume auto.
                UpdateGameStatusByMoney(_dataPlayerMoney >= (_dataLineCount*_dataPlayerBet));
              
                // GAMEPLAY runs the view's init only on the first scene message. GAMEBONUS lays
                // out the buttons for the pending win and asks to enter the bonus after 1 s.
                // GAMEGAMBLE restores the win labels and the gamble and Score buttons.
                switch (_gameState)
                {
                    case EGameState.GAMEPLAY:
                        
                        if (_isInitGame)
                        {
                            _gameUi.GameUIGameInit();
                        }
                        break;
                    case EGameState.GAMEBONUS:
                        UpdateGameUIBtnFuns(_dataPlayerMoney, _dataWinScore);

                        vp_Timer.In(1, () => SendGameData((int)ASS_GAME_TYPE.ASS_GAME_MAIN, (int)GAME_SUB_TYPE.C_INTO_BONUS));
                        break;
                    case EGameState.GAMEGAMBLE:
                        //发送比倍按钮
                        UpdateGameUILblInfos(_dataPlayerMoney, _dataWinScore);
                        UpdateGameUIBtnFuns(_dataPlayerMoney, _dataWinScore);
                        break;
                }
                // Cleared after the first scene message, whatever its sub-state.
                _isInitGame = false;
            }
        }

        /// <summary>
        /// 弹出帮助
        /// </summary>
        /// <returns></returns>
        private GameUIHelp_12300100 GetUIHelp(bool isShow = true)
        {
            // The panel is fetched from the view on first use and cached, and isShow sets its
            // active state on every call. After RemoveUIHelp, Unity makes the destroyed field
            // compare equal to null, so the next call fetches it again.
            if (_helpUi == null)
            {
                GameObject tempGo = _gameUi.GameUIGetGameHelp();
                if (tempGo != null)
                {
                    _helpUi = tempGo.GetComponent<GameUIHelp_12300100>();
                }
            }
            if (_helpUi != null)
            {
                UICommonHelp.SetActiveStatus(isShow, _helpUi.gameObject);
            }
            return _helpUi;
        }

        /// <summary>
        /// 移除帮助界面
        /// </summary>
        private void RemoveUIHelp()
        {
            // Destroys the panel at once. The field is not set to null, but Unity's null check
            // treats it as null from then on.
            if (_helpUi != null)
            {
                DestroyImmediate(_helpUi.gameObject);
            }
        }

        /// <summary>
        /// 获取银行游戏
        /// </summary>
        /// <param name="isShow"></param>
        /// <returns></returns>
        private GameUIBank_12300100 GetUIBank(bool isShow = true)
        {
            // Uses the same fetch-cache-show pattern as GetUIHelp. OnMoneyRefreshCallback
            // refreshes this panel when it exists.
            if (_bankUi == null)
            {
                GameObject tempGo = _gameUi.GameUIGetGameBank();
                if (tempGo != null)
                {
                    _bankUi = tempGo.GetComponent<GameUIBank_12300100>();
                }
            }
            if (_bankUi != null)
            {
                UICommonHelp.SetActiveStatus(isShow, _bankUi.gameObject);
            }
            return _bankUi;
        }

        /// <summary>
        /// 移除游戏银行界面
        /// </summary>
        private void RemoveUIBank()
        {
            if (_bankUi != null)
            {
                DestroyImmediate(_bankUi.gameObject);
            }
        }

        /// <summary>
        /// 获取系统设置界面
        /// </summary>
        /// <param name="isShow"></param>
        /// <returns></returns>
        private UIGameSet GetUISet(bool isShow = true)
        {
            // Uses the same pattern for the settings panel, which GetUIMary destroys on entering
            // the bonus view.
            if (_setUi == null)
            {
                GameObject tempGo = _gameUi.GameUIGetGameSet();
                if (tempGo != null)
                {
                    _setUi = tempGo.GetComponent<UIGameSet>();
                }
            }
            if (_setUi != null)
            {
                UICommonHelp.SetActiveStatus(isShow, _setUi.gameObject);
            }
            return _setUi;
        }

        /// <summary>
        /// 移除系统设置界面
        /// </summary>
        private void RemoveUISet()
        {
            if (_setUi != null)
            {
                DestroyImmediate(_setUi.gameObject);
            }
        }

        /// <summary>
        /// 获取比倍界面
        /// </summary>
        /// <param name="isShow"></param>
        /// <returns></returns>
        private GameUIBetRate_12300100 GetUIBetRate(bool isShow = true)
        {
            // Uses the same pattern for the gamble view. The gamble buttons call it with false to
            // hide the view until the server answers.
            if (_betRateUi == null)
            {
                GameObject tempGo = _gameUi.GameUIGetGameDaxiao();
                if (tempGo != null)
                {
                    _betRateUi = tempGo.GetComponent<GameUIBetRate_12300100>();
                }
            }
            if (_betRateUi != null)
            {
                UICommonHelp.SetActiveStatus(isShow, _betRateUi.gameObject);
            }
            return _betRateUi;
        }

        /// <summary>
        /// 获取小玛丽界面，同时移除其他 界面 
        /// </summary>
        /// <param name="isShow"></param>
        /// <returns></returns>
        private GameUIMary_12300100 GetUIMary(bool isShow = true)
        {
            // Destroys the settings, bank and help panels before returning the bonus view, so none
            // of them stays open during the bonus round.
            RemoveUISet();
            RemoveUIBank();
            RemoveUIHelp();

            if (_maryUi == null)
            {
                GameObject tempGo = _gameUi.GameUIGetGameMary();
                if (tempGo != null)
                {
                    _maryUi = tempGo.GetComponent<GameUIMary_12300100>();
                }
            }
            if (_maryUi != null)
            {
                UICommonHelp.SetActiveStatus(isShow, _maryUi.gameObject);
            }
            return _maryUi;
        }

        /// <summary>
        /// 获取加载UI界面
        /// </summary>
        /// <param name="isShow"></param>
        /// <returns></returns>
        private GameUILoading_12300100 GetUILoading(bool isShow = true)
        {
            // Each call starts PlayLoading with OnLoadingFinishCallback and the arguments as
            // given. When it finishes the panel is destroyed, so a later call would fetch it
            // again.
            if (_loadingUi == null)
            {
                GameObject tempGo = _gameUi.GameUIGetGameLoading();
                if (tempGo != null)
                {
                    _loadingUi = tempGo.GetComponent<GameUILoading_12300100>();
                }
            }
            if (_loadingUi != null)
            {
                UICommonHelp.SetActiveStatus(isShow, _loadingUi.gameObject);
                
                _loadingUi.PlayLoading(OnLoadingFinishCallback, 1f, 100);

            }
            return _loadingUi;
        }

        /// <summary>
        /// 加载UI界面加载完成
        /// </summary>
        private void OnLoadingFinishCallback()
        {
            if (_loadingUi != null)
            {
                DestroyImmediate(_loadingUi.gameObject);
            }
        }

        /// <summary>
        /// 更新游戏UI lbl显示
        /// </summary>
        /// <param name="money"></param>
        /// <param name="winScore"></param>
        private void UpdateGameUILblInfos(long money, int winScore)
        {
            // Bank and win labels always update; the score display appears only for a positive
            // win.
            _gameUi.GameUISetLblBank(money);
            _gameUi.GameUISetLblWin(winScore);
            if (winScore>0)
            {
                _gameUi.GameUIShowScore(winScore);
            }
            else
            {
                _gameUi.GameUIHideScore();
            }
        }

        /// <summary>
        /// 更新游戏UI button 显示
        /// </summary>
        /// <param name="money"></param>
        /// <param name="winScore"></param>
        /// <param name="isGamePlaying"></param>
        private void UpdateGameUIBtnFuns(long money, int winScore, bool isGamePlaying = false)
        {
            // With a pending win the four bet and line buttons are disabled, Start is hidden and
            // Score is shown. With no win it is the reverse.
            if (winScore > 0)
            {
                _gameUi.GameUISetBetLineMinusStatus(false);
                _gameUi.GameUISetBetLineAddStatus(false);
                _gameUi.GameUISetBetScoreMinusStatus(false);
                _gameUi.GameUISetBetScoreAddStatus(false);
            }
            else
            {
                _gameUi.GameUISetBetLineMinusStatus(true);
                _gameUi.GameUISetBetLineAddStatus(true);
                _gameUi.GameUISetBetScoreMinusStatus(true);
                _gameUi.GameUISetBetScoreAddStatus(true);


            }
            // Each gamble button is enabled when there is a win and money covers that multiple of
            // it. Example: win 100, money 150: 0.5 (50) and 1.0 (100) are on, 2.0 (200) is off.
            if (winScore>0&& money>=winScore*0.5f)
            {
                _gameUi.GameUISetBtnRate0_5Status(true);
            }
            else
            {
                _gameUi.GameUISetBtnRate0_5Status(false);
            }
            if (winScore > 0 && money >= winScore *1f)
            {
                _gameUi.GameUISetBtnRate1_0Status(true);
            }
            else
            {
                _gameUi.GameUISetBtnRate1_0Status(false);
            }
            if (winScore > 0 && money >= winScore *2f)
            {
                _gameUi.GameUISetBtnRate2_0Status(true);
            }
            else
            {
                _gameUi.GameUISetBtnRate2_0Status(false);
            }
            
            if (winScore > 0 )
            {
                _gameUi.GameUIHideBtnStart();
            }
            else
            {
                _gameUi.GameUIShowBtnStart();
            }


            // All Stop is shown only when StartCallback passes isGamePlaying true; every other
            // caller hides it.
            if (isGamePlaying)
            {
                _gameUi.GameUIShowBtnAllStop();
            }
            else
            {
                _gameUi.GameUIHideBtnAllStop();
            }
            if (winScore > 0)
            {
                _gameUi.GameUIShowBtnScore();
            }
            else
            {
                _gameUi.GameUIHideBtnScore();
            }


		}

        #region 游戏结果跟客户端颜色结果对应关系

        /// <summary>
        /// 服务器结果转换为客户端显示顺序
        /// </summary>
        /// <param name="serverResult"></param>
        private void TranslateSResultToCResult(byte[] serverResult)
        {
            // The target is cleared first, so a server array of the wrong length leaves all 15
            // cells at 0.
            Array.Clear(_dataCurrGameResult, 0, _dataCurrGameResult.Length);
            if (serverResult.Length == _dataCurrGameResult.Length)
            {
                // Client cell c takes server cell (c mod 3) × 5 + c / 3, turning three runs of
                // five into five groups of three. Example: client 4 → server 1×5+1 = 6, and client
                // 14 → 2×5+4 = 14. A 0 symbol is shown as 1.
                _dataCurrGameResult[0] = serverResult[0] <= 0 ? (byte) 1 : serverResult[0];
                _dataCurrGameResult[1] = serverResult[5] <= 0 ? (byte) 1 : serverResult[5];
                _dataCurrGameResult[2] = serverResult[10] <= 0 ? (byte) 1 : serverResult[10];
                _dataCurrGameResult[3] = serverResult[1] <= 0 ? (byte) 1 : serverResult[1];
                _dataCurrGameResult[4] = serverResult[6] <= 0 ? (byte) 1 : serverResult[6];
                _dataCurrGameResult[5] = serverResult[11] <= 0 ? (byte) 1 : serverResult[11];
                _dataCurrGameResult[6] = serverResult[2] <= 0 ? (byte) 1 : serverResult[2];
                _dataCurrGameResult[7] = serverResult[7] <= 0 ? (byte) 1 : serverResult[7];
                _dataCurrGameResult[8] = serverResult[12] <= 0 ? (byte) 1 : serverResult[12];
                _dataCurrGameResult[9] = serverResult[3] <= 0 ? (byte) 1 : serverResult[3];
                _dataCurrGameResult[10] = serverResult[8] <= 0 ? (byte) 1 : serverResult[8];
                _dataCurrGameResult[11] = serverResult[13] <= 0 ? (byte) 1 : serverResult[13];
                _dataCurrGameResult[12] = serverResult[4] <= 0 ? (byte) 1 : serverResult[4];
                _dataCurrGameResult[13] = serverResult[9] <= 0 ? (byte) 1 : serverResult[9];
                _dataCurrGameResult[14] = serverResult[14] <= 0 ? (byte) 1 : serverResult[14];
            }
        }

        #endregion

        /// <summary>
        /// 获取每个连线的奖励
        /// </summary>
        /// <param name="lineWinScore"></param>
        /// <returns></returns>
        private BetterList<int> GetBetLineAllScore(int[] lineWinScore)
        {
            BetterList<int> allScores = new BetterList<int>();

            // For each positive entry, sums that entry and every entry before it, so the list
            // holds running totals at winning positions only. Example: {0, 20, 0, 30} gives [20,
            // 50].
            for (int i = 0; i < lineWinScore.Length; ++i)
            {
                int temp = lineWinScore[i];
                if (temp > 0)
                {
                    int nAll = 0;
                    //往左边累计
                    for (int j = i; j >= 0; --j)
                    {
                       int nTempData= lineWinScore[j];
                        nAll +=nTempData;
                    }
                    allScores.Add(nAll);
                }
            }

            return allScores;
        }
        /// <summary>
        /// 根据玩家游戏币是否足够刷新游戏自动事件
        /// </summary>
        private void UpdateGameStatusByMoney(bool isEnough)
        {
            // Ends auto play whatever isEnough is; isEnough only decides whether Start is enabled.
            _isGameAutoQuick = false;
            _isGameAuto = false;
            _gameUi.GameUIUpdateAutoStatus(false);
            if (isEnough)
            {
                _gameUi.GameUIEnableBtnStart(true);
            }
            else
            {
                _gameUi.GameUIEnableBtnStart(false);
            }

        }

        #endregion

        #region 父类虚方法相关逻辑

        /// <summary>
        /// 刷新玩家信息
        /// </summary>
        /// <param name="userInfo"></param>
        public override void Action_RefleshUserInfo(SUserBaseInfo userInfo)
        {
            Debuger.Log("刷新玩家身上的金币等信息！");
            // Copies six money and account fields into MyUserInfo; its other fields stay
            // unchanged.
            MyUserInfo.iExperience = userInfo.iExperience;
            MyUserInfo.iMoney = userInfo.iMoney;
            MyUserInfo.iBank = userInfo.iBank;
            MyUserInfo.iTreasure = userInfo.iTreasure;
            MyUserInfo.iMatchTicket = userInfo.iMatchTicket;
            MyUserInfo.iExchangeBill = userInfo.iExchangeBill;
        }

        /// <summary>
        /// 用户金币不足离开
        /// </summary>
        public override void Action_NoMoneyTickRoom()
        {
            Debuger.Log("游戏币不足，踢出房间");
            GameBase_QuitGame();
        }

        /// <summary>
        /// 用户金币少于30
        /// </summary>
        public override void Action_NO_MONEY_NOTI_GAME()
        {
            Debuger.Log("游戏币不足");
            // Shows a message box whose callback quits the game.
            ShowBoxMsg("你身上的游戏币不足！", GameBase_QuitGame);
        }

        /// <summary>
        /// 玩家离开桌子
        /// </summary>
        /// <param name="userInfo"></param>
        public override void Action_UserLeft(SUserBaseInfo userInfo)
        {
            Debuger.Log("玩家离开桌子");
            // Clears that player's seat slot, then quits the game for this client too.
            int direction = GetPlayerDirectionView(userInfo.iDeskStation);
            UserInfos[direction] = null;
            GameBase_QuitGame();
        }

        /// <summary>
        /// 重新色设置背景音乐的声音
        /// </summary>
        public override void Action_ResetBGVolume()
        {
            Debuger.Log("重新色设置背景音乐的声音");
            // Only checks that the UI manager singleton exists; no volume changes here.
            if (MonoSingleton<BaseGameUIManager>.Instance != null)
            {
            }
        }

        /// <summary>
        /// 退出游戏
        /// </summary>
        public override void Action_LeftGame()
        {
            Debuger.Log("退出游戏");
            GameBase_QuitGame();
        }

        /// <summary>
        /// 玩家坐下
        /// </summary>
        /// <param name="userInfo"></param>
        public override void Action_UserSit(SUserBaseInfo userInfo)
        {
            // Stores the seated player in the slot relative to this client's seat. Only when it is
            // this client does it send message 150, 1, the same one EnterGame sends.
            int direction = GetPlayerDirectionView(userInfo.iDeskStation);
            Debuger.Log("玩家坐下！！！！ szNickName:" + userInfo.szNickName +
                "  uiUserID:" + userInfo.uiUserID + "  direction:" + direction+"  userInfo.iDeskStation:"+ userInfo.iDeskStation);
            UserInfos[direction] = userInfo;
            if (userInfo.uiUserID == MyUserInfo.uiUserID)
            {
                
                Debug.Log("玩家坐下！！！！ 2222222222");
                //同意游戏
                SendGameData(150, 1);
            }

        }

        /// <summary>
        /// 进入游戏
        /// </summary>
        /// <param name="msgpaa"></param>
        /// <param name="DeskUsers"></param>
        public override void EnterGame(CRspEnterGameMsgPara msgpaa, SUserBaseInfo[] DeskUsers)
        {
            // Refreshes the shared User info, then uses that object as MyUserInfo and fills in
            // user id, desk, seat and room from the enter message. The seat must be set before
            // GetPlayerDirectionView, which measures from it.
            Action_RefleshUserInfo(TSingleton<User>.Instance.UserInfo);
            //获取我得信息
            MyUserInfo = TSingleton<User>.Instance.UserInfo;
            MyUserInfo.uiUserID = (int)msgpaa.m_unUin;
            MyUserInfo.iDeskNO = msgpaa.m_usDeskIndex;
            MyUserInfo.iDeskStation = msgpaa.m_usDeskStation;
            MyUserInfo.iRoomID = msgpaa.m_usRoomID;

            int direction = GetPlayerDirectionView(MyUserInfo.iDeskStation);
            Debug.Log("玩家坐下！！！！ szNickName:" + MyUserInfo.szNickName);

            UserInfos[direction] = MyUserInfo;

            //同意游戏
            SendGameData(150, 1);


        }

        /// <summary>
        /// 玩家断线
        /// </summary>
        public override void Action_UserCut(int deskStation)
        {
            // Only logs the disconnect; no game state changes.
            Debuger.Log("玩家断线了！！");
        }

        #endregion

        #region 父类虚方法相关逻辑但不常用

        /// <summary>
        /// 排队倒计时
        /// </summary>
        public void Action_Requeue()
        {
            // These queue, level, agree and chat handlers only log.
            Debuger.Log(" 人数过少，重新排队");
        }


        /// <summary>
        /// 更新用户经验和等级
        /// </summary>
        /// <param name="updateExpLevelInfo"></param>
        public void Action_UpateExpLevel(MSG_GR_UpdateLevel updateExpLevelInfo)
        {
            Debuger.Log("更新经验等级");
        }

        /// <summary>
        /// 用户同意游戏，MSG_GR_R_UserAgree_SIZE
        /// </summary>
        public void Action_UserAgree(MSG_GR_R_UserAgree msg)
        {
            Debug.Log("游戏同意, DeskNO: " + msg.bDeskNO + " DeskStation: " + msg.bDeskStation + " AgreeGame: " + msg.bAgreeGame);
        }

        /// <summary>
        /// 用户进入队列返回
        /// </summary>
        public void Action_Join_Queue()
        {
            Debuger.Log("用户排队返回");
        }

        #endregion

        #region 聊天相关
        /// <summary>
        /// 普通聊天，MSG_GR_SR_NormalTalk_SIZE
        /// </summary>
        public void Action_NormalChat(MSG_GR_RS_NormalTalk talkMsg)
        {
		    Debuger.Log("普通聊天！！");
		}
        #endregion

        #region 游戏中需要使用

        /// <summary>
        /// 检查是否可以下注
        /// </summary>
        /// <param name="money"></param>
        public override void CheckBankMoney(int money)
        {
            // Only logs the amount; no bank or bet check happens here.
            Debuger.Log("CheckBankMoney " + money);
        }

        /// <summary>
        /// 获取玩家方向方位
        /// </summary>
        /// <param name="deskIndex"></param>
        /// <returns></returns>
        public int GetPlayerDirectionView(int deskIndex)
        {
            // Gives the seat offset from this client's seat, wrapped by the table size when
            // negative. Example: seat 1, own seat 3, 5 seats: 1 − 3 = −2 → 5 − 2 = 3.
            int direction = deskIndex - MyUserInfo.iDeskStation;
            if (direction < 0)
            {
                //负数  5+ （-1）
                return (int)GameManager.Instance.CurrentRoomInfo.uDeskPeople + direction;
            }
            return direction;
        }
        #endregion

        /// <summary>
        /// 游戏状态
        /// </summary>
        public enum EGameState : byte
        {
            /// <summary>
            /// 游戏中
            /// </summary>
            GAMEPLAY = 1,

            /// <summary>
            /// JKPOT
            /// </summary>
            GAMEBONUS = 2,

            /// <summary>
            /// 比倍
            /// </summary>
            GAMEGAMBLE = 3,
        }
    }
}
