/*
 * Declares, inside Define_100003300, the fixed-layout structures of a network protocol: a message
 * header, enums of main and assistant message IDs, status codes, and payload structs for rooms,
 * users, money, tasks, levels and props. The header has one field for a main ID and one for an
 * assistant ID, matching the two ID enums here. Byte and int array fields have no length in C#, so
 * the only count attached to each is its MyType argument. Several of these types also exist under
 * the same names in the global namespace, and which copy a file gets depends on where it is
 * declared and on its using directives.
 */
using System;
using UnityEngine;

/// <summary>
///  头文件相关部分移到到这里
/// </summary>

using System;
using UnityEngine;

namespace Define_100003300
{
    /// <summary>
    /// Six 4-byte unsigned fields make 24 bytes with no padding under sequential layout. UInt32 is
    /// the same type as the uint used by the global copy of this struct.
    /// </summary>
    public struct NetMessageHead
    {
        public UInt32 dwMessageSize;
        public UInt32 dwMainID;
        public UInt32 dwAssistantID;
        public UInt32 dwHandleCode;
        public UInt32 dwClientIP;
        public UInt32 dwCheck;

    };

    public struct AssistantHead
    {
        public uint uSize;
        public uint bDataType;
    }

    /// <summary>
    /// The main IDs 101 and 102 each stand for two names (MDM_GP_LIST and MDM_GR_USER_LIST,
    /// MDM_GP_REQURE_GAME_PARA and MDM_GR_USER_ACTION). Turning such a value back into a name
    /// cannot tell them apart, and Enum.ToString returns only one of them.
    /// </summary>
    public enum MAIN_MSG_TYPE : int
    {
        MDM_CONNECT = 1,
        MDM_GP_REQURE_GAME_PARA = 102,
        MDM_GP_LOGON = 100,
        MDM_GP_LIST = 101,
        MDM_GR_USER_LIST = 101,
        MDM_GR_USER_ACTION = 102,
        MDM_GR_TASKDAILY = 118,
        MDM_GR_LEVEL = 16777224,
        MDM_GR_ROOM = 103,
        MDM_GP_PLAYER_2_GM = 121,
        MDM_GM_GAME_FRAME = 150,
        MDM_GM_GAME_NOTIFY = 180,
        MDM_GR_PROP = 160,
        MDM_GP_USER_INFOR = 149,
        MDM_GP_MONEY = 16777218,
        MDM_GR_MONEY = 107,
        MDM_GP_USERREFLASH = 113,
        MDM_GP_PROP = 140,
        MDM_WEB_MAIN_ID = 300,
        MDM_GR_REWARD = 33554433,
        MDM_GR_SOCKET_CLOSE = 120,
        MDM_BSRV_GW_ADDR_LIST = 16777251,
        MDM_GR_PLAYMATE_MSG = 33554437,
        IPC_MAIN_GAMEBASEINFO = 8,
    }

    /// <summary>
    /// Values are reused freely: ASS_NET_TEST, ASS_GP_LOGON_BY_NAME, ASS_GP_LIST_KIND and several
    /// others are all 1, and 30 names three members. A bare assistant ID therefore does not pick
    /// out one member, and a switch cannot list two equal members as separate cases.
    /// </summary>
    public enum ASS_MSG_TYPE : int
    {
        ASS_NET_TEST = 1,
        ASS_GP_LOGON_BY_NAME = 1,
        ASS_GP_LOGON_SUCCESS = 5,
        ASS_GP_LOGON_ERROR = 6,
        ASS_GP_LOGON_REG = 11,
        ASS_GP_LIST_KIND = 1,
        ASS_GP_LIST_NAME = 2,
        ASS_GP_LIST_ROOM = 3,
        ASS_GP_LIST_COUNT = 4,
        ASS_GR_LOGON_BY_ID = 5,
        ASS_GR_LOGON_SUCCESS = 2,
        ASS_GR_LOGON_ERROR = 3,
        ASS_GR_SEND_FINISH = 4,
        ASS_GR_ONLINE_USER = 1,
        ASS_GR_NETCUT_USER = 2,
        ASS_GR_DESK_STATION = 3,
        ASS_GR_USER_COME = 5,
        ASS_GR_USER_LEFT = 6,
        ASS_GR_USER_CUT = 7,
        ASS_GR_USER_HIT_BEGIN = 10,
        ASS_GR_JOIN_QUEUE = 11,
        ASS_GR_QUIT_QUEUE = 12,
        ASS_GR_QUEUE_USER_SIT = 13,
        ASS_GR_NORMAL_TALK = 1,
        ASS_GR_USER_AGREE = 3,
        ASS_GR_GAME_BEGIN = 4,
        ASS_GR_GAME_END = 5,
        ASS_GR_USER_POINT = 6,
        ASS_GM_GAME_INFO = 1,
        ASS_GM_NORMAL_TALK = 4,
        ASS_GM_AGREE_GAME = 1,
        /// <summary>
        /// ASS_PROP shares 200 with this member.
        /// </summary>
        ASS_GM_SEND_ALL_CARD_AT_END = 200,
        ASS_GM_SEND_USERLOST_INFO = 201,
        ASS_GM_GAME_STATION = 2,
        ASS_UG_USER_SET = 50,
        ASS_GAME_BEGIN = 51,
        ASS_GAME_NOTE_QIANGZHUANG = 52,
        ASS_QIANGZHUANG_RSP = 53,
        ASS_RAND_ONE_NT = 54,
        ASS_SEND_BEGIN_XIAZHU = 55,
        ASS_XIAZHU_RSP = 56,
        ASS_SEND_CARD_MSG = 57,
        ASS_SEND_CARD_FINISH = 58,
        ASS_BIGIN_KAIPAI_MSG = 59,
        ASS_BIGIN_KAIPAI_RSP = 60,
        ASS_CONTINUE_END = 61,
        ASS_QUEDING_NT = 62,
        ASS_GETMAXTYPE_MSG = 71,
        ASS_REPLACE_OUT_CARD = 80,
        ASS_NO_CONTINUE_END = 85,
        ASS_NO_CALL_SCORE_END = 86,
        ASS_CUT_END = 87,
        ASS_SAFE_END = 88,
        ASS_TERMINATE_END = 89,
        ASS_AHEAD_END = 90,
        ASS_AUTO = 91,
        ASS_MESSAGE = 94,
        ASS_AI_STATION = 95,
        ASS_CHANGE_KAIPAI_MODE = 97,
        ASS_SHOW_CARD = 98,
        ASS_PROP = 200,
        ASS_GP_USER_SUGGESTION = 8,
        ASS_GR_USER_UP = 1,
        ASS_GR_USER_SIT = 2,
        ASS_GR_WATCH_UP = 3,
        ASS_GR_WATCH_SIT = 4,
        ASS_GR_USER_SIT_RESULT = 8,
        ASS_GR_USER_STATE = 23,
        ASS_GR_LEFT_DESKSTATION = 26,
        ASS_GR_ACTION_NEED_REQUEUE = 30,
        ASS_GR_NoMoneyTickRoom = 16,
        ASS_GR_NO_MONEY_NOTI_GAME = 17,
        ASS_GR_MoneyOverLimitTickRoom = 19,
        ASS_GP_USERREFLASH = 1,
        ASS_GR_CHECK_OUT = 2,
        ASS_GR_CHECK_IN = 3,
        ASS_GP_MONEY_TRANS_CONFIG = 20,
        ASS_GP_TRANS_MONEY = 21,
        ASS_GR_TASKDAILY_UPDATE = 1,
        ASS_GR_TASKDAILY_GET_CUR_TASK = 2,
        ASS_GR_TASKDAILY_RECV_NEW = 3,
        ASS_GR_TASKDAILY_GET_AWARD = 4,
        ASS_LEVEL_REQ = 1,
        ASS_LEVELLIST_RSP = 2,
        ASS_LEVELREWARD_RSP = 3,
        ASS_LEVELUPGRADELOG_RSP = 4,
        ASS_PROP_GETUSERPROP = 1,
        ASS_PROP_BUY = 3,
        ASS_PROP_BIG_BOARDCASE = 7,
        ASS_PROP_SMALL_BOARDCASE = 8,
        ASS_PROP_SUPER_BORDCAST = 10,
        ASS_UNREAD_EMAIL_NOTIFY = 16,
        ASS_WEB_USER_INFO_CHANGE = 17,
        ASS_WEB_EXCHANGE = 20,
        ASS_WEB_RECHARGE = 21,
        ASS_REWARD_CHEST_STRATEGY = 1,
        ASS_REWARD_CHEST = 2,
        ASS_HAPPY_REWARD = 3,
        ASS_PROP_OPEN_CHEST = 18,
        ASS_GR_ZSERVER_RELOG_KICK = 1,
        ASS_BSRV_GW_ADDR_LIST = 1,
        ASS_GR_VIP_GAME_SETTLE_CTRL_WIN = 203,
        ASS_GR_CHANGE_NICK = 1,
        ASS_GR_SEND_MONEY_NOTFIY = 30,
        ASS_GR_PHONE_GET_ROOM_INFO = 30,
    }

    /// <summary>
    /// Success is 1, not 0, and 0 is the unknown error, so testing for zero does not detect
    /// success. The codes leave gaps (23 to 29, 35 to 99, 103 to 800), so range checks must follow
    /// the listed values.
    /// </summary>
    public enum ERROR_CODE : int
    {
        ERR_GP_ERROR_UNKNOW = 0,
        ERR_GP_LOGON_SUCCESS = 1,
        ERR_GP_USER_NO_FIND = 2,
        ERR_GP_USER_PASS_ERROR = 3,
        ERR_GP_USER_VALIDATA = 4,
        ERR_GP_USER_IP_LIMITED = 5,
        ERR_GP_USER_EXIST = 6,
        ERR_GP_PASS_LIMITED = 7,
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

    /// <summary>
    /// Shares its name with the ASS_MSG_TYPE member spelled the same way. That member is scoped
    /// inside its enum, so the two never clash.
    /// </summary>
    public struct ASS_WEB_RECHARGE
    {
        public int iUserID;
        public int iTreasureChange;
    }

    public struct DL_GP_RoomListPeoCountStruct
    {
        public uint uID;
        public uint uOnLineCount;
        public uint uVirtualUser;
    }

    public struct EZP_Game_GetMaxCardType
    {
        public int uDeskStation;
        public int iCardType;
    }

    public struct FlashUserInfo
    {
        public int dwUserID;
    }

    /// <summary>
    /// Seven byte fields precede three ints. Under the runtime's default sequential alignment, one
    /// padding byte follows iShowCardTime, which puts iActiveRewardVaul at offset 8 and makes the
    /// total 20 bytes; a byte-packed layout gives 19.
    /// </summary>
    public struct GameStation_7
    {
        public byte bStation;
        public byte iVersion;
        public byte iVersion2;
        public byte iBeginTime;
        public byte iThinkTime;
        public byte iNtTime;
        public byte iShowCardTime;
        public int iActiveRewardVaul;
        public int iKaiPaiMode;
        public int iShowNNType;
    }

    /// <summary>
    /// szGwIP has no C# length; its MyType argument of 50 is the only size attached, and iPort
    /// follows it.
    /// </summary>
    public struct GwAddrInfo
    {
        [MyType(50)]
        public byte[] szGwIP;
        public int iPort;
    }

    /// <summary>
    /// szNick is tagged with 20 and arrShowID, an int array, with 10; the tags, not the
    /// declarations, carry these counts.
    /// </summary>
    public struct MSG_CHANGE_NICK
    {
        public uint uUserID;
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
        public uint uChangeStyle;
        public int iVipLevel;
    }

    /// <summary>
    /// Holds one nested MSG_GP_SR_GetRoomStruct rather than an array, so this struct carries a
    /// single item whatever value iCount has.
    /// </summary>
    public struct MSG_GP_GETROOMList
    {
        public int iCount;
        public MSG_GP_SR_GetRoomStruct sItem;
    }

    public struct MSG_GP_SR_GetRoomStruct
    {
        public uint uKindID;
        public uint uNameID;
        public uint uSortID;
    }

    public struct MSG_GP_USER_REFLASH
    {
        public int dwUserID;
        public int dwMoney;
        public int dwBank;
        public int dwTreasure;
        public int iExperience;
        public int iExchangeBill;
        public int iLevel;
        public int iMaxExpVal;
        public int iVipLevel;
        public int iVipFace;
        public int iVipAnimation;
        public int iCurUseCarLevel;
    }

    public struct MSG_GR_C_TaskDailyCurReq
    {
        public int iUserID;
    }

    public struct MSG_GR_C_TaskDailyGetAward
    {
        public int iTaskDailyID;
    }

    public struct MSG_GR_C_TaskDailyRecvNew
    {
        public int iTaskDailyID;
    }

    public struct MSG_GR_CheckMoney
    {
        public int dwUserID;
        public int dwCheckOut;
        public int dwMoneyInBank;
        public int dwMoneyInRoom;
    }

    /// <summary>
    /// With default alignment, three padding bytes follow bDeskNo, putting uOwnerUserID at offset 4
    /// in an 8-byte struct; byte packing gives offset 1 and 5 bytes.
    /// </summary>
    public struct MSG_GR_DeskStation
    {
        public byte bDeskNo;
        public uint uOwnerUserID;
    }

    /// <summary>
    /// The short iLength sits between ints, so default alignment adds two padding bytes after it.
    /// The fields then start at offsets 0, 4, 8, 12 and 16 for a size of 20, while packed they take
    /// 18 bytes.
    /// </summary>
    public struct MSG_GR_RS_NormalTalk2
    {
        public int crColor;
        public short iLength;
        public int dwSendID;
        public int dwTargetID;
        public int nDefaultIndex;
    }

    /// <summary>
    /// Embeds a whole UserInfoStruct value between uLessPoint and nVirtualUser, so the size of this
    /// struct depends on that type.
    /// </summary>
    public struct MSG_GR_R_LogonResult
    {
        public int dwGamePower;
        public int dwMasterPower;
        public int dwRoomRule;
        public int uLessPoint;
        public UserInfoStruct pUserInfoStruct;
        public int nVirtualUser;
        public int nPresentCoinNum;
        public uint uTaskAwardType;
        public uint uTaskAwardUnit;
    }

    public struct MSG_GR_R_UserCut
    {
        public int dwUserID;
        public byte bDeskNO;
        public byte bDeskStation;
    }

    public struct MSG_GR_R_UserLeft
    {
        public int dwUserID;
    }

    /// <summary>
    /// The four byte counters sit together at offsets 16 to 19, filling exactly one 4-byte slot, so
    /// default alignment adds no padding before iTaxCom.
    /// </summary>
    public struct MSG_GR_R_UserPoint
    {
        public uint dwUserID;
        public int dwPoint;
        public int nExp;
        public int dwMoney;
        public byte bWinCount;
        public byte bLostCount;
        public byte bMidCount;
        public byte bCutCount;
        public int iTaxCom;
        public int iState;
        public int iTaskIndex;
        public int iTaskAwardUnit;
        public int iPerformLevel;
        public int iPlayerPlayCnt;
    }

    /// <summary>
    /// The five byte fields after dwUserID fill offsets 4 to 8. Default alignment rounds the struct
    /// to 12 bytes; packing leaves 9.
    /// </summary>
    public struct MSG_GR_R_UserSit
    {
        public int dwUserID;
        public byte bLock;
        public byte bDeskIndex;
        public byte bDeskStation;
        public byte bUserState;
        public byte bIsDeskOwner;
    }

    public struct MSG_GR_SEND_MONEY_NOTFIY
    {
        public int iUserID;
        public int iSendAmount;
        public int iSendTimes;
        public int iTotalTimes;
    }

    public struct MSG_GR_S_CheckMoney
    {
        public uint uCount;
        public int UserID;
    }

    /// <summary>
    /// If long is aligned to 8 bytes, four padding bytes come before tmStartData, placing it at
    /// offset 16, and the size rounds up to 32; packed, the fields take 24 bytes.
    /// </summary>
    public struct MSG_GR_TaskUserRecord
    {
        public int TaskDailyID;
        public int iFinishCount;
        public int Status;
        public long tmStartData;
        public int iTaskTmLeft;
    }

    public struct MSG_GR_VipUserGameSettleCtrlWin
    {
        public int iUserID;
        public int iRoomID;
        public int iProctype;
        public int iVipChangeMoney;
    }

    public struct MSG_LEVEL_ITEM
    {
        public int iLevel;
        public int iMaxExpVal;
    }

    public struct MSG_MONEY_TRANS_CONFIG
    {
        public int iTransFlag;
        public int iTransMin;
        public int iTransTax;
    }

    /// <summary>
    /// Three byte arrays, tagged 61, 50 and 50, surround a uint. The global namespace declares a
    /// struct of this name with the same fields and tags.
    /// </summary>
    public struct MSG_TRANS_MONEY
    {
        [MyType(61)]
        public byte[] szDestName;
        public uint uMoney;
        [MyType(50)]
        public byte[] szMD5Pass;
        [MyType(50)]
        public byte[] szCertifyCode;
    }

    public struct MSG_TRANS_MONEY_RES
    {
        public int iUserID;
        public int iDestUserID;
        [MyType(61)]
        public byte[] szSrcName;
        [MyType(61)]
        public byte[] szDestName;
        public uint uMoney;
        public int iTranTax;
    }

    public struct MSG_WEB_EXCHANGE
    {
        public int iUserID;
        public int iCostExchangBill;
        public int iAddGold;
    }

    public struct Msg_LevelReq
    {
        public int iUserID;
    }

    public struct NoteNTMsg
    {
        public int iNtStation;
    }

    public struct StrResultInfo
    {
        public int iMoney;
        public int iDeskStation;
        public int iUserID;
    }

    public struct TAG_PROP_BUY
    {
        public int dwUserID;
        public int nPropID;
        public int iPropPayMoney;
        public int nPropBuyCount;
        public int iPresentGold;
        public int nIPC;
    }
}
