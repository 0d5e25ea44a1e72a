/*
 * Builds a request with the fixed message ID MSG_ID_CS_GAME_101_DOWN_DESK and destination
 * FE_FISH_YAOQIANSHU, holding a room ID, desk index, one-byte desk station, money amount and flag.
 * Encode and Decode share one 13-byte layout (2+2+1+4+4) with multi-byte fields in big-endian
 * order, and each returns the offset just past the last field. The constructor and Init both zero
 * every field, so a CreateNew instance encodes as thirteen zero bytes until filled in.
 */
using System;
using System.Text;
using System.Net;

public class CReqLoginGamePara : IMsgPara
{
    public UInt16 m_usRoomID;
    public UInt16 m_usDeskIndex;
    public byte m_ucDeskStation;
    public UInt32 m_unMoney;
    public UInt32 m_unFlag;
    private ComDef.E_MSG_ID m_MSG_ID;
    private ComDef.E_EntityFE m_EntityFE;

    //--------------------------------------
    public CReqLoginGamePara()
    {
        m_usRoomID = 0;
        m_usDeskIndex = 0;
        m_ucDeskStation = 0;
        m_unMoney = 0;
        m_unFlag = 0;
    }

    public static CReqLoginGamePara CreateNew()
    {
        CReqLoginGamePara Instance = new CReqLoginGamePara();
        Instance.Init();
        return Instance;
    }

    ~CReqLoginGamePara()
    {
    }

    public void Init()
    {
        m_usRoomID = 0;
        m_usDeskIndex = 0;
        m_ucDeskStation = 0;
        m_unMoney = 0;
        m_unFlag = 0;
    }

    public Int16 GetMsgType()
    {
        return System.Convert.ToInt16(ComDef.E_MSG_TYPE.Request);
    }

    public int GetMsgID()
    {
        return System.Convert.ToInt32(ComDef.E_MSG_ID.MSG_ID_CS_GAME_101_DOWN_DESK);
    }

    public byte GetDstFE()
    {
        return System.Convert.ToByte(ComDef.E_EntityFE.FE_FISH_YAOQIANSHU);
    }

    public void SetMsgID(int mMSG_ID)
    {
        m_MSG_ID = (ComDef.E_MSG_ID)mMSG_ID;
    }

    public void SetDstFE(int mEntityFE)
    {
        m_EntityFE = (ComDef.E_EntityFE)mEntityFE;
    }

    public int GetLength()
    {
        int iLength = 0;

        iLength += 2;
        iLength += 2;
        iLength += 1;
        iLength += 4;
        iLength += 4;

        return iLength;
    }

    public int Encode(Byte[] szBuffer, int iStartLength)
    {
        if (szBuffer == null || iStartLength < 0 || iStartLength > szBuffer.Length)
        {
            return -1;
        }

        // Unsigned 16-bit fields are cast to Int16 only to select the 16-bit byte-order overload.
        // Their bits are kept, so 65535 is written as FF FF.
        byte[] szPlayerCountArray = System.BitConverter.GetBytes(IPAddress.HostToNetworkOrder((Int16)m_usRoomID));
        szPlayerCountArray.CopyTo(szBuffer, iStartLength);
        iStartLength += 2;
        szPlayerCountArray = System.BitConverter.GetBytes(IPAddress.HostToNetworkOrder((Int16)m_usDeskIndex));
        szPlayerCountArray.CopyTo(szBuffer, iStartLength);
        iStartLength += 2;
        szPlayerCountArray = System.BitConverter.GetBytes(IPAddress.HostToNetworkOrder((Int16)m_ucDeskStation));
        // The desk station is a single byte with no byte order, so it is stored directly at the
        // current offset.
        szBuffer[iStartLength] = m_ucDeskStation;
        iStartLength += 1;
        // Money and flag are cast from uint to Int32 for the 32-bit overload. Starting at offset
        // 0, money lands at bytes 5..8 and the flag at 9..12, and the method returns 13.
        szPlayerCountArray = System.BitConverter.GetBytes(IPAddress.HostToNetworkOrder((Int32)m_unMoney));
        szPlayerCountArray.CopyTo(szBuffer, iStartLength);
        iStartLength += 4;
        szPlayerCountArray = System.BitConverter.GetBytes(IPAddress.HostToNetworkOrder((Int32)m_unFlag));
        szPlayerCountArray.CopyTo(szBuffer, iStartLength);
        iStartLength += 4;

        return iStartLength;
    }

    public int Decode(Byte[] szBuffer, int iStartLength)
    {
        if (szBuffer == null || iStartLength < 0 || iStartLength > szBuffer.Length)
        {
            return -1;
        }
        // Fields are read back in the same order and widths as Encode. The guard only checks the
        // start, so a buffer with fewer than 13 bytes after it throws from ToInt16, ToInt32 or the
        // direct byte read.
        m_usRoomID = (ushort)IPAddress.NetworkToHostOrder(System.BitConverter.ToInt16(szBuffer, iStartLength));
        iStartLength += 2;
        m_usDeskIndex = (ushort)IPAddress.NetworkToHostOrder(System.BitConverter.ToInt16(szBuffer, iStartLength));
        iStartLength += 2;
        m_ucDeskStation = (byte)szBuffer[iStartLength];
        iStartLength += 1;
        m_unMoney = (uint)IPAddress.NetworkToHostOrder(System.BitConverter.ToInt32(szBuffer, iStartLength));
        iStartLength += 4;
        m_unFlag = (uint)IPAddress.NetworkToHostOrder(System.BitConverter.ToInt32(szBuffer, iStartLength));
        iStartLength += 4;
        return iStartLength;
    }

    public void Print()
    {
    }
}
