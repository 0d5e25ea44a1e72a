/*
 * Encodes a 56-byte money-exchange request for the market server. The fields are a size, the UIN,
 * source and destination account types, a 64-bit count, a time value and a 32-byte password block.
 * The message ID and destination are fixed by the getters, and the setters are empty with no
 * fields behind them. Numeric fields are converted to network byte order, while the password bytes
 * are copied unchanged. Decode returns -1 without reading.
 */
using System;
using System.Text;
using System.Net;

//兑换类型请求（MSG_ID_CS_PAYMENT_EXCHANGE_MONEY_TYPE）
public class CReqExchangeMoneyMsgPara : IMsgPara
{
    /// <summary>
    /// Written first, exactly as the caller stored it; nothing in this class computes it from
    /// GetLength.
    /// </summary>
    public Int32 m_iSize;
    public Int32 m_iUin;
    public Int16 m_sOriginAccountType;
    public Int16 m_sDestAccountType;
    public Int64 m_bCount;
    public Int32 m_iTime;
    public byte[] m_szPassword = new byte[32] ;

    public CReqExchangeMoneyMsgPara()
    {
    }

    public static CReqExchangeMoneyMsgPara CreateNew()
    {
        CReqExchangeMoneyMsgPara ptrNew = new CReqExchangeMoneyMsgPara();
        ptrNew.Init();
        return ptrNew;
    }

    ~CReqExchangeMoneyMsgPara()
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
        return Convert.ToInt32(ComDef.E_MSG_ID.MSG_ID_CS_PAYMENT_EXCHANGE_MONEY_TYPE);
    }

    //取消息目的entity
    public byte GetDstFE()
    {
        return Convert.ToByte(ComDef.E_EntityFE.FE_MARKETSVR);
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
        int iLength = 0;										
        iLength += sizeof(Int32);
        iLength += sizeof(Int32);
        iLength += sizeof(Int16);
        iLength += sizeof(Int16);
        iLength += sizeof(Int64);
        iLength += sizeof(Int32);
        iLength += sizeof(byte) * 32;
        // 4 + 4 + 2 + 2 + 8 + 4 + 32 = 56 bytes, in the same order Encode writes them.
        return iLength;
    }

    //打包
    public int Encode(byte[] szBuffer, int iStartLength)
    {
        // Only the start offset is checked; the caller must leave 56 bytes free from iStartLength
        // or CopyTo throws.
        if (szBuffer == null || iStartLength < 0 || iStartLength > szBuffer.Length)
        {
            return -1;
        }

        byte[] ptr;
        Int32 iValue;
        Int16 sValue;
		Int64 bValue;
        iValue = IPAddress.HostToNetworkOrder((Int32)m_iSize);
        ptr = BitConverter.GetBytes(iValue);
        ptr.CopyTo(szBuffer, iStartLength);
        iStartLength += sizeof(Int32);

        iValue = IPAddress.HostToNetworkOrder((Int32)m_iUin);
        ptr = BitConverter.GetBytes(iValue);
        ptr.CopyTo(szBuffer, iStartLength);
        iStartLength += sizeof(Int32);

        // The short overload returns short directly, so no unsigned cast is needed; account type 1
        // is written as bytes 00 01.
        sValue = IPAddress.HostToNetworkOrder((short)m_sOriginAccountType);
        ptr = BitConverter.GetBytes(sValue);
        ptr.CopyTo(szBuffer, iStartLength);
        iStartLength += sizeof(Int16);

        sValue = IPAddress.HostToNetworkOrder((short)m_sDestAccountType);
        ptr = BitConverter.GetBytes(sValue);
        ptr.CopyTo(szBuffer, iStartLength);
        iStartLength += sizeof(Int16);

        bValue = IPAddress.HostToNetworkOrder(m_bCount);
        
        ptr = BitConverter.GetBytes(bValue);
        ptr.CopyTo(szBuffer, iStartLength);
        iStartLength += sizeof(Int64);

        iValue = IPAddress.HostToNetworkOrder((Int32)m_iTime);
        ptr = BitConverter.GetBytes(iValue);
        ptr.CopyTo(szBuffer, iStartLength);
        iStartLength += sizeof(Int32);

        // Raw copy without byte swapping. The array must stay 32 bytes long so the copied length
        // matches the fixed 32-byte advance on the next line.
        Array.Copy(m_szPassword, 0, szBuffer, iStartLength, m_szPassword.Length);
        iStartLength += sizeof(byte) * 32;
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
