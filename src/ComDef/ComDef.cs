/*
 * Wire-level constants for the hall's networking: message kinds, server entity numbers, message
 * ids, game-platform sub-types and game front-end ids. E_MSG_ID is built from the other enums, so
 * a game platform id splits back into its parts by arithmetic: id / 100 gives the front end and id
 * % 100 the GameToPlatformType member. Many E_MSG_ID names are aliases of one number. Only the
 * value reaches the wire, so whichever alias a caller picks sends the same id.
 */
namespace ComDef
{
    /// <summary>
    /// CMsgHead.m_sMsgType.
    /// </summary>
    public enum E_MSG_TYPE
    {
        /// <summary>
        /// Values start at 1, so a zeroed head's m_sMsgType matches none of them.
        /// </summary>
        Request = 1,
        Response = 2,
        Notify = 3,
    }

    /// <summary>
    /// Server entities (CMsgHead.m_bDstFE/m_bSrcFE). Hall entities stay below the game front ends (GameTypeID, 101 and up),
    /// so that NetController routes their replies to the hall.
    /// </summary>
    public enum E_EntityFE
    {
        /// <summary>
        /// FE_CLIENT through FE_TALK_SERVER run 1 to 7, and the decade of each server's message ids
        /// below follows them as 1000 + (FE − 1) × 10: FE_MARKETSVR 4 gives the 1030 block and
        /// FE_TALK_SERVER 7 the 1060 block.
        /// </summary>
        FE_CLIENT = 1,
        FE_OPENLOGIN_SERVER = 2,
        FE_USERDB = 3,
        FE_MARKETSVR = 4,
        FE_FRIEND_SERVER = 5,
        FE_BROADCAST_SVR = 6,
        FE_TALK_SERVER = 7,
        /// <summary>
        /// Has the same number as GameTypeID.Game_40000108 and as the front end in the 10100-based
        /// ids below.
        /// </summary>
        FE_FISH_YAOQIANSHU = 101,
    }

    /// <summary>
    /// Message ids. A request, its reply and the name NetController.HandleData tests share one id (CMsgFactory is keyed by it).
    /// Game platform messages are gameFE * 100 + sub-type; their sub-types (below 100) equal GameToPlatformType.
    /// </summary>
    public enum E_MSG_ID
    {
        /// <summary>
        /// Zero is reserved as invalid; no id below uses it.
        /// </summary>
        MSG_ID_INVALID = 0,

        // game platform sub-types (msgID % 100)
        MSG_ID_CS_GET_GAMELEVEL = (int)GameToPlatformType.GameLevel,
        /// <summary>
        /// These equal the bare sub-type (1 to 11); for example, MSG_ID_CS_GET_ROOMLIST is 2. The
        /// id names and sub-type names do not match one for one (MSG_ID_SC_LOGIN_GAME is
        /// DELETE_PLAYERRLIST, 8), so go by the member on the right.
        /// </summary>
        MSG_ID_CS_GET_ROOMLIST = (int)GameToPlatformType.RoomList,
        MSG_ID_CS_GET_ROOMPLAYERLIST = (int)GameToPlatformType.DeskList,
        MSG_ID_CS_ENTER_GAME = (int)GameToPlatformType.EnterGame,
        MSG_ID_SC_LOGIN_ROOM = (int)GameToPlatformType.ChooseDesk,
        MSG_ID_SC_LOGOUT_ROOM = (int)GameToPlatformType.LeaveDesk,
        MSG_ID_SC_LOGIN_GAME = (int)GameToPlatformType.DELETE_PLAYERRLIST,
        MSG_ID_SC_OTHER_LOGIN_ROOM = (int)GameToPlatformType.Response_EnterRoom,
        MSG_ID_SC_OTHER_LOGOUT_ROOM = (int)GameToPlatformType.Response_LeaveRoom,
        /// <summary>
        /// An alias: the same constant as MSG_ID_SC_OTHER_LOGOUT_ROOM (10). Two aliases of one
        /// value cannot both be case labels in one switch, and Enum.ToString may return either
        /// name.
        /// </summary>
        MSG_ID_CS_OTHERPLAYER_LEAVE_ROOM = MSG_ID_SC_OTHER_LOGOUT_ROOM,
        MSG_ID_SA_QUERY_USER_ROOM_DESK = (int)GameToPlatformType.CheckGameState,
        MSG_ID_SERVER_CLIENT_NOTIFY_USER_SAVE_STATE = MSG_ID_SA_QUERY_USER_ROOM_DESK,

        // the same messages addressed to game front end 101
        MSG_ID_CS_GAME_101_GET_RoomLevel = 10100 + (int)GameToPlatformType.GameLevel,
        /// <summary>
        /// Front end 101 times 100 plus the sub-type: 10100 + RoomList 2 = 10102, and 10102 / 100 =
        /// 101 and 10102 % 100 = 2 recover the parts.
        /// </summary>
        MSG_ID_CS_GAME_101_LOGIN_ROOMList = 10100 + (int)GameToPlatformType.RoomList,
        MSG_ID_CS_GAME_101_GET_DESKLIST = 10100 + (int)GameToPlatformType.DeskList,
        MSG_ID_CS_GAME_101_DOWN_DESK = 10100 + (int)GameToPlatformType.EnterGame,
        MSG_ID_CS_GAME_101_GET_GAME_INFO = 10100 + (int)GameToPlatformType.ChooseDesk,
        /// <summary>
        /// 10100 + Response_EnterRoom 9 = 10109.
        /// </summary>
        MSG_ID_SS_GAME_101_LOGOUT = 10100 + (int)GameToPlatformType.Response_EnterRoom,

        // heartbeat
        MSG_ID_HEART_BEAT = 1000,
        /// <summary>
        /// From here on the ids are fixed numbers, not built from a front end. The aliases after
        /// each base name reuse its value.
        /// </summary>
        MSG_ID_CS_HEARTBEAT = MSG_ID_HEART_BEAT,
        MSG_ID_CS_HEARTBEAT_GAME = MSG_ID_HEART_BEAT,
        /// <summary>
        /// 1001 is an id of its own, not an alias of the heartbeat.
        /// </summary>
        MSG_ID_SC_HEARTBEAT_ROOM = 1001,

        // login server
        MSG_ID_SC_USER_INFO = 1010,
        /// <summary>
        /// Login server block, 1010 to 1014. The 1014 entry is declared before 1013, which does not
        /// change any value.
        /// </summary>
        MSG_ID_CS_OPENLOGIN_LOGIN = MSG_ID_SC_USER_INFO,
        MSG_ID_CS_OPEN_LOGIN = MSG_ID_SC_USER_INFO,
        MSG_ID_CS_LOGOUT_PLATFORM = 1011,
        MSG_ID_CS_NOTIFY_USER_OFFLINE = MSG_ID_CS_LOGOUT_PLATFORM,
        MSG_ID_SERVER_CLIENT_FORCE_NOTIFY_LOGOUT = MSG_ID_CS_LOGOUT_PLATFORM,
        MSG_ID_CS_AUTO_USER_SET_USERNAME_PASSWD = 1014,
        MSG_ID_SERVER_AUTOUSER_SET_ACCRAPASSWORD = MSG_ID_CS_AUTO_USER_SET_USERNAME_PASSWD,
        MSG_ID_CS_USER_CHANGE_ACCOUNT_PASSWD = 1013,
        MSG_ID_CS_USER_CHANGE_ACCOUNT_PASSWORD = MSG_ID_CS_USER_CHANGE_ACCOUNT_PASSWD,
        MSG_ID_CLIENT_SERVER_ACCRA_NAME_PASSWORD_SET = MSG_ID_CS_USER_CHANGE_ACCOUNT_PASSWD,

        // user database
        MSG_ID_UPDATE_USERINFO = 1020,
        /// <summary>
        /// User database block, 1020 to 1025.
        /// </summary>
        MSG_ID_CS_UPDATE_PLAYER_INFO = MSG_ID_UPDATE_USERINFO,
        MSG_ID_SERVER_CLIENT_UPDATE_PLAYER_INFO = MSG_ID_UPDATE_USERINFO,
        MSG_ID_SS_USER_QUERY_AWARD_INFO = 1021,
        MSG_ID_CS_AUTOCJ = MSG_ID_SS_USER_QUERY_AWARD_INFO,
        MSG_ID_SERVER_CLIENT_DAILY_LOTTERY = MSG_ID_SS_USER_QUERY_AWARD_INFO,
        MSG_ID_SS_USER_DO_LOTTERY = 1022,
        MSG_ID_SC_AUTOCJ_RESULT = MSG_ID_SS_USER_DO_LOTTERY,
        MSG_ID_SERVER_CLIENT_DAILY_LOTTERY_RESULT = MSG_ID_SS_USER_DO_LOTTERY,
        MSG_ID_CS_QUERY_USER_GAME_ROOM_DESK = 1023,
        MSG_ID_SC_QUERY_USER_GAMEROOM_DESK = MSG_ID_CS_QUERY_USER_GAME_ROOM_DESK,
        MSG_ID_SERVER_CLIENT_QUERY_USER_GAME_ROOM_DESK = MSG_ID_CS_QUERY_USER_GAME_ROOM_DESK,
        MSG_ID_CS_QUERY_EXPERIENCE_ROOM_LEFT_TIME = 1024,
        MSG_ID_CS_EXPERIENCE_ROOM = MSG_ID_CS_QUERY_EXPERIENCE_ROOM_LEFT_TIME,
        MSG_ID_SERVER_CLIENT_EXPERIENCE_TIME = MSG_ID_CS_QUERY_EXPERIENCE_ROOM_LEFT_TIME,
        MSG_ID_CHANGE_PayMent = 1025,
        MSG_ID_SERVER_CLIENT_CHECK_PAYMENT = MSG_ID_CHANGE_PayMent,

        // market (money, bank)
        MSG_ID_MONEY_REQUEST_CHANGE = 1030,
        /// <summary>
        /// Market block, 1030 to 1036. Each number carries a request name and a server-reply name.
        /// </summary>
        MSG_ID_CS_RETRIVE_MONEY = MSG_ID_MONEY_REQUEST_CHANGE,
        MSG_ID_SERVER_CLIENT_NOTIFY_REFLUSHMONEY = MSG_ID_MONEY_REQUEST_CHANGE,
        MSG_ID_SAVE_MONEY = 1031,
        MSG_ID_CS_SAVE_MONEY_TO_BANK = MSG_ID_SAVE_MONEY,
        MSG_ID_SERVER_CLIENT_APPLY_SAVE_MONEY_TO_BANK = MSG_ID_SAVE_MONEY,
        MSG_ID_GET_MONEY = 1032,
        MSG_ID_CS_GET_MONEY_FROM_BANK = MSG_ID_GET_MONEY,
        MSG_ID_SERVER_CLIENT_GET_MONEY_FROM_BANK = MSG_ID_GET_MONEY,
        MSG_ID_TRANSFER_MONEY = 1033,
        MSG_ID_CS_TRANSFER_MONEY_TO_OTHER = MSG_ID_TRANSFER_MONEY,
        MSG_ID_SERVER_CLIENT_TRANSFER_MONEY_TO_OTHER = MSG_ID_TRANSFER_MONEY,
        MSG_ID_CHANGE_PASSWORD = 1034,
        MSG_ID_CS_SET_PASSWORD = MSG_ID_CHANGE_PASSWORD,
        MSG_ID_SERVER_CLIENT_SET_PASSWORD = MSG_ID_CHANGE_PASSWORD,
        MSG_ID_CS_PAYMENT_EXCHANGE_MONEY_TYPE = 1035,
        MSG_ID_CS_EXCHANGE_MONEY = MSG_ID_CS_PAYMENT_EXCHANGE_MONEY_TYPE,
        MSG_ID_SERVER_CLIENT_EXCHANGE = MSG_ID_CS_PAYMENT_EXCHANGE_MONEY_TYPE,
        MSG_ID_CS_PAYMENT_QUERY_ACCOUNT_TYPE_EXCHANGE_RATE = 1036,
        MSG_ID_CS_QUERY_ACCOUNT_TYPE_EXCHANGE_RATE = MSG_ID_CS_PAYMENT_QUERY_ACCOUNT_TYPE_EXCHANGE_RATE,
        MSG_ID_SERVER_CLIENT_QUERY_ACCOUNT_TYPE_EXCHANGE_REAL_MONEY_RATE = MSG_ID_CS_PAYMENT_QUERY_ACCOUNT_TYPE_EXCHANGE_RATE,

        // friend server
        MSG_ID_CS_MAKE_FRIEND = 1040,
        /// <summary>
        /// Friend server block, 1040 to 1046.
        /// </summary>
        MSG_ID_SC_MAKE_FRIEND = MSG_ID_CS_MAKE_FRIEND,
        MSG_ID_SERVER_CLIENT_ADD_FRIEND = MSG_ID_CS_MAKE_FRIEND,
        MSG_ID_CS_DELETE_FRIENDS = 1041,
        MSG_ID_SC_DELETE_FRIEND = MSG_ID_CS_DELETE_FRIENDS,
        MSG_ID_SERVER_CLIENT_DELETE_FRIEND = MSG_ID_CS_DELETE_FRIENDS,
        MSG_ID_CS_MAKE_SURE_FRIEND = 1042,
        MSG_ID_SC_MAKE_SURE_FRIEND = MSG_ID_CS_MAKE_SURE_FRIEND,
        MSG_ID_SERVER_CLIENT_MAKE_SURE_FRIEND = MSG_ID_CS_MAKE_SURE_FRIEND,
        MSG_ID_CS_MAKE_FRIEND_NOTIFY = 1043,
        MSG_ID_SC_NOTIFY_CLIENT_MAKE_FRIEND_RESULT = MSG_ID_CS_MAKE_FRIEND_NOTIFY,
        MSG_ID_SERVER_CLIENT_NOTIFY_RESULT_OF_MAKEFRIEND = MSG_ID_CS_MAKE_FRIEND_NOTIFY,
        MSG_ID_CS_GET_FRIEND = 1044,
        MSG_ID_SC_FRIEND_LIST = MSG_ID_CS_GET_FRIEND,
        MSG_ID_SERVER_CLIENT_REQUEST_FRIEND_LIST = MSG_ID_CS_GET_FRIEND,
        MSG_ID_CS_FUZZY_QUERY_USER_INFO = 1045,
        MSG_ID_SC_FUZZYQUERY_USER_INFO = MSG_ID_CS_FUZZY_QUERY_USER_INFO,
        MSG_ID_CLIENT_SERVER_REQUEST_FUZZY_QUERY_USERINFO_REPLAY = MSG_ID_CS_FUZZY_QUERY_USER_INFO,
        MSG_ID_CS_GET_RICH_RANKING = 1046,
        MSG_ID_QUERY_RECHARGE_LIST = MSG_ID_CS_GET_RICH_RANKING,
        MSG_ID_QUERY_RECHARGELIST = MSG_ID_CS_GET_RICH_RANKING,

        // broadcast server (notices, mail, friend notifications)
        MSG_ID_CS_DELETE_FRIEND_NOTIFY = 1050,
        /// <summary>
        /// Broadcast server block, 1050 to 1056.
        /// </summary>
        MSG_ID_DELETE_FRIEND_NOTIFY = MSG_ID_CS_DELETE_FRIEND_NOTIFY,
        MSG_ID_SERVER_CLIENT_NOTIFY_DELETE_FRIEND = MSG_ID_CS_DELETE_FRIEND_NOTIFY,
        MSG_ID_CS_NOTIFY_CLIENT_FRIEND_OFFLINE = 1051,
        MSG_ID_NOTTFY_FRIEND_OFFLINE = MSG_ID_CS_NOTIFY_CLIENT_FRIEND_OFFLINE,
        MSG_ID_SERVER_CLIENT_NOTIFY_FRIEND_OFFLINE = MSG_ID_CS_NOTIFY_CLIENT_FRIEND_OFFLINE,
        MSG_ID_CS_QUERY_NOTIFICATION = 1052,
        MSG_ID_SC_NOTIFYSERVERSHUTDOWN = MSG_ID_CS_QUERY_NOTIFICATION,
        MSG_ID_SERVER_CLIENT_NOTIFY_NOTIFICATION_INFO_REPLAY = MSG_ID_CS_QUERY_NOTIFICATION,
        MSG_ID_CS_NOTIFY_CLIENT_NOTIFICATION = 1053,
        MSG_ID_SERVER_CLIENT_NOTIFY_NOTIFICATION_INFO = MSG_ID_CS_NOTIFY_CLIENT_NOTIFICATION,
        MSG_ID_CS_QUERY_EMAIL_LIST = 1054,
        MSG_ID_CS_QUERY_EMAIL = MSG_ID_CS_QUERY_EMAIL_LIST,
        MSG_ID_CLIENT_SERVER_REQUEST_EMAIL_LIST_REPLAY = MSG_ID_CS_QUERY_EMAIL_LIST,
        MSG_ID_CS_QUERY_EMAIL_DETAIL = 1055,
        MSG_ID_CS_GET_EMAIL_DETAIL = MSG_ID_CS_QUERY_EMAIL_DETAIL,
        MSG_ID_CLIENT_SERVER_REQUEST_EMAIL_DETAIL_REPLAY = MSG_ID_CS_QUERY_EMAIL_DETAIL,
        MSG_ID_CS_NOTIFY_CLIENT_EMAIL = 1056,
        MSG_ID_SERVER_CLIENT_EMAIL_NOTIFY_REPLAY = MSG_ID_CS_NOTIFY_CLIENT_EMAIL,

        // talk server
        MSG_ID_SEND_CHAT_MSG = 1060,
        /// <summary>
        /// Sending and fetching chat have separate ids, 1060 and 1061, and neither has aliases.
        /// </summary>
        MSG_ID_GET_CHAT_MSG = 1061,
    }

    /// <summary>
    /// Sub-type of a game platform message (msgID % 100, NetController.HandleGame_PlatFormMsg).
    /// A reply carries the sub-type of its request (EnterGameMsgType).
    /// </summary>
    public enum GameToPlatformType
    {
        /// <summary>
        /// All values stay below 100, which keeps msgID % 100 exact: 10105 % 100 = 5 is EnterGame.
        /// </summary>
        GameLevel = 1,
        RoomList = 2,
        DeskList = 3,
        PlayerList = 4,
        EnterGame = 5,
        ChooseDesk = 6,
        LeaveDesk = 7,
        DELETE_PLAYERRLIST = 8,
        Response_EnterRoom = 9,
        Response_LeaveRoom = 10,
        CheckGameState = 11,
        INSIDE_SERVER = 12,
        DataForServer = 13,
    }

    /// <summary>
    /// Game front ends (a source FE defined here is game traffic): the small ids of CommonManager.GameIDChange.
    /// </summary>
    public enum GameTypeID
    {
        /// <summary>
        /// NONE is 0. The game ids start at 101 and skip 114, 119 and 123, so walk the defined
        /// names rather than a numeric range.
        /// </summary>
        NONE = 0,
        Game_40000108 = 101,
        Game_42000106 = 102,
        Game_11000800 = 103,
        Game_12200100 = 104,
        Game_42000116 = 105,
        Game_12101100 = 106,
        Game_10901800 = 107,
        Game_40000118 = 108,
        Game_40000112 = 109,
        Game_12300100 = 110,
        Game_10900500 = 111,
        Game_12000100 = 112,
        Game_10306600 = 113,
        Game_10905800 = 115,
        Game_10301800 = 116,
        Game_11301800 = 117,
        Game_10903800 = 118,
        Game_10003300 = 120,
        Game_20600400 = 121,
        Game_12205500 = 122,
        Game_10900200 = 124,
        Game_10003100 = 125,
        Game_10901500 = 126,
    }

    /// <summary>
    /// TUserInfo.m_ucOnlineStatus: 0 is offline.
    /// </summary>
    public enum UserOnlineState
    {
        /// <summary>
        /// Only offline is named; any non-zero status reads as not offline.
        /// </summary>
        offline = 0,
    }
}
