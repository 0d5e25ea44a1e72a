/*
 * Encodes and decodes the request body that updates a player's information, sent to the user
 * database entity. Three 32-bit values and a 16-bit length go out in network byte order, followed
 * by exactly that many bytes from m_szInfo. Decode reads the same layout back into the fields, so
 * the length read from the wire controls how many info bytes are copied. The total size is 14 plus
 * m_usInfoLen.
 */
using System;
using System.Collections.Generic;
using System.Net;

public class CReqUpdatePlayerInfoMsgPara : IMsgPara
{
    public int m_unUIN;
    public int m_unTime;
    public int m_unFieldTypeBits; // 修改的字段位标志
    /// <summary>
    /// The number of m_szInfo bytes sent or received. It must stay between 0 and 2048, because a
    /// negative value or one past the array makes Array.Copy throw.
    /// </summary>
    public short m_usInfoLen;
    public byte[] m_szInfo = new byte[2048];

    ComDef.E_MSG_ID m_MSG_ID;
    ComDef.E_EntityFE m_EntityFE;

    public static CReqUpdatePlayerInfoMsgPara CreateNew()
    {
        CReqUpdatePlayerInfoMsgPara msg = new CReqUpdatePlayerInfoMsgPara();
        msg.Init();
        return msg;
    }

    public CReqUpdatePlayerInfoMsgPara()
    {
    }

    ~CReqUpdatePlayerInfoMsgPara()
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
        return Convert.ToInt32(ComDef.E_MSG_ID.MSG_ID_UPDATE_USERINFO);
    }

    public byte GetDstFE()
    {
        return Convert.ToByte(ComDef.E_EntityFE.FE_USERDB);
    }

    public void SetMsgID(int mMSG_ID)
    {

    }

    public void SetDstFE(int mEntityFE)
    {

    }

    /// <summary>
    /// With m_usInfoLen = 100, this gives 4+4+4+2+100 = 114 bytes.
    /// </summary>
    public int GetLength()
    {
        int length = 0;
        length += sizeof(int); // m_unUIN;
        length += sizeof(int); // m_unTime;
        length += sizeof(int); // m_unFieldTypeBits;
        length += sizeof(short); // m_usInfoLen;
        length += sizeof(byte) * m_usInfoLen;
        return length;
    }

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

        szTemp = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((int)this.m_unTime));
        szTemp.CopyTo(szBuffer, iStartLength);
        iStartLength = iStartLength + sizeof(int);

        szTemp = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((int)this.m_unFieldTypeBits));
        szTemp.CopyTo(szBuffer, iStartLength);
        iStartLength = iStartLength + sizeof(int);

        szTemp = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((short)this.m_usInfoLen));
        szTemp.CopyTo(szBuffer, iStartLength);
        iStartLength = iStartLength + sizeof(short);

        // Only the first m_usInfoLen bytes of the 2048-byte buffer go out, so the payload must
        // start at index 0 of m_szInfo.
        Array.Copy(m_szInfo, 0, szBuffer, iStartLength, m_usInfoLen);
        iStartLength = iStartLength + sizeof(byte) * m_usInfoLen;
        return iStartLength;
    }

    /// <summary>
    /// Reads from iStartLength and returns the offset after the info bytes, or -1 for a null buffer
    /// or an out-of-range start. Short input makes BitConverter or Array.Copy throw.
    /// </summary>
    public int Decode(byte[] szBuffer, int iStartLength)
    {
        if (szBuffer == null || iStartLength < 0 || iStartLength > szBuffer.Length)
        {
            return -1;
        }
        this.m_unUIN = System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
        iStartLength = iStartLength + sizeof(int);

        this.m_unTime = System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
        iStartLength = iStartLength + sizeof(int);

        this.m_unFieldTypeBits = System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
        iStartLength = iStartLength + sizeof(int);

        // The length is read before the payload because it decides how many bytes the next copy
        // takes. A wire value above 32767 becomes negative in this short field.
        this.m_usInfoLen = System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
        iStartLength = iStartLength + sizeof(short);

        Array.Copy(szBuffer, iStartLength, m_szInfo, 0, m_usInfoLen);
        iStartLength = iStartLength + sizeof(byte) * m_usInfoLen;
        return iStartLength;
    }

    public void Print()
    {
    }

}
