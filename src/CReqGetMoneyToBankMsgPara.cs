/*
 * Builds a request with the fixed message ID MSG_ID_GET_MONEY, sent to the FE_MARKETSVR entity, so
 * SetMsgID and SetDstFE change nothing. Encode lays out a size, a UIN, a 16-bit account type, a
 * 64-bit count, a time value and a 32-byte password field. Each integer goes out in big-endian
 * order, for the 54 bytes GetLength reports (4+4+2+8+4+32).
 */
using System;
using System.Text;
using System.Net;

public class CReqGetMoneyToBankMsgPara : IMsgPara
{
    public Int32 m_iSize;
    public Int32 m_iUin;
    public Int16 m_sDstAccountType;
    public Int64 m_bCount;
    public Int32 m_iTime;
    /// <summary>
    /// Fixed 32-byte buffer. Encode copies the whole array but advances the offset by exactly 32,
    /// so a replacement array must also be 32 bytes for the returned offset to match what was
    /// written.
    /// </summary>
    public Byte[] m_szPassword = new Byte[32];
    
    public CReqGetMoneyToBankMsgPara()
    {
    }

    public static CReqGetMoneyToBankMsgPara CreateNew()
    {
        CReqGetMoneyToBankMsgPara Instance = new CReqGetMoneyToBankMsgPara();
        Instance.Init();
        return Instance;
    }

    ~CReqGetMoneyToBankMsgPara()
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
        return System.Convert.ToInt32(ComDef.E_MSG_ID.MSG_ID_GET_MONEY);
    }

    public byte GetDstFE()
    {
        return System.Convert.ToByte(ComDef.E_EntityFE.FE_MARKETSVR);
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
        iLength += 2;
        iLength += 8;
        iLength += 4;
        iLength += 32;

        return iLength;
    }

    public int Encode(Byte[] szBuffer, int iStartLength)
    {
        if (szBuffer == null || iStartLength < 0 || iStartLength > szBuffer.Length)
        {
            return -1;
        }

        // Fields are written in declaration order with no padding; starting at offset 10, the
        // method returns 64.
        byte[] szPlayerCountArray = System.BitConverter.GetBytes(IPAddress.HostToNetworkOrder(m_iSize));
        szPlayerCountArray.CopyTo(szBuffer, iStartLength);
        iStartLength += 4;

        szPlayerCountArray = System.BitConverter.GetBytes(IPAddress.HostToNetworkOrder(m_iUin));
        szPlayerCountArray.CopyTo(szBuffer, iStartLength);
        iStartLength += 4;

        szPlayerCountArray = System.BitConverter.GetBytes(IPAddress.HostToNetworkOrder(m_sDstAccountType));
        szPlayerCountArray.CopyTo(szBuffer, iStartLength);
        iStartLength += 2;

        // The 64-bit overload of HostToNetworkOrder reverses all eight bytes, so the count goes
        // out most significant byte first.
        szPlayerCountArray = System.BitConverter.GetBytes(IPAddress.HostToNetworkOrder(m_bCount));
        szPlayerCountArray.CopyTo(szBuffer, iStartLength);
        iStartLength += 8;

        szPlayerCountArray = System.BitConverter.GetBytes(IPAddress.HostToNetworkOrder(m_iTime));
        szPlayerCountArray.CopyTo(szBuffer, iStartLength);
        iStartLength += 4;

        Array.Copy(m_szPassword, 0, szBuffer, iStartLength, m_szPassword.Length);
        iStartLength += 32;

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
