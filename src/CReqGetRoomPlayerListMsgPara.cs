/*
 * Holds a room ID, a starting desk index and a desk count for a request whose message ID and
 * destination entity are set by the caller. GetMsgType always reports Request, and GetLength
 * counts two 16-bit fields plus one byte, five bytes in all.
 */
using UnityEngine;
using System;

public class CReqGetRoomPlayerListMsgPara : IMsgPara
{
    public UInt16 RoomID;
    public UInt16 DeskIndex;
    public byte DeskCount;

    private ComDef.E_MSG_ID m_MSG_ID;
    private ComDef.E_EntityFE m_EntityFE;

    //--------------------------------------
    public CReqGetRoomPlayerListMsgPara()
    {

    }

    public static CReqGetRoomPlayerListMsgPara CreateNew()
    {
        CReqGetRoomPlayerListMsgPara Instance = new CReqGetRoomPlayerListMsgPara();
        Instance.Init();
        return Instance;
    }

    ~CReqGetRoomPlayerListMsgPara()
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
        // Convert.ToByte on the stored enum throws OverflowException if its value lies outside
        // 0..255. SetDstFE does not prevent this, since an enum cast accepts any int.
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
        iLength += 1;

        return iLength;
    }

    public int Encode(Byte[] szBuffer, int iStartLength)
    {
        return -1;
    }

    public int Decode(Byte[] szBuffer, int iStartLength)
    {
        return -1;
    }

    public void Print()
    {
    }
}
