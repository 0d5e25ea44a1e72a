/*
 * Builds a request body holding only a user identifier, addressed to the market server entity
 * under the account-type exchange-rate query ID. GetLength reports 4 bytes, and Encode writes
 * m_iUin as one big-endian 32-bit integer.
 */
using System;
using System.Collections.Generic;
using System.Net;

public class CReqQueryAccountTypeExchangeRateMsgPara: IMsgPara
{
    public int m_iUin;

    public static CReqQueryAccountTypeExchangeRateMsgPara CreateNew()
    {
        CReqQueryAccountTypeExchangeRateMsgPara msg = new CReqQueryAccountTypeExchangeRateMsgPara();
        msg.Init();
        return msg;
    }

    public CReqQueryAccountTypeExchangeRateMsgPara()
    {
    }

    ~CReqQueryAccountTypeExchangeRateMsgPara()
    {
    }
    public void Init()
    {

    }

    public short GetMsgType()
    {
        return Convert.ToInt16(ComDef.E_MSG_TYPE.Request);
    }

    public int GetMsgID()
    {
        return Convert.ToInt32(ComDef.E_MSG_ID.MSG_ID_CS_PAYMENT_QUERY_ACCOUNT_TYPE_EXCHANGE_RATE);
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
    /// One 32-bit field, so the body is always 4 bytes.
    /// </summary>
    public int GetLength()
    {
        int length = 0;
        length += sizeof(int); // m_iUin
        return length;

    }

    /// <summary>
    /// Returns the offset after the 4 written bytes, or -1 for a null buffer or a start outside it.
    /// With fewer than 4 bytes of room, CopyTo throws instead.
    /// </summary>
    public int Encode(byte[] szBuffer, int iStartLength)
    {
        if (szBuffer == null || iStartLength < 0 || iStartLength > szBuffer.Length)
        {
            return -1;
        }
        byte[] szTemp;

        szTemp = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((Int32)m_iUin));
        szTemp.CopyTo(szBuffer, iStartLength);
        iStartLength = iStartLength + sizeof(Int32);

        return iStartLength;
    }

    public int Decode(byte[] szBuffer, int iStartLength)
    {
        return -1;
    }

    public void Print()
    {
    }
    
}
