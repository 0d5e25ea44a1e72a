/*
 * Serialises a 90-byte enter-game request. It carries the user UIN, the game, room, desk and seat
 * numbers, a 64-bit money amount, a flag, a 64-byte nickname and a sex code. As in the
 * check-playing request, the message ID and destination entity come from SetMsgID and SetDstFE, so
 * both setters must be called before the getters return meaningful values. Encode writes numeric
 * fields big-endian and the nickname as raw bytes, in declaration order. Decode returns -1 without
 * reading.
 */
using System;
using System.Text;
using System.Net;

public class CReqEnterGameMsgPara : IMsgPara
{
    public Int32 m_unUin;
    public UInt16 m_usGameID;
    public UInt16 m_usRoomID;
    public UInt16 m_usDeskIndex;
    public UInt16 m_bDeskStation;
    public Int64 m_iMoney;
    public Int32 m_bFlag;
    /// <summary>
    /// Sized to match the 64-byte wire slot; it is zero-filled on creation, so any unused trailing
    /// bytes go out as zeros.
    /// </summary>
    public byte[] m_szNickName = new byte[64];
    public UInt16 m_usSex;

    private ComDef.E_MSG_ID m_MSG_ID;
    private ComDef.E_EntityFE m_EntityFE;

    public CReqEnterGameMsgPara()
    {
    }

    public static CReqEnterGameMsgPara CreateNew()
    {
        CReqEnterGameMsgPara ptrNew = new CReqEnterGameMsgPara();
        ptrNew.Init();
        return ptrNew;
    }

    ~CReqEnterGameMsgPara()
    {
    }

    public void Init()
    {
    }

    //取消息类型
    public Int16 GetMsgType()
    {
        return Convert.ToInt16(ComDef.E_MSG_TYPE.Request);
    }

    //取消息号
    public int GetMsgID()
    {
        return Convert.ToInt32(m_MSG_ID);
    }

    //取消息目的entity
    public byte GetDstFE()
    {
        return Convert.ToByte(m_EntityFE);
    }

    //设置消息号
    public void SetMsgID(int mMSG_ID)
    {
        m_MSG_ID = (ComDef.E_MSG_ID)mMSG_ID;
    }

    //设置消息目的entity
    public void SetDstFE(int mEntityFE)
    {
        m_EntityFE = (ComDef.E_EntityFE)mEntityFE;
    }

    //取指定消息的长度
    public int GetLength()
    {
        int iLength = 0;											//初始化长度
        iLength += sizeof(UInt32);
        iLength += sizeof(UInt16);
        iLength += sizeof(UInt16);
        iLength += sizeof(UInt16);
        iLength += sizeof(UInt16);
        iLength += sizeof(Int64);
        iLength += sizeof(Int32);
        iLength += sizeof(byte) * 64;
        iLength += sizeof(UInt16);
        // 4 + 2*4 + 8 + 4 + 64 + 2 = 90 bytes, in the same order Encode writes them.
        return iLength;
    }

    //打包
    public int Encode(byte[] szBuffer, int iStartLength)
    {
        // Only the start offset is checked; the buffer needs 90 free bytes from iStartLength or a
        // copy throws.
        if (szBuffer == null || iStartLength < 0 || iStartLength > szBuffer.Length)
        {
            return -1;
        }

        byte[] ptr;
        UInt32 dwValue;
        UInt16 sValue;
        Int64 i64Value;
        Int32 iValue;
        dwValue = (UInt32)IPAddress.HostToNetworkOrder((Int32)m_unUin);
        ptr = BitConverter.GetBytes(dwValue);
        ptr.CopyTo(szBuffer, iStartLength);
        iStartLength += sizeof(UInt32);

        sValue = (UInt16)IPAddress.HostToNetworkOrder((Int16)m_usGameID);
        ptr = BitConverter.GetBytes(sValue);
        ptr.CopyTo(szBuffer, iStartLength);
        iStartLength += sizeof(UInt16);

        sValue = (UInt16)IPAddress.HostToNetworkOrder((Int16)m_usRoomID);
        ptr = BitConverter.GetBytes(sValue);
        ptr.CopyTo(szBuffer, iStartLength);
        iStartLength += sizeof(UInt16);

        sValue = (UInt16)IPAddress.HostToNetworkOrder((Int16)m_usDeskIndex);
        ptr = BitConverter.GetBytes(sValue);
        ptr.CopyTo(szBuffer, iStartLength);
        iStartLength += sizeof(UInt16);

        sValue = (UInt16)IPAddress.HostToNetworkOrder((Int16)m_bDeskStation);
        ptr = BitConverter.GetBytes(sValue);
        ptr.CopyTo(szBuffer, iStartLength);
        iStartLength += sizeof(UInt16);

        // The Int64 overload swaps all eight bytes, so 1000 (0x3E8) lands as 00 00 00 00 00 00 03
        // E8 on a little-endian host.
        i64Value = IPAddress.HostToNetworkOrder(m_iMoney);
        ptr = BitConverter.GetBytes(i64Value);
        ptr.CopyTo(szBuffer, iStartLength);
        iStartLength += sizeof(Int64);

        iValue = IPAddress.HostToNetworkOrder(m_bFlag);
        ptr = BitConverter.GetBytes(iValue);
        ptr.CopyTo(szBuffer, iStartLength);
        iStartLength += sizeof(Int32);

        // Copies the array's actual length but advances by 64, so the array must stay exactly 64
        // bytes or the sex field will overlap it or leave a gap.
        Array.Copy(m_szNickName, 0, szBuffer, iStartLength, m_szNickName.Length);
        iStartLength += sizeof(byte) * 64;

        sValue = (UInt16)IPAddress.HostToNetworkOrder((Int16)m_usSex);
        ptr = BitConverter.GetBytes(sValue);
        ptr.CopyTo(szBuffer, iStartLength);
        iStartLength += sizeof(UInt16);
        // Returns iStartLength + 90 on success.
        return iStartLength;
    }

    //解包
    public int Decode(byte[] szBuffer, int iStartLength)
    {
        return -1;
    }

    //打印
    public void Print()
    {
    }
};
