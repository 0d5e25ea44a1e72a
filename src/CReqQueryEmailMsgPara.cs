/*
 * Builds the request body for the email list query sent to the broadcast server entity. Six fields
 * are packed back to back with no padding: a 32-bit user ID, a 16-bit area, a one-byte email type,
 * then day range, start index and count as 16-bit values. All multi-byte fields are in network
 * byte order. GetLength sums the same widths to 13 bytes, which matches the offset Encode returns
 * minus its start.
 */
using System;
using System.Collections.Generic;
using System.Net;
using UnityEngine;

public class CReqQueryEmailMsgPara: IMsgPara
{
    public int m_unUIN;
    public short m_usAreaId;
    /// <summary>
    /// A single byte on the wire, written without byte-order conversion.
    /// </summary>
    public byte m_ucEmailType;
    public short m_usDayRange;
    public short m_usThisReqStartIndex;
    public short m_usThisReqCount;

    public static CReqQueryEmailMsgPara CreateNew()
    {
        CReqQueryEmailMsgPara msg = new CReqQueryEmailMsgPara();
        msg.Init();
        return msg;
    }

    public CReqQueryEmailMsgPara()
    {
    }

    ~CReqQueryEmailMsgPara()
    {
    }
    public void Init()
    {

    }

    public short GetMsgType()
    {
        return Convert.ToInt16(ComDef.E_MSG_TYPE.Request);
    }

    public int GetMsgID()
    {
        return Convert.ToInt32(ComDef.E_MSG_ID.MSG_ID_CS_QUERY_EMAIL_LIST);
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
        int length = 0;
        length += sizeof(int); // m_unUin;
        length += sizeof(short); // m_usAreaId;
        length += sizeof(byte); // m_ucEmailType;
        length += sizeof(short); // m_usDayRange;
        length += sizeof(short); // m_usThisReqStartIndex;
        length += sizeof(short); // m_usThisReqCount;
        return length;
    }

    /// <summary>
    /// Writes 13 bytes starting at iStartLength and returns iStartLength + 13, e.g. 20 for a start
    /// of 7. Returns -1 only for a null buffer or an out-of-range start.
    /// </summary>
    public int Encode(byte[] szBuffer, int iStartLength)
    {
        if (szBuffer == null || iStartLength < 0 || iStartLength > szBuffer.Length)
        {
            return -1;
        }
        byte[] szTemp;

        szTemp = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((Int32)m_unUIN));
        szTemp.CopyTo(szBuffer, iStartLength);
        iStartLength = iStartLength + sizeof(Int32);

        szTemp = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((short)m_usAreaId));
        szTemp.CopyTo(szBuffer, iStartLength);
        iStartLength = iStartLength + sizeof(short);

        // The one-byte type sits between 16-bit fields, so everything after it starts at an odd
        // distance from the start; nothing realigns them.
        szBuffer[iStartLength] = m_ucEmailType;
        iStartLength = iStartLength + sizeof(byte);

        szTemp = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((short)m_usDayRange));
        szTemp.CopyTo(szBuffer, iStartLength);
        iStartLength = iStartLength + sizeof(short);

        szTemp = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((short)m_usThisReqStartIndex));
        szTemp.CopyTo(szBuffer, iStartLength);
        iStartLength = iStartLength + sizeof(short);

        szTemp = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((short)m_usThisReqCount));
        szTemp.CopyTo(szBuffer, iStartLength);
        iStartLength = iStartLength + sizeof(short);
        
        return iStartLength;
    }

    public int Decode(byte[] szBuffer, int iStartLength)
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
