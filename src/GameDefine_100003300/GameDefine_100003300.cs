/*
 * Holds the message codes, state enums and plain field structs that a card game's client code
 * shares, with no methods or behaviour of its own. A code from ASS_GAME_MSG_TYPE or
 * MessageTypeClient names a message, and the structs list the fields that go with one, such as
 * desk station, counts, values and flags. Array fields are declared without a size and carry a
 * MyType attribute with a number, and some structs keep a separate count field beside the array.
 * GAME_STATUS mirrors USER_STATE from Define_100003300 value for value.
 */
using System;

namespace GameDefine_100003300
{
     /// <summary>
     /// Every value is set explicitly and the list is not in numeric order, running from 1 up to
     /// 211 with gaps; a new code needs an unused number, since a repeated one would make two names
     /// equal.
     /// </summary>
     public enum ASS_GAME_MSG_TYPE
	{
		ASS_GM_AGREE_GAME=1,//游戏开始
		ASS_GAME_BEGIN=51,//游戏开始
		ASS_GM_GAME_STATION=2,
		ASS_SEND_ALL_CARD=55,
		ASS_SEND_FINISH=56,
		ASS_GM_SEND_ALL_CARD_AT_END		=200,
		ASS_CALL_SCORE					=57,	//叫分
		ASS_CALL_SCORE_RESULT			=58,	//叫分结果发送
		ASS_CALL_SCORE_FINISH			=59,	//叫分完毕
		ASS_ROB_NT						=61,
		ASS_GAME_MULTIPLE				=64,//当前倍数
		ASS_ROB_NT_RESULT				=62,//玩家抢地主
		ASS_ROB_NT_FINISH				=65,//重抢结束
		ASS_BACK_CARD_EX				=67,//发底牌消息结构
		
		ASS_SHOW_CARD					=72,//明牌请求
		ASS_SHOW_CARD_RESULT			=73,//明牌结果
		ASS_GAME_PLAY					=76,//开始游戏
		ASS_OUT_CARD					=77,//玩家出牌
		ASS_ONE_TURN_OVER				=81,//一个回合结束
		ASS_NEW_TURN					=82,//新的一轮开始
		ASS_OUT_CARD_RESULT				=78,//出牌结果
		ASS_AUTO						=91,//玩家托管
		ASS_AWARD_POINT					=83,//游戏结束
		ASS_CONTINUE_END				=84,//游戏正常结束
		ASS_NO_CONTINUE_END				=85,//游戏非正常结束
		ASS_SAFE_END					=88,//游戏安全结束
		ASS_NO_CALL_SCORE_END			=86,//没有人叫分
		ASS_SHOW_CARD_COUNT				=96,//显示牌数
		ASS_POWER_CHANGE				=97,
        ASS_SC_USER_PICK_SUNSHINE       = 99,//玩家拾取阳光
        ASS_SC_CLK_FULL_SUNTREE = 102,//点击满阳光树
		ASS_CHECK_CARD					= 210,//看牌
		ASS_DOUBLE_MULTIPLE				=74,//玩家加倍
		ASS_DOUBLE_MULTIPLE_RESULT		=75,//加倍结果
		ASS_DOUBLE_MULTIPLE_FINISH		=103,//结束加倍
		ASS_SEND_JINGBAO				=211,
		ASS_GR_ACTION_LEFTWAIT		   = 31,//游戏状态时，玩家退出游戏  
		ASS_PLAYER_QIUCK_TALK          = 105
	}

	/// <summary>
	/// The desk station is a full int here and in tagJingBao, while most other structs in this file
	/// hold it in a single Byte.
	/// </summary>
	public struct tagDouble
	{
		public int nDeskStation;		//玩家位置
		public byte   bDouble;			//玩家是否加倍
		public Int32  iMinLimitMeony;	//通比时玩家金币限制
	}

	public struct	tagJingBao
	{
		public Int32	nDeskStation;		//玩家位置
		public Int32	iCardCount;			//玩家手牌出牌
	}

	public struct GameStation_1
	{
		public Byte iVersion;				//游戏版本信息
		public Byte iVersion2;				//游戏版本信息
	}

	public struct CardList
	{
		/// <summary>
		/// MyType(45) is attached to the card array, and nCardsCount is a separate field beside it,
		/// so the struct carries its own count apart from the array.
		/// </summary>
		[MyType(45)]public Byte[] byCard;
		public Int32 nCardsCount;
	}

	public struct RobNTStruct
	{
		public Byte bDeskStation;
		public Byte bRobMul;
		public Int32 iValue;
	}


	public struct ShowCardCountStruct
	{
		public Byte bIsShow;
	}

    public struct tagSCUserPickSunshine
    {
        public Byte cbDeskStation;
        /// <summary>
        /// Despite its cb prefix, cbTotalSunshine is an Int32, not a byte.
        /// </summary>
        public Int32 cbTotalSunshine;
    }

    public struct tagUserPowerChange
    {
        public Byte cbChairID;//改变位置
        /// <summary>
        /// cbAddScore is a Byte, so a change held here ranges from 0 to 255 and cannot be negative;
        /// cbTotal beside it is a full Int32.
        /// </summary>
        public Byte cbAddScore;//改变数
        public Int32 cbTotal;
    }

	public struct CallScoreStruct
	{
		public Byte bDeskStation;
		public Int32 iValue;
		public Byte bCallScoreflag;
	}

	public struct AutoStruct
	{
		public Byte bDeskStation;
		public Byte bAuto;
		public Byte bIsNetCut;
		public Int32 iRoundCount;
	}

	public struct AwardPointStruct
	{
		public Byte bDeskStation;//玩家位置
		public Byte cbRobNtCnt;
		public Int32 iBombNum;//炸弹个数
	}

	public struct NewTurnStruct
	{
		public Byte bDeskStation;
		public Byte bReserve;
	}

	public struct	MSG_C_OPEN_CHEST
	{
		public Int32 iUserID;
		public Int32 iPropID;//宝箱的id
		public Int32 iRoomID;

	}
	public struct MSG_REWARD_CHEST
	{
		public Int32 iPropId;
		public Int32 iActionType;
		public Int32 iRoomID;
		public Int32 iPropCount;
	}

	// 宝箱奖励策略
	public struct MSG_SRV_CHEST_REWARD_STRA1
	{
		public Int32 iGameID;
		public Int32 iRoomLevel;
		public Int32 iTotalNum;
	}

	public struct MSG_HARRP_REWARD
	{
		public Int32 iRewardStyle;//奖励方式
		public Int32 iRewardType;//奖励类型
		public Int32 iPropID;//物品ID
		public Int32 iRewardAmount;//奖励量
		/// <summary>
		/// tmInvaliad is an unsigned 64-bit value, unlike the Int32 fields before it.
		/// </summary>
		public ulong tmInvaliad;//有效时间
	}

	public enum GAME_STATE
	{
		/// <summary>
		/// Only 0, 1 and 20 to 23 are used, so there is a gap between the first two states and the
		/// rest.
		/// </summary>
		GS_WAIT_SETGAME = 0,
		GS_WAIT_ARGEE = 1,
		GS_SEND_CARD = 20,
		GS_WAIT_BACK = 21,
		GS_PLAY_GAME = 22,
		GS_WAIT_NEXT = 23,
	}

	public enum GAME_STATE_FLAG
	{
		/// <summary>
		/// Values 0 to 5 run in sequence; 0 is also default(GAME_STATE_FLAG), so an unset flag
		/// reads as GS_FLAG_NORMAL.
		/// </summary>
		GS_FLAG_NORMAL = 0,
		GS_FLAG_CALL_SCORE = 1,
		GS_FLAG_ROB_NT = 2,
		GS_FLAG_ADD_DOUBLE = 3,
		GS_FLAG_SHOW_CARD = 4,
		GS_FLAG_FAN_BEI = 5,
	}

	public enum GAME_STATUS
	{
		/// <summary>
		/// Every member has the same name and value as in USER_STATE from Define_100003300, so
		/// casting between the two enums keeps the name.
		/// </summary>
		USER_NO_STATE = 0,
		USER_LOOK_STATE = 1,
		USER_SITTING = 2,
		USER_ARGEE = 3,
		USER_WATCH_GAME = 4,
		USER_WATCH_SIT = 6,
		USER_DESK_AGREE = 5,
		USER_CUT_GAME = 20,
		USER_PLAY_GAME = 21,
	}

	public enum LOGIN_ERROR_TYPE
	{
		ERR_GR_ERROR_UNKNOW = 0,
		ERR_GR_LOGON_SUCCESS = 1,
		ERR_GR_USER_NO_FIND = 2,
		ERR_GR_USER_PASS_ERROR = 3,
		ERR_GR_USER_VALIDATA = 4,
		ERR_GR_USER_IP_LIMITED = 5,
		ERR_GR_IP_NO_ORDER = 6,
		ERR_GR_ONLY_MEMBER = 7,
		ERR_GR_IN_OTHER_ROOM = 8,
		ERR_GR_ACCOUNTS_IN_USE = 9,
		ERR_GR_PEOPLE_FULL = 10,
		ERR_GR_LIST_PART = 11,
		ERR_GR_LIST_FINISH = 12,
		ERR_GR_STOP_LOGON = 13,
		ERR_GR_NOMONEY = 14,
		ERR_GR_MATCH_LOGON = 15,
		ERR_GR_TIME_OVER = 16,
		ERR_GR_USER_LOCK = 17,
		ERR_GR_GM_LOCK = 18,
		ERR_GR_LAWLESS = 19,
		ERR_GR_MAXMONEY = 20,
		ERR_GR_USERLEVEL = 21,
	}

	public struct MSG_GP_R_Logon_Failed
	{
		public Int32 iPwdErrChance;
		/// <summary>
		/// szErrReason is a byte array with MyType(100), not a string, so any text in it has to be
		/// decoded from the bytes by the reader.
		/// </summary>
		[MyType(100)]public Byte[] szErrReason;
	}

	public struct MSG_GR_LeftWait
	{
		public Int32 iUserID;
	}

	public struct MSG_GR_R_UserAgree
	{
		public Byte bDeskNO;
		public Byte bDeskStation;
		public Byte bAgreeGame;
	}

	public enum MessageTypeClient : uint
	{
		/// <summary>
		/// Min and Max are ordinary members that bracket the named codes 1002 to 1024; the uint
		/// base rules out negative values, but a cast can still give a number outside that range.
		/// </summary>
		Min = 1001,
		ChangeDesk = 1002,
		Continue = 1003,
		GameSet = 1004,
		GameChat = 1005,
		GameBiaoqing = 1006,
		GameQuit = 1007,
		GameShop = 1008,
		CardPlay = 1009,
		CardUnPlay = 1010,
		LandholderRob = 1011,
		LandholderUnRob = 1012,
		LandholderAsk = 1013,
		LandholderUnAsk = 1014,
		Tuoguan = 1015,
		UnTuoguan = 1016,
		Advise = 1017,
		CardShow = 1018,
		RateDouble = 1019,
		RateUnDouble = 1020,
		ChestActive = 1021,
		QuickStart = 1022,
		GameQuitImmediate = 1023,
		ChongXuan = 1024,
		Max = 10000,
	}
}
