/*
 * Encodes and decodes a 4-byte request holding one int time value, sent as the lottery request to
 * the user database entity. The layout is identical to the award-info query; only the constant
 * message ID differs. The setters are empty, since ID and destination are fixed. Encode writes the
 * value big-endian, Decode reads it back, and both return the offset after it.
 */
using System;
using System.Collections.Generic;
using System.Text;

public class CReqDailyCJResultMsgPara : IMsgPara
{
    public int m_unTime;

    private ComDef.E_MSG_ID m_MSG_ID;
    private ComDef.E_EntityFE m_EntityFE;

    public CReqDailyCJResultMsgPara()
    {
    }

    public static CReqDailyCJResultMsgPara CreateNew()
    {
        CReqDailyCJResultMsgPara ptrNew = new CReqDailyCJResultMsgPara();
        ptrNew.Init();
        return ptrNew;
    }

    ~CReqDailyCJResultMsgPara()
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
        return Convert.ToInt32(ComDef.E_MSG_ID.MSG_ID_SS_USER_DO_LOTTERY);
    }

    //取消息目的entity
    public byte GetDstFE()
    {
        return Convert.ToByte(ComDef.E_EntityFE.FE_USERDB);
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
        iLength += sizeof(UInt32);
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
        int dwValue;
        // The int cast changes nothing because HostToNetworkOrder(int) already returns int; a time
        // of 0x00000064 lands as 00 00 00 64.
        dwValue = (int)(System.Net.IPAddress.HostToNetworkOrder(m_unTime));
        ptr = BitConverter.GetBytes(dwValue);
        ptr.CopyTo(szBuffer, iStartLength);
        iStartLength += sizeof(UInt32);

        return iStartLength;
    }

    //解包
    public int Decode(byte[] szBuffer, int iStartLength)
    {
        if (szBuffer == null || iStartLength < 0 || iStartLength > szBuffer.Length)
        {
            return -1;
        }

        // Reads back exactly what Encode wrote, so encoding then decoding at the same offset
        // restores m_unTime and advances by 4.
        m_unTime = System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
        iStartLength += sizeof(UInt32);
        return iStartLength;
    }

    //打印
    public void Print()
    {
    }
};
