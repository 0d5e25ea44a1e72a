/*
 * Encodes and decodes the request body sent to the friend server entity under the rich-ranking
 * message ID. Its five fields form a 10-byte layout: a 32-bit user ID, a 16-bit agent ID, two
 * single bytes, and a 16-bit requested user count. Encode and Decode walk that layout in the same
 * order with matching network-order conversions, so decoding an encoded buffer restores every
 * field. GetLength also gives 10 bytes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;

public class CReqQueryRechargeListPara : IMsgPara
{
    public int m_unUIN; // 用户账号
    public ushort m_usAgentId;
    public byte m_ucDataType;
    public byte m_ucMoneyType;
    public short m_usReqUserCount;
    ComDef.E_MSG_ID m_MSG_ID;
    ComDef.E_EntityFE m_EntityFE;

    public static CReqQueryRechargeListPara CreateNew()
    {
        CReqQueryRechargeListPara msg = new CReqQueryRechargeListPara();
        msg.Init();
        return msg;
    }

    public CReqQueryRechargeListPara()
    {
    }

    ~CReqQueryRechargeListPara()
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
        return Convert.ToInt32(ComDef.E_MSG_ID.MSG_ID_CS_GET_RICH_RANKING);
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
    /// Fixed widths 4+2+1+1+2, so the result is always 10.
    /// </summary>
    public int GetLength()
    {
        int length = 0;
        length += sizeof(int); // m_unUin;
        length += sizeof(ushort);
        length += sizeof(byte);
        length += sizeof(byte);
        length += sizeof(short);
        return length;
    }

    /// <summary>
    /// Returns iStartLength + 10, or -1 for a null buffer or a start outside it. The start check
    /// does not cover room for the 10 bytes.
    /// </summary>
    public int Encode(byte[] szBuffer, int iStartLength)
    {
        if (szBuffer == null || iStartLength < 0 || iStartLength > szBuffer.Length)
        {
            return -1;
        }
        byte[] szTemp;

        szTemp = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((int)this.m_unUIN));
        szTemp.CopyTo(szBuffer, iStartLength);
        iStartLength = iStartLength + sizeof(int);

        szTemp = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((short)this.m_usAgentId));
        szTemp.CopyTo(szBuffer, iStartLength);
        iStartLength = iStartLength + sizeof(ushort);

        // The two single bytes are stored directly, with no byte-order step.
        szBuffer[iStartLength] = this.m_ucDataType;
        iStartLength = iStartLength + sizeof(byte);

        szBuffer[iStartLength] = this.m_ucMoneyType;
        iStartLength = iStartLength + sizeof(byte);

        szTemp = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((Int16)this.m_usReqUserCount));
        szTemp.CopyTo(szBuffer, iStartLength);
        iStartLength = iStartLength + sizeof(short);

        return iStartLength;
    }

    /// <summary>
    /// Reads the same layout back from iStartLength and returns the offset after it. With fewer
    /// than 10 bytes remaining, BitConverter or the indexer throws rather than returning -1.
    /// </summary>
    public int Decode(byte[] szBuffer, int iStartLength)
    {
        if (szBuffer == null || iStartLength < 0 || iStartLength > szBuffer.Length)
        {
            return -1;
        }
        this.m_unUIN = System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
        iStartLength = iStartLength + sizeof(int);

        // The 16-bit value is read as signed, swapped, then cast back to ushort, which restores
        // the original bits: wire bytes 9C 40 give 40000.
        this.m_usAgentId = (ushort)System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
        iStartLength = iStartLength + sizeof(ushort);

        this.m_ucDataType = szBuffer[iStartLength];
        iStartLength = iStartLength + sizeof(byte);

        this.m_ucMoneyType = szBuffer[iStartLength];
        iStartLength = iStartLength + sizeof(byte);

        this.m_usReqUserCount = System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
        iStartLength = iStartLength + sizeof(short);

        return iStartLength;
    }

    public void Print()
    {
    }

}
