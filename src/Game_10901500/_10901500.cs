 
namespace Game_10901500
{
	//游戏信息
	public enum MAIN_MSG_TYPE
	{
		//用于登录网关通知大厅游戏服务器列表
		//连接中心服务器
		MDM_BSRV_GW_ADDR_LIST = 0x1000023,
		/// <summary>
		/// Its own comment points to NetMessageHead. The same numbers appear as the main IDs in
		/// Game_10900500.
		/// </summary>
		MDM_CONNECT = 1,//NetMessageHead

		MDM_GP_REQURE_GAME_PARA = 102,//请求游戏房间的服务器IP地址和端口

		MDM_GP_LOGON = 100, //登陆信息

		MDM_GP_LIST = 101,//游戏列表
		
		/// <summary>
		/// Same value as MDM_GP_LIST (101). The two can only be told apart by which server sent the
		/// packet.
		/// </summary>
		MDM_GR_USER_LIST = 101,//用户列表信息

		/// <summary>
		/// Same value as MDM_GP_REQURE_GAME_PARA (102).
		/// </summary>
		MDM_GR_USER_ACTION = 102,//玩家动作

		//Rank  排行榜命令
		MDM_GP_RANK = 117,//排行榜
		MDM_GR_TASKDAILY = 118,//日常任务命令
		MDM_GR_LEVEL = 0x1000008, //等级配置命令

		MDM_GR_ROOM = 103,//用户进出

		MDM_GP_PLAYER_2_GM = 121,	//大厅与游戏通信的消息号

		MDM_GM_GAME_FRAME = 150,//游戏动作帧命令

		MDM_GM_GAME_NOTIFY = 180,//游戏的一些动作提示类消息

		MDM_GR_PROP = 160,//道具

		//用户信息
		MDM_GP_USER_INFOR = 149,//dwUserData[0] 自己的ID dwUserData[1]请求类型 0 表示用户信息,1表示担保信息
		
		/// <summary>
		/// 0x1000002 needs the full 32-bit main ID.
		/// </summary>
		MDM_GP_MONEY					=0x1000002,		//刷新自己的钱
		
		MDM_GR_MONEY = 107,//没用的东西
		
		MDM_GP_USERREFLASH				= 113,			//用户基本资料刷新

		MDM_GP_PROP						= 140,			//道具命令

		MDM_WEB_MAIN_ID					= 300,			//web主消息ID

		//VIP命令	 
		MDM_GR_VIP						= 0x1000009,    //VIP命令	添加类型

		//跑马灯命令号
		MDM_GP_MAQ_MSG = 0x1000004,//跑马灯命令号

		/// <summary>
		/// 120 is the socket-closed notice, separate from MDM_GP_PLAYER_2_GM (121).
		/// </summary>
		MDM_GR_SOCKET_CLOSE = 120,//网络间断

		//玩家留言消息
		MDM_GR_PLAYMATE_MSG = 0x2000005,//玩家间留言
	};//MAIN_MSG_TYPE

	//辅助消息类型
	public enum ASS_MSG_TYPE
	{
		//连接信息
		ASS_NET_TEST		= 1,			//网络测试消息

        //大厅
        ASS_BSRV_GW_ADDR_LIST = 1,		//所有游戏的网关地址列表
		//登陆部分
		ASS_GP_LOGON_BY_NAME= 1,			//用户以帐号方式登陆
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
		/// Implicit value 11.
		/// </summary>
		ASS_GR_JOIN_QUEUE,			//加入队列
		ASS_GR_QUIT_QUEUE,			//离开队列
		/// <summary>
		/// Implicit value 13. Its comment repeats the one above, but the value is different.
		/// </summary>
		ASS_GR_QUEUE_USER_SIT,		//离开队列
		/// <summary>
		/// Numbering restarts at 1 after the implicit run, so these collide with the values above
		/// and are only meaningful under their own main ID.
		/// </summary>
		ASS_GR_USER_UP		= 1,//玩家离位
		ASS_GR_USER_SIT		= 2,//请求玩家坐下
		ASS_GR_WATCH_UP		= 3,//观看玩家离开
		ASS_GR_WATCH_SIT	= 4,//观看玩家坐下
		ASS_GR_USER_SIT_RESULT = 8,//玩家坐下命令执行结果
		
		ASS_GR_NORMAL_TALK	= 1,            //普通聊天信息
		ASS_GR_USER_AGREE	= 3,			//用户同意游戏(准备)
		ASS_GR_GAME_BEGIN	= 4,			//游戏开始
		ASS_GR_GAME_END		= 5,			//游戏结束
		ASS_GR_USER_POINT	= 6,			//用户的附加信息

		//游戏信息
		ASS_GM_GAME_INFO	= 1,				//游戏状态信息
		ASS_GM_NORMAL_TALK	= 4,				//游戏聊天消息
		/// <summary>
		/// Value 23, the same as in the other namespace's enum.
		/// </summary>
		ASS_GR_USER_STATE	= 23,
		ASS_GM_NORMAL_TALK_NEW = 301,			//游戏聊天消息(清空辅助结构) 
		
		ASS_GM_AGREE_GAME	= 1,				//游戏同步处理
		
		ASS_GM_SEND_ALL_CARD_AT_END = 200,		//游戏结束发送余牌
		ASS_GM_SEND_USERLOST_INFO= 201,			//发送掉线玩家信息

		//数据包处理定义
		ASS_GM_GAME_STATION	= 2,//游戏状态
		//发包
		ASS_UG_USER_SET		= 50,//用户设置
		
		//游戏开始
		ASS_GAME_BEGIN		= 51,//游戏开始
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

		/// <summary>
		/// 30, the same number as ASS_GR_PHONE_GET_ROOM_INFO in this enum.
		/// </summary>
		ASS_GR_ACTION_NEED_REQUEUE = 30,//玩家因某些原因需要重新排队

		ASS_SHOW_CARD		= 98,	//不是去发包的通知玩家们当前的亮牌情况

		ASS_PROP			= 200,	//道具消息
		/// <summary>
		/// 16, which equals ASS_UNREAD_EMAIL_NOTIFY and ASS_GET_VIP_VIRTUAL_LIST_REQ. Only the main
		/// ID separates them.
		/// </summary>
		ASS_GR_NoMoneyTickRoom	= 16, //钱太少提出玩家
		ASS_GR_NO_MONEY_NOTI_GAME = 17 ,//玩家钱不够

		//////////////////////////////////////////////////////////////////////////
		ASS_GP_USER_SUGGESTION	= 8,//游戏部分
		ASS_GR_LEFT_DESKSTATION = 26,//清除桌上玩家数据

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

		ASS_UNREAD_EMAIL_NOTIFY = 16,//有未读邮件通知

		ASS_WEB_USER_INFO_CHANGE = 17,//玩家信息改变命令号

		ASS_WEB_EXCHANGE			= 20,//兑换现金

		ASS_WEB_RECHARGE			= 21,//话费充值

		ASS_GR_RANK_GETTREASURE			= 4,//排行榜领取金币的命令字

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
        ASS_GP_MAQ_MSG_NOTIFY = 1,         //跑码灯

		//系统类
		ASS_GR_ZSERVER_RELOG_KICK = 1,		//Zserver重启剔人

		//VIPz增加类	
		ASS_GR_VIP_GAME_SETTLE_CTRL_WIN = 203,	//客户端手动控制输赢

		/// <summary>
		/// 1, which is shared with many other assistant IDs in this enum.
		/// </summary>
		ASS_GR_CHANGE_NICK = 1,			//修改昵称

		ASS_GR_PHONE_GET_ROOM_INFO	= 30,//手机获得房间信息

		ASS_GM_GAME_OTHER_USER_COINS= 3	,	//游戏开始之前发送所有未坐下的玩家的金币信息

		
	};//ASS_MSG_TYPE

	//网页消息
	public struct ASS_WEB_RECHARGE
	{
        /// <summary>
        /// This struct has the same name as the enum member ASS_WEB_RECHARGE (21). The two are
        /// unrelated types.
        /// </summary>
        public int iUserID;//玩家ID
        /// <summary>
        /// Read as the charged price, not as a balance.
        /// </summary>
        public int iTreasureChange;//计费价格
	};

}//namespace Game_10901500
