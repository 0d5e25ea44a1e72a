/*
 * Holds one chat-message response and fills its fields from a big-endian byte buffer. Decode walks
 * the buffer from a start offset and converts each integer with IPAddress.NetworkToHostOrder. It
 * then copies two length-prefixed blobs into preallocated arrays and returns the offset just past
 * the message, or -1. GetLength reports a fixed 32288-byte maximum rather than the size of any
 * decoded message. GetMsgType, GetMsgID and GetDstFE return fixed routing values for this
 * response.
 */
using System;
using System.Net;

public class CRspFriendChatMsgPara : IMsgPara
{
    public int m_unSrcUIN;
    public int m_unDstUIN;
    public int m_unTime;
    public int m_unGroupId;
    public int m_unTalkIndex;
    public byte m_ucPacketFlag;
    public short m_usPacketNum;
    public short m_usPacketIndex;
    public byte m_ucEncryptFlag;
    public byte m_ucCompressFlag;
    public byte m_ucContentType;
    public short m_usContentExtInfoLen;
    public short m_usContentLength;
    /// <summary>
    /// Fixed 256-byte buffer reused across decodes; only the first m_usContentExtInfoLen bytes are
    /// written, so bytes after that keep their earlier contents.
    /// </summary>
    public byte[] m_szContentExtInfo = new byte[256];
    /// <summary>
    /// Fixed 32000-byte buffer; Decode rejects any content length above this size, and bytes past
    /// the decoded length keep earlier contents.
    /// </summary>
    public byte[] m_szContent = new byte[32000];

    public CRspFriendChatMsgPara()
    {
    }

    public static CRspFriendChatMsgPara CreateNew()
    {
        CRspFriendChatMsgPara pPara = new CRspFriendChatMsgPara();
        pPara.Init();
        return pPara;
    }

    ~CRspFriendChatMsgPara()
    {

    }

    public void Init()
    {
    }

    public short GetMsgType()
    {
        return Convert.ToInt16(ComDef.E_MSG_TYPE.Response);
    }

    public int GetMsgID()
    {
        return Convert.ToInt32(ComDef.E_MSG_ID.MSG_ID_GET_CHAT_MSG);
    }

    public byte GetDstFE()
    {
        return Convert.ToByte(ComDef.E_EntityFE.FE_TALK_SERVER);
    }

    public void SetMsgID(int mMSG_ID)
    {
    }

    public void SetDstFE(int mEntityFE)
    {
    }

    /// <summary>
    /// Sums the fixed header (five ints = 20 bytes plus 8 bytes of flags, counts and type), the two
    /// length shorts and the full capacities of both buffers: 28 + 2 + 256 + 2 + 32000 = 32288,
    /// whatever lengths were decoded.
    /// </summary>
    public int GetLength()
    {
        int iReturnValue = 0;
        iReturnValue += sizeof(int);
        iReturnValue += sizeof(int);
        iReturnValue += sizeof(int);
        iReturnValue += sizeof(int);
        iReturnValue += sizeof(int);
        iReturnValue += sizeof(byte);
        iReturnValue += sizeof(short);
        iReturnValue += sizeof(short);
        iReturnValue += sizeof(byte);
        iReturnValue += sizeof(byte);
        iReturnValue += sizeof(byte);
        iReturnValue += sizeof(short);
        iReturnValue += 256;
        iReturnValue += sizeof(short);
        iReturnValue += 32000;

        return iReturnValue;
    }

    public int Encode(byte[] szBuffer, int iStartLength)
    {
        return -1;
    }

    public int Decode(byte[] szBuffer, int iStartLength)
    {
        if (szBuffer == null || iStartLength < 0 || iStartLength > szBuffer.Length)
        {
            return -1;
        }

        m_unSrcUIN = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
        iStartLength += sizeof(int);
        m_unDstUIN = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
        iStartLength += sizeof(int);
        m_unTime = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
        iStartLength += sizeof(int);
        m_unGroupId = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
        iStartLength += sizeof(int);
        m_unTalkIndex = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
        iStartLength += sizeof(int);
        m_ucPacketFlag = szBuffer[iStartLength];
        iStartLength += sizeof(byte);
        m_usPacketNum = IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
        iStartLength += sizeof(short);
        m_usPacketIndex = IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
        iStartLength += sizeof(short);
        m_ucEncryptFlag = szBuffer[iStartLength];
        iStartLength += sizeof(byte);
        m_ucCompressFlag = szBuffer[iStartLength];
        iStartLength += sizeof(byte);
        m_ucContentType = szBuffer[iStartLength];
        iStartLength += sizeof(byte);

        // Lengths are read as signed shorts, so a wire value of 0x8000 or more arrives negative
        // and is rejected by the check below.
        m_usContentExtInfoLen = IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
        iStartLength += sizeof(short);

        // The extension length must fit both the 256-byte array and the bytes left in the input.
        // Example: starting at offset 0, the fixed fields end at 28 and this short at 30, so a
        // length of 10 copies bytes 30 to 39 and the content length is read at 40.
        if (m_usContentExtInfoLen < 0 || m_usContentExtInfoLen > m_szContentExtInfo.Length || m_usContentExtInfoLen > szBuffer.Length - iStartLength)
        {
            return -1;
        }

        Array.Copy(szBuffer, iStartLength, m_szContentExtInfo, 0, m_usContentExtInfoLen);
        iStartLength += m_usContentExtInfoLen;

        m_usContentLength = IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));

        iStartLength += sizeof(short);
        // Same rule for the content: at most 32000 bytes and no more than what remains after its
        // length field.
        if (m_usContentLength < 0 || m_usContentLength > m_szContent.Length || m_usContentLength > szBuffer.Length - iStartLength)
        {
            return -1;
        }
        Array.Copy(szBuffer, iStartLength, m_szContent, 0, m_usContentLength);
        iStartLength += m_usContentLength;

        // Returns the offset just after the content, so a caller can continue decoding the next
        // item from there.
        return iStartLength;
    }

    public void Print()
    {
    }

}
