/*
 * Names for game 100003300's round: the assistant ids under main id 180, the chat id, table-button
 * event keys, and the structs that play, deal, result and reconnect messages are parsed into.
 * Field order and the MyType array lengths fix each struct's byte layout, so reordering a field or
 * changing a length moves every field after it. Arrays indexed by seat have three slots.
 */
using System;

namespace GameDefine_100003300
{
	/// <summary>
	/// Assistant ids of the round under main id 180, named as GameManager_100003300 reads them.
	/// Where ASS_GAME_MSG_TYPE names the same message, its number is taken.
	/// </summary>
	public enum MsgID
	{
		BEGIN_MSG = ASS_GAME_MSG_TYPE.ASS_GAME_BEGIN,
		/// <summary>
		/// READY_RES_MSG, WAIT_ROB_MSG, BACK_DATA_MSG, BACK_OUT_CARD_MSG and the 104, 106 and 107
		/// entries are bare numbers; every other entry moves if ASS_GAME_MSG_TYPE changes.
		/// </summary>
		READY_RES_MSG = 52,
		SEND_ALL_MSG = ASS_GAME_MSG_TYPE.ASS_SEND_ALL_CARD,
		/// <summary>
		/// These names do not track the enum names one for one: QIANG_MSG is ASS_CALL_SCORE and
		/// CALL_SCORE_MSG is ASS_CALL_SCORE_RESULT, so match by the value on the right.
		/// </summary>
		QIANG_MSG = ASS_GAME_MSG_TYPE.ASS_CALL_SCORE,
		CALL_SCORE_MSG = ASS_GAME_MSG_TYPE.ASS_CALL_SCORE_RESULT,
		CALL_SCORE_REQUEST = ASS_GAME_MSG_TYPE.ASS_CALL_SCORE_FINISH,
		WAIT_ROB_MSG = 60,
		ROB_TIME_MSG = ASS_GAME_MSG_TYPE.ASS_ROB_NT,
		ROBNT_MSG = ASS_GAME_MSG_TYPE.ASS_ROB_NT_RESULT,
		RATEALLIN_MSG = ASS_GAME_MSG_TYPE.ASS_GAME_MULTIPLE,
		UPGRADE_STATION_MSG = ASS_GAME_MSG_TYPE.ASS_ROB_NT_FINISH,
		BACK_CARD_EX_MSG = ASS_GAME_MSG_TYPE.ASS_BACK_CARD_EX,
		BACK_DATA_MSG = 68,
		SHOW_MSG = ASS_GAME_MSG_TYPE.ASS_SHOW_CARD,
		SHOW_RES_MSG = ASS_GAME_MSG_TYPE.ASS_SHOW_CARD_RESULT,
		DOUBLE_MSG = ASS_GAME_MSG_TYPE.ASS_DOUBLE_MULTIPLE,
		DOUBLE_ACK_MSG = ASS_GAME_MSG_TYPE.ASS_DOUBLE_MULTIPLE_RESULT,
		/// <summary>
		/// SEND_RESULT_MSG carries the number of ASS_GAME_PLAY, and READY_NEXT_MSG below carries
		/// that of ASS_NO_CALL_SCORE_END.
		/// </summary>
		SEND_RESULT_MSG = ASS_GAME_MSG_TYPE.ASS_GAME_PLAY,
		SEND_CARD_MSG = ASS_GAME_MSG_TYPE.ASS_OUT_CARD,
		SEND_CARD_RESULT_MSG = ASS_GAME_MSG_TYPE.ASS_OUT_CARD_RESULT,
		BACK_OUT_CARD_MSG = 79,
		NEW_TURN_MSG = ASS_GAME_MSG_TYPE.ASS_NEW_TURN,
		RATE_MSG = ASS_GAME_MSG_TYPE.ASS_AWARD_POINT,
		GAME_END_MSG = ASS_GAME_MSG_TYPE.ASS_CONTINUE_END,
		GAME_CUT_END_MSG = ASS_GAME_MSG_TYPE.ASS_NO_CONTINUE_END,
		READY_NEXT_MSG = ASS_GAME_MSG_TYPE.ASS_NO_CALL_SCORE_END,
		AUTO = ASS_GAME_MSG_TYPE.ASS_AUTO,
		SHOW_COUNT_MSG = ASS_GAME_MSG_TYPE.ASS_SHOW_CARD_COUNT,
		SPECIAL_TASK_MSG = ASS_GAME_MSG_TYPE.ASS_POWER_CHANGE,
		ASK_DOUBLE_MSG = ASS_GAME_MSG_TYPE.ASS_DOUBLE_MULTIPLE_FINISH,
		WECHAT_SHARE_MSG = 104,
		NOCARD_SHAPE_MSG = 106,
		REPEAT_CARD_MSG = 107,
		ALARM_MSG = ASS_GAME_MSG_TYPE.ASS_SEND_JINGBAO,
	}

	/// <summary>
	/// In-game chat, as UIChat_100003300 sends it (main 180).
	/// </summary>
	public enum NetMessageDefine
	{
		ASS_NORMAL_TALK = 301,
	}

	/// <summary>
	/// EventManager keys of the table buttons: the numbers of MessageTypeClient.
	/// </summary>
	public static class CustomEvent
	{
		/// <summary>
		/// Each key equals its MessageTypeClient member cast to uint, so events raised with either
		/// form reach the same listeners.
		/// </summary>
		public const uint CHANGE_DESK = (uint)MessageTypeClient.ChangeDesk;
		public const uint CONTINUE = (uint)MessageTypeClient.Continue;
		public const uint QUIT_GAME = (uint)MessageTypeClient.GameQuit;
		public const uint SHOP = (uint)MessageTypeClient.GameShop;
		public const uint CARD_PLAY = (uint)MessageTypeClient.CardPlay;
		public const uint CARD_UNPLAY = (uint)MessageTypeClient.CardUnPlay;
		public const uint LANDLORD_ROB = (uint)MessageTypeClient.LandholderRob;
		public const uint LANDLORD_UNROB = (uint)MessageTypeClient.LandholderUnRob;
		public const uint LANDLORD_ASK = (uint)MessageTypeClient.LandholderAsk;
		public const uint LANDLORD_UNASK = (uint)MessageTypeClient.LandholderUnAsk;
		public const uint TUOGUAN = (uint)MessageTypeClient.Tuoguan;
		public const uint UNTUOGUAN = (uint)MessageTypeClient.UnTuoguan;
		public const uint ADVISE = (uint)MessageTypeClient.Advise;
		public const uint CARD_SHOW = (uint)MessageTypeClient.CardShow;
		public const uint RATE_DOUBLE = (uint)MessageTypeClient.RateDouble;
		public const uint RATE_UNDOUBLE = (uint)MessageTypeClient.RateUnDouble;
		public const uint QUICK_START = (uint)MessageTypeClient.QuickStart;
		public const uint GAME_QUIT_IMMEDIATE = (uint)MessageTypeClient.GameQuitImmediate;
		public const uint CHEST_ACTIVE = (uint)MessageTypeClient.ChestActive;
		public const uint CHONGXUAN = (uint)MessageTypeClient.ChongXuan;
	}

	public struct BeginUpgradeStruct
	{
		/// <summary>
		/// The MyType number is the array's element count: a 100-byte task text.
		/// </summary>
		[MyType(100)]
		public Byte[] szTaskInfo;		//任务描述
		public Int32 iTaskMul;			//任务倍数
	}

	/// <summary>
	/// Three per-seat counts and 54 card slots; the counts say how many of the slots belong to each
	/// seat.
	/// </summary>
	public struct SendAllStruct
	{
		[MyType(3)]
		public Byte[] iUserCardCount;	//各家牌数
		[MyType(54)]
		public Byte[] iUserCardList;	//按座位排的牌
	}

	/// <summary>
	/// Only the first iBackCardCount of the five iBackCard slots are filled.
	/// </summary>
	public struct BackCardExStruct
	{
		public Byte iGiveBackPeople;	//拿底牌的人
		public Byte iBackCardCount;
		[MyType(5)]
		public Byte[] iBackCard;
	}

	public struct ShowCardStruct
	{
		public Byte bDeskStation;
		public Int32 iValue;			//明牌倍数
		public Byte iCardCount;
		[MyType(20)]
		public Byte[] iCardList;

		/// <summary>
		/// The int is not read. The constructor allocates the 20-slot card list that
		/// default(ShowCardStruct) leaves null.
		/// </summary>
		public ShowCardStruct(int a) : this()
		{
			iCardList = new Byte[20];
		}
	}

	/// <summary>
	/// The server's answer to a play: who played what, whose turn is next, and the hands.
	/// </summary>
	public struct OutCardMsg
	{
		/// <summary>
		/// All three card arrays have 45 slots, and the count field before each array tells how
		/// many of its slots are used.
		/// </summary>
		public Byte bDeskStation;		//出牌的人
		public Byte iNextDeskStation;	//下一个出牌的人
		public Byte iCardCount;			//出牌张数，255为再次轮到自己
		[MyType(45)]
		public Byte[] iCardList;
		public Byte iCardHandCount;		//自己的手牌
		[MyType(45)]
		public Byte[] iCardHand;
		public Byte iCardOutHandCount;	//出牌人剩下的牌
		[MyType(45)]
		public Byte[] iCardOutCard;
		public Int32 iBombCount;
		public Byte bLastCard;
	}

	public struct GameEndStruct
	{
		/// <summary>
		/// Every array here is indexed by seat, with three seats; the two single-byte flags follow
		/// the arrays.
		/// </summary>
		[MyType(3)]
		public Int32[] iTurePoint;		//输赢
		[MyType(3)]
		public Int32[] iTax;			//台费
		[MyType(3)]
		public Int32[] iSpecialTaskMul;	//任务倍数
		public Byte bChunTian;			//春天
		public Byte bFanChun;			//反春
	}

	/// <summary>
	/// Station structs: the first byte is the state (GAME_STATE), read before the struct.
	/// </summary>
	public struct GameStation_2
	{
		/// <summary>
		/// GameStation_2 and GameStation_5 have the same fields in the same order, so the same
		/// bytes parse into either.
		/// </summary>
		public Byte bGameStation;
		public Byte iBeginTime;
		public Byte iThinkTime;
		public Byte iCallScoreTime;
		public Int32 DiFen;
		[MyType(3)]
		public Int64[] moneyArray;
		public Int32 iMaxActiveVal;
		public Int32 iMaxSunshineVal;
		[MyType(3)]
		public Byte[] bArgee;
	}

	/// <summary>
	/// The three-slot arrays are per seat. iCallScorePeople and iUpGradePeople are single seat
	/// numbers.
	/// </summary>
	public struct GameStation_3
	{
		public Byte bGameStation;
		public Byte iThinkTime;
		public Byte iCallScoreTime;
		public Byte iLeaveTime;
		public Byte iLeaveDoubleTime;
		public Int32 DiFen;
		[MyType(3)]
		public Int64[] moneyArray;
		/// <summary>
		/// moneyArray holds Int64 per seat, unlike the Int32 points and multipliers around it.
		/// </summary>
		public Int32 iMaxActiveVal;
		public Int32 iMaxSunshineVal;
		public Byte cbShowCardMul;
		public Byte cbRobNtMul;
		public Byte cbBkCardMul;
		[MyType(100)]
		public Byte[] szTaskInfo;
		public Int32 iTaskMul;
		public Byte iGameFlag;			//GAME_STATE_FLAG
		public Byte iCallScorePeople;
		public Byte iUpGradePeople;
		[MyType(3)]
		public Byte[] iCallScore;		//255 未叫
		[MyType(3)]
		public Byte[] bDouble;
		[MyType(3)]
		public Byte[] bAuto;
		[MyType(3)]
		public Byte[] iUserCardCount;
		public Byte iBackCardCount;
		[MyType(80)]
		public Byte[] iUserCardList;	//各家手牌，再底牌
	}

	/// <summary>
	/// iUserCardCount, iDeskCardCount, iBaseOutCount and iBackCardCount are the lengths that split
	/// the 80-slot iUserCardList in its stated order.
	/// </summary>
	public struct GameStation_4
	{
		public Byte bGameStation;
		public Byte iThinkTime;
		public Byte iCallScoreTime;
		public Int32 DiFen;
		[MyType(3)]
		public Int64[] moneyArray;
		public Int32 iMaxActiveVal;
		public Int32 iMaxSunshineVal;
		public Byte cbShowCardMul;
		public Byte cbRobNtMul;
		public Byte cbBombMul;
		public Int32 iBombCount;
		[MyType(100)]
		public Byte[] szTaskInfo;
		public Int32 iTaskMul;
		public Byte iUpGradePeople;
		public Byte iOutCardPeople;
		public Byte iBigOutPeople;
		public Int32 bIsPass;			//按座位的位
		[MyType(3)]
		public Byte[] bAuto;
		[MyType(3)]
		public Byte[] bShowCard;
		[MyType(3)]
		public Byte[] iUserCardCount;
		[MyType(3)]
		public Byte[] iDeskCardCount;
		public Byte iBaseOutCount;
		public Byte iBackCardCount;
		[MyType(80)]
		public Byte[] iUserCardList;	//各家手牌和桌面牌，再大牌，再底牌
	}

	public struct GameStation_5
	{
		public Byte bGameStation;
		public Byte iBeginTime;
		public Byte iThinkTime;
		public Byte iCallScoreTime;
		public Int32 DiFen;
		[MyType(3)]
		public Int64[] moneyArray;
		public Int32 iMaxActiveVal;
		public Int32 iMaxSunshineVal;
		[MyType(3)]
		public Byte[] bArgee;
	}
}
