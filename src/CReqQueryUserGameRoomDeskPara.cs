/*
 * Builds a 4-byte request body holding one user ID, sent to the user database entity under the
 * query-user-game-room-desk message ID. GetLength always reports 4, and Encode writes the ID in
 * network byte order.
 */
using System;
using System.Collections.Generic;
using System.Net;
using UnityEngine;

public class CReqQueryUserGameRoomDeskPara: IMsgPara
{
    public int m_unUin;

    public static CReqQueryUserGameRoomDeskPara CreateNew()
    {
        CReqQueryUserGameRoomDeskPara msg = new CReqQueryUserGameRoomDeskPara();
        msg.Init();
        return msg;
    }

    public CReqQueryUserGameRoomDeskPara()
    {
    }

    ~CReqQueryUserGameRoomDeskPara()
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
        return Convert.ToInt32(ComDef.E_MSG_ID.MSG_ID_CS_QUERY_USER_GAME_ROOM_DESK);
    }

    public byte GetDstFE()
    {
        return Convert.ToByte(ComDef.E_EntityFE.FE_USERDB);
    }

    public void SetMsgID(int mMSG_ID)
    {

    }

    public void SetDstFE(int mEntityFE)
    {

    }

    public int GetLength()
    {
        int length = 0;
        length += sizeof(int); // m_unUin;
        return length;

    }

    /// <summary>
    /// Writes m_unUin big-endian and returns the start plus 4, e.g. 4 for a start of 0. Returns -1
    /// for a null buffer or a start outside it, and throws if fewer than 4 bytes remain.
    /// </summary>
    public int Encode(byte[] szBuffer, int iStartLength)
    {
        if (szBuffer == null || iStartLength < 0 || iStartLength > szBuffer.Length)
        {
            return -1;
        }
        byte[] szTemp;

        szTemp = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((Int32)m_unUin));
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
