/*
 * Builds the request body for sitting down at a desk. Unlike the fixed-ID request bodies, its
 * message ID and destination entity are whatever SetMsgID and SetDstFE last stored; until they are
 * called, both report the enum value 0. Encode writes room and desk index as 16-bit big-endian
 * values, then money, a flag byte and a 64-byte password.
 */
using System;
using System.Collections.Generic;
using System.Net;
using UnityEngine;

public class CReqSitDownDeskMsgPara : IMsgPara
{
    public ushort m_usRoomID;
    public ushort m_usDeskIndex;
    public byte[] m_szPassword = new byte[64];
    public Int32 m_iMoney;
    public byte m_bFlag;
    ComDef.E_MSG_ID m_MSG_ID;
    ComDef.E_EntityFE m_EntityFE;

    public static CReqSitDownDeskMsgPara CreateNew()
    {
        CReqSitDownDeskMsgPara msg = new CReqSitDownDeskMsgPara();
        msg.Init();
        return msg;
    }

    public CReqSitDownDeskMsgPara()
    {
    }

    ~CReqSitDownDeskMsgPara()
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
        return Convert.ToInt32(m_MSG_ID);
    }

    public byte GetDstFE()
    {
        return Convert.ToByte(m_EntityFE);
    }

    /// <summary>
    /// Stores any integer as the enum without range checks, and GetMsgID converts it back
    /// unchanged.
    /// </summary>
    public void SetMsgID(int mMSG_ID)
    {
        m_MSG_ID = (ComDef.E_MSG_ID)mMSG_ID;
    }

    /// <summary>
    /// Convert.ToByte in GetDstFE throws OverflowException if the stored value is outside 0 to 255.
    /// </summary>
    public void SetDstFE(int mEntityFE)
    {
        m_EntityFE = (ComDef.E_EntityFE)mEntityFE;
    }
    public int GetLength()
    {
        int length = 0;
        length += sizeof(UInt16); // m_usRoomID;
        length += sizeof(UInt16); // m_usDeskIndex;
        length += sizeof(Int32); //money
        length += sizeof(byte); //flag
        length += 64; // m_szPassword
        return length;
    }


    /// <summary>
    /// Returns the offset after the password, or -1 for a null buffer or an out-of-range start.
    /// </summary>
    public int Encode(byte[] szBuffer, int iStartLength)
    {
        if (szBuffer == null || iStartLength < 0 || iStartLength > szBuffer.Length)
        {
            return -1;
        }
        byte[] szTemp;

        szTemp = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((Int16)m_usRoomID));
        szTemp.CopyTo(szBuffer, iStartLength);
        iStartLength = iStartLength + sizeof(UInt16);

        szTemp = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((Int16)m_usDeskIndex));
        szTemp.CopyTo(szBuffer, iStartLength);
        iStartLength = iStartLength + sizeof(UInt16);

        szTemp = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((Int16)m_iMoney));
        szTemp.CopyTo(szBuffer, iStartLength);
        iStartLength = iStartLength + sizeof(Int16);

        szBuffer[iStartLength] = m_bFlag;
        iStartLength = iStartLength + sizeof(byte);

        // Copies a literal 64 bytes rather than the array's length, so the password array must
        // hold at least 64 bytes.
        Array.Copy(m_szPassword, 0, szBuffer, iStartLength, 64);
        iStartLength = iStartLength + 64;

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
