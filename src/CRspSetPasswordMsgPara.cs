/*
 * Decodes the bank server's 10-byte reply to a password change: a 4-byte size field, a 2-byte
 * result code and the 4-byte user id, each big-endian. Decode returns the offset past the user id,
 * or -1 for a null buffer or an out-of-range start. Encode returns -1 for every input.
 */
using ComDef;
using System;
using System.Net;

/// <summary>
/// 设置密码(银行服务器)
/// </summary>
public class CRspSetPasswordMsgPara : IMsgPara
{
    //协议头大小
    public int m_iSize;
    //返回结果（0）：成功（1）：密码错误（2）：帐号不存在（3）：系统繁忙（4）：查询余额时密码错误锁定
    public short m_sResult;
    //当前游戏ID
    public int m_iUin;

	public CRspSetPasswordMsgPara()
	{
	}

	/// <summary>构造方式</summary>
	public static CRspSetPasswordMsgPara CreateNew()
	{
		CRspSetPasswordMsgPara kResult = new CRspSetPasswordMsgPara();
		kResult.Init();
		return kResult;
	}

	~CRspSetPasswordMsgPara()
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
		return Convert.ToInt32( E_MSG_ID.MSG_ID_CHANGE_PASSWORD);
	}
	
	public Byte GetDstFE()
	{
		return  Convert.ToByte( E_EntityFE.FE_MARKETSVR );
	}
	public void SetMsgID(int mMSG_ID)
	{
			
	}
	
	public void SetDstFE(int mEntityFE)
	{
		
	}
	/// <summary>
	/// 4 + 2 + 4 = 10 bytes.
	/// </summary>
	public int GetLength()
	{
		int iLength = 0;
		iLength += 4; 
		iLength += 2; 
		iLength += 4; 
         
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
		// Reading from offset o uses bytes o to o+9, so a successful call returns o + 10.
		m_iSize = IPAddress.NetworkToHostOrder( BitConverter.ToInt32( szBuffer, iStartLength ));
        iStartLength += 4; 
		m_sResult = IPAddress.NetworkToHostOrder( BitConverter.ToInt16( szBuffer, iStartLength ));
        iStartLength += 2; 
		m_iUin = IPAddress.NetworkToHostOrder( BitConverter.ToInt32( szBuffer, iStartLength ));
        iStartLength += 4; 
		
		return iStartLength;
	}
	public void Print()
	{
		
	}
}
