/*
 * Decodes the record sent when a player leaves a room, using the same 90-byte layout as the
 * enter-room message: a UIN, four 16-bit location IDs, 64-bit money, a 32-bit flag, a 64-byte
 * nickname and a 16-bit sex code. GetLength and Decode list the fields in the same order. Decode
 * returns the offset just past the sex code.
 */
using System;
using System.Net;

public class CRspOtherPlayerLeaveRoom : IMsgPara
{
    /// <summary>
    /// 玩家重新进入房间的uin号
    /// </summary>
    public int m_unUin;
    /// <summary>
    /// 断线有效游戏ID
    /// </summary>
    public ushort m_usGameID;
    /// <summary>
    /// 断线有效房间ID
    /// </summary>
    public ushort m_usRoomID;
    /// <summary>
    /// 断线有效桌ID
    /// </summary>
    public ushort m_usDeskIndex;
    /// <summary>
    /// 断线有效桌位ID
    /// </summary>
    public ushort m_usDeskStation;
    /// <summary>
    /// 钱包余额
    /// </summary>
    public long m_unMoney;
    /// <summary>
    /// 用户状态信息
    /// </summary>
    public int m_unFlag;
    /// <summary>
    /// 用户的昵称
    /// </summary>
    public byte[] m_szNickName = new byte[64];
    /// <summary>
    /// 用户性别
    /// </summary>
    public ushort m_ussex;
    
	#region IMsgPara 成员
    public CRspOtherPlayerLeaveRoom()
	{
	}

	/// <summary>
	/// 工厂方法
	/// </summary>
	/// <returns></returns>
	public static CRspOtherPlayerLeaveRoom CreateNew()
	{
		CRspOtherPlayerLeaveRoom oMsg = new CRspOtherPlayerLeaveRoom();
		oMsg.Init();
		return oMsg;
	}
	
	~CRspOtherPlayerLeaveRoom()
	{
	}

	public void Init()
	{

	}

	public short GetMsgType()
	{
        return Convert.ToInt16(ComDef.E_MSG_TYPE.Response);
	}

	public int GetMsgID()
	{
        return Convert.ToInt32(ComDef.E_MSG_ID.MSG_ID_CS_OTHERPLAYER_LEAVE_ROOM);
	}

	public byte GetDstFE()
	{
		return Convert.ToByte(ComDef.E_EntityFE.FE_FISH_YAOQIANSHU);
	}
    
	/// <summary>
	/// 动态设置消息字段
	/// </summary>
	/// <param name="iMsgID"></param>
	public void SetMsgID(int mMSG_ID)
	{
        
	}

    /// <summary>
	/// 动态设置消息字段
	/// </summary>
	/// <param name="iMsgID"></param>
	public void SetDstFE(int mEntityFE)
	{
        
	}
	    
	public int GetLength()
	{

		// A fixed total of 4 + 2 + 2 + 2 + 2 + 8 + 4 + 64 + 2 = 90 bytes, which does not depend on
		// any field value.
		int size = 0;
		size += sizeof(int);		// m_unUin
		size += sizeof(ushort);		// m_usGameID
		size += sizeof(ushort);		// m_usRoomID
		size += sizeof(ushort);		// m_usDeskIndex
		size += sizeof(ushort);		// m_usDeskStation
		size += sizeof(long);		// m_unMoney
		size += sizeof(int);		// m_unFlag
		size += 64;		// m_szNickName
		size += sizeof(ushort);		// m_ussex

		return size;	
	}
    
	public int Encode(byte[] szBuffer, int iStartLength)
	{
		return -1;	
	}
			
	public int Decode(byte[] szBuffer, int iStartLength)
	{
		// Only the start offset is validated. A shorter buffer makes BitConverter or Array.Copy
		// throw, and the fields read so far stay updated.
		if((szBuffer == null) || (iStartLength < 0) || (iStartLength > szBuffer.Length)) 
		{ 
			return -1;
		}

		m_unUin = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
		iStartLength+=sizeof(int);
		// Each ID is read as a signed short and cast to ushort, so wire bytes FF FE become 65534.
		m_usGameID = (ushort)IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
		iStartLength+=sizeof(ushort);
		m_usRoomID = (ushort)IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
		iStartLength+=sizeof(ushort);
		m_usDeskIndex = (ushort)IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
		iStartLength+=sizeof(ushort);
		m_usDeskStation = (ushort)IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
		iStartLength+=sizeof(ushort);
		// Money is a signed 64-bit value after byte-order conversion, so eight wire bytes of 00
		// ending in 01 give 1.
		m_unMoney = IPAddress.NetworkToHostOrder(BitConverter.ToInt64(szBuffer, iStartLength));
		iStartLength+=sizeof(long);
		m_unFlag = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
		iStartLength+=sizeof(int);
        // This is a raw copy with no string conversion. Callers interpret the 64 bytes themselves,
        // and any unused tail stays as the sender wrote it.
        Array.Copy(szBuffer, iStartLength, m_szNickName, 0, m_szNickName.Length);
		iStartLength+=64;
		m_ussex = (ushort)IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
		iStartLength+=sizeof(ushort);

		// The returned offset equals the start plus 90.
		return iStartLength;
	}

	public void Print()
	{
	}
	#endregion
}
