/*
 * Decodes a server response that lists the desks of a room and the players seated at each, reading
 * big-endian bytes from a given offset. The layout is a 7-byte header (result, room id, requested
 * desk index and a one-byte desk count). Each desk then has a 69-byte block followed by one
 * 211-byte record per user. Decode returns the offset past the last byte read, or -1 when the
 * buffer, the start offset or the remaining length for a user record is rejected.
 */
using UnityEngine;
using System;
using System.Net;
using ComDef;

/// <summary>
/// 游戏服务器返回房间桌子玩家列表消息
/// </summary>
public class CRspGetRoomPlayerListMsgPara : IMsgPara
{
    public short m_sResult;
    public UInt16 m_sRoomID;
    public UInt16 m_uDeskIndex;     //客户端期待返回的索引号
    public byte m_bDeskCount;
    /// <summary>
    /// Decode fills only the first m_bDeskCount slots, each with a new DeskUserInfo.
    /// </summary>
    public DeskUserInfo[] m_DeskUserInfo = new DeskUserInfo[256]; //256

    public CRspGetRoomPlayerListMsgPara()
    {
    }

    //创建一个对象
    public static CRspGetRoomPlayerListMsgPara CreateNew()
    {
        CRspGetRoomPlayerListMsgPara pObj = new CRspGetRoomPlayerListMsgPara();
        pObj.Init();

        return pObj;
    }

    //析构
    ~CRspGetRoomPlayerListMsgPara()
    {
    }

    public void Init()
    {
        m_sResult = 0;
        m_sRoomID = 0;
        m_uDeskIndex = 0;
        m_DeskUserInfo.Initialize();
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
        return Convert.ToInt32(E_MSG_ID.MSG_ID_CS_GAME_101_GET_DESKLIST);
    }

    //获取FE
    public byte GetDstFE()
    {
        return Convert.ToByte(E_EntityFE.FE_FISH_YAOQIANSHU);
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
        // The size is fixed at 6 bytes plus 256 times DeskUserInfo.GetLenth(), whatever
        // m_bDeskCount holds.
        int length = 0;

        //fill value
        { length += 2; }
        { length += 2; }
        { length += 2; }
        { length += DeskUserInfo.GetLenth() * 256; }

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
        m_sResult = IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
        iStartLength += 2;
        m_sRoomID = (UInt16)IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
        iStartLength += 2;
        m_uDeskIndex = (UInt16)IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
        iStartLength += 2;
        m_bDeskCount = szBuffer[iStartLength];
        iStartLength += 1;
        // m_bDeskCount is a byte, so it is at most 255 and the i < 255 bound never ends the loop
        // early.
        for (int i = 0; i < m_bDeskCount && i < 255; i++)
        {
            m_DeskUserInfo[i] = new DeskUserInfo();
            m_DeskUserInfo[i].m_sDeskNo = (UInt16)IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
            iStartLength += 2;
            m_DeskUserInfo[i].m_bMaxUser = (UInt16)IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
            iStartLength += 2;
            // Copies 63 of the 64 password bytes, yet the offset advances by the full 64.
            System.Array.Copy(szBuffer, iStartLength, m_DeskUserInfo[i].m_szPassword, 0, 63);
            iStartLength += 64;
            m_DeskUserInfo[i].m_bUserCount = szBuffer[iStartLength];
            iStartLength += 1;

            // Per-user record: seat 1, user id 4, money 8, VIP level 4, nickname 64, image field
            // 128, sex 2, which gives 211 bytes.
            const int iUserInfoLength = 1 + 4 + 8 + 4 + 64 + 128 + 2;
            for (int j = 0; j < m_DeskUserInfo[i].m_bUserCount; j++)
            {
                // A user record that does not fit in the rest of the buffer ends decoding with -1,
                // and the desks and users decoded so far stay in place.
                if (szBuffer.Length - iStartLength < iUserInfoLength)
                {
                    return -1;
                }
                // Users beyond the capacity of m_szUserInfoStruct are stepped over by 211 bytes so
                // that later desks still line up; with 3 users and room for 2, two records are
                // read and the third is skipped.
                if (j >= m_DeskUserInfo[i].m_szUserInfoStruct.Length)
                {
                    iStartLength += iUserInfoLength;
                    continue;
                }
                m_DeskUserInfo[i].m_szUserInfoStruct[j] = new UserInfoStruct();
                m_DeskUserInfo[i].m_szUserInfoStruct[j].m_bDeskStation = szBuffer[iStartLength];
                iStartLength += 1;
                m_DeskUserInfo[i].m_szUserInfoStruct[j].m_iUserID = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
                iStartLength += 4;
                m_DeskUserInfo[i].m_szUserInfoStruct[j].m_iMoney = IPAddress.NetworkToHostOrder(BitConverter.ToInt64(szBuffer, iStartLength));
                iStartLength += 8;

                m_DeskUserInfo[i].m_szUserInfoStruct[j].m_iVipLevel = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
                iStartLength += 4;

                System.Array.Copy(szBuffer, iStartLength, m_DeskUserInfo[i].m_szUserInfoStruct[j].m_szNickName, 0, 63);
                iStartLength += 64;
                System.Array.Copy(szBuffer, iStartLength, m_DeskUserInfo[i].m_szUserInfoStruct[j].m_szImageAddr, 0, 127);
                iStartLength += 128;
                m_DeskUserInfo[i].m_szUserInfoStruct[j].m_sSex = (UInt16)IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
                iStartLength += 2;
            }
        }

        return iStartLength;
    }

    //debug
    public void Print()
    {
    }
    #endregion
}
