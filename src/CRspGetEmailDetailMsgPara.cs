/*
 * Holds the response to an email-detail query: a result code and one email record. Decode reads
 * the result, then the email id, time, status byte and two length-prefixed strings (title and
 * content). It converts each string with CommonManager.ByteArrayToString and returns the offset
 * after the content, or -1. GetLength reports the size of that layout using the title and content
 * lengths of the stored record.
 */
using System;
using System.Net;

//* 包名:CRspGetEmailDetailMsgPara
//* 用途:定义消息包结构
public class CRspGetEmailDetailMsgPara : IMsgPara
{
    public short m_sResultId;
    /// <summary>
    /// Assigned only at the end of a successful Decode; a failed decode leaves the previous record
    /// here while m_sResultId may already hold the new value.
    /// </summary>
    public TUserEmailDetail m_EmailDetailInfo;

    public CRspGetEmailDetailMsgPara()
    { }

    public static CRspGetEmailDetailMsgPara CreateNew()
    {
        CRspGetEmailDetailMsgPara pPara = new CRspGetEmailDetailMsgPara();
        pPara.Init();
        return pPara;
    }

    ~CRspGetEmailDetailMsgPara()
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
        return Convert.ToInt32(ComDef.E_MSG_ID.MSG_ID_CS_QUERY_EMAIL_DETAIL);
    }

    public byte GetDstFE()
    {
        return Convert.ToByte(ComDef.E_EntityFE.FE_BROADCAST_SVR);
    }

    public void SetMsgID(int mMSG_ID)
    {
    }

    public void SetDstFE(int mEntityFE)
    {
    }

    public int GetLength()
    {
        int iReturnValue = 0;

        iReturnValue += sizeof(short);
        // The record's fixed part is 4 + 4 + 1 + 2 + 2 = 13 bytes around the two strings, so a
        // 5-byte title and 20-byte content give 2 + 13 + 5 + 20 = 40.
        iReturnValue += sizeof(int) + sizeof(int) + sizeof(byte) + sizeof(short) + sizeof(byte) * m_EmailDetailInfo.m_usTitleLength + sizeof(short) + sizeof(byte) * m_EmailDetailInfo.m_usContentLength;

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

        TUserEmailDetail emailDetailInfo = new TUserEmailDetail();
        emailDetailInfo.m_unEmailId = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
        iStartLength += sizeof(int);
        emailDetailInfo.m_unTime = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
        iStartLength += sizeof(int);
        emailDetailInfo.m_ucEmailStatus = szBuffer[iStartLength];
        iStartLength += sizeof(byte);
        emailDetailInfo.m_usTitleLength = IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
        iStartLength += sizeof(short);

        // Signed-short lengths of 0x8000 or more read as negative and are rejected, as are lengths
        // longer than the bytes left in the buffer.
        if (emailDetailInfo.m_usTitleLength < 0 || emailDetailInfo.m_usTitleLength > szBuffer.Length - iStartLength)
        {
            return -1;
        }

        byte[] szTemp = new byte[emailDetailInfo.m_usTitleLength];
        Array.Copy(szBuffer, iStartLength, szTemp, 0, szTemp.Length);
        iStartLength += sizeof(byte) * szTemp.Length;
        emailDetailInfo.m_szTitle = CommonManager.ByteArrayToString(szTemp);

        emailDetailInfo.m_usContentLength = IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
        iStartLength += sizeof(short);

        // Same rule for the content length, checked against the bytes remaining after the title
        // and this length field.
        if (emailDetailInfo.m_usContentLength < 0 || emailDetailInfo.m_usContentLength > szBuffer.Length - iStartLength)
        {
            return -1;
        }

        byte[] szTemp2 = new byte[emailDetailInfo.m_usContentLength];
        Array.Copy(szBuffer, iStartLength, szTemp2, 0, szTemp2.Length);
        iStartLength += sizeof(byte) * szTemp2.Length;
        emailDetailInfo.m_szContent = CommonManager.ByteArrayToString(szTemp2);

        m_EmailDetailInfo = emailDetailInfo;

        return iStartLength;
    }

    public void Print()
    {
    }
}
