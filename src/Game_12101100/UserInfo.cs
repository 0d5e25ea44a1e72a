/*
 * Main message codes, room and lobby message records and lobby logon error codes. The records are
 * flat sets of public fields, mostly Int32, and some carry byte or Int32 arrays tagged with a
 * count by MyTypeAttribute. Those arrays are null in a default instance until assigned. Two
 * records declare sequential layout with Pack = 1, which removes padding between fields.
 */
using System;
using System.Runtime.InteropServices;

namespace Game_12101100
{
    public enum MAIN_MSG_TYPE
    {
        /// <summary>
        /// Values run from 1 to 33554441, all within the range of the default int base type.
        /// </summary>
        MDM_BSRV_GW_ADDR_LIST = 16777251,
        MDM_CONNECT = 1,                        //连接 

        IPC_MAIN_QUEUE = 13,                    //队列有关网络协议
        IPC_MAIN_USERINFO = 10,
        IPC_MAIN_GAMEBASEINFO = 8,              //请求游戏基本信息
        IPC_MAIN_BANK = 17,
        IPC_MAIN_HEART = 7,                     //心跳包
        IPC_MAIN_LEVELMSG = 22,                 //等级消息

        /// <summary>
        /// Some names share a value: MDM_GP_LIST and MDM_GR_USER_LIST are both 101, and
        /// MDM_GP_REQURE_GAME_PARA and MDM_GR_USER_ACTION are both 102. Each pair compares equal
        /// and cannot supply two case labels in one switch.
        /// </summary>
        MDM_GP_REQURE_GAME_PARA = 102,          //刷新房间数据
        MDM_GP_LOGON = 100,                     //用户登录、注册
        MDM_GP_LIST = 101,                      //获取房间、游戏、会员资料

        MDM_GR_USER_LIST = 101,                 //客户注册、登录、退出
        MDM_GR_USER_ACTION = 102,               //游戏进入、站起、断开

        MDM_GP_RANK = 117,                      //财富排行

        MDM_GR_TASKDAILY = 118,                 //每日任务

        MDM_GR_LEVEL = 16777224,                //等级消息

        MDM_GR_ROOM = 103,
        MDM_GP_PLAYER_2_GM = 121,
        MDM_GM_GAME_FRAME = 150,                //游戏初始化

        MDM_GM_GAME_NOTIFY = 180,               //游戏的一些通知
        MDM_GR_PROP = 160,
        MDM_GP_USER_INFOR = 149,                //通知玩家状态
        MDM_GP_MONEY = 16777218,                //钱更新
        MDM_GR_MONEY = 107,

        //Z服务器转发
        MDM_GP_USERREFLASH = 113,
        MDM_GP_PROP = 140,


        MDM_WEB_MAIN_ID = 300,

        MDM_GR_VIP = 16777225,                  //VIP系统

        MDM_GP_MAQ_MSG = 16777220,              //滚动消息
        MDM_GR_PAO_DIAN = 33554441,         //扣服务费
        MDM_GR_SOCKET_CLOSE = 120,              //通知客户服务器已关闭

        MDM_GR_PLAYMATE_MSG = 33554437,         //发送邮件或则通知邮件已读
        MDM_GP_PHONE_SPECIAL = 16777267,        //手机登录特别通知
    }

    public struct MSG_GR_RC_RANKING_REQ
    {
        public int iAreaID;
    };


    public struct MSG_GR_R_UserSit
    {
        /// <summary>
        /// dwUserID is Int32 here, while MSG_GR_RS_RANKING and MSG_GR_R_UserPoint use UInt32 ids.
        /// An id above 2,147,483,647 turns negative when cast to this field.
        /// </summary>
        public Int32 dwUserID;
        public byte bLock;
        public byte bDeskIndex;
        public byte bDeskStation;
        public byte bUserState;
        public byte bIsDeskOwner;
    };

    public struct MSG_GR_RS_RANKING
    {
        public UInt32 uUserID;
        public Int32 nRank;
        public Int32 nOtherValue;
        /// <summary>
        /// nValue is the only Int64 field in the ranking entry. The other numbers are 32-bit.
        /// </summary>
        public Int64 nValue;
        /// <summary>
        /// szNickName and szSignature are null until assigned. Their attribute counts are 24 and
        /// 128 bytes.
        /// </summary>
        [MyTypeAttribute(24)]
        public byte[] szNickName;
        [MyTypeAttribute(128)]
        public byte[] szSignature;
        public Int32 iSex;
        public Int32 iLevel;
        public Int32 iWalletMoney;
    };

    public struct MSG_CHANGE_NICK
    {
        public UInt32 uUserID;
        [MyTypeAttribute(20)]
        public Byte[] szNick;
        public Int32 uMoney;
        public Int32 uBank;
        public Int32 dwExperience;
        public Int32 uLevel;

        public Byte byBoy;
        public Byte bChangeShow;
        /// <summary>
        /// arrShowID is an Int32 array with a count of 10. Like szNick, with its count of 20, it is
        /// null in a default instance.
        /// </summary>
        [MyTypeAttribute(10)]
        public Int32[] arrShowID;
        public UInt32 uChangeStyle;

        public Int32 iVipLevel;
    }

    public struct MSG_GR_R_UserAgree
    {
        public byte bDeskNO;
        public byte bDeskStation;
        public byte bAgreeGame;
    };

    public struct MSG_GR_R_UserPoint
    {
        /// <summary>
        /// Same fields in the same order as MSG_GR_R_UserPoint in Game_11301800, except that
        /// dwUserID is UInt32 here. The two are distinct types, so converting between them takes a
        /// field-by-field copy.
        /// </summary>
        public UInt32 dwUserID;		//用户 I D
        public Int32 dwPoint;			//用户积分
        public Int32 nExp;			//用户经验值
        public Int32 dwMoney;
        /// <summary>
        /// The four result counters are bytes, so each stops at 255.
        /// </summary>
        public Byte bWinCount;		//胜利盘数
        public Byte bLostCount;		//失败盘数
        public Byte bMidCount;		//和局盘数
        public Byte bCutCount;		//断线数目

        public Int32 iTaxCom;  // 服务费
        public Int32 iState;

        public Int32 iTaskIndex;  // 新手礼包任务值
        public Int32 iTaskAwardUnit;  // 新手礼包领奖次数

        public Int32 iPerformLevel;
        public Int32 iPlayerPlayCnt; // 更新玩家游玩局数
    };

    public struct MSG_GR_R_UserLeft
    {
        public Int32 dwUserID;
    };
    public struct MSG_GR_R_UserCut
    {
        public Int32 dwUserID;
        public byte bDeskNO;
        public byte bDeskStation;
    };  

    public struct MSG_GR_DeskStation
    {
        /// <summary>
        /// bDeskNo is a byte, which limits desk numbers to 0 to 255, while the owner id is a full
        /// UInt32.
        /// </summary>
        public byte bDeskNo;
        public UInt32 uOwnerUserID;
    };

    public struct MSG_GR_CheckMoney
    {
        public Int32 dwUserID;
        public Int32 dwCheckOut;//取出金额
        public Int32 dwMoneyInBank;
        public Int32 dwMoneyInRoom;
    }
    public struct MSG_GR_S_CheckMoney
    {
        public UInt32 uCount;
        public Int32 UserID;
    }

    public struct MSG_GP_SR_GetRoomStruct
    {
        public UInt32 uKindID;		/// 类型 I D 号码
        public UInt32 uNameID;		/// 名字 I D 号码
        public UInt32 uSortID;		// 排序等级
    };

    //更新玩家数据包
    public struct MSG_GP_USER_REFLASH
    {
        /// <summary>
        /// MSG_GP_USER_REFLASH and MSG_GR_S_PHONE_REFLASH_USER_INFO list the same twelve Int32
        /// fields in the same order, so one maps onto the other by a direct field copy.
        /// </summary>
        public Int32 dwUserID;
        public Int32 dwMoney;//玩家数据
        public Int32 dwBank;
        public Int32 dwTreasure;
        public Int32 iExperience; //经验值

        public Int32 iExchangeBill;

        public Int32 iLevel;
        public Int32 iMaxExpVal;
        public Int32 iVipLevel;
        public Int32 iVipFace;
        public Int32 iVipAnimation;

        public Int32 iCurUseCarLevel;

    }

    public struct MSG_GR_S_PHONE_REFLASH_USER_INFO
    {
        public Int32 dwUserID;
        public Int32 dwMoney;
        public Int32 dwBank;
        public Int32 dwTreasure;
        public Int32 iExperience;
        public Int32 iExchangeBill;
        public Int32 iLevel;
        public Int32 iMaxExpVal;
        public Int32 iVipLevel;
        public Int32 iVipFace;
        public Int32 iVipAnimation;
        public Int32 iCurUseCarLevel;
    }

    // vip游戏结算 ID - 206
    public struct MSG_GR_VipUserGameSettleCtrlWin
    {
        public Int32 iUserID;
        public Int32 iRoomID;
        public Int32 iProctype;
        public Int32 iVipChangeMoney;
    };

    /// <summary>
    /// 广播玩家升级消息
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct MSG_GR_UpdateLevel
    {
        /// <summary>
        /// Pack = 1 removes padding, but all seven fields are Int32, so the layout is the same
        /// either way: 28 bytes, with iVipAdd at offset 24.
        /// </summary>
        public Int32 iUserID;
        public Int32 iExpVal;

        public Int32 iUpgrade;

        public Int32 iMaxExpVal;
        public Int32 iExpValCount;
        public Int32 ilevelVal;

        public Int32 iVipAdd;		//vipjia成之后的经验值
    }


    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct MSG_GR_RS_NormalTalk2
    {
        /// <summary>
        /// With Pack = 1 the fields sit at offsets 0, 4, 6, 10 and 14, for 18 bytes in total. Under
        /// default packing dwSendID would move to offset 8 and the size to 20, so bytes read with
        /// this layout must have been written with the same packing.
        /// </summary>
        public Int32 crColor;
        /// <summary>
        /// iLength is Int16, so it cannot exceed 32767.
        /// </summary>
        public Int16 iLength;//长度
        public UInt32 dwSendID;
        public UInt32 dwTargetID;
        public Int32 nDefaultIndex;
    };

    public struct MSG_GR_GAME_BJL_VIRTUAL_DESK
    {
        public Int32 iVirtualDeskCount;//虚拟桌子数
        public Int32 iDeskPeopleCount;//每桌虚拟人数
    }

    public struct MSG_C_REFRASH_VIP_INFO_REQ
    {
        public Int32 iUserID;
    };

    public struct MSG_C_OPEN_VIP_GOLDSPREE_REQ
    {
        public Int32 iUserID;
    };

    public struct MSG_C_OPEN_VIP_DIAMONDSPREE_REQ
    {
        public Int32 iUserID;
    };

    public struct MSG_C_OPEN_VIP_RECIVESPREE_REQ
    {
        public Int32 iUserID;
        public Int32 iVipLevel;
    };

    /// <summary>
    /// This struct shares its name with the enum member ASS_MSG_TYPE.ASS_WEB_RECHARGE (21). The
    /// member is always reached through its enum type, so the two names do not clash.
    /// </summary>
    public struct ASS_WEB_RECHARGE
    {
        public Int32 iUserID;
        public Int32 iTreasureChange;
    };

    public struct FlashUserInfo
    {
        public Int32 dwUserID;
    };

    public struct MSG_GP_R_Logon_Failed
    {
        public Int32 iPwdErrChance;
        /// <summary>
        /// szErrReason has an attribute count of 100 bytes and is null until assigned.
        /// </summary>
        [MyTypeAttribute(100)]
        public byte[] szErrReason;
    };

    public struct MSG_LEVEL_ITEM
    {
        public Int32 iLevel;
        public Int32 iMaxExpVal; // 配置字段50

    };
    public struct MSG_LEVEL_RELATE_GRADE_ITEM
    {
        public Int32 iGradeID;
        public Int32 iMinLevel;
        public Int32 iMaxLevel;
        /// <summary>
        /// szGradeName has an attribute count of 31 bytes and is null in a default instance.
        /// </summary>
        [MyTypeAttribute(31)]
        public byte[] szGradeName;
    };

    /// <summary>
    /// 登陆错误码
    /// </summary>
    public enum ERROR_CODE
    {
        /// <summary>
        /// Values have gaps: 22 jumps to 30, 34 to 100, and 102 to 801. An unlisted number such as
        /// 25 still casts to ERROR_CODE, and Enum.IsDefined returns false for it.
        /// </summary>
        ERR_GP_ERROR_UNKNOW = 0,
        ERR_GP_LOGON_SUCCESS = 1,
        ERR_GP_USER_NO_FIND = 2,
        ERR_GP_USER_PASS_ERROR = 3,
        ERR_GP_USER_VALIDATA = 4,
        ERR_GP_USER_IP_LIMITED = 5,
        ERR_GP_USER_EXIST = 6,
        ERR_GP_PASS_LIMITED = 7,
        /// <summary>
        /// ERR_GP_IP_NO_ORDER is 8 here, but ERR_GR_IP_NO_ORDER in LOGIN_ERROR_TYPE is 6. A code
        /// from one enum cannot be read as the other.
        /// </summary>
        ERR_GP_IP_NO_ORDER = 8,
        ERR_GP_LIST_PART = 9,
        ERR_GP_LIST_FINISH = 10,
        ERR_GP_USER_LOGON = 11,
        ERR_GP_USERNICK_EXIST = 12,
        ERR_GP_USER_BAD = 13,
        ERR_GP_IP_FULL = 14,
        ERR_GP_LOCK_SUCCESS = 15,
        ERR_GP_ACCOUNT_HAS_LOCK = 16,
        ERR_GP_UNLOCK_SUCCESS = 17,
        ERR_GP_NO_LOCK = 18,
        ERR_GP_CODE_DISMATCH = 19,
        ERR_GP_ACCOUNT_LOCKED = 20,
        ERR_GP_ERROR_DUOKAI = 21,
        ERR_GP_AREA_CANNOT_LOGON = 22,
        ERR_GP_USER_NOT_EXIST = 30,
        ERR_GP_USER_OVERDATE = 31,
        ERR_GP_DATABASE_FUNC_ERROR = 32,
        ERR_GP_DATABASE_RETURN_ERROR = 33,
        ERR_GP_LIST_BEGIN = 34,
        ERR_GP_USER_LOCKED_BY_PWD = 100,
        ERR_GP_PWD_ERR_WITH_CHANCE_CNT = 101,
        ERR_GP_TOO_MANY_USER_IN_ONE_COM = 102,
        ERR_GP_NOT_CONN_CENTER_SRV = 801,
        ERR_GP_DB_IN_PACEKT_ERR = 802,
        ERR_GP_DB_EXEC_SP_FAILED = 803,
        ERR_GP_DB_DIS_HANDLE_FAILED = 804,
        ERR_GP_DB_NOT_FIND_CONFIG_INFO = 805,
    }
}
