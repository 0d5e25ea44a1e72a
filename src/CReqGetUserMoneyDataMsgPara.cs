/*
 * Builds a request with the fixed message ID MSG_ID_MONEY_REQUEST_CHANGE, aimed at
 * FE_FRIEND_SERVER; the setters leave both unchanged. Encode writes a size and a UIN as two
 * big-endian 32-bit values, the eight bytes GetLength reports, and returns the offset after them.
 */
using System;
using System.Text;
using System.Net;

public class CReqGetUserMoneyDataMsgPara : IMsgPara
{
    public UInt32 m_unSize;
    public UInt32 m_unUin;

    private ComDef.E_MSG_ID m_MSG_ID;
    private ComDef.E_EntityFE m_EntityFE;

    ////--------------------------------------
    public CReqGetUserMoneyDataMsgPara()
    {

    }

    public static CReqGetUserMoneyDataMsgPara CreateNew()
    {
        CReqGetUserMoneyDataMsgPara Instance = new CReqGetUserMoneyDataMsgPara();
        Instance.Init();
        return Instance;
    }

    ~CReqGetUserMoneyDataMsgPara()
    {
    }

    public void Init()
    {
        
    }

    public Int16 GetMsgType()
    {
        return System.Convert.ToInt16(ComDef.E_MSG_TYPE.Request);
    }

    public int GetMsgID()
    {
        return System.Convert.ToInt32(ComDef.E_MSG_ID.MSG_ID_MONEY_REQUEST_CHANGE);
    }

    public byte GetDstFE()
    {
        return System.Convert.ToByte(ComDef.E_EntityFE.FE_FRIEND_SERVER);
    }

    public void SetMsgID(int mMSG_ID)
    {
        
    }

    public void SetDstFE(int mEntityFE)
    {
       
    }

    public int GetLength()
    {
        int iLength = 0;

        iLength += 4;
        iLength += 4;

        return iLength;
    }

    public int Encode(Byte[] szBuffer, int iStartLength)
    {
        // Rejects a null buffer or a start outside 0..Length with -1; if fewer than eight bytes
        // remain after the start, the copies throw instead.
        if (szBuffer == null || iStartLength < 0 || iStartLength > szBuffer.Length)
        {
            return -1;
        }

        Byte[] szBytes;

        // The unsigned field is cast to int to reach the 32-bit HostToNetworkOrder overload
        // without changing its bits, so 4294967295 goes out as FF FF FF FF.
        szBytes = System.BitConverter.GetBytes(IPAddress.HostToNetworkOrder((int)m_unSize));
        szBytes.CopyTo(szBuffer, iStartLength);
        iStartLength += 4;

        szBytes = System.BitConverter.GetBytes(IPAddress.HostToNetworkOrder((int)m_unUin));
        szBytes.CopyTo(szBuffer, iStartLength);
        iStartLength += 4;

        return iStartLength;
    }

    public int Decode(Byte[] szBuffer, int iStartLength)
    {
        return -1;
    }

    public void Print()
    {
        
    }
}
