/*
 * Builds a 76-byte fuzzy user search for the friend server: query type, a 64-byte condition block,
 * page index and page size. Integers are sent big-endian and the condition bytes are copied raw.
 * Message ID and destination are constants with empty setters. Decode validates its arguments and
 * returns the offset without reading anything.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;

public class CReqFuzzyQueryUserInfo : IMsgPara
{
    public int m_unQueryType;                  //1:按名字，2:按uin查询
    /// <summary>
    /// Must hold at least 64 bytes, since Encode copies exactly 64 from it; unused bytes stay zero
    /// from allocation.
    /// </summary>
    public byte[] m_szQueryCondition = new byte[64];  //查询条件
    public int m_unPageIndex;                  //从1开始
    public int m_unPageSize;                   //最大个数，范围[1,50]，目前sns一页显示好友个数设置为11

    public CReqFuzzyQueryUserInfo()
	{
	}

    public static CReqFuzzyQueryUserInfo CreateNew()
    {
        CReqFuzzyQueryUserInfo ptrNew = new CReqFuzzyQueryUserInfo();
        ptrNew.Init();
        return ptrNew;
    }

    ~CReqFuzzyQueryUserInfo()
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
        return Convert.ToInt32(ComDef.E_MSG_ID.MSG_ID_CS_FUZZY_QUERY_USER_INFO);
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
        iLength += sizeof(UInt32);				//m_unQueryType
        iLength += sizeof(byte) * 64;			//m_szQueryCondition
        iLength += sizeof(UInt32);				//m_unPageIndex
        iLength += sizeof(UInt32);				//m_unPageSize
        // 4 + 64 + 4 + 4 = 76 bytes, in the order Encode writes them.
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
        int unValue;

        // A query type of 2 is written as 00 00 00 02.
        unValue = IPAddress.HostToNetworkOrder(m_unQueryType);
        ptr = BitConverter.GetBytes(unValue);
        ptr.CopyTo(szBuffer, iStartLength);
        iStartLength += sizeof(UInt32);

        //由于szQueryCondition是字符数组，所以这个不要用 Endian的转换
        Array.Copy(m_szQueryCondition, 0, szBuffer, iStartLength, 64);
        // The offset moves by a fixed 64 to match the 64 bytes copied above. A shorter condition
        // array makes that copy throw, and a longer one is cut off at 64.
        iStartLength += sizeof(byte) * 64;

        unValue = IPAddress.HostToNetworkOrder(m_unPageIndex);
        ptr = BitConverter.GetBytes(unValue);
        ptr.CopyTo(szBuffer, iStartLength);
        iStartLength += sizeof(UInt32);

        unValue = IPAddress.HostToNetworkOrder(m_unPageSize);
        ptr = BitConverter.GetBytes(unValue);
        ptr.CopyTo(szBuffer, iStartLength);
        iStartLength += sizeof(UInt32);

        // Returns iStartLength + 76.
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
