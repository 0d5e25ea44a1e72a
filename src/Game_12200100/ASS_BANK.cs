/*
 * Defines the numeric codes and small payload structs for the Game_12200100 code: bank, transfer
 * and purchase results, message sub-identifiers, login and sit-down error codes, car tiers and
 * game-state enums. The enums are meant to be compared against integers received from elsewhere.
 * Many values repeat within and across enums, so the meaning of a number depends on which enum the
 * surrounding code casts it to. The two login-error enums overlap but are not identical.
 */
namespace Game_12200100
{
    /// <summary>
    /// The values run 1 to 8 with no member for 0, so default(ASS_BANK_MSG) is an unnamed value.
    /// </summary>
    public enum ASS_BANK_MSG
    {
        IPC_SUB_CHECK_IN_MONEY = 1,
        IPC_SUB_CHECK_OUT_MONEY = 2,
        IPC_SUB_CHECKIN_ERROR = 3,
        IPC_SUB_CHECKIN_ERROR_PLAYING = 4,
        IPC_SUB_CHECKOUT_ERROR = 5,
        IPC_SUB_CHECKOUT_ERROR_PASSWORD = 6,
        IPC_SUB_ACCOUNT_IS_LOCK = 7,
        IPC_SUB_BANK_NO_MONEY = 8
    }

    /// <summary>
    /// Values 1, 2, 8 and 9 have no member. Casting one of them yields an unnamed value, and a
    /// switch over this enum falls to its default branch.
    /// </summary>
    public enum ASS_ERR_TRANS
    {
        ASS_ERR_TRANS_SUC = 0,
        ASS_ERR_TRANS_NO_DEST = 3,
        ASS_ERR_TRANS_WRONG_PWD = 4,
        ASS_ERR_TRANS_NOT_ENOUGH_MONEY = 5,
        ASS_ERR_TRANS_TOO_LESS = 6,
        ASS_ERR_TRANS_CLOSED = 7,
        ASS_BANK_ERR_TRANS_ACCOUNT_IS_LOCKED = 10,
        ASS_ERR_TRANS_CERTIFY_CODE_ERR = 11
    }

    /// <summary>
    /// The members are listed out of numeric order, for example 0x3d before 0x35.
    /// ASS_GM_GAME_STATION has the same value 2 as the member of the same name in ASS_GAME_TYPE.
    /// </summary>
    public enum ASS_GAME_MSG_TYPE
    {
        ASS_GM_GAME_STATION = 2,
        ASS_USER_NOTEINFO = 0x3d,
        ASS_GAMESTATE_UPDATE = 0x35,
        ASS_PLAYER_NOTE = 0x38,
        ASS_PLAYER_CONTINUE_NOTE = 0x39,
        ASS_PLAYER_CANCEL_NOTE = 0x3b,
        ASS_SUPPER_APPLY = 60,
        ASS_SECOND_PRIZE = 0x3e,
        ASS_GM_GAME_STATISTICS = 80
    }

    /// <summary>
    /// ASS_GR_LHDB_UserRewardMsg shares 1 with ASS_GM_AGREE_GAME, and ASS_GR_LHDB_UpdateReward
    /// shares 2 with ASS_GM_GAME_STATION. The pairs are indistinguishable once cast, and a switch
    /// cannot list both names as separate cases.
    /// </summary>
    public enum ASS_GAME_TYPE
    {
        ASS_GM_AGREE_GAME = 1,
        ASS_GM_GAME_STATION = 2,
        ASS_GAME_BEGIN = 0x33,
        ASS_Game_SetDataInfo = 0x34,
        ASS_GAME_AUTOCAOZUO = 0x35,
        ASS_Get_DataInfo = 0x36,
        ASS_Send_PlayInfo = 0x37,
        ASS_ClearStone_End = 0x38,
        ASS_SEND_RewardInfo = 0x39,
        ASS_GetReward_End = 0x3a,
        ASS_GR_LHDB_UserRewardMsg = 1,
        ASS_GR_LHDB_UpdateReward = 2,
        ASS_KeepState_Exit = 0x3b,
        ASS_USERMONEY_NOTENOUGH = 60,
        ASS_GAMEUPDATEINFO = 0x3d,
        ASS_CONTINUE_END = 0x3e
    }

    /// <summary>
    /// The values are implicit, 0 to 6, so NOTE_ERROR_NONE is 0 and doubles as
    /// default(ASS_MSG_ERROR_TYPE).
    /// </summary>
    public enum ASS_MSG_ERROR_TYPE
    {
        NOTE_ERROR_NONE,
        NOTE_ERROR_KIND,
        NOTE_ERROR_DESKSTATION,
        NOTE_ERROR_ACTIVE,
        NOTE_ERROR_NOTENOUNGH_MONEY,
        NOTE_ERROR_NOTELIMIT,
        NOTE_ERROR_UNKNOWN
    }

    /// <summary>
    /// Many members share values; for example, ASS_NET_TEST, IPC_SUB_HEART, IPC_SUB_JOIN and
    /// IPC_SUB_GAMEINFO are all 1. A switch cannot hold two case labels with the same constant, and
    /// ToString on a shared value yields only one of the names. Callers must compare against the
    /// member that fits the message context, not recover a member from the number.
    /// </summary>
    public enum ASS_MSG_TYPE
    {
        IPC_SUB_GAMEBASEINFO = 0,
        ASS_NET_TEST = 1,
        IPC_SUB_HEART = 1,
        IPC_SUB_JOIN = 1,
        IPC_SUB_GAMEINFO = 1,
        IPC_GM_NORMAL_TALK = 4,
        IPC_SUB_LEVEL_LIST = 1,
        IPC_SUB_LEVEL_REWARDLIST = 2,
        IPC_SUB_LEVEL_UPDATELEVEL = 3,
        IPC_SUB_LEVEL_RELATE_GRADELIST = 5,
        IPC_SUB_LEVEL_END = 6,
        ASS_LEVEL_REQ = 1,
        ASS_LEVELLIST_RSP = 2,
        ASS_LEVELREWARD_RSP = 3,
        ASS_LEVELUPGRADELOG_RSP = 4,
        ASS_LEVEL_RELATE_GRADE_RSP = 5,
        ASS_GR_UPDATELEVEL_MSG = 0xcd,
        ASS_WEB_RECHARGE = 0x15,
        ASS_WEB_EXCHANGE = 20,
        ASS_WEB_USER_INFO_CHANGE = 0x15,
        ASS_GP_MONEY_TRANS_CONFIG = 20,
        ASS_GP_TRANS_MONEY = 0x15,
        ASS_GR_RANK_GETTREASURE = 4,
        ASS_GP_MAQ_MSG_NOTIFY = 1,
        ASS_GR_ZSERVER_RELOG_KICK = 1,
        ASS_PROP_BUY = 3,
        ASS_GR_CHECK_OUT = 2,
        ASS_GR_CHECK_IN = 3,
        ASS_GP_LIST_ROOM = 3,
        IPC_SUB_USERINFOLIST = 0,
        ASS_GR_LOGON_BY_ID = 5,
        ASS_GR_LOGON_SUCCESS = 2,
        ASS_GR_LOGON_ERROR = 3,
        ASS_GR_SEND_FINISH = 4,
        ASS_GR_PHONE_GET_ROOM_INFO = 30,
        ASS_GR_PHONE_REFLASH_USER_INFO = 0x1f,
        ASS_GR_JOIN_QUEUE = 11,
        ASS_GR_USER_AGREE = 3,
        IPC_SUB_REINIT = 2,
        ASS_GR_GAME_BEGIN = 4,
        ASS_GR_GAME_END = 5,
        IPC_SUB_USERSIT_STATION = 10,
        IPC_SUB_BOSS_KEY = 11,
        ASS_GR_SUNSHINE_ACTIVE_REFREASH = 9,
        ASS_GR_SEND_MONEY_NOTFIY = 30,
        IPC_SUB_SEND_MONEY = 12,
        IPC_SUB_NO_MONEY_PALY_GAME = 0x11,
        ASS_GR_USER_POINT = 6,
        ASS_GR_BJL_VIRTUAL_DESK = 0x24,
        ASS_GM_NORMAL_TALK = 4,
        ASS_GR_VIP_GAME_SETTLE_CTRL_WIN = 0xcb,
        ASS_GR_ONLINE_USER = 1,
        ASS_GR_NETCUT_USER = 2,
        ASS_GR_DESK_STATION = 3,
        ASS_GR_USER_COME = 5,
        IPC_SUB_USERSTANDUP = 3,
        ASS_GR_USER_LEFT = 6,
        ASS_GR_USER_CUT = 7,
        IPC_SUB_USERDETAILINFO = 6,
        IPC_SUB_UPDATEUSERINFO = 7,
        IPC_SUB_USERSTANDUP_STATION = 9,
        ASS_GR_USER_SIT_RESULT = 8,
        IPC_SUB_USERSITDOWN = 2,
        ASS_GP_USERREFLASH = 1,
        ASS_GR_CHANGE_NICK = 1,
        ASS_GR_USER_STATE = 0x17,
        ASS_GR_USER_UP = 1,
        ASS_GR_USER_SIT = 2,
        ASS_GR_LEFT_DESKSTATION = 0x1a,
        ASS_GR_QUIT_QUEUE = 12,
        ASS_GR_QUEUE_USER_SIT = 13,
        ASS_GR_ACTION_NEED_REQUEUE = 30,
        ASS_GR_WATCH_UP = 3,
        ASS_GR_WATCH_SIT = 4,
        ASS_GR_NO_MONEY_NOTI_GAME = 0x11,
        ASS_GR_NoMoneyTickRoom = 0x10,
        ASS_GP_LOGON_BY_NAME = 1,
        MDM_GR_VIP = 0x1000009,
        ASS_GET_VIP_PRIVILEGE_LIST_RSP = 0x15,
        ASS_REFRASH_VIP_INFO_RSP = 0x13,
        ASS_GET_VIP_VIRTUAL_LIST_RSP = 0x11,
        ASS_OPEN_VIP_RECIVESPREE_REQ = 14,
        ASS_OPEN_VIP_RECIVESPREE_RSP = 15,
        ASS_OPEN_VIP_GOLDSPREE_REQ = 8,
        ASS_OPEN_VIP_GOLDSPREE_RSP = 9,
        ASS_OPEN_VIP_DIAMONDSPREE_REQ = 12,
        ASS_OPEN_VIP_DIAMONDSPREE_RSP = 13,
        ASS_GP_USER_SUGGESTION = 8,
        ASS_GP_LOGON_SUCCESS = 5,
        ASS_GP_LOGON_ERROR = 6,
        ASS_GP_LOGON_REG = 11,
        ASS_REFRASH_VIP_INFO_REQ = 0x12,
        ASS_GP_LIST_KIND = 1,
        ASS_GP_LIST_NAME = 2
    }

    /// <summary>
    /// This struct shares its name with the member ASS_MSG_TYPE.ASS_WEB_RECHARGE. The two do not
    /// clash because enum members are reached only through their enum type.
    /// </summary>
    public struct ASS_WEB_RECHARGE
    {
        public int iUserID;
        public int iTreasureChange;
    }

    /// <summary>
    /// Only 10, 20 and 80 are named, and any other result code casts to an unnamed value.
    /// </summary>
    public enum BuyPropResults
    {
        DTK_GP_PROP_BUY_ERROR = 10,
        DTK_GP_PROP_BUY_NOMONEY = 20,
        DTK_GP_PROP_BUY_SUCCEED = 80
    }

    /// <summary>
    /// The values group in threes by brand: BENZ 0–2, TREASURE 3–5, AUDI 6–8 and VOLKSWAGEN 9–11.
    /// CARD_MAX equals 12, the member count, so it can size an array indexed by these values. For
    /// example, 7 / 3 is 2, the AUDI group, and 7 % 3 is 1, its second tier.
    /// </summary>
    public enum CAR_TYPE
    {
        CARD_VOLKSWAGEN_1 = 9,
        CARD_VOLKSWAGEN_2 = 10,
        CARD_VOLKSWAGEN_3 = 11,
        CARD_BENZ_1 = 0,
        CARD_BENZ_2 = 1,
        CARD_BENZ_3 = 2,
        CARD_TREASURE_1 = 3,
        CARD_TREASURE_2 = 4,
        CARD_TREASURE_3 = 5,
        CARD_AUDI_1 = 6,
        CARD_AUDI_2 = 7,
        CARD_AUDI_3 = 8,
        CARD_MAX = 12
    }

    /// <summary>
    /// This enum shares values 0 to 0x16 and 100 to 0x66 with ERROR_CODE. It adds ERR_GP_PWD_EMPTY
    /// as 0x17, which ERROR_CODE does not name. Casting that value to ERROR_CODE yields an unnamed
    /// value.
    /// </summary>
    public enum ERR_FG_LOGON_Z_RESULTS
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
        ERR_GP_ACCOUNT_HAS_LOCK = 0x10,
        ERR_GP_UNLOCK_SUCCESS = 0x11,
        ERR_GP_NO_LOCK = 0x12,
        ERR_GP_CODE_DISMATCH = 0x13,
        ERR_GP_ACCOUNT_LOCKED = 0x14,
        ERR_GP_ERROR_DUOKAI = 0x15,
        ERR_GP_AREA_CANNOT_LOGON = 0x16,
        ERR_GP_PWD_EMPTY = 0x17,
        ERR_GP_USER_LOCKED_BY_PWD = 100,
        ERR_GP_PWD_ERR_WITH_CHANCE_CNT = 0x65,
        ERR_GP_TOO_MANY_USER_IN_ONE_COM = 0x66
    }

    /// <summary>
    /// Beyond the values shared with ERR_FG_LOGON_Z_RESULTS, this enum adds 30 to 0x22 and 0x321 to
    /// 0x325. Those values have no name in the other enum.
    /// </summary>
    public enum ERROR_CODE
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
        ERR_GP_ACCOUNT_HAS_LOCK = 0x10,
        ERR_GP_UNLOCK_SUCCESS = 0x11,
        ERR_GP_NO_LOCK = 0x12,
        ERR_GP_CODE_DISMATCH = 0x13,
        ERR_GP_ACCOUNT_LOCKED = 0x14,
        ERR_GP_ERROR_DUOKAI = 0x15,
        ERR_GP_AREA_CANNOT_LOGON = 0x16,
        ERR_GP_USER_NOT_EXIST = 30,
        ERR_GP_USER_OVERDATE = 0x1f,
        ERR_GP_DATABASE_FUNC_ERROR = 0x20,
        ERR_GP_DATABASE_RETURN_ERROR = 0x21,
        ERR_GP_LIST_BEGIN = 0x22,
        ERR_GP_USER_LOCKED_BY_PWD = 100,
        ERR_GP_PWD_ERR_WITH_CHANCE_CNT = 0x65,
        ERR_GP_TOO_MANY_USER_IN_ONE_COM = 0x66,
        ERR_GP_NOT_CONN_CENTER_SRV = 0x321,
        ERR_GP_DB_IN_PACEKT_ERR = 0x322,
        ERR_GP_DB_EXEC_SP_FAILED = 0x323,
        ERR_GP_DB_DIS_HANDLE_FAILED = 0x324,
        ERR_GP_DB_NOT_FIND_CONFIG_INFO = 0x325
    }

    /// <summary>
    /// The values run contiguously from 50 (Success) to 0x44 (68), which is 19 codes. Any value
    /// other than 50 in this range is a named non-success result.
    /// </summary>
    public enum ERR_GR_SIT_RESULTS
    {
        Success = 50,
        GameIsBegin = 0x33,
        HasPeople = 0x34,
        PassError = 0x35,
        SameIP = 0x36,
        HighNetCut = 0x37,
        LowerExp = 0x38,
        HigherExp = 0x39,
        NotWelcome = 0x3a,
        NotEnoughExp = 0x3b,
        CannotLeave = 60,
        NotThisPosition = 0x3d,
        GameIsEnd = 0x3e,
        LowerWalletMoney = 0x3f,
        JoinLoading = 0x40,
        SameIP3 = 0x41,
        SameIP4 = 0x42,
        NotWatch = 0x43,
        DeskIsFull = 0x44
    }

    public struct FlashUserInfo
    {
        public int dwUserID;
    }

    /// <summary>
    /// The values are implicit, 0 to 5. STATE_MAX is 5, one past the last real state, so it can
    /// bound loops or size arrays of states.
    /// </summary>
    public enum GAME_STATE
    {
        STATE_NONE,
        STATE_NOTE,
        STATE_OPENPRIZE,
        STATE_ACCONT,
        STATE_WAIT,
        STATE_MAX
    }

    /// <summary>
    /// GameState_Init is declared last with value 3, so default(GameState1) is GameState_FishQun,
    /// not GameState_Init.
    /// </summary>
    public enum GameState1
    {
        GameState_FishQun,
        GameState_FishZhen,
        GameState_Jiesuan,
        GameState_Init
    }
}
