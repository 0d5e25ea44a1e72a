/*
 * Decodes a fixed 13-byte reply giving a user's game, room, desk index and seat. It holds a result
 * code, the user id, three 16-bit ids and one seat byte, with the multi-byte fields big-endian.
 * Decode returns the offset just past the seat byte, or -1 for a null buffer or an out-of-range
 * start offset. Encode writes nothing and returns -1 for every input.
 */
using ComDef;
using System;
using System.Net;

/// <summary>
/// 查询用户的游戏房间桌子
/// </summary>
public class CRspQueryUserGameRoomDeskPara : IMsgPara
{
    //返回结果（0）：成功（非0）失败
	public short m_sResultID;
	public int m_unUin;
	public short m_usGameID;
	public short m_usRoomID;
	public short m_usDeskIndex;
	public byte m_usDeskStation;

	public CRspQueryUserGameRoomDeskPara()
	{
	}
	
	/// <summary>构造方式</summary>
	public static CRspQueryUserGameRoomDeskPara CreateNew()
	{
		CRspQueryUserGameRoomDeskPara kResult = new CRspQueryUserGameRoomDeskPara();
		kResult.Init();
		return kResult;
	}

	~CRspQueryUserGameRoomDeskPara()
	{
	}
	
	public void Init()
	{

	}
	public Int16 GetMsgType()
	{
		return Convert.ToInt16( E_MSG_TYPE.Response );
	}
	
	public Int32 GetMsgID()
	{
		return Convert.ToInt32( E_MSG_ID.MSG_ID_CS_QUERY_USER_GAME_ROOM_DESK);
	}
	
	public Byte GetDstFE()
	{
		return  Convert.ToByte( E_EntityFE.FE_USERDB );
	}
	public void SetMsgID(int mMSG_ID)
	{
			
	}
	
	public void SetDstFE(int mEntityFE)
	{
		
	}
	/// <summary>
	/// 2 + 4 + 2 + 2 + 2 + 1 = 13, matching the reads in Decode.
	/// </summary>
	public int GetLength()
	{
		int iLength = 0;
		iLength += 2; 
		iLength += 4;
		iLength += 2; 
		iLength += 2; 
		iLength += 2; 
		iLength += 1; 
		
		return iLength;
	}
	public int Encode(byte[] szBuffer, int iStartLength)
	{
        return -1;
	}
	public int Decode(byte[] szBuffer, int iStartLength)
	{
		if (szBuffer == null || iStartLength < 0 || iStartLength > szBuffer.Length)
		{
			return -1;
		}
		// Only the start offset is checked above. With fewer than 13 bytes from there,
		// BitConverter or the array index throws instead of returning -1.
		m_sResultID = IPAddress.NetworkToHostOrder( BitConverter.ToInt16( szBuffer, iStartLength ));
        iStartLength += 2; 
		m_unUin = IPAddress.NetworkToHostOrder( BitConverter.ToInt32( szBuffer, iStartLength ));
        iStartLength += 4; 
		m_usGameID = IPAddress.NetworkToHostOrder( BitConverter.ToInt16( szBuffer, iStartLength ));
        iStartLength += 2; 
		m_usRoomID = IPAddress.NetworkToHostOrder( BitConverter.ToInt16( szBuffer, iStartLength ));
        iStartLength += 2; 
		m_usDeskIndex = IPAddress.NetworkToHostOrder( BitConverter.ToInt16( szBuffer, iStartLength ));
        iStartLength += 2; 
		m_usDeskStation = szBuffer[ iStartLength ];
        iStartLength += 1; 
		
		return iStartLength;
	}
	public void Print()
	{
		
	}
}
