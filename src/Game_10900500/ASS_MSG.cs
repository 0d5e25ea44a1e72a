/*
 * Declares the message vocabulary of this game: enums for table states, bull hand types, assistant
 * message ids and seat states, plus plain structs whose public fields carry each packet's data.
 * None of the types has methods; other code fills and reads the fields. C# lays structs out
 * sequentially by default, so field order is part of each struct's contract. Assistant ids are
 * reused from group to group, so an id only identifies a message together with the main id that
 * NetMessageHead carries beside it. Array fields carry a MyType argument, which is the only size
 * information attached to them.
 */
using System;
using System.Runtime.InteropServices;

namespace Game_10900500
{
	
	/// <summary>
	/// Only the two waiting states use 0 and 1. The round states start at 20, which leaves 2 to 19
	/// unassigned, so a station value in that gap matches no member.
	/// </summary>
	public enum GAME_STATE
	{
		GS_WAIT_SETGAME		= 0,	//游戏等待设置游戏
		GS_WAIT_ARGEE		= 1,	//等待对方同意
		GS_XUANZHUANG = 20,
        GS_XIAZHU = 21,
		GS_FAPAI		= 22,//发牌
		/// <summary>
		/// Takes 23 by counting on from GS_FAPAI = 22, and GS_WAIT_NEXT takes 24. Adding a member
		/// above these two renumbers both of them.
		/// </summary>
		GS_BIPAI			,
		GS_WAIT_NEXT		,
    };

    /// <summary>
    /// Has the same leading fields as GameStation_2 plus iKaiPaiMode, which sits before
    /// iShowNNType. iShowNNType therefore lies four bytes further in, and a payload of one type
    /// cannot be read as the other.
    /// </summary>
    public struct GameStation_7
    {
        /// <summary>
        /// Holds a GAME_STATE value; a byte is wide enough because the largest member,
        /// GS_WAIT_NEXT, is 24.
        /// </summary>
        public byte bStation;		//游戏状态
		public byte iVersion;		//游戏版本号
		public byte iVersion2;		//游戏版本号
		public byte iBeginTime;//开始时间
		public byte iThinkTime;//思考时间
		public byte iNtTime;//NT考虑时间
		public byte iShowCardTime;//亮牌时间
        public int iActiveRewardVaul;
		public int iKaiPaiMode;
		public int iShowNNType;//用于效验是否可以显示牛牛
    };
	/// <summary>
	/// Matches GameStation_7 without iKaiPaiMode, so here iShowNNType follows iActiveRewardVaul
	/// directly.
	/// </summary>
	public struct GameStation_2
    {
        public byte bStation;		//游戏状态
		public byte iVersion;		//游戏版本号
		public byte iVersion2;		//游戏版本号
		public byte iBeginTime;//开始时间
		public byte iThinkTime;//思考时间
		public byte iNtTime;//NT考虑时间
		public byte iShowCardTime;//亮牌时间
        public int iActiveRewardVaul;
		public int iShowNNType;//用于效验是否可以显示牛牛
    };
		
	/// <summary>
	/// Unlike GameStation_2 and GameStation_7, this struct has no bStation field, so the table
	/// state that goes with this snapshot is not recorded in it.
	/// </summary>
	public struct GameStation_1//空闲状态
	{
		public byte iVersion;		//游戏版本号
		public byte iVersion2;		//游戏版本号
	};
	
	/// <summary>
	/// ERROR_POINT = -1 keeps the failure value below every real result. Values 1 to 9 match the
	/// number in each name, BULL_BULL is 10, and the four special hands run from 11 to 14.
	/// </summary>
	public enum NiuCardTypes 
	{ 
		ERROR_POINT = -1, 
		NO_POINT =0, 
		BULL_ONE=1,
		BULL_TWO=2,
		BULL_THREE=3,
		BULL_FOUR=4,
		BULL_FIVE=5,
		BULL_SIX=6,
		BULL_SEVEN=7,
		BULL_EIGHT=8,
		BULL_NINE=9,
		BULL_BULL=10,
		BULL_WUHUANIU=11,//五花牛
		BULL_HULU=12,//葫芦牛
        BULL_SIZHA=13,//四炸牛
		BULL_WUXIAONIU=14,//五小牛
	};

	//优先抢庄
	public struct BeginUpgradeStruct
	{
		public int iMoney;							//文件大小
		public int iShowType;							//有牛牛的类型，一般为0或1
	};

	//开始游戏状态定义
	public enum ASS_MSG_TYPE
	{
		//大厅
		ASS_BSRV_GW_ADDR_LIST = 1,		//所有游戏的网关地址列表

		//连接信息
		ASS_NET_TEST		= 1,			//网络测试消息

		//登陆部分
		ASS_GP_LOGON_BY_NAME= 1,			//用户以帐号方式登陆
		/// <summary>
		/// Values repeat across groups in this enum: 1 alone is ASS_NET_TEST, ASS_GP_LOGON_BY_NAME,
		/// ASS_GR_ONLINE_USER and more. A switch over this enum therefore cannot list two such
		/// names as separate cases, and converting an int back to a name gives only one of them.
		/// The main id is what tells the groups apart.
		/// </summary>
		ASS_GP_LOGON_SUCCESS= 5,			//游戏登陆成功
		ASS_GP_LOGON_ERROR  = 6,			//游戏登陆失败
		ASS_GP_LOGON_REG	= 11,			//客户端获取是否需要注册

		//游戏列表部分
		ASS_GP_LIST_KIND	= 1,			//游戏类型列表
		ASS_GP_LIST_NAME	= 2,			//游戏名称列表
		ASS_GP_LIST_ROOM	= 3,			//游戏房间列表

		//登录游戏主机
		ASS_GR_LOGON_BY_ID	= 5,			//以ID号登录
		ASS_GR_LOGON_SUCCESS= 2,			//登录成功
		ASS_GR_LOGON_ERROR	= 3,			//登录失败
		ASS_GR_SEND_FINISH	= 4,			//发送结束
		
		ASS_GR_ONLINE_USER	= 1,			//在线用户
		ASS_GR_NETCUT_USER	= 2,			//断线用户
		ASS_GR_DESK_STATION	= 3,			//桌子与位置

		ASS_GR_USER_COME	= 5,			//用户进入
		ASS_GR_USER_LEFT	= 6,			//用户离开
		ASS_GR_USER_CUT		= 7,			//用户掉线

		ASS_GR_USER_HIT_BEGIN	= 10,		//点击开始
		/// <summary>
		/// Takes 11 by counting on from ASS_GR_USER_HIT_BEGIN = 10; the next two members take 12
		/// and 13.
		/// </summary>
		ASS_GR_JOIN_QUEUE,			//加入队列
		ASS_GR_QUIT_QUEUE,			//离开队列
		ASS_GR_QUEUE_USER_SIT,		//离开队列
		
		ASS_GR_NORMAL_TALK	= 1,            //普通聊天信息
		ASS_GR_USER_AGREE	= 3,			//用户同意游戏(准备)
		ASS_GR_GAME_BEGIN	= 4,			//游戏开始
		ASS_GR_GAME_END		= 5,			//游戏结束
		ASS_GR_USER_POINT	= 6,			//用户的附加信息
		
		//游戏信息
		ASS_GM_GAME_INFO	= 1,			//游戏状态信息
		ASS_GM_NORMAL_TALK	= 4,			//游戏聊天消息
		ASS_GM_NORMAL_TALK_NEW = 301,        //游戏聊天消息(清空辅助结构) 

		ASS_GM_AGREE_GAME	= 1,			//游戏同步处理

		ASS_GM_SEND_ALL_CARD_AT_END = 200,	//游戏结束发送余牌
        ASS_GM_SEND_USERLOST_INFO= 201,		//发送掉线玩家信息

		//数据包处理定义
		ASS_GM_GAME_STATION	= 2,//游戏状态
		
		//发包
		ASS_UG_USER_SET		= 50,//用户设置
		
		//游戏开始
		ASS_GAME_BEGIN		= 51,//游戏开始
		/// <summary>
		/// The game-round ids run from 51 to 62 without gaps, so a single range test covers the
		/// whole block. Any new id placed inside that range would collide with an existing one.
		/// </summary>
		ASS_GAME_NOTE_QIANGZHUANG = 52,//下注抢庄
		ASS_QIANGZHUANG_RSP	= 53,//抢庄回应
		ASS_RAND_ONE_NT		= 54,//最后抢庄随机选一个NT
		ASS_SEND_BEGIN_XIAZHU = 55,//通知下注
		ASS_XIAZHU_RSP		= 56,//下注回应
		ASS_SEND_CARD_MSG	= 57,//每张牌
		ASS_SEND_CARD_FINISH= 58,//发牌结束
		ASS_BIGIN_KAIPAI_MSG	= 59,//开始开牌
		ASS_BIGIN_KAIPAI_RSP	= 60,//开始开牌回应
		ASS_CONTINUE_END	= 61,//结果比牌
        ASS_QUEDING_NT		= 62,//让NT确定Nt

		ASS_GETMAXTYPE_MSG	= 71,	//请求获取最大牌型
		
		ASS_REPLACE_OUT_CARD= 80,	//玩家替换打牌	
		
		
		
		ASS_NO_CONTINUE_END	= 85,     //无效牌结束游戏
		ASS_NO_CALL_SCORE_END		= 86,	//不叫庄结束游戏	
		ASS_CUT_END			= 87,     //玩家强行退出结束游戏
		ASS_SAFE_END		= 88,     //安全结束
		ASS_TERMINATE_END			= 89,     //终止游戏，退回玩家金钱 不洗牌
		ASS_AHEAD_END		= 90,     //玩家手中牌比桌上牌还小判断为跑牌，游戏提前结束
		ASS_AUTO			= 91,	//玩家托管
		ASS_MESSAGE			= 94,	//消息类型

		//游戏AI结果
		ASS_AI_STATION   = 95,

		ASS_CHANGE_KAIPAI_MODE = 97,//改变开牌模式 6不比牌 7比牌


		ASS_SHOW_CARD		= 98,	//不是去发包的通知玩家们当前的亮牌情况

		ASS_PROP			= 200,	//道具消息

		//////////////////////////////////////////////////////////////////////////
		ASS_GP_USER_SUGGESTION	= 8,//游戏部分

		ASS_GR_USER_UP		= 1,//玩家离位
		ASS_GR_USER_SIT		= 2,//请求玩家坐下
		ASS_GR_WATCH_UP		= 3,//观看玩家离开
		ASS_GR_WATCH_SIT	= 4,//观看玩家坐下
		ASS_GR_USER_SIT_RESULT = 8,//玩家坐下命令执行结果
		ASS_GR_USER_STATE	= 23,//玩家坐下命令执行结果
		ASS_GR_LEFT_DESKSTATION = 26,//清除桌上玩家数据
		ASS_GR_ACTION_NEED_REQUEUE = 30,//玩家因某些原因需要重新排队
		ASS_GR_NoMoneyTickRoom	= 16, //钱太少提出玩家
		ASS_GR_NO_MONEY_NOTI_GAME = 17 ,//玩家钱不够
		//用户信息
		
		ASS_GP_USERREFLASH	= 1,

		ASS_GR_CHECK_OUT	= 2,//玩家在房间取出金币

		ASS_GR_CHECK_IN		= 3,//玩家在房间存储金币

		ASS_GP_MONEY_TRANS_CONFIG	= 20,//银行转账配置

		ASS_GP_TRANS_MONEY	= 21,//银行转账请求

		ASS_GR_TASKDAILY_UPDATE = 1,//更新任务

		ASS_GR_TASKDAILY_GET_CUR_TASK = 2,//获取当前任务
		ASS_GR_TASKDAILY_RECV_NEW	= 3,//领取任务
		ASS_GR_TASKDAILY_GET_AWARD		= 4,//领取奖励

		ASS_LEVEL_REQ = 1,//通知玩家请求等级列表
		ASS_LEVELLIST_RSP = 2,//通知玩家等级列表
		ASS_LEVELREWARD_RSP = 3,//通知玩家等级跃迁奖励
		ASS_LEVELUPGRADELOG_RSP = 4,//通知玩家上一次等级跃进后的邮件

		ASS_LEVEL_RELATE_GRADE_RSP = 5,//通知玩家等级对应等级列表

		ASS_GR_UPDATELEVEL_MSG		= 205,	//等级更新

		ASS_PROP_GETUSERPROP	= 1,//获取玩家道具

		ASS_PROP_BUY			= 3,//购买道具
		ASS_PROP_BIG_BOARDCASE	= 7,//大喇叭广播
		ASS_PROP_SMALL_BOARDCASE = 8,//小喇叭广播

		ASS_PROP_SUPER_BORDCAST	= 10,	//购买道具Vip喇叭广播

		/// <summary>
		/// The value 16 is also used by ASS_GR_NoMoneyTickRoom and ASS_GET_VIP_VIRTUAL_LIST_REQ in
		/// this enum; only the accompanying main id separates these messages.
		/// </summary>
		ASS_UNREAD_EMAIL_NOTIFY = 16,//有未读邮件通知

		ASS_WEB_USER_INFO_CHANGE = 17,//玩家信息改变命令号

		ASS_WEB_EXCHANGE			= 20,//兑换现金

		ASS_WEB_RECHARGE			= 21,//话费充值

		ASS_GR_RANK_GETTREASURE			= 4,//排行榜领取金币的命令字

		/// <summary>
		/// Each VIP request and its reply use an even id and the next odd one, for example 8 and 9
		/// here, up to 20 and 21 for the privilege list.
		/// </summary>
		ASS_OPEN_VIP_GOLDSPREE_REQ = 8,		//开金币礼包
		ASS_OPEN_VIP_GOLDSPREE_RSP = 9,		//开金币礼包
		ASS_OPEN_VIP_DIAMONDSPREE_REQ = 12,	//开钻石奖励
		ASS_OPEN_VIP_DIAMONDSPREE_RSP = 13,	//开钻石奖励
		ASS_OPEN_VIP_RECIVESPREE_REQ = 14,	//开专属道具
		ASS_OPEN_VIP_RECIVESPREE_RSP = 15,	//开专属道具
		ASS_GET_VIP_VIRTUAL_LIST_REQ = 16,	//获取前115名在线的虚拟用户的个数
		ASS_GET_VIP_VIRTUAL_LIST_RSP = 17,	//获取前115名在线的虚拟用户的个数
		ASS_REFRASH_VIP_INFO_REQ  = 18,	//获取Vip状态信息
		ASS_REFRASH_VIP_INFO_RSP  = 19,	//获取Vip状态信息
		ASS_GET_VIP_PRIVILEGE_LIST_REQ = 20,	//获取前115名在线的虚拟用户的个数
		ASS_GET_VIP_PRIVILEGE_LIST_RSP = 21,	//获取前115名在线的虚拟用户的个数


        //跑马灯
        ASS_GP_MAQ_MSG_NOTIFY= 1,         //跑码灯

		//系统类
		ASS_GR_ZSERVER_RELOG_KICK = 1,		//Zserver重启剔人
		//VIPz增加类	
		ASS_GR_VIP_GAME_SETTLE_CTRL_WIN = 203,	//客户端手动控制输赢

		ASS_GR_CHANGE_NICK = 1,			//修改昵称

		ASS_GR_PHONE_GET_ROOM_INFO	= 30,//手机获得房间信息

		ASS_GM_GAME_OTHER_USER_COINS= 3	,	//游戏开始之前发送所有未坐下的玩家的金币信息
		
	};

	public struct AssistantHead
	{
        public UInt32 uSize;
        public UInt32 bDataType;
	};

	//网关地址
	public struct GwAddrInfo
	{
		/// <summary>
		/// A plain C# array field fixes no length in the struct, so the MyType argument 50 is the
		/// only place this array's size appears.
		/// </summary>
		[MyType(50)]
		public byte[] szGwIP;//网关IP
		public int iPort;//网关端口
	};

	public struct StrResultInfo
	{
		public int iMoney;//这个是代表一把下注多少....
		public int iDeskStation;//桌子号？要不要直接从uDeskStation提取撒
		public int iUserID;
	};

	//请求下注
	public struct NoteXiaZhuMsg
	{
		public int uNtStation;//玩家自己的位置
		public int iMaxXiaZhu;//所有发送给玩家的包切记全部都要四舍五入！不然得除100
		//特别是大于int型的
	};
	//下注返回消息
	public struct NoteXiaZhuRsp
	{
		public int uDeskStation;//玩家自己的位置
		public int iMoney;//这个是代表[代表一把下注多少]................
	};

//////////////////////////////////////////////////
//抢庄
	public struct NoteUserQiangNTMsg
	{
		public int NtMoneyLess;//居然是庄家乘以倍数uplimit的值！
	};
	//确定庄家
	public struct NoteNTMsg
	{
		public int iNtStation;
	};
	//抢庄返回消息
	public struct NoteUserQiangNTRsp
	{
		public int uDeskStation;//玩家自己的位置
		/// <summary>
		/// Zero means the seat did not grab the banker role, and any nonzero byte counts as a grab.
		/// Tests should therefore compare against zero rather than against 1.
		/// </summary>
		public byte bIsQiang;//这个人是不是点了抢庄，0，不抢，非0抢庄。
	};

	/////////////////////////////////////////////牌

	//服务器发送玩家的牌
	public struct EZP_Game_GetMaxCardType
	{
		public int uDeskStation;			//玩家桌面位置
		public int iCardType;
	};

	//时钟信息
	public struct GameDeskUserMoney
	{
		/// <summary>
		/// Holds five longs and nothing after them. The GameDeskUserMoney of Game_10900500's
		/// sibling namespace Game_10901500 adds llBasePoint, so the two structs describe different
		/// payloads.
		/// </summary>
		[MyType(5)]
		public long[] lUserCoins;
	};

	// 刷新玩家信息
	public struct FlashUserInfo
	{
		public int dwUserID;
	};

	//领取新任务
	public struct MSG_GR_C_TaskDailyRecvNew
	{
		public int iTaskDailyID;
	}

	//领取新任务的奖励
	public struct MSG_GR_C_TaskDailyGetAward
	{
		public int iTaskDailyID;
	}

	//获取当前任务
	public struct MSG_GR_C_TaskDailyCurReq
	{
		public int iUserID;
	}

	//玩家任务记录
	public struct MSG_GR_TaskUserRecord
	{
		public int TaskDailyID;
		public int iFinishCount;
		public int Status;
		public long tmStartData;
		public int iTaskTmLeft;
	}

	//返回错误码
	public enum TASKDAILY_CUR_TASK_CODE
	{
		ASS_RES_TASKDAILY_CUR_TASK_CODE_ERROR		=-1,	//出错了
		ASS_RES_TASKDAILY_CUR_TASK_CODE_SUCC			=0,	//成功了
		ASS_RES_TASKDAILY_CUR_TASK_CODE_NOGET		=1, //还没领取任务
		ASS_RES_TASKDAILY_CUR_TASK_CODE_NOTASK		=2,	//今天无任务
		ASS_RES_TASKDAILY_CUR_TASK_CODE_WAITAWARD	=3,	//需要领取奖励
		ASS_RES_TASKDAILY_CUR_TASK_CODE_ALLCOMP	= 4,	//今天任务全部完成
	};

	//等级请求
	public struct Msg_LevelReq
	{
		public int iUserID;
	};

	//等级列表项
	public struct MSG_LEVEL_ITEM
	{
		public int iLevel;
		public int iMaxExpVal;
	};

	//等级对应等级名称
	public struct MSG_LEVEL_RELATE_GRADE_ITEM
	{
		public int iGradeID;
		public int iMinLevel;
		public int iMaxLevel;
		[MyType(31)]
		public byte[] szGradeName;
	};



	//道具buygoods
	//定义购买道具的结构

	public struct TAG_PROP_BUY
	{
		
		public int dwUserID;                //玩家的userid
		
		public int nPropID;               //道具ID
		
		public int iPropPayMoney;         //支付了多少玩家身上分数
		
		public int nPropBuyCount;         //购买道具的数量
		public int iPresentGold;          //赠送金币
        public int nIPC;
	};

	/// <summary>
	/// Values are not in declaration order: USER_WATCH_SIT is 6 but USER_DESK_AGREE is 5, and the
	/// in-game states jump to 0x14 and 0x15 (20 and 21). Tests should match exact values, not
	/// positions in the list. Every value fits the byte bUserState field of MSG_GR_R_UserSit.
	/// </summary>
	public enum USER_STATE
	{
        USER_NO_STATE = 0x00,
        USER_LOOK_STATE = 0x01,
        USER_SITTING = 0x02,
        USER_ARGEE = 0x03,
        USER_WATCH_GAME = 0x04,
        USER_WATCH_SIT = 0x06,
        USER_DESK_AGREE = 0x05,
        USER_CUT_GAME = 0x14,
        USER_PLAY_GAME = 0x15,
	};

	//VIP命令
	public struct MSG_C_GET_VIP_PRIVILEGE_REQ
	{
		public int iUserID;
	};

	public struct MSG_C_OPEN_VIP_GOLDSPREE_REQ
	{
		public int iUserID;
	};

	public struct MSG_C_OPEN_VIP_DIAMONDSPREE_REQ
	{
		public int iUserID;
	};

	public struct MSG_C_OPEN_VIP_RECIVESPREE_REQ
	{
		public int iUserID;
		public int iVipLevel;
	};

	public struct MSG_C_REFRASH_VIP_INFO_REQ
	{
		public int iUserID;
	};

	public struct MSG_S_GET_VIP_PRIVILEGE_REQ
	{
		public int iAmount;
	};

	public struct MSG_S_OPEN_VIP_GOLDSPREE_RSP
	{
		public int iResult;
		public int iVipLevel;
		public int iAmount;
	};

	public struct MSG_S_OPEN_VIP_DIAMONDSPREE_RSP
	{
		public int iResult;
		public int iRewardMoney;
		public int iDeductionTrearsure;
	};

	public struct MSG_S_OPEN_VIP_RECIVESPREET_RSP
	{
		public int iResult;
		public int iVipLevel;
		public int iWeaponPropID;
		public int iWeaponPropNum;
		public int iShowPropID;
		public int iShowPropNum;
	};

	public struct MSG_VIP_INFO_DATA_ITEM
	{
		public byte ucExpAddStatus;
		public int iCarUseLeftDays;
	};

	public struct MSG_S_REFRASH_VIP_INFO_RSP
	{
		public int iUserID;
		public int iVipLevel;
		public int iLevelTreasure;
		public int iNexVipLevel;
		public int iNextLevelTreasure;
		public int iRechangeNum;
		public int iDiamondRewardMomey;
		public int iDiamondTrearsure;
		public byte ucGoldSpreeStatus;
		public byte ucDiamonSpreeStatus;
		public byte ucVipFace;
		public byte ucVipAnimation;
		public int iCurUseCarLevel;
		/// <summary>
		/// The MyType argument here is 15. Each element is a MSG_VIP_INFO_DATA_ITEM, which is a
		/// byte followed by an int.
		/// </summary>
		[MyType(15)]
		public MSG_VIP_INFO_DATA_ITEM[] vipListData;
	};

	public struct MSG_S_VIP_VIRTUAL_LIST_RSP
	{
		public int iAmount;
	};

	public struct VIPVirtualPeople
	{
		public int iVipLevel;
		public int iPepoleNum;
	};

	public struct PRIVILEGE_ITERM
	{
		public int iVipLevel;
		public int iVipSpreed;
		public int iWeaponPropID;
		public int iShowPropID;
		public int iTreasure;
		public int iDiamondRewardMomey;
		public int iDiamondTrearsure;
		public int iAddExpVal;
		[MyType(120)]
		public byte[] szCarFunDesc;
	};

	public struct REWARD_GOLD_SPRESS_ITERM
	{
		public int iRewardType;
		public int iRewardAmount;
		public int iPropID;
		[MyType(16)]
		public byte[] szRewardDesc;
	};

	//客户端手动控制输赢
	public struct MSG_GR_VipUserGameSettleCtrlWin
	{
		public int iUserID;
		public int iRoomID;
		public int iProctype;
		public int iVipChangeMoney;
	};

    /// <summary>
    /// Unlike the other arrays in this file, sItem carries no MyType argument, so iCount is the
    /// only count this struct holds.
    /// </summary>
    public struct MSG_GP_GETROOMList
    {
        public int iCount;
        public MSG_GP_SR_GetRoomStruct[] sItem;
    }

    public struct MSG_GP_SR_GetRoomStruct			//游戏房间列表
	{
		public UInt32		uKindID;			//游戏种类 ID
		public UInt32		uNameID;
		public UInt32		uSortID;			//排序号
	};

	//登陆失败
	public struct MSG_GP_R_Logon_Failed
	{
		public int iPwdErrChance;
		[MyType(100)]
		public byte[] szErrReason;
	};

	//登录游戏主机结果
	public struct MSG_GR_R_LogonResult
	{
		public int dwGamePower;
		public int dwMasterPower;
		public int dwRoomRule;
		public int uLessPoint;
		/// <summary>
		/// Embeds a whole UserInfoStruct by value, so any change to that type's fields moves every
		/// field that comes after it here.
		/// </summary>
		public UserInfoStruct pUserInfoStruct;
		public int nVirtualUser;
		public int nPresentCoinNum;
		public UInt32 uTaskAwardType;
		public UInt32 uTaskAwardUnit;
	};

	//修改昵称
	public struct MSG_CHANGE_NICK
	{
		public UInt32 uUserID;
		[MyType(20)]
		public byte[] szNick;
		public int uMoney;
		public int uBank;
		public int dwExperience;
		public int uLevel;
		public byte byBoy;
		public byte bChangeShow;
		[MyType(10)]
		public int[] arrShowID;
		public UInt32 uChangeStyle;
		public int iVipLevel;
	};


	public struct MSG_GP_USER_REFLASH {
		public int dwUserID;//用户的ID号
		public int dwMoney;//用户身上的金币
		public int dwBank;//用户银行的金币
		public int dwTreasure;//用户的宝石数

        public int iExperience;   
        public int iExchangeBill;// 玩家的话费

        public int iLevel;   //等级
        public int iMaxExpVal;//下一等级要的提升的经验值
        public int iVipLevel;//比如是1就表示vip1列表
        public int iVipFace;  //Vip新春版头像
        public int iVipAnimation;//Vip新春版表情
        public int iCurUseCarLevel;//等级名称
	};
	//玩家排序时候的头像
	public struct MSG_GR_RS_RANKING
	{
		public UInt32 uUserID;				// 用户的ID号
		public int nRank;					// 名次
		public int nOtherValue;				// 附助数据
		public long nValue;					// 对应排序的数值
		[MyType(24)]
		public byte[] szNickName;				// 昵称
		[MyType(128)]
		public byte[] szSignature;			// 个性签名
		public int iSex;					// 0:女  非0：男
		public int iLevel;					// 玩家使用的车行等级
		public int iWalletMoney;			// 钱包金币数量
	};

	// 魅力排行请求
	public struct MSG_GR_RC_RANKING_REQ
	{
		public int iAreaID;					// 区域ID， 如果是0xffffff（为总区域ID｡
	};



	public struct MSG_MAQ_MSG {
		public int iSortID;//广播类型
		public int iShowType;//顺序播还是插队播
		public int iMaqShowRange;// 播放范围，大厅还是所有房间
		public int iGameID;//游戏ID==0代表在大厅或者系统消息播放
		public int iRoomID;//房间ID
		[MyType(200)]
		public byte[] szMsgContent;//广播内容
		public int iMaqType;//39信使频道  36系统公告 38活动公告
		[MyType(20)]
		public byte[] szUserName;//用户名字 
		public int iTalkShowStopTimes;//0还没播放过 1播放过一次 依次类推
		public int iAreaID;//区域ID
	};

	//用户聊天信息
	public struct MSG_GR_RS_NormalTalk2
	{
		public int crColor;						//聊天消息颜色
		/// <summary>
		/// A short is two bytes, so this length tops out at 32767, while the fields around it are
		/// four-byte ints.
		/// </summary>
		public short iLength;			//消息长度
		public int dwSendID;			//发送者的 userid     0是系统发送的
		public int dwTargetID;			//用户接收消息的 id
		public int nDefaultIndex;		//默认消息的索引
	};

	//玩家离开的时候发的包
	public struct MSG_GR_R_UserLeft
	{
		public int dwUserID;
	};

	//玩家强退
    public struct MSG_GR_R_UserCut
    {
        public int dwUserID;
        public byte bDeskNO;                                //断线的玩家位置信息
        public byte bDeskStation;		                    //断线玩家的位置信息
    };

	//机器人初始化
	public struct MSG_GR_GAME_BJL_VIRTUAL_DESK
	{
		public int iVirtualDeskCount;
		public int iDeskPeopleCount;
	};

	//玩家游戏结束
	//客户端退出的时候这个结构会发送到服务器
    public struct MSG_GR_R_UserPoint
    {
        /// <summary>
        /// This user id is unsigned, while most structs in this file use int for user ids. An id
        /// above int.MaxValue fits this field but not those.
        /// </summary>
        public UInt32 dwUserID;                             //用户ID
        public int dwPoint;                               //用户积分
        public int nExp;									// 经验值
        public int dwMoney;
        public byte bWinCount;                              //赢局数目
        public byte bLostCount;                             //输局数目
        public byte bMidCount;								//和局数目
        public byte bCutCount;                              //逃局数目
        public int iTaxCom;
        public int iState;
        public int iTaskIndex;
        public int iTaskAwardUnit;
        public int iPerformLevel;
        public int iPlayerPlayCnt;  //该玩家玩过的牌局数
    };



    public struct MSG_GR_R_UserAgree
    {
        public byte bDeskNO;//玩家位置信息
        public byte bDeskStation;//玩家位置信息
        public byte bAgreeGame;//玩家是否同意,非0同意
    };

    public struct MSG_GR_R_UserSit
    {
        public int dwUserID;//用户ID号
		/// <summary>
		/// In this struct, bLock comes straight after dwUserID, ahead of the desk index and
		/// station. The MSG_GR_R_UserSit of Game_10901500 puts bLock after them, so the same bytes
		/// decode differently under the two types.
		/// </summary>
		public byte bLock;//桌子是否需要密码（这个已经 从ddz里沿用来的了，目前的状态是询问是否锁定
        public byte bDeskIndex; //房间内桌号
        public byte bDeskStation;//房间内位置
		public byte bUserState;//桌子是否需要密码（这个已经 从ddz里沿用来的了，目前的状态是询问是否锁定
        //位置信息0是第一个位置
        public byte bIsDeskOwner;//是否是桌主？
    };

	//银行校验
	public struct MSG_GR_CheckMoney
	{
        public int dwUserID;
        public int dwCheckOut;
        public int dwMoneyInBank;
        public int dwMoneyInRoom;
	};

	public struct MSG_GR_S_CheckMoney
	{
		public UInt32 uCount;
		public int UserID;
	};

	//银行转账配置
	public struct MSG_MONEY_TRANS_CONFIG
	{
		public int iTransFlag;
		public int iTransMin;
		public int iTransTax;
	};

	//银行转账请求
	public struct MSG_TRANS_MONEY
	{
		[MyType(61)]
		public byte[] szDestName;
		public UInt32 uMoney;
		[MyType(50)]
		public byte[] szMD5Pass;
		[MyType(50)]
		public byte[] szCertifyCode;
	};

	//银行转账结果
	public struct MSG_TRANS_MONEY_RES
	{
		public int iUserID;
		public int iDestUserID;
		[MyType(61)]
		public byte[] szSrcName;
		[MyType(61)]
		public byte[] szDestName;
		public UInt32 uMoney;
		public int iTranTax;
	};

	//兑换现金
	public struct MSG_WEB_EXCHANGE
	{
		public int iUserID;
		public int iCostExchangBill;
		public int iAddGold;
	};

    public struct MSG_GR_DeskStation		//准备信息 房间框架需增加 桌子用户号字段以存储 桌主信息
    {
        public byte bDeskNo;					//桌号
        public UInt32 uOwnerUserID; 				//桌主ID
    }

    //注销玩家
    public struct UnReadEmailNotify
    {
        public int iUnReadCount;	//玩家去重新登陆的原因标志
        public int iFlag;		//金钱不足标志
    };

	/// <summary>
	/// LayoutKind.Sequential is what C# already gives structs, so field order here follows the same
	/// rule as every other struct in the file.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct MSG_PROP_C_GETSAVED
	{
        public int dwUserID;
	};

    //出售道具
    public struct MSG_PROP_SELL_PRO_REQ 
    {
        public int iUserID;
        public int iProID;
    };

    public struct MSG_PROP_SELL_PRO_RSP
    {
        public int iUserID;		//用户ID
        public int iProID;		//道具ID
        public int iTotalSellMoney;//出售总价
        public int iSellCount;	//出售数量
    };
}
