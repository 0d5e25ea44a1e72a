/*
 * Decodes a fixed 34-byte save-to-bank reply: a size field, a result code whose values are listed
 * on m_sResult, the user id and three 64-bit balances, all big-endian. Decode fills the fields in
 * that order and returns the offset after the coin balance, or -1 for a null buffer or a start
 * offset outside it. Encode returns -1 for every input.
 */
using ComDef;
using System;
using System.Net;

/// <summary>
/// 保存到银行
/// </summary>
public class CRspSaveMoneyToBankMsgPara : IMsgPara
{
    //协议头大小
    public int m_iSize;
    //返回结果（0）：成功（1）：密码错误（2）：帐号不存在（3）：系统繁忙（4）：查询余额时密码错误锁定
    public short m_sResult;
    //当前游戏ID
    public int m_iUin;
    //银行余额
    public Int64 m_i64BankBalance;
    //宝箱余额
    public Int64 m_i64TreasureBalance;
    //金币余额
    public Int64 m_i64CoinBalance;

	public CRspSaveMoneyToBankMsgPara()
	{
	}
	
	/// <summary>构造方式</summary>
	public static CRspSaveMoneyToBankMsgPara CreateNew()
	{
		CRspSaveMoneyToBankMsgPara kResult = new CRspSaveMoneyToBankMsgPara();
		kResult.Init();
		return kResult;
	}

	~CRspSaveMoneyToBankMsgPara()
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
		return Convert.ToInt32( E_MSG_ID.MSG_ID_SAVE_MONEY);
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
	/// 4 + 2 + 4 + 8 × 3 = 34 bytes. Keep this in step with the reads in Decode.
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
		// Unlike in the refresh-money reply, the size and the user id stay signed ints here, so
		// bytes FF FF FF FF decode as -1.
		m_iSize = IPAddress.NetworkToHostOrder( BitConverter.ToInt32( szBuffer, iStartLength ));
        iStartLength += 4; 
		m_sResult = IPAddress.NetworkToHostOrder( BitConverter.ToInt16( szBuffer, iStartLength ));
        iStartLength += 2; 
		m_iUin = IPAddress.NetworkToHostOrder( BitConverter.ToInt32( szBuffer, iStartLength ));
        iStartLength += 4; 
		m_i64BankBalance = IPAddress.NetworkToHostOrder( BitConverter.ToInt64( szBuffer, iStartLength ));
        iStartLength += 8; 
		m_i64TreasureBalance = IPAddress.NetworkToHostOrder( BitConverter.ToInt64( szBuffer, iStartLength ));
        iStartLength += 8; 
		m_i64CoinBalance = IPAddress.NetworkToHostOrder( BitConverter.ToInt64( szBuffer, iStartLength ));
        iStartLength += 8; 
		
		return iStartLength;
	}
	public void Print()
	{
		
	}
}
