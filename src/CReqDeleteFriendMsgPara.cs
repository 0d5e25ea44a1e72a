/*
 * Builds a delete-friends request for the friend server: the requester's UIN, a count, then that
 * many target UINs, each a big-endian 4-byte int. GetLength and Encode both take their size from
 * m_unDstUINCount. The count must therefore be set before the buffer is sized, and it must not
 * exceed the length of m_DstUINLIst. Decode checks its arguments and returns the offset unchanged
 * without reading anything.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;

public class CReqDeleteFriendMsgPara : IMsgPara
{
    public int m_unRequestUIN;                //请求者的uin
    /// <summary>
    /// Drives both the size in GetLength and the loop in Encode, and is itself written to the wire
    /// as given.
    /// </summary>
    public int m_unDstUINCount;
    public int[] m_DstUINLIst;

    private ComDef.E_MSG_ID m_MSG_ID;
    private ComDef.E_EntityFE m_EntityFE;

    public CReqDeleteFriendMsgPara()
	{
	}

    public static CReqDeleteFriendMsgPara CreateNew()
    {
        CReqDeleteFriendMsgPara ptrNew = new CReqDeleteFriendMsgPara();
        ptrNew.Init();
        return ptrNew;
    }

    ~CReqDeleteFriendMsgPara()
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
        return Convert.ToInt32(ComDef.E_MSG_ID.MSG_ID_CS_DELETE_FRIENDS);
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
        int iLength = 0;						//初始化长度
        iLength += sizeof(UInt32);				//请求者的uin
        iLength += sizeof(UInt32);
        // Variable part: 3 targets give 4 + 4 + 3*4 = 20 bytes, and a count of 0 gives 8.
        iLength += sizeof(UInt32) * m_unDstUINCount;
        return iLength;
    }

    //打包
    public int Encode(byte[] szBuffer, int iStartLength)
    {
        if (szBuffer == null || iStartLength < 0 || iStartLength > szBuffer.Length)
        {
            return -1;
        }

        byte[] ptr;
        ptr = BitConverter.GetBytes(IPAddress.HostToNetworkOrder(m_unRequestUIN));
        ptr.CopyTo(szBuffer, iStartLength);
        iStartLength += sizeof(UInt32);

        ptr = BitConverter.GetBytes(IPAddress.HostToNetworkOrder(m_unDstUINCount));
        ptr.CopyTo(szBuffer, iStartLength);
        iStartLength += sizeof(UInt32);

        // Only the first m_unDstUINCount entries are sent. A longer array is fine, a shorter one
        // makes m_DstUINLIst[i] throw IndexOutOfRangeException, and a null list works only with a
        // count of zero or less.
        for (int i = 0; i < m_unDstUINCount; ++i)
        {
            ptr = BitConverter.GetBytes(IPAddress.HostToNetworkOrder(m_DstUINLIst[i]));
            ptr.CopyTo(szBuffer, iStartLength);
            iStartLength += sizeof(UInt32);
        }

        return iStartLength;
    }

    //解包
    public int Decode(byte[] szBuffer, int iStartLength)
    {
        if (szBuffer == null || iStartLength < 0 || iStartLength > szBuffer.Length)
        {
            return -1;
        }

        return iStartLength;
    }

    //打印
    public void Print()
    {
    }
}
