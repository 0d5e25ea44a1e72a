/*
 * Carries the reply to a player-info update: a result code, a 32-bit mask of changed fields and a
 * length-prefixed block of up to 2048 raw bytes kept in m_szInfo. Encode and Decode use the same
 * big-endian layout, and both return the offset after the block, or -1. GetLength counts 8 header
 * bytes plus m_usInfoLen, so it reflects whatever Decode or the caller last set.
 */
using ComDef;
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;

/// <summary>
/// 更新个人信息返回
/// </summary>
public class CRspUpdatePlayerInfoMsgPara : IMsgPara
{
    //0成功;1失败
    public short sResultID;
    //变化字段位
	public int m_unFieldTypeBits;
    //返回数据长度
    public short m_usInfoLen;
    //变化字段信息
    //N:byte 2048
	public byte[] m_szInfo = new byte[2048];

	public CRspUpdatePlayerInfoMsgPara()
	{
	}
	
	/// <summary>构造方式</summary>
	public static CRspUpdatePlayerInfoMsgPara CreateNew()
	{
		CRspUpdatePlayerInfoMsgPara kResult = new CRspUpdatePlayerInfoMsgPara();
		kResult.Init();
		return kResult;
	}

	~CRspUpdatePlayerInfoMsgPara()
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
        return Convert.ToInt32(E_MSG_ID.MSG_ID_UPDATE_USERINFO);
	}
	
	public Byte GetDstFE()
	{
        return Convert.ToByte(E_EntityFE.FE_USERDB);
	}
	public void SetMsgID(int mMSG_ID)
	{
			
	}
	
	public void SetDstFE(int mEntityFE)
	{
		
	}
	/// <summary>
	/// Example: an m_usInfoLen of 10 gives 2 + 4 + 2 + 10 = 18.
	/// </summary>
	public int GetLength()
	{
		int iLength = 0;
		iLength += 2; 
		iLength += 4; 
		iLength += 2; 
		iLength += 1 * m_usInfoLen; 
		
		return iLength;
	}
	public int Encode(byte[] szBuffer, int iStartLength)
	{
		if (szBuffer == null || iStartLength < 0 || iStartLength > szBuffer.Length)
		{
			return -1;
		}
		byte[] shortBuff = System.BitConverter.GetBytes(IPAddress.HostToNetworkOrder(sResultID));
        shortBuff.CopyTo(szBuffer, iStartLength);
		iStartLength += 2;
		shortBuff = BitConverter.GetBytes( IPAddress.HostToNetworkOrder( m_unFieldTypeBits ) );
        shortBuff.CopyTo(szBuffer, iStartLength);
		iStartLength += 4;
		shortBuff = System.BitConverter.GetBytes(IPAddress.HostToNetworkOrder(m_usInfoLen));
        shortBuff.CopyTo(szBuffer, iStartLength);
        iStartLength += 2;
        // m_usInfoLen must be between 0 and m_szInfo.Length, and szBuffer must have room for every
        // write. Otherwise CopyTo or Array.Copy throws, because this method has no -1 path for it.
        Array.Copy(m_szInfo, 0, szBuffer, iStartLength, m_usInfoLen);
        iStartLength += m_usInfoLen * 1;
		return iStartLength;
	}

	public int Decode(byte[] szBuffer, int iStartLength)
	{
		if (szBuffer == null || iStartLength < 0 || iStartLength > szBuffer.Length)
		{
			return -1;
		}
        sResultID = IPAddress.NetworkToHostOrder(System.BitConverter.ToInt16(szBuffer, iStartLength));
		iStartLength += 2; 
		m_unFieldTypeBits = IPAddress.NetworkToHostOrder( BitConverter.ToInt32( szBuffer, iStartLength ));
        iStartLength += 4; 
		m_usInfoLen = IPAddress.NetworkToHostOrder( BitConverter.ToInt16( szBuffer, iStartLength ));
        iStartLength += 2; 
        // A negative, oversized or truncated length resets m_usInfoLen to 0 before failing. A
        // later GetLength then reports 8, and Encode copies no block bytes.
        if (m_usInfoLen < 0 || m_usInfoLen > m_szInfo.Length || m_usInfoLen > szBuffer.Length - iStartLength)
        {
            m_usInfoLen = 0;
            return -1;
        }
        Array.Copy(szBuffer, iStartLength, m_szInfo, 0, m_usInfoLen);
        iStartLength += m_usInfoLen * 1;
		return iStartLength;
	}
	public void Print()
	{

	}
}
