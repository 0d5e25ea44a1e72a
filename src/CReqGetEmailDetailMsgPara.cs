/*
 * Encodes a 10-byte email-detail request for the broadcast server: the user UIN, a 16-bit area ID
 * and an email ID, each converted to network byte order. The message ID and destination are
 * constants, so the setters do nothing. Encode returns the offset plus 10. Decode checks its
 * arguments and returns the offset unchanged without reading.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;

public class CReqGetEmailDetailMsgPara : IMsgPara
{
    public Int32 m_unUIN;
    public Int16 m_areaID;
    public Int32 m_unEmailId;

    public CReqGetEmailDetailMsgPara()
    {
    }

    public static CReqGetEmailDetailMsgPara CreateNew()
    {
        CReqGetEmailDetailMsgPara ptrNew = new CReqGetEmailDetailMsgPara();
        ptrNew.Init();
        return ptrNew;
    }

    ~CReqGetEmailDetailMsgPara()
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
        return Convert.ToInt32(ComDef.E_MSG_ID.MSG_ID_CS_QUERY_EMAIL_DETAIL);
    }

    //取消息目的entity
    public byte GetDstFE()
    {
        return Convert.ToByte(ComDef.E_EntityFE.FE_BROADCAST_SVR);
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
        int iLength = 0;										//初始化长度		
        iLength += sizeof(UInt32);                            	//m_unUIN;
        iLength += sizeof(UInt16);                            	//m_areaID;
        iLength += sizeof(UInt32);                            	//m_unEmailId;
        // 4 + 2 + 4 = 10 bytes; the Int16 area ID takes the same two bytes a UInt16 would.
        return iLength;
    }

    //打包
    public int Encode(byte[] szBuffer, int iStartLength)
    {
        // Only the start offset is checked; the caller must leave 10 bytes free from iStartLength
        // or CopyTo throws.
        if (szBuffer == null || iStartLength < 0 || iStartLength > szBuffer.Length)
        {
            return -1;
        }

        byte[] ptr;
        UInt32 unValue;
        UInt16 usValue;

        unValue = (UInt32)IPAddress.HostToNetworkOrder((Int32)m_unUIN);
        ptr = BitConverter.GetBytes(unValue);
        ptr.CopyTo(szBuffer, iStartLength);
        iStartLength += sizeof(UInt32);

        // An area ID of 1 becomes bytes 00 01.
        usValue = (UInt16)IPAddress.HostToNetworkOrder((Int16)m_areaID);
        ptr = BitConverter.GetBytes(usValue);
        ptr.CopyTo(szBuffer, iStartLength);
        iStartLength += sizeof(UInt16);

        // The Int32/UInt32 casts only reinterpret the bits, so an email ID of 300 (0x12C) is
        // written as 00 00 01 2C.
        unValue = (UInt32)IPAddress.HostToNetworkOrder((Int32)m_unEmailId);
        ptr = BitConverter.GetBytes(unValue);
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

        return iStartLength;
    }

    //打印
    public void Print()
    {
    }
}
