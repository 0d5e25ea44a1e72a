/*
 * Encodes and decodes a 4-byte request holding one int time value, sent as the award-info query to
 * the user database entity. Message ID and destination are fixed in the getters, so the two
 * setters are empty and calling them changes nothing. Encode and Decode mirror each other. Each
 * writes or reads the value in network byte order and returns the offset after it.
 */
using System;
using System.Collections.Generic;
using System.Text;

public class CReqDailyCJMsgPara : IMsgPara
{
    public int m_unTime;

    private ComDef.E_MSG_ID m_MSG_ID;
    private ComDef.E_EntityFE m_EntityFE;

    public CReqDailyCJMsgPara()
    {
    }

    public static CReqDailyCJMsgPara CreateNew()
    {
        CReqDailyCJMsgPara ptrNew = new CReqDailyCJMsgPara();
        ptrNew.Init();
        return ptrNew;
    }

    ~CReqDailyCJMsgPara()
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
        return Convert.ToInt32(ComDef.E_MSG_ID.MSG_ID_SS_USER_QUERY_AWARD_INFO);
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
        int iLength = 0;                        //初始化长度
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
        // HostToNetworkOrder(int) reverses the bytes on a little-endian host, so a time of
        // 0x00000064 lands as 00 00 00 64.
        dwValue = System.Net.IPAddress.HostToNetworkOrder(m_unTime);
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

        // Needs four bytes at iStartLength. BitConverter.ToInt32 throws if fewer remain, because
        // the guard above only checks the offset itself.
        m_unTime = System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
        iStartLength += sizeof(UInt32);
        return iStartLength;
    }

    //打印
    public void Print()
    {
    }
};
