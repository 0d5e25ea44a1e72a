/*
 * Builds the request body for the change-password message sent to the market server entity. Encode
 * writes size, user ID, destination account type and time as big-endian integers, followed by the
 * old and then the new 32-byte password arrays. That is 78 bytes in total, and GetLength returns
 * the same count.
 */
using System;
using System.Collections.Generic;
using System.Net;
using UnityEngine;

public class CReqSetPasswordMsgPara: IMsgPara
{
    public int m_iSize;
    public int m_iUin;
    public short m_sDstAccountType;
    /// <summary>
    /// Fixed 32-byte slots. Both arrays are sent whole, so a shorter password leaves its trailing
    /// bytes as whatever the array holds, which is zero after allocation.
    /// </summary>
    public byte[] m_szOldPassword = new byte[32];
    public byte[] m_szNewPassword = new byte[32];
    public Int32 m_iTime;

    public static CReqSetPasswordMsgPara CreateNew()
    {
        CReqSetPasswordMsgPara msg = new CReqSetPasswordMsgPara();
        msg.Init();
        return msg;
    }

    public CReqSetPasswordMsgPara()
    {
    }

    ~CReqSetPasswordMsgPara()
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
        return Convert.ToInt32(ComDef.E_MSG_ID.MSG_ID_CHANGE_PASSWORD);
    }

    public byte GetDstFE()
    {
        return Convert.ToByte(ComDef.E_EntityFE.FE_MARKETSVR);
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
        length += sizeof(int); // m_iSize;
        length += sizeof(int); // m_iUin;
        length += sizeof(short); // m_sDstAccountType;
        length += sizeof(Int32); // m_iTime;
        length += 32; // m_szOldPassword
        length += 32; // m_szNewPassword
        return length;

    }

    /// <summary>
    /// Returns the start plus 78, e.g. 100 for a start of 22, or -1 for a null buffer or a start
    /// outside it. The order old-then-new is set by the two copies at the end; swapping them would
    /// swap the passwords on the wire.
    /// </summary>
    public int Encode(byte[] szBuffer, int iStartLength)
    {
        if (szBuffer == null || iStartLength < 0 || iStartLength > szBuffer.Length)
        {
            return -1;
        }
        byte[] szTemp;

        szTemp = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((Int32)m_iSize));
        szTemp.CopyTo(szBuffer, iStartLength);
        iStartLength = iStartLength + sizeof(Int32);

        szTemp = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((Int32)m_iUin));
        szTemp.CopyTo(szBuffer, iStartLength);
        iStartLength = iStartLength + sizeof(Int32);

        szTemp = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((Int16)m_sDstAccountType));
        szTemp.CopyTo(szBuffer, iStartLength);
        iStartLength = iStartLength + sizeof(short);

        szTemp = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((Int32)m_iTime));
        szTemp.CopyTo(szBuffer, iStartLength);
        iStartLength = iStartLength + sizeof(Int32);

        Array.Copy(m_szOldPassword, 0, szBuffer, iStartLength, m_szOldPassword.Length);
        iStartLength = iStartLength + 32;

        Array.Copy(m_szNewPassword, 0, szBuffer, iStartLength, m_szNewPassword.Length);
        iStartLength = iStartLength + 32;
        return iStartLength;
    }

    public int Decode(byte[] szBuffer, int iStartLength)
    {
        return -1;
    }

    public void Print()
    {
    }
}
