/*
 * Decodes a page of notifications: a result code, a total count, the count in this reply, then
 * that many variable-length entries. Each entry is a 4-byte id, a 4-byte time, a one-byte type, a
 * 2-byte content length and then the content bytes, with integers big-endian. GetLength sums the
 * same layout over m_NotificationList, so the two must change together.
 */
using System;
using System.Net;

public class CRspNotifyNotificationMsgPara : IMsgPara
{
    /// <summary>
    /// 查询结果(请参看服务器返回来的资料.....0表示操作成功,其他表明出错，非0值请参看《端友服务器技术规范.doc》一节)
    /// </summary>
    public short m_sResultId;
    /// <summary>
    /// 通告总条数
    /// </summary>
    public short m_usTotal;
    /// <summary>
    /// 此次返回的消息记录个数
    /// </summary>
    public short m_usThisReturnNum;
    /// <summary>
    /// 通告信息组
    /// </summary>
    public TNotificationInfo[] m_NotificationList;
    
	#region IMsgPara 成员
    public CRspNotifyNotificationMsgPara()
	{
	}

	/// <summary>
	/// 工厂方法
	/// </summary>
	/// <returns></returns>
	public static CRspNotifyNotificationMsgPara CreateNew()
	{
		CRspNotifyNotificationMsgPara oMsg = new CRspNotifyNotificationMsgPara();
		oMsg.Init();
		return oMsg;
	}
	
	~CRspNotifyNotificationMsgPara()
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
        return Convert.ToInt32(ComDef.E_MSG_ID.MSG_ID_CS_QUERY_NOTIFICATION);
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
		size += sizeof(short);		// m_sResultId
		size += sizeof(short);		// m_usTotal
		size += sizeof(short);		// m_usThisReturnNum
        for (int i = 0; i < m_NotificationList.Length; i++)
        {
            // Each entry costs 11 fixed bytes plus its content length. Example: two entries with
            // 20 and 0 content bytes give 6 + (11 + 20) + (11 + 0) = 48.
            size += 4		/*m_unId*/ + 4		/*m_unTime*/ + 1		/*m_ucType*/ + 2		/*m_usLength*/ + 1*m_NotificationList[i].m_usLength;
        }

		return size;	
	}
    
	public int Encode(byte[] szBuffer, int iStartLength)
	{
		if((szBuffer == null) || (iStartLength < 0) || (iStartLength > szBuffer.Length)) 
		{ 
			return -1;
		}

		return iStartLength;	
	}
			
	public int Decode(byte[] szBuffer, int iStartLength)
	{
		if((szBuffer == null) || (iStartLength < 0) || (iStartLength > szBuffer.Length)) 
		{ 
			// Only the start offset is checked. If the buffer runs out mid-entry, a read throws
			// and the three header fields are already overwritten.
			return -1;
		}

		m_sResultId = IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
		iStartLength+=sizeof(short);
		m_usTotal = IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
		iStartLength+=sizeof(short);
		m_usThisReturnNum = IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
		iStartLength+=sizeof(short);
        // The array is created only when it is null, so on a reused object its existing length,
        // not m_usThisReturnNum, decides how many entries are read. A negative count read from the
        // wire makes the allocation throw.
        if (m_NotificationList == null) m_NotificationList = new TNotificationInfo[m_usThisReturnNum];
        for (int j_m_NotificationList = 0; j_m_NotificationList < m_NotificationList.Length; ++j_m_NotificationList)
        {
		    TNotificationInfo temp_m_NotificationList = new TNotificationInfo();
		    temp_m_NotificationList.m_unId = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
		    iStartLength+=sizeof(int);
		    temp_m_NotificationList.m_unTime = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
		    iStartLength+=sizeof(int);
		    temp_m_NotificationList.m_ucType = szBuffer[iStartLength];
		    iStartLength+=sizeof(byte);
		    // The length is read as a signed 16-bit value, so a wire value of 32768 or more comes
		    // out negative and the array allocation below throws.
		    temp_m_NotificationList.m_usLength = IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
		    iStartLength+=sizeof(short);
            byte[] tm_szContent = new byte[temp_m_NotificationList.m_usLength];
            // The copy length comes from the array just built, which keeps the copy and the offset
            // advance in step.
            Array.Copy(szBuffer, iStartLength, tm_szContent, 0, tm_szContent.Length);
		    iStartLength+=sizeof(byte)*tm_szContent.Length;
		    temp_m_NotificationList.m_szContent = CommonManager.ByteArrayToString(tm_szContent);
		    m_NotificationList[j_m_NotificationList] = temp_m_NotificationList;
        }

		return iStartLength;
	}

	public void Print()
	{
	}
	#endregion
}
