/*
 * Notification reported with the Notify type, the fixed ID MSG_ID_CS_NOTIFY_CLIENT_FRIEND_OFFLINE
 * and destination FE_BROADCAST_SVR, carrying the UIN of a friend that went offline. Decode reads
 * that UIN as four big-endian bytes and returns the offset after it; GetLength counts the same
 * four bytes.
 */
using UnityEngine;
using System;
using System.Net;

public class CReqNotifyFriendOffline : IMsgPara
{
   public Int32 m_unOfflineFriendUIN;

    ////--------------------------------------
    public CReqNotifyFriendOffline()
    {

    }

    public static CReqNotifyFriendOffline CreateNew()
    {
        CReqNotifyFriendOffline Instance = new CReqNotifyFriendOffline();
        Instance.Init();
        return Instance;
    }

    ~CReqNotifyFriendOffline()
    {
    }

    public void Init()
    {
        
    }

    public Int16 GetMsgType()
    {
        return System.Convert.ToInt16(ComDef.E_MSG_TYPE.Notify);
    }

    public int GetMsgID()
    {
        return System.Convert.ToInt32(ComDef.E_MSG_ID.MSG_ID_CS_NOTIFY_CLIENT_FRIEND_OFFLINE);
    }

    public byte GetDstFE()
    {
        return System.Convert.ToByte(ComDef.E_EntityFE.FE_BROADCAST_SVR);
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

        return iLength;
    }

    public int Encode(Byte[] szBuffer, int iStartLength)
    {
        if (szBuffer == null || iStartLength < 0 || iStartLength > szBuffer.Length)
        {
            return -1;
        }

        return iStartLength;
    }

    public int Decode(Byte[] szBuffer, int iStartLength)
    {
        // A null buffer or an out-of-range start returns -1 before any field changes, leaving the
        // previous UIN in place.
        if (szBuffer == null || iStartLength < 0 || iStartLength > szBuffer.Length)
        {
            return -1;
        }
        // With bytes 00 00 01 00 at the start, the UIN becomes 256. ToInt32 throws if fewer than
        // four bytes remain, which the guard above does not check.
        m_unOfflineFriendUIN = System.Net.IPAddress.NetworkToHostOrder(System.BitConverter.ToInt32(szBuffer, iStartLength));
        iStartLength += 4;

        return iStartLength;
    }

    public void Print()
    {
    }
}
