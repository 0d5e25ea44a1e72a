/*
 * Sends one user UIN as a 4-byte big-endian int to the user database, as the experience-room
 * left-time query. Message ID and destination are constants, so the setters do nothing. Encode
 * writes the value and returns the offset after it; Decode returns -1 without reading.
 */
using System;
using System.Collections.Generic;
using System.Text;

public class CReqExperienceLeftTimePara : IMsgPara
{
    public Int32 m_unUIN;

    private ComDef.E_MSG_ID m_MSG_ID;
    private ComDef.E_EntityFE m_EntityFE;

    public CReqExperienceLeftTimePara()
    {
    }

    public static CReqExperienceLeftTimePara CreateNew()
    {
        CReqExperienceLeftTimePara ptrNew = new CReqExperienceLeftTimePara();
        ptrNew.Init();
        return ptrNew;
    }

    ~CReqExperienceLeftTimePara()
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
        return Convert.ToInt32(ComDef.E_MSG_ID.MSG_ID_CS_QUERY_EXPERIENCE_ROOM_LEFT_TIME);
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
        int iLength = 0;			//初始化长度
        iLength += sizeof(Int32);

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
        int lValue;
        // A UIN of 0x0000ABCD is written as 00 00 AB CD. The caller must leave 4 bytes free after
        // iStartLength, since only the offset itself is checked.
        lValue = System.Net.IPAddress.HostToNetworkOrder(m_unUIN);
        ptr = BitConverter.GetBytes(lValue);
        ptr.CopyTo(szBuffer, iStartLength);
        iStartLength += sizeof(Int32);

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
};
