/*
 * Declares the wire types of the Game_10901500 namespace: login error codes, table states, bull
 * hand types and seat states. It also holds plain structs for station snapshots, banker and bet
 * messages, daily tasks, VIP requests, room lists, chat, bank and prop packets. The types have no
 * behavior; other code fills and reads their public fields, and field order is each struct's
 * sequential layout. Many types share names and fields with those in Game_10900500 but are
 * distinct types, and a few differ in content: GameDeskUserMoney adds llBasePoint, and
 * MSG_GR_R_UserSit orders its bytes differently.
 */
using System;
using System.Runtime.InteropServices;


namespace Game_10901500
{
	//消息头
	public struct AssistantHead
	{
        public UInt32 uSize;
        public UInt32 bDataType;
	}//AssistantHead

	//登陆错误码
	public enum ERROR_CODE
	{
		/// <summary>
		/// ERR_GP_LOGON_SUCCESS is 1, not 0, so a zero or default ERROR_CODE reads as the unknown
		/// error rather than as success.
		/// </summary>
		ERR_GP_ERROR_UNKNOW,                         //未知错误
		ERR_GP_LOGON_SUCCESS,                        //登陆成功
		ERR_GP_USER_NO_FIND,                         //没有查询到该用户
		ERR_GP_USER_PASS_ERROR,                      //用户密码错误
		ERR_GP_USER_VALIDATA,                        //用户帐号需要验证
		ERR_GP_USER_IP_LIMITED,                      //IP被限止
		ERR_GP_USER_EXIST,                           //游戏用户已存在
		ERR_GP_PASS_LIMITED,                         //密码被限制
		ERR_GP_IP_NO_ORDER,                          //该IP不可以连接
		ERR_GP_LIST_PART,                            //游戏列表组件错误
		ERR_GP_LIST_FINISH,                          //列表发送完成
		ERR_GP_USER_LOGON,                           //用户已登陆
		ERR_GP_USERNICK_EXIST,                       //昵称已存在
		ERR_GP_USER_BAD,                             //坏用户
		ERR_GP_IP_FULL,                              //网吧IP满
		ERR_GP_LOCK_SUCCESS,                         //帐号锁定
		ERR_GP_ACCOUNT_HAS_LOCK,                     //帐号已被锁定
		ERR_GP_UNLOCK_SUCCESS,                       //帐号解锁
		ERR_GP_NO_LOCK,                              //帐号未被锁定
		ERR_GP_CODE_DISMATCH,                        //奖励码不匹配
		ERR_GP_ACCOUNT_LOCKED,                       //帐号被锁定,不能登陆
		ERR_GP_ERROR_DUOKAI,                         //不能多开
		/// <summary>
		/// Takes the implicit value 22, counting up from ERR_GP_ERROR_UNKNOW = 0. Numbering then
		/// resumes at 30, which leaves 23 to 29 unassigned.
		/// </summary>
		ERR_GP_AREA_CANNOT_LOGON,                    //区域非法
		ERR_GP_USER_NOT_EXIST = 30,                  //用户不存在
		ERR_GP_USER_OVERDATE = 31,                   //用户过期
		ERR_GP_DATABASE_FUNC_ERROR = 32,             //数据库操作失败
		ERR_GP_DATABASE_RETURN_ERROR = 33,           //数据库结果集失败
		ERR_GP_LIST_BEGIN = 34,                      //开始发送房间列表

		ERR_GP_USER_LOCKED_BY_PWD = 100,             //由于密码错误次数用户被限制，不能登陆此游戏
		ERR_GP_PWD_ERR_WITH_CHANCE_CNT = 101,        //检查密码错误次数，多次错误将锁定账户
		ERR_GP_TOO_MANY_USER_IN_ONE_COM = 102,       //同一台电脑最多只能登录5个角色

		ERR_GP_NOT_CONN_CENTER_SRV = 801,            //未连接到中心服务器
		ERR_GP_DB_IN_PACEKT_ERR = 802,               //数据库导入数据出错
		ERR_GP_DB_EXEC_SP_FAILED = 803,              //数据库执行查询失败
		ERR_GP_DB_DIS_HANDLE_FAILED = 804,           //数据库查询数据错误
		ERR_GP_DB_NOT_FIND_CONFIG_INFO = 805,        //缺少有关配置文件(检查DBCfgEx.ini是否存在)
	}//ERROR_CODE

	//网关地址
	public struct GwAddrInfo
	{
		/// <summary>
		/// An array field fixes no length in the struct, so the MyType argument 50 is the only size
		/// attached to this array.
		/// </summary>
		[MyType(50)]
		public byte[]					szGwIP;			//网关IP
		public int						iPort;			//网关端口
	}//GwAddrInfo

	public struct GameStation_1
	{
		public byte						iVersion;		//游戏版本号
		public byte						iVersion2;		//游戏版本号
	}//GameStation_1

    /// <summary>
    /// Has the same fields as GameStation_7 except iKaiPaiMode. iShowNNType therefore comes
    /// straight after iActiveRewardVaul here, but four bytes later in GameStation_7.
    /// </summary>
    public struct GameStation_2
    {
        /// <summary>
        /// Holds a GAME_STATE value; the largest, GS_WAIT_NEXT, is 24, well inside a byte.
        /// </summary>
        public byte bStation;		//游戏状态
		public byte iVersion;		//游戏版本号
		public byte iVersion2;		//游戏版本号
		public byte iBeginTime;//开始时间
		public byte iThinkTime;//思考时间
		public byte iNtTime;//NT考虑时间
		public byte iShowCardTime;//亮牌时间
        public int  iActiveRewardVaul;
		public int iShowNNType;//用于效验是否可以显示牛牛
    }
    
    public struct GameStation_7
    {
        public byte bStation;		//游戏状态
		public byte iVersion;		//游戏版本号
		public byte iVersion2;		//游戏版本号
		public byte iBeginTime;//开始时间
		public byte iThinkTime;//思考时间
		public byte iNtTime;//NT考虑时间
		public byte iShowCardTime;//亮牌时间
        public int  iActiveRewardVaul;
        public int iKaiPaiMode;
		public int iShowNNType;//用于效验是否可以显示牛牛
    }

		
	public enum NiuCardTypes
	{ 
		ERROR_POINT = -1, 
		NO_POINT = 0, 
		/// <summary>
		/// Takes 1 by counting on from NO_POINT = 0, and each following member adds one, ending at
		/// BULL_WUXIAONIU = 14. These match the explicit numbers in Game_10900500, and inserting a
		/// member would shift every later value.
		/// </summary>
		BULL_ONE,
		BULL_TWO,
		BULL_THREE,
		BULL_FOUR,
		BULL_FIVE,
		BULL_SIX,
		BULL_SEVEN,
		BULL_EIGHT,
		BULL_NINE,
		BULL_BULL,
		BULL_WUHUANIU,//五花牛
		BULL_HULU,//葫芦牛
        BULL_SIZHA, //四炸
		BULL_WUXIAONIU,//五小牛
	};

	public enum GAME_STATE				//游戏状态
	{
		/// <summary>
		/// As the first member this takes 0, and GS_WAIT_ARGEE takes 1; the round states restart at
		/// 20.
		/// </summary>
		GS_WAIT_SETGAME		,			//等待设置游戏
		GS_WAIT_ARGEE		,			//等待玩家同意
		GS_XUANZHUANG = 20,
        /// <summary>
        /// Takes the implicit value 21, so GS_FAPAI, GS_BIPAI and GS_WAIT_NEXT become 22, 23 and
        /// 24.
        /// </summary>
        GS_XIAZHU,
		GS_FAPAI,//发牌
		GS_BIPAI,
		GS_WAIT_NEXT,
	}//GAME_STATE

	//优先抢庄
	public struct BeginUpgradeStruct
	{
		public int					iMoney;						//文件大小
		public int					iShowType;					//有牛牛的类型，一般为0或1
		
	}//BeginUpgradeStruct


	public  struct StrResultInfo
	{
		public int iMoney;//这个是代表一把下注多少....
		public int iDeskStation;//桌子号？要不要直接从uDeskStation提取撒
		public int iUserID;
	}

		//请求下注
	public struct NoteXiaZhuMsg
	{
		public int uNtStation;//玩家自己的位置
		public int iMaxXiaZhu;//所有发送给玩家的包切记全部都要四舍五入！不然得除100
		//特别是大于int型的
	}
	//下注返回消息
	public struct NoteXiaZhuRsp
	{
		public int uDeskStation;//玩家自己的位置
		public int iMoney;//这个是代表[代表一把下注多少]................
	}
/////////////////////////////////////////////////
//抢庄
	public struct NoteUserQiangNTMsg
	{
		public int NtMoneyLess;//居然是庄家乘以倍数uplimit的值！
	}
	//确定庄家
	public struct NoteNTMsg
	{
		public int iNtStation;
	}
	//抢庄返回消息
	public struct NoteUserQiangNTRsp
	{
		public int uDeskStation;//玩家自己的位置
		/// <summary>
		/// Zero means the seat did not grab the banker role, and every nonzero byte counts as a
		/// grab. Test against zero rather than against 1.
		/// </summary>
		public byte bIsQiang;//这个人是不是点了抢庄，0，不抢，非0抢庄。
	}
			

	/////////////////////////////////////////////牌

		//服务器发送玩家的牌
	public struct EZP_Game_GetMaxCardType
	{
		public int uDeskStation;			//玩家桌面位置
		public int iCardType;
	}
		//时钟信息
	public struct GameDeskUserMoney		
	{
		/// <summary>
		/// The MyType argument gives five for this long array. llBasePoint follows it, and the
		/// GameDeskUserMoney of Game_10900500 has no such field, so a payload of one type does not
		/// fit the other.
		/// </summary>
		[MyType(5)]
		public long[]		lUserCoins;			
        public long         llBasePoint;
	}; 

	// 刷新玩家信息
	public struct FlashUserInfo
	{
		public int					dwUserID;			//玩家ID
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

	/// <summary>
	/// ERROR is the only negative code and 0 is success; 1 to 4 are the other outcomes named beside
	/// them.
	/// </summary>
	public enum TASKDAILY_CUR_TASK_CODE
	{
		ASS_RES_TASKDAILY_CUR_TASK_CODE_ERROR = -1,//出错了
		ASS_RES_TASKDAILY_CUR_TASK_CODE_SUCC = 0,//成功了
		ASS_RES_TASKDAILY_CUR_TASK_CODE_NOGET = 1,//还没领取任务
		ASS_RES_TASKDAILY_CUR_TASK_CODE_NOTASK=2,//今天无任务
		ASS_RES_TASKDAILY_CUR_TASK_CODE_WAITAWARD = 3,//需要领取奖励
		ASS_RES_TASKDAILY_CUR_TASK_CODE_ALLCOMP = 4,//今天任务全部完成
	}



    //道具BuyGoods
    //定义购买道具的结构
	public struct TAG_PROP_BUY
	{
		public int dwUserID;   //玩家的userID

		public int nPropID; //道具ID

		public int iPropPayMoney;//支付了多少玩家身上分数

		public int nPropBuyCount;//购买道具的数量

        public int iPresentGold;

		public int nIPC;
	}

	/// <summary>
	/// Values are not in declaration order: USER_WATCH_SIT is 6 and comes before USER_DESK_AGREE at
	/// 5, and the in-game states jump to 0x14 and 0x15, that is 20 and 21. Match exact values
	/// rather than relying on list position.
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
	}

	public struct MSG_C_GET_VIP_PRIVILEGE_REQ
	{
		public int iUserID;
	}

	//MDM_GR_VIP 0x1000009    //VIP命令	
	public struct MSG_C_OPEN_VIP_GOLDSPREE_REQ
	{
		public int iUserID;
	}

	public struct MSG_C_OPEN_VIP_DIAMONDSPREE_REQ
	{
		public int iUserID;
	}

	public struct MSG_C_OPEN_VIP_RECIVESPREE_REQ
	{
		public int iUserID;
		public int iVipLevel;
	}

	public struct MSG_C_REFRASH_VIP_INFO_REQ
	{
		public int iUserID;
	}

    //获得游戏房间
	public struct MSG_GP_GETROOMList						//列表请求响应结构
	{
        public int iCount;
		/// <summary>
		/// Unlike the other arrays in the file, this one has no MyType argument, so iCount is the
		/// only count in the struct.
		/// </summary>
		public MSG_GP_SR_GetRoomStruct[] sItem;
	}; 

    public struct MSG_GP_SR_GetRoomStruct			//游戏房间列表
	{
		public UInt32		uKindID;							//游戏种类 ID
		public UInt32		uNameID;
		public UInt32		uSortID;							//排序号
	};

	//登陆失败
	public struct MSG_GP_R_Logon_Failed
	{
		public int iPwdErrChance;								//剩余密码错误次数
		[MyType(100)]
		public byte[] szErrReason;								//失败原因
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

	
	public struct MSG_GP_USER_REFLASH						//玩家初始化金币消息
	{
		public int dwUserID;									//用户的ID号
		public int dwMoney;										//用户身上的金币
		public int dwBank;                                       //用户银行的金币
		public int dwTreasure;                                   //用户的宝石数
		
        public int iExperience;                                  //玩家的经验				
        public int iExchangeBill;                                //玩家的话费	
		
        public int iLevel;                                       //等级	
        public int iMaxExpVal;                                   //下一等级要的提升的经验值	
        public int iVipLevel;                                    //比如是1就表示vip1列表	
        public int iVipFace;                                     //Vip新春版头像	 
        public int iVipAnimation;                                //Vip新春版表情	 
        public int iCurUseCarLevel;                              //等级名称	
	};

	//玩家排序时候的头像
	public struct MSG_GR_RS_RANKING
	{
		public UInt32 uUserID;									// 用户的ID号
		public int nRank;										// 名次
		public int nOtherValue;									// 附助数据
		public long nValue;										// 对应排序的数值
		[MyType(24)]
		public byte[] szNickName;								// 昵称
		[MyType(128)]
		public byte[] szSignature;								// 个性签名
		public int iSex;                                        // 0:女  非0：男
		public int iLevel;                                      // 玩家使用的车行等级
		public int iWalletMoney;                                // 钱包金币数量
	};

	// 魅力排行请求
	public struct MSG_GR_RC_RANKING_REQ
	{
		public int iAreaID;										// 区域ID， 如果是0xffffff（为总区域ID）
	}

	// 大喇叭广播
	public struct MSG_MAQ_MSG
	{
		public int iSortID;                                     //广播类型
		public int iShowType;                                   //顺序播还是插队播
		public int iMaqShowRange;                               // 播放范围，大厅还是所有房间
		public int iGameID;                                     //游戏ID==0代表在大厅或者系统消息播放
		public int iRoomID;                                     //房间ID
		[MyType(200)]
		public byte[] szMsgContent;                             //广播内容
		public int iMaqType;                                    //39信使频道  36系统公告 38活动公告
		[MyType(20)]
		public byte[] szUserName;                               //用户名字 
		public int iTalkShowStopTimes;                          //0还没播放过 1播放过一次 依次类推
		public int iAreaID;                                     //区域ID
	};

        //用户聊天信息
	public struct MSG_GR_RS_NormalTalk2
	{
		public int crColor;			    //聊天消息颜色
		/// <summary>
		/// A short is two bytes, so this length can be at most 32767, while the fields around it
		/// are four-byte ints.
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

	//玩家离开的时候发的包
    public struct MSG_GR_R_UserCut
    {
        public int dwUserID;    //玩家的ID
        public byte bDeskNO;//玩家位置信息
        public byte bDeskStation;//玩家位置信息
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
        /// This user id is unsigned, while most user ids in this file are int, so an id above
        /// int.MaxValue fits this field but not theirs.
        /// </summary>
        public UInt32		dwUserID;                      // 用户ID
        public int		dwPoint;                    // 用户积分
		public int		nExp;							// 经验值
        public int dwMoney;
        public byte		bWinCount;						// 赢局数目
		public byte		bLostCount;						// 输局数目
		public byte		bMidCount;						// 和局数目
		public byte		bCutCount;						// 逃局数目
		public int		iTaxCom;
        public int iState;
        public int iTaskIndex;
        public int iTaskAwardUnit;
        public int iPerformLevel;								//玩家机器人级别
        public int iPlayerPlayCnt;  //该玩家玩过的牌局数
	};

	public struct MSG_GR_R_UserAgree
	{
        public byte bDeskNO;//玩家位置信息
        public byte bDeskStation;//玩家位置信息
		public byte bAgreeGame;//玩家是否同意,非0同意
    };
	
	/// <summary>
	/// Here bDeskIndex and bDeskStation come right after dwUserID, and bLock follows them.
	/// Game_10900500's MSG_GR_R_UserSit puts bLock first, so under this explicit sequential layout
	/// the same bytes decode differently for the two types.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct MSG_GR_R_UserSit
	{
        //用户ID款
        public int dwUserID;
        //房间内桌号
        public byte bDeskIndex;		
        //房间内位置
        public byte bDeskStation;
        //桌子是否需要密码（这个已经 从ddz里沿用来的了，目前的状态是询问是否锁定
		public byte bLock;
        //桌子是否需要密码（这个已经 从ddz里沿用来的了，目前的状态是询问是否锁定
		public byte bUserState;
        //位置信息0是第一个位置
        public byte bIsDeskOwner;
	};

	//银行校验
	public struct MSG_GR_CheckMoney
	{
        public int  dwUserID;
        public int  dwCheckOut;						//0：取金币，非0：存金币
        public int  dwMoneyInBank;
        public int  dwMoneyInRoom;

	}; 

	public struct MSG_GR_S_CheckMoney
	{
        public UInt32 uCount;
        public int    UserID;
	};  

	/// <summary>
	/// Holds a one-byte desk number followed by a four-byte owner id. Keep this order, since
	/// sequential layout follows declaration order.
	/// </summary>
	public struct MSG_GR_DeskStation
	{
        public byte bDeskNo;									//桌号
        public UInt32 uOwnerUserID;								//桌主ID
	}; 

	//注销玩家
	public struct UnReadEmailNotify
	{
        public int iUnReadCount;									//玩家去重新登陆的原因标志
        public int iFlag;										//金钱不足标志
	}; 

	/// <summary>
	/// LayoutKind.Sequential is already the C# default for structs, so this attribute keeps the
	/// same field order that every other struct here gets.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
	public struct MSG_PROP_C_GETSAVED
	{
        public int dwUserID;//玩家的ID
	}; 

		//出售道具
	public struct MSG_PROP_SELL_PRO_REQ	//出售道具请求
	{
        public int iUserID;		//用户ID
        public int iProID;		//道具ID
	}; 

    public struct MSG_PROP_SELL_PRO_RSP	//出售道具相应
	{
        public int iUserID;		//用户ID
        public int iProID;		//道具ID
        public int iTotalSellMoney;//出售总价
        public int iSellCount;	//出售数量
	}; 
}//namespace Game_10901500
