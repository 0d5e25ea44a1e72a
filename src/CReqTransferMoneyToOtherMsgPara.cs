/*
 * Builds the request body for the money-transfer message sent to the market server entity. Encode
 * writes size, user ID, destination user ID, destination account type, use type, sequence, the
 * 64-bit amount and time, all big-endian, then the 32-byte password. That is 64 bytes total, the
 * same sum GetLength reports.
 */
using System;
using System.Collections.Generic;
using System.Net;
using UnityEngine;

public class CReqTransferMoneyToOtherMsgPara: IMsgPara
{
    public int m_iSize;
    public int m_iUin;
    public int m_iDstUin;
    public short m_iDstAccountType;
    public byte[] m_szPassword = new byte[32];
    public short m_UseType;
    /// <summary>
    /// Sent as given; nothing here generates or increments it.
    /// </summary>
    public Int32 m_unSequence;
    public Int64 m_iCount;
    public Int32 m_iTime;

    public static CReqTransferMoneyToOtherMsgPara CreateNew()
    {
        CReqTransferMoneyToOtherMsgPara msg = new CReqTransferMoneyToOtherMsgPara();
        msg.Init();
        return msg;
    }

    public CReqTransferMoneyToOtherMsgPara()
    {
    }

    ~CReqTransferMoneyToOtherMsgPara()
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
        return Convert.ToInt32(ComDef.E_MSG_ID.MSG_ID_TRANSFER_MONEY);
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

    /// <summary>
    /// 4+4+4+2+2+4+8+4+32 = 64, independent of field values.
    /// </summary>
    public int GetLength()
    {
        int length = 0;
        length += sizeof(int); // m_iSize;
        length += sizeof(int); // m_iUin;
        length += sizeof(int); // m_iDstUin;
        length += sizeof(short); // m_iDstAccountType;
        length += sizeof(short); // m_UseType;
        length += sizeof(Int32); // m_unSequence;
        length += sizeof(Int64); // m_iCount;
        length += sizeof(Int32); // m_iTime;
        length += 32; // m_szPassword
        return length;
    }

    /// <summary>
    /// Returns the start plus 64, or -1 for a null buffer or a start outside it. Only the start is
    /// checked, so a buffer with fewer than 64 bytes from the start makes CopyTo or Array.Copy
    /// throw.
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

        szTemp = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((Int32)m_iDstUin));
        szTemp.CopyTo(szBuffer, iStartLength);
        iStartLength = iStartLength + sizeof(Int32);

        szTemp = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((Int16)m_iDstAccountType));
        szTemp.CopyTo(szBuffer, iStartLength);
        iStartLength = iStartLength + sizeof(short);

        szTemp = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((Int16)m_UseType));
        szTemp.CopyTo(szBuffer, iStartLength);
        iStartLength = iStartLength + sizeof(short);

        szTemp = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((Int32)m_unSequence));
        szTemp.CopyTo(szBuffer, iStartLength);
        iStartLength = iStartLength + sizeof(Int32);

        // The amount as 8 big-endian bytes: 1000 goes out as 00 00 00 00 00 00 03 E8.
        szTemp = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((Int64)m_iCount));
        szTemp.CopyTo(szBuffer, iStartLength);
        iStartLength = iStartLength + sizeof(Int64);

        szTemp = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((Int32)m_iTime));
        szTemp.CopyTo(szBuffer, iStartLength);
        iStartLength = iStartLength + sizeof(Int32);

        // The password trails the numeric fields and is copied whole regardless of its text
        // length.
        Array.Copy(m_szPassword, 0, szBuffer, iStartLength, m_szPassword.Length);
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
