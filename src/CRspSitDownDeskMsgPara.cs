/*
 * Decodes the 4-byte sit-down reply: a big-endian result code followed by a big-endian 16-bit
 * flag. Decode returns the start offset plus 4, or -1 for a null buffer or an out-of-range start.
 * Encode returns -1 for every input.
 */
using ComDef;
using System;
using System.Net;

/// <summary>
/// 坐下响应
/// </summary>
public class CRspSitDownDeskMsgPara : IMsgPara
{

    //返回结果（0）：成功（1失败）
	public short m_sResult;
	public ushort m_sFlag;

	public CRspSitDownDeskMsgPara()
	{
	}
	
	/// <summary>构造方式</summary>
	public static CRspSitDownDeskMsgPara CreateNew()
	{
		CRspSitDownDeskMsgPara kResult = new CRspSitDownDeskMsgPara();
		kResult.Init();
		return kResult;
	}

	~CRspSitDownDeskMsgPara()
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
		return Convert.ToInt32( E_MSG_ID.MSG_ID_CS_GAME_101_DOWN_DESK);
	}
	
	public Byte GetDstFE()
	{
		return  Convert.ToByte( E_EntityFE.FE_FISH_YAOQIANSHU );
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
		m_sResult = IPAddress.NetworkToHostOrder( BitConverter.ToInt16( szBuffer, iStartLength ));
        iStartLength += 2; 
		// The flag is read as a signed short and cast to ushort, so bytes FF FF give 65535, not
		// -1.
		m_sFlag = ( ushort )IPAddress.NetworkToHostOrder( BitConverter.ToInt16( szBuffer, iStartLength ));
        iStartLength += 2; 
		
		return iStartLength;
	}
	public void Print()
	{
		
	}
}
