using System;

//本文件定义的结构是有 MSG_GP  游戏大厅发送的结构
namespace Game_10900500
{
    //游戏信息
    public enum MAIN_MSG_TYPE
    {
        //用于登录网关通知所有游戏服务器
        MDM_BSRV_GW_ADDR_LIST = 0x1000023,
        /// <summary>
        /// Main IDs here share one number space across the lobby (GP) and room (GR) servers. The
        /// same number can mean different things depending on which connection the packet arrived
        /// on.
        /// </summary>
        MDM_CONNECT = 1,

        //游戏配置信息
        MDM_GP_REQURE_GAME_PARA = 102,//请求游戏房间的服务器IP地址和端口

        MDM_GP_LOGON = 100,              //登陆信息
        MDM_GP_LIST = 101,               //游戏列表
        //游戏端口与网关的协议定义
        MDM_GR_USER_LIST = 101,//用户列表信息
        /// <summary>
        /// Same value as MDM_GP_REQURE_GAME_PARA (102). Keep the two apart by which server sent the
        /// packet, not by the number.
        /// </summary>
        MDM_GR_USER_ACTION = 102,//玩家动作1

        //Rank  排行榜命令
        MDM_GP_RANK = 117,//排行榜
        MDM_GR_TASKDAILY = 118,//日常任务命令
        /// <summary>
        /// IDs such as 0x1000008 do not fit in 16 bits. Any code that stores a main ID must keep
        /// the full 32-bit width.
        /// </summary>
        MDM_GR_LEVEL = 0x1000008, //等级配置命令

        MDM_GR_ROOM = 103,//用户进出
        MDM_GP_PLAYER_2_GM = 121,	//大厅与游戏通信的消息号
        MDM_GM_GAME_FRAME = 150,//游戏动作帧命令
        MDM_GM_GAME_NOTIFY = 180,//游戏的一些动作提示类消息
        MDM_GR_PROP = 160,//道具

        //用户信息
        MDM_GP_USER_INFOR = 149,//dwUserData[0] 自己的ID	dwUserData[1] 请求类型 0 表示用户信息,1表示担保信息

        //用户金币
        MDM_GP_MONEY = 0x1000002,//用户金币

        MDM_GR_MONEY = 107,//用户金币

        MDM_GP_USERREFLASH = 113,//刷新自己的信息

        MDM_GP_PROP = 140,//道具命令

        /// <summary>
        /// web主消息ID
        /// </summary>
        MDM_WEB_MAIN_ID = 300,   

        //VIP命令
        MDM_GR_VIP = 0x1000009,    

        //跑马灯命令号
        MDM_GP_MAQ_MSG = 0x1000004, //跑马灯命令号

        //关闭
        MDM_GR_SOCKET_CLOSE = 120, //网络间断

        //玩家留言消息
        MDM_GR_PLAYMATE_MSG = 0x2000005,//玩家间留言
    };

    /// <summary>
    /// Six UInt32 fields give a 24-byte header. The field order is the order on the wire, so do not
    /// reorder or insert fields.
    /// </summary>
    public struct NetMessageHead
    {
        /// <summary>
        /// Read as an unsigned 32-bit length.
        /// </summary>
        public UInt32 dwMessageSize;						//消息长度
        public UInt32 dwMainID;                             //处理主码
        public UInt32 dwAssistantID;                        //辅助处理码
        public UInt32 dwHandleCode;                         //数据包处理代码
        public UInt32 dwClientIP;
        public UInt32 dwCheck;								//校验字段
    };



    /*
	 * 网关内定义
	 */

    //MDM_GP_LOGON  登陆信息
    public enum ERROR_CODE
    {
        /// <summary>
        /// Values here are implicit from 0, so ERR_GP_AREA_CANNOT_LOGON is 22. Inserting a member
        /// above it shifts every later implicit code.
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
        ERR_GP_AREA_CANNOT_LOGON,                    //区域非法
        /// <summary>
        /// From here on the values are fixed explicitly. This leaves 23 to 29, 35 to 99 and 103 to
        /// 800 unused.
        /// </summary>
        ERR_GP_USER_NOT_EXIST = 30,					 //用户不存在
        ERR_GP_USER_OVERDATE = 31,					 //用户过期
        ERR_GP_DATABASE_FUNC_ERROR = 32,			 //数据库操作失败
        ERR_GP_DATABASE_RETURN_ERROR = 33,			 //数据库结果集失败
        ERR_GP_LIST_BEGIN = 34,					 //开始发送房间列表

        ERR_GP_USER_LOCKED_BY_PWD = 100,			 //由于密码错误次数用户被限制，不能登陆此游戏
        ERR_GP_PWD_ERR_WITH_CHANCE_CNT = 101,		 //检查密码错误次数，多次错误将锁定账户
        ERR_GP_TOO_MANY_USER_IN_ONE_COM = 102,		 //同一台电脑最多只能登录5个角色

        ERR_GP_NOT_CONN_CENTER_SRV = 801,			 //未连接到中心服务器
        ERR_GP_DB_IN_PACEKT_ERR = 802,				 //数据库导入数据出错
        ERR_GP_DB_EXEC_SP_FAILED = 803,				//数据库执行查询失败
        ERR_GP_DB_DIS_HANDLE_FAILED = 804,			 //数据库查询数据错误
        ERR_GP_DB_NOT_FIND_CONFIG_INFO = 805,		 //缺少有关配置文件(检查DBCfgEx.ini是否存在)
    };
}
