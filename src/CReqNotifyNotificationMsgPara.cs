/*
 * Builds a request with the fixed ID MSG_ID_CS_QUERY_NOTIFICATION toward FE_BROADCAST_SVR,
 * carrying a UIN, a start index and a count. Encode writes them as one 32-bit and two 16-bit
 * big-endian values, the eight bytes GetLength reports, and returns the offset after the count.
 * The setters leave the fixed ID and destination unchanged.
 */
using System;
using System.Text;
using System.Net;

public class CReqNotifyNotificationMsgPara : IMsgPara
{
    public Int32 m_unUIN;
    public Int16 m_usThisReqStartIndex;
    public Int16 m_usThisReqCount;

    public CReqNotifyNotificationMsgPara()
    {
       
    }

    public static CReqNotifyNotificationMsgPara CreateNew()
    {
        CReqNotifyNotificationMsgPara Instance = new CReqNotifyNotificationMsgPara();
        Instance.Init();
        return Instance;
    }

    ~CReqNotifyNotificationMsgPara()
    {
    }

    public void Init()
    {
        
    }

    public Int16 GetMsgType()
    {
        return System.Convert.ToInt16(ComDef.E_MSG_TYPE.Request);
    }

    public int GetMsgID()
    {
        return System.Convert.ToInt32(ComDef.E_MSG_ID.MSG_ID_CS_QUERY_NOTIFICATION);
    }

    public byte GetDstFE()
    {
        return System.Convert.ToByte(ComDef.E_EntityFE.FE_BROADCAST_SVR);
    }

    public void SetMsgID(int mMSG_ID)
    {

    }

    public void SetDstFE(int mEntityFE)
    {

    }

    public int GetLength()
    {
        int iLength = 0;

        iLength += 4;
        iLength += 2;
        iLength += 2;

        return iLength;
    }

    public int Encode(Byte[] szBuffer, int iStartLength)
    {
        // Returns -1 for a null buffer or a start outside 0..Length; if fewer than eight bytes
        // remain after the start, CopyTo throws.
        if (szBuffer == null || iStartLength < 0 || iStartLength > szBuffer.Length)
        {
            return -1;
        }

        // For example, UIN 7, start index 0 and count 20 written from offset 0 give 00 00 00 07 00
        // 00 00 14 and a return of 8.
        Byte[] szBytes = System.BitConverter.GetBytes(IPAddress.HostToNetworkOrder(m_unUIN));
        szBytes.CopyTo(szBuffer, iStartLength);
        iStartLength += 4;

        szBytes = System.BitConverter.GetBytes(IPAddress.HostToNetworkOrder((Int16)m_usThisReqStartIndex));
        szBytes.CopyTo(szBuffer, iStartLength);
        iStartLength += 2;

        szBytes = System.BitConverter.GetBytes(IPAddress.HostToNetworkOrder((Int16)m_usThisReqCount));
        szBytes.CopyTo(szBuffer, iStartLength);
        iStartLength += 2;

        return iStartLength;
    }

    public int Decode(Byte[] szBuffer, int iStartLength)
    {
        if (szBuffer == null || iStartLength < 0 || iStartLength > szBuffer.Length)
        {
            return -1;
        }
        return iStartLength;
    }

    public void Print()
    {
    }
}
