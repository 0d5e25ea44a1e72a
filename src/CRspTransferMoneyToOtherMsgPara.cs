/*
 * Decodes the fixed 52-byte reply to a money transfer, with every field big-endian. It holds a
 * size, a result code, sender and receiver ids, a transfer type, a sequence number and four 64-bit
 * balances. Decode reads them strictly in that order, moving the offset by each field's width, and
 * returns the offset past the last balance. It returns -1 for a null buffer or a start offset
 * outside it. Encode returns -1 for every input, and GetLength reports the same 52 bytes that
 * Decode consumes.
 */
using ComDef;
using System;
using System.Net;

/// <summary>
/// 交易
/// </summary>
public class CRspTransferMoneyToOtherMsgPara : IMsgPara
{
    //协议头大小
    public int m_iSize;
    //返回结果（0）：成功（1）：密码错误（2）：帐号不存在（3）：系统繁忙（4）：查询余额时密码错误锁定
    public short m_sResult;
    //当前游戏ID
    public int m_iUin;
    //目的玩家ID
    public int m_iDstUin;
    //交易类型（暂不用）1 赠送  2 转账
    public short m_UseType;
    //交易序列号
    public int m_unSequence;
    //银行余额
    public long m_i64BankBalance;
    //宝箱余额
    public long m_i64TreasureBalance;
    //金币余额
    public long m_i64CoinBalance;
    //积分余额
    public long m_un64AuxiliaryBalance;
	public CRspTransferMoneyToOtherMsgPara()
	{
	}
	
	/// <summary>构造方式</summary>
	public static CRspTransferMoneyToOtherMsgPara CreateNew()
	{
		CRspTransferMoneyToOtherMsgPara kResult = new CRspTransferMoneyToOtherMsgPara();
		kResult.Init();
		return kResult;
	}

	~CRspTransferMoneyToOtherMsgPara()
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
        return Convert.ToInt32(E_MSG_ID.MSG_ID_TRANSFER_MONEY);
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
	/// 4 + 2 + 4 + 4 + 2 + 4 + 8 × 4 = 52 bytes. The two 2-byte fields sit at offsets 4 and 14, and
	/// the balances fill bytes 20 to 51.
	/// </summary>
	public int GetLength()
	{
		int iLength = 0;
		iLength += 4; 
		iLength += 2; 
		iLength += 4; 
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
		m_iSize = IPAddress.NetworkToHostOrder( BitConverter.ToInt32( szBuffer, iStartLength ));
        iStartLength += 4; 
		m_sResult = IPAddress.NetworkToHostOrder( BitConverter.ToInt16( szBuffer, iStartLength ));
        iStartLength += 2; 
		m_iUin = IPAddress.NetworkToHostOrder( BitConverter.ToInt32( szBuffer, iStartLength ));
        iStartLength += 4; 
		m_iDstUin = IPAddress.NetworkToHostOrder( BitConverter.ToInt32( szBuffer, iStartLength ));
        iStartLength += 4; 
		// The transfer type is a signed 2-byte field between the receiver id and the sequence
		// number. Dropping or widening this read would shift the sequence number and all four
		// balances.
		m_UseType = IPAddress.NetworkToHostOrder( BitConverter.ToInt16( szBuffer, iStartLength ));
        iStartLength += 2; 
		m_unSequence = IPAddress.NetworkToHostOrder( BitConverter.ToInt32( szBuffer, iStartLength ));
        iStartLength += 4; 
		m_i64BankBalance = IPAddress.NetworkToHostOrder( BitConverter.ToInt64( szBuffer, iStartLength ));
        iStartLength += 8; 
		m_i64TreasureBalance = IPAddress.NetworkToHostOrder( BitConverter.ToInt64( szBuffer, iStartLength ));
        iStartLength += 8; 
		m_i64CoinBalance = IPAddress.NetworkToHostOrder( BitConverter.ToInt64( szBuffer, iStartLength ));
        iStartLength += 8; 
		m_un64AuxiliaryBalance = IPAddress.NetworkToHostOrder( BitConverter.ToInt64( szBuffer, iStartLength ));
        iStartLength += 8; 
		
		return iStartLength;
	}
	public void Print()
	{
		
	}
}
