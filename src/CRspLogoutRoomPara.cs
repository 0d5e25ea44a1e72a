/*
 * Reads a one-field reply to leaving a room, a signed 16-bit result in big-endian order. GetLength
 * gives 2 bytes. Decode reads them at the given offset and returns that offset plus 2, or -1 for a
 * null buffer or an offset outside it. GetMsgID and GetDstFE return fixed constants.
 */
using UnityEngine;
using System;
using ComDef;
using System.Net;


/// <summary>
///  客户端回复游戏服务器退出房间结果
/// </summary>
public class CRspLogoutRoomPara : IMsgPara
{
    public Int16 m_sResult;

    public CRspLogoutRoomPara()
    {
    }

    public static CRspLogoutRoomPara CreateNew()
    {
        CRspLogoutRoomPara pObj = new CRspLogoutRoomPara();
        pObj.Init();
        return pObj;
    }

    ~CRspLogoutRoomPara()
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
        return 1;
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
        { length += 2; }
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

        // Bytes 00 01 decode to 1; if fewer than 2 bytes remain after the offset, BitConverter
        // throws instead of the method returning -1.
        m_sResult = IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
        iStartLength += 2;

        return iStartLength;
    }

    //debug
    public void Print()
    {
    }
    #endregion
}
