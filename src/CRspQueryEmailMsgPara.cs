/*
 * Decodes the reply to an email-list query: a result code, a total count, the number of entries in
 * this reply, then that many email summaries, each ending in a length-prefixed title. Decode reads
 * the big-endian buffer into the public fields and m_UserEmailList, then returns the offset just
 * past the message, or -1. GetLength sums the same layout from the decoded list, so the list has
 * to be set first.
 */
using ComDef;
using System;
using System.Net;

/// <summary>
/// 查询邮件
/// </summary>
public class CRspQueryEmailMsgPara : IMsgPara
{
    //返回结果（0）：成功（非0）失败
	public short m_sResultId;
    //总的条数
    public int m_unTotal;
    //本次返回的数量
    public short m_usThisReturnNum;
    //邮件列表
    public TUserEmailSummary[] m_UserEmailList;

	public CRspQueryEmailMsgPara()
	{
	}
	
	/// <summary>构造方式</summary>
	public static CRspQueryEmailMsgPara CreateNew()
	{
		CRspQueryEmailMsgPara kResult = new CRspQueryEmailMsgPara();
		kResult.Init();
		return kResult;
	}

	~CRspQueryEmailMsgPara()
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
		return Convert.ToInt32( E_MSG_ID.MSG_ID_CS_QUERY_EMAIL_LIST);
	}
	
	public Byte GetDstFE()
	{
		return  Convert.ToByte( E_EntityFE.FE_BROADCAST_SVR );
	}
	public void SetMsgID(int mMSG_ID)
	{
			
	}
	
	public void SetDstFE(int mEntityFE)
	{
		
	}
	/// <summary>
	/// Counts the bytes Decode reads: 8 header bytes (2+4+2), then per summary 11 fixed bytes (4
	/// id, 4 time, 1 status, 2 title length) plus the title. Example: titles of 5 and 0 bytes give
	/// 8 + 16 + 11 = 35.
	/// </summary>
	public int GetLength()
	{
		int iLength = 0;
		iLength +=2; 
		iLength +=4;
	    iLength +=2;
        for ( int i = 0; i <m_UserEmailList.Length; i++ )
        {
            iLength += 11 + 1 * m_UserEmailList[i].m_usTitleLength;
        }
		return iLength;
	}
	public int Encode(byte[] szBuffer, int iStartLength)
	{
		if (szBuffer == null || iStartLength < 0 || iStartLength > szBuffer.Length)
		{
			return -1;
		}		
		return iStartLength;
	}
	public int Decode(byte[] szBuffer, int iStartLength)
	{
		if (szBuffer == null || iStartLength < 0 || iStartLength > szBuffer.Length)
		{
			return -1;
		}

        // Every multi-byte field is big-endian, and NetworkToHostOrder swaps it on a little-endian
        // host, so bytes 00 03 read as 3.
        this.m_sResultId = IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
        iStartLength += 2;
        this.m_unTotal = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
        iStartLength += 4;
        this.m_usThisReturnNum = IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
        iStartLength += 2;
        // The count is read as a signed short, so a value with the high bit set (FF FF = -1) is
        // rejected here before it can size the array.
        if (this.m_usThisReturnNum < 0)
        {
            return -1;
        }
        this.m_UserEmailList = new TUserEmailSummary[this.m_usThisReturnNum];

        for (int i = 0; i < this.m_UserEmailList.Length; i++)
        {
            TUserEmailSummary stUserEmailSummary = new TUserEmailSummary();

            stUserEmailSummary.m_unEmailId = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
            iStartLength += 4;
            stUserEmailSummary.m_unTime = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
            iStartLength += 4;
            stUserEmailSummary.m_ucEmailStatus = szBuffer[iStartLength];
            iStartLength += 1;
            stUserEmailSummary.m_usTitleLength = IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
            iStartLength += 2;
            // The title length must be non-negative and fit in the bytes still left. Otherwise -1
            // is returned, and the summaries decoded so far stay stored in m_UserEmailList.
            if (stUserEmailSummary.m_usTitleLength < 0 || stUserEmailSummary.m_usTitleLength > szBuffer.Length - iStartLength)
            {
                return -1;
            }

            byte[] szNick = new byte[stUserEmailSummary.m_usTitleLength];
            Array.Copy(szBuffer, iStartLength, szNick, 0, szNick.Length);
            iStartLength += 1 * szNick.Length;
            stUserEmailSummary.m_szTitle = CommonManager.ByteArrayToString(szNick);
            this.m_UserEmailList[i] = stUserEmailSummary;
        }

		return iStartLength;
	}
	public void Print()
	{
		
	}
}
