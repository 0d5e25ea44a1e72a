/// <summary>
/// Login account type (CReqOpenLoginMsgPara.m_unType). Kept below 10: a recommend login sends type % 10 + 100.
/// </summary>
public enum E_ACCOUNT_TYPE
{
    E_ACCOUNT_TYPE_NORMAL = 0,
    E_ACCOUNT_TYPE_AUTO = 1,
    E_ACCOUNT_TYPE_THIRD_QQ = 2,
    E_ACCOUNT_TYPE_THIRD_WEIXIN = 3,
    E_Max = 4,
}

/// <summary>
/// Sub-type of a request to a game front end (CommonManager.GetMessageID: gameFE * 100 + sub-type).
/// Equal to the ComDef.GameToPlatformType of its reply.
/// </summary>
public enum EnterGameMsgType
{
    GET_ROOM_LEVEL = 1,
    GET_ROOM_LIST = 2,
    GET_DEST_LIST = 3,
    RubbingTable = 5,
    GET_GAME_INFO = 6,
    LEAVE_ROOM = 7,
    LOGOUT_GAME = 8,
    ChECk_GAME_STATE = 11,
    AccountChangeNotify = 14,
}

/// <summary>
/// Bits of CReqUpdatePlayerInfoMsgPara.m_unFieldTypeBits; the values of the set bits travel comma-joined in ascending bit order.
/// </summary>
public enum E_ACCOUNT_TABLE_FIELD_BIT
{
    E_ACCOUNT_TABLE_FIELD_BIT_ID = 1 << 0,
    E_ACCOUNT_TABLE_FIELD_BIT_Type = 1 << 1,
    E_ACCOUNT_TABLE_FIELD_BIT_LoginName = 1 << 2,
    E_ACCOUNT_TABLE_FIELD_BIT_LoginPasswd = 1 << 3,
    E_ACCOUNT_TABLE_FIELD_BIT_BankPasswd = 1 << 4,
    E_ACCOUNT_TABLE_FIELD_BIT_NickName = 1 << 5,
    E_ACCOUNT_TABLE_FIELD_BIT_VipLevel = 1 << 6,
    E_ACCOUNT_TABLE_FIELD_BIT_Points = 1 << 7,
    E_ACCOUNT_TABLE_FIELD_BIT_Email = 1 << 8,
    E_ACCOUNT_TABLE_FIELD_BIT_CertificatePhone = 1 << 9,
    E_ACCOUNT_TABLE_FIELD_BIT_Phone = 1 << 10,
    E_ACCOUNT_TABLE_FIELD_BIT_CertificateIDCArd = 1 << 11,
    E_ACCOUNT_TABLE_FIELD_BIT_IDCard = 1 << 12,
    E_ACCOUNT_TABLE_FIELD_BIT_RealName = 1 << 13,
    E_ACCOUNT_TABLE_FIELD_BIT_Sex = 1 << 14,
    E_ACCOUNT_TABLE_FIELD_BIT_Birthday = 1 << 15,
    E_ACCOUNT_TABLE_FIELD_BIT_BindID = 1 << 16,
    E_ACCOUNT_TABLE_FIELD_BIT_AreaID = 1 << 17,
    E_ACCOUNT_TABLE_FIELD_BIT_AgentID = 1 << 18,
    E_ACCOUNT_TABLE_FIELD_BIT_RefererID = 1 << 19,
    E_ACCOUNT_TABLE_FIELD_BIT_CreateTime = 1 << 20,
    E_ACCOUNT_TABLE_FIELD_BIT_Abstract = 1 << 21,
    E_ACCOUNT_TABLE_FIELD_BIT_ImageNo = 1 << 22,
    E_ACCOUNT_TABLE_FIELD_BIT_Signature = 1 << 23,
}

/// <summary>
/// Server result codes; GameManager shows the text whose key is the code's name. No code is named by the callers.
/// </summary>
public enum E_ERROR_MSG
{
}
