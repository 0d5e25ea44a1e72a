/*
 * Requests a slice of rooms using a game ID, a first room index and a room count, each an unsigned
 * 16-bit value. The caller sets the message ID and destination entity. Encode and Decode mirror
 * each other over the same six bytes GetLength reports, so a buffer encoded here decodes back to
 * the same three values.
 */
using System;
using System.Text;
using System.Net;

public class CReqGetRoomListMsgPara : IMsgPara
{
    public UInt16 m_usGameID;
    public UInt16 m_usRoomIndex;
    public UInt16 m_usRoomCount;

    private ComDef.E_MSG_ID m_MSG_ID;
    private ComDef.E_EntityFE m_EntityFE;

    //--------------------------------------
    public CReqGetRoomListMsgPara()
    {
        m_usGameID = 0;
    }

    public static CReqGetRoomListMsgPara CreateNew()
    {
        CReqGetRoomListMsgPara Instance = new CReqGetRoomListMsgPara();
        Instance.Init();
        return Instance;
    }

    ~CReqGetRoomListMsgPara()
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
        return System.Convert.ToInt32(m_MSG_ID);
    }

    public byte GetDstFE()
    {
        return System.Convert.ToByte(m_EntityFE);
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
        iLength += 2;

        return iLength;
    }

    public int Encode(Byte[] szBuffer, int iStartLength)
    {
        if (szBuffer == null || iStartLength < 0 || iStartLength > szBuffer.Length)
        {
            return -1;
        }

        // The unsigned value is cast to Int16 only to select the 16-bit HostToNetworkOrder
        // overload. The bit pattern is kept, so 65535 becomes -1 and is written as FF FF.
        byte[] GameID = System.BitConverter.GetBytes(IPAddress.HostToNetworkOrder((Int16)m_usGameID));
        GameID.CopyTo(szBuffer, iStartLength);
        iStartLength += 2;

        byte[] RoomIndex = System.BitConverter.GetBytes(IPAddress.HostToNetworkOrder((Int16)m_usRoomIndex));
        RoomIndex.CopyTo(szBuffer, iStartLength);
        iStartLength += 2;

        byte[] RoomCount = System.BitConverter.GetBytes(IPAddress.HostToNetworkOrder((Int16)m_usRoomCount));
        RoomCount.CopyTo(szBuffer, iStartLength);
        iStartLength += 2;

        return iStartLength;
    }

    public int Decode(Byte[] szBuffer, int iStartLength)
    {
        // Same guard as Encode; ToInt16 itself throws if fewer than two bytes remain at the
        // current offset.
        if (szBuffer == null || iStartLength < 0 || iStartLength > szBuffer.Length)
        {
            return -1;
        }

        // Reading back reverses the encode step: FF FF reads as -1, the swap leaves -1, and the
        // ushort cast restores 65535. Fields are read in the order they were written, each
        // advancing the offset by two.
        m_usGameID = (ushort)IPAddress.NetworkToHostOrder(System.BitConverter.ToInt16(szBuffer, iStartLength));
        iStartLength += 2;
        m_usRoomIndex = (ushort)IPAddress.NetworkToHostOrder(System.BitConverter.ToInt16(szBuffer, iStartLength));
        iStartLength += 2;
        m_usRoomCount = (ushort)IPAddress.NetworkToHostOrder(System.BitConverter.ToInt16(szBuffer, iStartLength));
        iStartLength += 2;

        return iStartLength;
    }

    public void Print()
    {
    }
}
