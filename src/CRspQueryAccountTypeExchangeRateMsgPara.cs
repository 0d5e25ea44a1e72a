/*
 * Decodes a list of money-type exchange rates: a 16-bit result, a 32-bit count, then that many
 * pairs of 32-bit type and rate, all big-endian. The count is checked against a cap and against
 * the bytes left before any entry is read. GetLength sums the entries held in
 * TagAccountTypeExchangeRateList.
 */
using System;
using System.Net;

public class CRspQueryAccountTypeExchangeRateMsgPara : IMsgPara
{
    /// <summary>
    /// 返回结果
    /// </summary>
    public short m_sResultId;
    /// <summary>
    /// 成功时, 返回的结果个数
    /// </summary>
    public int m_iAccountTypeNum;
    /// <summary>
    /// The upper bound on the entry count that Decode accepts.
    /// </summary>
    public const int MAX_ACCOUNT_TYPE_NUM = 100;
    /// <summary>
    /// One wire entry, exactly 8 bytes long: the type, then the rate.
    /// </summary>
    public class TagAccountTypeExchangeRate
    {
        /// <summary>
        /// 金钱类型类型
        /// </summary>
        public int m_iType;
        /// <summary>
        /// 金钱类型币与人民币兑换比率
        /// </summary>
        public int m_iRate;
        public TagAccountTypeExchangeRate() {
        }

        public int GetLength()
        {
            int size = 0 + sizeof(int) + sizeof(int);
            return size;
        }
    }
    
    public TagAccountTypeExchangeRate[] TagAccountTypeExchangeRateList;
    
	#region IMsgPara 成员
    public CRspQueryAccountTypeExchangeRateMsgPara()
	{
	}

	/// <summary>
	/// 工厂方法
	/// </summary>
	/// <returns></returns>
	public static CRspQueryAccountTypeExchangeRateMsgPara CreateNew()
	{
		CRspQueryAccountTypeExchangeRateMsgPara oMsg = new CRspQueryAccountTypeExchangeRateMsgPara();
		oMsg.Init();
		return oMsg;
	}
	
	~CRspQueryAccountTypeExchangeRateMsgPara()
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
        return Convert.ToInt32(ComDef.E_MSG_ID.MSG_ID_CS_PAYMENT_QUERY_ACCOUNT_TYPE_EXCHANGE_RATE);
	}

	public byte GetDstFE()
	{
		return Convert.ToByte(ComDef.E_EntityFE.FE_MARKETSVR);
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
		size += sizeof(short);		// m_sResultId
		size += sizeof(int);		// m_iAccountTypeNum
        // The total is 6 header bytes plus 8 per entry, so three entries give 6 + 24 = 30. The
        // list is set by Decode.
        for (int i = 0; i < TagAccountTypeExchangeRateList.Length; i++)
        {
            size += this.TagAccountTypeExchangeRateList[i].GetLength();
        }

		return size;	
	}
    
	public int Encode(byte[] szBuffer, int iStartLength)
	{
		return -1;	
	}
			
	public int Decode(byte[] szBuffer, int iStartLength)
	{
		if((szBuffer == null) || (iStartLength < 0) || (iStartLength > szBuffer.Length)) 
		{ 
			return -1;
		}

		m_sResultId = IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
		iStartLength+=sizeof(short);
		m_iAccountTypeNum = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
		iStartLength+=sizeof(int);
        // Rejects a negative count, a count above 100, and a count whose 8-byte entries would not
        // fit in the remaining bytes. For example, with a count of 3 at least 24 bytes must
        // follow. The product is taken as long so the check itself cannot overflow. m_sResultId
        // and m_iAccountTypeNum are already overwritten when -1 is returned.
        if ((m_iAccountTypeNum < 0) || (m_iAccountTypeNum > MAX_ACCOUNT_TYPE_NUM)
            || ((long)m_iAccountTypeNum * (sizeof(int) + sizeof(int)) > (long)(szBuffer.Length - iStartLength)))
        {
            return -1;
        }
        // The list is replaced only after the check passes, so a rejected reply leaves the
        // previous list in place.
        TagAccountTypeExchangeRateList = new TagAccountTypeExchangeRate[m_iAccountTypeNum];
        for (int i = 0; i < m_iAccountTypeNum; i++)
        {
            TagAccountTypeExchangeRate temp_TagAccountTypeExchangeRateList = new TagAccountTypeExchangeRate();
            temp_TagAccountTypeExchangeRateList.m_iType = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
            iStartLength+=sizeof(int);
            temp_TagAccountTypeExchangeRateList.m_iRate = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
            iStartLength+=sizeof(int);
            TagAccountTypeExchangeRateList[i] = temp_TagAccountTypeExchangeRateList;
        }

		// Returns the start offset + 6 + 8 × count.
		return iStartLength;
	}

	public void Print()
	{
        return;
	}
	#endregion
}
