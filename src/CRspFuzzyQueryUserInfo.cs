/*
 * Holds a fuzzy user-search response: a result code, a 32-bit total, a 32-bit count for this
 * message, and that many user records in the same layout the friend-list response uses. Decode
 * reads the header and checks the count against the bytes left. It then builds a fresh m_UserList
 * record by record and returns the offset after the last one, or -1. GetLength walks m_UserList
 * for m_unThisReturnCount entries, so it relies on Decode having set both consistently.
 */
using System;
using System.Net;

//* 包名:CRspFuzzyQueryUserInfo
//* 用途:定义消息包结构
public class CRspFuzzyQueryUserInfo : IMsgPara
{
    //返回结果
    public short m_sResultId;
    public int m_unTotal;
    public int m_unThisReturnCount;

    public TUserInfo[] m_UserList;

    public CRspFuzzyQueryUserInfo()
    { }

    public static CRspFuzzyQueryUserInfo CreateNew()
    {
        CRspFuzzyQueryUserInfo pPara = new CRspFuzzyQueryUserInfo();
        pPara.Init();
        return pPara;
    }

    ~CRspFuzzyQueryUserInfo()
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
        return Convert.ToInt32(ComDef.E_MSG_ID.MSG_ID_CS_FUZZY_QUERY_USER_INFO);
    }

    public byte GetDstFE()
    {
        return Convert.ToByte(ComDef.E_EntityFE.FE_FRIEND_SERVER);
    }

    public void SetMsgID(int mMSG_ID)
    {
    }

    public void SetDstFE(int mEntityFE)
    {
    }

    /// <summary>
    /// The header is 2 + 4 + 4 = 10 bytes; each record adds 27 fixed bytes plus its nickname and
    /// signature lengths. Example: two users with 5- and 8-byte nicknames and empty signatures give
    /// 10 + 32 + 35 = 77.
    /// </summary>
    public int GetLength()
    {
        int iReturnValue = 0;
        //返回结果
        iReturnValue += sizeof(short);
        iReturnValue += sizeof(int);
        iReturnValue += sizeof(int);

        for (int i = 0; i < m_unThisReturnCount; i++)
        {
            //unUIN
            iReturnValue += sizeof(int);
            //unExperience
            iReturnValue += sizeof(int);
            //unWalletMoney
            iReturnValue += sizeof(Int64);
            //ucSex
            iReturnValue += sizeof(byte);
            //ucImageNo
            iReturnValue += sizeof(byte);
            //ucNickLen
            iReturnValue += sizeof(byte);
            //szNickName
            iReturnValue += sizeof(byte) * m_UserList[i].m_ucNickLen;
            //ucSignatureLen
            iReturnValue += sizeof(byte);
            //szSignature
            iReturnValue += sizeof(byte) * m_UserList[i].m_ucSignatureLen;

            iReturnValue += sizeof(int);
            iReturnValue += sizeof(byte);
            iReturnValue += sizeof(byte);
            iReturnValue += sizeof(byte);
        }

        return iReturnValue;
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

        m_sResultId = IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
        iStartLength += sizeof(short);
        m_unTotal = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
        iStartLength += sizeof(int);
        m_unThisReturnCount = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
        iStartLength += sizeof(int);

        // Smallest possible record, 4 + 4 + 8 + 4 + 4 + 3 = 27 bytes: the four single bytes are
        // sex, image and both length prefixes, with empty nickname and signature.
        int iMinEntryLength = sizeof(int) + sizeof(int) + sizeof(Int64) + sizeof(byte) * 4 + sizeof(int) + sizeof(byte) * 3;
        // Rejects negative counts and counts that could not fit even if every record were minimal.
        // Example: 100 bytes left after the header allow at most 100 / 27 = 3 records, so a count
        // of 4 fails before any allocation.
        if (m_unThisReturnCount < 0 || m_unThisReturnCount > (szBuffer.Length - iStartLength) / iMinEntryLength)
        {
            // On failure the count and list are both reset to empty, so GetLength afterwards sees
            // zero records.
            m_unThisReturnCount = 0;
            m_UserList = new TUserInfo[0];
            return -1;
        }

        // Always a fresh array of exactly the decoded count, so no records from an earlier decode
        // remain.
        m_UserList = new TUserInfo[m_unThisReturnCount];
        for (int i = 0; i < m_unThisReturnCount; i++)
        {
            TUserInfo tUserInfo = new TUserInfo();
            tUserInfo.m_unUIN = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
            iStartLength += sizeof(int);
            tUserInfo.m_unExperience = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
            iStartLength += sizeof(int);
            tUserInfo.m_unWalletMoney = IPAddress.NetworkToHostOrder(BitConverter.ToInt64(szBuffer, iStartLength));
            iStartLength += sizeof(Int64);

            tUserInfo.m_ucSex = szBuffer[iStartLength];
            iStartLength += sizeof(byte);
            tUserInfo.m_ucImageNo = szBuffer[iStartLength];
            iStartLength += sizeof(byte);
            // Each string is preceded by a one-byte length, so it spans 0 to 255 bytes and the
            // offset moves by exactly that many.
            tUserInfo.m_ucNickLen = szBuffer[iStartLength];
            iStartLength += sizeof(byte);
            byte[] tNickNameBuffer = new byte[tUserInfo.m_ucNickLen];
            Array.Copy(szBuffer, iStartLength, tNickNameBuffer, 0, tUserInfo.m_ucNickLen);
            tUserInfo.m_szNickName = CommonManager.ByteArrayToString(tNickNameBuffer);
            iStartLength += sizeof(byte) * tUserInfo.m_ucNickLen;
            tUserInfo.m_ucSignatureLen = szBuffer[iStartLength];
            iStartLength += sizeof(byte);
            byte[] tSignatureBuffer = new byte[tUserInfo.m_ucSignatureLen];
            Array.Copy(szBuffer, iStartLength, tSignatureBuffer, 0, tUserInfo.m_ucSignatureLen);
            tUserInfo.m_szSignature = CommonManager.ByteArrayToString(tSignatureBuffer);
            iStartLength += sizeof(byte) * tUserInfo.m_ucSignatureLen;
            tUserInfo.m_unVIPLevel = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
            iStartLength += sizeof(int);
            tUserInfo.m_ucCertificateCellPhone = szBuffer[iStartLength];
            iStartLength += sizeof(byte);
            tUserInfo.m_ucCertificate = szBuffer[iStartLength];
            iStartLength += sizeof(byte);
            tUserInfo.m_ucOnlineStatus = szBuffer[iStartLength];
            iStartLength += sizeof(byte);

            m_UserList[i] = tUserInfo;
        }

        // Returns the offset after the last record so the caller can continue from there.
        return iStartLength;
    }

    public void Print()
    {
    }
}
