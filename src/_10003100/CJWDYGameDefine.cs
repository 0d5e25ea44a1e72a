/*
 * Lays out the records for a three-seat card game with dealing, score calling, play, a landlord
 * card change, end settlement, a dice bonus board and a card gamble. Each record is a struct of
 * Int32, Int64 and Byte fields plus arrays tagged with a MyTypeAttribute count. The counts are 3
 * for per-seat data, 5 for gamble cards, 20 for one hand's list and 54 for whole-deck or change
 * lists. Most card lists come with a separate count field that says how many slots are filled.
 * Every GameStation record opens with bStation, iVersion and iVersion2. Several of them then
 * repeat, in the same order, the fields of a matching event record.
 */
using System;
using System.Net.Sockets;
using _10003100;

namespace _10003100
{
	/// <summary>
	/// The three back-card slots are filled up to nBackCardCount. byBackCardsPos runs parallel to
	/// them, so entry i names the owner of byBackCards[i].
	/// </summary>
	public struct CMD_S_Send_BackCards
	{
		public Int32 nGiveBackPeople;									//发底牌玩家
		public Int32 nBackCardCount;									//发底牌个数
		/// <summary>
		/// A card byte that follows CARD_HUA and OPERATE_MASK splits by nibble: 0x23 &amp; 0xf0
		/// gives 0x20, UG_HONG_TAO, and 0x23 &amp; 0x0f gives value 3.
		/// </summary>
		[MyTypeAttribute(3)]
		public Byte[] byBackCards;										//底牌
		[MyTypeAttribute(3)]
		public Int32[] byBackCardsPos;									//底牌属于谁
	}
	/// <summary>
	/// Only the first nCardsCount of the 20 bytes are meaningful, so a count of 0 means an empty
	/// hand whatever the array still holds.
	/// </summary>
	public struct CardList
	{
		[MyTypeAttribute(20)]
		public Byte[] byCard;								// 放多少张牌，数值
		public Int32 nCardsCount;						// 用的多少张牌
	}
	/// <summary>
	/// byUserCardCount gives one count per seat, while byUserCardList is sized at 54 for a whole
	/// deck rather than for one hand.
	/// </summary>
	public struct CMD_S_Send_AllCards
	{
		/// <summary>
		/// The seat is a Byte here, unlike the Int32 chair and desk-station fields elsewhere, so it
		/// is limited to 0 to 255.
		/// </summary>
		public Byte byFirstChairID;										//先手玩家id
		[MyTypeAttribute(3)]
		public Byte[] byUserCardCount;									//玩家手上牌数
		[MyTypeAttribute(54)]
		public Byte[] byUserCardList;									// 玩家牌张									
		/// <summary>
		/// Credit is Int64 here and in every record that carries a player credit, while bets and
		/// multipliers stay Int32.
		/// </summary>
		public Int64 nPlayerCredit;										//当前玩家总余额
		public Int32 nPlayerBet;										//基础投注
		public Int32 nGameBase;											//当前局基础倍率
		public Int32 nMultiply;											//当前局全局倍率（地主）
		public Int32 nPlayerID1;										//当前玩家ID
		public Int32 nPlayerID2;										//当前分数投注人数
	}
	public struct CMD_S_Player_Bet_Result
	{
		public Int32 nPlayerBetScore;									//玩家投注分数
	}
	/// <summary>
	/// Main and sub gamble types travel as single Bytes, so any type value used, such as
	/// GAMBLE_TYPE 1 to 9, must fit in 0 to 255.
	/// </summary>
	public struct CMD_C_Player_Gamble_Type
	{
		public Int32 nDeskStation;										//玩家ID
		public Byte byGambleMainType;									//竞猜类型
		public Byte byGambleSubType;									//下注类型
	}
	/// <summary>
	/// Opens a gamble round with five cards, the guaranteed and level thresholds and payouts, the
	/// win cap and the credit after entry. GameStation_GambleState repeats these fields in this
	/// order.
	/// </summary>
	public struct CMD_S_Into_Gamble_State
	{
		public Byte byGambleMainType;									//竞猜主类型
		public Byte byGambleSubType;									//竞猜子类型
		[MyTypeAttribute(5)]
		public Byte[] byCardList;										//竞猜牌组
		public Int32 nGuaranteedCondition;								//保底赢分条件
		public Int32 nGuaranteedWinning;								//保底赢分数值			
		public Int32 nLevelCondition;									//关卡赢分条件数值
		public Int32 nCurrentLevel;										//当前总共竞猜次数
		public Int32 nLevelWinning;										//关卡赢分数值
		public Int32 nGambleWinLimit;									//竞猜上限
		public Int64 nPlayerCredit;										//玩家本次进入竞猜后的余额
		public Int32 nPlayerGambleScore;								//玩家本次竞猜赢分
	}
	/// <summary>
	/// byCard and byCardType carry the drawn card's value and suit as two separate bytes instead of
	/// one packed card byte.
	/// </summary>
	public struct CMD_S_Player_Gamble_Result
	{
		public Byte byCard;												//竞猜后结果牌值
		public Byte byCardType;											//竞猜后结果牌花色
		public Byte byPlayerChoose;										//玩家竞猜选择
		[MyTypeAttribute(5)]
		public Byte[] byCardList;										//竞猜牌组
		/// <summary>
		/// The running guaranteed score, level score and win count sit beside the limit and
		/// conditions, which are resent under nGamble-prefixed names.
		/// </summary>
		public Int32 nPlayerGambleGuaranteedScore;						//玩家保底分
		public Int32 nPlayerGambleLevelScore;							//玩家关卡分
		public Int32 nPlayerGambleWinCount;								//玩家竞猜成功次数
		public Int32 nPlayerGambleTotalWin;								//玩家本次竞猜总收益
		public Byte byGambleMainType;									//竞猜主类型
		public Byte byGambleSubType;									//竞猜子类型
		public Int32 nGambleWinLimit;									//竞猜上限
		public Int32 nGambleGuaranteedCondition;						//保底条件
		public Int32 nGambleLevelCondition;								//关卡条件
		public Int64 nPlayerCredit;										//玩家竞猜后余额
		public Int32 nPlayerGambleScore;								//玩家竞猜分数
	}
	public struct CMD_C_Player_Gamble_Bet
	{
		public Int32 nDeskStation;										//玩家ID
		public Byte byPlayerChoose;										//玩家竞猜选择
	}
	/// <summary>
	/// byPlayerChoose takes the numbers listed in the nested EGET_BONUSTYPE, 1 to 6.
	/// </summary>
	public struct CMD_C_Player_Get_Bonus
	{
		public Int32 nDeskStation;										//玩家ID
		public Byte byPlayerChoose;										//玩家选择

		/// <summary>
		/// byPlayerChoose：BONUS_OPERATE_TYPE 的值
		/// </summary>
		public enum EGET_BONUSTYPE
		{
			/// <summary>
			/// Each member copies a BONUS_OPERATE_TYPE value through an int cast, so
			/// Player_Get_Roll is 1 and Player_Get_Plain is 6. Being a nested type, the enum adds
			/// no field to the struct.
			/// </summary>
			Player_Get_Roll = (int)BONUS_OPERATE_TYPE.BONUS_OPERATE_GET_BONUS,
			Player_Get_Score_Out = (int)BONUS_OPERATE_TYPE.BONUS_OPERATE_FINISH,
			Player_Get_Double = (int)BONUS_OPERATE_TYPE.BONUS_INTO_GAMBLE_DOUBLE,
			Player_Get_Single = (int)BONUS_OPERATE_TYPE.BONUS_INTO_GAMBLE_SINGLE,
			Player_Get_Half = (int)BONUS_OPERATE_TYPE.BONUS_INTO_GAMBLE_HALF,
			Player_Get_Plain = (int)BONUS_OPERATE_TYPE.BONUS_INTO_GAMBLE_FINISH,
		}
	}
	public struct CMD_C_Player_Finish_Choose
	{
		public Int32 nDeskStation;										//玩家ID
		public Byte byMainChoose;										//主选择
		public Byte bySubChoose;										//子选择
	}
	public struct CMD_C_Player_Change_Card
	{
		public Byte byTargetCard;										//目标牌
	}
	/// <summary>
	/// Only the first nCardCount of the 20 bytes in byCardList form the played hand.
	/// </summary>
	public struct CMD_C_Player_Out_Card
	{
		public Int32 nCardCount;										//出牌数
		[MyTypeAttribute(20)]
		public Byte[] byCardList;										//出牌内容
	}
	public struct CMD_S_New_Round
	{
		public Int32 nDeskStation;										//代处理玩家id
		public Int32 nData;												
	}
	public struct CMD_C_Player_Call_Score
	{
		public Int32 nChairID;											//玩家id
		public Int32 nUserID;											//玩家id
		public Int32 nCallScore;										//玩家叫地主信息
	}
	/// <summary>
	/// nCallScoreInfo holds one call entry per seat, index 0 to 2, and nBankerChairID names the
	/// landlord seat once calling ends.
	/// </summary>
	public struct CMD_S_CallScore_Finish
	{
		[MyTypeAttribute(3)]
		public Int32[] nCallScoreInfo;									//玩家叫地主信息
		public Int32 nBankerChairID;									//地主玩家id
	}
	public struct CMD_C_Player_Bet_Score
	{
		public Int32 nChairID;											//玩家id
		public Int32 nUserID;											//玩家id
		public Int32 nBetScore;											//玩家投注分数
	}
	/// <summary>
	/// The hand to beat is the first nBigCardCount bytes of byBigCardList, played by
	/// nBigCardChairID. byNewRound is a Byte flag beside it.
	/// </summary>
	public struct CMD_S_Player_Operate
	{
		public Int32 nDeskStation;										//代处理玩家id
		public Byte byNewRound;											//是否新一轮出牌
		public Int32 nBigCardChairID;									//目前最大牌玩家id
		[MyTypeAttribute(20)]
		public Byte[] byBigCardList;									//目前最大牌，以为壮家，以壮家为参照逆序
		public Int32 nBigCardCount;										//目前最大牌的牌数						
		public Int32 nThinkTime;										//当前玩家倒计时时间
	}

	// game state for transmiting all information
	public struct GameStation_WaitAgree							//< 	游戏状态数据包
	{ 
		/// <summary>
		/// A Byte, so any GAME_STATE value stored here fits, the largest being 26.
		/// </summary>
		public Byte bStation;                                 //< 同GameScene.cs 包括子状态 
		public Byte iVersion;                                       //< 游戏版本 
		public Byte iVersion2;
		
		public Int32 nMinPlayGameScore;											//玩家最少要叫主的分数  多少分以下可以出去？
		
		/// <summary>
		/// With a base score of 3 and iBetScoreLimit 10, the stated split gives 3 × 10 = 30 to a
		/// winning landlord and 3 × 10 × 2 = 60 to a farmer.
		/// </summary>
		public Int32 iBetScoreLimit;                               //< 投注额度 地主赢分为baseScore*iBetScoreLimit 
		//农民赢分为baseScore*iBetScoreLimit*2
		public Int32 iMaxPlayerBet;                              //< 玩家最大下注数(保险箱折算)
		public Int32 iMinPlayerBet;                              //< 玩家最小下注数(保险箱折算)
		
		public Int32 iLoseLimit1;                                  //< 赔率1:比如10倍代表赢的时候地主得20倍 农民赢的时候每
		//	人得30倍
		public Int32 iLoseLimit2;                                  //< 赔率2
		public Int32 iLoseLimit3;                                  //< 赔率3
		public Int32 iBankerPrix1;                                  
		public Int32 iBankerPrix2;
		public Int32 iBankerPrix3;
		public Int32 nMaxPlayerWin;                                    //< 大赦游戏可赢上限
		
		public Int32 nPlayerID1;                                       //< 玩家ID
		public Int32 nPlayerID2;                                       //< 玩家ID
		
		public Int32 iThinkTime;		//< 思考时间
		public Int64 nPlayerCredit;										//< 玩家余额
	}

	/// <summary>
	/// Snapshot for the calling phase. It holds the dealt cards laid out as in CMD_S_Send_AllCards,
	/// plus whose turn it is and one call result per seat in nPlayerCallResult.
	/// </summary>
	public struct GameStation_CallScore   																	
	{
		public Byte bStation;												//< 游戏状态，包括子状态
		public Byte iVersion;												//< 游戏版本 
		public Byte iVersion2;												//< 游戏版本 
		[MyTypeAttribute(3)]
		public Byte[] byUserCardCount;										//< 扑克背面信息						
		[MyTypeAttribute(54)]
		public Byte[] byUserCardList;										//牌张									
		public Int32 nCurrentCallScorePlayer;								//< 人物ID，取得资源
		[MyTypeAttribute(3)]
		public Int32[] nPlayerCallResult;									// 玩家是否已经叫分									
		public Int64 nPlayerCredit;											//< 玩家余额
		public Int32 nPlayerBet;											//< 玩家投注
		public Int32 nGameBase;												//< 底注倍数(地主分数)
		public Int32 nMultiply;												//< 游戏进行过程中的倍数
		public Int32 nPlayerID1;											//< 逗友ID
		public Int32 nPlayerID2;											//< 逗币ID
		public Int32 iThinkTime;											//< 思考时间，根据它来把定时器状态改为空闲
	}

	/// 统一游戏状态数据

	public struct GameStation_CamePlaying																		
	{
		public Byte bStation;												//< 游戏状态，包括子状态
		public Byte iVersion;												//< 游戏版本 
		public Byte iVersion2;												//< 游戏版本 
		public Int64 nPlayerCredit;											//< 玩家余额
		public Int32 nPlayerBet;											//< 玩家投注
		public Int32 nGameBase;												//< 底注倍数(地主分数)
		/// <summary>
		/// nLandMultiply and nGameMultiply split the single nMultiply of the calling snapshot into
		/// its landlord and in-play parts.
		/// </summary>
		public Int32 nLandMultiply;											//< 地主倍数
		public Int32 nGameMultiply;											//< 游戏进行过程中的倍数
		public Int32 nPlayerID1;											//< 逗友ID
		public Int32 nPlayerID2;											//< 逗币ID
		
		/// <summary>
		/// The three counts in nPlayerCardsCount pair with byPlayer1Cards to byPlayer3Cards. The
		/// three byLastCardCount bytes pair with byLastOutCard1 to byLastOutCard3.
		/// </summary>
		public Int32 nCurrentOutCardPlayer;									// 出牌的玩家									
		public Int32 nBankerChairID;										// 地主玩家id									
		[MyTypeAttribute(3)]
		public Byte[] bPlayerShowCards;										// 玩家已经明的牌																	
		[MyTypeAttribute(3)]
		public Int32[] nPlayerCardsCount;									// 剩余牌数									
		[MyTypeAttribute(20)]
		public Byte[] byPlayer1Cards;										// 逗友牌张									
		[MyTypeAttribute(20)]
		public Byte[] byPlayer2Cards;										// 膘行者牌张									
		[MyTypeAttribute(20)]
		public Byte[] byPlayer3Cards;										// 膘行者牌张									
		[MyTypeAttribute(3)]
		public Byte[] byLastCardCount;										// 最后一手牌数量									
		[MyTypeAttribute(20)]
		public Byte[] byLastOutCard1;										// 逗友最后出牌的牌张									
		[MyTypeAttribute(20)]
		public Byte[] byLastOutCard2;										// 逗友最后出牌的牌张									
		[MyTypeAttribute(20)]
		public Byte[] byLastOutCard3;										// 膘行者最后出牌的牌张									
		[MyTypeAttribute(3)]
		public Byte[] byBackCardList;									// 底牌									
		[MyTypeAttribute(3)]
		public Int32[] nBackCardsPos;									// 多余牌张属于谁
		/// <summary>
		/// The hand to beat is the first nCurBigCardsCount bytes of byCurBigCardList, played at
		/// nBigCardDeskStation, the same trio CMD_S_Player_Operate carries.
		/// </summary>
		public Int32 nBigCardDeskStation;									// 当前最大牌玩家id									
		public Int32 nCurBigCardsCount;										// 目前最大牌的牌数
		[MyTypeAttribute(20)]
		public Byte[] byCurBigCardList;										//目前最大牌，以为壮家，以壮家为参照逆序
		/// <summary>
		/// The nGameEnd fields below follow CMD_S_Game_End from nCredit through byWinMinScore in
		/// the same order, with nGameMultiply stored as nGameEndMultiply.
		/// </summary>
		public Byte byGameFinished;											//游戏是否完成
		public Byte byExtraGameStatus;											//额外游戏状态
		public Int64 nGameEndCredit;
		public Int32 nGameEndKingBombMultiply;
		public Int32 nGameEndNormalBombMultiply;
		public Int32 nGameEndChangeCardMultiply;
		public Int32 nGameEndManGuanMultiply;
		public Int32 nGameEndTotalMulty;
		public Int32 nGameEndRealTotalMulty;
		public Int32 nGameEndPlayerScore;
		public Int32 nGameEndPlayerBet;
		public Int32 nGameEndBaseScore;
		public Int32 nGameEndMultiply;
		public Int32 nGameEndWinnerChairID;
		public Byte byGameEndWinMinScore;
		public Int32 iThinkTime;											//< 思考时间，根据它来把定时器状态改为空闲
		/// <summary>
		/// The count of remaining cards at which a warning is due, matching nRemainCardCount in
		/// CMD_S_Cards_Num_Warning.
		/// </summary>
		public Int32 nCardsRemainNumWarn;									//剩余几张牌时提醒玩家
	};

	/// 统一游戏状态数据
	public struct GameStation_ChangeCards  																	
	{
		public Byte bStation;												//< 游戏状态，包括子状态
		public Byte iVersion;												//< 游戏版本 
		public Byte iVersion2;												//< 游戏版本 
		public Int64 nPlayerCredit;											//< 玩家余额
		public Int32 nPlayerBet;											//< 玩家投注
		public Int32 nGameBase;												//< 底注倍数(地主分数)
		public Int32 nLandMultiply;											//< 地主倍数
		public Int32 nGameMultiply;											//< 游戏进行过程中的倍数
		public Int32 nPlayerID1;											//< 逗友ID
		public Int32 nPlayerID2;											//< 逗币ID
		
		public Int32 nCurrentOutCardPlayer;									// 出牌的玩家									
		public Int32 nBankerChairID;										// 地主玩家id		
		[MyTypeAttribute(3)]
		public Byte[] bPlayerShowCards;										// 玩家已经明的牌																
		[MyTypeAttribute(3)]
		public Int32[] nPlayerCardsCount;									// 剩余牌数
		[MyTypeAttribute(20)]
		public Byte[] byPlayer1Cards;										// 逗友牌张
		[MyTypeAttribute(20)]
		public Byte[] byPlayer2Cards;										// 膘行者牌张
		[MyTypeAttribute(20)]
		public Byte[] byPlayer3Cards;										// 膘行者牌张
		[MyTypeAttribute(3)]
		public Byte[] byLastCardCount;										// 最后一手牌									
		[MyTypeAttribute(20)]
		public Byte[] byLastOutCard1;										// 逗友最后出牌的牌张
		[MyTypeAttribute(20)]
		public Byte[] byLastOutCard2;										// 逗友最后出牌的牌张
		[MyTypeAttribute(20)]
		public Byte[] byLastOutCard3;										// 膘行者最后出牌的牌张
		[MyTypeAttribute(3)]
		public Byte[] byBackCardList;										//< 底牌
		[MyTypeAttribute(3)]
		public Int32[] nBackCardsPos;										// 多余牌张属于谁
		
		/// <summary>
		/// Apart from these two fields, this snapshot repeats GameStation_CamePlaying from bStation
		/// through nBackCardsPos and shares its last two fields. Only the first nChangeCardsCount
		/// of the 54 bytes are set.
		/// </summary>
		[MyTypeAttribute(54)]
		public Byte[] byChangeCardsList;									//地主选择交换的牌
		public Int32 nChangeCardsCount;										//地主选择交换的牌数量
		public Int32 iThinkTime;											//< 思考时间，根据它来把定时器状态改为空闲
		public Int32 nCardsRemainNumWarn;									//剩余几张牌时提醒玩家
	};

	/// <summary>
	/// Repeats CMD_S_Into_Gamble_State field for field after the state and version bytes. It adds
	/// byCurrentCard and byCurrentCardType for the current card's value and suit.
	/// </summary>
	public struct GameStation_GambleState
	{
		public Byte bStation;												//< 游戏状态，包括子状态
		public Byte iVersion;												//< 游戏版本 
		public Byte iVersion2;												//< 游戏版本 
		public Byte byGambleMainType;										//竞猜类型
		public Byte byGambleSubType;										//下注类型
		[MyTypeAttribute(5)]
		public Byte[] byCardList;											//竞猜牌组
		public Byte byCurrentCard;											//当前牌数值
		public Byte byCurrentCardType;										//当前牌花色
		public Int32 nGuaranteedCondition;									//保底赢分条件
		public Int32 nGuaranteedWinning;									//保底赢分数值			
		public Int32 nLevelCondition;										//关卡赢分条件数值
		public Int32 nCurrentLevel;											//当前总共竞猜次数
		public Int32 nLevelWinning;											//关卡赢分数值
		public Int32 nGambleWinLimit;										//竞猜上限
		public Int64 nPlayerCredit;											//玩家余额
		public Int32 nPlayerGambleScore;									//玩家分数
	}

	/// <summary>
	/// Holds the same board as CMD_S_Player_Get_Bonus: 20 cell values, a position, the last step
	/// count and a running score.
	/// </summary>
	public struct GameStation_BonusState
	{
		public Byte bStation;												//< 游戏状态，包括子状态
		public Byte iVersion;												//< 游戏版本 
		public Byte iVersion2;												//< 游戏版本 
		[MyTypeAttribute(20)]
		public Int32[] nBonusPlaceValue;									//保底分数
		public Int32 nCurrentPos;											//当前格子位置
		public Int32 nLastMoveStep;											//上次移动步数
		public Int32 nCurrentScore;											//当前分数
		public Int64 nPlayerCredit;											//玩家余额
		public Int32 nPlayerBet;											//玩家当前押注
		public Int32 nGambleWinLimit;										//竞猜上限
	}

	/// 玩家操作结构体
	public struct CMD_S_Player_Pass										//pass操作
	{
		public Int32 nNextDeskStation;							//下一个操作的玩家位置id
		public Int32 nPassDeskStation;							//pass的玩家	位置id
		public Int32 nOutCardnThinkTime;							//玩家出牌思考时间
		public Byte byNewRound;									//是否新一轮出牌
	};
	/// <summary>
	/// The played cards, nCardCount bytes of byCardList, and the remaining hand, nHandCardCount
	/// bytes of byHandCardData, travel together with the updated nBackCardPos and nGameMultiply.
	/// </summary>
	public struct CMD_S_Player_Out_Cards							//出牌操作
	{
		public Int32 nNextDeskStation;							//下一个操作的玩家位置id
		public Int32 nOutCardsDeskStation;						//出牌玩家	位置id
		public Int32 nCardCount;								//出牌数
		[MyTypeAttribute(20)]
		public Byte[] byCardList;								// 出牌内容									
		public Byte byShowCard;									//是否组合明牌
		public Int32 nHandCardCount;								//玩家手上牌数
		[MyTypeAttribute(20)]
		public Byte[] byHandCardData;							// 玩家手上牌内容									
		[MyTypeAttribute(3)]
		public Int32[] nBackCardPos;							//多余的牌应属于谁？
		public Int32 nGameMultiply;								//当前倍数
		public Int32 nOutCardnThinkTime;							//玩家出牌思考时间
	};
	public struct CMD_S_BeginPlay								//开始出牌
	{
		public Int32 nOutDeskStation;							//出牌玩家位置id
		public Int32 nThinkTime;								//思考时间
	}
	public struct CMD_S_Cards_Num_Warning						//剩余牌数提醒
	{
		public Int32 nDeskStation;								//玩家位置id
		public Int32 nRemainCardCount;							//剩余牌数
	}
	/// <summary>
	/// nCardCount says how many of the 20 byCardList bytes hold the shown cards. nValue and nBase
	/// carry no description.
	/// </summary>
	public struct CMD_S_Bomb_ShowCard								//炸弹表演动画
	{
		public Int32 nDeskStation;	//谁出的	
		[MyTypeAttribute(20)]
		public Byte[] byCardList;	//哪些牌									
		public Int32 nCardCount;
		public Int32 nValue;
		public Int32 nBase;	
	}
	/// <summary>
	/// Unlike the hand lists, byCardArray has 54 slots, the same as byChangeCardsList in
	/// GameStation_ChangeCards. nCardCount gives the filled length.
	/// </summary>
	public struct CMD_S_Player_Change_Card							//切牌动作
	{
		public Int32 nChairID;									//切牌玩家id
		public Int32 nCardCount;								//切牌数
		[MyTypeAttribute(54)]
		public Byte[] byCardArray;								//切牌内容									
		public Int32 nThinkTime;									//动画表演时间
	};
	/// 游戏信息传输结构体
	public struct CMD_S_Call_Score_Result{	
		public Int32 nDeskStation;										//代处理玩家id
		[MyTypeAttribute(3)]
		public Int32[] nCallScoreInfo;									//玩家叫地主信息
		public Int32 nCurrentBaseScore;									//当前基本倍数
	};
	/// <summary>
	/// Names the seat that must call next, with nCallScoreThinkTime as its countdown.
	/// </summary>
	public struct CMD_S_Call_Score_Request{
		public Int32 nDeskStation;										//代处理玩家id
		public Int32 nCallScoreThinkTime;								//叫地主倒计时
	};
	/// 游戏进行过程中会明的牌 
	public struct CMD_S_Change_Card_Result
	{
		public Byte byChangeCard;										//替换的牌的数值
		public Int32 nCardChairID;										//地主玩家id
		[MyTypeAttribute(3)]
		public Int32[] nHandCardCount;									//各玩家手上扑克牌数
		[MyTypeAttribute(3)]
		public Byte[] byShowCardInfo;									//亮牌情况
		/// <summary>
		/// One 20-slot list per seat, read together with the three counts in nHandCardCount and the
		/// three show entries in byShowCardInfo.
		/// </summary>
		[MyTypeAttribute(20)]
		public Byte[] byCardList0;										//玩家牌张
		[MyTypeAttribute(20)]
		public Byte[] byCardList1;										//玩家牌张
		[MyTypeAttribute(20)]
		public Byte[] byCardList2;										//玩家牌张
		public Int32 nBankerChairID;									//明确地主位置
		[MyTypeAttribute(3)]
		public Int32[] nBackCardPos;										//底牌应属于谁
		public Int32 nGameMultiply;										//当前倍数
	};
	/// 游戏结束时会发送的结构
	public struct CMD_S_Game_End
	{
		public Int32	nBankerChairID;										//< 地主玩家id
		public Int64 	nCredit;											//余额，结算后余额，逗币玩家用，结算后倍率
		public Int32 	nKingBombMultiply;									// 王炸加倍数
		public Int32 	nNormalBombMultiply;								// 炸弹加倍数
		public Int32 	nChangeCardMultiply;								// 切牌加倍数
		public Int32 	nManGuanMultiply;									// 满关加倍数
		public Int32 	nTotalMulty;										// 总倍数（备用）
		public Int32 	nRealTotalMulty;									// 最终结算倍数（备用）
		/// <summary>
		/// These four fields carry no description. GameStation_CamePlaying stores them again as
		/// nGameEndPlayerScore through nGameEndMultiply.
		/// </summary>
		public Int32 	nPlayerScore;											
		public Int32 	nPlayerBet;											
		public Int32 	nBaseScore;											
		public Int32 	nGameMultiply;											
		public Int32		nWinnerChairID;		//< 赢家来者
		public Byte		byWinMinScore;		//< 以几为单位
		[MyTypeAttribute(3)]
		public Int32[] nUserCardCount;										//< 用户扑克数目 
		[MyTypeAttribute(20)]
		public Byte[] byUserCard1;											//玩家未出玩家扑克牌张 
		[MyTypeAttribute(20)]
		public Byte[] byUserCard2;											//玩家未出玩家扑克牌张 
		[MyTypeAttribute(20)]
		public Byte[] byUserCard3;											//玩家未出玩家扑克牌张 
		public Byte byExtralGameInfo;
	}
	/// 保底扣血相关结构体
	public struct CMD_S_Game_Bonus_State
	{
		/// <summary>
		/// Twenty cell values make up the bonus board, the same length as nBonusPlaceValue in
		/// CMD_S_Player_Get_Bonus and GameStation_BonusState.
		/// </summary>
		[MyTypeAttribute(20)]
		public Int32[] nBonusPlaceValue;									//保底分数
		
		public Int64 nPlayerCredit;											//玩家余额
		public Int32 nPlayerBet;											//玩家当前押注
	};
	public struct CMD_S_Player_Get_Bonus
	{
		/// <summary>
		/// The roll moves the position by nRandomStep to nCurrentPosition. nValue is that cell's
		/// award and nTotalBonus the running total.
		/// </summary>
		public Int32 nRandomStep;											//摇骰子移动的位置步数
		public Int32 nValue;												//获得的保底分数
		public Int32 nTotalBonus;											//保底总量			
		public Int32 nCurrentPosition;										//骰子最后到达的格子位置
		
		public Int64 nPlayerCredit;											//玩家余额
		public Int32 nPlayerBet;											//玩家当前押注
		public Int32 nGambleWinLimit;										//竞猜上限
		
		[MyTypeAttribute(20)]
		public Int32[] nBonusPlaceValue;									//各格子对应的数值
	};
	public struct CMD_S_Player_Bonus_Finish
	{
		/// <summary>
		/// Values 1 to 3 mean taking the score, losing it all or a gamble that is won out. The
		/// nested enum names only 1 and adds no field to the struct.
		/// </summary>
		public Byte byFinishType;											//结束类型，1直接取保底分数结束，2扣光保底分数，3竞猜赢光
		public Int32 nTotalWin;												//总赢得分数				
		public Int32 nPlayerBet;											//玩家当前押注
		public Int64 nPlayerCredit;											//玩家余额

		public enum EBONUS_FINISH_TYPE
		{
			Player_Finish_Get_Score = 1,
		}
	}
	/// 竞猜相关
	public struct CMD_S_Player_Gamble_Finish
	{
		/// <summary>
		/// Splits the payout into gamble, level and guaranteed parts beside the resulting Int64
		/// credit.
		/// </summary>
		public Int32 nGambleWin;											//玩家本次竞猜总收益
		
		public Int32 nLevelWin;												//玩家获得的关卡分数
		public Int32 nGuaranteeWin;											//玩家获得的保底分数
		public Int64 nPlayerCredit;											//玩家余额
	};
}
