/*
 * Heartbeat message carrying one 32-bit timestamp, reported as a Request with the fixed message ID
 * MSG_ID_CS_HEARTBEAT and destination FE_CLIENT. Encode and Decode move the timestamp as four
 * big-endian bytes at the given offset and return the offset past them, so the value round-trips.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;

public class CReqHeartBeatGamePara : IMsgPara
{
    public Int32 m_TimeStamep;

    private ComDef.E_MSG_ID m_MSG_ID;
    private ComDef.E_EntityFE m_EntityFE;

    public CReqHeartBeatGamePara()
    {
        m_TimeStamep = 0;
    }

    public static CReqHeartBeatGamePara CreateNew()
    {
        CReqHeartBeatGamePara Instance = new CReqHeartBeatGamePara();
        Instance.Init();
        return Instance;
    }

    ~CReqHeartBeatGamePara()
    {
    }

    /// <summary>
    /// Resets the timestamp to zero. CreateNew calls this, so a fresh instance encodes 00 00 00 00
    /// until the caller sets a value.
    /// </summary>
    public void Init()
    {
        m_TimeStamep = 0;
    }

    public Int16 GetMsgType()
    {
        return System.Convert.ToInt16(ComDef.E_MSG_TYPE.Request);
    }

    public int GetMsgID()
    {
        return System.Convert.ToInt32(ComDef.E_MSG_ID.MSG_ID_CS_HEARTBEAT);
    }

    public byte GetDstFE()
    {
        return System.Convert.ToByte(ComDef.E_EntityFE.FE_CLIENT);
    }

    public void SetMsgID(int mMSG_ID)
    {
        m_MSG_ID = (ComDef.E_MSG_ID)mMSG_ID;
    }

    public void SetDstFE(int mEntityFE)
    {
        m_EntityFE = (ComDef.E_EntityFE)mEntityFE;
    }

    public int GetLength()
    {
        int iLength = 0;
        iLength += 4;
        return iLength;
    }

    public int Encode(Byte[] szBuffer, int iStartLength)
    {
        if (szBuffer == null || iStartLength < 0 || iStartLength > szBuffer.Length)
        {
            return -1;
        }

        // A timestamp of 1 is written as 00 00 00 01, most significant byte first.
        Byte[] szBytes = System.BitConverter.GetBytes(System.Net.IPAddress.HostToNetworkOrder(m_TimeStamep));
        szBytes.CopyTo(szBuffer, iStartLength);
        iStartLength += 4;

        return iStartLength;
    }

    public int Decode(Byte[] szBuffer, int iStartLength)
    {
        if (szBuffer == null || iStartLength < 0 || iStartLength > szBuffer.Length)
        {
            return -1;
        }

        // ToInt32 throws if fewer than four bytes remain, because the guard only checks that the
        // start lies within the buffer.
        m_TimeStamep = System.Net.IPAddress.NetworkToHostOrder(System.BitConverter.ToInt32(szBuffer, iStartLength));
        iStartLength += 4;

        return iStartLength;
    }

    public void Print()
    {
    }
}
