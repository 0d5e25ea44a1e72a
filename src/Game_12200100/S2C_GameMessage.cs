/*
 * Holds the message layouts and code tables one game client uses with its servers: state-sync and
 * prize-opening broadcasts, login, room, bank transfer, VIP, ranking, level and seat events. No
 * code runs here. Each struct is a fixed sequence of fields, so reordering, retyping or inserting
 * a field moves every later offset. Most structs marked Pack=1 marshal their fields back to back
 * with no padding; the rest keep C#'s default sequential order with natural alignment. Array
 * fields carry their element count in a MyType or MarshalAs attribute, but they are references, so
 * a default-constructed struct holds null until each array is assigned.
 */
using System;
using System.Runtime.InteropServices;
using ControlInfo = Game_10905800.ControlInfo;

namespace Game_12200100
{
	/// <summary>
	///<para>游戏状态同步信息</para>
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack=1)]
	public struct GameStateData_Wait
	{
		/// <summary>
		/// The fields from bStation through ShowHead repeat GameStation_Head exactly in order and
		/// type. With Pack=1 these seven fields take 13 bytes, so the head layout is a prefix of
		/// this one and offsets in the head also hold here.
		/// </summary>
		public byte bStation;
		public byte iVersion;
		public byte iVersion2;
		public byte bDeskStation;
		public int iLeftTick;
		public int iTick;
		public byte ShowHead;
		//桌子人数
		[MyType(5)] 
		public int[] Chip;
    /// <summary>
    /// Base uses the same 15-entry count as GameStateUpdate_Note.Base, so a change to one count
    /// should be matched in the other.
    /// </summary>
    [MyType(15)] public byte[] Base;
    /// <summary>
    /// ResultList has a fixed 20 slots. ResultCount follows as a separate int, and nothing in the
    /// struct limits it to the range 0..20.
    /// </summary>
    [MyType(20)] public int[] ResultList;
		public int ResultCount;
	}
	
	/// <summary>
	///<para>服务器广播状态切换通知</para>
	/// </summary>
	// Not Pack=1: DataParse sets the fields by reflection, and an int packed at offset 1 stops the .NET runtime on
	// ARM64 (bus error). DataParse reads by field order, so the message stays 5 bytes.
	[StructLayout(LayoutKind.Sequential)]
	public struct GameStateUpdate
	{
	    /// <summary>
	    /// This message is 5 bytes: one state byte, then a 4-byte tick at offset 1.
	    /// </summary>
	    public byte iState;
		public int Tick;
	}
	
	/// <summary>
	///<para>状态同步信息有底牌</para>
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct GameStateUpdate_Note
	{
		/// <summary>
		/// This message starts with iState and then Tick, like GameStateUpdate. Here Pack=1 puts
		/// Tick directly at offset 1, so the first two fields take 5 bytes before Base.
		/// </summary>
		public byte iState;
		public int Tick;
		[MyType(15)]
		public byte[] Base;
	}
	/// <summary>
	///<para>开奖</para>
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct GameStateUpdate_OpenPrize
	{
		/// <summary>
		/// With Pack=1 the offsets run iState 0, Tick 1, PrizeIndex 5, PrizeSpecial 6, mSpecial 7.
		/// With its 4 bytes in place, PrizeZXH lands at 11, PrizePoint at 12 and WinLoseMoney at
		/// 16, which gives 20 bytes in all.
		/// </summary>
		public byte iState;
		public int Tick;
		public byte PrizeIndex;
		/// <summary>
		/// PrizeSpecial is a single byte. PRIZE_SPECIAL_TYPE names values 0..3 and sets
		/// CARD_SPECIAL_MAX to 4, the same number as the mSpecial count.
		/// </summary>
		public byte PrizeSpecial;
		[MyType(4)]
		public byte[] mSpecial;
		public byte PrizeZXH;
		public int PrizePoint;
		public int WinLoseMoney;
	}

	/// <summary>
	///<para>服务器广播状态切换通知</para>
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct GameStation_Head
	{
		/// <summary>
		/// With Pack=1 the head is 13 bytes: four single bytes at offsets 0..3, iLeftTick at 4,
		/// iTick at 8 and ShowHead at 12.
		/// </summary>
		public byte bStation;
		public byte iVersion;
		public byte iVersion2;
		public byte bDeskStation;
		public int iLeftTick;
		public int iTick;
		public byte ShowHead;
	}

	/// <summary>
	/// Values start at 1, so 0, which is what default(GameTaskTypes) or an unset field holds,
	/// matches no member, and ToString prints it as the bare number.
	/// </summary>
	public enum GameTaskTypes
	{
		_task_type_playtimes		= 1,				// 累计局数
		_task_type_win_times		= 2, 				// 累计赢局数
		_task_type_special_card     = 3,				// 累计龙牌局
		_task_type_nt_super			= 4,				// 累计超端控制局
		_task_type_base_crazy		= 5,				// 累计暴击局
	};

	/// <summary>
	/// Five 4-byte ints with Pack=1 make a 20-byte header with wDataSize at offset 0 and wVersion
	/// at 16.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct IPC_Head_t
	{
		public int wDataSize;
		public int wMainCmdID;
		public int wSubCmdID;
		public int wHandleCode;
		public int wVersion;
	}

	/// <summary>
	/// Only the first member has an explicit value, and each later one counts up by one. So
	/// ERR_GR_LOGON_SUCCESS is 1, ERR_GR_PEOPLE_FULL is 10 and ERR_GR_USERLEVEL is 21. Inserting or
	/// reordering a member shifts every value after it.
	/// </summary>
	public enum LOGIN_ERROR_TYPE
	{
		ERR_GR_ERROR_UNKNOW = 0,////未知错误
		ERR_GR_LOGON_SUCCESS,////登陆成功
		ERR_GR_USER_NO_FIND,////查询用户结果,没找到指定用户
		ERR_GR_USER_PASS_ERROR,////用户密码错误
		ERR_GR_USER_VALIDATA,////游戏ID被锁定
		ERR_GR_USER_IP_LIMITED,////登录IP受限
		ERR_GR_IP_NO_ORDER,///ip不符合登陆查询时要求的数值
		ERR_GR_ONLY_MEMBER,///内部房间，仅供内部会员PP视频登录
		ERR_GR_IN_OTHER_ROOM,////此ID已经在其他游戏进程中
		ERR_GR_ACCOUNTS_IN_USE,////此ID已经在游戏中
		ERR_GR_PEOPLE_FULL,////服务器人满
		ERR_GR_LIST_PART,////服务器列表数据包
		ERR_GR_LIST_FINISH,////服务器列表数据完成
		ERR_GR_STOP_LOGON,////系统维护，禁止登陆
		ERR_GR_NOMONEY,///钱太少不能进
		ERR_GR_MATCH_LOGON,///点币?
		ERR_GR_TIME_OVER,///时间到了，已经禁止登陆游戏
		ERR_GR_USER_LOCK,///你已经被封号，不能登陆
		ERR_GR_GM_LOCK,///你已经被GM锁定，不能登陆
		ERR_GR_LAWLESS,///你已经被系统做废，需要下载新的系统
		ERR_GR_MAXMONEY,/// 携带金币超过房间上限, 不能进入房间
		ERR_GR_USERLEVEL,//财富等级受限,禁止进入房间
	};

	/// <summary>
	/// Several members share a value. IPC_MAIN_GAMEMASSAGE and MDM_GM_GAME_NOTIFY are both 180,
	/// IPC_FRAME_GAMEMASSAGE and MDM_GM_GAME_FRAME are both 150, and MDM_GR_USER_LIST and
	/// MDM_GP_LIST are both 101. A C# switch cannot list two of a pair as separate case labels, and
	/// ToString on such a value may return either name.
	/// </summary>
	public enum MAIN_MSG_TYPE
	{
		IPC_MAIN_GAMEMASSAGE		=180,					// 传给GameFrame 同时 传给Game
		IPC_FRAME_GAMEMASSAGE		=150,					// 传给GameFrame 同时 传给Game
		MDM_CONNECT					=1,

		IPC_MAIN_QUEUE			= 13,						//ISPlazaFrame 排队机

		IPC_MAIN_USERINFO		  = 10,						//前端 <---> 终端
		IPC_MAIN_GAMEBASEINFO   = 8,						//基础数据更新
		IPC_MAIN_HEART			  = 7,						//心跳包
		IPC_MAIN_ACTIVE_CHONGZHI  = 50331655,			// 充值有礼活动( 主 )
		IPC_MAIN_LEVELMSG  = 22,					
		IPC_MAIN_BANK				= 17,						// 客户端银行操作

		MDM_WEB_MAIN_ID				=300,						//	控制WEB_MSG

		MDM_GR_MONEY					=107,					// 抢金额数

		// 终端和平台服务器通讯
		MDM_GP_MONEY                =16777218,				// 银行操作
		MDM_GP_RANK					= 117,
		MDM_GP_PROP					= 140,					// 交易道具
		MDM_GP_MAQ_MSG              = 16777220,				// 帅哥的跑马灯 
		MDM_GR_SOCKET_CLOSE			= 120,

		MDM_GP_LOGON				= 100,					// 登录
		MDM_GR_USER_ACTION			= 102,					// 行为

		MDM_GR_ROOM					= 103,					// 房间

		MDM_GM_GAME_FRAME			= 150,					// 框架消息
		MDM_GR_PROP					= 160,					// 道具
		MDM_GR_USER_LIST			=101,					// 终端<-->终端服务器

		// 终端和平台服务器通讯
		MDM_GP_USERREFLASH			= 113,					// 终端刷新用户信息  

		MDM_GM_GAME_NOTIFY			= 180,
		MDM_GR_LEVEL = 16777224,
		MDM_GR_TASKDAILY           = 118,					// 任务系统主命令号
		MDM_GR_PAO_DIAN             = 33554441,				// 破产
		MDM_GR_PLAYMATE_MSG         = 33554437,				// 获取陪打用户信息
		MDM_GR_VIP				    = 16777225,				// VIP系统(财富等级系统的新增模块 VIP 系统)

		// 终端和平台服务器通讯
		MDM_GP_LIST					= 101,					// 列表信息
		MDM_GP_PLAYER_2_GM			= 121,
	};

	/// <summary>
	/// The values are implicit, from 0 for CAR_SPEEDUP through 3 for CAR_STOP in declaration order,
	/// so inserting a member renumbers the ones after it.
	/// </summary>
	public enum MOVE_CAR_STATE
	{
		CAR_SPEEDUP,                           //上升
		CAR_SPEEDCN,                           //匀速
		CAR_SPEEDDOWN,                         //减速
		CAR_STOP,                              //停止
	};

	/// <summary>
	/// Unlike the Pack=1 structs, this one declares no StructLayout and keeps default alignment.
	/// uUserID and uChangeStyle are unsigned, while the money, bank, experience and level fields
	/// are signed ints.
	/// </summary>
	public struct MSG_CHANGE_NICK
	{																					// 改变昵称
		public uint           uUserID;
		[MyType( 20 )]
		public byte[] szNick;						// 昵称
		public int            uMoney;                       // 银币
		public int            uBank;                        // 银行里面的银币
		public int          dwExperience;
		public int            uLevel;                       // 等级
		public byte           byBoy;                        // 性别
		public byte           bChangeShow;		//改变的类型(换头像，换称号，有这频道中添加)
		[MyType( 10 )]
		public int[] arrShowID;
		public uint			  uChangeStyle;
		public int            iVipLevel;
	}


	public struct VIPVirtualPeople
	{
		public int iVipLevel;
		public int iPepoleNum;
	}

	public struct MSG_C_GET_VIP_PRIVILEGE_REQ {//客家端请求vip 特权
		public int iUserID; //请求的玩家vip
	};

	public struct MSG_C_REFRASH_VIP_INFO_REQ {//客户端请求刷新vip 信息
		public int iUserID;
	};

	/// <summary>
	/// The values are explicit and declared out of numeric order. 4 and 5 have no member, so a
	/// result of 4 or 5 casts to an unnamed value, and ToString prints the number.
	/// </summary>
	public enum QuickRegistResultStatus
	{
		ASS_ERR_SUCCESS = 0, //0. 注册成功
		ASS_ERR_REG_WRONG_USER_NAME = 1, //1. 注册账号 不合法或不存在
		ASS_ERR_REG_NAME_IS_NULL = 2,//为空
		ASS_ERR_REG_PWD_IS_NULL =3,//密码为空
		ASS_ERR_REG_WRONG_NICK_NAME = 8,//注册玩家昵称不合法
		ASS_ERR_IP_LIMIT_COUNT_FULL = 12,//该IP 注册数量受限制
		ASS_ERR_NOT_EXTERNSION = 11,
		ASS_ERR_ID_CARD_IS_USERD = 10,// 身份证已经存在
		ASS_ERR_EMAIL_HAVE_USED = 6,//email 已经存在
		ASS_ERR_RECOMMERDER_NOT_EXIST = 7,// 推荐人存在
		ASS_ERR_USER_NAME_EXIST = 9,//账号存在
	};

	public struct MSG_GP_R_Logon_Failed
	{
		public Int32 iPwdErrChance;
		[MyType(100)]
		public byte[] szErrReason;
	};

	/// <summary>
	/// This enum has the same names and values as the internal enum Nothing further down. The two
	/// are distinct types, so converting between them needs an explicit cast.
	/// </summary>
	public enum PRIZE_SPECIAL_TYPE
  {
    CARD_SPECIAL_PRIZE = 0,
    CARD_SPECIAL_AIRPLANE = 1,
    CARD_SPECIAL_DOUBLE = 2,
    CARD_SPECIAL_BOMB = 3,
    CARD_SPECIAL_MAX = 4,
  };

	public struct MSG_GP_SR_GetRoomStruct										// 房间信息结构
	{																			
		/// <summary>
		/// Following the field comment, uKindID &gt;&gt; 16 yields the NAME_ID part and uKindID
		/// &amp; 0xFFFF the GAME_KIND part. For example, 0x00020005 splits into 2 and 5.
		/// </summary>
		public uint uKindID;														// KIND_ID=NAME_ID最高二字节，GAME_KIND最低二字节
		public uint uNameID;													// 标识ID
		public uint uSortID;														// 房间排序ID
	}

	public struct MSG_GP_GETROOMList													// 获得房间列表
	{																				// 主ID=IPC_MAIN_GETROOM  ,subid=IPC_SUB_GET_KIND
		public Int32 iCount;														// 房间个数
		/// <summary>
		/// sItem carries no MyType count, unlike the other arrays here, so its length is set only
		/// by whoever fills it. iCount is the field that states how many rooms there are.
		/// </summary>
		public MSG_GP_SR_GetRoomStruct[] sItem;														// 房间信息
	}

	/// <summary>
	/// The field list matches MSG_GR_S_PHONE_REFLASH_USER_INFO name for name and in the same order.
	/// They are separate types, so a layout change to one is not carried into the other.
	/// </summary>
	public struct MSG_GP_USER_REFLASH
	{
		public Int32 dwUserID;                    // s用户 I D
		public Int32   dwMoney;                   // 用户银币
		public Int32   dwBank;                    // 用户银行存款
		public Int32   dwTreasure;                // 人气值( 用户宝物价值 )
		public Int32   iExperience;               // 用户体验金
		public Int32 iExchangeBill;				 // 用户兑换卷
		public Int32   iLevel;					  //角色级别
		public Int32   iMaxExpVal;				//升到下一级所需经验值
		public Int32 iVipLevel;
		public Int32 iVipFace;
		public Int32 iVipAnimation;
		public Int32 iCurUseCarLevel;
	};

	public struct MSG_GR_CheckMoney
	{
		public Int32   dwUserID;                      // 用户I D
		public Int32   dwCheckOut;                  // 存或者取的款
		public Int32   dwMoneyInBank;               // 银行存款
		public Int32   dwMoneyInRoom;               // 房间存款
	};

	public struct MSG_GR_DeskStation
	{
		/// <summary>
		/// bDeskNo is a single byte, so desk numbers in this message range from 0 to 255.
		/// </summary>
		public byte							bDeskNo;					// 桌子号
		public uint							uOwnerUserID;				// 钥匙ID
	};
	public struct MSG_GR_GAME_BJL_VIRTUAL_DESK
	{		
		public Int32 iVirtualDeskCount;			// 虚拟桌子数		
		public Int32 iDeskPeopleCount;			// 每桌人数
	};

	public struct MSG_GR_RC_RANKING_REQ
	{
		public Int32							iAreaID;
	};

	//排行信息
	public struct MSG_GR_RS_RANKING																// 获取用户详细信息
	{
		public uint						uUserID;											  //用户ID
		public Int32						nRank;												// 排行号
		public Int32							nOtherValue;										// 其他
		/// <summary>
		/// nValue is 64-bit while the other numbers are 32-bit. Its meaning depends on the ranking
		/// list, so it must be read as Int64 even when the values are small.
		/// </summary>
		public Int64						nValue;												// 根据榜单的不同而不同
		/// <summary>
		/// Nickname buffers differ across messages: 24 bytes here, 20 in MSG_CHANGE_NICK and 122 in
		/// SUserInfo. A name copied from a wider buffer into a narrower one may not fit.
		/// </summary>
		[MyType(24)]
		public byte[]						szNickName;											// 用户昵称
		[MyType(128)]
		public byte[] szSignature;										// 用户签名
		public Int32							iSex;												// 用户性别
		public Int32							iLevel;												// 用户级别
		public Int32							iWalletMoney;                                    //钱包金额
	};
	public struct MSG_GR_R_LogonResult										// 登录结果
	{
		public Int32					dwGamePower;					//桌子位置
		public Int32					dwMasterPower;					//管理权限
		public Int32					dwRoomRule;						//用户规则
		public Int32					uLessPoint;						//最小金豆数
		public UserInfoStruct pUserInfoStruct;
		public Int32                           nVirtualUser;							//虚拟在线人数
		public Int32                           nPresentCoinNum;							//登录送金币（=0不送，>0系统送）
		public uint                         uTaskAwardType;            // 根据游戏房间设置的中可以领取的奖励类型
		public uint                        uTaskAwardUnit;           // 领取每份奖励需要用户拥有的奖励单位个数
	};

	public struct MSG_GR_R_UserAgree													 //玩家同意游戏
	{
		public byte							bDeskNO;							// 桌子位置
		public byte							bDeskStation;						// 位置
		public byte							bAgreeGame;							// 是否同意
	};

	public struct MSG_GR_R_UserCut													// 玩家网络中断
	{
		public Int32							dwUserID;							// 中断玩家的ID
		public byte							bDeskNO;							// 中断玩家逻辑桌号
		public byte							bDeskStation;						// 中断玩家的逻辑座位
	};

	public struct MSG_GR_R_UserLeft												// 用户离开
	{
		public Int32							dwUserID;							// 用户ID
	};

	public struct MSG_GR_R_UserPoint
	{
		public Int32							dwUserID;							// 用户ID
		public Int32							dwPoint;							// 用户积分
		public Int32                              nExp;                             // 用户经验
		public Int32							dwMoney;							// 银币数量
		/// <summary>
		/// The four round counters are single bytes, each holding 0..255. An unchecked cast of a
		/// larger count keeps only the low byte, so 256 becomes 0.
		/// </summary>
		public byte							bWinCount;							// 赢局数量
		public byte							bLostCount;							// 输局数量
		public byte							bMidCount;							// 和局数量
		public byte							bCutCount;							// 逃局数量
		public Int32							iTaxCom;							 // 税率
		public Int32							iState;								// 玩家状态（逃跑）
		public Int32							iTaskIndex;							// 当前任务码
		public Int32							iTaskAwardUnit;						// 当前任务进度
		public Int32							iPerformLevel;						// 玩家当前段位
		public Int32							iPlayerPlayCnt;						//玩家当日游戏总局数
	};

	public struct MSG_GR_R_UserSit												// 用户坐下
	{
		public Int32							dwUserID;							// 用户ID
		public byte							bLock;								// 桌子是否锁住
		public byte							bDeskIndex;							// 桌子位置
		public byte							bDeskStation;							// 位置
		public byte							bUserState;							// 用户状态
		public byte							bIsDeskOwner;						// 是否桌子拥有者
	};

	public struct MSG_GR_S_CheckMoney										// 提交信息
	{
		public uint							uCount;								// 数量
		public Int32							UserID;				// 房间ID
	};

	/// <summary>
	/// This has the same twelve fields in the same order as MSG_GP_USER_REFLASH.
	/// </summary>
	public struct MSG_GR_S_PHONE_REFLASH_USER_INFO						// 手机刷新自己金币和经验值
	{
		public Int32 dwUserID;                    // s用户 I D
		public Int32   dwMoney;                   // 用户银币
		public Int32   dwBank;                    // 用户银行存款
		public Int32   dwTreasure;                // 人气值( 用户宝物价值 )
		public Int32   iExperience;               // 用户体验金
		public Int32 iExchangeBill;				 // 用户兑换卷
		public Int32   iLevel;					  //角色级别
		public Int32   iMaxExpVal;				//升到下一级所需经验值
		public Int32 iVipLevel;
		public Int32 iVipFace;
		public Int32 iVipAnimation;
		public Int32 iCurUseCarLevel;
	};

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct MSG_GR_UpdateLevel
	{
		/// <summary>
		/// Seven 4-byte ints with Pack=1 make a 28-byte message.
		/// </summary>
		public Int32 iUserID;
		// 增加的经验值
		public Int32 iExpVal;
		// 是否升级:0 不升级, 1升级, 2升多级
		public Int32 iUpgrade;
		// 升级所需要的最大经验值
		public Int32 iMaxExpVal;
		public Int32 iExpValCount;     // 总经验值
		public Int32 ilevelVal;        // 财富等级
		public Int32 iVipAdd;		 //是否享受vip 用户
	};

	public struct MSG_GR_VipUserGameSettleCtrlWin {
		// VIP用户一局游戏结算后的受控赢钱值
		public int iUserID;
		public int iRoomID;
		public int iProctype;
		public int iVipChangeMoney;
	};
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct MSG_LEVEL_ITEM {
		// 财富等级的升级经验值
		public int iLevel;
		/// <summary>
		/// The struct is two ints, 8 bytes with Pack=1.
		/// </summary>
		public int iMaxExpVal;

	};
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct MSG_LEVEL_RELATE_GRADE_ITEM {
		// 财富等级对应段位的名称及范围
		public int iGradeID;
		public int iMinLevel;
		public int iMaxLevel;
		/// <summary>
		/// SizeConst and MyType both say 31, and they should stay equal if either changes, since
		/// marshalling uses SizeConst. With Pack=1 the struct marshals to 43 bytes: three ints (12
		/// bytes) plus 31 name bytes.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 31)]
		[MyType( 31 )]
		public byte[] szGradeName;

	};
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct Msg_LevelReq {
		public int iUserID;
	};

	public struct MSG_MAQ_MSG
	{
		// 帅哥跑马灯公告信息
		public int iSortID;
		public int iShowType;
		public int iMaqShowRange;
		public int iGameID;
		public int iRoomID;
		[MyType(200)]
		public byte[] szMsgContent;
		public int iMaqType;
		[MyType(20)]
		public byte[] szUserName;
		public int iTalkShowStopTimes;
		public int iAreaID;
	};

	public struct MSG_TRANS_MONEY
	{
		///银行转账
		[MyType(61)]
		public byte[] szDestName;					// 目标账号
		/// <summary>
		/// uMoney is unsigned here and in MSG_TRANS_MONEY_RES, while
		/// MSG_MONEY_TRANS_CONFIG.iTransMin is a signed int, so comparing them needs a cast.
		/// </summary>
		public uint uMoney;						// 转账フ金币数
		[MyType(50)]
		public byte[] szMD5Pass;					// 加密后的银行密码
		[MyType(50)]
		public byte[] szCertifyCode;				// 安全令牌
	};

	public struct MSG_MONEY_TRANS_CONFIG
	{
		///银行设置转账开关和转账税率
		public int iTransFlag;					//转账开关 0：关闭 1：打开
		public int iTransMin;					//转账最低金额
		/// <summary>
		/// In ten-thousandths, a value of 25 means 0.25%, which on an amount of 10000 comes to 25.
		/// </summary>
		public int iTransTax;					//转账手续费 单位万分之一
	};

	public struct MSG_TRANS_MONEY_RES
	{
		///用于银行转账结果，其中uMoney为成功转账的金额
		public int   iUserID;
		public int iDestUserID;       // 目标账号UserID	
		[MyType(61)]
		public byte[] szSrcName;										// 源账号#0#0
		[MyType(61)]
		public byte[] szDestName;                   // 目标账号
		public uint uMoney;                     // 转账的金币数
		public int iTranTax;                // 转账手续费 单位万分之一
	};

	public struct MSG_S_GET_VIP_PRIVILEGE_REQ {
		//客户端请求vip 特权  反馈信息
		public int iAmount; //客户端请求的vipLevel 特权
	};
	public struct MSG_S_VIP_VIRTUAL_LIST_RSP {//服务器对vip 特权列表响应
		public int iAmount;
	};
	public struct MSG_VIP_INFO_DATA_ITEM {
		public byte ucExpAddStatus;  //是否启用了vip 体验卡 0 系统分配 1 未分配
		public int iCarUseLeftDays; //赛车可用剩余天数 total-day 总天数 0-day 剩余天数
	};
	public struct MSG_S_REFRASH_VIP_INFO_RSP {
		//刷新vip 信息 响应 MDM_GR_VIP ASS_GR_REFRASH_VIP_INFO_RSP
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
		/// vipListData holds 15 MSG_VIP_INFO_DATA_ITEM entries, each a status byte followed by an
		/// int of days.
		/// </summary>
		[MyType(15)]
		public MSG_VIP_INFO_DATA_ITEM[] vipListData;
	};

	public struct REWARD_GOLD_SPRESS_ITERM {
		//领取黄金礼金列表结构
		public int iRewardType; // 奖励类型 ASS_VIP_REWARD_TYPE_GOLD
		public int iRewardAmount; //奖励数量  赛车点数、汽车点数不能领取 0 金币 200-福利赛车
		public int iPropID;													// 道具ID  赛车领取
		[MyType(16)]
		public byte[] szRewardDesc;   //奖励文本描述
	};

	public struct MSG_S_OPEN_VIP_GOLDSPREE_RSP {// 领取黄金礼金       ASS_GR_OPEN_VIP_GOLDSPREE_RSP
		public int iResult; //成功或失败。0 成功 1. iPropID 已存在 2. 已领取 3. 未达到相应的 VIP等级
		public int iVipLevel; //领取的 vip 等级
		public int iAmount; //当前领取的列表中的道具Id 为 0 金币 其他值的是赛车
	};

	public struct MSG_S_OPEN_VIP_DIAMONDSPREE_RSP {// 领取钻石礼金    ASS_GR_OPEN_VIP_DIAMONDSPREE_RSP
		public int iResult; //成功或失败
		public int iRewardMoney; //奖励的金币
		public int iDeductionTrearsure;//抵扣的财富值
	};

	public struct PRIVILEGE_ITERM {
		//特权列表结构
		public int iVipLevel;
		public int iVipSpreed; // 提速比例
		public int iWeaponPropID; //赛车ID或武器id
		public int iShowPropID;//防暴道具id
		public int iTreasure; //财富等级
		public int iDiamondRewardMomey; //打开钻石宝箱后赠送金币数量
		public int iDiamondTrearsure; //打开宝箱抵扣财富值数量
		public int iAddExpVal;
		[MyType(120)]
		public byte[] szCarFunDesc; //  赛车特性描述
	};

	public struct MSG_S_OPEN_VIP_RECIVESPREET_RSP {// 领取钻石礼金    ASS_GR_OPEN_VIP_DIAMONDSPREE_RSP
		public int iResult; //成功或失败
		public int iVipLevel; //领取的 vip 等级
		public int iWeaponPropID; //赛车ID或武器id
		public int iWeaponPropNum;//赛车数量或炮弹数量， 0 或负为限时无限
		public int iShowPropID;//防暴道具ID
		public int iShowPropNum;//防暴道具数量
	};

	public struct MSG_WEB_EXCHANGE
	{
		public int iUserID;
		public int iCostExchangBill;
		public int iAddGold;
	};

	/// <summary>
	/// All six fields are 4-byte uints, so no packing adds padding, and a marshalled header is 24
	/// bytes.
	/// </summary>
	public struct NetMessageHead
	{
		public uint dwMessageSize;
		public uint dwMainID;
		public uint dwAssistantID;
		public uint dwHandleCode;
		public uint dwClientIP;
		public uint dwCheck;
	};

	/// <summary>
	/// Five ints give 20 bytes with Pack=1. NoteMoneyDataTag below has the identical field list, so
	/// one converts to the other field by field.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct NoteMoneyData
	{
		public int nDeskStation;
		public int AreaIndex;
		public int NoteKind;
		public int NoteMoney;
		public int State;
	}

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct NoteMoneyDataTag
	{
		public int nDeskStation;
		public int AreaIndex;
		public int NoteKind;
		public int NoteMoney;
		public int State;
	}

	/// <summary>
	/// This enum mirrors PRIZE_SPECIAL_TYPE but is internal, so it can be used only inside its own
	/// assembly.
	/// </summary>
	internal enum Nothing
	{
		CARD_SPECIAL_PRIZE = 0,
		CARD_SPECIAL_AIRPLANE = 1,
		CARD_SPECIAL_DOUBLE = 2,
		CARD_SPECIAL_BOMB = 3,
		CARD_SPECIAL_MAX = 4,
	};

	public struct PlayerMoneytag
	{
		public int nDeskStation;
		public int mUserId;
		public int mMoney;
	};

	public enum PutInMoneyStatusResults
	{
		ASS_GR_CHECKIN_ERROR = 1,
		ASS_GR_CHECKIN_SUCCESS = 2,
		ASS_GR_CHECKIN_ERROR_PLAYING = 3,
	};

	/// <summary>
	/// This enum shares 1 and 2 with PutInMoneyStatusResults but adds 4 and 10..12. Values 3 and
	/// 5..9 have no member here.
	/// </summary>
	public enum PutOutMoneyStatusResults
	{
		ASS_GR_CHECKOUT_ERROR = 1,
		ASS_GR_CHECKOUT_SUCCESS = 2,
		ASS_GR_PASSWORD_ERROR = 4,
		ASS_GR_BANK_ACCOUT_LOCKED = 10,
		ASS_GR_BANK_ERR_IN_GAME = 11,
		ASS_GR_BANK_NOT_MONEY = 12,
	};

	public enum RRP_TYPE
	{
		RRP_RANKER = 0,
		RRP_PEACE = 1,
		RRP_PLAYER = 2,
		/// <summary>
		/// RRP_MAX is 3, the count of the members before it, so it can bound arrays indexed by the
		/// other three.
		/// </summary>
		RRP_MAX = 3,
	};

	/// <summary>
	/// With Pack=1 the fields follow each other without padding. dwBirthday and tmAvoidWar are C#
	/// long, 8 bytes each rather than 4.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct SUserInfo
	{
		public uint uiUserID;
		public int iImageNO;
		[MyType(122)]
		public byte[] szNickName;
		public uint uiAge;
		public byte bBoy;
		public long dwBirthday;
		public int StarTag;
		public int BornTag;
		public int BloodTag;
		[MyType(64)]
		public byte[] szCountry;
		[MyType(122)]
		public byte[] szProvince;
		[MyType(122)]
		public byte[] szCity;
		[MyType(122)]
		public byte[] szGameSign;
		public int iLevel;
		public int iDeskNO;
		public int iDeskStation;
		public int iRoomID;
		public int iUserState;
		public int iMoney;
		public int iBank;
		public int iTreasure;
		public int iExchangeBill;
		public int iFlag;
		public int iWinCount;
		public int iLostCount;
		public int iDrawCount;
		public int iPoint;
		public int nMedalID;
		[MyType(10)]
		public int[] arrShowID;
		public int iActiveVal;
		public int iSunshineVal;
		[MyType(20)]
		public int[] arrPerformaceInLevel;
		public int iExpVal;
		public int iMaxExpVal;
		[MyType(122)]
		public byte[] szUserName;
		public long tmAvoidWar;
		public int iVipLevel;
		public int iVipFace;
		public int iVipAnimation;
	}

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct SelectPrizeResult
	{
		public byte nDeskStation;
		public byte mIndex;
	}

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct SelectPrizeResultTag
	{
		public byte nDeskStation;
		/// <summary>
		/// With Pack=1, winLoseMoney starts at offset 1, right after the one-byte nDeskStation, and
		/// nBase holds 12 ints after it.
		/// </summary>
		public int winLoseMoney;
		[MyType(12)]
		public int[] nBase;
	}

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct SelfNoteDatatag
	{
		/// <summary>
		/// This struct uses MarshalAs ByValArray rather than MyType, so Marshal sees 15 inline
		/// ints. That is 60 bytes of SelfAreaNotes plus SelfTotalNotes, 64 bytes with Pack=1.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
		public int[] SelfAreaNotes;
		public int SelfTotalNotes;
	}

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct SupperTag
	{
		/// <summary>
		/// ControlInfo is the Game_10905800 type aliased at the top of this file, so its size
		/// decides where mDeskStation and mRet start.
		/// </summary>
		public ControlInfo Control;
		public int mDeskStation;
		public int mRet;
	}

	/// <summary>
	/// Only the error code is negative, so a check for a value below 0 separates it from the
	/// success and status codes 0..4.
	/// </summary>
	public enum TASKDAILY_CUR_TASK_CODE
	{
		ASS_RES_TASKDAILY_CUR_TASK_CODE_ERROR = -1,
		ASS_RES_TASKDAILY_CUR_TASK_CODE_SUCC = 0,
		ASS_RES_TASKDAILY_CUR_TASK_CODE_NOGET = 1,
		ASS_RES_TASKDAILY_CUR_TASK_CODE_NOTASK = 2,
		ASS_RES_TASKDAILY_CUR_TASK_CODE_WAITAWARD = 3,
		ASS_RES_TASKDAILY_CUR_TASK_CODE_ALLCOMP = 4,
	};

	/// <summary>
	/// Matching names carry different numbers than in TASKDAILY_CUR_TASK_CODE: NOTASK is 1 here and
	/// 2 there, NOGET 3 and 1, WAITAWARD 4 and 3. Casting between the two enums therefore gives
	/// wrong names.
	/// </summary>
	public enum TASKDAILY_UPDATE_CODE
	{
		ASS_RES_TASKDAILY_UPDATE_CODE_SUCC = 0,
		ASS_RES_TASKDAILY_UPDATE_CODE_NOTASK = 1,
		ASS_RES_TASKDAILY_UPDATE_CODE_NOTCUR = 2,
		ASS_RES_TASKDAILY_UPDATE_CODE_NOGET = 3,
		ASS_RES_TASKDAILY_UPDATE_CODE_WAITAWARD = 4,
	};

	/// <summary>
	/// The members are declared out of order, with USER_WATCH_SIT as 6 before USER_DESK_AGREE as 5.
	/// Values 7 to 19 have no member, and the last two states jump to 20 and 21.
	/// </summary>
	public enum USER_STATE
	{
		USER_NO_STATE = 0,
		USER_LOOK_STATE = 1,
		USER_SITTING = 2,
		USER_ARGEE = 3,
		USER_WATCH_GAME = 4,
		USER_WATCH_SIT = 6,
		USER_DESK_AGREE = 5,
		USER_CUT_GAME = 20,
		USER_PLAY_GAME = 21,
	};

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct UserBetInfo
	{
		public int nCount;
	}
};
