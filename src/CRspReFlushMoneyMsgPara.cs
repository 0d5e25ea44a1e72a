/*
 * Decodes a fixed 42-byte money-balance reply: a size field, a result code, the user id and four
 * 64-bit balances, each big-endian. Decode fills them in that order and returns the offset after
 * the last balance, or -1 when the buffer is null or the start offset is outside it. Encode
 * returns -1 for every input.
 */
using ComDef;
using System;
using System.Net;

/// <summary>
/// 刷新钱
/// </summary>
public class CRspReFlushMoneyMsgPara : IMsgPara
{
    //协议头大小
    public UInt32 m_iSize;
    //返回结果（0）：成功（1）：密码错误（2）：帐号不存在（3）：系统繁忙（4）：查询余额时密码错误锁定
    public short m_sResult;
    //当前游戏ID
    public UInt32 m_iUin;
    //银行余额
    public Int64 m_i64BankBalance;
    //宝箱余额
    public Int64 m_i64TreasureBalance;
    //金币余额
    public Int64 m_i64CoinBalance;
    public Int64 m_i64LuckyBomb;

	public CRspReFlushMoneyMsgPara()
	{
	}
	
	/// <summary>构造方式</summary>
	public static CRspReFlushMoneyMsgPara CreateNew()
	{
		CRspReFlushMoneyMsgPara kResult = new CRspReFlushMoneyMsgPara();
		kResult.Init();
		return kResult;
	}

	~CRspReFlushMoneyMsgPara()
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
        return Convert.ToInt32(E_MSG_ID.MSG_ID_MONEY_REQUEST_CHANGE);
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
	/// 4 + 2 + 4 + 8 × 4 = 42 bytes, the same widths Decode consumes.
	/// </summary>
	public int GetLength()
	{
		int iLength = 0;
		iLength += 4; 
		iLength += 2; 
		iLength += 4; 
		iLength += 8; 
		iLength += 8; 
		iLength += 8; 
		iLength += 8; 
         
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
		// The size and the user id arrive as signed 32-bit values and are cast to UInt32 without
		// an overflow check, so bytes FF FF FF FF become 4294967295 rather than -1.
		m_iSize = ( UInt32 )IPAddress.NetworkToHostOrder( BitConverter.ToInt32( szBuffer, iStartLength ));
        iStartLength += 4; 
		m_sResult = IPAddress.NetworkToHostOrder( BitConverter.ToInt16( szBuffer, iStartLength ));
        iStartLength += 2; 
		m_iUin = ( UInt32 )IPAddress.NetworkToHostOrder( BitConverter.ToInt32( szBuffer, iStartLength ));
        iStartLength += 4; 
		m_i64BankBalance = IPAddress.NetworkToHostOrder( BitConverter.ToInt64( szBuffer, iStartLength ));
        iStartLength += 8; 
		m_i64TreasureBalance = IPAddress.NetworkToHostOrder( BitConverter.ToInt64( szBuffer, iStartLength ));
        iStartLength += 8; 
		m_i64CoinBalance = IPAddress.NetworkToHostOrder( BitConverter.ToInt64( szBuffer, iStartLength ));
        iStartLength += 8; 
		// m_i64LuckyBomb is the last field, and its 8 bytes are what make this layout 42 bytes
		// where the save-to-bank reply has 34.
		m_i64LuckyBomb = IPAddress.NetworkToHostOrder( BitConverter.ToInt64( szBuffer, iStartLength ));
        iStartLength += 8; 
		
		return iStartLength;
	}
	public void Print()
	{
		
	}
}
