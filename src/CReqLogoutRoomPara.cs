/*
 * Holds a request with a game ID, a room ID and a UIN, whose message ID and destination entity are
 * set by the caller. Encode writes them as two 16-bit values and one 32-bit value in big-endian
 * order, the eight bytes GetLength reports, and returns the offset after the UIN.
 */
using System;
using System.Text;
using System.Net;

public class CReqLogoutRoomPara : IMsgPara
{
    public Int16 m_usGameID;
    public Int16 m_usRoomID;
    public Int32 m_unUin;

    private ComDef.E_MSG_ID m_MSG_ID;
    private ComDef.E_EntityFE m_EntityFE;

    //--------------------------------------
    public CReqLogoutRoomPara()
    {
    }

    public static CReqLogoutRoomPara CreateNew()
    {
        CReqLogoutRoomPara Instance = new CReqLogoutRoomPara();
        Instance.Init();
        return Instance;
    }

    ~CReqLogoutRoomPara()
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
        // The int is cast to the enum without a range check, and GetMsgID converts it back
        // unchanged, so any int round-trips.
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
        iLength += 4;

        return iLength;
    }

    public int Encode(Byte[] szBuffer, int iStartLength)
    {
        if (szBuffer == null || iStartLength < 0 || iStartLength > szBuffer.Length)
        {
            return -1;
        }

        // With game ID 3, room ID 5 and UIN 100 written from offset 0, the buffer holds 00 03 00
        // 05 00 00 00 64 and the method returns 8.
        byte[] szPlayerCountArray = System.BitConverter.GetBytes(IPAddress.HostToNetworkOrder(m_usGameID));
        szPlayerCountArray.CopyTo(szBuffer, iStartLength);
        iStartLength += 2;

        szPlayerCountArray = System.BitConverter.GetBytes(IPAddress.HostToNetworkOrder(m_usRoomID));
        szPlayerCountArray.CopyTo(szBuffer, iStartLength);
        iStartLength += 2;

        szPlayerCountArray = System.BitConverter.GetBytes(IPAddress.HostToNetworkOrder(m_unUin));
        szPlayerCountArray.CopyTo(szBuffer, iStartLength);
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
