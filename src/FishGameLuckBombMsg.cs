/// <summary>
/// 幸运炸弹请求 (sent under 285212673): byOpType 1 uses a bomb, 2 sets it off after its flight.
/// </summary>
public struct CMD_C_LUCK_BOMB_REQ_OPERATE
{
    public byte byOpType;
}

/// <summary>
/// 幸运炸弹回复 (553648129): byCode 0 is success, 255 a silent failure.
/// </summary>
public struct CMD_S_LUCK_BOMB_RES_OPERATE
{
    public byte byOpType;
    public byte byCode;
    public int iLeftBombCount;
    public int iRecvMoney;
}
