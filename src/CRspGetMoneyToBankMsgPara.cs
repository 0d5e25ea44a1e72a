/*
 * Holds the response after moving money into the bank: a size word, a result code, the player id
 * and three 64-bit balances. Decode reads them in order as big-endian values and returns the
 * offset after them. It returns -1 for a null buffer or a start offset outside the buffer.
 * GetLength reports the fixed size of that layout.
 */
using System;
using System.Net;

//* 包名:CRspGetMoneyToBankMsgPara
//* 用途:定义消息包结构
public class CRspGetMoneyToBankMsgPara : IMsgPara
{
    public int m_iSize;
    public short m_sResult;
    public int m_iUin;
    public Int64 m_i64BankBalance;
    public Int64 m_i64TreasureBalance;
    public Int64 m_i64CoinBalance;

    public CRspGetMoneyToBankMsgPara()
    {
    }

    public static CRspGetMoneyToBankMsgPara CreateNew()
    {
        CRspGetMoneyToBankMsgPara pPara = new CRspGetMoneyToBankMsgPara();
        pPara.Init();
        return pPara;
    }

    ~CRspGetMoneyToBankMsgPara()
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
        return Convert.ToInt32(ComDef.E_MSG_ID.MSG_ID_GET_MONEY);
    }

    public byte GetDstFE()
    {
        return Convert.ToByte(ComDef.E_EntityFE.FE_MARKETSVR);
    }

    public void SetMsgID(int mMSG_ID)
    {
    }

    public void SetDstFE(int mEntityFE)
    {
    }

    /// <summary>
    /// 4 + 2 + 4 + 8 + 8 + 8 = 34 bytes, regardless of field values.
    /// </summary>
    public int GetLength()
    {
        int iReturnValue = 0;
        iReturnValue += sizeof(int);    //典型0x0200401 4字节大端bigendian
        iReturnValue += sizeof(short);	//返回给客户端的结果：成功返回CMD_SUCCESS，失败返回错误值，其余值内容固定
        iReturnValue += sizeof(int);	//需要返回的值：玩家米米号
        iReturnValue += sizeof(Int64);	//需要返回的值：金币余额
        iReturnValue += sizeof(Int64);	//需要返回的值：开奖宝箱余额
        iReturnValue += sizeof(Int64);	//需要返回的值：银行储蓄余额

        return iReturnValue;
    }

    //让服务器反解 因此此处使用的时大端存储的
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

        // The leading size word is stored as read and is not used to bound the fields that follow.
        m_iSize = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
        iStartLength += sizeof(int);
        m_sResult = IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
        iStartLength += sizeof(short);
        m_iUin = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
        iStartLength += sizeof(int);
        // The three balances are assigned in the order bank, treasure, coin, each advancing the
        // offset by 8.
        m_i64BankBalance = IPAddress.NetworkToHostOrder(BitConverter.ToInt64(szBuffer, iStartLength));
        iStartLength += sizeof(Int64);
        m_i64TreasureBalance = IPAddress.NetworkToHostOrder(BitConverter.ToInt64(szBuffer, iStartLength));
        iStartLength += sizeof(Int64);
        m_i64CoinBalance = IPAddress.NetworkToHostOrder(BitConverter.ToInt64(szBuffer, iStartLength));
        iStartLength += sizeof(Int64);

        // Returns the start offset plus 34 on success.
        return iStartLength;
    }

    public void Print()
    {
    }
}
