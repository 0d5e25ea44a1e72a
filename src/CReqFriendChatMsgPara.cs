/*
 * Packs a chat message for the talk server. It holds five 4-byte ints (sender, receiver, time,
 * group, talk index), a packet flag, a packet count and index, three one-byte content flags, then
 * two length-prefixed blocks for extra header info and content. Multi-byte numbers go out
 * big-endian; byte fields and blocks are copied unchanged. The blocks are written at the full size
 * of their arrays, 256 and 32000 bytes, so the packet is 32288 bytes however short the text.
 * GetLength reads the same array lengths and stays in step with Encode. Decode returns -1.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;

public class CReqFriendChatMsgPara : IMsgPara
{
    public int m_unSrcUIN;                      //消息发送者的UIN
    public int m_unDstUIN;                      //消息接收者的UIN
    public int m_unTime;                        //发送消息时的时间
    public int m_unGroupId;                     //消息发送者所在的群ID
    public int m_unTalkIndex;                   //会话索引
    public byte m_ucPacketFlag;                 //标记此报文是归属于哪种消息：1-聊天消息
    /// <summary>
    /// Signed in memory but sent as two bytes: Encode casts the swapped short to UInt16 while
    /// keeping the bits, so -1 goes out as FF FF.
    /// </summary>
    public Int16 m_usPacketNum;                 //报文总数
    public Int16 m_usPacketIndex;               //报文索引，从0开始
    public byte m_ucEncryptFlag;                //content是否加密标志位
    public byte m_ucCompressFlag;                 //content是否压缩标志位
    public byte m_ucContentType;                  //字段表示content中被压缩和加密的内容的类型，目前设为1，现只支持普通文本消息，需要加表情和文件头传输的还得修改

    /// <summary>
    /// Both length fields are sent as given. Encode does not compare them with the arrays, which
    /// are always sent whole.
    /// </summary>
    public Int16 m_usContentExtInfoLen;
    public Int16 m_usContentLength;
    public byte[] m_szContentExtInfo = new byte[256];　　 //消息抬头附加，长度限制256字节，多为字符串表示的十六进制数
    /// <summary>
    /// Allocated per instance, so every message object carries 32000 content bytes plus 256
    /// header-info bytes, even for short text.
    /// </summary>
    public byte[] m_szContent = new byte[32000];　　 //具体消息内容部分，可以是文本和文件，文件放在文本后面

    private ComDef.E_MSG_ID m_MSG_ID;
    private ComDef.E_EntityFE m_EntityFE;

    public CReqFriendChatMsgPara()
    {
    }

    public static CReqFriendChatMsgPara CreateNew()
    {
        CReqFriendChatMsgPara ptrNew = new CReqFriendChatMsgPara();
        ptrNew.Init();
        return ptrNew;
    }

    ~CReqFriendChatMsgPara()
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
        return Convert.ToInt32(ComDef.E_MSG_ID.MSG_ID_SEND_CHAT_MSG);
    }

    //取消息目的entity
    public byte GetDstFE()
    {
        return Convert.ToByte(ComDef.E_EntityFE.FE_TALK_SERVER);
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
        int iLength = 0;                                    //初始化长度
        iLength += sizeof(Int32);                             //m_unSrcUIN;                      //消息发送者的UIN
        iLength += sizeof(Int32);                             //m_unDstUIN;                      //消息接收者的UIN
        iLength += sizeof(Int32);                             //m_unTime;                        //发送消息时的时间
        iLength += sizeof(Int32);                             //m_unGroupId;                     //消息发送者所在的群ID
        iLength += sizeof(Int32);                           //m_unTalkIndex;                   //会话索引
        iLength += sizeof(byte);                               //m_ucPacketFlag;                 //标记此报文是归属于哪种消息：1-聊天消息
        iLength += sizeof(UInt16);                         //m_usPacketNum;                  //报文总数
        iLength += sizeof(UInt16);                         //m_usPacketIndex;                //报文索引，从0开始
        iLength += sizeof(byte);                               //m_ucEncryptFlag;                //content是否加密标志位
        iLength += sizeof(byte);                                //m_ucCompressFlag;                 //content是否压缩标志位
        iLength += sizeof(byte);                                //m_ucContentType;                  //字段表示content中被压缩和加密的内容的类型，目前设为1，现只支持普通文本消息，需要加表情和文件头传输的还得修改
        iLength += sizeof(UInt16);                          //m_usContentExtInfoLen;
        iLength += sizeof(byte) * m_szContentExtInfo.Length;//m_szContentExtInfo
        iLength += sizeof(UInt16);                          //m_usContentLength;
        // With the initial arrays: 20 + 1 + 2 + 2 + 1 + 1 + 1 + 2 + 256 + 2 + 32000 = 32288 bytes.
        iLength += sizeof(byte) * m_szContent.Length;        //m_szContent

        // Logs through Unity on every call, so sizing a buffer needs UnityEngine at run time and
        // writes one console line each time.
        UnityEngine.Debug.Log("消息长度:" + iLength);     
        return iLength;
    }

    //打包
    public int Encode(byte[] szBuffer, int iStartLength)
    {
        // Only the start offset is checked; the buffer needs GetLength() bytes free from
        // iStartLength, or CopyTo or Array.Copy throws.
        if (szBuffer == null || iStartLength < 0 || iStartLength > szBuffer.Length)
        {
            return -1;
        }

        byte[] ptr;
        int unValue;
        byte ucValue;
        UInt16 usValue;

        unValue = IPAddress.HostToNetworkOrder(m_unSrcUIN);
        ptr = BitConverter.GetBytes(unValue);
        ptr.CopyTo(szBuffer, iStartLength);
        iStartLength += sizeof(UInt32);

        unValue = IPAddress.HostToNetworkOrder(m_unDstUIN);
        ptr = BitConverter.GetBytes(unValue);
        ptr.CopyTo(szBuffer, iStartLength);
        iStartLength += sizeof(UInt32);

        unValue = IPAddress.HostToNetworkOrder(m_unTime);
        ptr = BitConverter.GetBytes(unValue);
        ptr.CopyTo(szBuffer, iStartLength);
        iStartLength += sizeof(UInt32);

        unValue = IPAddress.HostToNetworkOrder(m_unGroupId);
        ptr = BitConverter.GetBytes(unValue);
        ptr.CopyTo(szBuffer, iStartLength);
        iStartLength += sizeof(UInt32);

        unValue = IPAddress.HostToNetworkOrder(m_unTalkIndex);
        ptr = BitConverter.GetBytes(unValue);
        ptr.CopyTo(szBuffer, iStartLength);
        iStartLength += sizeof(UInt32);

        // A one-byte scratch array is reused for every single-byte field, since single bytes need
        // no order conversion.
        byte[] mptr = new byte[1];
        mptr[0] = m_ucPacketFlag;
        mptr.CopyTo(szBuffer, iStartLength);
        iStartLength += sizeof(byte);

        // HostToNetworkOrder(short) swaps the two bytes, so a packet count of 2 lands as 00 02.
        usValue = (UInt16)(IPAddress.HostToNetworkOrder(m_usPacketNum));
        ptr = BitConverter.GetBytes(usValue);
        ptr.CopyTo(szBuffer, iStartLength);
        iStartLength += sizeof(UInt16);

        usValue = (UInt16)(IPAddress.HostToNetworkOrder(m_usPacketIndex));
        ptr = BitConverter.GetBytes(usValue);
        ptr.CopyTo(szBuffer, iStartLength);
        iStartLength += sizeof(UInt16);

        mptr[0]=m_ucEncryptFlag;
        mptr.CopyTo(szBuffer, iStartLength);
        iStartLength += sizeof(byte);

        mptr[0]=m_ucCompressFlag;
        mptr.CopyTo(szBuffer, iStartLength);
        iStartLength += sizeof(byte);

        mptr[0]=m_ucContentType;
        mptr.CopyTo(szBuffer, iStartLength);
        iStartLength += sizeof(byte);

        usValue = (UInt16)(IPAddress.HostToNetworkOrder(m_usContentExtInfoLen));
        ptr = BitConverter.GetBytes(usValue);
        ptr.CopyTo(szBuffer, iStartLength);
        iStartLength += sizeof(UInt16);

        // Copies the whole 256-byte array rather than m_usContentExtInfoLen bytes, so trailing
        // zeros follow the real data.
        Array.Copy(m_szContentExtInfo, 0, szBuffer, iStartLength, m_szContentExtInfo.Length);
        iStartLength += sizeof(byte) * m_szContentExtInfo.Length;

        usValue = (UInt16)(IPAddress.HostToNetworkOrder(m_usContentLength));
        ptr = BitConverter.GetBytes(usValue);
        ptr.CopyTo(szBuffer, iStartLength);
        iStartLength += sizeof(UInt16);

        // Likewise the whole content array goes out, 32000 bytes for the initial allocation.
        // Because Array.Copy and the offset both use the array's own length, Encode and GetLength
        // agree even if the array is replaced.
        Array.Copy(m_szContent, 0, szBuffer, iStartLength, m_szContent.Length);
        iStartLength += sizeof(byte) * m_szContent.Length;
        // Returns iStartLength + 32288 with the initial arrays.
        return iStartLength;
    }

    //解包
    public int Decode(byte[] szBuffer, int iStartLength)
    {
        return -1;
    }

    //打印
    public void Print()
    {
    }
}
