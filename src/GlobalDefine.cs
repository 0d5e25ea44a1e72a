/// <summary>
/// Declares, in the global namespace, shared constants and message structs: main message IDs, enums
/// named for mahjong, a byte mask, direction, rotation and payment choices, user and server states,
/// and plain value records. Several names repeat types from Define_100003300, and in code declared
/// in the global namespace these copies win over ones brought in by using Define_100003300. This
/// MAIN_MSG_TYPE gives every name it shares with that copy the same value, adds IDs such as
/// MDM_GP_RANK and MDM_GR_VIP, and has no MDM_GR_REWARD or IPC_MAIN_GAMEBASEINFO. Here too, 101 and
/// 102 each stand for two names.
/// </summary>
public enum MAIN_MSG_TYPE : int
{
    MDM_BSRV_GW_ADDR_LIST = 16777251,
    MDM_CONNECT = 1,
    MDM_GP_REQURE_GAME_PARA = 102,
    MDM_GP_LOGON = 100,
    MDM_GP_LIST = 101,
    MDM_GR_USER_LIST = 101,
    MDM_GR_USER_ACTION = 102,
    MDM_GP_RANK = 117,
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
    MDM_GR_VIP = 16777225,
    MDM_GP_MAQ_MSG = 16777220,
    MDM_GR_SOCKET_CLOSE = 120,
    MDM_GR_PLAYMATE_MSG = 33554437,
    MDM_GR_PAO_DIAN = 33554441,
    MDM_GP_Buy_FuGuiDou = 16777235,
    MDM_GR_ACTIVE = 16777223,
    MDM_GP_GAME_NET_CUT_INFO = 16777266,
    MDM_GP_PHONE_SPECIAL = 16777267,
    MDM_GP_FAMILY_GROUP_MSG = 16777264,
}

public enum MJTypes : int
{
    手牌 = 0,
    拦牌 = 1,
    倒牌 = 2,
    出的牌 = 3,
    正在出的牌 = 4,
}

public enum MahJongColors : int
{
    万 = 0,
    饼 = 1,
    条 = 2,
    风 = 3,
    中发白 = 4,
}

public enum MOVEDIRECTION : int
{
    MOVE_LEFT = 0,
    MOVE_RIGHT = 1,
    NONE = 2,
}

/// <summary>
/// The two masks split a byte into its high and low four bits: for 53 (0x35), 53 &amp; UG_HUA_MASK
/// (240) gives 48 and 53 &amp; UG_VALUE_MASK (15) gives 5.
/// </summary>
public enum OPERATE_MASK : int
{
    UG_HUA_MASK = 240,
    UG_VALUE_MASK = 15,
}

public enum PAN_ROTATION_SPEED : int
{
    ROTATION_SPEED_UP = 0,
    ROTATION_SPEED_CONTANT = 1,
    ROTATION_SPEED_DOWN = 2,
    ROTATION__END = 3,
    ROTATION_NO = 4,
    ROTATION_BACK = 5,
    ROTATION_TO = 6,
}

public enum PAYBYWAY : int
{
    CardPay = 0,
    SMSPay = 1,
    FixedLinePay = 2,
    BRITETROCardPay = 3,
    ALIPAY = 4,
    YeePay = 9,
    WEIXIN = 17,
    APPSTOREPAY = 40,
}

public enum PasswordAccountType : int
{
    pay = 0,
    Bank = 1,
}

public enum ServerTypes : int
{
    B_SERVER = 1,
    Z_SERVER = 2,
    W_SERVER = 3,
    F_SERVER = 4,
}

/// <summary>
/// No member is 0, so a default-initialised Sex holds an unnamed value; the same holds for
/// ServerTypes and UserRelationType.
/// </summary>
public enum Sex : int
{
    Boy = 1,
    Girl = 2,
}

/// <summary>
/// Listing order and numbering differ (USER_WATCH_SIT 6 comes before USER_DESK_AGREE 5), and the
/// values jump from 6 to 20. Comparisons see only the numbers.
/// </summary>
public enum USER_STATE : int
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
}

public enum UserRelationType : int
{
    Stranger = 1,
    TempToFriend = 2,
    Friend = 3,
    Self = 4,
}

/// <summary>
/// Listed from High down, but Low is 0, so an unset WaterQuality field defaults to Low.
/// </summary>
public enum WaterQuality : int
{
    High = 2,
    Medium = 1,
    Low = 0,
}

public struct POINT
{
    public int x;
    public int y;
}

/// <summary>
/// Same six 32-bit fields in the same order as the Define_100003300 header, 24 bytes without
/// padding.
/// </summary>
public struct NetMessageHead
{
    public uint dwMessageSize;
    public uint dwMainID;
    public uint dwAssistantID;
    public uint dwHandleCode;
    public uint dwClientIP;
    public uint dwCheck;
}

public struct MSG_GP_SR_GetRoomStruct
{
    public uint uKindID;
    public uint uNameID;
    public uint uSortID;
}

public struct MSG_GR_CheckMoney
{
    public int dwUserID;
    public int dwCheckOut;
    public int dwMoneyInBank;
    public int dwMoneyInRoom;
}

public struct MSG_GR_GAME_BJL_VIRTUAL_DESK
{
    public int iVirtualDeskCount;
    public int iDeskPeopleCount;
}

public struct MSG_GR_RS_NormalTalk2
{
    public int crColor;
    public short iLength;
    public int dwSendID;
    public int dwTargetID;
    public int nDefaultIndex;
}

public struct MSG_GR_R_UserAgree
{
    public byte bDeskNO;
    public byte bDeskStation;
    public byte bAgreeGame;
}

public struct MSG_GR_S_CheckMoney
{
    public uint uCount;
    public int UserID;
}

public struct MSG_GR_UpdateLevel
{
    public int iUserID;
    public int iExpVal;
    public int iUpgrade;
    public int iMaxExpVal;
    public int iExpValCount;
    public int ilevelVal;
    public int iVipAdd;
}

/// <summary>
/// The content and name arrays carry their sizes only in their MyType tags, 200 and 20, among int
/// fields.
/// </summary>
public struct MSG_MAQ_MSG
{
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
}

public struct MSG_MONEY_TRANS_CONFIG
{
    public int iTransFlag;
    public int iTransMin;
    public int iTransTax;
}

public struct MSG_PaoDian_Config
{
    public int iEverySendTimes;
    public int iEverySendMoney;
    public int iTotalSendCount;
    public int iMoneyCondation;
    public int iLevelCondation;
}

public struct MSG_PaoDian_UserData
{
    public int iCurAwardMoney;
    public int iTotalAwardMoney;
    public int iCurCount;
    public int iCurLeftTimes;
}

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
