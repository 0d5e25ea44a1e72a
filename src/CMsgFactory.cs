/*
 * Maps an incoming message id to a newly created parameter object, through each class's CreateNew,
 * so the caller can Decode the body into it. Each call returns a fresh instance, and nothing is
 * cached or shared between calls. Ids with no entry, and the room heartbeat id, give null, so
 * callers must check the result before decoding.
 */
using ComDef;

/// <summary>
/// 消息参数工厂
/// </summary>
class CMsgFactory
{
    public CMsgFactory()
    {
    }

    /// <summary>
    /// 创建新的结构体
    /// </summary>
    /// <param name="iMsgID"></param>
    /// <param name="iMsgType"></param>
    /// <returns></returns>
    public static IMsgPara CreateNew(int iMsgID, int iMsgType)
    {
        // Each case returns at once, so there is no fall-through between ids.
        switch (iMsgID)
        {
            case (int)E_MSG_ID.MSG_ID_CS_OPENLOGIN_LOGIN:
                return CRspOpenLoginMsgPara.CreateNew();
            case (int)E_MSG_ID.MSG_ID_CS_GET_GAMELEVEL:
                return CRspGetGameLevelMsgPara.CreateNew();
            case (int)E_MSG_ID.MSG_ID_CS_GET_ROOMLIST:
                return CRspGetRoomListMsgPara.CreateNew();
            case (int)E_MSG_ID.MSG_ID_CS_GET_ROOMPLAYERLIST:
                return CRspGetRoomPlayerListMsgPara.CreateNew();
            case (int)E_MSG_ID.MSG_ID_CS_ENTER_GAME:
                return CRspEnterGameMsgPara.CreateNew();
            // Both MSG_ID_CS_ENTER_GAME and MSG_ID_SC_LOGIN_ROOM produce CRspEnterGameMsgPara, so
            // both bodies are decoded with the same layout.
            case (int)E_MSG_ID.MSG_ID_SC_LOGIN_ROOM:
                return CRspEnterGameMsgPara.CreateNew();
            case (int)E_MSG_ID.MSG_ID_CS_RETRIVE_MONEY:
                return CRspReFlushMoneyMsgPara.CreateNew();
            case (int)E_MSG_ID.MSG_ID_CS_SAVE_MONEY_TO_BANK:
                return CRspSaveMoneyToBankMsgPara.CreateNew();
            case (int)E_MSG_ID.MSG_ID_CS_GET_MONEY_FROM_BANK:
                return CRspGetMoneyToBankMsgPara.CreateNew();
            case (int)E_MSG_ID.MSG_ID_CS_TRANSFER_MONEY_TO_OTHER:
                return CRspTransferMoneyToOtherMsgPara.CreateNew();
            case (int)E_MSG_ID.MSG_ID_SC_LOGIN_GAME:
                return CRspLoginGamePara.CreateNew();
            case (int)E_MSG_ID.MSG_ID_CS_UPDATE_PLAYER_INFO:
                return CRspUpdatePlayerInfoMsgPara.CreateNew();
            case (int)E_MSG_ID.MSG_ID_CS_SET_PASSWORD:
                return CRspSetPasswordMsgPara.CreateNew();
            case (int)E_MSG_ID.MSG_ID_SC_OTHER_LOGIN_ROOM:
                return CRspOtherPlayerEnterRoom.CreateNew();
            case (int)E_MSG_ID.MSG_ID_SC_OTHER_LOGOUT_ROOM:
                return CRspOtherPlayerLeaveRoom.CreateNew();
            case (int)E_MSG_ID.MSG_ID_CHANGE_PayMent:
                return CRspCheckPaymentMsgPara.CreateNew();
            case (int)E_MSG_ID.MSG_ID_QUERY_RECHARGE_LIST:
                return CRspQueryRechargeListPara.CreateNew();
            case (int)E_MSG_ID.MSG_ID_SC_MAKE_FRIEND:
                return CRspAddFriendMsgPara.CreateNew();
            case (int)E_MSG_ID.MSG_ID_SC_MAKE_SURE_FRIEND:
                return CRspMakeSureFriend.CreateNew();
            case (int)E_MSG_ID.MSG_ID_SC_NOTIFY_CLIENT_MAKE_FRIEND_RESULT:
                return CRspNotifyMakeFriendResult.CreateNew();
            case (int)E_MSG_ID.MSG_ID_SC_FRIEND_LIST:
                return CRspFriendListMsgPara.CreateNew();
            case (int)E_MSG_ID.MSG_ID_SC_NOTIFYSERVERSHUTDOWN:
                return CRspNotifyNotificationMsgPara.CreateNew();
            // CNotifyNotificationMsg decodes an id, a time, a type byte and a length-prefixed
            // text.
            case (int)E_MSG_ID.MSG_ID_CS_NOTIFY_CLIENT_NOTIFICATION:
                return CNotifyNotificationMsg.CreateNew();
            case (int)E_MSG_ID.MSG_ID_CS_QUERY_EMAIL:
                return CRspQueryEmailMsgPara.CreateNew();
            // CNotifyEmailMsgPara decodes an email record with a length-prefixed title and
            // content.
            case (int)E_MSG_ID.MSG_ID_CS_NOTIFY_CLIENT_EMAIL:
                return CNotifyEmailMsgPara.CreateNew();
            case (int)E_MSG_ID.MSG_ID_CS_GET_EMAIL_DETAIL:
                return CRspGetEmailDetailMsgPara.CreateNew();
            case (int)E_MSG_ID.MSG_ID_SC_LOGOUT_ROOM:
                return CRspLogoutRoomPara.CreateNew();
            case (int)E_MSG_ID.MSG_ID_SC_DELETE_FRIEND:
                return CRspDeleteFriendMsgPara.CreateNew();
            // CDeleteFriendNotifyMsgPara reads a single 4-byte user id.
            case (int)E_MSG_ID.MSG_ID_DELETE_FRIEND_NOTIFY:
                return CDeleteFriendNotifyMsgPara.CreateNew();
            case (int)E_MSG_ID.MSG_ID_NOTTFY_FRIEND_OFFLINE:
                return CReqNotifyFriendOffline.CreateNew();
            case (int)E_MSG_ID.MSG_ID_CS_HEARTBEAT_GAME:
                return CReqHeartBeatGamePara.CreateNew();
            case (int)E_MSG_ID.MSG_ID_SC_FUZZYQUERY_USER_INFO:
                return CRspFuzzyQueryUserInfo.CreateNew();
            // This id is recognised but gives null, the same as an unknown id, so nothing is
            // decoded for a room heartbeat.
            case (int)E_MSG_ID.MSG_ID_SC_HEARTBEAT_ROOM:
                return null;
            case (int)E_MSG_ID.MSG_ID_CS_LOGOUT_PLATFORM:
                return CRspLogoutGamePlatformPara.CreateNew();
            case (int)E_MSG_ID.MSG_ID_SA_QUERY_USER_ROOM_DESK:
                return CRspCheckUserPlayingMsgPara.CreateNew();
            case (int)E_MSG_ID.MSG_ID_CS_AUTO_USER_SET_USERNAME_PASSWD:
                return CRspAutoUserSetAccountInfo.CreateNew();
            case (int)E_MSG_ID.MSG_ID_CS_USER_CHANGE_ACCOUNT_PASSWORD:
                return CRspUserChangeAccountPassword.CreateNew();
            case (int)E_MSG_ID.MSG_ID_CS_AUTOCJ:
                return CRspDailyCJMsgPara.CreateNew();
            case (int)E_MSG_ID.MSG_ID_SC_AUTOCJ_RESULT:
                return CRspDailyCJResultMsgPara.CreateNew();
            case (int)E_MSG_ID.MSG_ID_SC_QUERY_USER_GAMEROOM_DESK:
                return CRspQueryUserGameRoomDeskPara.CreateNew();
            case (int)E_MSG_ID.MSG_ID_CS_EXPERIENCE_ROOM:
                return CRspExperienceTimePara.CreateNew();
            case (int)E_MSG_ID.MSG_ID_CS_EXCHANGE_MONEY:
                return CRspExchangeMoneyMsgPara.CreateNew();
            case (int)E_MSG_ID.MSG_ID_CS_QUERY_ACCOUNT_TYPE_EXCHANGE_RATE:
                return CRspQueryAccountTypeExchangeRateMsgPara.CreateNew();
            // Unknown ids fall through to the null return below.
            default:
                break;
        }
        return null;
    }
}
