/*
 * Reads the server's reply to leaving the platform: an 8-byte big-endian body made of a 32-bit
 * time value followed by a signed 32-bit result. GetLength reports those 8 bytes. Decode reads
 * them at the given offset and returns the offset after them, or -1 for a null buffer or an offset
 * outside it.
 */
using UnityEngine;
using System;
using ComDef;
using System.Net;

public class CRspLogoutGamePlatformPara : IMsgPara
{
    public UInt32 m_unTime;
    public Int32 m_unResult;    // 0 表示成功，1 表示失败

    public CRspLogoutGamePlatformPara()
    {
    }

    public static CRspLogoutGamePlatformPara CreateNew()
    {
        CRspLogoutGamePlatformPara Obj = new CRspLogoutGamePlatformPara();
        Obj.Init();
        return Obj;
    }

    ~CRspLogoutGamePlatformPara()
    {

    }

    public void Init()
    {
    }

    #region 实现接口

    //获取消息类型
    public short GetMsgType()
    {
        return Convert.ToInt16(E_MSG_TYPE.Response);
    }

    //获取消息ID
    public int GetMsgID()
    {
        return Convert.ToInt32(E_MSG_ID.MSG_ID_CS_NOTIFY_USER_OFFLINE);
    }

    //获取FE
    public byte GetDstFE()
    {
        return 0x01;
    }

    //设置消息ID
    public void SetMsgID(int mMSG_ID)
    { 
    }

    //设置FE
    public void SetDstFE(int mEntityFE)
    {
    }

    //获取包体的长度
    public int GetLength()
    {
        int length = 0;
        {length += 4;} // UInt32 m_unTime
        {length += 4;} // Int32 m_unResult
        return length;
    }
    //组包
    public int Encode(byte[] szBuffer, int iStartLength)
    {
        return -1;
    }

    //解包
    public int Decode(byte[] szBuffer, int iStartLength)
    {
        if (szBuffer == null || iStartLength < 0 || iStartLength > szBuffer.Length)
        {
            return -1;
        }

        // Read as signed and cast, so a time of FF FF FF FF decodes to 4294967295 rather than -1.
        m_unTime = (UInt32)IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
        iStartLength += 4;
        // The result keeps its sign: bytes 00 00 00 01 decode to 1.
        m_unResult = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
        iStartLength += 4;

        return iStartLength;
    }

    //debug
    public void Print()
    {
    }
    #endregion
}
