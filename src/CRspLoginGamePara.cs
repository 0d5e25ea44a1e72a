/*
 * Reads the server's reply to a game login request: a 16-byte big-endian block holding the result
 * code, return flag, user id, game id, room, desk and seat. CreateNew and Init zero these fields,
 * and GetLength reports the same 16 bytes. Decode reads them at the given offset and returns the
 * offset after them, or -1 for a null buffer or an offset outside it.
 */
using UnityEngine;
using System;
using System.Net;
using ComDef;
using Debug = Debuger;

/// <summary>
/// 回复玩家登录游戏请求
/// </summary>
public class CRspLoginGamePara : IMsgPara
{
    public Int16 m_sResultID;  //0：服务器已经接受了该包，  1：游戏的房间号错误，  2：不允许旁观，  3：不能加入框架class ，4:rand为0;
    public UInt16 m_usFlag; //1 表示该玩家是返回行为，0表示第一次登陆进来
    public UInt32 m_unUin;      // 用户 ID；
    public UInt16 m_usGameID;  // 游戏 ID
    public UInt16 m_usRoomID;  // 房间号
    public UInt16 m_usDeskIndex;   // 桌子号
    public UInt16 m_usDeskStation; // 座位号
    private E_MSG_ID m_MSG_ID;
    private E_EntityFE m_EntityFE;

    public CRspLoginGamePara()
    {
        m_sResultID = 0;
        m_usFlag = 0;
        m_unUin = 0;
        m_usGameID = 0;
        m_usRoomID = 0;
        m_usDeskIndex = 0;
        m_usDeskStation = 0;
    }

    /// <summary>
    /// 创建一个新对象
    /// </summary>
    public static CRspLoginGamePara CreateNew()
    {
        CRspLoginGamePara pObj = new CRspLoginGamePara();
        pObj.Init();
        return pObj;
    }

    ~CRspLoginGamePara()
    {

    }

    public void Init()
    {
        m_sResultID = 0;
        m_usFlag = 0;
        m_unUin = 0;
        m_usGameID = 0;
        m_usRoomID = 0;
        m_usDeskIndex = 0;
        m_usDeskStation = 0;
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
        // The message id for this type is the constant 0, and GetDstFE likewise returns 0.
        return 0;
    }

    //获取FE
    public byte GetDstFE()
    {
        return 0;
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

        //fill value
        { length += 2; }
        { length += 2; }
        { length += 4; }
        { length += 2; }
        { length += 2; }
        { length += 2; }
        { length += 2; }

        // 2 + 2 + 4 + 2 + 2 + 2 + 2 = 16 bytes, the amount Decode consumes.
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

        //fill value
        m_sResultID = IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength)); iStartLength += 2;
        m_usFlag = (UInt16)IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength)); iStartLength += 2;
        // The user id is read as a signed 32-bit value and cast back, so bytes FF FF FF FF give
        // 4294967295.
        m_unUin = (UInt32)IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength)); iStartLength += 4;
        m_usGameID = (UInt16)IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength)); iStartLength += 2;
        m_usRoomID = (UInt16)IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength)); iStartLength += 2;
        m_usDeskIndex = (UInt16)IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength)); iStartLength += 2;
        m_usDeskStation = (UInt16)IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength)); iStartLength += 2;

        // From offset 0 this returns 16; a buffer holding fewer bytes after the offset makes
        // BitConverter throw instead.
        return iStartLength;
    }

    //debug
    public void Print()
    {

    }
    #endregion
}
