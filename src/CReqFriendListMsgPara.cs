/*
 * Encodes and decodes an 8-byte friend-list request for the friend server: a user UIN followed by
 * a 16-bit index and a 16-bit count, all in network byte order. Encode and Decode walk the same
 * layout in the same order. A buffer encoded at an offset therefore decodes back to identical
 * field values, and both methods return that offset plus 8. Message ID and destination are
 * constants, and the setters are empty.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;

public class CReqFriendListMsgPara : IMsgPara
{
    public Int32 m_unUIN;
    /// <summary>
    /// Signed in memory but encoded through 16-bit casts that keep the bit pattern, so values are
    /// carried bit for bit.
    /// </summary>
    public Int16 m_usIndex;
    public Int16 m_usCount;

    private ComDef.E_MSG_ID m_MSG_ID;
    private ComDef.E_EntityFE m_EntityFE;

    public CReqFriendListMsgPara()
    {
    }

    public static CReqFriendListMsgPara CreateNew()
    {
        CReqFriendListMsgPara ptrNew = new CReqFriendListMsgPara();
        ptrNew.Init();
        return ptrNew;
    }

    ~CReqFriendListMsgPara()
    {
    }

    public void Init()
    {
    }

    //取消息类型
    public Int16 GetMsgType()
    {
        return Convert.ToInt16(ComDef.E_MSG_TYPE.Request);
    }

    //取消息号
    public int GetMsgID()
    {
        return Convert.ToInt32(ComDef.E_MSG_ID.MSG_ID_CS_GET_FRIEND);
    }

    //取消息目的entity
    public byte GetDstFE()
    {
        return Convert.ToByte(ComDef.E_EntityFE.FE_FRIEND_SERVER);
    }
    //禁用
    public void SetMsgID(int mMSG_ID)
    {
    }

    public void SetDstFE(int mEntityFE)
    {
    }

    //取指定消息的长度
    public int GetLength()
    {
        int iLength = 0;									//初始化长度					
        iLength += sizeof(UInt32);							//m_unUIN;
        iLength += sizeof(UInt16);							//m_usIndex;
        iLength += sizeof(UInt16);							//m_usCount;
        // 4 + 2 + 2 = 8 bytes.
        return iLength;
    }

    //打包
    public int Encode(byte[] szBuffer, int iStartLength)
    {
        // Only the start offset is checked; the caller must leave 8 bytes free from iStartLength
        // or CopyTo throws.
        if (szBuffer == null || iStartLength < 0 || iStartLength > szBuffer.Length)
        {
            return -1;
        }

        byte[] ptr;				
        UInt16 usValue;
        int unValue;

        unValue = IPAddress.HostToNetworkOrder((Int32)m_unUIN);
        ptr = BitConverter.GetBytes(unValue);
        ptr.CopyTo(szBuffer, iStartLength);
        iStartLength += sizeof(UInt32);

        // An index of 1 is written as 00 01; the UInt16 cast keeps the two swapped bytes
        // unchanged.
        usValue = (UInt16)(IPAddress.HostToNetworkOrder((Int16)m_usIndex));
        ptr = BitConverter.GetBytes(usValue);
        ptr.CopyTo(szBuffer, iStartLength);
        iStartLength += sizeof(UInt16);

        usValue = (UInt16)(IPAddress.HostToNetworkOrder((Int16)m_usCount));
        ptr = BitConverter.GetBytes(usValue);
        ptr.CopyTo(szBuffer, iStartLength);
        iStartLength += sizeof(UInt16);

        return iStartLength;
    }

    //解包
    public int Decode(byte[] szBuffer, int iStartLength)
    {
        // Only the offset is checked; BitConverter throws if fewer than the needed bytes remain
        // from iStartLength.
        if (szBuffer == null || iStartLength < 0 || iStartLength > szBuffer.Length)
        {
            return -1;
        }

        m_unUIN = (Int32)(IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength)));
        iStartLength += sizeof(UInt32);

        // BitConverter reads the bytes in host order, so NetworkToHostOrder swaps them back: wire
        // bytes 00 05 give 5.
        m_usIndex = (Int16)(IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength)));
        iStartLength += sizeof(UInt16);

        m_usCount = (Int16)(IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength)));
        iStartLength += sizeof(UInt16);

        return iStartLength;
    }

    //打印
    public void Print()
    {
    }
}
