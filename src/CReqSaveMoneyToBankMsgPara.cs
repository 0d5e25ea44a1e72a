/*
 * Builds the request body sent to the market server entity under the save-money message ID. Encode
 * writes size, user ID, source account type, amount and time as big-endian integers, then the
 * 32-byte password array unchanged. That is 54 bytes in all, which is also what GetLength returns.
 */
using System;
using System.Collections.Generic;
using System.Net;
using UnityEngine;

public class CReqSaveMoneyToBankMsgPara: IMsgPara
{
    public int m_iSize;
    public int m_iUin;
    public short m_sSourceAccountType;
    public byte[] m_szPassword = new byte[32];
    /// <summary>
    /// A 64-bit amount; the Int64 overload of HostToNetworkOrder reverses all 8 bytes.
    /// </summary>
    public Int64 m_bCount;
    public Int32 m_iTime;

    public static CReqSaveMoneyToBankMsgPara CreateNew()
    {
        CReqSaveMoneyToBankMsgPara msg = new CReqSaveMoneyToBankMsgPara();
        msg.Init();
        return msg;
    }

    public CReqSaveMoneyToBankMsgPara()
    {
    }

    ~CReqSaveMoneyToBankMsgPara()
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
        return Convert.ToInt32(ComDef.E_MSG_ID.MSG_ID_SAVE_MONEY);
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
    /// GetLength lists the fields in a different order than Encode writes them, but every width is
    /// fixed, so the sum is the same: 4+4+2+8+4+32 = 54.
    /// </summary>
    public int GetLength()
    {
        int length = 0;
        length += sizeof(int); // m_iSize;
        length += sizeof(int); // m_iUin;
        length += sizeof(short); // m_sSourceAccountType;
        length += sizeof(Int64); // m_bCount;
        length += sizeof(int); // m_iTime;
        length += 32; // m_szPassword
        return length;

    }

    /// <summary>
    /// Returns the start plus 54, or -1 for a null buffer or a start outside it. Running out of
    /// room throws from CopyTo or Array.Copy.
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

        szTemp = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((Int16)m_sSourceAccountType));
        szTemp.CopyTo(szBuffer, iStartLength);
        iStartLength = iStartLength + sizeof(short);


        szTemp = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((Int64)m_bCount));
        szTemp.CopyTo(szBuffer, iStartLength);
        iStartLength = iStartLength + sizeof(Int64);

        szTemp = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((Int32)m_iTime));
        szTemp.CopyTo(szBuffer, iStartLength);
        iStartLength = iStartLength + sizeof(Int32);

        // The password goes last and is copied byte for byte, all 32 bytes whatever text length it
        // holds; no text encoding is applied here.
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
