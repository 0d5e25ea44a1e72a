/*
 * Holds a room-level configuration response for one game: a result code, a game id, a level count
 * and up to 32 LevelStruct records. Encode and Decode share one big-endian layout: three shorts,
 * then per level an int id, three Int64 amounts, an int flag and a 32-byte name slot, 60 bytes per
 * level. Decode also passes the minimum and maximum amounts through CommonManager.GoldRateSToC
 * after byte-order conversion, while Encode writes the stored values as they are. Both return the
 * offset after the last level, or -1.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;

//* 包名:CRspGetGameLevelMsgPara
//* 用途:定义消息包结构

public class CRspGetGameLevelMsgPara : IMsgPara
{
    public short m_sResult;
    public ushort m_usGameID;
    public ushort m_usLevelCount;
    /// <summary>
    /// The 32 slots bound the level count in both Encode and Decode.
    /// </summary>
    public LevelStruct[] m_szLevelCnf = new LevelStruct[32];

    public CRspGetGameLevelMsgPara()
    {
        m_usGameID = 0;
    }

    public static CRspGetGameLevelMsgPara CreateNew()
    {
        CRspGetGameLevelMsgPara pPara = new CRspGetGameLevelMsgPara();
        pPara.Init();
        return pPara;
    }

    ~CRspGetGameLevelMsgPara()
    {
    }

    /// <summary>
    /// Resets all counters and replaces the slot array, dropping any levels left from an earlier
    /// decode.
    /// </summary>
    public void Init()
    {
        m_sResult = 0;
        m_usGameID = 0;
        m_usLevelCount = 0;
        m_szLevelCnf = new LevelStruct[32];
    }

    public short GetMsgType()
    {
        return Convert.ToInt16(ComDef.E_MSG_TYPE.Response);
    }

    public int GetMsgID()
    {
        return Convert.ToInt32(ComDef.E_MSG_ID.MSG_ID_CS_GAME_101_GET_RoomLevel);
    }

    public byte GetDstFE()
    {
        return Convert.ToByte(ComDef.E_EntityFE.FE_FISH_YAOQIANSHU);
    }

    public void SetMsgID(int mMSG_ID)
    {
    }

    public void SetDstFE(int mEntityFE)
    {
    }

    public int GetLength()
    {
        int iReturnValue = 0;
        iReturnValue += sizeof(short);
        iReturnValue += sizeof(short);
        iReturnValue += sizeof(short);

        // Levels are counted only when there are fewer than 32; with exactly 32 the result is the
        // 6-byte header alone. Example: 3 levels give 6 + 3 × LevelStruct.GetLength().
        if (m_usLevelCount < 32)
            iReturnValue += LevelStruct.GetLength() * m_usLevelCount;

        return iReturnValue;
    }

    public int Encode(byte[] szBuffer, int iStartLength)
    {
        if (szBuffer == null || iStartLength < 0 || iStartLength > szBuffer.Length)
        {
            return -1;
        }

        byte[] buffer = BitConverter.GetBytes(IPAddress.HostToNetworkOrder(m_sResult));
        buffer.CopyTo(szBuffer, iStartLength);
        iStartLength += sizeof(short);

        // The ushort is cast to short for HostToNetworkOrder, which keeps the bit pattern, so
        // 40000 is written as 0x9C40 and Decode's ushort cast restores 40000.
        buffer = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((short)m_usGameID));
        buffer.CopyTo(szBuffer, iStartLength);
        iStartLength += sizeof(short);

        buffer = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((short)m_usLevelCount));
        buffer.CopyTo(szBuffer, iStartLength);
        iStartLength += sizeof(short);

        // Writes at most 32 levels, the size of the slot array.
        for (int i = 0; i < m_usLevelCount && i < 32; ++i)
        {
            buffer = BitConverter.GetBytes(IPAddress.HostToNetworkOrder(m_szLevelCnf[i].m_nLevelID));
            buffer.CopyTo(szBuffer, iStartLength);
            iStartLength += sizeof(int);

            buffer = BitConverter.GetBytes(IPAddress.HostToNetworkOrder(m_szLevelCnf[i].m_unMinMoney));
            buffer.CopyTo(szBuffer, iStartLength);
            iStartLength += sizeof(Int64);

            buffer = BitConverter.GetBytes(IPAddress.HostToNetworkOrder(m_szLevelCnf[i].m_unMaxMoney));
            buffer.CopyTo(szBuffer, iStartLength);
            iStartLength += sizeof(Int64);

            buffer = BitConverter.GetBytes(IPAddress.HostToNetworkOrder(m_szLevelCnf[i].m_unStartCoins));
            buffer.CopyTo(szBuffer, iStartLength);
            iStartLength += sizeof(Int64);

            buffer = BitConverter.GetBytes(IPAddress.HostToNetworkOrder(m_szLevelCnf[i].m_nFlag));
            buffer.CopyTo(szBuffer, iStartLength);
            iStartLength += sizeof(int);

            // Copies the whole name array but always advances a fixed 32 bytes, keeping the next
            // level at its fixed offset.
            Array.Copy(m_szLevelCnf[i].m_szName, 0, szBuffer, iStartLength, m_szLevelCnf[i].m_szName.Length);
            iStartLength += 32;
        }

        return iStartLength;
    }

    public int Decode(byte[] szBuffer, int iStartLength)
    {
        if (szBuffer == null || iStartLength < 0 || iStartLength > szBuffer.Length)
        {
            return -1;
        }

        m_sResult = IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
        iStartLength += sizeof(short);

        m_usGameID = (ushort)IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
        iStartLength += sizeof(short);

        m_usLevelCount = (ushort)IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
        iStartLength += sizeof(short);

        // Counts above the 32 slots are rejected and the count is cleared; a count of 0 skips the
        // loop and returns the offset just after the header.
        if (m_usLevelCount > m_szLevelCnf.Length)
        {
            m_usLevelCount = 0;
            return -1;
        }

        for (int i = 0; i < m_usLevelCount; ++i)
        {
            // Each level gets a fresh LevelStruct, replacing any object from an earlier decode.
            m_szLevelCnf[i] = new LevelStruct();

            m_szLevelCnf[i].m_nLevelID = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
            iStartLength += sizeof(int);

            m_szLevelCnf[i].m_unMinMoney = IPAddress.NetworkToHostOrder(BitConverter.ToInt64(szBuffer, iStartLength));
            iStartLength += sizeof(Int64);
            // The amount is converted with GoldRateSToC only after the byte-order swap, so the
            // conversion sees host-order values.
            m_szLevelCnf[i].m_unMinMoney = CommonManager.GoldRateSToC(m_szLevelCnf[i].m_unMinMoney);

            m_szLevelCnf[i].m_unMaxMoney = IPAddress.NetworkToHostOrder(BitConverter.ToInt64(szBuffer, iStartLength));
            iStartLength += sizeof(Int64);
            m_szLevelCnf[i].m_unMaxMoney = CommonManager.GoldRateSToC(m_szLevelCnf[i].m_unMaxMoney);

            m_szLevelCnf[i].m_unStartCoins = IPAddress.NetworkToHostOrder(BitConverter.ToInt64(szBuffer, iStartLength));
            iStartLength += sizeof(Int64);

            m_szLevelCnf[i].m_nFlag = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
            iStartLength += sizeof(int);

            // Only the first 31 bytes of the 32-byte name slot are copied, while the offset still
            // moves by the full 32.
            Array.Copy(szBuffer, iStartLength, m_szLevelCnf[i].m_szName, 0, 31);
            iStartLength += 32;
        }

        return iStartLength;
    }

    public void Print()
    {
    }
}
