/*
 * Message reported as a Response with the fixed ID MSG_ID_CS_MAKE_SURE_FRIEND toward
 * FE_FRIEND_SERVER, carrying the requesting UIN, the responding UIN and a one-byte reply. Encode
 * and Decode share a nine-byte layout, two big-endian 32-bit values followed by the raw reply
 * byte, matching GetLength. Decoding an encoded buffer therefore restores all three fields.
 */
using System;
using System.Text;
using System.Net;

public class CReqMakeSureFriend : IMsgPara
{
    public Int32 m_unRequestUIN;
    public Int32 m_unResponseUIN;
    public Byte m_ucReply;

    private ComDef.E_MSG_ID m_MSG_ID;
    private ComDef.E_EntityFE m_EntityFE;

    ////--------------------------------------
    public CReqMakeSureFriend()
    {

    }

    public static CReqMakeSureFriend CreateNew()
    {
        CReqMakeSureFriend Instance = new CReqMakeSureFriend();
        Instance.Init();
        return Instance;
    }

    ~CReqMakeSureFriend()
    {
    }

    public void Init()
    {
        
    }

    public Int16 GetMsgType()
    {
        return System.Convert.ToInt16(ComDef.E_MSG_TYPE.Response);
    }

    public int GetMsgID()
    {
        return System.Convert.ToInt32(ComDef.E_MSG_ID.MSG_ID_CS_MAKE_SURE_FRIEND);
    }

    public byte GetDstFE()
    {
        return System.Convert.ToByte(ComDef.E_EntityFE.FE_FRIEND_SERVER);
    }

    /// <summary>
    /// Empty because the message ID and destination are fixed by the getters, so calls here have no
    /// effect.
    /// </summary>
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
        iLength += 1;

        return iLength;
    }

    public int Encode(Byte[] szBuffer, int iStartLength)
    {
        if (szBuffer == null || iStartLength < 0 || iStartLength > szBuffer.Length)
        {
            return -1;
        }

        Byte[] szBytes;

        szBytes = System.BitConverter.GetBytes(System.Net.IPAddress.HostToNetworkOrder(m_unRequestUIN));
        szBytes.CopyTo(szBuffer, iStartLength);
        iStartLength += 4;

        szBytes = System.BitConverter.GetBytes(System.Net.IPAddress.HostToNetworkOrder(m_unResponseUIN));
        szBytes.CopyTo(szBuffer, iStartLength);
        iStartLength += 4;

        // The reply is one byte and needs no byte-order conversion; from offset 0 it lands at
        // index 8 and the method returns 9.
        szBuffer[iStartLength] = m_ucReply;
        iStartLength += 1;

        return iStartLength;
    }

    public int Decode(Byte[] szBuffer, int iStartLength)
    {
        if (szBuffer == null || iStartLength < 0 || iStartLength > szBuffer.Length)
        {
            return -1;
        }
        // ToInt32 throws if fewer than four bytes remain, and the reply read throws
        // IndexOutOfRangeException if the buffer ends before it. The guard covers only a null
        // buffer or a start outside 0..Length.
        m_unRequestUIN = System.Net.IPAddress.NetworkToHostOrder(System.BitConverter.ToInt32(szBuffer, iStartLength));
        iStartLength += 4;

        m_unResponseUIN = System.Net.IPAddress.NetworkToHostOrder(System.BitConverter.ToInt32(szBuffer, iStartLength));
        iStartLength += 4;

        m_ucReply = szBuffer[iStartLength];
        iStartLength += 1;

        return iStartLength;
    }

    public void Print()
    {
    }
}
