// Stands in for the two-seat game's own messages and ids that no file holds: written from GameManager_10900200, GameTaskManager_10900200, UITaskTime_10900200 and CommonManager_10900200 (its other structs are Game_10900500's, reached by using).
namespace Game_10900200
{
	//开牌状态(两人)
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
		[MyType(2)]
		public BYTE_5[] iUserCardList;	//各家的牌
		[MyType(2)]
		public int[] iXiaZhuNum;	//各家下注
		[MyType(2)]
		public byte[] bIsDo;		//是否已开牌
		[MyType(2)]
		public int[] iCardType;		//牌型
		[MyType(2)]
		public BYTE_5[] CardNN;		//牛牌(前3张)
		[MyType(2)]
		public BYTE_5[] CardPoint;	//点数牌(前2张)
	};

	//结算(两人)
	public struct GameCutStruct
	{
		[MyType(2)]
		public int[] iTurePoint;		//输赢
		[MyType(2)]
		public long[] curMoneyArray;	//结算后各家金币
	};

	//日常任务辅助ID(主ID 118)
	public enum ass_taskdaily_child_protocol_type
	{
		ASS_GR_TASKDAILY_UPDATE = 1,	//更新任务
		ASS_GR_TASKDAILY_CUR_REQ = 2,	//获取当前任务
		ASS_GL_TASKDAILY_CUR_SUCC = 2,	//当前任务回应
		ASS_GR_TASKDAILY_RECV_NEW = 3,	//领取任务
		ASS_GR_TASKDAILY_GET_AWARD = 4,	//领取奖励
	};

	//任务进行中(倒计时只在此状态走)
	public static class TaskEnum10900200
	{
		public const Game_10900500.TASKDAILY_CUR_TASK_CODE TASK_9001 = Game_10900500.TASKDAILY_CUR_TASK_CODE.ASS_RES_TASKDAILY_CUR_TASK_CODE_SUCC;
	};

	//货币类型
	public enum EGMoneyType
	{
		EGOLD_TYPE = 0,		//金币
		EYUANBAO_TYPE = 1,	//元宝
		EJIANGQUAN_TYPE = 2,	//奖券
	};

	//奖励类型
	public enum ERewardType
	{
		ERT_MONEY = 1,		//金币
		ERT_SCORE = 2,		//奖券
		ERT_PROP = 3,		//道具
		ERT_EBAO = 4,		//元宝
	};
}
