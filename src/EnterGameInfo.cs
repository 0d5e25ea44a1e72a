/*
 * Fields for entering a game: user, game, room, desk, seat, money, a flag and a 64-byte nickname
 * buffer.
 */
using UnityEngine;

public class EnterGameInfo
{
	public int m_unUin;
	public ushort m_usGameID;
	public ushort m_usRoomID;
	public ushort m_usDeskIndex;
	public ushort m_bDeskStation;
	public long m_iMoney;
	public int m_bFlag;
    public byte[] m_szNickName = new byte[64];
	
}
