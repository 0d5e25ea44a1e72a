/*
 * Holds one page of a friend-list response: a result code, a total friend count, the number of
 * entries carried in this message, and that many user records. Decode reads the three big-endian
 * shorts, then each record field by field. It turns the nickname and signature bytes into strings
 * with CommonManager.ByteArrayToString and returns the offset after the last record, or -1.
 * GetLength mirrors that layout but reads the nickname and signature lengths from
 * m_FriendInfoList. It therefore needs a list already filled for m_usThisReturnNum entries, which
 * a successful Decode provides.
 */
using System;
using System.Net;

//* 包名:CRspFriendListMsgPara
//* 用途:定义消息包结构
public class CRspFriendListMsgPara : IMsgPara
{
    //返回结果
    public short m_sResultId;
    public short m_usTotalFriendNum;
    public short m_usThisReturnNum;

    /// <summary>
    /// Sized on demand by Decode; it can be longer than m_usThisReturnNum, in which case only the
    /// first m_usThisReturnNum slots belong to the latest decode.
    /// </summary>
    public TUserInfo[] m_FriendInfoList;

    public CRspFriendListMsgPara()
    { }

    public static CRspFriendListMsgPara CreateNew()
    {
        CRspFriendListMsgPara pPara = new CRspFriendListMsgPara();
        pPara.Init();
        return pPara;
    }

    ~CRspFriendListMsgPara()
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
        return Convert.ToInt32(ComDef.E_MSG_ID.MSG_ID_CS_GET_FRIEND);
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
    /// The header is three shorts (6 bytes); each record costs 27 fixed bytes plus its nickname and
    /// signature lengths. Example: one friend with a 6-byte nickname and a 10-byte signature gives
    /// 6 + 27 + 6 + 10 = 49.
    /// </summary>
    public int GetLength()
    {
        int iReturnValue = 0;
        //返回结果
        iReturnValue += sizeof(short);
        iReturnValue += sizeof(short);
        iReturnValue += sizeof(short);

        for (int i = 0; i < m_usThisReturnNum; i++)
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
            iReturnValue += sizeof(byte) * m_FriendInfoList[i].m_ucNickLen;
            //ucSignatureLen
            iReturnValue += sizeof(byte);
            //szSignature
            iReturnValue += sizeof(byte) * m_FriendInfoList[i].m_ucSignatureLen;

            // These four entries match the VIP level int and the three status bytes read at the
            // end of each record in Decode.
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
        m_usTotalFriendNum = IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
        iStartLength += sizeof(short);
        m_usThisReturnNum = IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
        iStartLength += sizeof(short);

        // A count of 0x8000 or more arrives negative from the signed short and is rejected here
        // before any array is sized.
        if (m_usThisReturnNum < 0)
        {
            return -1;
        }

        // The array is only replaced when missing or too short, so a later, shorter response
        // reuses it and leaves older records after the new ones.
        if (m_FriendInfoList == null || m_FriendInfoList.Length < m_usThisReturnNum)
        {
            m_FriendInfoList = new TUserInfo[m_usThisReturnNum];
        }

        for (int i = 0; i < m_usThisReturnNum; i++)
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
            // Nickname and signature lengths are single bytes, so each string spans 0 to 255 bytes
            // on the wire.
            tUserInfo.m_ucNickLen = szBuffer[iStartLength];
            iStartLength += sizeof(byte);

            // A zero length yields an empty array, which is still passed to ByteArrayToString.
            byte[] szTemp = new byte[tUserInfo.m_ucNickLen];
            Array.Copy(szBuffer, iStartLength, szTemp, 0, tUserInfo.m_ucNickLen);
            tUserInfo.m_szNickName = CommonManager.ByteArrayToString(szTemp);

            iStartLength += sizeof(byte) * tUserInfo.m_ucNickLen;
            tUserInfo.m_ucSignatureLen = szBuffer[iStartLength];
            iStartLength += sizeof(byte);

            byte[] szTemp2 = new byte[tUserInfo.m_ucSignatureLen];
            Array.Copy(szBuffer, iStartLength, szTemp2, 0, tUserInfo.m_ucSignatureLen);
            tUserInfo.m_szSignature = CommonManager.ByteArrayToString(szTemp2);

            iStartLength += sizeof(byte) * tUserInfo.m_ucSignatureLen;
            tUserInfo.m_unVIPLevel = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
            iStartLength += sizeof(int);
            tUserInfo.m_ucCertificateCellPhone = szBuffer[iStartLength];
            iStartLength += sizeof(byte);
            tUserInfo.m_ucCertificate = szBuffer[iStartLength];
            iStartLength += sizeof(byte);
            tUserInfo.m_ucOnlineStatus = szBuffer[iStartLength];
            iStartLength += sizeof(byte);

            // Each record is a new TUserInfo, so slots from a previous decode are replaced rather
            // than modified in place.
            m_FriendInfoList[i] = tUserInfo;
        }

        return iStartLength;
    }

    public void Print()
    {
    }

}
