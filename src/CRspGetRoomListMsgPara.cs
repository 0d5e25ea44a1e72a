/*
 * Holds a server response carrying a game's room configuration list and converts it to and from a
 * big-endian byte layout. The layout is four 16-bit header fields (result, game id, requested
 * index, count) followed by fixed-size room entries. Encode writes at a given offset and Decode
 * reads from one; each returns the offset just past the last byte handled, or -1 when the buffer
 * is null or the start offset lies outside it. The count bounds how many slots of m_szRoomCnf are
 * written or read, so it must be set before Encode, and Decode reads it before any entry.
 */
using UnityEngine;
using System;
using System.Net;
using ComDef;

/// <summary>
/// 游戏服务器返回房间配置列表消息
/// </summary>
public class CRspGetRoomListMsgPara : IMsgPara
{
    public short m_sResult;
    public UInt16 m_usGameID;
    public UInt16 m_usRoomIndex;        //客户端期待返回的索引号
    public UInt16 m_usRoomCount;
    /// <summary>
    /// Fixed 256-slot table; only the first m_usRoomCount slots, capped at 256, are encoded or
    /// decoded, and slots past that keep their earlier contents.
    /// </summary>
    public T_RoomCnf[] m_szRoomCnf = new T_RoomCnf[256];

    public CRspGetRoomListMsgPara()
    {
        m_usGameID = 0;
    }

    //创建一个对象
    public static CRspGetRoomListMsgPara CreateNew()
    {
        CRspGetRoomListMsgPara pObj = new CRspGetRoomListMsgPara();
        // The constructor clears only the game id, and Init resets the rest of the header and the
        // count, so a CreateNew instance encodes just the 8-byte header until a count is set.
        pObj.Init();
        return pObj;
    }

    //析构
    ~CRspGetRoomListMsgPara()
    {
    }

    public void Init()
    {
        m_sResult = 0;
        m_usGameID = 0;
        m_usRoomIndex = 0;
        m_usRoomCount = 0;
        // Array.Initialize runs default constructors only for value-type elements, so it does not
        // replace entries that an earlier Decode stored.
        m_szRoomCnf.Initialize();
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
        return Convert.ToInt32(E_MSG_ID.MSG_ID_CS_GAME_101_LOGIN_ROOMList);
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
        // Size is the 8-byte header plus T_RoomCnf.GetLength() per entry; for example, a count of
        // 3 gives 8 + 3 × T_RoomCnf.GetLength().
        int length = 0;

        //fill value
        { length += 2; }
        { length += 2; }
        { length += 2; }
        { length += 2; }
        // A count of 256 or more is clamped to 256 entries.
        if (m_usRoomCount < 256)
        {
            length += T_RoomCnf.GetLength() * m_usRoomCount;
        }
        else
        {
            length += T_RoomCnf.GetLength() * 256;
        }
        
        return length;
    }

    //组包
    public int Encode(byte[] szBuffer, int iStartLength)
    {
        // Only a null buffer or a start offset outside 0..Length returns -1; writing past the end
        // of the buffer throws from CopyTo or Array.Copy instead.
        if (szBuffer == null || iStartLength < 0 || iStartLength > szBuffer.Length)
        {
            return -1;
        }

        //fill value
        byte[] tmpBytes = BitConverter.GetBytes(IPAddress.HostToNetworkOrder(m_sResult));
       	tmpBytes.CopyTo(szBuffer, iStartLength); iStartLength += 2;
        // The unsigned fields are cast to short only to reach the 16-bit overload and keep their
        // bit pattern: 65535 becomes -1 and is written as FF FF.
        tmpBytes = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((short)m_usGameID));
       	tmpBytes.CopyTo(szBuffer, iStartLength); iStartLength += 2;
        tmpBytes = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((short)m_usRoomIndex));
       	tmpBytes.CopyTo(szBuffer, iStartLength); iStartLength += 2;
        tmpBytes = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((short)m_usRoomCount));
       	tmpBytes.CopyTo(szBuffer, iStartLength); iStartLength += 2;
        // Writes each entry as ten 4-byte integers followed by the name block. The name copy takes
        // at most the 32 bytes of the name field.
        for (int i = 0; i < m_usRoomCount && i < 256; i++)
        {
            tmpBytes = BitConverter.GetBytes(IPAddress.HostToNetworkOrder(m_szRoomCnf[i].m_nRoomID));
           	tmpBytes.CopyTo(szBuffer, iStartLength); iStartLength += 4;
            tmpBytes = BitConverter.GetBytes(IPAddress.HostToNetworkOrder(m_szRoomCnf[i].m_nRoomType));
           	tmpBytes.CopyTo(szBuffer, iStartLength); iStartLength += 4;
            tmpBytes = BitConverter.GetBytes(IPAddress.HostToNetworkOrder(m_szRoomCnf[i].m_nLevel));
           	tmpBytes.CopyTo(szBuffer, iStartLength); iStartLength += 4;
            tmpBytes = BitConverter.GetBytes(IPAddress.HostToNetworkOrder(m_szRoomCnf[i].m_nDeskCount));
           	tmpBytes.CopyTo(szBuffer, iStartLength); iStartLength += 4;
            tmpBytes = BitConverter.GetBytes(IPAddress.HostToNetworkOrder(m_szRoomCnf[i].m_nSiteNum));
           	tmpBytes.CopyTo(szBuffer, iStartLength); iStartLength += 4;
            tmpBytes = BitConverter.GetBytes(IPAddress.HostToNetworkOrder(m_szRoomCnf[i].m_nMaxPeople));
           	tmpBytes.CopyTo(szBuffer, iStartLength); iStartLength += 4;
            tmpBytes = BitConverter.GetBytes(IPAddress.HostToNetworkOrder(m_szRoomCnf[i].m_nBasePoint));
           	tmpBytes.CopyTo(szBuffer, iStartLength); iStartLength += 4;
            tmpBytes = BitConverter.GetBytes(IPAddress.HostToNetworkOrder(m_szRoomCnf[i].m_nLessPoint));
           	tmpBytes.CopyTo(szBuffer, iStartLength); iStartLength += 4;
            tmpBytes = BitConverter.GetBytes(IPAddress.HostToNetworkOrder(m_szRoomCnf[i].m_nMoneyPoint));
           	tmpBytes.CopyTo(szBuffer, iStartLength); iStartLength += 4;
            tmpBytes = BitConverter.GetBytes(IPAddress.HostToNetworkOrder(m_szRoomCnf[i].m_nTax));
           	tmpBytes.CopyTo(szBuffer, iStartLength); iStartLength += 4;
                      
            // If m_szName is shorter than 32 bytes, the rest of the slot keeps what the buffer
            // already held, but the offset still moves by 32, so the next entry starts in its
            // place.
            System.Array.Copy(m_szRoomCnf[i].m_szName, 0, szBuffer, iStartLength, Math.Min(m_szRoomCnf[i].m_szName.Length, 32));
            iStartLength += 32;
        }

        // Each entry takes 40 + 32 = 72 bytes, so two entries from offset 0 end at 8 + 2 × 72 =
        // 152.
        return iStartLength;
    }

    //解包
    public int Decode(byte[] szBuffer, int iStartLength)
    {
        if (szBuffer == null || iStartLength < 0 || iStartLength > szBuffer.Length)
        {
            return -1;
        }

        //fill value
        m_sResult = IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength)); iStartLength += 2;
        // Reading as Int16 and casting to UInt16 restores values above 32767: bytes FF FF give -1,
        // which casts back to 65535.
        m_usGameID = (UInt16)IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength)); iStartLength += 2;
        m_usRoomIndex = (UInt16)IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength)); iStartLength += 2;
        m_usRoomCount = (UInt16)IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength)); iStartLength += 2;
        // The count comes from the buffer and is capped at 256, so a count of 300 reads 256
        // entries and stops the offset after the 256th.
        for (int i = 0; i < m_usRoomCount && i < 256; i++)
        {
            m_szRoomCnf[i] = new T_RoomCnf();
            m_szRoomCnf[i].m_nRoomID = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength)); iStartLength += 4;
            m_szRoomCnf[i].m_nRoomType = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength)); iStartLength += 4;
            m_szRoomCnf[i].m_nLevel = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength)); iStartLength += 4;
            m_szRoomCnf[i].m_nDeskCount = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength)); iStartLength += 4;
            m_szRoomCnf[i].m_nSiteNum = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength)); iStartLength += 4;
            m_szRoomCnf[i].m_nMaxPeople = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength)); iStartLength += 4;
            m_szRoomCnf[i].m_nBasePoint = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength)); iStartLength += 4;
            m_szRoomCnf[i].m_nLessPoint = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength)); iStartLength += 4;
            m_szRoomCnf[i].m_nMoneyPoint = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength)); iStartLength += 4;
            m_szRoomCnf[i].m_nTax = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength)); iStartLength += 4;
            // Only 31 of the 32 name bytes are copied while the offset advances by 32, so the last
            // byte of m_szName keeps its value from the freshly created T_RoomCnf.
            System.Array.Copy(szBuffer, iStartLength, m_szRoomCnf[i].m_szName, 0, 31);
            iStartLength += 32;
        }

        return iStartLength;
    }

    //debug
    public void Print()
    {

    }
    #endregion
}
