/*
 * Runs the client side of a three-seat card game with a landlord, bidding, bombs, a card change
 * and bonus and gamble rounds after a hand. HandleData receives server messages and dispatches
 * each by its assistant id to a handler. Each handler checks the payload length, parses a struct,
 * converts money fields with GoldRateSToC, updates shared state and then drives
 * GameUIManager_10003100. The shared state is the seat hands in _userCard, the cards on the table
 * in _bigCards/_bigCardCount, the landlord and turn seats, and the cached back cards. Button
 * events registered in Start come back as callbacks that build and send client messages. Timed
 * steps are chained through string-named Invoke calls that read fields saved by the handler that
 * scheduled them, so each message field must be stored before its Invoke is scheduled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using TorriZa_10003100;

namespace _10003100
{
	/// <summary>
	/// Scene component that holds all per-hand state. Instance finds it lazily, InitGameData resets
	/// it at each new deal, and OnGameScene rebuilds it after a reconnect.
	/// </summary>
	public class GameManager_10003100 : GameBase
	{
		#region 游戏成员变量

		#region 游戏基本变量
		/// <summary>
		/// Set once in Start by casting the shared UI singleton. Nearly every method dereferences
		/// it without a check, so they all rely on Start having succeeded.
		/// </summary>
		private GameUIManager_10003100 _gameUi;

		/// <summary>
		/// Backing cache for Instance. It stays null until the first successful scene lookup.
		/// </summary>
		private static GameManager_10003100 _myInstance = null;

		/// <summary>
		/// 当前牌的数量，用于比牌
		/// </summary>
		private byte _bigCardCount = 0;
		/// <summary>
		/// 当前出牌玩家ID
		/// </summary>
		private byte _nowOutedCardPeople = 0;
		/// <summary>
		/// 下一家出牌玩家ID
		/// </summary>
		private byte _nextOutCardPeople = 0;
		/// <summary>
		/// 当前最大牌玩家
		/// </summary>
		private byte _bigOutCardStation = 0;
		/// <summary>
		/// 地主ID
		/// </summary>
		private byte _landLordIndex = 0;
		/// <summary>
		/// 首个出牌的为地主
		/// </summary>
		private bool _landLordFirst = false;
		/// <summary>
		/// 发牌进度
		/// </summary>
		private int _sendCardIndex = 0;
		/// <summary>
		/// 是否开始出牌
		/// </summary>
		private bool _isBeginPlay = false;
		/// <summary>
		/// 是否开始游戏
		/// </summary>
		private bool _isGameBegin = false;
		/// <summary>
		/// 是否是新一轮的开始
		/// </summary>
		private bool _byNewRound = false;
		/// <summary>
		/// 当前牌的提示
		/// </summary>
		private int _currentTipCardsIndex = 0;

		//游戏变量	
		[HideInInspector]
		public GAME_STATE CurrentGameState;

		/// <summary>
		/// /是否可以开始
		/// </summary>
		private bool _isCanStart = false;
		/// <summary>
		/// 是否可以退出
		/// </summary>
		private bool _isCanExit = false;
		/// <summary>
		/// 下注结果中的游戏结果
		/// </summary>
		private CMD_S_Player_Gamble_Result gambleResultTemp;
		/// <summary>
		/// 缓存游戏结束回来的消息数据
		/// </summary>
		private CMD_S_Game_End msgGameFinish;
		/// <summary>
		/// 正在炸弹的玩家序号
		/// </summary>
		private byte _currBombPlayerIndex = 0;
		/// <summary>
		/// 通知警报玩家牌的数量
		/// </summary>
		private CMD_S_Cards_Num_Warning cmdSCardsNumWarning;
		/// <summary>
		/// 换牌结果
		/// </summary>
		private CMD_S_Change_Card_Result _tempDataCardResult; 
		#endregion

		#region 玩家牌数据
		/// <summary>
		/// 玩家牌数据
		/// </summary>
		private UserCardInfo _userCard = new UserCardInfo(0);
		/// <summary>
		/// 底牌（用来换牌）
		/// </summary>
		private byte[] _cacheDataBackCards = new byte[3];//消息缓存
		/// <summary>
		/// Position of each back card inside the landlord's hand, copied from the back-card
		/// message. Entries of -1 are skipped when the back cards are written into another seat's
		/// hidden hand.
		/// </summary>
		private int[] _cacheDataBackCardsIndex = new int[3];
		/// <summary>
		/// Number of back cards. It starts at 3, is overwritten from nBackCardCount, and is added
		/// to the landlord's CardNum when the back cards are handed over.
		/// </summary>
		private byte _countBackCard = 3;
		/// <summary>
		/// 记录超时的玩家,超时会自动出牌
		/// </summary>
		private bool[] _isAutoOutCard = new bool[3] { false, false, false };
		/// <summary>
		/// 当前桌上出的牌
		/// </summary>
		private byte[] _bigCards = new byte[20];//当前牌 
		/// <summary>
		/// 当前玩家牌的提示组（“提示”点击一次，移动到下一组）
		/// </summary>
		public List<CardList> TipCardsList = new List<CardList>();
		#endregion

		#region 游戏当前状态信息
		/// <summary>
		/// 额外游戏状态，1.加倍游戏2。炸弹王炸3。炸弹王炸满贯
		/// </summary>
		private byte _byExtralGameInfo = 3;
		#endregion

		#endregion

		#region 游戏配置常量
		public const int TimeBegin = 10;
		public const int TimeAutoPutCard = 1;
		/// <summary>
		/// Besides being a time value, this constant 20 sets the length of almost every scratch
		/// card buffer in this class and is the upper bound of the per-point count arrays in the
		/// tip logic, so changing it resizes those buffers too.
		/// </summary>
		public const int TimeWaitToLeave = 20;
		public const int TimeJiaBei = 3;
		public const int TimeChuoZhuo = 30;
		public const int TimeRubLandLord = 5;
		/// <summary>
		/// 底牌升起的延时
		/// </summary>
		public const float TimeInvokeSetHandCardUp = 0.15f;
		/// <summary>
		/// 底牌降下的延时
		/// </summary>
		public const float TimeInvokeSetHandCardDown = 3.5f;
		public const byte CountSuprise = 9;
		/// <summary>
		/// 叫地主的时间
		/// </summary>
		public static int TimeCallLandlord = 5;
		/// <summary>
		/// 思考出牌的时间
		/// </summary>
		public static int TimeThinkPutCard = 15;
		/// <summary>
		/// 不能出牌时，最后一个出牌人出牌后到下一个玩家显示 “不要” 的时间间隔
		/// </summary>
		public static int TimeCantPutCard = 2;
		/// <summary>
		/// 换牌时间
		/// </summary>
		public static int TimeThinkChangeCard = 20;
		/// <summary>
		/// 动画：发牌加速
		/// </summary>
		private int speedAnimSendCard = 2;
		#endregion

		#region 游戏基本函数
		/// <summary>
		/// Lazy scene lookup. If no GameManager_10003100 exists, FindObjectOfType returns null,
		/// nothing is cached, and every later access searches the scene again.
		/// </summary>
		public static GameManager_10003100 Instance
		{
			get
			{
				if (_myInstance == null)
				{
					// The result is cast with as, so an object of another type would also leave
					// the cache null.
					_myInstance = GameObject.FindObjectOfType(typeof(GameManager_10003100)) as GameManager_10003100;
				}
				return _myInstance;
			}
		}

		/// <summary>
		/// 当前玩家是否可以出当前选择的牌
		/// 也就是当前选择的牌是否是最大的
		/// </summary>
		public bool IsCurrUpCardsCanOut
		{
			// Reads the cards the local seat (0) currently has raised and asks CanOutCard whether
			// they may be played against the table.
			get
			{
				byte[] bUpCardList = _gameUi.GameUIGetHandCardUp(0).ToArray();
				int iUpCardCount = bUpCardList.Length;

				// An empty selection short-circuits to false, so CanOutCard never sees a zero
				// count.
				if (iUpCardCount > 0 && CanOutCard(bUpCardList, ref iUpCardCount))
				{
					return true;
				}
				return false;
			}
		}
		/// <summary>
		/// 当前是否可以出牌，通过 当前牌 和 自己身上剩余的牌是否能够比较大小进行判断
		/// 当前牌在_bigCards
		/// </summary>
		public bool IsCurrCanPutCard
		{
			get
			{
				// Asks AutoOutCard whether any play exists from the local hand against _bigCards.
				// The 45-byte buffer receives the suggested cards. Only the returned count matters
				// here, and any count above zero means a play exists.
				byte[] byCardArray = new byte[45];
				int nCardCount = 0;
				// The last argument is true when the table is empty, meaning a free lead. In that
				// case any non-empty hand should produce a play.
				CardLogic_10003100.AutoOutCard(_userCard.Card[0].data, _userCard.CardNum[0], _bigCards, _bigCardCount, byCardArray, ref nCardCount, (_bigCardCount == 0));
				if (nCardCount > 0)
				{
					return true;
				}

				return false;
			}
		}
		#endregion

		/// <summary>
		/// Unity start-up: resolves the UI, initialises it, registers every button event, and only
		/// then raises _isCanStart, which releases the DelayEnterGame coroutine.
		/// </summary>
		void Start()
		{
			// The base UI singleton must really be a GameUIManager_10003100, otherwise the cast
			// yields null.
			_gameUi = BaseGameUIManager_10003100.Instance as GameUIManager_10003100;
			// On failure, Start returns before any event is registered and before _isCanStart is
			// set. DelayEnterGame then keeps waiting, and the agree message is never sent.
			if (_gameUi == null)
			{
				Debug.LogError("界面GameUIManager.Instance 不能转换为 GameUIManager");
				return;
			} 

			_gameUi.InitUI();
			_gameUi.ResetUI();

			// Each Set binds a UI event id to a handler. Events raised before this point have no
			// handler.
			EventManager_10003100.Instance.Set(GameLogicEvent.GameSet, GameSetCallback);
			EventManager_10003100.Instance.Set(GameLogicEvent.GameQuit, GameQuitCallback);
			EventManager_10003100.Instance.Set(GameLogicEvent.PutCard, PutCardCallback);
			EventManager_10003100.Instance.Set(GameLogicEvent.PassClick, PassCallbackClick);
			EventManager_10003100.Instance.Set(GameLogicEvent.RateCall, RateCallback);
			EventManager_10003100.Instance.Set(GameLogicEvent.Advise, AdviseCallback);
			EventManager_10003100.Instance.Set(GameLogicEvent.ReChoose, ReChooseCallback);

			EventManager_10003100.Instance.Set(GameLogicEvent.XuWanDouble, XuWanDoubleCallback);
			EventManager_10003100.Instance.Set(GameLogicEvent.XuWanPass, XuWanCallback);
			EventManager_10003100.Instance.Set(GameLogicEvent.XuWanHalf, XuWanHalfCallback);
			EventManager_10003100.Instance.Set(GameLogicEvent.DeFen, DeFenCallback);

			EventManager_10003100.Instance.Set(GameLogicEvent.ChangeCardQuit, ChangeCardQuitCallback);
			EventManager_10003100.Instance.Set(GameLogicEvent.ChangeCardConfirm, ChangeCardConfirmCallback);

			EventManager_10003100.Instance.Set(GameLogicEvent.AIClickTipCards, AIClickTipCardsCallback);
			EventManager_10003100.Instance.Set(GameLogicEvent.OpenUIHelp, OpenUIHelpCallback);
			EventManager_10003100.Instance.Set(GameLogicEvent.CloseUIHelp, CloseUIHelpCallback);
			EventManager_10003100.Instance.Set(GameLogicEvent.OpenUISetting, OpenUISettingCallback);
			EventManager_10003100.Instance.Set(GameLogicEvent.CloseUISetting, CloseUISettingCallback);
			EventManager_10003100.Instance.Set(GameLogicEvent.SettingValChange, SettingValChangeCallback);
			EventManager_10003100.Instance.Set(GameLogicEvent.OpenUIUserInfo, OpenUIUserInfoCallback);
			EventManager_10003100.Instance.Set(GameLogicEvent.CloseUIUserInfo, CloseUIUserInfoCallback);
			EventManager_10003100.Instance.Set(GameLogicEvent.UserInfoSwitch, UserInfoSwitchCallback);
			EventManager_10003100.Instance.Set(GameLogicEvent.TipYes, TipYesCallback);
			EventManager_10003100.Instance.Set(GameLogicEvent.CloseUITip, CloseUITipCallback);
			// This flag is read only by DelayEnterGame. Raising it last guarantees the UI and
			// event bindings exist before the client tells the server it is ready.
			_isCanStart = true;

			// Attaches an AssignDefaultFont component to this game object.
			base.gameObject.AddComponent<AssignDefaultFont>();
		}

		/// <summary>
		/// 设置界面
		/// </summary>
		void GameSetCallback(object sender, System.EventArgs e)
		{
			// Only plays the button sound. No settings state is changed here.
			_gameUi.GameUIPlayCommonSound(0, GameUIManager_10003100.EGameCommonSound.Btn);
		}

		/// <summary>
		/// Called at the start of each deal. It zeroes every seat's card buffer and count, the
		/// auto-play flags, the table cards and the back cards, and it resets turn, landlord and
		/// phase fields. _cacheDataBackCardsIndex, _countBackCard and _landLordFirst are not
		/// touched here.
		/// </summary>
		public void InitGameData()
		{
			for (int i = 0; i < _userCard.Card.Length; i++)
			{
				// Clears the full buffer, not just CardNum bytes, so leftovers from a longer hand
				// (20 for the landlord) cannot reappear.
				Array.Clear(_userCard.Card[i].data, 0, _userCard.Card[i].data.Length);
				_userCard.CardNum[i] = 0;
			}

			// Array.Clear on bool and byte arrays sets every element to false or 0.
			Array.Clear(_isAutoOutCard, 0, _isAutoOutCard.Length);
			Array.Clear(_bigCards, 0, _bigCards.Length);
			_bigCardCount = 0;
			Array.Clear(_cacheDataBackCards, 0, _cacheDataBackCards.Length);

			_bigCardCount = 0;
			_nowOutedCardPeople = 0;
			_nextOutCardPeople = 0;
			_bigOutCardStation = 0;
			_landLordIndex = 0;
			_sendCardIndex = 0;
			_isGameBegin = false;
			_isBeginPlay = false;
			_byNewRound = false;
		}

		/// <summary>
		/// 游戏网络消息处理--------------------------------------------重要-------------------------------------
		/// </summary>
		public override void HandleData(NetMessageHead headStruct, byte[] mainData)
		{
			// Entry point for game messages. The switch selects on dwAssistantID, and any id
			// without a case is ignored silently.
			Debug.Log("收到的协议：" + headStruct.dwAssistantID);
			switch (headStruct.dwAssistantID)
			{
				// The scene message carries the full table state and is used for joining and
				// reconnecting. The loading screen is hidden only after that state has been
				// applied.
				case (int)MsgId.S2C_S.SUB_S_GAME_SCENE:	//游戏场景,进入到游戏场景中
					OnGameScene(mainData);
					GameBase_HideGameLoadingScene();
					break;

				case (int)MsgId.GameMsg.SUB_S_PLAYER_BET_SCORE:	//新的一轮游戏开始--玩家下注    -- 3rd --任务：		3 
					onGameMessagePlayerBet(mainData);
					break;
				case (int)MsgId.GameMsg.SUB_S_SEND_ALL_CARD:	//服务器发送玩家牌数据 -- 4th --任务：		4 
					{
						// Exiting is blocked as soon as cards are dealt. Only the wait-agree scene
						// sets _isCanExit back to true.
						_isCanExit = false;
						onGameMessageSendAllCards(mainData);
						break;
					}
				case (int)MsgId.GameMsg.SUB_S_SEND_CARD_NOTI:	//服务器发送整套牌给客户端 -- 5th --任务：	5
					onGameMessageSendFinish(mainData);
					break;
				case (int)MsgId.GameMsg.SUB_S_CALL_SCORE_REQUEST:	//玩家叫地主请求 -- 6th --任务：			6
					onGameMessageCallScoreRequest(mainData);
					break;
				case (int)MsgId.GameMsg.SUB_S_CALL_SCORE_RESULT:	//服务端返回玩家选择的分数 -- 7th --任务：	7
					onGameMessageCallScoreResult(mainData);
					break;
				case (int)MsgId.GameMsg.SUB_S_CALL_SCORE_FINISH:	//叫分完成服务端发送叫分结果 -- 8th --任务：8
					onGameMessageCallScoreFinish(mainData);
					break;
				case (int)MsgId.GameMsg.SUB_S_CALL_SCORE_END:	//服务端发送叫分完成消息 -- 9th --任务：9
					onGameMessageCallScoreEnd(mainData);
					break;
				case (int)MsgId.GameMsg.SUB_S_SEND_BACK_CARD:	//游戏开始阶段服务端发人家暗牌 -- 10th --任务：10
					onGameMessageSendBackCards(mainData);
					break;
				case (int)MsgId.GameMsg.SUB_S_BEGIN_PLAY:		//叫地主阶段完成服务端广播通知客户端游戏正式开始 -- 11th --任务：11
					onGameMessageGameBeginPlay(mainData);
					break;
				case (int)MsgId.GameMsg.SUB_S_CHANGE_CARD:		//服务端解析数据,并通知玩家亮牌或换地主牌 -- 12th --任务：12
					onGameMessageChangeCard(mainData);
					break;
				case (int)MsgId.GameMsg.SUB_S_CHANGE_CARD_RESULT:	//游戏开始后服务端发送换牌结果,开始修正玩家牌 -- 13th --任务：13
					onGameMessageChangeCardResult(mainData);
					break;
				case (int)MsgId.GameMsg.SUB_S_PLAYER_OPERATE:		//服务端广播消息，要求某玩家出牌 -- 14th --任务：14
					onGameMessagePlayerOperate(mainData);
					break;
				// Card-count warning, matched by its raw id.
				case 63:                    // 警报 -- 玩家牌数
					onGameMessageCardsCountWarn(mainData);
					break;
				case (int)MsgId.GameMsg.SUB_S_PLAYER_OUT_CARD:		//玩家出牌 -- 15th --任务：15
					onGameMessagePlayerOutCards(mainData);
					break;
				case (int)MsgId.GameMsg.SUB_S_PLAYER_PASS:		//玩家放弃 -- 16th --任务：16
					onGameMessagePlayerPassCards(mainData);
					break;
				case (int)MsgId.GameMsg.SUB_S_SHOW_CARD:		//炸弹玩家明牌 -- 17th --任务：17
					onGameMessageShowPlayerCards(mainData);
					break;
				// New-round notice, matched by its raw id.
				case 67:                    // 通知开始新的一轮
					onGameMessageNewRound(mainData);
					break;
				// The end-notify id and the end-data id both go to the same handler, so whichever
				// arrives with a matching length starts the result sequence.
				case (int)MsgId.GameMsg.SUB_S_GAME_END_NOTIFY:		//通知游戏结束结果 -- 18th --任务：18
					onGameMessageGameFinish(mainData);
					break;
				case (int)MsgId.GameMsg.SUB_S_GAME_END_P:		//服务端发送结算数据 -- 19th --任务：19
					onGameMessageGameFinish(mainData);
					break;
				case (int)MsgId.GameMsg.SUB_S_GAME_BONUS_STATE:		//玩家进入满贯状态 -- 20th --任务：20
					onGameMessageIntoBonusState(mainData);
					break;
				case (int)MsgId.GameMsg.SUB_S_PLAYER_GET_BONUS:		//下发玩家满贯牌 -- 21th --任务：21
					onGameMessagePlayerGetBonus(mainData);
					break;
				case (int)MsgId.GameMsg.SUB_S_GAME_BONUS_FINISH:	//满贯游戏结算 -- 22th --任务：22
					onGameMessagePlayerBonusFinish(mainData);
					break;
				case (int)MsgId.GameMsg.SUB_S_GAME_GAMBLE_STATE:	//玩家进入下注状态 -- 23th --任务：24
					onGameMessageIntoGambleState(mainData);
					break;
				case (int)MsgId.GameMsg.SUB_S_PLAYER_GAMBLE_RESULT:	//下发下注结果 -- 24th --任务：25
					onGameMessageGambleResult(mainData);
					break;
				case (int)MsgId.GameMsg.SUB_S_GAME_GAMBLE_FINISH:	//下注结束 -- 25th --任务：26
					onGameMessageGambleFinish(mainData);
					break;
			}
		}
		/// <summary>
		/// 游戏下注结束
		/// </summary>
		private void onGameMessageGambleFinish(byte[] mainData)
		{
			// Every handler follows this pattern: compare the struct size with the payload length,
			// log both numbers and drop the message on a mismatch before parsing. This prevents
			// BytesToStruct from reading a misaligned buffer.
			int messageLen = DataParse.GetStructLength<CMD_S_Player_Gamble_Finish>();
			if (messageLen != mainData.Length)
			{
				Debug.LogError("CMD_S_Player_Gamble_Finish length not match! client=" + messageLen + " server=" + mainData.Length);
				return;
			}

			CMD_S_Player_Gamble_Finish gambleFinish = DataParse.BytesToStruct<CMD_S_Player_Gamble_Finish>(mainData);

			// Money fields arrive in server units and are converted to client units in place
			// before they reach the UI.
			gambleFinish.nGambleWin = CommonManager.GoldRateSToC(gambleFinish.nGambleWin);
			gambleFinish.nLevelWin = CommonManager.GoldRateSToC(gambleFinish.nLevelWin);
			gambleFinish.nGuaranteeWin = CommonManager.GoldRateSToC(gambleFinish.nGuaranteeWin);
			gambleFinish.nPlayerCredit = CommonManager.GoldRateSToC(gambleFinish.nPlayerCredit);

			UIGambleInstance().onGameMessageGambleFinish(gambleFinish);
		}
		/// <summary>
		/// 玩家下注结果
		/// </summary>
		private void onGameMessageGambleResult(byte[] mainData)
		{
			int messageLen = DataParse.GetStructLength<CMD_S_Player_Gamble_Result>();
			if (messageLen != mainData.Length)
			{
				Debug.LogError("CMD_S_Player_Gamble_Result length not match! client=" + messageLen + " server=" + mainData.Length);
				return;
			}

			// Stored in a field rather than a local because the delayed sound methods read it up
			// to 1.5 s later, and possibly 9 s after that.
			gambleResultTemp = DataParse.BytesToStruct<CMD_S_Player_Gamble_Result>(mainData);

			gambleResultTemp.nPlayerGambleGuaranteedScore = CommonManager.GoldRateSToC(gambleResultTemp.nPlayerGambleGuaranteedScore);
			gambleResultTemp.nPlayerGambleLevelScore = CommonManager.GoldRateSToC(gambleResultTemp.nPlayerGambleLevelScore);
			gambleResultTemp.nGambleWinLimit = CommonManager.GoldRateSToC(gambleResultTemp.nGambleWinLimit);
			gambleResultTemp.nGambleGuaranteedCondition = CommonManager.GoldRateSToC(gambleResultTemp.nGambleGuaranteedCondition);
			gambleResultTemp.nGambleLevelCondition = CommonManager.GoldRateSToC(gambleResultTemp.nGambleLevelCondition);
			gambleResultTemp.nPlayerCredit = CommonManager.GoldRateSToC(gambleResultTemp.nPlayerCredit);
			gambleResultTemp.nPlayerGambleScore = CommonManager.GoldRateSToC(gambleResultTemp.nPlayerGambleScore);

			UIGambleInstance().onGameMessageGambleResult(gambleResultTemp);

			// Uses the converted score, so the comparisons below are made entirely in client
			// units.
			int nWinScore = gambleResultTemp.nPlayerGambleScore;
			//玩家赌胜音效
			if (gambleResultTemp.byCardType == gambleResultTemp.byPlayerChoose)
			{
				_gameUi.GameUIPlayCommonSound(0, GameUIManager_10003100.EGameCommonSound.XuWangRight);

				// A follow-up celebration is queued when the score reaches either threshold, and
				// InvokePlayerGambleWinSound decides which sound to play. Example: limit 1000,
				// level 300, score 500 queues it, and the callback plays the pass celebration
				// because 500 < 1000 but 500 >= 300.
				if (nWinScore >= gambleResultTemp.nGambleWinLimit || nWinScore >= gambleResultTemp.nGambleLevelCondition)
				{
					Invoke("InvokePlayerGambleWinSound", 1.5f);
				}
			}
			else//玩家赌输音效
			{
				_gameUi.GameUIPlayCommonSound(0, GameUIManager_10003100.EGameCommonSound.XuWangWrong);
				// After a loss, a follow-up is queued only if the score still reaches the level
				// condition.
				if (nWinScore >= gambleResultTemp.nGambleLevelCondition)
				{
					Invoke("InvokePlayerGambleLoseSound", 1.5f);
				}
			}
		}
		/// <summary>
		/// Every Invoke target in this class begins with this IsInvoking/CancelInvoke pair. Since
		/// the current call is already running, it cancels any other pending call of the same name,
		/// so a target scheduled twice fires only once.
		/// </summary>
		private void InvokePlayerGambleWinSound()
		{
			if (IsInvoking("InvokePlayerGambleWinSound"))
			{
				CancelInvoke("InvokePlayerGambleWinSound");
			}
			// Tested in order, so the best celebration wins when both thresholds are met.
			if (gambleResultTemp.nPlayerGambleScore >= gambleResultTemp.nGambleWinLimit)
			{
				_gameUi.GameUIPlayCommonSound(0, GameUIManager_10003100.EGameCommonSound.XuWangBestCelebrate);
			}
			else if (gambleResultTemp.nPlayerGambleScore >= gambleResultTemp.nGambleLevelCondition)
			{
				_gameUi.GameUIPlayCommonSound(0, GameUIManager_10003100.EGameCommonSound.XuWangPassCelebrate);
			}
		}
		private void InvokePlayerGambleLoseSound()
		{
			if (IsInvoking("InvokePlayerGambleLoseSound"))
			{
				CancelInvoke("InvokePlayerGambleLoseSound");
			}
			// playTime stays 0 unless the pass celebration plays. A zero value then suppresses the
			// follow-up.
			float playTime = 0;
			if (gambleResultTemp.nPlayerGambleScore >= gambleResultTemp.nGambleLevelCondition)
			{
				_gameUi.GameUIPlayCommonSound(0, GameUIManager_10003100.EGameCommonSound.XuWangPassCelebrate);
				// The best celebration is scheduled 9 s after the pass celebration starts.
				playTime += 9;
			}

			bool bLevelCondition = gambleResultTemp.nPlayerGambleGuaranteedScore >= gambleResultTemp.nGambleGuaranteedCondition;
			// Requires both the pass sound and a guaranteed score that meets its condition.
			// Example: guaranteed 200 against a condition of 150 queues the best celebration 9 s
			// later.
			if (playTime > 0 && bLevelCondition)
			{
				Invoke("InvokePlayGambleLevel", playTime);
			}
		}
		/// <summary>
		/// Last link of the loss sound chain: plays the best celebration.
		/// </summary>
		private void InvokePlayGambleLevel()
		{
			if (IsInvoking("InvokePlayGambleLevel"))
			{
				CancelInvoke("InvokePlayGambleLevel");
			}
			_gameUi.GameUIPlayCommonSound(0, GameUIManager_10003100.EGameCommonSound.XuWangBestCelebrate);
		}
		/// <summary>
		/// 进入下注状态
		/// </summary>
		private void onGameMessageIntoGambleState(byte[] mainData)
		{
			// The length check happens before the panels are removed, so a malformed message
			// leaves the bet, bonus and result panels on screen.
			int messageLen = DataParse.GetStructLength<CMD_S_Into_Gamble_State>();
			if (messageLen != mainData.Length)
			{
				Debug.LogError("CMD_S_Into_Gamble_State length not match! client=" + messageLen + " server=" + mainData.Length);
				return;
			}
			_gameUi.RemoveUIYafen();
			_gameUi.RemoveUIManguan();
			_gameUi.RemoveUIResult();

			// UIGambleInstance calls Initialize on each fetch, so the panel is reset before it
			// receives the state.
			GameUIGamble_10003100 uiGamble = UIGambleInstance();
			if (uiGamble)
			{
				CMD_S_Into_Gamble_State msg = DataParse.BytesToStruct<CMD_S_Into_Gamble_State>(mainData);

				msg.nGuaranteedCondition = CommonManager.GoldRateSToC(msg.nGuaranteedCondition);
				msg.nGuaranteedWinning = CommonManager.GoldRateSToC(msg.nGuaranteedWinning);
				msg.nLevelCondition = CommonManager.GoldRateSToC(msg.nLevelCondition);
				msg.nLevelWinning = CommonManager.GoldRateSToC(msg.nLevelWinning);
				msg.nGambleWinLimit = CommonManager.GoldRateSToC(msg.nGambleWinLimit);
				msg.nPlayerCredit = CommonManager.GoldRateSToC(msg.nPlayerCredit);
				msg.nPlayerGambleScore = CommonManager.GoldRateSToC(msg.nPlayerGambleScore);

				uiGamble.onGameMessageIntoGambleState(msg);
				_gameUi.GameUIPlayBackgroundSound(GameUIManager_10003100.EGameBackgroundSound.BgXuWan);

				// Main types 3, 4 and 5 select the double, single and half announcements. Any
				// other type passes Max to the sound call.
				GameUIManager_10003100.EGameCommonSound value = GameUIManager_10003100.EGameCommonSound.Max;
				if (msg.byGambleMainType == 3)
				{
					value = GameUIManager_10003100.EGameCommonSound.DoubleType;
				}
				else if (msg.byGambleMainType == 4)
				{
					value = GameUIManager_10003100.EGameCommonSound.SingleType;
				}
				else if (msg.byGambleMainType == 5)
				{
					value = GameUIManager_10003100.EGameCommonSound.HalfType;
				}
				_gameUi.GameUIPlayCommonSound(0, value);
			}
		}
		/// <summary>
		/// 玩家赌完满贯结算
		/// </summary>
		private void onGameMessagePlayerBonusFinish(byte[] mainData)
		{
			// Bonus settlement: converts the total win, bet and credit and hands them to the bonus
			// panel.
			int messageLen = DataParse.GetStructLength<CMD_S_Player_Bonus_Finish>();
			if (messageLen != mainData.Length)
			{
				Debug.LogError("CMD_S_Player_Bonus_Finish length not match! client=" + messageLen + " server=" + mainData.Length);
				return;
			}

			CMD_S_Player_Bonus_Finish msg = DataParse.BytesToStruct<CMD_S_Player_Bonus_Finish>(mainData);

			msg.nTotalWin = CommonManager.GoldRateSToC(msg.nTotalWin);
			msg.nPlayerBet = CommonManager.GoldRateSToC(msg.nPlayerBet);
			msg.nPlayerCredit = CommonManager.GoldRateSToC(msg.nPlayerCredit);

			UIBonusInstance().OnGameMessagePlayerBonusFnish(msg);
		}
		/// <summary>
		/// 玩家满贯亮牌
		/// </summary>
		private void onGameMessagePlayerGetBonus(byte[] mainData)
		{
			// One bonus reveal step: converts every money field and hands the struct to the bonus
			// panel.
			int messageLen = DataParse.GetStructLength<CMD_S_Player_Get_Bonus>();
			if (messageLen != mainData.Length)
			{
				Debug.LogError("CMD_S_Player_Get_Bonus length not match! client=" + messageLen + " server=" + mainData.Length);
				return;
			}

			CMD_S_Player_Get_Bonus msg = DataParse.BytesToStruct<CMD_S_Player_Get_Bonus>(mainData);
			msg.nValue = CommonManager.GoldRateSToC(msg.nValue);
			msg.nTotalBonus = CommonManager.GoldRateSToC(msg.nTotalBonus);
			msg.nPlayerCredit = CommonManager.GoldRateSToC(msg.nPlayerCredit);
			msg.nPlayerBet = CommonManager.GoldRateSToC(msg.nPlayerBet);
			msg.nGambleWinLimit = CommonManager.GoldRateSToC(msg.nGambleWinLimit);

			// Only positive place values are converted. Values of 0 or below are passed through
			// unchanged.
			for (int i = 0, iMax = msg.nBonusPlaceValue.Length; i < iMax; i++)
			{
				if (msg.nBonusPlaceValue[i] > 0)
				{
					msg.nBonusPlaceValue[i] = CommonManager.GoldRateSToC(msg.nBonusPlaceValue[i]);
				}
			}

			UIBonusInstance().OnGameMessagePlayerGetBonus(msg);
		}
		/// <summary>
		/// 游戏得到进入满贯状态
		/// </summary>
		private void onGameMessageIntoBonusState(byte[] mainData)
		{
			// Entering the bonus state clears the result and bet panels first, so only the bonus
			// panel remains.
			int messageLen = DataParse.GetStructLength<CMD_S_Game_Bonus_State>();
			if (messageLen != mainData.Length)
			{
				Debug.LogError("CMD_S_Game_Bonus_State length not match! client=" + messageLen + " server=" + mainData.Length);
				return;
			}
			_gameUi.RemoveUIResult();
			_gameUi.RemoveUIYafen();

			GameUIBonus_10003100 uiBonus = UIBonusInstance();
			// Without a bonus panel object nothing is parsed, and the bonus music does not start.
			if (uiBonus)
			{
				CMD_S_Game_Bonus_State msg = DataParse.BytesToStruct<CMD_S_Game_Bonus_State>(mainData);

				msg.nPlayerCredit = CommonManager.GoldRateSToC(msg.nPlayerCredit);
				msg.nPlayerBet = CommonManager.GoldRateSToC(msg.nPlayerBet);
				for (int i = 0, iMax = msg.nBonusPlaceValue.Length; i < iMax; i++)
				{
					if (msg.nBonusPlaceValue[i] > 0)
					{
						msg.nBonusPlaceValue[i] = CommonManager.GoldRateSToC(msg.nBonusPlaceValue[i]);
					}
				}

				uiBonus.OnGameMessageIntoBonusSate(msg);
				_gameUi.GameUIPlayBackgroundSound(GameUIManager_10003100.EGameBackgroundSound.BgBouns);
			}
		}
		/// <summary>
		/// 游戏结束
		/// </summary>
		private void onGameMessageGameFinish(byte[] mainData)
		{
			// First stage of the end-of-hand sequence. It freezes play, caches the message in
			// msgGameFinish for the delayed stages, plays the winner's voice, and schedules
			// InvokeShowResult once that voice has had time to play.
			int messageLen = DataParse.GetStructLength<CMD_S_Game_End>();
			if (messageLen != mainData.Length)
			{
				Debug.LogError("CMD_S_Game_End length not match! client=" + messageLen + " server=" + mainData.Length);
				return;
			}
			// Both flags false makes OnUILClkMyCard and ReChooseCallback stop refreshing the play
			// buttons.
			_isGameBegin = false;
			_isBeginPlay = false;

			// Hand hits are turned off, and for every seat the alarm and the pass tags are
			// cleared.
			_gameUi.GameUIUpdateHandCardHitStatus(0, false);
			for (byte i = 0; i < _userCard.Card.Length; i++)
			{
				_gameUi.GameUIUpdateAlarmStatus(i, false);
			}
			_gameUi.GameUIUpdateTagPass(0, false);
			_gameUi.GameUIUpdateTagPass(1, false);
			_gameUi.GameUIUpdateTagPass(2, false);

			// Kept in a field because InvokeShowResult, InvokeReomveManguanYanhua and the result
			// panel callbacks all read it later.
			msgGameFinish = DataParse.BytesToStruct<CMD_S_Game_End>(mainData);

			msgGameFinish.nCredit = CommonManager.GoldRateSToC(msgGameFinish.nCredit);
			msgGameFinish.nPlayerScore = CommonManager.GoldRateSToC(msgGameFinish.nPlayerScore);
			msgGameFinish.nPlayerBet = CommonManager.GoldRateSToC(msgGameFinish.nPlayerBet);
			msgGameFinish.nBaseScore = CommonManager.GoldRateSToC(msgGameFinish.nBaseScore);

			// The winner chair is mapped with GetPlayerDirection, which returns it unchanged when
			// valid.
			byte winnerId = GetPlayerDirection(msgGameFinish.nWinnerChairID);
			// Delay before the result is shown, matched to the length of the chosen voice line.
			float timeFloat = 2.5f;

			//如果是炸弹满贯，倍数会超过8倍，用该动画满足音效和动画的完整性
			if (msgGameFinish.nTotalMulty >= 8)
			{
				_gameUi.GameUIPlayCommonSound(winnerId, GameUIManager_10003100.EGameCommonSound.HeHeNiMenCanLou);
			}
			else
			{
				//赢的身份，胜利音效
				GameUIManager_10003100.EGameCommonSound soundCommon = GameUIManager_10003100.EGameCommonSound.TuoShouLe;
				// The integer Random.Range excludes its upper bound, so this yields 0, 1 or 2.
				// Each branch below sets a delay of 1.7 s or 2.5 s that matches its sound.
				int rangeFirst = UnityEngine.Random.Range(0, 3);
				if (rangeFirst == 0)
				{
					soundCommon = GameUIManager_10003100.EGameCommonSound.TuoShouLe;
					timeFloat = 1.7f;
				}
				else if (rangeFirst == 1)
				{
					soundCommon = GameUIManager_10003100.EGameCommonSound.TongKuaiTongKuai;
					timeFloat = 2.5f;
				}
				else if (rangeFirst == 2)
				{
					soundCommon = GameUIManager_10003100.EGameCommonSound.TuoShouLe;
					timeFloat = 1.7f;
				}
				else if (rangeFirst == 3)
				{
					soundCommon = GameUIManager_10003100.EGameCommonSound.ChengRang;
					timeFloat = 1.7f;
				}
				_gameUi.GameUIPlayCommonSound(winnerId, soundCommon);
			}

			// Second stage after the voice delay. Example: rangeFirst 1 gives a 2.5 s wait.
			Invoke("InvokeShowResult", timeFloat);
		}
		/// <summary>
		/// Reveals all three final hands, shows the pre-settlement credit and plays fireworks when
		/// the local seat wins big. It then opens the result panel, either immediately or after
		/// waitTime.
		/// </summary>
		private void InvokeShowResult()
		{
			if (IsInvoking("InvokeShowResult"))
			{
				CancelInvoke("InvokeShowResult");
			}

			//获取地主ID
			_landLordIndex = GetPlayerDirection(msgGameFinish.nBankerChairID);
			//处理之前，先进行排序
			CardLogic_10003100.SortCard(msgGameFinish.byUserCard1, null, (byte)msgGameFinish.nUserCardCount[0]);
			//玩家牌数据
			_gameUi.GameUIUpdateHandCards(0, msgGameFinish.byUserCard1, msgGameFinish.nUserCardCount[0], UICard_10003100.CardStatus.Normal);
			_gameUi.GameUIUpdateHandCards(1, msgGameFinish.byUserCard2, msgGameFinish.nUserCardCount[1], UICard_10003100.CardStatus.Normal);
			_gameUi.GameUIUpdateHandCards(2, msgGameFinish.byUserCard3, msgGameFinish.nUserCardCount[2], UICard_10003100.CardStatus.Normal);

			//额外游戏状态，1.加倍游戏2.炸弹王炸手牌3.炸弹王炸满贯
			_byExtralGameInfo = msgGameFinish.byExtralGameInfo;
			//清理操作的按钮和牌时间
			_gameUi.GameUIHideAllFun();

			//显示游戏底部数值-最后
			_gameUi.GameUIUpdateYafen(msgGameFinish.nCredit, msgGameFinish.nPlayerBet, msgGameFinish.nBaseScore, msgGameFinish.nRealTotalMulty);

			//实例的时候就实例了全部动画，所以只关闭全部动画
			if (msgGameFinish.nPlayerScore > 0)//玩家赢
			{
				byte winnerId = GetPlayerDirection(msgGameFinish.nWinnerChairID);
				// Fireworks stay 13 s when the local seat is the winner and 2 s otherwise before
				// the result panel appears.
				float waitTime = (winnerId == 0) ? 13 : 2;
				//满贯
				if (msgGameFinish.nManGuanMultiply > 1)
				{
					if (winnerId == 0)
					{
						// 玩家备牌赢
						_gameUi.GameUIPlaySpriteAnimation(GetPlayerDirection(msgGameFinish.nWinnerChairID), GameUIManager_10003100.EGameAnimation.YanHua, true);
					}
					_gameUi.GameUIPlayCommonSound(winnerId, GameUIManager_10003100.EGameCommonSound.Manguan);
					//延迟销毁特效
					Invoke("InvokeReomveManguanYanhua", waitTime);
				}
				else
				{
					// Without a bonus multiplier, a total of 8 or more still plays the bonus
					// sound, with fireworks only for a local win.
					if (msgGameFinish.nTotalMulty >= 8)
					{
						_gameUi.GameUIPlayCommonSound(winnerId, GameUIManager_10003100.EGameCommonSound.Manguan);
						if (winnerId == 0)
						{
							_gameUi.GameUIPlaySpriteAnimation(0, GameUIManager_10003100.EGameAnimation.YanHua, false);
						}

						//延迟销毁特效
						Invoke("InvokeReomveManguanYanhua", waitTime);
					}
					else
					{
						// Ordinary wins skip the delay and show the result at once.
						InvokeReomveManguanYanhua();
					}
				}
			}
			else//地主赢
			{
				if (msgGameFinish.nManGuanMultiply > 1)
				{
					InvokeReomveManguanYanhua();
				}
				else
				{
					InvokeReomveManguanYanhua();
				}
			}
		}
		/// <summary>
		/// Removes the fireworks and fills the result panel. The panel reports the absolute score
		/// on the winner's side, and each opponent's head icon shows success or failure.
		/// </summary>
		private void InvokeReomveManguanYanhua()
		{
			if (IsInvoking("InvokeReomveManguanYanhua"))
			{
				CancelInvoke("InvokeReomveManguanYanhua");
			}
			_gameUi.RemoveEffectYanHua();

			//结算面板数据
			byte winner = GetPlayerDirection(msgGameFinish.nWinnerChairID);

			GameUIResult_10003100 uiResult = UIResultInstance();
			if (uiResult != null)
			{
				uiResult.UpdateResultValue(msgGameFinish.nCredit, msgGameFinish.nPlayerScore);
				// Zero counts as a win here. The absolute score goes in the player slot and -1 in
				// the landlord slot; the losing branch swaps these two slots.
				if (msgGameFinish.nPlayerScore >= 0)
				{
					//0>不变 1>普通炸弹 2>王炸 3>换牌倍数 4>满贯倍数
					uiResult.UpdataUI(msgGameFinish.nCredit
						, (msgGameFinish.nKingBombMultiply <= 1) ? 0 : msgGameFinish.nKingBombMultiply
						, (msgGameFinish.nNormalBombMultiply <= 1) ? 0 : msgGameFinish.nNormalBombMultiply
						, (msgGameFinish.nChangeCardMultiply <= 1) ? 0 : msgGameFinish.nChangeCardMultiply
						, (msgGameFinish.nManGuanMultiply <= 1) ? 0 : msgGameFinish.nManGuanMultiply
						, msgGameFinish.nTotalMulty
						, ((_landLordIndex == 0) ? 2 : -1)
						, Mathf.Abs(msgGameFinish.nPlayerScore)
						, -1//地主余额
						, ((msgGameFinish.byWinMinScore == 1) ? msgGameFinish.nPlayerScore : -1)
						, msgGameFinish.nPlayerBet
						, msgGameFinish.nBaseScore
						, msgGameFinish.nRealTotalMulty);

					// Seat 0 is skipped. When the local player is the landlord, both opponents
					// show the state opposite to the local result; otherwise the landlord seat and
					// the other farmer get opposite states.
					for (byte i = 0; i < _userCard.Card.Length; i++)
					{
						if (i != 0)
						{
							//设置头像效果
							if (_landLordIndex == 0)
							{
								_gameUi.GameUIUpdateHeadIconStatus(i, UIPlayerGroup_10003100.HeadIconStatus.Fail);
							}
							else
							{
								_gameUi.GameUIUpdateHeadIconStatus(i, ((_landLordIndex == i) ? UIPlayerGroup_10003100.HeadIconStatus.Fail : UIPlayerGroup_10003100.HeadIconStatus.Success));
							}
						}
					}

					//结算时农民赢了
					if (winner == 0)
					{
						_gameUi.GameUIHideUserPutCard(0);
						_gameUi.GameUIHideUserHandCards(0);
					}
				}
				else
				{
					////0>不变 1>普通炸弹 2>王炸 3>换牌倍数 4>满贯倍数
					uiResult.UpdataUI(msgGameFinish.nCredit
						, (msgGameFinish.nKingBombMultiply <= 1) ? 0 : msgGameFinish.nKingBombMultiply
						, (msgGameFinish.nNormalBombMultiply <= 1) ? 0 : msgGameFinish.nNormalBombMultiply
						, (msgGameFinish.nChangeCardMultiply <= 1) ? 0 : msgGameFinish.nChangeCardMultiply
						, (msgGameFinish.nManGuanMultiply <= 1) ? 0 : msgGameFinish.nManGuanMultiply
						, msgGameFinish.nTotalMulty
						, ((_landLordIndex == 0) ? 2 : -1)
						, -1//玩家余额
						, Mathf.Abs(msgGameFinish.nPlayerScore)
						, ((msgGameFinish.byWinMinScore == 1) ? msgGameFinish.nPlayerScore : -1)
						, msgGameFinish.nPlayerBet
						, msgGameFinish.nBaseScore
						, msgGameFinish.nRealTotalMulty);

					for (byte i = 0; i < _userCard.Card.Length; i++)
					{
						if (i != 0)
						{
							//设置头像效果
							if (_landLordIndex == 0)
							{
								_gameUi.GameUIUpdateHeadIconStatus(i, UIPlayerGroup_10003100.HeadIconStatus.Success);
							}
							else
							{
								_gameUi.GameUIUpdateHeadIconStatus(i, ((_landLordIndex == i) ? UIPlayerGroup_10003100.HeadIconStatus.Success : UIPlayerGroup_10003100.HeadIconStatus.Fail));
							}
						}
					}
				}
				// ResetUI starts the panel's entry animation and calls OnFinishAnimIn when it
				// finishes.
				uiResult.ResetUI(OnFinishAnimIn);
			}
			// Shows credit after settlement. Example: credit 1000 and score -200 display 800.
			_gameUi.GameUIUpdateYafen(msgGameFinish.nCredit + msgGameFinish.nPlayerScore, msgGameFinish.nPlayerBet, msgGameFinish.nBaseScore, msgGameFinish.nRealTotalMulty);
		}
		/// <summary>
		/// Chooses the next step from _byExtralGameInfo. Value 1 goes to the bonus choice after 2
		/// s, value 2 hides the local cards and lets the panel offer its choices, and value 3
		/// animates the panel out and re-agrees. Any other value does nothing.
		/// </summary>
		private void OnFinishAnimIn()
		{
			//下一步状态
			GameUIResult_10003100 uiResult = UIResultInstance();
			if (uiResult != null)
			{
				switch (_byExtralGameInfo)
				{
					case 1:
						Invoke("NextStatusGameFinishBouns", 2f);
						break;
					case 2:
						_gameUi.GameUIHideUserPutCard(0);
						_gameUi.GameUIHideUserHandCards(0);
						uiResult.UpdateFun();
						break;
					case 3:
						uiResult.PlayAnimOut(OnFinishAnimOut);
						break;
				}
			}
		}
		/// <summary>
		/// Closes the result panel and sends the user-agree message, which readies the client for
		/// the next hand.
		/// </summary>
		private void OnFinishAnimOut()
		{
			_gameUi.RemoveUIResult();
			// Shifting by 0 and masking with 0xff keeps only the low byte of the id as the sub id.
			SendGameData(MsgId.C2S.C2S_GAME_INFO, (((int)MsgId.GameMsg.NEW_MSG_GFC_C_USER_AGREE >> 0) & 0xff));
		}
		/// <summary>
		/// 继续下一阶段
		/// </summary>
		private void NextStatusGameFinishBouns()
		{
			// Automatically sends main choice 1 (bonus, according to the inline legend) when the
			// extra game info asks for it.
			if (IsInvoking("NextStatusGameFinishBouns"))
			{
				CancelInvoke("NextStatusGameFinishBouns");
			}

			CMD_C_Player_Finish_Choose msg = new CMD_C_Player_Finish_Choose
			{
				byMainChoose = 1 //1 >满贯 2赌胜  3 通过 4 不要
			};
			// The main id is the message type divided by 0x10000 and floored, so a type of 0x30000
			// gives 3. The sub id is the low byte of the choice id.
			this.SendGameData<CMD_C_Player_Finish_Choose>(msg, (byte)Math.Floor(((float)MsgId.MessageType.GAME_MESSAGE) / 0x10000), (byte)(((int)MsgId.GameMsg.SUB_C_PLAYER_FINISH_CHOOSE >> 0) & 0xff));
		}
		/// <summary>
		/// 游戏新一局开始 用来和SUB_S_PLAYER_PASS区分开，SUB_S_PLAYER_PASS 会给其他玩家发送新一轮需要知道的数据
		/// </summary>
		private void onGameMessageNewRound(byte[] mainData)
		{
			// Starts a fresh trick without playing any cards: the named seat becomes both the
			// current player and the holder of the biggest play, and the table is emptied.
			int messageLen = DataParse.GetStructLength<CMD_S_New_Round>();
			if (messageLen != mainData.Length)
			{
				Debug.LogError("CMD_S_New_Round length not match! client=" + messageLen + " server=" + mainData.Length);
				return;
			}

			CMD_S_New_Round msgOutCard = DataParse.BytesToStruct<CMD_S_New_Round>(mainData);

			// GetPlayerDirection returns byte.MaxValue for an invalid seat, and that value is then
			// used as the seat index below.
			byte nowConvertedCardPeople = GetPlayerDirection(msgOutCard.nDeskStation);
			_byNewRound = true;

			//取消最大牌出牌人（当前出牌人），设置为新一轮出牌人
			_nowOutedCardPeople = nowConvertedCardPeople;
			_bigOutCardStation = nowConvertedCardPeople;

			// An empty table (_bigCardCount 0) makes the next IsCurrCanPutCard and CanOutCard
			// calls treat the play as a free lead.
			Array.Clear(_bigCards, 0, _bigCards.Length);
			_bigCardCount = 0;

			//隐藏"不要"文字
			_gameUi.GameUIUpdateTagPass(_nowOutedCardPeople, false);
			//隐藏上次出牌显示
			_gameUi.GameUIHideUserPutCard(_nowOutedCardPeople);

			//更新功能按钮
			_gameUi.GameUISetFunStatus(GameUIManager_10003100.PlayerStatus.CardPlay, GetBtnPassStatus(), GetBtnReChooseStatus(), GetBtnAdviseStatus(), GetBtnOutCardStatus());
		}
		/// <summary>
		/// 重新设置玩家牌
		/// </summary>
		private void onGameMessageShowPlayerCards(byte[] mainData)
		{
			// A bombing player's full hand is revealed: that seat's buffer is replaced with the
			// sent cards and drawn after a short delay.
			int messageLen = DataParse.GetStructLength<CMD_S_Bomb_ShowCard>();

			if (messageLen != mainData.Length)
			{
				Debug.LogError("CMD_S_Bomb_ShowCard length not match! client=" + messageLen + " server=" + mainData.Length);
				return;
			}

			_isGameBegin = true;
			_isBeginPlay = true;
			//炸弹玩家明牌
			CMD_S_Bomb_ShowCard msgShowPlayerHandCards = DataParse.BytesToStruct<CMD_S_Bomb_ShowCard>(mainData);

			byte direction = GetPlayerDirection(msgShowPlayerHandCards.nDeskStation);

			//更新数据
			Array.Clear(_userCard.Card[direction].data, 0, _userCard.CardNum[direction]);
			_userCard.CardNum[direction] = 0;
			// nCardCount controls both how many bytes are copied and the new CardNum.
			Array.Copy(msgShowPlayerHandCards.byCardList, _userCard.Card[direction].data, msgShowPlayerHandCards.nCardCount);
			_userCard.CardNum[direction] = (byte)msgShowPlayerHandCards.nCardCount;
			CardLogic_10003100.SortCard(_userCard.Card[direction].data, null, _userCard.CardNum[direction]);

			// A seat of byte.MaxValue stops here, before the delayed redraw is scheduled.
			if (direction >= byte.MaxValue)
			{
				Debug.Log("direction=" + direction);
				return;
			}
			// Invoke cannot pass arguments, so the seat is kept in a field for
			// InvokeBombShowPlayerCards.
			_currBombPlayerIndex = direction;
			//因为炸弹特效就0.2s，加载会来不及
			Invoke("InvokeBombShowPlayerCards", 0.2f);
		}
		/// <summary>
		/// Draws the revealed hand and plays the bomb-card effect 0.2 s after the message.
		/// </summary>
		private void InvokeBombShowPlayerCards()
		{
			//更新手牌UI
			_gameUi.GameUIUpdateHandCards(_currBombPlayerIndex, _userCard.Card[_currBombPlayerIndex].data, _userCard.CardNum[_currBombPlayerIndex], _gameUi.CardStatus);
			_gameUi.GameUIPlayEffectBombCards(_currBombPlayerIndex);
		}
		/// <summary>
		/// 玩家放弃（可能有新一轮开始）
		/// </summary>
		private void onGameMessagePlayerPassCards(byte[] mainData)
		{
			// A pass by one seat. It shows that seat's pass tag, tidies the local seat if it was
			// the one passing, prepares the next seat and, when byNewRound is 1, empties the table
			// so the next player leads freely.
			int messageLen = DataParse.GetStructLength<CMD_S_Player_Pass>();
			if (messageLen != mainData.Length)
			{
				Debug.LogError("CMD_S_Player_Pass length not match! client=" + messageLen + " server=" + mainData.Length);
				return;
			}

			_isGameBegin = true;
			_isBeginPlay = true;
			//玩家放弃
			CMD_S_Player_Pass msgPassCard = DataParse.BytesToStruct<CMD_S_Player_Pass>(mainData);

			// The passing seat and the next seat are both mapped with GetPlayerDirection.
			byte nowConvertedCardPeople = GetPlayerDirection(msgPassCard.nPassDeskStation);
			byte nextConvertedCardPeople = GetPlayerDirection(msgPassCard.nNextDeskStation);

			//更新出牌位置,一轮当前出牌人和下一轮当前出牌人（理论上会有不同）
			_nowOutedCardPeople = nowConvertedCardPeople;
			_nextOutCardPeople = nextConvertedCardPeople;

			// Hides that seat's previous play, shows its pass tag and plays the pass voice.
			GameUpdateTagPass(_nowOutedCardPeople, true);

			Debug.Log("_nowOutedCardPeople=" + _nowOutedCardPeople);
			// When the local seat passed, the clock and buttons go away and any raised cards drop
			// back to normal.
			if (_nowOutedCardPeople == 0)
			{
				_gameUi.GameUIStopClock();
				_gameUi.GameUIHideAllFun();

				byte[] bUpCardList = _gameUi.GameUIGetHandCardUp(0).ToArray();
				Debug.Log("onGameMessagePlayerPassCards bUpCardList=" + bUpCardList.Length);
				_gameUi.GameUIUpdateHandCardStatus(0, UICard_10003100.CardStatus.Normal, bUpCardList);
				_gameUi.GameUISetHandCardsDown(0);
			}

			// An invalid next seat stops here, so the table is not cleared and no turn is started.
			if (_nextOutCardPeople >= byte.MaxValue)
			{
				Debug.Log("_nextOutCardPeople=" + _nextOutCardPeople);
				return;
			}
			// The next player's old pass tag and old play are cleared before their turn.
			_gameUi.GameUIUpdateTagPass(_nextOutCardPeople, false);
			_gameUi.GameUIHideUserPutCard(_nextOutCardPeople);

			//True用于新一轮开始，False用于非新一轮
			_byNewRound = msgPassCard.byNewRound == 1;

			// Clearing the table here is what lets the next turn check legality as a free lead.
			if (_byNewRound)
			{
				Array.Clear(_bigCards, 0, _bigCards.Length);
				_bigCardCount = 0;
			}

			// Local turn. If any play exists, the clock starts with AutoPutCard as its timeout
			// action; if not, a pass is sent automatically after TimeCantPutCard (2 s).
			if (_nextOutCardPeople == 0)
			{
				if (IsCurrCanPutCard)
				{
					// The server's think time replaces the static default for this turn.
					TimeThinkPutCard = msgPassCard.nOutCardnThinkTime;
					_gameUi.GameUIStartClock(TimeThinkPutCard, AutoPutCard);
					_gameUi.GameUISetFunStatus(GameUIManager_10003100.PlayerStatus.CardPlay, GetBtnPassStatus(), GetBtnReChooseStatus(), GetBtnAdviseStatus(), GetBtnOutCardStatus());
				}
				else
				{
					Invoke("InvokeShowPass", TimeCantPutCard);
				}


				//当是新一轮开始时，如果手牌能一次出完，直接选中全部手牌
				if (_byNewRound)
				{
					// The third argument false is passed through unchanged to the card logic.
					if (CardLogic_10003100.GetCardShape(_userCard.Card[_nextOutCardPeople].data, _userCard.CardNum[_nextOutCardPeople], false) != (int)CardType_10003100.IS_ERROR)
					{
						_gameUi.GameUIUpdateHandCardStatus(_nextOutCardPeople, UICard_10003100.CardStatus.Yellow, _userCard.Card[_nextOutCardPeople].data);
						_gameUi.GameUISetHandCardUp(_nextOutCardPeople, _userCard.Card[_nextOutCardPeople].data);
						_gameUi.GameUISetFunStatus(GameUIManager_10003100.PlayerStatus.CardPlay, GetBtnPassStatus(), GetBtnReChooseStatus(), GetBtnAdviseStatus(), GetBtnOutCardStatus());
					}
				}
				else
				{
					//生成提示牌
					GenerateTipCards(_userCard.Card[_nextOutCardPeople].data, _userCard.CardNum[_nextOutCardPeople], _bigCards, _bigCardCount);
				}
			}
		}
		/// <summary>
		/// 玩家出牌
		/// </summary>
		private void onGameMessagePlayerOutCards(byte[] mainData)
		{
			// Applies one seat's play: records it as the new biggest, shows the cards with a shape
			// animation and sound, updates that seat's remaining hand, and starts the next turn
			// when it belongs to the local seat.
			int messageLen = DataParse.GetStructLength<CMD_S_Player_Out_Cards>();
			if (messageLen != mainData.Length)
			{
				Debug.LogError("CMD_S_Player_Out_Cards length not match! client=" + messageLen + " server=" + mainData.Length);
				return;
			}

			_isGameBegin = true;
			_isBeginPlay = true;
			//玩家出牌
			CMD_S_Player_Out_Cards msgOutCard = DataParse.BytesToStruct<CMD_S_Player_Out_Cards>(mainData);

			// Both seats are mapped with GetPlayerDirection before use.
			byte nowConvertedCardPeople = GetPlayerDirection(msgOutCard.nOutCardsDeskStation);
			byte nextConvertedCardPeople = GetPlayerDirection(msgOutCard.nNextDeskStation);

			//出牌
			_nowOutedCardPeople = nowConvertedCardPeople;
			//取消出牌优先权,取消本地当前牌
			_bigOutCardStation = nowConvertedCardPeople;

			//更新下一出牌位置
			_nextOutCardPeople = nextConvertedCardPeople;

			//new round or not
			_byNewRound = false;
			// Once any card has been played, the forced-first-lead rule is over and the pass
			// button may show again.
			_landLordFirst = false;

			// The server list is sorted in place before copying, so the UI, shape check and sound
			// all see sorted cards.
			byte[] byCurrCardList = new byte[msgOutCard.nCardCount];
			CardLogic_10003100.SortCard(msgOutCard.byCardList, null, (byte)msgOutCard.nCardCount);
			Array.Copy(msgOutCard.byCardList, byCurrCardList, msgOutCard.nCardCount);

			_gameUi.GameUIUpdatePutCard(_nowOutedCardPeople, byCurrCardList, byCurrCardList.Length);

			// The shape drives the sprite animation, the bomb effects and the voice line.
			int cardShape = CardLogic_10003100.GetCardShape(byCurrCardList, byCurrCardList.Length, false);
			//播放牌型动画
			_gameUi.GameUIPlaySpriteAnimation(_nowOutedCardPeople, GameUIManager_10003100.EGameAnimation.PaiXin, cardShape);

			//牌形动画处理
			if (msgOutCard.nCardCount > 9)
			{
				_gameUi.GameUIUpdateHeadIconStatus(_nextOutCardPeople, UIPlayerGroup_10003100.HeadIconStatus.Suprise);
				Invoke("InvokePlaySoundSurprise", 1.0f);
			}
			// A bomb burns every other seat's head icon and turns the scene red. A king bomb only
			// turns the scene red.
			if (cardShape == (int)CardType_10003100.IS_BOMB)
			{
				for (byte i = 0; i < _userCard.Card.Length; i++)
				{
					if (_nowOutedCardPeople != i)
					{
						_gameUi.GameUIUpdateHeadIconStatus(i, UIPlayerGroup_10003100.HeadIconStatus.Burn);
					}
				}
				_gameUi.GameUIUpdateColorScene(EColorScene.Red);
			}
			if (cardShape == (int)CardType_10003100.IS_KING_BOMB)
			{
				_gameUi.GameUIUpdateColorScene(EColorScene.Red);
			}

			//播放牌型音效
			_gameUi.GameUIPlayCommonSound(_nowOutedCardPeople, GameUIManager_10003100.EGameCommonSound.PaiXin, cardShape, byCurrCardList[0] & 15);

			//更新发牌玩家的牌，  byShowCard （0没询问，1显示，2不显示）
			Array.Clear(_userCard.Card[_nowOutedCardPeople].data, 0, _userCard.Card[_nowOutedCardPeople].data.Length);
			_userCard.CardNum[_nowOutedCardPeople] = (byte)msgOutCard.nHandCardCount;

			// Real cards are copied only for the local seat or a seat that has chosen to show its
			// hand (byShowCard 1).
			if (msgOutCard.byShowCard == 1 || _nowOutedCardPeople == 0)
			{
				Array.Copy(msgOutCard.byHandCardData, _userCard.Card[_nowOutedCardPeople].data, _userCard.CardNum[_nowOutedCardPeople]);
				if (_nowOutedCardPeople == 0)
				{
					_gameUi.GameUIStopClock();
					_gameUi.GameUIHideAllFun();
				}
				CardLogic_10003100.SortCard(_userCard.Card[_nowOutedCardPeople].data, null, _userCard.CardNum[_nowOutedCardPeople]);
				_gameUi.GameUIUpdateHandCards(_nowOutedCardPeople, _userCard.Card[_nowOutedCardPeople].data, _userCard.CardNum[_nowOutedCardPeople], UICard_10003100.CardStatus.Normal);
			}
			else
			{
				//不想明牌地主
				if (_landLordIndex == _nowOutedCardPeople)
				{
					// A landlord who does not show the hand still reveals the back cards: a zeroed
					// 20-byte buffer gets each back card at its reported position, and all other
					// slots stay 0.
					byte[] card14 = new byte[TimeWaitToLeave];
					for (int i = 0; i < msgOutCard.nBackCardPos.Length; i++)
					{
						if (msgOutCard.nBackCardPos[i] > -1)
						{
							card14[msgOutCard.nBackCardPos[i]] = _cacheDataBackCards[i];
						}
					}

					// Copies as many bytes as the landlord now holds, so the back cards land at
					// their positions inside that count.
					Array.Copy(card14, _userCard.Card[_nowOutedCardPeople].data, _userCard.CardNum[_nowOutedCardPeople]);

					_gameUi.GameUIUpdateHandCards(_nowOutedCardPeople, _userCard.Card[_nowOutedCardPeople].data, _userCard.CardNum[_nowOutedCardPeople], _gameUi.CardStatus);
					// The back cards are marked Normal, while the rest of that hand keeps the
					// hidden card status.
					_gameUi.GameUIUpdateHandCardStatus(_nowOutedCardPeople, UICard_10003100.CardStatus.Normal, _cacheDataBackCards);
				}
				else
				{
					_gameUi.GameUIUpdateHandCards(_nowOutedCardPeople, _userCard.Card[_nowOutedCardPeople].data, _userCard.CardNum[_nowOutedCardPeople], _gameUi.CardStatus);
				}
			}

			//更新当前出牌倍数--最后  
			_gameUi.GameUIUpdateDiFenY(msgOutCard.nGameMultiply);

			// An invalid next seat stops before the table cards are updated, so the previous play
			// stays as _bigCards.
			if (_nextOutCardPeople >= byte.MaxValue)
			{
				Debug.Log("_nextOutCardPeople=" + _nextOutCardPeople);
				return;
			}

			//如果当前牌数是0 不显示 不要
			_gameUi.GameUIUpdateTagPass(_nextOutCardPeople, false);
			_gameUi.GameUIHideUserPutCard(_nextOutCardPeople);

			//更新当前牌
			Array.Clear(_bigCards, 0, _bigCards.Length);
			_bigCardCount = 0;
			Array.Copy(msgOutCard.byCardList, _bigCards, msgOutCard.nCardCount);
			//更新牌数
			_bigCardCount = (byte)msgOutCard.nCardCount;

			//轮到我出牌了
			if (_nextOutCardPeople == 0)
			{
				if (IsCurrCanPutCard)
				{
					TimeThinkPutCard = msgOutCard.nOutCardnThinkTime;
					_gameUi.GameUIStartClock(TimeThinkPutCard, AutoPutCard);
					_gameUi.GameUISetFunStatus(GameUIManager_10003100.PlayerStatus.CardPlay, GetBtnPassStatus(), GetBtnReChooseStatus(), GetBtnAdviseStatus(), GetBtnOutCardStatus());
				}
				else
				{
					Invoke("InvokeShowPass", TimeCantPutCard);
				}

				//生成提示牌
				GenerateTipCards(_userCard.Card[_nextOutCardPeople].data, _userCard.CardNum[_nextOutCardPeople], _bigCards, _bigCardCount);
			}
		}
		/// <summary>
		/// Delayed surprise voice for the seat after a long play.
		/// </summary>
		private void InvokePlaySoundSurprise()
		{
			if (IsInvoking("InvokePlaySoundSurprise"))
			{
				CancelInvoke("InvokePlaySoundSurprise");
			}
			_gameUi.GameUIPlayCommonSound(_nextOutCardPeople, GameUIManager_10003100.EGameCommonSound.WaZheMoChang);
		}
		/// <summary>
		/// 警报 -- 玩家牌数
		/// </summary>
		private void onGameMessageCardsCountWarn(byte[] mainData)
		{
			// Low-card warning. The voice plays at once, and the alarm icon and animation follow
			// 1.5 s later from the stored message.
			int messageLen = DataParse.GetStructLength<CMD_S_Cards_Num_Warning>();
			if (messageLen != mainData.Length)
			{
				Debug.LogError("CMD_S_Cards_Num_Warning length not match! client=" + messageLen + " server=" + mainData.Length);
				return;
			}

			// Stored because InvokePlaySpriteAnimJinChe reads the seat again after the delay.
			cmdSCardsNumWarning = DataParse.BytesToStruct<CMD_S_Cards_Num_Warning>(mainData);

			// The warned seat is mapped with GetPlayerDirection.
			byte mangaIndex = GetPlayerDirection(cmdSCardsNumWarning.nDeskStation);

			//播放语音
			_gameUi.GameUIPlayCommonSound(mangaIndex, GameUIManager_10003100.EGameCommonSound.JingBao);
			// The delay lets the warning voice lead the animation.
			Invoke("InvokePlaySpriteAnimJinChe", 1.5f);
		}
		/// <summary>
		/// Turns on the alarm icon with its sound and plays the warning animation for the stored
		/// seat.
		/// </summary>
		private void InvokePlaySpriteAnimJinChe()
		{
			if (IsInvoking("InvokePlaySpriteAnimJinChe"))
			{
				CancelInvoke("InvokePlaySpriteAnimJinChe");
			}
			byte mangaIndex = GetPlayerDirection(cmdSCardsNumWarning.nDeskStation);
			//设置报警图标显示
			GameUpdateAlarm(mangaIndex, true, true);

			//玩家牌数小于报警牌数
			_gameUi.GameUIPlaySpriteAnimation(mangaIndex, GameUIManager_10003100.EGameAnimation.JinChe);
		}
		/// <summary>
		/// 服务端广播消息，要求某玩家出牌
		/// </summary>
		private void onGameMessagePlayerOperate(byte[] mainData)
		{
			// The server names whose turn it is and restates the cards to beat. This also ends any
			// open change-card panel and clears its clock.
			int messageLen = DataParse.GetStructLength<CMD_S_Player_Operate>();
			if (messageLen != mainData.Length)
			{
				Debug.LogError("CMD_S_Player_Operate length not match! client=" + messageLen + " server=" + mainData.Length);
				return;
			}
			// Receiving an operate message means the change-card stage is over, so its panel is
			// removed regardless of state.
			_gameUi.RemoveUIChangeCard();
			_gameUi.GameUIStopClock();
			// The local hand becomes clickable again.
			_gameUi.GameUIUpdateHandCardHitStatus(0, true);

			CMD_S_Player_Operate msgPlayerOperate = DataParse.BytesToStruct<CMD_S_Player_Operate>(mainData);
			byte convertedCardPeople = GetPlayerDirection(msgPlayerOperate.nDeskStation);

			//True用于新一轮开始，False用于非新一轮
			_byNewRound = (msgPlayerOperate.byNewRound == 1);
			//最大牌出牌人更新
			_bigOutCardStation = (byte)msgPlayerOperate.nBigCardChairID;
			//更新牌的数据，之前牌设置为空
			Array.Clear(_bigCards, 0, (int)_bigCardCount);
			Array.Copy(msgPlayerOperate.byBigCardList, _bigCards, msgPlayerOperate.nBigCardCount);
			//更新牌数
			_bigCardCount = (byte)msgPlayerOperate.nBigCardCount;

			// Only the local seat gets a redraw, a clock and buttons.
			if (convertedCardPeople == 0)
			{
				_gameUi.GameUIUpdateHandCards(convertedCardPeople, _userCard.Card[0].data, _userCard.CardNum[0], UICard_10003100.CardStatus.Normal);

				// The think time comes from the message.
				TimeThinkPutCard = msgPlayerOperate.nThinkTime;

				//检查是否能出牌
				if (IsCurrCanPutCard)
				{
					// Here the timeout passes instead of calling AutoPutCard.
					_gameUi.GameUIStartClock(TimeThinkPutCard, () => { PassCallbackClick(null, null); });
					_gameUi.GameUISetFunStatus(GameUIManager_10003100.PlayerStatus.CardPlay, GetBtnPassStatus(), GetBtnReChooseStatus(), GetBtnAdviseStatus(), GetBtnOutCardStatus());
				}
				else
				{
					// When no legal play exists, the pass is sent automatically after
					// TimeCantPutCard seconds.
					Invoke("InvokeShowPass", TimeCantPutCard);
				}

			}
			// Play counts as started even when the turn belongs to another seat.
			_isBeginPlay = true;
		}
		/// <summary>
		/// 显示不要
		/// </summary>
		void InvokeShowPass()
		{
			// Timer target used when the local hand cannot beat the table: it acts as a press of
			// the pass button.
			if (IsInvoking("InvokeShowPass"))
			{
				CancelInvoke("InvokeShowPass");
			}
			PassCallbackClick(null, null);
		}
		/// <summary>
		/// 换牌完成：主题是通知玩家底牌
		/// </summary>
		private void onGameMessageChangeCardResult(byte[] mainData)
		{
			// Result of a change-card choice. It rewrites all three hands, re-hides the landlord's
			// back cards, hides the changed card in the local hand and starts the three-step
			// insert animation.
			int messageLen = DataParse.GetStructLength<CMD_S_Change_Card_Result>();
			if (messageLen != mainData.Length)
			{
				Debug.LogError("CMD_S_Change_Card_Result length not match! client=" + messageLen + " server=" + mainData.Length);
				return;
			}
			//换牌的结果
			_tempDataCardResult = DataParse.BytesToStruct<CMD_S_Change_Card_Result>(mainData);
			// The scene is set red for the change-card stage.
			_gameUi.GameUIUpdateColorScene(EColorScene.Red);
			// Without the change-card panel, only the tip generation at the end runs.
			GameUIChangeCard_10003100 uiCard = UIChangeCardInstance();
			if (uiCard)
			{
				//初始化卡牌显示颜色主题
				uiCard.UpdateColorIconBg(EColorScene.Red);

				// The game multiplier is updated from the result message.
				_gameUi.GameUIUpdateDiFenY(_tempDataCardResult.nGameMultiply);

				//地主牌数据
				byte landIndex = GetPlayerDirection(_tempDataCardResult.nBankerChairID);
				_landLordIndex = landIndex;

				//清理玩家牌数据
				for (int i = 0; i < _userCard.Card.Length; i++)
				{
					Array.Clear(_userCard.Card[i].data, 0, _userCard.CardNum[i]);
					_userCard.CardNum[i] = 0;
				}

				//更新玩家牌数据
				Array.Copy(_tempDataCardResult.byCardList0, _userCard.Card[0].data, _tempDataCardResult.nHandCardCount[0]);
				_userCard.CardNum[0] = (byte)_tempDataCardResult.nHandCardCount[0];

				Array.Copy(_tempDataCardResult.byCardList1, _userCard.Card[1].data, _tempDataCardResult.nHandCardCount[1]);
				_userCard.CardNum[1] = (byte)_tempDataCardResult.nHandCardCount[1];

				Array.Copy(_tempDataCardResult.byCardList2, _userCard.Card[2].data, _tempDataCardResult.nHandCardCount[2]);
				_userCard.CardNum[2] = (byte)_tempDataCardResult.nHandCardCount[2];

				// For each seat: sort, then draw face up if byShowCardInfo is 1, otherwise with
				// the hidden status. For a hidden landlord, the back cards are written over that
				// seat's data at their positions after sorting, and only those cards are shown
				// face up.
				for (byte i = 0, iMax = (byte)_userCard.Card.Length; i < iMax; i++)
				{
					bool bShowCard = (_tempDataCardResult.byShowCardInfo[i] == 1);
					CardLogic_10003100.SortCard(_userCard.Card[i].data, null, _userCard.CardNum[i]);
					_gameUi.GameUIUpdateHandCards(i, _userCard.Card[i].data, _userCard.CardNum[i], (bShowCard ? UICard_10003100.CardStatus.Normal : _gameUi.CardStatus));
					if(!bShowCard && _landLordIndex == i)
					{
						for (int j = 0; j < _tempDataCardResult.nBackCardPos.Length; j++)
						{
							if (_tempDataCardResult.nBackCardPos[j] > -1)
							{
								// Entries of -1 in nBackCardPos are skipped.
								_userCard.Card[i].data[_tempDataCardResult.nBackCardPos[j]] = _cacheDataBackCards[j];

								_gameUi.GameUIUpdateHandCardStatus(_landLordIndex, UICard_10003100.CardStatus.Normal, new byte[] {_userCard.Card[i].data[_tempDataCardResult.nBackCardPos[j]]});
							}
						}
					}

					//特殊处理，让地主当前牌恢复正常
					_gameUi.GameUISetHandCardsDown(i);
				}

				//图片数据已经改变，隐藏图片
				GameObject cardObj = _gameUi.GameUIGetHandCardByCardData(0, _tempDataCardResult.byChangeCard);
				if (cardObj)
				{
					UISprite spr = cardObj.GetComponent<UISprite>();
					cardObj.SetActive(false);
					if (spr)
					{
						_gameUi.SetCardEmptyToSpace(true, spr.name, spr.depth + 1);
						// The insert animation starts 0.5 s later, and only if the card and its
						// sprite were found.
						Invoke("InvokeChangeCardStart", 0.5f);
					}
				}
			}

			//生成提示牌
			GenerateTipCards(_userCard.Card[_nextOutCardPeople].data, _userCard.CardNum[_nextOutCardPeople], _bigCards, _bigCardCount);
		}
		/// <summary>
		/// 换牌动画开始
		/// </summary>
		private void InvokeChangeCardStart()
		{
			// Flies the changed card from 564 units below the placeholder into it, shows surprise
			// on the changing seat, and schedules the data refresh 4.5 s later.
			if (IsInvoking("InvokeChangeCardStart"))
			{
				CancelInvoke("InvokeChangeCardStart");
			}
			//地主牌动画替换换牌的实际牌
			UISprite spriteEmpty = _gameUi.GetCardEmpty();
			Vector3 startPosCard = spriteEmpty.transform.localPosition;
			startPosCard.y -= 564;
			// The changing chair id is cast directly, without GetPlayerDirection.
			byte convertedCardPeople = (byte)_tempDataCardResult.nCardChairID;
			//改变头像表情
			_gameUi.GameUIUpdateHeadIconStatus(convertedCardPeople, UIPlayerGroup_10003100.HeadIconStatus.Suprise);

			//播放语音
			_gameUi.GameUIPlayCommonSound(convertedCardPeople, GameUIManager_10003100.EGameCommonSound.HeHeNiMenCanLou);

			//触发动画
			_gameUi.PlayInsertCardAmin(_gameUi.GetChangeCard(_tempDataCardResult.byChangeCard), startPosCard, spriteEmpty.depth);

			//他人换牌动画，隐藏牌动画停止时，消息刷新地主牌为实际数据
			Invoke("InvokeRefreshChangeCardResult", 4.5f);
		}
		/// <summary>
		/// 刷新地主牌为实际数据，相关扑克动画停止
		/// </summary>
		private void InvokeRefreshChangeCardResult()
		{
			// Shows the real card again, removes the placeholder, clears the six change cards, and
			// animates the change panel out before removing it 1.5 s later.
			if (IsInvoking("InvokeRefreshChangeCardResult"))
			{
				CancelInvoke("InvokeRefreshChangeCardResult");
			}
			GameObject gameObj = _gameUi.GameUIGetHandCardByCardData(0, _tempDataCardResult.byChangeCard);
			if (gameObj)
			{
				gameObj.SetActive(true);
				_gameUi.SetCardEmptyToSpace(false, "empty");
			}

			_gameUi.SetChangeCards(new byte[6], false);

			GameUIChangeCard_10003100 uiCard = UIChangeCardInstance();
			if (uiCard)
			{
				uiCard.AnimUIOut();

				//移除换牌
				Invoke("InvokeRemoveChangeCard", 1.5f);
			}
		}
		/// <summary>
		/// Final step of the change sequence: unlocks play, refreshes buttons and redraws the local
		/// hand face up.
		/// </summary>
		private void InvokeRemoveChangeCard()
		{
			if (IsInvoking("InvokeRemoveChangeCard"))
			{
				CancelInvoke("InvokeRemoveChangeCard");
			}
			_gameUi.RemoveUIChangeCard();
			_gameUi.GameUIUpdateHandCardHitStatus(0, true);

			_isBeginPlay = true;
			_gameUi.GameUISetFunStatus(GameUIManager_10003100.PlayerStatus.CardPlay, GetBtnPassStatus(), GetBtnReChooseStatus(), GetBtnAdviseStatus(), GetBtnOutCardStatus());
			_gameUi.GameUIUpdateHandCards(0, _userCard.Card[0].data, _userCard.CardNum[0], UICard_10003100.CardStatus.Normal);
		}
		/// <summary>
		///服务器解析数据后,把该玩家消息发送到庄家，然庄家做是否换牌的选择
		/// </summary>
		private void onGameMessageChangeCard(byte[] mainData)
		{
			// Asks a seat to choose a card change. For the local seat it starts a timed choice and
			// redraws the hand without the filtered value. For every seat it opens the panel with
			// the candidate cards.
			int messageLen = DataParse.GetStructLength<CMD_S_Player_Change_Card>();
			if (messageLen != mainData.Length)
			{
				Debug.LogError("CMD_S_Player_Change_Card length not match! client=" + messageLen + " server=" + mainData.Length);
				return;
			}

			// Any running clock and buttons are cleared, and hand hits are disabled during the
			// change.
			_gameUi.GameUIStopClock();
			_gameUi.GameUIHideAllFun();
			_gameUi.GameUIUpdateHandCardHitStatus(0, false);

			CMD_S_Player_Change_Card msgChangeCard = DataParse.BytesToStruct<CMD_S_Player_Change_Card>(mainData);

			byte convertedCardPeople = GetPlayerDirection(msgChangeCard.nChairID);
			// Only the local seat gets a clock, and a timeout there sends an empty change through
			// ChangeCardQuitCallback.
			if (convertedCardPeople == 0)
			{
				// The think time comes from the message.
				TimeThinkChangeCard = msgChangeCard.nThinkTime;
				//清理地主牌动画
				_gameUi.GameUIUpdateTagPass(convertedCardPeople, false);
				_gameUi.GameUIHideUserPutCard(convertedCardPeople);

				//计时器
				_gameUi.GameUIStartClock(TimeThinkChangeCard, () => { ChangeCardQuitCallback(null, null); }, 1);

				//更新手牌数据
				byte Count = (byte)(_userCard.CardNum[convertedCardPeople] - 1);

				byte[] temCard = new byte[TimeWaitToLeave];
				List<byte> cards = new List<byte>();

				// The hand is copied into a 20-byte buffer. Every entry equal to 78 is dropped;
				// zeros past the hand are kept. Only the first Count entries are then sorted and
				// drawn.
				Array.Copy(_userCard.Card[convertedCardPeople].data, temCard, _userCard.CardNum[convertedCardPeople]);

				for (var i = 0; i < temCard.Length; i++)
				{
					byte temByte = temCard[i];
					if (temByte != 78)
					{
						cards.Add(temByte);
					}
				} 

				byte[] temList = cards.ToArray();

				CardLogic_10003100.SortCard(temList, null, Count);

				_gameUi.GameUIUpdateHandCards(convertedCardPeople, temList, Count, UICard_10003100.CardStatus.Normal);
			}

			//更新六张牌数据
			byte[] _cacheDataBackCards = new byte[msgChangeCard.nCardCount];
			Array.Copy(msgChangeCard.byCardArray, _cacheDataBackCards, msgChangeCard.nCardCount);
			// The candidates are sorted before the panel displays them.
			CardLogic_10003100.SortCard(_cacheDataBackCards, null, (byte)_cacheDataBackCards.Length);

			//显示换牌窗口
			GameUIChangeCard_10003100 uiChange = UIChangeCardInstance();
			// The panel receives the sorted candidates only if it exists.
			if (uiChange)
			{
				uiChange.ResetUI(_cacheDataBackCards);
			}

			// Play is marked as not begun while the change is pending.
			_isBeginPlay = false;
		}
		/// <summary>
		/// 游戏正式开始，叫地主阶段结束
		/// </summary>
		private void onGameMessageGameBeginPlay(byte[] mainData)
		{
			// Bidding is over and play begins. The named seat is both the landlord and the first
			// to lead, with an empty table.
			int messageLen = DataParse.GetStructLength<CMD_S_BeginPlay>();
			if (messageLen != mainData.Length)
			{
				Debug.LogError("CMD_S_BeginPlay length not match! client=" + messageLen + " server=" + mainData.Length);
				return;
			}

			_gameUi.GameUIStopClock();
			_gameUi.GameUIUpdateHandCardHitStatus(0, true);
			_isGameBegin = true;
			_isBeginPlay = true;

			//游戏正式开始,该消息是相对于玩家视图之下的，所以应该先转换
			CMD_S_BeginPlay msg = DataParse.BytesToStruct<CMD_S_BeginPlay>(mainData);

			// The leading seat is mapped with GetPlayerDirection.
			byte convertedCardPeople = GetPlayerDirection(msg.nOutDeskStation);
			//更新出牌人信息
			_nowOutedCardPeople = convertedCardPeople;
			_bigOutCardStation = convertedCardPeople;
			// The first player to lead is also recorded as the landlord.
			_landLordIndex = convertedCardPeople;
			//new round or not
			_byNewRound = true;

			//只有玩家可以强制出牌（新一轮），其他玩家询问是否出牌（有的话，不出就是了）
			if (_nowOutedCardPeople == 0)
			{
				//更新下次出牌人
				_nextOutCardPeople = 0;
				//隐藏手牌排序设置按钮
				_gameUi.GameUISetHandCardsDown(_nowOutedCardPeople);

				Array.Clear(_bigCards, 0, _bigCards.Length);
				_bigCardCount = 0;
				// Read by GetBtnPassStatus and cleared by the next card play.
				_landLordFirst = true;
				TimeThinkPutCard = msg.nThinkTime;
				// A timeout here plays automatically rather than passing.
				_gameUi.GameUIStartClock(TimeThinkPutCard, AutoPutCard);//强制出牌必须出牌
				_gameUi.GameUISetFunStatus(GameUIManager_10003100.PlayerStatus.CardPlay, GetBtnPassStatus(), GetBtnReChooseStatus(), GetBtnAdviseStatus(), GetBtnOutCardStatus());
			}
		}
		/// <summary>
		/// 自动出牌
		/// </summary>
		private void AutoPutCard()
		{
			// AutoPutCard plays only while the player holds the biggest play (leading). Otherwise
			// the player passes.
			if(_bigOutCardStation == 0)
			{
				// AutoOutCard fills this 20-byte buffer and count. The whole buffer is sent, with
				// nCardCount saying how much of it is valid.
				byte[] tempData = new byte[TimeWaitToLeave];
				int count = 0;
				CardLogic_10003100.AutoOutCard(_userCard.Card[0].data, _userCard.CardNum[0], _bigCards, _bigCardCount, tempData, ref count, (_bigCardCount == 0));
				if (count > 0)
				{
					//根据当前牌的合法性，自动出牌
					CMD_C_Player_Out_Card msg = new CMD_C_Player_Out_Card
					{
						byCardList = tempData, 
						nCardCount = count,
					};
					// Main id from the message type's high part, sub id from the out-card id's low
					// byte.
					this.SendGameData<CMD_C_Player_Out_Card>(msg, (byte)Math.Floor(((float)MsgId.MessageType.GAME_MESSAGE) / 0x10000), (byte)(((int)MsgId.GameMsg.SUB_C_PLAYER_OUT_CARD >> 0) & 0xff));
				}
				else
				{
					// No automatic play was found even though the local seat held the biggest
					// play, so it falls back to passing.
					Debug.Log("AutoPutCard");
					PassCallbackClick(null, null);
				}
			}
			else
			{
				PassCallbackClick(null, null);
			}
		}
		/// <summary>
		/// 游戏开始服务端发送的底牌：该消息是相对于玩家视图之下的，所以应该先转换
		/// </summary>
		private void onGameMessageSendBackCards(byte[] mainData)
		{
			// Back cards go to the landlord. The cards and their positions are cached, the
			// landlord animation plays, and the hand-over follows 1.5 s later.
			int messageLen = DataParse.GetStructLength<CMD_S_Send_BackCards>();
			if (messageLen != mainData.Length)
			{
				Debug.LogError("CMD_S_Send_BackCards length not match! client=" + messageLen + " server=" + mainData.Length);
				return;
			}
			_isGameBegin = true;
			_isBeginPlay = false;
			// The clock and buttons are cleared.
			_gameUi.GameUIStopClock();
			_gameUi.GameUIHideAllFun();

			//底牌数据
			CMD_S_Send_BackCards msg = DataParse.BytesToStruct<CMD_S_Send_BackCards>(mainData);

			// Copies nBackCardCount cards and positions into the fixed three-slot caches, after
			// zeroing those caches.
			Array.Clear(_cacheDataBackCards, 0, _cacheDataBackCards.Length);
			Array.Copy(msg.byBackCards, _cacheDataBackCards, msg.nBackCardCount);
			_countBackCard = (byte)msg.nBackCardCount;

			Array.Clear(_cacheDataBackCardsIndex, 0, _cacheDataBackCardsIndex.Length);
			Array.Copy(msg.byBackCardsPos, _cacheDataBackCardsIndex, msg.nBackCardCount);

			// The receiving seat is mapped with GetPlayerDirection.
			byte convertedCardPeople = GetPlayerDirection(msg.nGiveBackPeople);
			_nowOutedCardPeople = convertedCardPeople;
			//地主玩家有可能是其他玩家，相机等都会变动
			_landLordIndex = convertedCardPeople;
			// Phase 0 of the landlord animation. Phase 1 plays in InvokeBackCardToLandLord.
			_gameUi.GameUIPlaySpriteAnimation(_landLordIndex, GameUIManager_10003100.EGameAnimation.DiZhu, true, 0);
			//等待发牌结束的动画和特效时间。
			Invoke("InvokeBackCardToLandLord", 1.5f);

			//隐藏头像下的抢地主成功显示
			_gameUi.GameUIHideAllTagRate();
		}
		/// <summary>
		/// Adds the back cards to the landlord's count and data. For the local seat they are sorted
		/// into the hand; for other seats only they are placed at their known positions. The back
		/// cards are raised, then lowered after a pause.
		/// </summary>
		private void InvokeBackCardToLandLord()
		{
			if (IsInvoking("InvokeBackCardToLandLord"))
			{
				CancelInvoke("InvokeBackCardToLandLord");
			}
			//设置地主动画状态
			_gameUi.GameUIPlaySpriteAnimation(_landLordIndex, GameUIManager_10003100.EGameAnimation.DiZhu, true, 1);

			//底牌飞到地主的动画特效
			_gameUi.RemoveEffectFaPai();

			//给玩家加牌
			_userCard.CardNum[_nowOutedCardPeople] += _countBackCard;
			// The local landlord appends the back cards after the 17 dealt cards. Example: 3 back
			// cards fill indexes 17, 18 and 19, then the 20 cards are sorted.
			if (_nowOutedCardPeople == 0)
			{
				//插入地主是玩家时的底牌
				for (int i = 0; i < _countBackCard; i++)
				{
					_userCard.Card[_nowOutedCardPeople].data[i + 17] = _cacheDataBackCards[i];
				}

				//对玩家20张牌（只有地主是玩家这个功能才有）进行排序
				CardLogic_10003100.SortCard(_userCard.Card[_nowOutedCardPeople].data, null, _userCard.CardNum[_nowOutedCardPeople]);

				//原始发牌一定是17张牌
				_gameUi.GameUIUpdateHandCards(_nowOutedCardPeople, _userCard.Card[_nowOutedCardPeople].data, _userCard.CardNum[_nowOutedCardPeople], UICard_10003100.CardStatus.Normal);
			}
			else
			{
				//隐藏玩家要看到底牌
				for (int i = 0; i < _countBackCard; i++)
				{
					// Positions of -1 are skipped. Other slots of the hidden hand keep whatever
					// they held.
					if (_cacheDataBackCardsIndex[i] > -1)
					{
						_userCard.Card[_nowOutedCardPeople].data[_cacheDataBackCardsIndex[i]] = _cacheDataBackCards[i];
					}
				}

				//只更新别人的卡牌数据就是了
				_gameUi.GameUIUpdateHandCards(_nowOutedCardPeople, _userCard.Card[_nowOutedCardPeople].data, _userCard.CardNum[_nowOutedCardPeople], _gameUi.CardStatus);
			}

			// Raised and yellow after 0.15 s, back to normal after 3.5 s, when the game music also
			// starts.
			Invoke("InvokeSetHandCardUp", TimeInvokeSetHandCardUp);
			Invoke("InvokeSetHandCardDown", TimeInvokeSetHandCardDown);
		}
		/// <summary>
		/// Uses _nowOutedCardPeople, which the back-card handler set to the landlord.
		/// </summary>
		private void InvokeSetHandCardUp()
		{
			//高亮底牌
			_gameUi.GameUISetHandCardUp(_nowOutedCardPeople, _cacheDataBackCards);
			_gameUi.GameUIUpdateHandCardStatus(_nowOutedCardPeople, UICard_10003100.CardStatus.Yellow, _cacheDataBackCards);
		}
		/// <summary>
		/// Uses _landLordIndex, which names the same seat as the one used in InvokeSetHandCardUp.
		/// </summary>
		private void InvokeSetHandCardDown()
		{
			//降下底牌
			_gameUi.GameUISetHandCardsDown(_landLordIndex);
			_gameUi.GameUIUpdateHandCardStatus(_landLordIndex, UICard_10003100.CardStatus.Normal, _cacheDataBackCards);
			_gameUi.GameUIPlayBackgroundSound(GameUIManager_10003100.EGameBackgroundSound.BgGame);
		}
		/// <summary>
		/// 结束叫地主阶段
		/// </summary>
		private void onGameMessageCallScoreEnd(byte[] mainData)
		{
			// No payload is checked here; only the phase flags are updated.
			_isGameBegin = true;
			_isBeginPlay = false;
		}
		/// <summary>
		/// 叫地主完成，消息通知玩家谁是地主
		/// </summary>
		private void onGameMessageCallScoreFinish(byte[] mainData)
		{
			// The landlord is chosen. The head icon is upgraded, and the scene and deal colours
			// follow the landlord's bid.
			int messageLen = DataParse.GetStructLength<CMD_S_CallScore_Finish>();
			if (messageLen != mainData.Length)
			{
				Debug.LogError("CMD_S_CallScore_Result length not match! client=" + messageLen + " server=" + mainData.Length);
				return;
			}

			_isGameBegin = true;
			_isBeginPlay = false;
			//地主出现,消息相对玩家视图而言
			CMD_S_CallScore_Finish msgCallFinish = DataParse.BytesToStruct<CMD_S_CallScore_Finish>(mainData);

			//获取新的桌子号（因为消息是相对于玩家视图下的）
			byte convertedCardPeople = GetPlayerDirection(msgCallFinish.nBankerChairID);

			//更新地主ID
			_landLordIndex = convertedCardPeople;

			//显示地主图片
			_gameUi.GameUIUpdateHeadIconStatus(_landLordIndex, UIPlayerGroup_10003100.HeadIconStatus.UpgradeToLandlord);

			//游戏输赢的底色
			if (_landLordIndex < msgCallFinish.nCallScoreInfo.Length)
			{
				//发牌和底牌的颜色
				int iCall = msgCallFinish.nCallScoreInfo[_landLordIndex];
				// A bid of 1 gives a green scene with blue deal and back cards. A bid of 2 gives a
				// blue scene with red cards. Other values keep the current colours.
				if (iCall == 1)
				{
					_gameUi.GameUIUpdateColorScene(EColorScene.Green);
					_gameUi.GameUIUpdateColorFaPaiDiPai(Color.blue);
				}
				else if (iCall == 2)
				{
					_gameUi.GameUIUpdateColorScene(EColorScene.Blue);
					_gameUi.GameUIUpdateColorFaPaiDiPai(Color.red);
				}
			}
		}
		/// <summary>
		/// 叫分分数
		/// </summary>
		private void onGameMessageCallScoreResult(byte[] mainData)
		{
			// One seat's bid: stops the local clock if it was the local bid, shows that seat's bid
			// tag, and updates the base score in client units.
			int messageLen = DataParse.GetStructLength<CMD_S_Call_Score_Result>();
			if (messageLen != mainData.Length)
			{
				Debug.LogError("CMD_S_Call_Score_Result length not match! client=" + messageLen + " server=" + mainData.Length);
				return;
			}
			_isGameBegin = true;
			_isBeginPlay = false;

			//服务端发送叫分结果
			CMD_S_Call_Score_Result msgCallResult = DataParse.BytesToStruct<CMD_S_Call_Score_Result>(mainData);
			//更新底注
			msgCallResult.nCurrentBaseScore = CommonManager.GoldRateSToC(msgCallResult.nCurrentBaseScore);

			//转换桌子站立位置
			byte convertedCardPeople = GetPlayerDirection(msgCallResult.nDeskStation);

			//更新玩家叫分分数
			if (msgCallResult.nCallScoreInfo.Length <= convertedCardPeople)
			{
				Debug.LogError("out of rang msg.nCallScoreInfo index=" + msgCallResult.nDeskStation);
				return;
			}
			if (convertedCardPeople == 0)
			{
				_gameUi.GameUIStopClock();
				_gameUi.GameUIHideAllFun();
			}
			// The bid value is narrowed to a byte for the tag.
			_gameUi.GameUIUpdateTagRate(convertedCardPeople, true, (byte)msgCallResult.nCallScoreInfo[convertedCardPeople]);

			_gameUi.GameUIUpdateDiFenX(msgCallResult.nCurrentBaseScore);
		}
		/// <summary>
		/// 叫地主请求
		/// </summary>
		private void onGameMessageCallScoreRequest(byte[] mainData)
		{
			// The server asks a seat to bid. Only the local seat gets a clock and the bid buttons.
			int messageLen = DataParse.GetStructLength<CMD_S_Call_Score_Request>();
			if (messageLen != mainData.Length)
			{
				Debug.LogError("CMD_S_Call_Score_Request length not match! client=" + messageLen + " server=" + mainData.Length);
				return;
			}

			_isGameBegin = true;
			_isBeginPlay = false;
			//请求玩家叫分，消息是相对于玩家视图之下的，所以应该先转换
			CMD_S_Call_Score_Request msgCallRequest = DataParse.BytesToStruct<CMD_S_Call_Score_Request>(mainData);

			byte convertedCardPeople = GetPlayerDirection(msgCallRequest.nDeskStation);

			if (convertedCardPeople == 0)
			{
				// The think time comes from the message.
				TimeCallLandlord = msgCallRequest.nCallScoreThinkTime;
				//阶段标记为0的叫地主
				_gameUi.GameUIStartClock(TimeCallLandlord, () => { RateCallback(null, new CallLandlordRate_10003100()); }, 0);
				_gameUi.GameUISetFunStatus(GameUIManager_10003100.PlayerStatus.CallLandlord);
			}
		}
		/// <summary>
		/// 发送给客户端完成的信号，可以让客户端能做一些结束动画之类的操作
		/// </summary>
		private void onGameMessageSendFinish(byte[] mainData)
		{
			// Deal-finished notice: no payload is read, only the phase flags change.
			_isGameBegin = true;
			_isBeginPlay = false;
		}
		/// <summary>
		/// 游戏场景发牌
		/// </summary>
		private void onGameMessageSendAllCards(byte[] mainData)
		{
			// A new deal: resets all state and UI, shows the credit bar, and unpacks the three
			// hands. The animated deal then starts from OnFinishAnimHead when seat 2's head icon
			// finishes.
			int messageLen = DataParse.GetStructLength<CMD_S_Send_AllCards>();
			if (messageLen != mainData.Length)
			{
				Debug.LogError("CMD_S_Send_AllCards length not match! client=" + messageLen + " server=" + mainData.Length);
				return;
			}
			// Must run before the hands are filled, because it zeroes every card buffer.
			InitGameData();
			_gameUi.GameUIHideAllFun();
			_gameUi.GameUIHideAllTagRate();
			// Every seat's cards are hidden and lowered before the deal.
			for (byte i = 0; i < _gameUi.PlayerGroups.Length; i++)
			{
				_gameUi.GameUIHideUserHandCards(i);
				_gameUi.GameUISetHandCardsDown(i);
			}
			_gameUi.RemoveEffectFaPai();
			_gameUi.RemoveUIYafen();

			_isGameBegin = true;
			_isBeginPlay = false;
			//玩家数据，消息是相对于玩家视图的
			CMD_S_Send_AllCards msg = DataParse.BytesToStruct<CMD_S_Send_AllCards>(mainData);

			// The money fields are converted to client units.
			msg.nPlayerCredit = CommonManager.GoldRateSToC(msg.nPlayerCredit);
			msg.nPlayerBet = CommonManager.GoldRateSToC(msg.nPlayerBet);
			msg.nGameBase = CommonManager.GoldRateSToC(msg.nGameBase);

			//玩家2号位头像
			_gameUi.GameUIUpdateHeadIcon(1, (byte)msg.nPlayerID1, true, null);
			_gameUi.GameUIUpdateHeadIcon(2, (byte)msg.nPlayerID2, true, OnFinishAnimHead);
			//游戏底部数值-最先
			_gameUi.GameUIUpdateYafen(msg.nPlayerCredit, msg.nPlayerBet, msg.nGameBase, msg.nMultiply);

			// The hands are packed back to back in byUserCardList. Example: counts 17, 17, 17 give
			// seat 0 bytes 0–16, seat 1 bytes 17–33 and seat 2 bytes 34–50.
			int iCardOffset = 0;
			for (int i = 0; i < _gameUi.PlayerGroups.Length; i++)
			{
				int iLength = msg.byUserCardCount[i];
				byte[] temp = new byte[iLength];
				DataParse.MemCpy (temp, msg.byUserCardList, 0, iCardOffset, iLength);
				iCardOffset += iLength;

				// The seat is mapped with GetPlayerDirection. Cards stay unsorted here; the local
				// hand is sorted after the deal animation.
				byte playerDirection = GetPlayerDirection(i);

				_userCard.CardNum[playerDirection] = (byte)iLength;
				Array.Copy(temp, _userCard.Card[playerDirection].data, iLength);
			}
		}
		/// <summary>
		/// Plays the deal effect and starts revealing cards once the effect has run. With speed 2
		/// that is 2.45 / 2 = 1.225 s.
		/// </summary>
		private void OnFinishAnimHead()
		{
			//发牌特效
			GameUpdateEffectFapai(speedAnimSendCard);
			Invoke("InvokeSendUserAllCard", 2.45f / speedAnimSendCard);
		}
		/// <summary>
		/// Disables hand hits and starts the repeating SendCard, cancelling any earlier repeat
		/// first so two deals never interleave.
		/// </summary>
		private void InvokeSendUserAllCard()
		{
			if (IsInvoking("InvokeSendUserAllCard"))
			{
				CancelInvoke("InvokeSendUserAllCard");
			}
			_gameUi.GameUIUpdateHandCardHitStatus(0, false);
			if (IsInvoking("SendCard"))
			{
				CancelInvoke("SendCard");
			}
			// Spreads 17 cards over 2 s of the animation. Example: speed 2 gives 2 / 34 ≈ 0.059 s
			// per card, with the first card at about 0.118 s.
			float invokeRepeatTime = (2.45f - 0.45f) / (speedAnimSendCard * 17);
			//发牌时间为2s，动画时长是2.45s，0.45s是预留时间
			InvokeRepeating("SendCard", invokeRepeatTime * 2, invokeRepeatTime);
		}
		/// <summary>
		/// 发牌
		/// </summary>
		private void SendCard()
		{
			// Example: with 17 local cards, ticks 1–17 reveal cards and the 18th tick stops.
			if (_sendCardIndex >= _userCard.CardNum[0])
			{
				if (IsInvoking("SendCard"))
				{
					CancelInvoke("SendCard");
				}
				//发牌一次完成发牌特效
				Invoke("InvokeRefreshHandCardsHide", 1.5f);

				return;
			}

			// The same index is used for every seat, so seats are limited by the local seat's
			// count.
			_sendCardIndex++;
			_gameUi.GameUIUpdateHandCards(0, _userCard.Card[0].data, _sendCardIndex, UICard_10003100.CardStatus.Normal);
			_gameUi.GameUIUpdateHandCards(1, _userCard.Card[1].data, _sendCardIndex, _gameUi.CardStatus);
			_gameUi.GameUIUpdateHandCards(2, _userCard.Card[2].data, _sendCardIndex, _gameUi.CardStatus);
		}
		/// <summary>
		/// Redraws the local hand with the hidden status, then 0.5 s later sorts it and shows it
		/// face up.
		/// </summary>
		private void InvokeRefreshHandCardsHide()
		{
			//发牌的时候，玩家可以看牌
			if (IsInvoking("InvokeRefreshHandCardsHide"))
			{
				CancelInvoke("InvokeRefreshHandCardsHide");
			}
			_gameUi.GameUIUpdateHandCards(0, _userCard.Card[0].data, _userCard.CardNum[0], _gameUi.CardStatus);
			Invoke("InvokeRefreshHandCardsShow", 0.5f);
		}
		private void InvokeRefreshHandCardsShow()
		{
			if (IsInvoking("InvokeRefreshHandCardsShow"))
			{
				CancelInvoke("InvokeRefreshHandCardsShow");
			}
			CardLogic_10003100.SortCard(_userCard.Card[0].data, null, _userCard.CardNum[0]);
			_gameUi.GameUIUpdateHandCards(0, _userCard.Card[0].data, _userCard.CardNum[0], UICard_10003100.CardStatus.Normal);
		}
		/// <summary>
		/// 玩家下注结果
		/// </summary>
		private void onGameMessagePlayerBet(byte[] mainData)
		{
			// Start of a new hand's betting: clears the gamble, bonus and result panels and stops
			// the background music.
			Debug.Log("SUB_S_PLAYER_BET_SCORE");
			int messageLen = DataParse.GetStructLength<CMD_S_Player_Bet_Result>();
			if (messageLen != mainData.Length)
			{
				Debug.LogError("CMD_S_Player_Bet_Result length not match! client=" + messageLen + " server=" + mainData.Length);
				return;
			}

			_gameUi.RemoveUIXuWan();
			_gameUi.RemoveUIManguan();
			_gameUi.RemoveUIResult();
			_gameUi.GameUIStopBackgroundSound();
		}
		/// <summary> 
		/// 获取游戏场景状态-------------这是游戏断线重连或者预约游戏的关键-----------------
		/// </summary>
		/// <param name="mainData"></param>
		private void OnGameScene(byte[] mainData)
		{
			// The first byte of the payload is the game state. Enum.Parse on its decimal text
			// gives the enum value, and an undefined value makes Parse throw.
			byte _gameStatus = mainData[0];
			CurrentGameState = (GAME_STATE)Enum.Parse(typeof(GAME_STATE), _gameStatus.ToString());

			// State 0 is logged as the betting state; any other value is logged as a reconnect.
			if (_gameStatus != 0)
			{ 
				Debug.Log(_gameStatus + "==断线==" + CommonHelp_10003100.GetEnumTypeByIndex<GAME_STATE>((int)_gameStatus));
			}
			else
			{
				Debug.Log(_gameStatus + "==压分==" + CommonHelp_10003100.GetEnumTypeByIndex<GAME_STATE>((int)_gameStatus));
			}

			// Exit stays blocked unless the state below is waiting-agree.
			_isCanExit = false;

			// States without a case leave the scene unchanged.
			switch ((GAME_STATE)mainData[0])
			{
				case GAME_STATE.GS_WAIT_AGREE:	//等待同意
					_isCanExit = true;
					OnGameSceneWaitAgree(mainData);
					break;
				case GAME_STATE.GS_CALL_SCORE:	//叫地主中
					OnGameSceneCallScore(mainData);
					break;
				case GAME_STATE.GS_PLAY_GAME:	//游戏开始(新的一轮开始)
					OnGameSceneGamePlaying(mainData);
					break;
				case GAME_STATE.GS_CHANGE_CARD://换牌状态
					OnGameSceneChangeCards(mainData);
					break;
				case GAME_STATE.GS_GAME_BONUS://满贯抢庄状态
					OnGameSceneBonusState(mainData);
					break;
				case GAME_STATE.GS_GAME_GAMBLE://赌胜、通过、不要 抢庄状态
					OnGameSceneGambleState(mainData);
					break;
			}
		}
		/// <summary>
		/// 进入赌胜状态
		///  等待中途玩家加入场景消息  --- 断线重连协议（用于掉线和暂离）
		/// </summary>
		/// <param name="mainData">Serialized data from server.</param>
		private void OnGameSceneGambleState(byte[] mainData)
		{
			// Reconnect into the gamble stage. It does the same work as the live gamble message,
			// but through the panel's scene entry.
			int messageLen = DataParse.GetStructLength<GameStation_GambleState>();
			if (messageLen != mainData.Length)
			{
				Debug.LogError("GameStation_GambleState len not match! clent=" + messageLen + " server=" + mainData.Length);
				return;
			}

			GameStation_GambleState msg = DataParse.BytesToStruct<GameStation_GambleState>(mainData);

			msg.nGuaranteedCondition = CommonManager.GoldRateSToC(msg.nGuaranteedCondition);
			msg.nGuaranteedWinning = CommonManager.GoldRateSToC(msg.nGuaranteedWinning);
			msg.nLevelCondition = CommonManager.GoldRateSToC(msg.nLevelCondition);
			msg.nLevelWinning = CommonManager.GoldRateSToC(msg.nLevelWinning);
			msg.nGambleWinLimit = CommonManager.GoldRateSToC(msg.nGambleWinLimit);
			msg.nPlayerCredit = CommonManager.GoldRateSToC(msg.nPlayerCredit);
			msg.nPlayerGambleScore = CommonManager.GoldRateSToC(msg.nPlayerGambleScore);

			// The bet panel is removed before the gamble panel is shown.
			_gameUi.RemoveUIYafen();

			UIGambleInstance().OnGameSceneGambleState(msg);
			_gameUi.GameUIPlayBackgroundSound(GameUIManager_10003100.EGameBackgroundSound.BgXuWan);

			GameUIManager_10003100.EGameCommonSound value = GameUIManager_10003100.EGameCommonSound.Max;
			if (msg.byGambleMainType == 3)
			{
				value = GameUIManager_10003100.EGameCommonSound.DoubleType;
			}
			else if (msg.byGambleMainType == 4)
			{
				value = GameUIManager_10003100.EGameCommonSound.SingleType;
			}
			else if (msg.byGambleMainType == 5)
			{
				value = GameUIManager_10003100.EGameCommonSound.HalfType;
			}
			_gameUi.GameUIPlayCommonSound(0, value);
		}
		/// <summary>
		/// 进入满贯状态
		/// 游戏状态为满贯的情况下，玩家中途加入
		/// </summary>
		/// <param name="mainData">Serialized data from server.</param>
		private void OnGameSceneBonusState(byte[] mainData)
		{
			// Reconnect into the bonus stage. Positive place values are converted and the rest are
			// passed through.
			int messageLen = DataParse.GetStructLength<GameStation_BonusState>();
			if (messageLen != mainData.Length)
			{
				Debug.LogError("GameStation_BonusState len not match! clent=" + messageLen + " server=" + mainData.Length);
				return;
			}

			GameStation_BonusState msg = DataParse.BytesToStruct<GameStation_BonusState>(mainData);

			msg.nCurrentScore = CommonManager.GoldRateSToC(msg.nCurrentScore);
			msg.nPlayerCredit = CommonManager.GoldRateSToC(msg.nPlayerCredit);
			msg.nPlayerBet = CommonManager.GoldRateSToC(msg.nPlayerBet);
			msg.nGambleWinLimit = CommonManager.GoldRateSToC(msg.nGambleWinLimit);

			for (int i = 0, iMax = msg.nBonusPlaceValue.Length; i < iMax; i++)
			{
				if (msg.nBonusPlaceValue[i] > 0)
				{
					msg.nBonusPlaceValue[i] = CommonManager.GoldRateSToC(msg.nBonusPlaceValue[i]);
				}
			}

			UIBonusInstance().OnGameSceneBonusState(msg);

			_gameUi.GameUIPlayBackgroundSound(GameUIManager_10003100.EGameBackgroundSound.BgBouns);
		}
		/// <summary>
		/// 进入换牌状态
		/// </summary>
		/// <param name="mainData">Serialized data from server.</param>
		private void OnGameSceneChangeCards(byte[] mainData)
		{
			// Reconnect into the change-card stage: restores the scores, colours, heads, last
			// plays, all three hands with hidden back cards, and the change panel. It also starts
			// the local clock when the local seat must choose.
			int messageLen = DataParse.GetStructLength<GameStation_ChangeCards>();
			if (messageLen != mainData.Length)
			{
				Debug.LogError("GameStation_ChangeCards len not match! clent=" + messageLen + " server=" + mainData.Length);
				return;
			}

			// The clock and buttons are cleared, and hand hits are disabled during the change.
			_gameUi.GameUIStopClock();
			_gameUi.GameUIHideAllFun();
			_gameUi.GameUIUpdateHandCardHitStatus(0, false);
			_isGameBegin = true;
			_isBeginPlay = true;

			GameStation_ChangeCards msg = DataParse.BytesToStruct<GameStation_ChangeCards>(mainData);

			msg.nPlayerCredit = CommonManager.GoldRateSToC(msg.nPlayerCredit);
			msg.nPlayerBet = CommonManager.GoldRateSToC(msg.nPlayerBet);
			msg.nGameBase = CommonManager.GoldRateSToC(msg.nGameBase);

			//游戏底部数值-最先
			_gameUi.GameUIUpdateYafen(msg.nPlayerCredit, msg.nPlayerBet, msg.nGameBase, msg.nGameMultiply);
			//游戏输赢的底色
			EColorScene scene = OnGameGetGameSceneColor(msg.nLandMultiply, msg.nGameMultiply);
			_gameUi.GameUIUpdateColorScene(scene);

			//更新头像
			_gameUi.GameUIUpdateHeadIcon(1, (byte)msg.nPlayerID1, false, null);
			_gameUi.GameUIUpdateHeadIcon(2, (byte)msg.nPlayerID2, false, null);

			//获取地主ID
			_landLordIndex = GetPlayerDirection(msg.nBankerChairID);
			//有可能出牌的玩家是自己，转换下
			_nextOutCardPeople = GetPlayerDirection(msg.nCurrentOutCardPlayer);
			// Per seat, a count of 0 shows the pass tag, a count of 255 hides the play, and the
			// local seat's play is also hidden when it is the local turn. byCardList ends up
			// holding the last seat that showed cards, with seat 2 taking precedence.
			byte[] byCardList = new byte[0];
			if (msg.byLastCardCount[0] == 0)
			{
				_gameUi.GameUIUpdateTagPass(0, true);
			}
			else if (msg.byLastCardCount[0] >= byte.MaxValue || _nextOutCardPeople == 0)
			{
				_gameUi.GameUIHideUserPutCard(0);
			}
			else
			{
				byCardList = new byte[msg.byLastCardCount[0]];
				Array.Copy(msg.byLastOutCard1, byCardList, msg.byLastCardCount[0]);
				_gameUi.GameUIUpdatePutCard(0, byCardList, byCardList.Length);
			}

			if (msg.byLastCardCount[1] == 0)
			{
				_gameUi.GameUIUpdateTagPass(1, true);
			}
			else if (msg.byLastCardCount[1] >= byte.MaxValue)
			{
				_gameUi.GameUIHideUserPutCard(1);
			}
			else
			{
				byCardList = new byte[msg.byLastCardCount[1]];
				Array.Copy(msg.byLastOutCard2, byCardList, msg.byLastCardCount[1]);
				_gameUi.GameUIUpdatePutCard(1, byCardList, byCardList.Length);
			}

			if (msg.byLastCardCount[2] == 0)
			{
				_gameUi.GameUIUpdateTagPass(2, true);
			}
			else if (msg.byLastCardCount[2] >= byte.MaxValue)
			{
				_gameUi.GameUIHideUserPutCard(2);
			}
			else
			{
				byCardList = new byte[msg.byLastCardCount[2]];
				Array.Copy(msg.byLastOutCard3, byCardList, msg.byLastCardCount[2]);
				_gameUi.GameUIUpdatePutCard(2, byCardList, byCardList.Length);
			}

			// The shape animation and bomb effects are drawn on the seat to act, using the last
			// shown play.
			if (byCardList.Length > 0)
			{
				int cardShape = CardLogic_10003100.GetCardShape(byCardList, byCardList.Length, false);

				_gameUi.GameUIPlaySpriteAnimation(_nextOutCardPeople, GameUIManager_10003100.EGameAnimation.PaiXin, cardShape);

				if (byCardList.Length > 9)
				{
					_gameUi.GameUIUpdateHeadIconStatus(_nextOutCardPeople, UIPlayerGroup_10003100.HeadIconStatus.Suprise);
				}
				if (cardShape == (int)CardType_10003100.IS_BOMB)
				{
					for (byte i = 0; i < _userCard.Card.Length; i++)
					{
						if (_nextOutCardPeople != i)
						{
							_gameUi.GameUIUpdateHeadIconStatus(i, UIPlayerGroup_10003100.HeadIconStatus.Burn);
						}
					}
					_gameUi.GameUIUpdateColorScene(EColorScene.Red);
				}
				if (cardShape == (int)CardType_10003100.IS_KING_BOMB)
				{
					_gameUi.GameUIUpdateColorScene(EColorScene.Red);
				}
			}
			//player 0 in game scene
			Array.Clear(_userCard.Card[0].data, 0, _userCard.Card[0].data.Length);
			Array.Copy(msg.byPlayer1Cards, _userCard.Card[0].data, msg.nPlayerCardsCount[0]);
			_userCard.CardNum[0] = (byte)msg.nPlayerCardsCount[0];
			CardLogic_10003100.SortCard(_userCard.Card[0].data, null, _userCard.CardNum[0]);
			if (_userCard.CardNum[0] <= msg.nCardsRemainNumWarn)
			{
				GameUpdateAlarm(0, true, true);
			}

			//player 1 in game scene
			Array.Clear(_userCard.Card[1].data, 0, _userCard.Card[1].data.Length);
			Array.Copy(msg.byPlayer2Cards, _userCard.Card[1].data, msg.nPlayerCardsCount[1]);
			_userCard.CardNum[1] = (byte)msg.nPlayerCardsCount[1];
			CardLogic_10003100.SortCard(_userCard.Card[1].data, null, _userCard.CardNum[1]);
			if (_userCard.CardNum[1] <= msg.nCardsRemainNumWarn)
			{
				GameUpdateAlarm(1, true, true);
			}

			//player 2 in game scene
			Array.Clear(_userCard.Card[2].data, 0, _userCard.Card[2].data.Length);
			Array.Copy(msg.byPlayer3Cards, _userCard.Card[2].data, msg.nPlayerCardsCount[2]);
			_userCard.CardNum[2] = (byte)msg.nPlayerCardsCount[2];
			CardLogic_10003100.SortCard(_userCard.Card[2].data, null, _userCard.CardNum[2]);
			if (_userCard.CardNum[2] <= msg.nCardsRemainNumWarn)
			{
				GameUpdateAlarm(2, true, true);
			}

			// Copies the full back-card list from the message into the cache.
			Array.Copy(msg.byBackCardList, _cacheDataBackCards, msg.byBackCardList.Length);

			_gameUi.GameUIUpdateHandCards(0, _userCard.Card[0].data, _userCard.CardNum[0], UICard_10003100.CardStatus.Normal);
			// For a hidden seat, the back cards are written at their positions and only those are
			// drawn face up. Positions of -1 are skipped.
			if (msg.bPlayerShowCards[1] != 1)
			{
				_gameUi.GameUIUpdateHandCards(1, _userCard.Card[1].data, _userCard.CardNum[1], _gameUi.CardStatus);
				for (int i = 0; i < _cacheDataBackCards.Length; i++)
				{
					byte card = _cacheDataBackCards[i];
					if (msg.nBackCardsPos[i] > -1)
					{
						_userCard.Card[1].data[msg.nBackCardsPos[i]] = card;
						_gameUi.GameUIUpdateHandCardStatus(1, UICard_10003100.CardStatus.Normal, new byte[] { card });
					}
				}
			}
			else
			{
				_gameUi.GameUIUpdateHandCards(1, _userCard.Card[1].data, _userCard.CardNum[1], UICard_10003100.CardStatus.Normal);
			}

			if (msg.bPlayerShowCards[2] != 1)
			{
				_gameUi.GameUIUpdateHandCards(2, _userCard.Card[2].data, _userCard.CardNum[2], _gameUi.CardStatus);
				for (int i = 0; i < _cacheDataBackCards.Length; i++)
				{
					byte card = _cacheDataBackCards[i];
					if (msg.nBackCardsPos[i] > -1)
					{
						_userCard.Card[2].data[msg.nBackCardsPos[i]] = card;
						_gameUi.GameUIUpdateHandCardStatus(2, UICard_10003100.CardStatus.Normal, new byte[] { card });
					}
				}
			}
			else
			{
				_gameUi.GameUIUpdateHandCards(2, _userCard.Card[2].data, _userCard.CardNum[2], UICard_10003100.CardStatus.Normal);
			}

			// Local seat to choose: pass tag and old play cleared, and a timeout sends an empty
			// change.
			if (_nextOutCardPeople == 0)
			{
				_gameUi.GameUIUpdateTagPass(_nextOutCardPeople, false);
				_gameUi.GameUIHideUserPutCard(_nextOutCardPeople);
				_gameUi.GameUIStartClock(msg.iThinkTime, () => { ChangeCardQuitCallback(null, null); }, 1);
			}

			//换牌的底牌
			byte[] changeCards = new byte[msg.nChangeCardsCount];
			Array.Copy(msg.byChangeCardsList, changeCards, msg.nChangeCardsCount);
			CardLogic_10003100.SortCard(changeCards, null, (byte)changeCards.Length);

			//显示换牌窗口
			GameUIChangeCard_10003100 uiChangeCard = UIChangeCardInstance();
			if (uiChangeCard)
			{
				uiChangeCard.ResetUI(changeCards);
			}
		}
		/// <summary>
		/// 进入游戏状态，最后有赢家出现
		/// 等待中途玩家加入场景消息  --- 断线重连协议（用于掉线和暂离）
		/// </summary>
		/// <param name="mainData">Serialized data from server.</param>
		private void OnGameSceneGamePlaying(byte[] mainData)
		{
			// Reconnect during play. It restores the money, colours, landlord, turn, table cards,
			// last plays and all hands. Then it either resumes the local turn or, when the hand
			// has ended, rebuilds the result panel directly.
			int messageLen = DataParse.GetStructLength<GameStation_CamePlaying>();
			if (messageLen != mainData.Length)
			{
				Debug.LogError("GameStation_CamePlaying len not match! clent=" + messageLen + " server=" + mainData.Length);
				return;
			}
			_isGameBegin = true;
			_isBeginPlay = true;
			GameStation_CamePlaying msg = DataParse.BytesToStruct<GameStation_CamePlaying>(mainData);

			// The money fields, including those of the end-of-hand result, are converted to client
			// units.
			msg.nPlayerCredit = CommonManager.GoldRateSToC(msg.nPlayerCredit);
			msg.nPlayerBet = CommonManager.GoldRateSToC(msg.nPlayerBet);
			msg.nGameBase = CommonManager.GoldRateSToC(msg.nGameBase);
			msg.nGameEndCredit = CommonManager.GoldRateSToC(msg.nGameEndCredit);
			msg.nGameEndPlayerScore = CommonManager.GoldRateSToC(msg.nGameEndPlayerScore);
			msg.nGameEndPlayerBet = CommonManager.GoldRateSToC(msg.nGameEndPlayerBet);
			msg.nGameEndBaseScore = CommonManager.GoldRateSToC(msg.nGameEndBaseScore);

			//游戏底部数值-最先
			_gameUi.GameUIUpdateYafen(msg.nPlayerCredit, msg.nPlayerBet, msg.nGameBase, msg.nGameMultiply);
			//游戏输赢的底色
			EColorScene scene = OnGameGetGameSceneColor(msg.nLandMultiply, msg.nGameMultiply);
			_gameUi.GameUIUpdateColorScene(scene);

			//更新头像
			_gameUi.GameUIUpdateHeadIcon(1, (byte)msg.nPlayerID1, false, null);
			_gameUi.GameUIUpdateHeadIcon(2, (byte)msg.nPlayerID2, false, null);

			//更新地主ID
			_landLordIndex = GetPlayerDirection(msg.nBankerChairID);
			//更新地主标志
			_gameUi.GameUIPlaySpriteAnimation(_landLordIndex, GameUIManager_10003100.EGameAnimation.DiZhu, false);

			//有可能出牌的玩家是自己，转换下
			_nextOutCardPeople = GetPlayerDirection(msg.nCurrentOutCardPlayer);

			// The table is rebuilt from the message, so legality checks match the server.
			_bigOutCardStation = GetPlayerDirection(msg.nBigCardDeskStation);
			Array.Clear(_bigCards, 0, _bigCards.Length);
			_bigCardCount = 0;
			Array.Copy(msg.byCurBigCardList, _bigCards, msg.nCurBigCardsCount);
			_bigCardCount = (byte)msg.nCurBigCardsCount;

			//false = 游戏中，true = 新的一轮
			_byNewRound = (msg.nCurBigCardsCount == 0);

			// Same last-play rules as the change-card scene, with seat 2 taking precedence for the
			// bomb colour check.
			byte[] byCardList = new byte[0];
			if (msg.byLastCardCount[0] == 0)
			{
				//显示 "不要"
				_gameUi.GameUIUpdateTagPass(0, true);
			}
			else if (msg.byLastCardCount[0] >= byte.MaxValue || _nextOutCardPeople == 0)
			{
				//移除上次出牌内容
				_gameUi.GameUIHideUserPutCard(0);
			}
			else
			{
				byCardList = new byte[msg.byLastCardCount[0]];
				Array.Copy(msg.byLastOutCard1, byCardList, msg.byLastCardCount[0]);
				_gameUi.GameUIUpdatePutCard(0, byCardList, byCardList.Length);
			}

			if (msg.byLastCardCount[1] == 0)
			{
				//显示 "不要"
				_gameUi.GameUIUpdateTagPass(1, true);
			}
			else if (msg.byLastCardCount[1] >= byte.MaxValue)
			{
				//移除上次出牌内容
				_gameUi.GameUIHideUserPutCard(1);
			}
			else
			{
				byCardList = new byte[msg.byLastCardCount[1]];
				Array.Copy(msg.byLastOutCard2, byCardList, msg.byLastCardCount[1]);
				_gameUi.GameUIUpdatePutCard(1, byCardList, byCardList.Length);
			}

			if (msg.byLastCardCount[2] == 0)
			{
				//显示 "不要"
				_gameUi.GameUIUpdateTagPass(2, true);
			}
			else if (msg.byLastCardCount[2] >= byte.MaxValue)
			{
				//移除上次出牌内容
				_gameUi.GameUIHideUserPutCard(2);
			}
			else
			{
				byCardList = new byte[msg.byLastCardCount[2]];
				Array.Copy(msg.byLastOutCard3, byCardList, msg.byLastCardCount[2]);
				_gameUi.GameUIUpdatePutCard(2, byCardList, byCardList.Length);
			}

			if (byCardList.Length > 0)
			{
				int cardShape = CardLogic_10003100.GetCardShape(byCardList, byCardList.Length, false);
				if (cardShape == (int)CardType_10003100.IS_BOMB)
				{
					_gameUi.GameUIUpdateColorScene(EColorScene.Red);
				}
				if (cardShape == (int)CardType_10003100.IS_KING_BOMB)
				{
					_gameUi.GameUIUpdateColorScene(EColorScene.Red);
				}
			}

			// Each hand is replaced and sorted, and an alarm is shown when at or below the warning
			// count.
			Array.Clear(_userCard.Card[0].data, 0, _userCard.Card[0].data.Length);
			Array.Copy(msg.byPlayer1Cards, _userCard.Card[0].data, msg.nPlayerCardsCount[0]);
			_userCard.CardNum[0] = (byte)msg.nPlayerCardsCount[0];
			CardLogic_10003100.SortCard(_userCard.Card[0].data, null, _userCard.CardNum[0]);

			//报警显示
			if (_userCard.CardNum[0] <= msg.nCardsRemainNumWarn)
			{
				GameUpdateAlarm(0, true, true);
			}

			//player 1 in game scene
			Array.Clear(_userCard.Card[1].data, 0, _userCard.Card[1].data.Length);
			Array.Copy(msg.byPlayer2Cards, _userCard.Card[1].data, msg.nPlayerCardsCount[1]);
			_userCard.CardNum[1] = (byte)msg.nPlayerCardsCount[1];
			CardLogic_10003100.SortCard(_userCard.Card[1].data, null, _userCard.CardNum[1]);
			//报警显示
			if (_userCard.CardNum[1] <= msg.nCardsRemainNumWarn)
			{
				GameUpdateAlarm(1, true, true);
			}

			//player 2 in game scene
			Array.Clear(_userCard.Card[2].data, 0, _userCard.Card[2].data.Length);
			Array.Copy(msg.byPlayer3Cards, _userCard.Card[2].data, msg.nPlayerCardsCount[2]);
			_userCard.CardNum[2] = (byte)msg.nPlayerCardsCount[2];
			CardLogic_10003100.SortCard(_userCard.Card[2].data, null, _userCard.CardNum[2]);
			if (_userCard.CardNum[2] <= msg.nCardsRemainNumWarn)
			{
				GameUpdateAlarm(2, true, true);
			}

			// Copies the full back-card list into the cache.
			Array.Copy(msg.byBackCardList, _cacheDataBackCards, msg.byBackCardList.Length);

			//玩家数据只能全部刷新，玩家数据刷新会重置玩家显示牌
			_gameUi.GameUIUpdateHandCards(0, _userCard.Card[0].data, _userCard.CardNum[0], UICard_10003100.CardStatus.Normal);
			// A hidden seat's data is cleared. A hidden landlord gets only the back cards at their
			// positions, drawn face up, while the rest stays face down.
			if (msg.bPlayerShowCards[1] != 1)
			{
				//隐藏NORMAL状态（Change card自己显示，别人隐藏）
				Array.Clear(_userCard.Card[1].data, 0, _userCard.Card[1].data.Length);

				bool isLandLordIndex = (_landLordIndex == 1);
				if (isLandLordIndex)
				{
					byte[] card14 = new byte[TimeWaitToLeave];
					for (int i = 0; i < _cacheDataBackCards.Length; i++)
					{
						if (msg.nBackCardsPos[i] > -1)
						{
							card14[msg.nBackCardsPos[i]] = _cacheDataBackCards[i];
						}
					}
					Array.Copy(card14, _userCard.Card[1].data, _userCard.CardNum[1]);
					_gameUi.GameUIUpdateHandCards(1, _userCard.Card[1].data, _userCard.CardNum[1], _gameUi.CardStatus);
					_gameUi.GameUIUpdateHandCardStatus(1, UICard_10003100.CardStatus.Normal, _cacheDataBackCards);
				}
				else
				{
					//更新横向位置牌数据
					_gameUi.GameUIUpdateHandCards(1, _userCard.Card[1].data, _userCard.CardNum[1], _gameUi.CardStatus);
				}
			}
			else
			{
				//更新横向位置牌数据
				_gameUi.GameUIUpdateHandCards(1, _userCard.Card[1].data, _userCard.CardNum[1], UICard_10003100.CardStatus.Normal);
			}

			if (msg.bPlayerShowCards[2] != 1)
			{
				//隐藏NORMAL状态（Change card自己显示，别人隐藏）
				Array.Clear(_userCard.Card[2].data, 0, _userCard.Card[2].data.Length);

				bool isLandLordIndex = (_landLordIndex == 2);
				if (isLandLordIndex)
				{
					byte[] card14 = new byte[TimeWaitToLeave];
					for (int i = 0; i < _cacheDataBackCards.Length; i++)
					{
						if (msg.nBackCardsPos[i] > -1)
						{
							card14[msg.nBackCardsPos[i]] = _cacheDataBackCards[i];
						}
					}
					Array.Copy(card14, _userCard.Card[2].data, _userCard.CardNum[2]);
					_gameUi.GameUIUpdateHandCards(2, _userCard.Card[2].data, _userCard.CardNum[2], _gameUi.CardStatus);
					_gameUi.GameUIUpdateHandCardStatus(2, UICard_10003100.CardStatus.Normal, _cacheDataBackCards);
				}
				else
				{
					//更新横向位置牌数据
					_gameUi.GameUIUpdateHandCards(2, _userCard.Card[2].data, _userCard.CardNum[2], _gameUi.CardStatus);
				}
			}
			else
			{
				//更新横向位置牌数据
				_gameUi.GameUIUpdateHandCards(2, _userCard.Card[2].data, _userCard.CardNum[2], UICard_10003100.CardStatus.Normal);
			}

			//游戏未结束
			if (msg.byGameFinished == (int)TABLE_GAME_STATE.TABLE_GAME_START)
			{
				if (_nextOutCardPeople == 0)
				{
					_gameUi.GameUIUpdateTagPass(0, false);
					//强制出牌
					if (IsCurrCanPutCard)
					{
						_gameUi.GameUIStartClock(msg.iThinkTime, AutoPutCard);
						_gameUi.GameUISetFunStatus(GameUIManager_10003100.PlayerStatus.CardPlay, GetBtnPassStatus(), GetBtnReChooseStatus(), GetBtnAdviseStatus(), GetBtnOutCardStatus());
					}
					else
					{
						_gameUi.GameUIStartClock(msg.iThinkTime, () => { PassCallbackClick(null, null); });
						_gameUi.GameUISetFunStatus(GameUIManager_10003100.PlayerStatus.CardPlay, GetBtnPassStatus(), GetBtnReChooseStatus(), GetBtnAdviseStatus(), false);
					}

					//生成提示牌，用于手机端的提示按钮
					GenerateTipCards(_userCard.Card[_nextOutCardPeople].data, _userCard.CardNum[_nextOutCardPeople], _bigCards, _bigCardCount);
				}
				else
				{
					_gameUi.GameUIHideAllFun();
				}
			}
			else if (msg.byGameFinished == (int)TABLE_GAME_STATE.TABLE_GAME_END) //游戏已结束
			{
				_gameUi.GameUIHideAllFun();

				_isGameBegin = false;
				_isBeginPlay = false;

				//清理操作的按钮和牌时间
				_gameUi.GameUIUpdateHandCardHitStatus(0, false);
				for (byte i = 0; i < _userCard.Card.Length; i++)
				{
					_gameUi.GameUIUpdateAlarmStatus(i, false);
				}
				_gameUi.GameUIUpdateTagPass(0, false);
				_gameUi.GameUIUpdateTagPass(1, false);
				_gameUi.GameUIUpdateTagPass(2, false);

				//额外游戏状态，1.加倍游戏2.炸弹王炸手牌3.炸弹王炸满贯
				_byExtralGameInfo = msg.byExtraGameStatus;

				//结算面板数据
				byte winnerIndex = GetPlayerDirection(msg.nGameEndWinnerChairID);

				//显示游戏底部数值-最后
				_gameUi.GameUIUpdateYafen(msg.nGameEndCredit + msg.nGameEndPlayerScore, msg.nGameEndPlayerBet, msg.nGameEndBaseScore, msg.nGameEndMultiply);

				GameUIResult_10003100 uiResult = UIResultInstance();
				if (uiResult != null)
				{
					uiResult.UpdateResultValue(msg.nGameEndCredit, msg.nGameEndPlayerScore);
					if (msg.nGameEndPlayerScore >= 0)
					{
						//0>不变 1>普通炸弹 2>王炸 3>换牌倍数 4>满贯倍数
						uiResult.UpdataUI(msg.nGameEndCredit
							, (msg.nGameEndKingBombMultiply <= 1) ? 0 : msg.nGameEndKingBombMultiply
							, (msg.nGameEndNormalBombMultiply <= 1) ? 0 : msg.nGameEndNormalBombMultiply
							, (msg.nGameEndChangeCardMultiply <= 1) ? 0 : msg.nGameEndChangeCardMultiply
							, (msg.nGameEndManGuanMultiply <= 1) ? 0 : msg.nGameEndManGuanMultiply
							, msg.nGameEndTotalMulty
							, ((_landLordIndex == 0) ? 2 : -1)
							, Mathf.Abs(msg.nGameEndPlayerScore)
							, -1 //地主余额
							, ((msg.byGameEndWinMinScore == 1) ? msg.nGameEndPlayerScore : -1)
							, msg.nGameEndPlayerBet
							, msg.nGameEndBaseScore
							, msg.nGameEndMultiply);

						if (winnerIndex == 0)
						{
							_gameUi.GameUIHideUserPutCard(0);
							_gameUi.GameUIHideUserHandCards(0);
						}
					}
					else
					{
						//0>不变 1>普通炸弹 2>王炸 3>换牌倍数 4>满贯倍数
						uiResult.UpdataUI(msg.nGameEndCredit
							, (msg.nGameEndKingBombMultiply <= 1) ? 0 : msg.nGameEndKingBombMultiply
							, (msg.nGameEndNormalBombMultiply <= 1) ? 0 : msg.nGameEndNormalBombMultiply
							, (msg.nGameEndChangeCardMultiply <= 1) ? 0 : msg.nGameEndChangeCardMultiply
							, (msg.nGameEndManGuanMultiply <= 1) ? 0 : msg.nGameEndManGuanMultiply
							, msg.nGameEndTotalMulty
							, ((_landLordIndex == 0) ? 2 : -1)
							, -1 //玩家余额
							, Mathf.Abs(msg.nGameEndPlayerScore)
							, ((msg.byGameEndWinMinScore == 1) ? msg.nGameEndPlayerScore : -1)
							, msg.nGameEndPlayerBet
							, msg.nGameEndBaseScore
							, msg.nGameEndMultiply);
					}
					// The second argument false is passed to ResetUI, unlike the live end path.
					uiResult.ResetUI(OnFinishAnimIn, false);
				}
			}

			// The deal effect is removed.
			_gameUi.RemoveEffectFaPai();
		}

		/// <summary>
		/// 进入叫地主状态 
		/// 等待中途玩家加入场景消息  --- 断线重连协议（用于掉线和暂离）
		/// </summary>
		/// <param name="mainData">Serialized data from server.</param>
		private void OnGameSceneCallScore(byte[] mainData)
		{
			// Reconnect during bidding: restores the money and heads, unpacks and sorts the hands
			// using the same packed offsets as a deal, shows bids already made, and gives the
			// local seat its clock if it is bidding.
			int messageLen = DataParse.GetStructLength<GameStation_CallScore>();
			if (messageLen != mainData.Length)
			{
				Debug.LogError("GameStation_CallScore len not match! clent=" + messageLen + " server=" + mainData.Length);
				return;
			}
			_isGameBegin = true;
			_isBeginPlay = false;

			GameStation_CallScore msg = DataParse.BytesToStruct<GameStation_CallScore>(mainData);
			msg.nPlayerCredit = CommonManager.GoldRateSToC(msg.nPlayerCredit);
			msg.nPlayerBet = CommonManager.GoldRateSToC(msg.nPlayerBet);
			msg.nGameBase = CommonManager.GoldRateSToC(msg.nGameBase);

			//游戏底部数值-最先
			_gameUi.GameUIUpdateYafen(msg.nPlayerCredit, msg.nPlayerBet, msg.nGameBase, msg.nMultiply);

			//更新头像
			_gameUi.GameUIUpdateHeadIcon(1, (byte)msg.nPlayerID1, false, null);
			_gameUi.GameUIUpdateHeadIcon(2, (byte)msg.nPlayerID2, false, null);

			//有可能出牌的玩家是自己，转换下
			byte convertedCardPeople = GetPlayerDirection(msg.nCurrentCallScorePlayer);

			// Offsets advance by each seat's count. Example: 17, 17, 17 start at 0, 17 and 34.
			int iCardOffset = 0;
			for (int i = 0; i < _gameUi.PlayerGroups.Length; i++)
			{
				byte count = msg.byUserCardCount[i];
				byte[] temp = new byte[count];
				DataParse.MemCpy(temp, msg.byUserCardList, 0, iCardOffset, count);
				iCardOffset += count;

				CardLogic_10003100.SortCard(temp, null, count);
				byte playerDirection = GetPlayerDirection(i);
				Array.Copy(temp, _userCard.Card[playerDirection].data, count);
				_userCard.CardNum[playerDirection] = count;

				//更新UI显示，第一个是玩家的
				_gameUi.GameUIUpdateHandCards(playerDirection, _userCard.Card[playerDirection].data, _userCard.CardNum[playerDirection], ((playerDirection == 0) ? UICard_10003100.CardStatus.Normal : _gameUi.CardStatus));
			}

			//抢地主分，自己或者自己及以外玩家在当前未收到消息时为-1
			for (byte i = 0; i < msg.nPlayerCallResult.Length; i++)
			{
				int result = msg.nPlayerCallResult[i];
				if (result > -1)
				{
					_gameUi.GameUIUpdateTagRate(i, true, (byte)result);
				}
				else
				{
					_gameUi.GameUIUpdateTagRate(i, false, 0);
				}
			}

			// Only the local seat's clock and buttons are restored.
			if (convertedCardPeople == 0)
			{
				//计时器
				_gameUi.GameUIStartClock(msg.iThinkTime, () => { RateCallback(null, new CallLandlordRate_10003100()); }, 0);
				_gameUi.GameUISetFunStatus(GameUIManager_10003100.PlayerStatus.CallLandlord);
			}

			_gameUi.RemoveEffectFaPai();
		}

		/// <summary>
		/// 进去同意状态
		/// 等待中途玩家加入场景消息  --- 断线重连协议（用于掉线和暂离）
		/// </summary>
		/// <param name="mainData">Serialized data from server.</param>
		private void OnGameSceneWaitAgree(byte[] mainData)
		{
			// Reconnect while waiting to agree: shows the bet panel with converted limits, clears
			// the other panels, and switches to the login music.
			int messageLen = DataParse.GetStructLength<GameStation_WaitAgree>();
			if (messageLen != mainData.Length)
			{
				Debug.LogError("GameStation_WaitAgree len not match! clent=" + messageLen + " server=" + mainData.Length);
				return;
			}

			// UIBetScoreInstance resets the whole UI before returning the panel.
			GameUIBetScore_10003100 uiBet = UIBetScoreInstance();
			if (uiBet)
			{
				GameStation_WaitAgree msg = DataParse.BytesToStruct<GameStation_WaitAgree>(mainData);

				msg.nMinPlayGameScore = CommonManager.GoldRateSToC(msg.nMinPlayGameScore);
				msg.iBetScoreLimit = CommonManager.GoldRateSToC(msg.iBetScoreLimit);
				msg.iMaxPlayerBet = CommonManager.GoldRateSToC(msg.iMaxPlayerBet);
				msg.iMinPlayerBet = CommonManager.GoldRateSToC(msg.iMinPlayerBet);
				msg.nMaxPlayerWin = CommonManager.GoldRateSToC(msg.nMaxPlayerWin);
				msg.nPlayerCredit = CommonManager.GoldRateSToC(msg.nPlayerCredit);

				uiBet.OnGameSceneWaitAgree(msg);
			}

			_gameUi.RemoveUIManguan();
			_gameUi.RemoveUIXuWan();
			_gameUi.RemoveUIResult();

			_gameUi.GameUIPlayBackgroundSound(GameUIManager_10003100.EGameBackgroundSound.BgLogin);
			_gameUi.GameUIStopCommonSound();
		}
		/// <summary>
		/// 获取游戏场景颜色
		/// </summary>
		private EColorScene OnGameGetGameSceneColor(int nLandMultiply, int nGameMultiply)
		{
			// Maps the landlord multiplier to a colour (1 green, 2 blue, anything else green), and
			// any game multiplier above 1 turns the scene red. Example: (2, 1) gives Blue, (2, 3)
			// gives Red and (5, 1) gives Green.
			EColorScene _scene = EColorScene.Green;

			switch (nLandMultiply)
			{
				case 1:
					_scene = EColorScene.Green;
					break;
				case 2:
					_scene = EColorScene.Blue;
					break;
				default:
					break;
			}

			if (nGameMultiply > 1)
			{
				_scene = EColorScene.Red;
			}

			return _scene;
		}
		/// <summary>
		/// 游戏功能----------------------------------------------------------------------------------------------
		/// </summary>
		/// <param name="index"></param>
		/// <param name="isActive"></param>
		public void GameUpdateTagPass(byte index, bool isActive = true) //index 玩家方位下标（比如玩家 0,1,2）
		{
			// Always hides the seat's last play. The pass voice plays only when the tag is turned
			// on.
			_gameUi.GameUIHideUserPutCard(index);//隐藏玩家index的卡片
			_gameUi.GameUIUpdateTagPass(index, isActive);//更新玩家index "不要" 图片

			if (isActive)
			{
				_gameUi.GameUIPlayCommonSound(index, GameUIManager_10003100.EGameCommonSound.Pass);//播放玩家"不要"配音
			}
		}
		/// <summary>
		/// 播放发牌动画
		/// </summary>
		/// <param name="speed"></param>
		public void GameUpdateEffectFapai(int speed) //速度
		{
			// Resets the deal progress so SendCard starts from the first card.
			_sendCardIndex = 0;
			_gameUi.GameUIPlaySpriteAnimation(0, GameUIManager_10003100.EGameAnimation.FaPai, speed);
			_gameUi.GameUIPlayCommonSound(0, GameUIManager_10003100.EGameCommonSound.FaPai);
		}
		/// <summary>
		/// 警报动画和音效操作
		/// </summary>
		public void GameUpdateAlarm(byte index, bool isActive = true, bool isPlay = true)
		{
			// The status and sound are applied only when the alarm is turned on.
			_gameUi.GameUIUpdateAlarm(index, isActive);
			if (isActive)
			{
				_gameUi.GameUIUpdateAlarmStatus(index, isPlay);

				//外部调用播放动画音效都是true
				if (isPlay)
				{
					_gameUi.GameUIPlayCommonSound(0, GameUIManager_10003100.EGameCommonSound.JingBao);
				}
			}
		}
		/// <summary>
		/// 我知道玩家选择了手牌
		/// </summary>
		public void OnUILClkMyCard()
		{
			//不管选择多少牌和什么牌型，轮到玩家出牌才能播放音效
			_gameUi.GameUIPlayCommonSound(0, GameUIManager_10003100.EGameCommonSound.XuanPai);

			//如果不是自己的牌，不能响应玩家出牌动画和音效
			if (_isGameBegin && _isBeginPlay && _nextOutCardPeople == 0 && IsCurrCanPutCard)
			{
				// The buttons are refreshed only on the local turn after play has begun, and only
				// if the hand can beat the table.
				_gameUi.GameUISetFunStatus(GameUIManager_10003100.PlayerStatus.CardPlay, GetBtnPassStatus(), GetBtnReChooseStatus(), GetBtnAdviseStatus(), GetBtnOutCardStatus());
			}
		}
		/// <summary>
		/// 获取当前UI对象
		/// </summary>
		private GameUITip_10003100 UITipInstance()
		{
			// Each panel helper below fetches the object from the UI manager, gets its component,
			// and resets or initialises it on every fetch. A missing object or component returns
			// null.
			GameUITip_10003100 uiTip = null;
			GameObject gUiTip = _gameUi.GetUITip();
			if (gUiTip)
			{
				uiTip = gUiTip.GetComponent<GameUITip_10003100>();
				if (uiTip)
				{
					uiTip.ResetUI(0);
				}
			}
			return uiTip;
		}
		/// <summary>
		/// 获取当前UI对象
		/// </summary>
		private GameUIUserInfo_10003100 UIUserInfoInstance()
		{
			GameUIUserInfo_10003100 uiUserInfo = null;
			GameObject gUserInfo = _gameUi.GetUIUserInfo();
			if (gUserInfo)
			{
				uiUserInfo = gUserInfo.GetComponent<GameUIUserInfo_10003100>();
				if (uiUserInfo)
				{
					uiUserInfo.ResetUI();
				}
			}
			return uiUserInfo;
		}
		/// <summary>
		/// 获取当前UI对象
		/// </summary>
		private GameUIHelp_10003100 UIHelpInstance()
		{
			GameUIHelp_10003100 uiHelp = null;
			GameObject gHelp = _gameUi.GetUIHelp();
			if (gHelp)
			{
				uiHelp = gHelp.GetComponent<GameUIHelp_10003100>();
				if (uiHelp)
				{
					uiHelp.ResetUI();
				}
			}
			return uiHelp;
		}
		/// <summary>
		/// 获取当前UI对象
		/// </summary>
		private GameUISetting_10003100 UISettingInstance()
		{
			GameUISetting_10003100 uiSet = null;
			GameObject gSettting = _gameUi.GetUISetting();
			if (gSettting)
			{
				// The settings panel is scaled to 1.5 each time it is fetched.
				gSettting.transform.localScale = new Vector3(1.5f, 1.5f);
				uiSet = gSettting.GetComponent<GameUISetting_10003100>();
				if (uiSet)
				{
					uiSet.ResetUI();
				}
			}
			return uiSet;
		}
		/// <summary>
		/// 获取当前UI对象
		/// </summary>
		private GameUIBetScore_10003100 UIBetScoreInstance()
		{
			// Resets the entire game UI before returning the bet panel.
			_gameUi.ResetUI();
			GameObject gBetScore = _gameUi.GetUIYafen();
			GameUIBetScore_10003100 uiBetScore = null;
			if (gBetScore)
			{
				uiBetScore = gBetScore.GetComponent<GameUIBetScore_10003100>();
				if (uiBetScore)
				{
					uiBetScore.Initialize();
				}
			}
			return uiBetScore;
		}
		/// <summary>
		/// 获取当前UI对象
		/// </summary>
		private GameUIGamble_10003100 UIGambleInstance()
		{
			GameObject gXuwan = _gameUi.GetUIXuWan();
			GameUIGamble_10003100 uiGamble = null;
			if (gXuwan)
			{
				uiGamble = gXuwan.GetComponent<GameUIGamble_10003100>();
				if (uiGamble)
				{
					uiGamble.Initialize();
				}
			}
			return uiGamble;
		}
		/// <summary>
		/// 获取当前UI对象
		/// </summary>
		private GameUIBonus_10003100 UIBonusInstance()
		{
			GameObject gManguan = _gameUi.GetUIManguan();
			GameUIBonus_10003100 uiBonus = null;
			if (gManguan)
			{
				uiBonus = gManguan.GetComponent<GameUIBonus_10003100>();
				if (uiBonus)
				{
					// The first bonus ever seen on this device shows the guide animation and
					// stores 1 under FirstGetBonus. Later bonuses hide the guide.
					uiBonus.Initialize();
					//是否一次都没有满贯
					int getIndex = PlayerPrefs.GetInt("FirstGetBonus");
					if (getIndex <= 0)
					{
						PlayerPrefs.SetInt("FirstGetBonus", 1);
						//一次都没有满贯
						uiBonus.ShowAnimGuid();
					}
					else
					{
						//已经有满贯
						uiBonus.HideAnimGuid();
					}
				}
			}
			return uiBonus;
		}
		/// <summary>
		/// 获取当前UI对象
		/// </summary>
		private GameUIResult_10003100 UIResultInstance()
		{
			// Unlike the other helpers, this one neither resets nor initialises the result panel.
			GameObject gResult = _gameUi.GetUIResult();
			GameUIResult_10003100 uiResult = null;
			if (gResult)
			{
				uiResult = gResult.GetComponent<GameUIResult_10003100>();
			}
			return uiResult;
		}
		/// <summary>
		/// 获取当前UI对象
		/// </summary>
		private GameUIChangeCard_10003100 UIChangeCardInstance()
		{
			GameObject gChangeCard = _gameUi.GetUIChangeCard();
			GameUIChangeCard_10003100 uiChangeCard = null;
			if (gChangeCard)
			{
				uiChangeCard = gChangeCard.GetComponent<GameUIChangeCard_10003100>();
			}
			return uiChangeCard;
		}

		//print data sequeue
		public void LogDatas(byte[] datas, string tag = "")
		{
			// Logs bytes as tag followed by "=" and each value. Example: [3, 5] with tag
			// "AITipCards" logs "AITipCards:=3=5".
			StringBuilder stirngTem = new StringBuilder();

			for (int i = 0; i < datas.Length; i++)
			{
				stirngTem.Append("=" + datas[i]);
			}
			Debug.Log(tag + ":" + stirngTem);
		}

		/// <summary>
		/// 游戏界面点击事件--右键界面关闭--倒计时结尾自动退出
		/// </summary>
		private void GameQuitCallback(object sender, System.EventArgs e)
		{
			// While _isCanExit is false, only a short notice is shown. Otherwise a confirm box
			// quits through GameQuitImmediateCallback.
			_gameUi.GameUIPlayCommonSound(0, GameUIManager_10003100.EGameCommonSound.Btn);
			if (_isCanExit == false)
			{
				TSingleton<UIManager>.Instance.ShowNoteMessage("游戏进行中，无法退出", 0.5f);
			}
			else
			{
				ShowBoxMsg("你正在游戏中，确定要退出来吗？", () => { GameQuitImmediateCallback(null, null); });
			}
		}
		/// <summary>
		/// 立刻退出按钮
		/// </summary>
		void GameQuitImmediateCallback(object sender, System.EventArgs e)
		{
			// Leaves the game through the base class, then calls Collection on the UI.
			GameBase_QuitGame();
			_gameUi.Collection();
		}
		/// <summary>
		/// 出牌游戏功能按钮
		/// </summary>
		private void PutCardCallback(object sender, System.EventArgs e)
		{
			// The clock and buttons are hidden first. A legal selection is copied into a 20-byte
			// buffer and sent. An illegal one only shows the local pass tag and voice, and no
			// message is sent.
			_gameUi.GameUIStopClock();
			_gameUi.GameUIHideAllFun();

			if (IsCurrUpCardsCanOut)
			{
				byte[] bUpCardList = _gameUi.GameUIGetHandCardUp(0).ToArray();
				byte[] tempData = new byte[TimeWaitToLeave];
				Array.Copy(bUpCardList, tempData, bUpCardList.Length);

				CMD_C_Player_Out_Card msg= new CMD_C_Player_Out_Card
					{
						byCardList = tempData, 
						nCardCount = bUpCardList.Length,
					};
				this.SendGameData<CMD_C_Player_Out_Card>(msg, (byte)Math.Floor(((float)MsgId.MessageType.GAME_MESSAGE) / 0x10000), (byte)(((int)MsgId.GameMsg.SUB_C_PLAYER_OUT_CARD >> 0) & 0xff));
			}
			else
			{
				GameUpdateTagPass(0);
			}
		}
		/// <summary>
		/// 放弃游戏功能
		/// </summary>
		private void PassCallbackClick(object sender, System.EventArgs e)
		{
			// The raised cards are lowered and a pass message with no body is sent. Timers and the
			// no-play path also use this method.
			_gameUi.GameUIPlayCommonSound(0, GameUIManager_10003100.EGameCommonSound.Pass);

			_gameUi.GameUIStopClock();

			_gameUi.GameUIHideAllFun();

			byte[] bUpCardList = _gameUi.GameUIGetHandCardUp(0).ToArray();
			_gameUi.GameUIUpdateHandCardStatus(0, UICard_10003100.CardStatus.Normal, bUpCardList);
			_gameUi.GameUISetHandCardsDown(0);

			SendGameData((byte)Math.Floor(((float)MsgId.MessageType.GAME_MESSAGE) / 0x10000), (byte)(((int)MsgId.GameMsg.SUB_C_PLAYER_PASS >> 0) & 0xff));
		}
		/// <summary>
		/// 发送叫分：玩家叫的倍数
		/// </summary>
		private void RateCallback(object sender, System.EventArgs e)
		{
			// The clock stops and the buttons hide even when e is not a CallLandlordRate_10003100;
			// nothing is sent in that case.
			_gameUi.GameUIStopClock();

			//清理联机地主头像显示和牌
			_gameUi.GameUIHideAllFun();

			// The bid value travels in the event args.
			CallLandlordRate_10003100 rate = e as CallLandlordRate_10003100;
			if (rate != null)
			{
				_gameUi.GameUIPlayCommonSound(0, GameUIManager_10003100.EGameCommonSound.Rate, rate.Rate);
				CMD_C_Player_Call_Score msg= new CMD_C_Player_Call_Score
					{
						nChairID = (byte)MyUserInfo.iDeskStation,
						nUserID = MyUserInfo.uiUserID,
						nCallScore = rate.Rate
					};
				// Sends the local chair, user id and the bid.
				this.SendGameData<CMD_C_Player_Call_Score>(msg, (byte)Math.Floor(((float)MsgId.MessageType.GAME_MESSAGE) / 0x10000), (byte)(((int)MsgId.GameMsg.SUB_C_PLAYER_CALL_SCORE >> 0) & 0xff));
			}
		}
		/// <summary>
		/// 提示按钮
		/// </summary>
		public void AdviseCallback(object sender, System.EventArgs e)
		{
			// Cycles through the tips. GenerateTipCards resets the index to -1, so the first press
			// shows tip 0. Example: with 3 tips, presses show 0, 1, 2, 0.
			if (TipCardsList.Count > 0)
			{
				// The previous selection is lowered before the next tip is raised.
				ReChooseCallback(sender, e);
				_currentTipCardsIndex++;
				_currentTipCardsIndex %= TipCardsList.Count;

				byte[] temCard = new byte[TipCardsList[_currentTipCardsIndex].nCardsCount];
				Array.Copy(TipCardsList[_currentTipCardsIndex].byCard, temCard, TipCardsList[_currentTipCardsIndex].nCardsCount);

				LogDatas(temCard, "AdviseCallback");

				_gameUi.GameUISetHandCardUp(0, temCard);
				_gameUi.GameUIUpdateHandCardStatus(0, UICard_10003100.CardStatus.Yellow, temCard);

				//更新功能按钮
				_gameUi.GameUISetFunStatus(GameUIManager_10003100.PlayerStatus.CardPlay, GetBtnPassStatus(), GetBtnReChooseStatus(), GetBtnAdviseStatus(), GetBtnOutCardStatus());
			}
			else
			{
				// With no tips, pressing hint passes.
				PassCallbackClick(sender, e);
			}
		}
		/// <summary>
		/// 重选按钮
		/// </summary>
		public void ReChooseCallback(object sender, System.EventArgs e)
		{
			// Lowers every raised local card.
			byte[] bUpCardList = _gameUi.GameUIGetHandCardUp(0).ToArray();
			_gameUi.GameUIUpdateHandCardStatus(0, UICard_10003100.CardStatus.Normal, bUpCardList);
			_gameUi.GameUISetHandCardsDown(0);

			//如果更新功能按钮  用户通过换牌修改完成发起的消息
			if ((sender == null && _isGameBegin && _isBeginPlay) || sender != null)
			{
				_gameUi.GameUISetFunStatus(GameUIManager_10003100.PlayerStatus.CardPlay, GetBtnPassStatus(), GetBtnReChooseStatus(), GetBtnAdviseStatus(), GetBtnOutCardStatus());
			}
		}
		/// <summary>
		/// 得分
		/// </summary>
		void DeFenCallback(object sender, System.EventArgs e)
		{
			// Main choice 3 (pass, according to the inline legend). The result panel animating out
			// then triggers the agree message.
			_gameUi.GameUIPlayCommonSound(0, GameUIManager_10003100.EGameCommonSound.Btn);

			CMD_C_Player_Finish_Choose msg = new CMD_C_Player_Finish_Choose
			{
				byMainChoose = 3,//1 >满贯 2赌胜  3 通过 4 不要
			};
			this.SendGameData<CMD_C_Player_Finish_Choose>(msg, (byte)Math.Floor(((float)MsgId.MessageType.GAME_MESSAGE) / 0x10000), (byte)(((int)MsgId.GameMsg.SUB_C_PLAYER_FINISH_CHOOSE >> 0) & 0xff));


			GameUIResult_10003100 uiResult = UIResultInstance();
			if (uiResult != null)
			{
				uiResult.PlayAnimOut(OnFinishAnimOut);
			}
		}
		/// <summary>
		/// 半倍赌
		/// </summary>
		void XuWanHalfCallback(object sender, System.EventArgs e)
		{
			// Main choice 2 with sub choice 5. XuWanCallback and XuWanDoubleCallback send sub
			// choices 4 and 3.
			_gameUi.GameUIPlayCommonSound(0, GameUIManager_10003100.EGameCommonSound.Btn);

			CMD_C_Player_Finish_Choose msg = new CMD_C_Player_Finish_Choose
			{
				byMainChoose = 2,//1 >满贯 2赌胜  3 通过 4 不要
				bySubChoose = 5
			};
			this.SendGameData<CMD_C_Player_Finish_Choose>(msg, (byte)Math.Floor(((float)MsgId.MessageType.GAME_MESSAGE) / 0x10000), (byte)(((int)MsgId.GameMsg.SUB_C_PLAYER_FINISH_CHOOSE >> 0) & 0xff));
		}
		/// <summary>
		/// 赌胜
		/// </summary>
		void XuWanCallback(object sender, System.EventArgs e)
		{
			_gameUi.GameUIPlayCommonSound(0, GameUIManager_10003100.EGameCommonSound.Btn);

			CMD_C_Player_Finish_Choose msg = new CMD_C_Player_Finish_Choose
			{
				byMainChoose = 2,//1 >满贯 2赌胜  3 通过 4 不要
				bySubChoose = 4
			};
			this.SendGameData<CMD_C_Player_Finish_Choose>(msg, (byte)Math.Floor(((float)MsgId.MessageType.GAME_MESSAGE) / 0x10000), (byte)(((int)MsgId.GameMsg.SUB_C_PLAYER_FINISH_CHOOSE >> 0) & 0xff));
		}
		/// <summary>
		/// 全倍赌
		/// </summary>
		void XuWanDoubleCallback(object sender, System.EventArgs e)
		{
			_gameUi.GameUIPlayCommonSound(0, GameUIManager_10003100.EGameCommonSound.Btn);

			CMD_C_Player_Finish_Choose msg = new CMD_C_Player_Finish_Choose
			{
				byMainChoose = 2,//1 >满贯 2赌胜  3 通过 4 不要
				bySubChoose = 3
			};
			this.SendGameData<CMD_C_Player_Finish_Choose>(msg, (byte)Math.Floor(((float)MsgId.MessageType.GAME_MESSAGE) / 0x10000), (byte)(((int)MsgId.GameMsg.SUB_C_PLAYER_FINISH_CHOOSE >> 0) & 0xff));
		}
		/// <summary>
		/// UI提示文本 YES ---- 切换账号
		/// </summary>
		void TipYesCallback(object sender, System.EventArgs e)
		{
			_gameUi.GameUIPlayCommonSound(0, GameUIManager_10003100.EGameCommonSound.Btn);
			// The tip panel is closed before the stored message type is acted on.
			MessageTypeClientArgs_10003100 tgs = e as MessageTypeClientArgs_10003100;

			CloseUITipCallback(sender, e);

			if (tgs != null)
			{
				switch (tgs.MsgTypeClient)
				{
					// Only UserInfoSwitch is handled, and it removes the bet panel.
					case MessageTypeClient.UserInfoSwitch://yes
						_gameUi.RemoveUIYafen();
						break;
				}
			}
		}
		/// <summary>
		/// 关闭UI提示文本界面
		/// </summary>
		void CloseUITipCallback(object sender, System.EventArgs e)
		{
			_gameUi.GameUIPlayCommonSound(0, GameUIManager_10003100.EGameCommonSound.Btn);
			_gameUi.RemoveUITip();
		}
		/// <summary>
		/// 切换账号提示
		/// </summary>
		void UserInfoSwitchCallback(object sender, System.EventArgs e)
		{
			// Closes the user panel and opens a confirm tip that carries the switch message type
			// for TipYesCallback.
			_gameUi.GameUIPlayCommonSound(0, GameUIManager_10003100.EGameCommonSound.Btn);
			CloseUIUserInfoCallback(sender, e);
			GameUITip_10003100 uiTip = UITipInstance();
			if (uiTip)
			{
				uiTip.UpdateUI("是否确认切换账号？", new MessageTypeClientArgs_10003100 { MsgTypeClient = MessageTypeClient.UserInfoSwitch });
			}
		}
		/// <summary>
		/// 关闭玩家信息面板
		/// </summary>
		void CloseUIUserInfoCallback(object sender, System.EventArgs e)
		{
			_gameUi.GameUIPlayCommonSound(0, GameUIManager_10003100.EGameCommonSound.Btn);
			_gameUi.RemoveUIUserInfo();
		}
		/// <summary>
		/// 打开玩家信息面板
		/// </summary>
		void OpenUIUserInfoCallback(object sender, System.EventArgs e)
		{
			// Opening user info goes through the same path as the quit button.
			_gameUi.GameUIPlayCommonSound(0, GameUIManager_10003100.EGameCommonSound.Btn);
			GameQuitCallback(null, null);
		}

		public override void Action_ResetBGVolume()
		{
			// Guarded because the base class may call this before Start has set the UI.
			if (_gameUi)
			{
				_gameUi.GameUIChangeAudioSourceVolum();
			}
		}

		void SettingValChangeCallback(object sender, System.EventArgs e)
		{
			_gameUi.GameUIChangeAudioSourceVolum();
		}
		/// <summary>
		/// 关闭设置面板
		/// </summary>
		void CloseUISettingCallback(object sender, System.EventArgs e)
		{
			_gameUi.GameUIPlayCommonSound(0, GameUIManager_10003100.EGameCommonSound.Btn);
			_gameUi.RemoveUISetting();
		}
		/// <summary>
		/// 打开设置面板
		/// </summary>
		void OpenUISettingCallback(object sender, System.EventArgs e)
		{
			_gameUi.GameUIPlayCommonSound(0, GameUIManager_10003100.EGameCommonSound.Btn);
			// Fetching the settings panel resets and scales it, which is how it is shown.
			GameUISetting_10003100 uiSet = UISettingInstance();
		}
		/// <summary>
		/// 关闭帮助面板
		/// </summary>
		void CloseUIHelpCallback(object sender, System.EventArgs e)
		{
			_gameUi.GameUIPlayCommonSound(0, GameUIManager_10003100.EGameCommonSound.Btn);
			_gameUi.RemoveUIHelp();
		}
		/// <summary>
		/// 打开帮助界面
		/// </summary>
		void OpenUIHelpCallback(object sender, System.EventArgs e)
		{
			_gameUi.GameUIPlayCommonSound(0, GameUIManager_10003100.EGameCommonSound.Btn);
			GameUIHelp_10003100 uiHelp = UIHelpInstance();
		}
		/// <summary>
		/// 提示按钮，提示玩家出牌
		/// </summary>
		void AIClickTipCardsCallback(object sender, System.EventArgs e)
		{
			// Args of any other type are ignored.
			AIClickTipCardsParam_10003100 param = e as AIClickTipCardsParam_10003100;
			if (param != null)
			{
				ArtificialIntelligenceTipCards_(param.IsPlayerClickedSingleCards);
			}
		}
		/// <summary>
		/// 换牌确定
		/// </summary>
		void ChangeCardConfirmCallback(object sender, System.EventArgs e)
		{
			// Stops the clock, sends the target card, and shows the candidate cards through
			// SetChangeCards.
			_gameUi.GameUIPlayCommonSound(0, GameUIManager_10003100.EGameCommonSound.Btn);
			_gameUi.GameUIStopClock();
			GameUIChangeCard_10003100.ChangeCardParam changeCardParam = e as GameUIChangeCard_10003100.ChangeCardParam;
			if (changeCardParam != null)
			{
				Debug.Log("changeCardParam.ByTargetCard=" + changeCardParam.ByTargetCard);
				CMD_C_Player_Change_Card msg = new CMD_C_Player_Change_Card
				{
					byTargetCard = changeCardParam.ByTargetCard
				};
				this.SendGameData<CMD_C_Player_Change_Card>(msg, (byte)Math.Floor(((float)MsgId.MessageType.GAME_MESSAGE) / 0x10000), (byte)(((int)MsgId.GameMsg.SUB_C_CHANGE_CARD >> 0) & 0xff));
				Debug.Log("changeCardParam=" + changeCardParam.ByShowCards.Length);
				_gameUi.SetChangeCards(changeCardParam.ByShowCards, true);
			}
		}
		/// <summary>
		/// 换牌取消
		/// </summary>
		void ChangeCardQuitCallback(object sender, System.EventArgs e)
		{
			// Sends a default-constructed change message, after clearing the six change cards and
			// closing the panel.
			_gameUi.GameUIPlayCommonSound(0, GameUIManager_10003100.EGameCommonSound.Btn);
			_gameUi.SetChangeCards(new byte[6]);
			_gameUi.RemoveUIChangeCard();
			_gameUi.GameUIStopClock();
			this.SendGameData<CMD_C_Player_Change_Card>(new CMD_C_Player_Change_Card(), (byte)Math.Floor(((float)MsgId.MessageType.GAME_MESSAGE) / 0x10000), (byte)(((int)MsgId.GameMsg.SUB_C_CHANGE_CARD >> 0) & 0xff));
		}
		/// <summary>
		/// 游戏界面出牌-判断传入的牌是否可以出牌
		/// </summary>
		private bool CanOutCard(byte[] bUpCardList, ref int iUpCardCount)
		{
			// The local hand and count are passed along, and an empty table counts as a free lead.
			// The ref count is passed on but not changed here.
			return CardLogic_10003100.CanOutCard(bUpCardList, iUpCardCount, _bigCards, _bigCardCount, _userCard.Card[0].data, _userCard.CardNum[0], (_bigCardCount == 0));
		}
		/// <summary>
		/// 桌子站立位置和玩家视图直接，角标下的位置转换
		///  1 <--->  0  <--->  2
		/// </summary>
		private byte GetPlayerDirection(int deskIndex)
		{
			// Returns byte.MaxValue (255) when the local user id is 0 or less or the index is
			// negative. Otherwise it returns the index as a byte. Example: 2 gives 2, -1 gives
			// 255.
			if (MyUserInfo.uiUserID <= 0 || deskIndex < 0)
			{
				return byte.MaxValue;
			}
			return (byte)deskIndex;
		}
		/// <summary>
		/// 获取放弃按钮状态
		/// </summary>
		private bool GetBtnPassStatus()
		{
			// Pass is hidden when the local seat holds the biggest play or must make the
			// landlord's first lead.
			if (_bigOutCardStation == 0 || _landLordFirst)
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// 获取重选按钮状态
		/// </summary>
		/// <returns></returns>
		private bool GetBtnReChooseStatus()
		{
			// Re-choose is shown whenever any local card is raised.
			List<byte> bUpCardList = _gameUi.GameUIGetHandCardUp(0);

			//有被选中的牌就显示
			if (bUpCardList.Count > 0)
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// 获取提示按钮状态
		/// </summary>
		private bool GetBtnAdviseStatus()
		{
			// Hint is hidden when the local seat holds the biggest play or nothing in the hand can
			// beat the table.
			if (_bigOutCardStation == 0 || IsCurrCanPutCard == false)
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// 获取出牌按钮状态
		/// </summary>
		private bool GetBtnOutCardStatus()
		{
			// Play needs both a possible play and a legal current selection.
			if (IsCurrCanPutCard == false || IsCurrUpCardsCanOut == false)
			{
				return false;
			}
			return true;
		}

		public void ArtificialIntelligenceTipCards_(bool bPlayerClickedSingleCards)
		{
			// Returns only when play has not begun and the last player was another seat. The hand
			// is copied into a 20-byte buffer, so the helpers cannot alter it.
			if (!_isBeginPlay && _nowOutedCardPeople != 0)
				return;
			byte[] handCardsTemp = new byte[TimeWaitToLeave];
			Array.Copy(_userCard.Card[0].data, handCardsTemp, _userCard.CardNum[0]);
			int handCardCount = _userCard.CardNum[0];
			byte[] bUpCardList = _gameUi.GameUIGetHandCardUp(0).ToArray();
			int boUpCardCount = bUpCardList.Length;
			// On a free lead, suggestions run only after a single-card click. Otherwise a
			// selection is grown into a play that beats the table.
			if (_bigCardCount == 0)
			{
				if (bPlayerClickedSingleCards)
				{
					AITipCards(bUpCardList, boUpCardCount, handCardsTemp, handCardCount);
				}
			}
			else
			{
				ArtificialIntelligenceTipBiggerCards(bUpCardList, boUpCardCount, handCardsTemp, handCardCount, _bigCards, _bigCardCount);
			}
		}

		/// <summary>
		/// 检查是否能出比bUpCardList更大的牌，如果有，设置上去，如果没有，不做处理
		/// </summary>
		public void ArtificialIntelligenceTipBiggerCards(byte[] byPlayerChooseCards, int nChooseCardsCount,
			byte[] byHandCards, int nHandCardsCount, byte[] byBigCardsSource, int nBigCardsCountSource)
		{
			// An empty selection or an empty table means there is nothing to grow.
			if (nChooseCardsCount == 0)
			{
				return;
			}

			if (nBigCardsCountSource == 0)
			{
				return;
			}

			// A single card that already beats a single on the table is left alone.
			if (nBigCardsCountSource == 1 && nChooseCardsCount == 1)
			{
				int iHandCardSource = CardLogic_10003100.GetCardBulk(byBigCardsSource[0]);
				int iPlayerChoose = CardLogic_10003100.GetCardBulk(byPlayerChooseCards[0]);
				if (iPlayerChoose > iHandCardSource)
				{
					return;
				}
			}

			// Builds a rising chain of plays: each call asks TackOutCardMoreThanLast for a play
			// beating the last one found, and the loop stops when none is found or after the pair
			// the inline comment marks.
			List<CardList> AiCards = new List<CardList>();
			byte[] byBigCards = new byte[TimeWaitToLeave];
			Array.Copy(byBigCardsSource, byBigCards, nBigCardsCountSource);
			int nBigCardsCount = nBigCardsCountSource;
			byte bySourceCardType = CardLogic_10003100.GetCardShape(byBigCards, nBigCardsCount);
			byte[] bTemp = new byte[TimeWaitToLeave];
			int bTempLen = 0;

			do
			{
				CardList _CardList = new CardList();
				_CardList.byCard = new byte[TimeWaitToLeave];
				bTempLen = 0;
				CardLogic_10003100.TackOutCardMoreThanLast(byHandCards, nHandCardsCount, byBigCards, nBigCardsCount, bTemp, ref bTempLen, false);
				if (bTempLen != 0)
				{
					Array.Copy(bTemp, _CardList.byCard, bTempLen);
					_CardList.nCardsCount = bTempLen;
					AiCards.Add(_CardList);
					Array.Copy(bTemp, byBigCards, bTempLen);
					nBigCardsCount = bTempLen;
					if (bTempLen == 2)
					{
						if ((bTemp[0] == 0x4E && bTemp[1] == 0x4F) || (bTemp[1] == 0x4E && bTemp[0] == 0x4F))
						{
							//牌是王炸，不要
							bTempLen = 0;
						}
					}
				}
			} while (bTempLen != 0);

			if (AiCards.Count == 0)
			{
				return; //根本没找到比要出的牌大的牌
			}

			// After the loop, nBigCardsCount is the size of the last play found. A selection
			// smaller than that, against a table with kickers, triggers the second search.
			bool bPlayerChooseCardIsZhaDan4Take1or2 = nChooseCardsCount >= nBigCardsCount;
			if (!bPlayerChooseCardIsZhaDan4Take1or2)
			{
				if (bySourceCardType == (byte)CardType_10003100.IS_THREE_ADD_ONE ||
					bySourceCardType == (byte)CardType_10003100.IS_THREE_ADD_TWO || bySourceCardType == (byte)CardType_10003100.IS_AIRCRAFT_ADD_SINGLE
					|| bySourceCardType == (byte)CardType_10003100.IS_AIRCRAFT_ADD_DOUBLE ||
					bySourceCardType == (byte)CardType_10003100.IS_FOUR_TAKE_TWO || bySourceCardType == (byte)CardType_10003100.IS_FOUR_TAKE_TWO_DOUBLE)
				{
					// Counts table cards by low nibble into 16 slots. Only points with 3 or more
					// copies form the core searched below. Example: a table of three 3s and a 7
					// gives a core of three 3s.
					byte[] bHandCardsByIndex = new byte[16];
					for (int i = 0; i < nBigCardsCountSource; i++)
					{
						byte _byCard = (byte)(byBigCardsSource[i] & 0x0F);
						bHandCardsByIndex[_byCard]++;
					}
					byte[] byBigCards1 = new byte[TimeWaitToLeave];
					int nBigCardsCount1 = 0;
					for (int i = 0; i < 16; i++)
					{
						if (bHandCardsByIndex[i] > 2)
						{
							for (int j = 0; j < nBigCardsCountSource; j++)
							{
								if ((byBigCardsSource[j] & 0x0f) == i)
								{
									byBigCards1[nBigCardsCount1] = byBigCardsSource[j];
									nBigCardsCount1++;
								}
							}
						}
					}

					// The chain is rebuilt against the core only, so the suggestions are
					// core-sized plays.
					AiCards.Clear();
					do
					{
						CardList _CardList = new CardList();
						_CardList.byCard = new byte[TimeWaitToLeave];
						bTempLen = 0;
						CardLogic_10003100.TackOutCardMoreThanLast(byHandCards, nHandCardsCount, byBigCards1, nBigCardsCount1, bTemp, ref bTempLen, false);
						if (bTempLen != 0)
						{
							Array.Copy(bTemp, _CardList.byCard, bTempLen);
							_CardList.nCardsCount = bTempLen;
							AiCards.Add(_CardList);
							Array.Copy(bTemp, byBigCards1, bTempLen);
							nBigCardsCount1 = bTempLen;
							if (bTempLen == 2)
							{
								if ((bTemp[0] == 0x4E && bTemp[1] == 0x4F) || (bTemp[1] == 0x4E && bTemp[0] == 0x4F))
								{
									//牌是王炸，不要
									bTempLen = 0;
								}
							}
						}
					} while (bTempLen != 0);
				}
			}

			// 检查玩家选择的牌是否是更大牌本身子集
			List<int> byFindCardsIndex = new List<int>();
			// First search: the first play in the chain that contains every selected card. If the
			// selection is already that large, nothing changes; otherwise that play is raised.
			for (int i = 0; i < AiCards.Count; i++)
			{
				bool bIsPlayerChooseCardsSubSet = false;
				for (int j = 0; j < nChooseCardsCount; j++)
				{
					bIsPlayerChooseCardsSubSet = false;
					for (int k = 0; k < AiCards[i].nCardsCount; k++)
					{
						if (byPlayerChooseCards[j] == AiCards[i].byCard[k])
						{
							bIsPlayerChooseCardsSubSet = true;
							break;
						}
					}
					if (!bIsPlayerChooseCardsSubSet)
					{
						break;
					}
				}

				if (bIsPlayerChooseCardsSubSet)
				{
					byFindCardsIndex.Add(i);
				}
			}

			if (byFindCardsIndex.Count > 0)
			{
				int index = byFindCardsIndex[0];
				if (nChooseCardsCount >= AiCards[index].nCardsCount)
				{
					return; // 不需要任何变动
				}
				_gameUi.GameUISetHandCardUp(0, AiCards[index].byCard);
				_gameUi.GameUIUpdateHandCardStatus(0, UICard_10003100.CardStatus.Yellow, AiCards[index].byCard);
			}
			else
			{
				// Second search: the first play in the chain whose every card is among the
				// selection, which is then raised.
				List<int> byFindCardsIndexNoWth = new List<int>();

				for (int i = 0; i < AiCards.Count; i++)
				{
					bool bIsNoWthSubSet = false;
					for (int j = 0; j < AiCards[i].nCardsCount; j++)
					{
						bIsNoWthSubSet = false;
						for (int k = 0; k < nChooseCardsCount; k++)
						{
							if (byPlayerChooseCards[k] == AiCards[i].byCard[j])
							{
								bIsNoWthSubSet = true;
								break;
							}
						}
						if (!bIsNoWthSubSet)
						{
							break;
						}
					}

					if (bIsNoWthSubSet)
					{
						byFindCardsIndexNoWth.Add(i);
					}
				}

				if (byFindCardsIndexNoWth.Count > 0)
				{
					int index = byFindCardsIndexNoWth[0];
					_gameUi.GameUISetHandCardUp(0, AiCards[index].byCard);
					_gameUi.GameUIUpdateHandCardStatus(0, UICard_10003100.CardStatus.Yellow, AiCards[index].byCard);
				}
			}
		}

		/// <summary>
		/// Grows a free-lead selection. Three equal cards are extended with higher consecutive
		/// triples. Three consecutive singles, highest first, are extended upward into a straight
		/// of at least 5. Two consecutive pairs are extended with higher pairs. Only a longer
		/// result is raised.
		/// </summary>
		public void AITipCards(byte[] byUpCards, int nUpCount, byte[] byHandCards, int nHandCardsCount)
		{
			byte[] byOutCards = new byte[TimeWaitToLeave];
			int nOutCardsCount = 0;

			if (nUpCount == 3)
			{
				if (CardLogic_10003100.GetCardShape(byUpCards, nUpCount) == (int)CardType_10003100.IS_THREE)
				{
					// Three equal cards: their point above 13 ends the search.
					int iValue = CardLogic_10003100.GetCardBulk(byUpCards[0]);

					int inextValue = iValue;
					if (iValue > 13)
					{
						//AK三条 没有可以出的牌
						return;
					}
					byte[] byCardArray = new byte[TimeWaitToLeave];
					for (int i = 0; i < nHandCardsCount; i++)
					{
						// Only hand entries below 64 are counted by point.
						if (byHandCards[i] < 64)
						{
							byte index = CardLogic_10003100.GetCardBulk(byHandCards[i]);
							byCardArray[index]++;
						}
					}

					// Walks upward while each point has 3 or more copies. Example: selected 5s
					// with three 6s and three 7s but no 8s stops at 7.
					for (int i = iValue + 1; i <= 14; i++)
					{
						if (byCardArray[i] >= 3)
						{
							inextValue = i;
						}
						else
						{
							break;
						}
					}

					if (inextValue == iValue)
					{
						//没有可用顺子相连
						return;
					}

					Array.Copy(byUpCards, byOutCards, nUpCount);
					nOutCardsCount = nUpCount;

					// Adds up to 3 cards per point, giving 9 cards in the 5-6-7 example.
					for (int i = iValue + 1; i <= inextValue; i++)
					{
						int index = 0;
						for (int j = 0; j < nHandCardsCount; j++)
						{
							if (i == CardLogic_10003100.GetCardBulk(byHandCards[j]))
							{
								byOutCards[nOutCardsCount] = byHandCards[j];
								nOutCardsCount++;
								index++;
								if (index == 3)
								{
									break;
								}
							}
						}
					}
				}
				else
				{
					bool bSerial = true;

					// The cards must be descending by 1 and must not reach point 14.
					for (int i = 0; i < nUpCount - 1; i++)
					{
						int Value = CardLogic_10003100.GetCardBulk(byUpCards[i]);
						int nextValue = CardLogic_10003100.GetCardBulk(byUpCards[i + 1]);
						if (Value != nextValue + 1)
						{
							bSerial = false;
							break;
						}

						if (nextValue == 14)
						{
							bSerial = false;
							break;
						}
					}

					if (bSerial)
					{
						Array.Copy(byUpCards, byOutCards, nUpCount);
						//找剩余的牌
						int iValue = CardLogic_10003100.GetCardBulk(byUpCards[0]);

						// Appends one card per point from the top card plus 1 upward until a gap.
						// Example: 7, 6, 5 with an 8 and a 9 but no 10 gives 5 cards. Fewer than 5
						// cancels the suggestion.
						int count = 3;
						for (int i = iValue + 1; i <= 14; i++)
						{
							bool bSerialChange = false;
							for (int j = 0; j < nHandCardsCount; j++)
							{
								if (CardLogic_10003100.GetCardBulk(byHandCards[j]) == i)
								{
									byOutCards[count] = byHandCards[j];
									count++;
									bSerialChange = true;
									break;
								}
							}
							if (!bSerialChange)
							{
								break;
							}
						}
						if (count < 5)
						{
							count = 0;
						}
						nOutCardsCount = count;
					}
				}
			}
			else if (nUpCount == 4)
			{
				int iValue1 = CardLogic_10003100.GetCardBulk(byUpCards[0]);
				int iValue2 = CardLogic_10003100.GetCardBulk(byUpCards[1]);
				int iValue3 = CardLogic_10003100.GetCardBulk(byUpCards[2]);
				int iValue4 = CardLogic_10003100.GetCardBulk(byUpCards[3]);

				//必须是两个相连的对子
				if (iValue1 != iValue2 || iValue3 != iValue4 || iValue3 + 1 != iValue1)
				{
					return;
				}

				int inextValue = iValue1;

				//统计手牌各点数数量，用于选连对
				byte[] byCardArray = new byte[TimeWaitToLeave];
				for (int i = 0; i < nHandCardsCount; i++)
				{
					if (byHandCards[i] < 64)
					{
						byte index = CardLogic_10003100.GetCardBulk(byHandCards[i]);
						byCardArray[index]++;
					}
				}

				// Walks upward while each point has 2 or more copies. Example: two 9s and two 10s
				// but one J adds 9, 9, 10, 10 for 8 cards.
				for (int i = iValue1 + 1; i <= 14; i++)
				{
					if (byCardArray[i] >= 2)
					{
						inextValue = i;
					}
					else
					{
						break;
					}
				}

				if (inextValue == iValue1)
				{
					//没有可用顺子相连
					return;
				}

				Array.Copy(byUpCards, byOutCards, nUpCount);
				nOutCardsCount = nUpCount;

				for (int i = iValue1 + 1; i <= inextValue; i++)
				{
					int index = 0;
					for (int j = 0; j < nHandCardsCount; j++)
					{
						if (i == CardLogic_10003100.GetCardBulk(byHandCards[j]))
						{
							byOutCards[nOutCardsCount] = byHandCards[j];
							nOutCardsCount++;
							index++;
							if (index == 2)
							{
								break;
							}
						}
					}
				}
			}

			// Only a non-empty suggestion is raised and highlighted.
			if (nOutCardsCount != 0)
			{
				byte[] tempCards = new byte[nOutCardsCount];
				Array.Copy(byOutCards, tempCards, nOutCardsCount);
				LogDatas(tempCards, "AITipCards");

				_gameUi.GameUISetHandCardUp(0, tempCards);
				_gameUi.GameUIUpdateHandCardStatus(0, UICard_10003100.CardStatus.Yellow, tempCards);
			}
		}

		/// <summary>
		/// 生成AI提示牌组
		/// </summary>
		public void GenerateTipCards(byte[] byHandCards, int nHandCardsCount, byte[] byCurrentBigCards, int nBigCardsCount)
		{
			//当前最大的牌
			string str = "BigCards:";
			for (int i = 0; i < nBigCardsCount; i++)
			{
				str = str + " " + GetCardVisualValue(byCurrentBigCards[i]);
			}
			//玩家牌
			str = "HandCards:";
			for (int i = 0; i < nHandCardsCount; i++)
			{
				str = str + " " + GetCardVisualValue(byHandCards[i]);
			}

			// The list is cleared and the index set to -1 on every call, so AdviseCallback always
			// starts from the first new tip.
			TipCardsList.Clear();
			_currentTipCardsIndex = -1;

			// No tips are made for an empty hand or an empty table, so free leads get none.
			if (nHandCardsCount == 0 || nBigCardsCount == 0)
			{
				return;
			}

			if (byHandCards.Length < nHandCardsCount || byCurrentBigCards.Length < nBigCardsCount)
			{
				return;
			}

			// Counts the hand's cards by point in 20 slots. The table's shape then selects the
			// search below.
			byte[] cardInfolist = new byte[TimeWaitToLeave];
			for (int i = 0; i < nHandCardsCount; i++)
			{
				byte bulk = CardLogic_10003100.GetCardBulk(byHandCards[i]);
				cardInfolist[bulk]++;
			}

			byte type = CardLogic_10003100.GetCardShape(byCurrentBigCards, nBigCardsCount);

			switch (type)
			{
				// Exact singles are offered first, then cards taken from points with more copies.
				// Example: table 8 with a single 9, a pair of 10s and a single K gives tips 9, K,
				// 10.
				case (int)CardType_10003100.IS_SINGLE:
					byte value = CardLogic_10003100.GetCardBulk(byCurrentBigCards[0]);
					for (int i = value + 1; i < TimeWaitToLeave; i++)
					{
						if (cardInfolist[i] == 1)
						{
							for (int j = 0; j < nHandCardsCount; j++)
							{
								byte valueHandCard = CardLogic_10003100.GetCardBulk(byHandCards[j]);
								if (valueHandCard == i)
								{
									CardList temList = new CardList();
									temList.byCard = new byte[45];
									temList.byCard[0] = byHandCards[j];
									temList.nCardsCount = 1;
									TipCardsList.Add(temList);
									break;
								}
							}
						}
					}

					for (int i = value + 1; i < TimeWaitToLeave; i++)
					{
						if (cardInfolist[i] > 1)
						{
							for (int j = 0; j < nHandCardsCount; j++)
							{
								byte valueHandCard = CardLogic_10003100.GetCardBulk(byHandCards[j]);
								if (valueHandCard == i)
								{
									CardList temList = new CardList();
									temList.byCard = new byte[45];
									temList.byCard[0] = byHandCards[j];
									temList.nCardsCount = 1;
									TipCardsList.Add(temList);
									break;
								}
							}
						}
					}
					break;
				// Exact pairs are offered first, then pairs taken from points with 3 or more
				// copies.
				case (int)CardType_10003100.IS_DOUBLE:
					byte value2 = CardLogic_10003100.GetCardBulk(byCurrentBigCards[0]);
					for (int i = value2 + 1; i < TimeWaitToLeave; i++)
					{
						if (cardInfolist[i] == 2)
						{
							CardList temList = new CardList();
							temList.byCard = new byte[45];
							int tem = 0;
							for (int j = 0; j < nHandCardsCount; j++)
							{
								byte valueHandCard = CardLogic_10003100.GetCardBulk(byHandCards[j]);
								if (valueHandCard == i)
								{
									temList.byCard[tem] = byHandCards[j];
									tem++;
									if (tem == 2)
									{
										temList.nCardsCount = tem;
										TipCardsList.Add(temList);
										break;
									}
								}
							}
						}
					}

					for (int i = value2 + 1; i < TimeWaitToLeave; i++)
					{
						if (cardInfolist[i] > 2)
						{
							CardList temList = new CardList();
							temList.byCard = new byte[45];
							int tem = 0;
							for (int j = 0; j < nHandCardsCount; j++)
							{
								byte valueHandCard = CardLogic_10003100.GetCardBulk(byHandCards[j]);
								if (valueHandCard == i)
								{
									temList.byCard[tem] = byHandCards[j];
									tem++;
									if (tem == 2)
									{
										temList.nCardsCount = tem;
										TipCardsList.Add(temList);
										break;
									}
								}
							}
						}
					}
					break;
				// Straights, pair chains and triple chains use step 1, 2 or 3. markSum is the
				// number of points, and the lowest table point is the last card. Windows start
				// above it and end at point 14. Example: five singles from 3 to 7 give starts 4
				// through 10.
				case (int)CardType_10003100.IS_SERIES:
				case (int)CardType_10003100.IS_SERIES_X2:
				case (int)CardType_10003100.IS_AIRCRAFT:
					int step = 1;
					if (type == (int)CardType_10003100.IS_SERIES_X2)  //连对
					{
						step = 2;
					}
					else if (type == (int)CardType_10003100.IS_AIRCRAFT) //三顺
					{
						step = 3;
					}
					int markSum = nBigCardsCount / step;
					byte value3 = CardLogic_10003100.GetCardBulk(byCurrentBigCards[nBigCardsCount - 1]);  //顺子中最小的点数

					for (int i = value3 + 1; i <= 15 - markSum; i++)
					{
						bool bCheck = true;

						for (int j = i; j < i + markSum; j++)
						{
							if (cardInfolist[j] < step)
							{
								bCheck = false;
								break;
							}
						}

						if (bCheck)
						{
							CardList temList = new CardList();
							temList.byCard = new byte[45];
							temList.nCardsCount = 0;

							for (int m = i; m < i + markSum; m++)
							{
								int tem = 0;
								for (int j = 0; j < nHandCardsCount; j++)  //把对应点数的牌加入提示牌组
								{
									byte value4 = CardLogic_10003100.GetCardBulk(byHandCards[j]);
									if (value4 == m)
									{
										temList.byCard[temList.nCardsCount] = byHandCards[j];
										temList.nCardsCount++;
										tem++;
										if (tem == step)
										{
											break;
										}
									}
								}
							}

							TipCardsList.Add(temList);  //将生成的提示牌插入
						}
					}
					break;
				case (int)CardType_10003100.IS_THREE:
				case (int)CardType_10003100.IS_THREE_ADD_ONE:
				case (int)CardType_10003100.IS_THREE_ADD_TWO:
					// The triple can sit first or last in the sorted table. If cards 0 and 2
					// differ, the last card holds the triple's point.
					byte cardTem = byCurrentBigCards[0];

					if (CardLogic_10003100.GetCardBulk(byCurrentBigCards[0]) != CardLogic_10003100.GetCardBulk(byCurrentBigCards[2]))
					{
						cardTem = byCurrentBigCards[nBigCardsCount - 1];
					}
					int valueId = CardLogic_10003100.GetCardBulk(cardTem);

					// Exact triples are tried before triples taken from four of a kind, each point
					// above the table's triple.
					for (int i = 3; i <= 4; i++)
					{
						for (int j = valueId + 1; j < TimeWaitToLeave; j++)
						{
							if (i == cardInfolist[j])
							{
								CardList temList = new CardList();
								temList.byCard = new byte[45];
								int tem = 0;
								for (int k = 0; k < nHandCardsCount; k++)
								{
									byte valueHandCard = CardLogic_10003100.GetCardBulk(byHandCards[k]);
									if (valueHandCard == j)
									{
										temList.byCard[tem] = byHandCards[k];
										tem++;
										if (tem == 3)
										{
											if (type == (int)CardType_10003100.IS_THREE_ADD_TWO)
											{
												// Kicker pair: the first point with exactly 2
												// copies, otherwise the first point with more than 2
												// copies whose count differs from the triple's point
												// count. Without one, no tip is added.
												bool isTwo = false;
												for (int p = 0; p < TimeWaitToLeave; p++)
												{
													if (cardInfolist[p] == 2)
													{
														int tem2 = 0;
														for (int k2 = 0; k2 < nHandCardsCount; k2++)
														{
															byte valueHandCard2 = CardLogic_10003100.GetCardBulk(byHandCards[k2]);
															if (valueHandCard2 == p)
															{
																temList.byCard[tem + tem2] = byHandCards[k2];
																tem2++;
																if (tem2 == 2)
																{
																	isTwo = true;
																	break;
																}
															}
														}
														break;
													}
												}

												if (!isTwo)
												{
													for (int p = 0; p < TimeWaitToLeave; p++)
													{
														if (cardInfolist[p] > 2 && cardInfolist[p] != cardInfolist[j])
														{
															int tem2 = 0;
															for (int k2 = 0; k2 < nHandCardsCount; k2++)
															{
																byte valueHandCard2 = CardLogic_10003100.GetCardBulk(byHandCards[k2]);
																if (valueHandCard2 == p)
																{
																	temList.byCard[tem + tem2] = byHandCards[k2];
																	tem2++;
																	if (tem2 == 2)
																	{
																		isTwo = true;
																		break;
																	}
																}
															}
															break;
														}
													}
												}

												if (isTwo)
												{
													temList.nCardsCount = tem + 2;
													TipCardsList.Add(temList);
												}
											}
											else if (type == (int)CardType_10003100.IS_THREE_ADD_ONE)
											{
												// Kicker single: the first point with exactly 1
												// copy, otherwise the first with more than 1 whose
												// count differs. Without one, no tip is added.
												bool isOne = false;
												for (int p = 0; p < TimeWaitToLeave; p++)
												{
													if (cardInfolist[p] == 1)
													{
														for (int k2 = 0; k2 < nHandCardsCount; k2++)
														{
															byte valueHandCard2 = CardLogic_10003100.GetCardBulk(byHandCards[k2]);
															if (valueHandCard2 == p)
															{
																temList.byCard[tem] = byHandCards[k2];
																isOne = true;
																break;
															}
														}
														break;
													}
												}

												if (!isOne)
												{
													for (int p = 0; p < TimeWaitToLeave; p++)
													{
														if (cardInfolist[p] > 1 && cardInfolist[p] != cardInfolist[j])
														{
															for (int k2 = 0; k2 < nHandCardsCount; k2++)
															{
																byte valueHandCard2 = CardLogic_10003100.GetCardBulk(byHandCards[k2]);
																if (valueHandCard2 == p)
																{
																	temList.byCard[tem] = byHandCards[k2];
																	isOne = true;
																	break;
																}
															}
															break;
														}
													}
												}

												if (isOne)
												{
													temList.nCardsCount = tem + 1;
													TipCardsList.Add(temList);
												}
											}
											else
											{
												temList.nCardsCount = tem;
												TipCardsList.Add(temList);
											}
											break;
										}
									}
								}
							}
						}
					}
					break;
				case (int)CardType_10003100.IS_FOUR_TAKE_TWO:
				case (int)CardType_10003100.IS_FOUR_TAKE_TWO_DOUBLE:
				case (int)CardType_10003100.IS_BOMB:
					// Collects two single kickers, taking one card from each point with 1 copy
					// first, then 2, then 3, until two are found.
					bool isTwoAtLastSource = false;
					byte[] twoTemSource = new byte[2];
					for (int i = 0, j = 1; j <= 3 && i < 2; j++)
					{
						for (int k = 0; k < TimeWaitToLeave; k++)
						{
							if (j == cardInfolist[k])   // j == 1,2,3
							{
								for (int l = 0; l < nHandCardsCount; l++)
								{
									byte valueHandCard = CardLogic_10003100.GetCardBulk(byHandCards[l]);
									if (valueHandCard == k)
									{
										twoTemSource[i] = byHandCards[l];
										i++;
										break;
									}
								}
							}

							if (i == 2)
							{
								isTwoAtLastSource = true;
								break;
							}
						}
					}

					// Collects two kicker pairs, first from points with exactly 2 copies, then
					// from points with 3 copies.
					bool isTwoReal = false;
					byte[] twoTem = new byte[4];
					for (int i = 0, j = 2; j <= 3 && i < 2; j++)
					{
						for (int k = 0; k < TimeWaitToLeave; k++)
						{
							if (j == cardInfolist[k])
							{
								int tem = 0;
								for (int l = 0; l < nHandCardsCount; l++)
								{
									byte valueHandCard = CardLogic_10003100.GetCardBulk(byHandCards[l]);
									if (valueHandCard == k)
									{
										twoTem[i * 2 + tem] = byHandCards[l];
										tem++;
										if (tem == 2)
										{
											i++;
											break;
										}
									}
								}
							}

							if (i == 2)
							{
								isTwoReal = true;
								break;
							}
						}
					}

					byte[] cardBulk = new byte[TimeWaitToLeave];
					for (int i = 0; i < nBigCardsCount; i++)
					{
						byte valueBigCard = CardLogic_10003100.GetCardBulk(byCurrentBigCards[i]);
						cardBulk[valueBigCard]++;
					}

					// The table's four-of-a-kind point. If several points have 4 copies, the
					// highest wins.
					byte bCValue = 0;
					for (byte i = 0; i < TimeWaitToLeave; i++)
					{
						if (cardBulk[i] == 4)
						{
							bCValue = i;
						}
					}

					if (bCValue == 0)
					{
						Debug.LogError("not find 4 in CardType 4 take 2");
					}

					// Each hand point above it with exactly 4 copies becomes a tip: the four
					// cards, plus two singles or two pairs for the with-kicker types when these
					// were found.
					for (int i = bCValue + 1; i < TimeWaitToLeave; i++)
					{
						if (cardInfolist[i] == 4)
						{
							int tem = 0;
							CardList temList = new CardList();
							temList.byCard = new byte[45];
							for (int j = 0; j < nHandCardsCount; j++)
							{
								byte valueHandCard = CardLogic_10003100.GetCardBulk(byHandCards[j]);
								if (valueHandCard == i)
								{
									temList.byCard[tem] = byHandCards[j];
									tem++;
									if (tem == 4)
									{
										if (type == (int)CardType_10003100.IS_FOUR_TAKE_TWO)
										{
											if (isTwoAtLastSource)
											{
												temList.byCard[4] = twoTemSource[0];
												temList.byCard[5] = twoTemSource[1];
												temList.nCardsCount = 6;
												TipCardsList.Add(temList);
											}
										}
										else if (type == (int)CardType_10003100.IS_FOUR_TAKE_TWO_DOUBLE)
										{
											if (isTwoReal)
											{
												temList.byCard[4] = twoTem[0];
												temList.byCard[5] = twoTem[1];
												temList.byCard[6] = twoTem[2];
												temList.byCard[7] = twoTem[3];
												temList.nCardsCount = 8;
												TipCardsList.Add(temList);
											}
										}
										else
										{
											temList.nCardsCount = tem;
											TipCardsList.Add(temList);
										}
										break;
									}
								}
							}
						}
					}
					break;
				case (int)CardType_10003100.IS_AIRCRAFT_ADD_SINGLE:
				case (int)CardType_10003100.IS_AIRCRAFT_ADD_DOUBLE:
					byte[] cardBulkFlight = new byte[TimeWaitToLeave];   //获取传入牌的各个值。
					for (int i = 0; i < nBigCardsCount; i++)
					{
						byte valueBigCard = CardLogic_10003100.GetCardBulk(byCurrentBigCards[i]);
						cardBulkFlight[valueBigCard]++;
					}

					// Counts the table's triples (countC) and finds their lowest point (minC).
					// Example: triples at points 3 and 4 with two singles give countC 2 and minC
					// 3.
					int countC = 0;
					byte minC = TimeWaitToLeave;
					for (int i = 0; i < TimeWaitToLeave; i++)
					{
						if (cardBulkFlight[i] == 3)   //统计三张的数量和最小点数
						{
							countC++;
							if (minC > i)
							{
								minC = (byte)i;
							}
						}
					}

					// Windows of countC consecutive points above minC, each needing 3 copies in
					// the hand, ending at point 14.
					for (int i = minC + 1; i <= 15 - countC; i++)   //循环判断
					{
						bool bCheck = true;

						for (int j = i; j < i + countC; j++)
						{
							if (cardInfolist[j] < 3)
							{
								bCheck = false;   //j和j+countC里面有一个不匹配则不继续进行
								break;
							}
						}
						if (bCheck)   //找到牌组
						{
							CardList temList = new CardList();
							temList.byCard = new byte[45];
							temList.nCardsCount = 0;

							for (int k = i; k < i + countC; k++)
							{
								int tem = 0;
								for (int j = 0; j < nHandCardsCount; j++)
								{
									byte valueHandCard = CardLogic_10003100.GetCardBulk(byHandCards[j]);
									if (valueHandCard == k)
									{
										temList.byCard[temList.nCardsCount] = byHandCards[j];
										temList.nCardsCount++;
										tem++;
										if (tem == 3)
										{
											break;
										}
									}
								}
							}

							bool changeSmall = false;
							if (type == (int)CardType_10003100.IS_AIRCRAFT_ADD_SINGLE)
							{
								int tem = 0;
								// Single kickers are taken by copy count from 1 to 4, skipping
								// points inside the window, until countC cards are added. The tip
								// is kept only if enough kickers are found.
								for (int j = 1; j <= 4; j++)   //j表示选择的单牌种类的数量。
								{
									for (int k = 0; k < TimeWaitToLeave; k++)  //找出那个种类数量下的的牌的值
									{
										if (j == cardInfolist[k])
										{
											bool isSerial = false;
											for (int p = i; p < i + countC; p++)
											{
												if (k == p)   //判断找到的牌的值有没有在连续的三张里面
												{
													isSerial = true;
													break;
												}
											}
											if (isSerial)
											{
												continue;
											}

											int tem2 = 0;
											for (int p = 0; p < nHandCardsCount; p++)
											{
												byte valueHandCard = CardLogic_10003100.GetCardBulk(byHandCards[p]);
												if (valueHandCard == k)     //判断所有牌里面跟找到的牌的值相同
												{
													temList.byCard[temList.nCardsCount] = byHandCards[p];
													temList.nCardsCount++;
													tem++;
													tem2++;
													if (tem2 == j)
													{
														break;
													}

													if (countC == tem)
													{
														changeSmall = true;
														break;
													}
												}
											}
										}

										if (countC == tem)
										{
											changeSmall = true;
											break;
										}
									}

									if (countC == tem)
									{
										changeSmall = true;
										break;
									}
								}
							}
							else if (type == (int)CardType_10003100.IS_AIRCRAFT_ADD_DOUBLE)
							{
								int tem = 0;

								// Pair kickers are taken from points with 2 to 4 copies outside
								// the window: 2 cards for 2 or 3 copies, 4 for four, which counts
								// as two pairs.
								for (int j = 2; j <= 4; j++)
								{
									for (int k = 0; k < TimeWaitToLeave; k++)
									{
										if (j == cardInfolist[k])
										{
											bool isSerial = false;
											for (int p = i; p < i + countC; p++)
											{
												if (k == p)
												{
													isSerial = true;
													break;
												}
											}
											if (isSerial)
											{
												continue;
											}

											int tem2 = 0;
											for (int p = 0; p < nHandCardsCount; p++)
											{
												int multipleJ = j / 2 * 2;
												byte valueHandCard = CardLogic_10003100.GetCardBulk(byHandCards[p]);
												if (valueHandCard == k)
												{
													temList.byCard[temList.nCardsCount] = byHandCards[p];
													temList.nCardsCount++;
													tem2++;
													if (tem2 == multipleJ)
													{
														tem++;
														if (multipleJ == 4)
														{
															tem++;
														}

														break;
													}

													if (countC == tem)
													{
														changeSmall = true;
														break;
													}
												}
											}
										}

										if (countC == tem)
										{
											changeSmall = true;
											break;
										}
									}

									if (countC == tem)
									{
										changeSmall = true;
										break;
									}
								}
							}

							if (changeSmall)
							{
								TipCardsList.Add(temList);
							}
						}
					}
					break;
				default:
					break;
			}
			// After the type-specific tips, every four of a kind in the hand is built from the j,
			// j+16, j+32 and j+48 codes and added if CanOutCard says it beats the table.
			for (int i = 0; i < TimeWaitToLeave; i++)
			{
				if (cardInfolist[i] == 4)
				{
					byte[] fourCarsList = new byte[TimeWaitToLeave];
					for (byte j = 0; j <= 13; j++)
					{
						if (i == CardLogic_10003100.GetCardBulk(j))
						{
							fourCarsList[0] = j;
							fourCarsList[1] = (byte)(j + 16);
							fourCarsList[2] = (byte)(j + 32);
							fourCarsList[3] = (byte)(j + 48);
							break;
						}
					}

					if (CardLogic_10003100.CanOutCard(fourCarsList, 4, byCurrentBigCards, nBigCardsCount, byHandCards, nHandCardsCount))
					{
						CardList temList = new CardList();
						temList.byCard = new byte[45];
						temList.nCardsCount = 4;
						Array.Copy(fourCarsList, temList.byCard, 4);
						TipCardsList.Add(temList);
					}
				}
			}

			// When slots 16 and 17 each count one card, the two fixed codes are added as the last
			// tip, without a CanOutCard check.
			if (cardInfolist[16] == 1 && cardInfolist[17] == 1)
			{
				CardList temList = new CardList();
				temList.byCard = new byte[45];
				temList.nCardsCount = 2;
				temList.byCard[0] = 0x4F;
				temList.byCard[1] = 0x4E;
				TipCardsList.Add(temList);
			}
		}

		/// <summary>
		/// 可以在登录SERVER和连接GAME SERVER的时候做一些事情。
		/// </summary>
		public void OnLoginWServerEvent()
		{
			// Only logs.
			Debug.Log("登陆W服务器完成的事件");
		}

		/// <summary>
		/// 离开等待
		/// </summary>
		public void Action_LeftWait()
		{
		}

		/// <summary>
		/// 有玩家签到
		/// </summary>
		public override void Action_UserAgree(MSG_GR_R_UserAgree msg)
		{
			// Agree notices are ignored during a hand. The local seat's notice sets the user state
			// to 3, which Action_Requeue checks.
			Debug.Log("游戏同意, DeskNO: " + msg.bDeskNO + " DeskStation: " + msg.bDeskStation + " AgreeGame: " + msg.bAgreeGame + "IsGameBegin:" + _isGameBegin);
			if (_isGameBegin)
			{
				return;
			}
			byte station = GetPlayerDirection(msg.bDeskStation);
			if (station == 0)
			{
				CommonBase._MyUserInfo.iUserState = 3;
			}
		}

		/// <summary>
		/// 游戏开始
		/// </summary>
		public void Action_GameBegin()
		{
			// Sets the local user state to 21.
			CommonBase._MyUserInfo.iUserState = 21;
		}

		/// <summary>
		/// 游戏结束
		/// </summary>
		public void Action_GameEnd()
		{
			// Sets the local user state to 2.
			CommonBase._MyUserInfo.iUserState = 2;
		}

		/// <summary>
		/// 加入排队
		/// </summary>
		public void Action_Join_Queue()
		{
		}

		/// <summary>
		/// 换桌
		/// </summary>
		public override void Action_Requeue()
		{
			// A table change is acted on only while the user state is 3, that is after the local
			// agree. The coroutine then calls Action_LeftWait after 1 s.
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

		/// <summary>
		/// 没有金币
		/// </summary>
		public override void Action_NO_MONEY_NOTI_GAME()
		{
			// Shows the box, and its confirm action quits immediately.
			ShowBoxMsg("你身上的富贵豆不足！", () => { GameQuitImmediateCallback(null, null); });
		}

		/// <summary>
		/// 没钱tick出游戏
		/// </summary>
		public override void Action_NoMoneyTickRoom()
		{
			GameQuitImmediateCallback(null, null);
		}

		/// <summary>
		/// 有玩家离开
		/// </summary>
		/// <param name="userInfo">玩家信息</param>
		public override void Action_UserLeft(SUserBaseInfo userInfo)
		{
		}

		/// <summary>
		/// 离开游戏
		/// </summary>
		public override void Action_LeftGame()
		{
			GameQuitImmediateCallback(null, null);
		}

		/// <summary>
		/// 聊天信息
		/// </summary>
		/// <param name="talkMsg">聊天消息</param>
		public override void Action_NormalChat(MSG_GR_RS_NormalTalk talkMsg)
		{
			string message = CommonManager.ByteArrayToString(talkMsg.szMessage);
			SUserBaseInfo player = new SUserBaseInfo();
		}

		/// <summary>
		/// 请坐下
		/// </summary>
		/// <param name="userInfo">玩家信息</param>
		public override void Action_UserSit(SUserBaseInfo userInfo)
		{
			// Stores the seated player by mapped seat. When the seated player is the local user,
			// the agree message is sent with the id masked to its low byte.
			byte seat = GetPlayerDirection(userInfo.iDeskStation);
			Debug.Log("玩家坐下！！！！ szNickName:" + userInfo.szNickName + "  uiUserID:" + userInfo.uiUserID + "  direction:" + seat + "  userInfo.iDeskStation:" + userInfo.iDeskStation);
			UserInfos[seat] = userInfo;
			if (userInfo.uiUserID == MyUserInfo.uiUserID)
			{
				//客户端准备好了，可以进入游戏
				Debug.Log("玩家坐下！！！！ 2222222222");
				SendGameData(MsgId.C2S.C2S_GAME_INFO, (((int)MsgId.GameMsg.NEW_MSG_GFC_C_USER_AGREE >> 0) & 0xff));
			}
		}

		/// <summary>
		/// 进入游戏
		/// </summary>
		public override void EnterGame(CRspEnterGameMsgPara msgpaa, SUserBaseInfo[] DeskUsers)
		{
			// A negative result or a missing user id aborts entry. Otherwise the local identity,
			// desk, seat and room are filled in before the deferred agree.
			if (msgpaa.m_sResult < 0 || msgpaa.m_unUin <= 0)
			{
				Debug.LogError("登录失败！！！ Result=" + msgpaa.m_sResult + " msgpaa.m_unUin=" + msgpaa.m_unUin);
				return;
			}

			MyUserInfo = TSingleton<User>.Instance.UserInfo;
			MyUserInfo.uiUserID = (int)msgpaa.m_unUin;
			MyUserInfo.iDeskNO = (int)msgpaa.m_usDeskIndex;
			MyUserInfo.iDeskStation = (int)msgpaa.m_usDeskStation;
			MyUserInfo.iRoomID = (int)msgpaa.m_usRoomID;

			StartCoroutine(DelayEnterGame(DeskUsers));
		}

		IEnumerator DelayEnterGame(SUserBaseInfo[] DeskUsers)
		{
			// Waits frame by frame until Start has finished and raised _isCanStart.
			while (_isCanStart == false)
			{
				yield return null;
			}

			UserInfos[0] = MyUserInfo;

			//客户端准备好了，可以进入游戏
			SendGameData(MsgId.C2S.C2S_GAME_INFO, (int)MsgId.GameMsg.NEW_MSG_GFC_C_USER_AGREE);
		}

		/// <summary>
		/// 有玩家断线
		/// </summary>
		/// <param name="deskStation">玩家桌子站</param>
		public override void Action_UserCut(int deskStation)
		{
			Debug.Log("玩家断线了！！");
		}
		public override void Action_RefleshUserInfo(SUserBaseInfo userInfo)
		{
		}

		public void Action_RefleshMyMoney(int iDesk, int iUserid, int money)
		{
		}
		/// <summary>
		/// Returns a short label for a card from its low four bits, using the CARD_DOT_POINT
		/// values. A nibble that matches none gives " Er" followed by the whole byte in decimal.
		/// </summary>
		public string GetCardVisualValue(byte byCard)
		{
			string cardValue = string.Empty;
			int iValue = byCard & 0x0F;
			switch (iValue)
			{
				case (int)CARD_DOT_POINT.CARD_DOT_2:
					cardValue = " 2";
					break;
				case (int)CARD_DOT_POINT.CARD_DOT_3:
					cardValue = " 3";
					break;
				case (int)CARD_DOT_POINT.CARD_DOT_4:
					cardValue = " 4";
					break;
				case (int)CARD_DOT_POINT.CARD_DOT_5:
					cardValue = " 5";
					break;
				case (int)CARD_DOT_POINT.CARD_DOT_6:
					cardValue = " 6";
					break;
				case (int)CARD_DOT_POINT.CARD_DOT_7:
					cardValue = " 7";
					break;
				case (int)CARD_DOT_POINT.CARD_DOT_8:
					cardValue = " 8";
					break;
				case (int)CARD_DOT_POINT.CARD_DOT_9:
					cardValue = " 9";
					break;
				case (int)CARD_DOT_POINT.CARD_DOT_10:
					cardValue = " 10";
					break;
				case (int)CARD_DOT_POINT.CARD_DOT_J:
					cardValue = " J";
					break;
				case (int)CARD_DOT_POINT.CARD_DOT_Q:
					cardValue = " Q";
					break;
				case (int)CARD_DOT_POINT.CARD_DOT_K:
					cardValue = " K";
					break;
				case (int)CARD_DOT_POINT.CARD_DOT_A:
					cardValue = " A";
					break;
				case (int)CARD_DOT_POINT.CARD_DOT_LIVY:
					cardValue = " 小王";
					break;
				case (int)CARD_DOT_POINT.CARD_DOT_BIGLIVY:
					cardValue = " 大王";
					break;
				default:
					cardValue = " Er" + byCard.ToString();
					break;
			}

			return cardValue;
		}
	}
}
