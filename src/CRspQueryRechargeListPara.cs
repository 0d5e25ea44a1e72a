/*
 * Decodes a list of user records: a result code, a user count, then one variable-length TUserInfo
 * per user. Decode reads the big-endian fields in wire order into m_RspUserList and returns the
 * offset past the last record, or -1 for bad arguments or a negative count. GetLength rebuilds the
 * size from the decoded count and the stored nickname and signature lengths, so it depends on an
 * earlier Decode.
 */
using ComDef;
using System;
using System.Net;

/// <summary>
/// 获取充值列表
/// </summary>
public class CRspQueryRechargeListPara : IMsgPara
{
    //返回结果（0）：成功（非0）失败
    public short m_sResult;
    //返回个数
    public short m_usRspUserCount;
    //返回内容
    public TUserInfo[] m_RspUserList;

    public CRspQueryRechargeListPara()
	{
	}

    /// <summary>构造方式</summary>
    public static CRspQueryRechargeListPara CreateNew()
    {
        CRspQueryRechargeListPara kResult = new CRspQueryRechargeListPara();
		kResult.Init();
		return kResult;
	}

    ~CRspQueryRechargeListPara()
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
        return Convert.ToInt32(E_MSG_ID.MSG_ID_CS_GET_RICH_RANKING);
	}
	
	public Byte GetDstFE()
	{
        return Convert.ToByte(E_EntityFE.FE_FRIEND_SERVER);
	}
	public void SetMsgID(int mMSG_ID)
	{
			
	}
	
	public void SetDstFE(int mEntityFE)
	{
		
	}
	/// <summary>
	/// Mirrors Decode: 4 header bytes, then per user 27 fixed bytes (4+4+8+1+1+1+1+4+1+1+1) plus
	/// the nickname and signature bytes. One user with a 4-byte nickname and an empty signature
	/// gives 4 + 27 + 4 = 35.
	/// </summary>
	public int GetLength()
	{
		int iLength = 0;
		iLength += 2; 
		iLength += 2;
        for (int i = 0; i < this.m_usRspUserCount; i++)
        {
            iLength += 4;
            iLength += 4;
            iLength += 8;
            iLength += 1;
            iLength += 1;
            iLength += 1;
            iLength += 1 * this.m_RspUserList[i].m_ucNickLen;
            iLength += 1;
            iLength += 1 * this.m_RspUserList[i].m_ucSignatureLen;
            iLength += 4;
            iLength += 1;
            iLength += 1;
            iLength += 1;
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

        this.m_sResult = IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
        iStartLength += 2;
        this.m_usRspUserCount = IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
        iStartLength += 2;

        // A negative count (high bit set in the signed short) is rejected before any list is
        // built.
        if ( m_usRspUserCount < 0 )
        {
            return -1;
        }
        // The array is reused when it already has enough slots. After a shorter reply, slots past
        // m_usRspUserCount keep entries from an earlier Decode, so read entries by the count, as
        // GetLength does, not by the array length.
        if ( m_RspUserList == null || m_RspUserList.Length < m_usRspUserCount )
        {
            m_RspUserList = new TUserInfo[ ( int ) m_usRspUserCount ];
        }
        for (int i = 0; i < this.m_usRspUserCount; i++)
        {
            TUserInfo stInfo = new TUserInfo();
            // Fields are read strictly in wire order, and the offset moves by each field's width,
            // so reordering these reads shifts every later field.
            stInfo.m_unUIN = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
            iStartLength += 4;
            stInfo.m_unExperience = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
            iStartLength += 4;
            stInfo.m_unWalletMoney = IPAddress.NetworkToHostOrder(BitConverter.ToInt64(szBuffer, iStartLength));
            iStartLength += 8;
            stInfo.m_ucSex = szBuffer[iStartLength];
            iStartLength += 1;
            stInfo.m_ucImageNo = szBuffer[iStartLength];
            iStartLength += 1;
            // Nickname and signature lengths are single unsigned bytes, so 0 to 255 and never
            // negative. If fewer bytes remain than a length asks for, Array.Copy throws instead of
            // this method returning -1.
            stInfo.m_ucNickLen = szBuffer[iStartLength];
            iStartLength += 1;
            byte[] szNick = new byte[stInfo.m_ucNickLen];
            Array.Copy(szBuffer, iStartLength, szNick, 0, stInfo.m_ucNickLen );
            stInfo.m_szNickName = CommonManager.ByteArrayToString(szNick);
            iStartLength += stInfo.m_ucNickLen * 1;
            stInfo.m_ucSignatureLen = szBuffer[iStartLength];
            iStartLength += 1;
            byte[] szSig = new byte[stInfo.m_ucSignatureLen];
            Array.Copy(szBuffer, iStartLength, szSig, 0, stInfo.m_ucSignatureLen);
            stInfo.m_szSignature = CommonManager.ByteArrayToString(szSig);
            iStartLength += stInfo.m_ucSignatureLen * 1;
            stInfo.m_unVIPLevel = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
            iStartLength += 4;
            stInfo.m_ucCertificateCellPhone = szBuffer[iStartLength];
            iStartLength += 1;
            stInfo.m_ucCertificate = szBuffer[iStartLength];
            iStartLength += 1;
            stInfo.m_ucOnlineStatus = szBuffer[iStartLength];
            iStartLength += 1;

            m_RspUserList[i] = stInfo;
        }
		return iStartLength;
	}
	public void Print()
	{

	}
}
