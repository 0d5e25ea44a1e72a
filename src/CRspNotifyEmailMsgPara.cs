/*
 * Writes a user ID and an email ID into an outgoing buffer as two big-endian 32-bit integers, 8
 * bytes in all. It also reports the message type, ID and destination used to route the message.
 * GetLength and Encode must agree on that 8-byte layout.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;

public class CRspNotifyEmailMsgPara : IMsgPara
{
    /// <summary>
    /// 用户Id
    /// </summary>
    public int m_unUIN;
    
    /// <summary>
    /// 邮件Id
    /// </summary>
    public int m_unEmailId;
    
	#region IMsgPara 成员
    public CRspNotifyEmailMsgPara()
	{
	}

	/// <summary>
	/// 工厂方法
	/// </summary>
	/// <returns></returns>
	public static CRspNotifyEmailMsgPara CreateNew()
	{
		CRspNotifyEmailMsgPara oMsg = new CRspNotifyEmailMsgPara();
		oMsg.Init();
		return oMsg;
	}
	
	~CRspNotifyEmailMsgPara()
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
        return Convert.ToInt32(ComDef.E_MSG_ID.MSG_ID_CS_NOTIFY_CLIENT_EMAIL);
	}

	public byte GetDstFE()
	{
		return Convert.ToByte(ComDef.E_EntityFE.FE_BROADCAST_SVR);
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

		int size = 0;
		size += sizeof(int);		// m_unUIN
		size += sizeof(int);		// m_unEmailId

		return size;	
	}
    
	public int Encode(byte[] szBuffer, int iStartLength)
	{
		if((szBuffer == null) || (iStartLength < 0) || (iStartLength > szBuffer.Length)) 
		{ 
			return -1;
		}

		// HostToNetworkOrder makes the value big-endian before GetBytes, so a UIN of 1 is written
		// as 00 00 00 01. CopyTo throws if fewer than 4 bytes remain after the offset.
		byte[] m_unUIN = BitConverter.GetBytes(IPAddress.HostToNetworkOrder(this.m_unUIN));
		m_unUIN.CopyTo(szBuffer, iStartLength);
		iStartLength += sizeof(int);
		byte[] m_unEmailId = BitConverter.GetBytes(IPAddress.HostToNetworkOrder(this.m_unEmailId));
		m_unEmailId.CopyTo(szBuffer, iStartLength);
		iStartLength += sizeof(int);

		// The returned offset is iStartLength + 8, where the next field or message can be written.
		return iStartLength;	
	}
			
	public int Decode(byte[] szBuffer, int iStartLength)
	{
		if((szBuffer == null) || (iStartLength < 0) || (iStartLength > szBuffer.Length)) 
		{
			return -1;
		}

		return iStartLength;
	}

	public void Print()
	{
	}
	#endregion
}
