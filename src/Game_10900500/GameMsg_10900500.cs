// Stands in for the round messages of the table Niu-Niu games that no struct file holds: written from what GameManager_10900500, GameManager_10900200, the GameUIManagers and GameTaskManager_10900500 read and send.
namespace Game_10900500
{
	//游戏内消息号(辅助ID)
	public enum SocketCmd10900500
	{
		/// <summary>
		/// Members take their values from ASS_MSG_TYPE, so casting a received assistant ID to this
		/// enum is only correct while both enums agree.
		/// </summary>
		ASS_GR_BEGIN_GAME = (int)ASS_MSG_TYPE.ASS_GM_GAME_STATION,				//游戏状态(断线重连) 2
		SC_START_GAME = (int)ASS_MSG_TYPE.ASS_GAME_BEGIN,						//游戏开始 51
		SC_NT_RSP = (int)ASS_MSG_TYPE.ASS_GAME_NOTE_QIANGZHUANG,				//开始抢庄 52
		SC_SHOW_NT_RSP = (int)ASS_MSG_TYPE.ASS_QIANGZHUANG_RSP,				//抢庄回应 53
		SC_SHOW_NT = (int)ASS_MSG_TYPE.ASS_RAND_ONE_NT,						//确定庄家 54
		SC_START_XIA_ZHU = (int)ASS_MSG_TYPE.ASS_SEND_BEGIN_XIAZHU,			//开始下注 55
		SC_XIA_ZHU_RSP = (int)ASS_MSG_TYPE.ASS_XIAZHU_RSP,					//下注回应 56
		SC_SEND_CARD = (int)ASS_MSG_TYPE.ASS_SEND_CARD_MSG,					//发牌 57
		SC_SEND_CARD_COMPLETE = (int)ASS_MSG_TYPE.ASS_SEND_CARD_FINISH,		//发牌结束 58
		SC_OPEN_CARD_START = (int)ASS_MSG_TYPE.ASS_BIGIN_KAIPAI_MSG,			//开始开牌 59
		SC_OPEN_CARD_RSP = (int)ASS_MSG_TYPE.ASS_BIGIN_KAIPAI_RSP,			//开牌回应 60
		SC_END = (int)ASS_MSG_TYPE.ASS_CONTINUE_END,							//结算 61
		SC_NT_STATION_RSP = (int)ASS_MSG_TYPE.ASS_QUEDING_NT,					//庄家位置 62
		SUB_S_DIAN_PAO_FAIL = (int)ASS_MSG_TYPE.ASS_SAFE_END,					//安全结束 88
		SUB_S_SEND_COMPLETE_TO_CLIENT = (int)ASS_MSG_TYPE.ASS_GM_SEND_ALL_CARD_AT_END,	//结束时发送所有牌 200
		SUB_S_ACTIVE_REWARD_RSP = (int)ASS_MSG_TYPE.ASS_GM_SEND_USERLOST_INFO,	//结束时发送输家信息 201
		/// <summary>
		/// This value comes from MAIN_MSG_TYPE, not ASS_MSG_TYPE, so it is a main ID listed among
		/// assistant IDs.
		/// </summary>
		CS_USER_CHECK_ROOM_BALANCE = (int)MAIN_MSG_TYPE.MDM_GM_GAME_FRAME,		//坐下后(主ID)查询房间余额 150
	};

	//日常任务命令
	public class MDM_GR_TaskDaily
	{
		public const int MainID = (int)MAIN_MSG_TYPE.MDM_GR_TASKDAILY;	//118

		/// <summary>
		/// Sub IDs sent under MainID; GameTaskManager_10901500 uses ASS_GR_CUR_TASKDAILY and
		/// ASS_GR_TASKDAILY_RECV_NEW.
		/// </summary>
		public enum ID
		{
			ASS_GR_TASKDAILY_UPDATE = (int)ASS_MSG_TYPE.ASS_GR_TASKDAILY_UPDATE,		//更新任务 1
			ASS_GR_CUR_TASKDAILY = (int)ASS_MSG_TYPE.ASS_GR_TASKDAILY_GET_CUR_TASK,	//获取当前任务 2
			ASS_GR_TASKDAILY_RECV_NEW = (int)ASS_MSG_TYPE.ASS_GR_TASKDAILY_RECV_NEW,	//领取任务 3
			ASS_GR_TASKDAILY_GET_AWARD = (int)ASS_MSG_TYPE.ASS_GR_TASKDAILY_GET_AWARD,	//领取奖励 4
		};

		//任务状态更新的处理码(与TASKDAILY_CUR_TASK_CODE同值, -1按无符号处理码传送)
		public enum TaskCode : uint
		{
			COMP_SUCC = 0,
			COMP_NOGET = 1,
			/// <summary>
			/// The value 2 has no member, so a code of 2 cast to TaskCode prints as the number 2.
			/// </summary>
			COMP_WAITAWARD = 3,
			COMP_ALL = 4,
			/// <summary>
			/// 0xFFFFFFFF is 4294967295, the uint with all bits set, which has the same bits as an
			/// int of -1.
			/// </summary>
			COMP_ERROR = 0xFFFFFFFF,
		};

		//领取任务的处理码
		public enum TaskRecvCode : uint
		{
			/// <summary>
			/// Only success has a name; any other code cast to this enum prints as its number.
			/// </summary>
			RECV_NEW_SUCC = 0,
		};

		//领奖的处理码
		public enum GetAwardCode : uint
		{
			GETAWARD_SUCC = 0,
		};
	};

	//当前任务
	public struct MSG_GR_S_CurDailyTask
	{
		/// <summary>
		/// Each MyType count in these structs is the element count of the array that follows it.
		/// </summary>
		public Game_10306600.MSG_TaskDailyInfo TaskInfo;	//任务信息
		public MSG_GR_TaskUserRecord Done;					//玩家任务记录
	};

	//抢庄状态
	public struct GameStation_3
	{
		/// <summary>
		/// GameStation_3 to GameStation_6 share the same first seven fields, bStation through
		/// iShowNNType, and differ only after that.
		/// </summary>
		public byte bStation;		//游戏状态
		public byte iBeginTime;		//开始时间
		public byte iThinkTime;		//思考时间
		public byte iNtTime;		//NT考虑时间
		public byte iShowCardTime;	//亮牌时间
		public int iActiveRewardVaul;
		public int iShowNNType;		//用于效验是否可以显示牛牛
		public int iLessMoney;		//抢庄最少金币
		/// <summary>
		/// Milliseconds, so 2.5 seconds left arrives as 2500.
		/// </summary>
		public int iLeaveTime;		//剩余时间(毫秒)
		/// <summary>
		/// Five entries, one per seat, as in the other per-seat arrays of these structs.
		/// </summary>
		[MyType(5)]
		public byte[] bIsDo;		//是否已抢庄
		[MyType(5)]
		public byte[] bIsQiangNt;	//是否抢庄
	};

	//下注状态
	public struct GameStation_4
	{
		public byte bStation;		//游戏状态
		public byte iBeginTime;		//开始时间
		public byte iThinkTime;		//思考时间
		public byte iNtTime;		//NT考虑时间
		public byte iShowCardTime;	//亮牌时间
		public int iActiveRewardVaul;
		public int iShowNNType;		//用于效验是否可以显示牛牛
		public int iNtStation;		//庄家位置
		public int iDongTaiBeiLv;	//最大下注
		public int iLeaveTime;		//剩余时间(毫秒)
		[MyType(5)]
		public int[] iXiaZhuNum;	//各家下注
	};

	//发牌状态
	public struct GameStation_5
	{
		public byte bStation;		//游戏状态
		public byte iBeginTime;		//开始时间
		public byte iThinkTime;		//思考时间
		public byte iNtTime;		//NT考虑时间
		public byte iShowCardTime;	//亮牌时间
		public int iActiveRewardVaul;
		public int iShowNNType;		//用于效验是否可以显示牛牛
		public int iNtStation;		//庄家位置
		[MyType(5)]
		public byte[] iUserCardList;	//自己的牌
		[MyType(5)]
		public int[] iXiaZhuNum;	//各家下注
	};

	//开牌状态
	public struct GameStation_6
	{
		public byte bStation;		//游戏状态
		public byte iBeginTime;		//开始时间
		public byte iThinkTime;		//思考时间
		public byte iNtTime;		//NT考虑时间
		public byte iShowCardTime;	//亮牌时间
		public int iActiveRewardVaul;
		public int iShowNNType;		//用于效验是否可以显示牛牛
		public int iNtStation;		//庄家位置
		public int iLeaveTime;		//剩余时间(毫秒)
		[MyType(5)]
		public BYTE_5[] iUserCardList;	//各家的牌
		[MyType(5)]
		public int[] iXiaZhuNum;	//各家下注
		[MyType(5)]
		public byte[] bIsDo;		//是否已开牌
		[MyType(5)]
		public int[] iCardType;		//牌型
		[MyType(5)]
		public BYTE_5[] CardNN;		//牛牌(前3张)
		[MyType(5)]
		public BYTE_5[] CardPoint;	//点数牌(前2张)
	};

	//确定庄家
	public struct NoteRandOneNTMsg
	{
		public int iNtStation;		//庄家位置
		public int iFlag;			//0无人抢庄随机 1一人抢庄 2多人抢庄取钱最多
	};

	//发牌
	public struct NoteSendCardRsg1
	{
		/// <summary>
		/// bCard always has five slots, and iCardCount gives how many cards the message reports.
		/// </summary>
		[MyType(5)]
		public byte[] bCard;		//自己的牌
		public int iCardCount;		//牌数
		public int iFirstSendStaion;	//第一个发牌的位置
	};

	//开始开牌
	public struct NoteKaiPaiBeignMsg
	{
	};

	//开牌(请求与回应)
	public struct NoteKaiPaiRsp
	{
		public int uDeskStation;	//位置
		public int iCardType;		//牌型
		[MyType(3)]
		public byte[] iCardNt;		//牛牌
		[MyType(2)]
		public byte[] iCardPoint;	//点数牌
		[MyType(5)]
		public byte[] bCard;		//全部牌
		/// <summary>
		/// A default NoteKaiPaiRsp has null arrays, so one built to be sent needs this constructor,
		/// which allocates 3, 2 and 5 bytes to match the MyType counts.
		/// </summary>
		public NoteKaiPaiRsp(int a) : this()
		{
			iCardNt = new byte[3];
			iCardPoint = new byte[2];
			bCard = new byte[5];
		}
	};

	//结算
	public struct GameCutStruct
	{
		/// <summary>
		/// Outcomes are ints while the balances after settlement are longs, five entries each.
		/// </summary>
		[MyType(5)]
		public int[] iTurePoint;		//输赢
		[MyType(5)]
		public long[] curMoneyArray;	//结算后各家金币
	};
}
