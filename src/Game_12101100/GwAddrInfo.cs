
/*
 * Sub-codes for gateway, IPC, logon, room, bank, game, VIP, level, ranking, prop and web messages
 * are gathered in one int enum. A gateway address record holds a 50-entry IP byte array and a
 * port. Many names share a value, for example 1, 2 or 3, so a value of this enum cannot show which
 * of those names was meant. Members are not in value order, but only the explicit numbers set the
 * values, so moving lines around changes nothing.
 */
namespace Game_12101100
{
    public enum ASS_MSG_TYPE
    {
        /// <summary>
        /// Names with the same number are the same enum value: ASS_BSRV_GW_ADDR_LIST ==
        /// ASS_NET_TEST is true. ToString on the value 1 may return any of the names set to 1.
        /// </summary>
        ASS_BSRV_GW_ADDR_LIST =1,
        ASS_NET_TEST  = 1,

        ASS_GP_MAQ_MSG_NOTIFY = 1,

        //////ZSERVER_LOGIC
        IPC_SUB_GAMEBASEINFO = 0, //请求游戏基本信息(系统设置)

        /// <summary>
        /// A switch on ASS_MSG_TYPE cannot hold two case labels with the same value. IPC_SUB_REINIT
        /// and ASS_GM_GAME_STATION are both 2, so they cannot appear as separate cases in one
        /// switch.
        /// </summary>
        IPC_SUB_REINIT = 2,//重新初始化（以前是关服务器）

        //USERINFO
        IPC_SUB_USERINFOLIST = 0, //请求用户信息列表
        IPC_SUB_USERSITDOWN = 2,
        IPC_SUB_USERSTANDUP = 3,
        IPC_SUB_USERDETAILINFO = 6,
        IPC_SUB_UPDATEUSERINFO = 7,

        IPC_SUB_USERSTANDUP_STATION = 9,
        IPC_SUB_USERSIT_STATION = 10,
        IPC_SUB_BOSS_KEY = 11,
        IPC_SUB_SEND_MONEY = 12,
        IPC_SUB_NO_MONEY_PALY_GAME = 17,

        IPC_SUB_HEART = 1,
        ASS_GR_ZSERVER_RELOG_KICK = 1,

        //QUEUE
        IPC_SUB_JOIN = 1,

        //GPLOGON
        ASS_GP_LOGON_BY_NAME = 1, //请求以账户名登陆

        ASS_GP_LOGON_SUCCESS = 5,   //登陆成功
        ASS_GP_LOGON_ERROR = 6,     //登陆失败
        ASS_GP_LOGON_REG = 11, //一号通登陆

        ASS_GP_LIST_KIND = 1,
        ASS_GP_LIST_NAME = 2,

        ASS_GR_USER_UP = 1,			//用户进入桌子
        ASS_GR_USER_SIT = 2,		//用户坐下
        ASS_GR_WATCH_UP = 3,
        ASS_GR_WATCH_SIT = 4,

        ASS_GR_USER_SIT_RESULT = 8,	//用户坐下结果

        ASS_GR_USER_STATE = 23,		//用户状态
        ASS_GR_LEFT_DESKSTATION = 26,	//离开桌子

        ASS_GR_ACTION_NEED_REQUEUE = 30,
        /// <summary>
        /// This 16 follows a 30 in the listing. Value order and listing order are unrelated here.
        /// </summary>
        ASS_GR_NoMoneyTickRoom = 16,                // 没钱被踢出玩家
        ASS_GR_NO_MONEY_NOTI_GAME = 17,             // 没钱被踢出游戏

        IPC_SUB_GAMEINFO = 1,
        IPC_GM_NORMAL_TALK = 4,

        IPC_SUB_LEVEL_LIST = 1,//请求用户等级
        IPC_SUB_LEVEL_REWARDLIST = 2,//请求等级奖励 
        IPC_SUB_LEVEL_UPDATELEVEL = 3,//请求更新等级 

        //AllMsgMagager
        IPC_SUB_MAQ_MSG_NOTIFY = 1,

        ASS_GR_CHECK_OUT = 2, //提取金币
        ASS_GR_CHECK_IN = 3,  //存入金币

        ASS_GP_MONEY_TRANS_CONFIG = 20, //局外投币配置
        ASS_GP_TRANS_MONEY = 21, //游戏内投币

        //游戏通信(ZhaJinHua)
        ASS_GM_GAME_STATION = 2, //微软接口

        /// <summary>
        /// These game codes lie between 56 and 77 and do not repeat among themselves, so within
        /// this group a value maps to a single name.
        /// </summary>
        ASS_PLAYER_ASK = 56,
        ASS_PLAYER_ASK_64 = 76,
        ASS_GAMEINFO = 57,
        ASS_GAMEINFO_1 = 67,
        ASS_GAMEINFO_1_2 = 77,
        ASS_GUESSCARDCOLOR = 62,
        ASS_GUESSCARDCOLOR_ERROR = 63,
        ASS_UPDATE_POOL = 60,
        ASS_ACCOUNT_REQ = 59,
        ASS_STOPAUTO = 65,
        ASS_PLAYER_LEFT = 66, // 玩家离开
        ASS_USER_CARD_LIST = 74, //玩家投注 - 子游戏投注界面 /用于客户端调用
        ASS_USER_WIN_LOTTERY = 75, //玩家抢中大奖

        /// <summary>
        /// ASS_GM_GAME_INFO and ASS_GM_AGREE_GAME are both 1, and so equal to every other member
        /// set to 1.
        /// </summary>
        ASS_GM_GAME_INFO = 1, //请求玩家进入（维护一个玩家双向对应数据结构）
        ASS_GM_AGREE_GAME = 1, //用户选择游戏座位

        ///////用户属性信息///////////////
        ASS_GP_USERREFLASH = 1,// 通知用户属性改变

        /////////////////////vip//////////////////////
        ASS_OPEN_VIP_GOLDSPREE_REQ = 8,
        ASS_OPEN_VIP_GOLDSPREE_RSP = 9,
        ASS_OPEN_VIP_DIAMONDSPREE_REQ = 12,
        ASS_OPEN_VIP_DIAMONDSPREE_RSP = 13,
        ASS_OPEN_VIP_RECIVESPREE_REQ = 14,
        ASS_OPEN_VIP_RECIVESPREE_RSP = 15,
        ASS_GET_VIP_VIRTUAL_LIST_REQ = 16,
        ASS_GET_VIP_VIRTUAL_LIST_RSP = 17,
        ASS_REFRASH_VIP_INFO_REQ = 18,
        ASS_REFRASH_VIP_INFO_RSP = 19,
        ASS_GET_VIP_PRIVILEGE_LIST_REQ = 20,
        ASS_GET_VIP_PRIVILEGE_LIST_RSP = 21,

        ///////角色等级///////////////
        ASS_LEVEL_REQ = 1, //请求
        ASS_LEVELLIST_RSP = 2, //请求等级列表
        ASS_LEVELREWARD_RSP = 3, //请求等级奖励
        ASS_LEVELUPGRADELOG_RSP = 4, //请求等级升级信息
        ASS_LEVEL_RELATE_GRADE_RSP = 5, //请求等级关联称号列表

        /////////////////////游戏建议////////
        ASS_GP_USER_SUGGESTION = 8, //服务器发送

        //排行榜
        ASS_GP_LIST_ROOM = 3,           // 请求房间列表
        ASS_GR_LOGON_BY_ID = 5,         // 以ID登陆房间
        ASS_GR_RANK_GETTREASURE = 4, //请求财富排行榜

        /////////////////////////玩家拥有物品////////////////
        ASS_PROP_GETUSERPROP = 1,
        ASS_PROP_BUY = 3,

        ASS_PROP_BIG_BOARDCASE = 7,//大喇叭
        ASS_PROP_SMALL_BOARDCASE = 8,//小喇叭
        ASS_PROP_SUPER_BORDCAST = 10,//超端

        ASS_UNREAD_EMAIL_NOTIFY = 16, //玩家

        ASS_WEB_USER_INFO_CHANGE = 17, //web
        ASS_WEB_EXCHANGE = 20, //Web兑换请求
        ASS_WEB_RECHARGE = 21,  //Web充值请求

        ////手Q请求房间消息
        ASS_GR_PHONE_GET_ROOM_INFO = 30,

        ////通知手Q改变用户资料
        ASS_GR_PHONE_REFLASH_USER_INFO = 31,

        //VIP充值结算
        ASS_GR_VIP_GAME_SETTLE_CTRL_WIN = 203,

        /// <summary>
        /// From here the room codes restart at small numbers and overlap earlier members.
        /// ASS_GR_ONLINE_USER is 1, ASS_GR_USER_AGREE is 3 like ASS_GR_CHECK_IN, and
        /// ASS_GR_USER_POINT is 6 like ASS_GR_USER_LEFT.
        /// </summary>
        ASS_GR_ONLINE_USER = 1,
        ASS_GR_NETCUT_USER = 2,
        ASS_GR_DESK_STATION = 3,
        ASS_GR_USER_COME = 5,
        ASS_GR_USER_LEFT = 6,
        ASS_GR_USER_CUT = 7,
        ASS_GR_USER_HIT_BEGIN = 10,
        ASS_GR_CHANGE_NICK = 1,
        ASS_GR_LOGON_SUCCESS = 2,
        ASS_GR_LOGON_ERROR = 3,
        ASS_GR_SEND_FINISH = 4,
        ASS_GR_JOIN_QUEUE = 11,
        ASS_GR_QUIT_QUEUE = 12,
        ASS_GR_QUEUE_USER_SIT = 13,
        ASS_GR_USER_AGREE = 3,
        ASS_GR_GAME_BEGIN = 4,
        ASS_GR_GAME_END = 5,
        ASS_GR_USER_POINT = 6,
        ASS_GR_SUNSHINE_ACTIVE_REFREASH = 9,
        ASS_GR_SEND_MONEY_NOTFIY = 30,
        ASS_GR_BJL_VIRTUAL_DESK = 36,
        ASS_GM_NORMAL_TALK = 4,
        /// <summary>
        /// The largest value in the enum is 205. An unlisted int such as 204 still converts to
        /// ASS_MSG_TYPE by cast, and Enum.IsDefined returns false for it.
        /// </summary>
        ASS_GR_UPDATELEVEL_MSG = 205,
    }

    //网关类型
    public struct GwAddrInfo
    {
        /// <summary>
        /// 网关IP
        /// </summary>
        [MyTypeAttribute(50)]
        public byte[] szGwIP;

        /// <summary>
        /// 网关端口
        /// </summary>
        public int iPort;
    }
}
