/// <summary>
/// Lists the integer codes of the chat, friend, notification and mail messages. They cover chat
/// compression, encryption and content kind, error results, friend request steps and roles, search
/// mode, notification targets and timing, and mail operations and states.
/// </summary>
public enum _talk_compress_type_e : int
{
    E_TALK_COMPRESS_TYPE_NONE = 0,
    E_TALK_COMPRESS_TYPE_ZIP = 1,
    E_TALK_COMPRESS_TYPE_GZIP = 2,
}

public enum _talk_content_type_e : int
{
    /// <summary>
    /// BOMB and its stages run 8 to 11 without a break, but HONGBAO's stages start at 5 with
    /// ReplyAuto (4) in between. Adding 1 to a base type gives its Begin stage only for BOMB.
    /// </summary>
    E_TALK_CONTENT_TYPE_TEXT = 0,
    E_TALK_CONTENT_TYPE_AUDIO = 1,
    E_TALK_CONTENT_TYPE_FILE = 2,
    E_TALK_CONTENT_TYPE_HONGBAO = 3,
    E_TALK_CONTENT_TYPE_ReplyAuto = 4,
    E_TALK_CONTENT_TYPE_HONGBAO_Begin = 5,
    E_TALK_CONTENT_TYPE_HONGBAO_Fail = 6,
    E_TALK_CONTENT_TYPE_HONGBAO_Success = 7,
    E_TALK_CONTENT_TYPE_BOMB = 8,
    E_TALK_CONTENT_TYPE_BOMB_Begin = 9,
    E_TALK_CONTENT_TYPE_BOMB_Fail = 10,
    E_TALK_CONTENT_TYPE_BOMB_Success = 11,
}

public enum _talk_encrypt_type_e : int
{
    E_TALK_ENCRYPT_TYPE_NONE = 0,
    E_TALK_ENCRYPT_TYPE_3DES = 1,
}

/// <summary>
/// As in friend_msg_error_e, 0 means success and each nonzero value names a failure.
/// </summary>
public enum _talk_error_e : int
{
    E_TALK_ERROR_SUCCESS = 0,
    E_TALK_ERROR_INVALID_UIN = 1,
    E_TALK_ERROR_SYSTEM_ERROR = 2,
    E_TALK_ERROR_OPPOSITE_USER_OFFLINE = 3,
    E_TALK_ERROR_NOT_FRIEND = 4,
}

public enum _talk_packet_flag_e : int
{
    E_TALK_PACKET_FLAG_NONE = 0,
    E_TALK_PACKET_FLAG_PACKET = 1,
}

public enum friend_msg_error_e : int
{
    E_FRIEND_ERROR_SUCCESS = 0,
    E_FRIEND_ERROR_WAIT_DST_USER_RESP = 1,
    E_FRIEND_ERROR_OPPOSITE_USER_REFUSE = 2,
    E_FRIEND_ERROR_SYS = 3,
    E_FRIEND_ERROR_CAN_NOT_ADD_SELF = 4,
    E_FRIEND_ERROR_ALREADY_BE_FRIEND = 5,
}

public enum friend_oper_type_e : int
{
    E_ADD_FRIEND = 1,
    E_CANCEL_FRIEND = 2,
}

public enum friend_role_type_e : int
{
    E_FRIEND_ROLE_ACTIVE = 1,
    E_FRIEND_ROLE_PASSIVE = 2,
}

/// <summary>
/// Refusal is 0, so a default value reads as a refusal. The operation and role enums above start at
/// 1 and have no member for 0.
/// </summary>
public enum friend_sure_type_e : int
{
    E_FRIEND_SURE_TYPE_REFUSE = 0,
    E_FRIEND_SURE_TYPE_APPROVE = 1,
}

public enum fuzzy_query_type_e : int
{
    E_FUZZY_QUERY_BY_ID = 0,
    E_FUZZY_QUERY_BY_NICKNAME = 1,
}

public enum notification_dst_user_type_e : int
{
    E_NOTIFICATION_TARGET_USER_TYPE_ALL = 0,
    E_NOTIFICATION_TARGET_USER_TYPE_SPECIFIC_USERLIST = 1,
    E_NOTIFICATION_TARGET_USER_TYPE_BY_AREA_ID = 2,
    E_NOTIFICATION_TARGET_USER_TYPE_BY_AREA_ID_AGENT_ID = 3,
    E_NOTIFICATION_TARGET_USER_TYPE_BY_UIN_FRIEND = 4,
}

public enum notification_time_property_type_e : int
{
    E_NOTIFICATION_TIME_PROPERTY_TYPE_RIGHT_NOW = 0,
    E_NOTIFICATION_TIME_PROPERTY_TYPE_SPECIFIC_TIME = 1,
}

public enum notification_times_type_e : int
{
    E_NOTIFICATION_TIMES_TYPE_ONCE = 0,
    E_NOTIFICATION_TIMES_TYPE_REPEAT = 1,
}

/// <summary>
/// Its single member is 0, which is also the default of any field of this type.
/// </summary>
public enum notification_type_e : int
{
    E_NOTIFICATION_TYPE_RUNNING_HORSE_LANTERN = 0,
}

public enum user_email_oper_type_e : int
{
    E_USER_EMAIL_OPER_TYPE_RECEIVED = 0,
    E_USER_EMAIL_OPER_TYPE_READ = 1,
    E_USER_EMAIL_OPER_TYPE_DELETE = 2,
}

public enum user_email_status_e : int
{
    E_USER_EMAIL_STATUS_NOT_READ = 0,
    E_USER_EMAIL_STATUS_READ = 1,
    E_USER_EMAIL_STATUS_DELETED = 2,
}

public enum user_req_email_type_e : int
{
    E_USER_REQ_EMAIL_TYPE_ALL = 0,
    E_USER_REQ_EMAIL_TYPE_UNREAD = 1,
}
