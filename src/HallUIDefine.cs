/// <summary>
/// ConfigInfo.UISkinID of the skins _1xx.
/// </summary>
public enum _UI_SKIN_ID_
{
    UI_SKIN_ID_2 = 102,
    UI_SKIN_ID_3 = 103,
    UI_SKIN_ID_4 = 104,
    UI_SKIN_ID_5 = 105,
    UI_SKIN_ID_8 = 108,
    UI_SKIN_ID_10 = 110,
    UI_SKIN_ID_11 = 111,
}

/// <summary>
/// Clip of the room panel: enter, page turn (blur); any other value is the exit clip.
/// </summary>
public enum RoomAniType
{
    Enter,
    Blur,
}

/// <summary>
/// TUserInfo.m_ucOnlineStatus.
/// </summary>
public enum FriendState
{
    Off = 0,
    On = 1,
}

/// <summary>
/// QuickPharseData.msgType: 1 is the automatic reply (DataCenterMgr).
/// </summary>
public enum QuickPharseType
{
    text = 0,
    replayAuto = 1,
}
