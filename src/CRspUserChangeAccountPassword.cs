/*
 * Decodes the 2-byte reply to an account password change, which is one big-endian result code.
 * Decode returns the start offset plus 2, or -1 for a null buffer or a start offset outside it.
 * Encode returns -1 for every input.
 */
using ComDef;
using System;
using System.Net;

/// <summary>
/// 用户修改账号密码响应
/// </summary>
public class CRspUserChangeAccountPassword : IMsgPara
{
    //结果 0成功1失败
	public short m_sResultId;

	public CRspUserChangeAccountPassword()
	{
	}
	
	/// <summary>构造方式</summary>
	public static CRspUserChangeAccountPassword CreateNew()
	{
		CRspUserChangeAccountPassword kResult = new CRspUserChangeAccountPassword();
		kResult.Init();
		return kResult;
	}

	~CRspUserChangeAccountPassword()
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
        return Convert.ToInt32(E_MSG_ID.MSG_ID_CS_USER_CHANGE_ACCOUNT_PASSWD);
	}
	
	public Byte GetDstFE()
	{
        return Convert.ToByte(E_EntityFE.FE_OPENLOGIN_SERVER);
	}
	public void SetMsgID(int mMSG_ID)
	{
			
	}
	
	public void SetDstFE(int mEntityFE)
	{
		
	}
	public int GetLength()
	{
		int iLength = 0;
		iLength += 2; 
		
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
		// This read needs two bytes from the start offset. With fewer, BitConverter.ToInt16 throws
		// instead of this method returning -1.
		m_sResultId = IPAddress.NetworkToHostOrder( BitConverter.ToInt16( szBuffer, iStartLength ));
        iStartLength += 2; 
		
		return iStartLength;
	}
	public void Print()
	{
		
	}
}
