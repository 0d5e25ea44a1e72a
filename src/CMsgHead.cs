/*
 * Holds a routing header of a 4-byte message id, a 2-byte type, a 4-byte sequence number and four
 * 2-byte routing values, 18 bytes in all. Encode writes them big-endian in that order, GetLength
 * gives the same 18, and Decode reads the same layout back. SetSrcDstID and SetSrcFE_ID adjust
 * routing before encoding; the other fields are public and set directly.
 */
using System;
using System.Net;

/// <summary>
/// 消息头类
/// </summary>
public class CMsgHead
{
    /// <summary>
    /// 构造函数
    /// </summary>
    private CMsgHead()
    {
        // The constructor is private, so instances come from CreateNew; every field starts at
        // zero, so any routing value left unset is encoded as 0.
        m_sMsgID = 0;
        m_sMsgType = 0;
        m_iMsgSeq = 0;
        m_bSrcFE = 0;
        m_bDstFE = 0;
        m_sSrcID = 0;
        m_sDstID = 0;
    }

    /// <summary>
    /// 创建一个新的CMsgHead实例
    /// </summary>
    /// <returns></returns>
    public static CMsgHead CreateNew()
    {
        // Returns null if construction throws, so callers must check the result.
        try
        {
            CMsgHead temp = new CMsgHead();
            return temp;
        }
        catch (System.Exception)
        {
            return null;
        }
    }

    /// <summary>
    /// 析构函数	
    /// </summary>
    ~CMsgHead()
    {

    }

    /// <summary>
    /// Always 4+2+4+2+2+2+2 = 18, which matches what Encode writes.
    /// </summary>
    public int GetLength()
    {
        int iResult = 0;
        iResult += sizeof(int);          // m_sMsgID
        iResult += sizeof(short);          // m_sMsgType
        iResult += sizeof(int);          // m_iMsgSeq
        iResult += sizeof(short);          // m_bSrcFE
        iResult += sizeof(short);          // m_bDstFE
        iResult += sizeof(short);          // m_sSrcID
        iResult += sizeof(short);          // m_sDstID

        return iResult;
    }

    /// <summary>
    /// Sets the source and destination ids together; nothing else changes.
    /// </summary>
    public void SetSrcDstID(ushort roomid, ushort deskid)
    {
        m_sSrcID = roomid;
        m_sDstID = deskid;
    }

    public void SetSrcFE_ID(ushort srcFE)
    {
        m_bSrcFE = srcFE;
    }

    /// <summary>
    /// Returns the offset after the 18 bytes, or -1 for a null buffer or an offset outside
    /// 0..Length. The buffer must have 18 bytes free from iStartLength, or a copy throws.
    /// </summary>
    public int Encode(byte[] szBuffer, int iStartLength)
    {
        if ((null == szBuffer) || (0 > iStartLength) || (iStartLength > szBuffer.Length))
        {
            return -1;
        }

        byte[] temp;
        temp = System.BitConverter.GetBytes(System.Net.IPAddress.HostToNetworkOrder(m_sMsgID));
        temp.CopyTo(szBuffer, iStartLength);
        iStartLength += sizeof(int);

        // Unsigned 16-bit values are cast to short to pick the two-byte overload; for example,
        // 65535 becomes -1 and is written as FF FF, which Decode reads back as 65535.
        temp = System.BitConverter.GetBytes(System.Net.IPAddress.HostToNetworkOrder((short)m_sMsgType));
        temp.CopyTo(szBuffer, iStartLength);
        iStartLength += sizeof(short);

        temp = System.BitConverter.GetBytes(System.Net.IPAddress.HostToNetworkOrder(m_iMsgSeq));
        temp.CopyTo(szBuffer, iStartLength);
        iStartLength += sizeof(int);

        temp = System.BitConverter.GetBytes(System.Net.IPAddress.HostToNetworkOrder((short)m_bSrcFE));
        temp.CopyTo(szBuffer, iStartLength);
        iStartLength += sizeof(short);

        temp = System.BitConverter.GetBytes(System.Net.IPAddress.HostToNetworkOrder((short)m_bDstFE));
        temp.CopyTo(szBuffer, iStartLength);
        iStartLength += sizeof(short);

        temp = System.BitConverter.GetBytes(System.Net.IPAddress.HostToNetworkOrder((short)m_sSrcID));
        temp.CopyTo(szBuffer, iStartLength);
        iStartLength += sizeof(short);

        temp = System.BitConverter.GetBytes(System.Net.IPAddress.HostToNetworkOrder((short)m_sDstID));
        temp.CopyTo(szBuffer, iStartLength);
        iStartLength += sizeof(short);

        return iStartLength;
    }

    /// <summary>
    /// An offset of zero is rejected. Only id, type, sequence and source FE are stored; the last
    /// three fields are read into locals and just skipped.
    /// </summary>
    public int Decode(byte[] szBuffer, int iStartLength)
    {
        if ((null == szBuffer) || (0 >= iStartLength) || (iStartLength > szBuffer.Length))
        {
            return -1;
        }

        //	int m_sMsgID;			// 消息码
        m_sMsgID = System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
        iStartLength += sizeof(int);

        //	unsigned short m_sMsgType;		// 消息类型
        m_sMsgType = (ushort)System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
        iStartLength += sizeof(short);

        //	int m_iMsgSeq;			// 消息序号
        m_iMsgSeq = System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
        iStartLength += sizeof(int);

        //	unsigned short m_bSrcFE;			// 消息来源
        m_bSrcFE = (ushort)System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
        iStartLength += sizeof(short);

        //	unsigned short m_bDstFE;			// 消息要去哪个服务器
        ushort m_bDstFE = (ushort)System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
        iStartLength += sizeof(short);

        //	unsigned short m_sSrcID;			// 来源ID
        ushort m_sSrcID = (ushort)System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
        iStartLength += sizeof(short);

        //	unsigned short m_sDstID;			// 目的ID
        ushort m_sDstID = (ushort)System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
        iStartLength += sizeof(short);

        // Returns the offset just past the 18 header bytes, where the next data starts.
        return iStartLength;
    }

    /// <summary>
    /// Public fields in the order Encode writes them.
    /// </summary>
    public int m_sMsgID;			// 消息码
    public ushort m_sMsgType;		// 消息类型
    public int m_iMsgSeq;			// 消息序号
    public ushort m_bSrcFE;			// 消息来源
    public ushort m_bDstFE;			// 消息要去哪个服务器
    public ushort m_sSrcID;			// 来源ID
    public ushort m_sDstID;			// 目的ID

};
