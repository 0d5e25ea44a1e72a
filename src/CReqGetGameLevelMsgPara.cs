/*
 * Holds a request with a 16-bit game ID; the caller sets the message ID and destination entity.
 * Encode writes the ID as two big-endian bytes at the given offset and returns the offset just
 * past them, matching the two bytes GetLength reports.
 */
using System;
using System.Text;
using System.Net;

public class CReqGetGameLevelMsgPara : IMsgPara
{
    public Int16 m_uGameID;
    private ComDef.E_MSG_ID m_MSG_ID;
    private ComDef.E_EntityFE m_EntityFE;

    //--------------------------------------
    public CReqGetGameLevelMsgPara()
    {
        m_uGameID = 0;
    }

    public static CReqGetGameLevelMsgPara CreateNew()
    {
        CReqGetGameLevelMsgPara Instance = new CReqGetGameLevelMsgPara();
        Instance.Init();
        return Instance;
    }

    ~CReqGetGameLevelMsgPara()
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

        return iLength;
    }

    public int Encode(Byte[] szBuffer, int iStartLength)
    {
        // A null buffer or a start outside 0..Length returns -1; the copy below still throws if
        // fewer than two bytes remain after the start.
        if (szBuffer == null || iStartLength < 0 || iStartLength > szBuffer.Length)
        {
            return -1;
        }
        // HostToNetworkOrder followed by GetBytes gives big-endian order on any host, so a game ID
        // of 258 (0x0102) is written as 01 02.
        byte[] szPlayerCountArray = System.BitConverter.GetBytes(IPAddress.HostToNetworkOrder(m_uGameID));
        szPlayerCountArray.CopyTo(szBuffer, iStartLength);
        iStartLength += 2;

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
