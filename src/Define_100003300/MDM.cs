/*
 * Short constant names for the 100003300 protocol: main ids, their assistant ids grouped by main
 * id, and result codes. Most are taken from MAIN_MSG_TYPE, ASS_MSG_TYPE, ERROR_CODE and
 * BuyPropResults, so changing those enums changes these constants too.
 */
namespace Define_100003300
{
    /// <summary>
    /// Assistant ids only mean something under their own main id, so equal numbers in different
    /// groups are unrelated.
    /// </summary>
    public static class MDM
    {
        public const int MDM_CONNECT = (int)MAIN_MSG_TYPE.MDM_CONNECT;
        public const int MDM_GP_LOGON = (int)MAIN_MSG_TYPE.MDM_GP_LOGON;
        public const int MDM_GP_LIST = (int)MAIN_MSG_TYPE.MDM_GP_LIST;
        public const int MDM_GP_USERREFLASH = (int)MAIN_MSG_TYPE.MDM_GP_USERREFLASH;
        public const int MDM_GP_PROP = (int)MAIN_MSG_TYPE.MDM_GP_PROP;
        public const int MDM_GR_LEVEL = (int)MAIN_MSG_TYPE.MDM_GR_LEVEL;

        //MDM_CONNECT
        public const int ASS_CONNECT_SUCCESS = 3;
        /// <summary>
        /// The connect assistant ids are literal numbers with no enum behind them.
        /// </summary>
        public const int ASS_CONNECT_S = 4;
        public const int ASS_CONNECT_ERROR = 5;
        public const int ASS_NO_ACCEPT_CONNECT = 6;
        //MDM_GP_LOGON
        public const int ASS_GP_LOGON_BY_NAME = (int)ASS_MSG_TYPE.ASS_GP_LOGON_BY_NAME;
        public const int ASS_GP_LOGON_SUCCESS = (int)ASS_MSG_TYPE.ASS_GP_LOGON_SUCCESS;
        public const int ASS_GP_LOGON_ERROR = (int)ASS_MSG_TYPE.ASS_GP_LOGON_ERROR;
        /// <summary>
        /// ASS_GP_REGISTER takes the value of ASS_GP_LOGON_REG, and ASS_GP_LIST_TYPE below takes
        /// ASS_GP_LIST_NAME; the short names differ from the enum names.
        /// </summary>
        public const int ASS_GP_REGISTER = (int)ASS_MSG_TYPE.ASS_GP_LOGON_REG;
        //MDM_GP_LIST
        public const int ASS_GP_LIST_KIND = (int)ASS_MSG_TYPE.ASS_GP_LIST_KIND;
        public const int ASS_GP_LIST_TYPE = (int)ASS_MSG_TYPE.ASS_GP_LIST_NAME;
        public const int ASS_GP_LIST_ROOMLIST = (int)ASS_MSG_TYPE.ASS_GP_LIST_ROOM;
        public const int ASS_GP_LIST_ONLIN = (int)ASS_MSG_TYPE.ASS_GP_LIST_COUNT;
        //MDM_GP_USERREFLASH
        public const int ASS_GP_USER_REQ = (int)ASS_MSG_TYPE.ASS_GP_USERREFLASH;
        /// <summary>
        /// A literal, like the connect ids.
        /// </summary>
        public const int ASS_GP_USER_FLASH = 2;
        //MDM_GP_PROP
        public const int ASS_PROP_BUY = (int)ASS_MSG_TYPE.ASS_PROP_BUY;
        //MDM_GR_LEVEL
        public const int ASS_REQ_LEVEL = (int)ASS_MSG_TYPE.ASS_LEVEL_REQ;
        public const int ASS_LEVELLIST_RSP = (int)ASS_MSG_TYPE.ASS_LEVELLIST_RSP;
        public const int ASS_LEVELREWARD_RSP = (int)ASS_MSG_TYPE.ASS_LEVELREWARD_RSP;
    }

    /// <summary>
    /// Handle codes of the connect, logon and list answers.
    /// </summary>
    public static class CONNECT_ERROR
    {
        public const int ERROR_USER_ID = (int)ERROR_CODE.ERR_GP_USER_NO_FIND;
        public const int ERROR_PASSWORD = (int)ERROR_CODE.ERR_GP_USER_PASS_ERROR;
        public const int ERROR_NO_KIND = (int)ERROR_CODE.ERR_GP_LIST_BEGIN;
        /// <summary>
        /// ERROR_SUCCESS_LIST and ERROR_SUCCESS_ONLIN are the same number, so a handler cannot tell
        /// them apart by value or use both as case labels.
        /// </summary>
        public const int ERROR_SUCCESS_LIST = (int)ERROR_CODE.ERR_GP_LIST_FINISH;
        public const int ERROR_SUCCESS_ONLIN = (int)ERROR_CODE.ERR_GP_LIST_FINISH;
    }

    /// <summary>
    /// Handle codes of the prop-buy answer: the numbers of Library_100003300.BuyPropResults.
    /// </summary>
    public static class PROP_BUY_ERR
    {
        public const int BUY_PROP_FAILED = (int)Library_100003300.BuyPropResults.DTK_GP_PROP_BUY_ERROR;
        public const int NO_ENOUGH_MONEY = (int)Library_100003300.BuyPropResults.DTK_GP_PROP_BUY_NOMONEY;
        public const int BUY_PROP_SUCCESED = (int)Library_100003300.BuyPropResults.DTK_GP_PROP_BUY_SUCCEED;
    }
}
