/*
 * Carries a request with a single integer game ID, whose message ID and destination entity are set
 * by the caller through SetMsgID and SetDstFE. GetMsgType always reports the Request type, and
 * GetLength reports four bytes for the one int field.
 */
using UnityEngine;
using System;

public class CReqGetGameInfoMsgPara : IMsgPara
{
    public int m_uGameID;

    private ComDef.E_MSG_ID m_MSG_ID;
    private ComDef.E_EntityFE m_EntityFE;
    
    //--------------------------------------------
    public CReqGetGameInfoMsgPara()
    {
    }

    /// <summary>
    /// Constructs an instance and runs Init before returning it; here Init leaves every field at
    /// its default value.
    /// </summary>
    public static CReqGetGameInfoMsgPara CreateNew()
    {
        CReqGetGameInfoMsgPara Instance = new CReqGetGameInfoMsgPara();
        Instance.Init();
        return Instance;
    }

    ~CReqGetGameInfoMsgPara()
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

        iLength += 4;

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
