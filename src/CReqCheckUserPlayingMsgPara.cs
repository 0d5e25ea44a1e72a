/*
 * Builds a fixed 12-byte request that carries a user UIN and four 16-bit values for game, room,
 * desk index and desk station. Unlike most sibling requests, its message ID and destination entity
 * are not fixed in code; the caller supplies them through SetMsgID and SetDstFE. A sender fills
 * the public fields, calls both setters, sizes its buffer from GetLength and then calls Encode.
 * Encode writes each field big-endian in declaration order and returns the next free offset.
 * Decode always returns -1 and reads nothing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;

public class CReqCheckUserPlayingMsgPara : IMsgPara
{
    public UInt32 m_unUin;   //用户UIN
    public UInt16 m_unGameID;
    public UInt16 m_unRoomID;
    public UInt16 m_unDeskIndex;
    public UInt16 m_unDeskStation;

    /// <summary>
    /// Both start as the zero value of their enums until the setters run; GetMsgID and GetDstFE
    /// only convert them back to numbers.
    /// </summary>
    private ComDef.E_MSG_ID m_MSG_ID;
    private ComDef.E_EntityFE m_EntityFE;

    public CReqCheckUserPlayingMsgPara()
    {
    }

    public static CReqCheckUserPlayingMsgPara CreateNew()
    {
        CReqCheckUserPlayingMsgPara ptrNew = new CReqCheckUserPlayingMsgPara();
        ptrNew.Init();
        return ptrNew;
    }

    ~CReqCheckUserPlayingMsgPara()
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
        // Convert.ToByte throws OverflowException if the entity value set earlier is above 255.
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
        // 4 + 2 + 2 + 2 + 2 = 12 bytes, matching the five writes in Encode, in the same order.
        int iLength = 0;						//初始化长度
        iLength += sizeof(UInt32);        
        iLength += sizeof(UInt16);    
        iLength += sizeof(UInt16);    
        iLength += sizeof(UInt16);    
        iLength += sizeof(UInt16);    
        return iLength;
    }

    //打包
    public int Encode(byte[] szBuffer, int iStartLength)
    {
        // Only the start offset is checked, so the caller must leave GetLength() bytes free from
        // iStartLength or CopyTo throws.
        if (szBuffer == null || iStartLength < 0 || iStartLength > szBuffer.Length)
        {
            return -1;
        }

        byte[] ptr;
        UInt32 dwValue;
        UInt16 sValue;

        // The cast to Int32 keeps the bit pattern, so UINs above Int32.MaxValue survive. On a
        // little-endian host the bytes are reversed, so 0x01020304 lands in the buffer as 01 02 03
        // 04.
        dwValue = (UInt32)(IPAddress.HostToNetworkOrder((Int32)m_unUin));
        ptr = BitConverter.GetBytes(dwValue);
        ptr.CopyTo(szBuffer, iStartLength);
        iStartLength += sizeof(UInt32);

        // The UInt16-to-Int16 cast keeps the bits: 0xFFFF becomes -1, swaps to -1 and casts back
        // to 0xFFFF, so no value is lost.
        sValue = (UInt16)(IPAddress.HostToNetworkOrder((Int16)m_unGameID));
        ptr = BitConverter.GetBytes(sValue);
        ptr.CopyTo(szBuffer, iStartLength);
        iStartLength += sizeof(UInt16);

        sValue = (UInt16)(IPAddress.HostToNetworkOrder((Int16)m_unRoomID));
        ptr = BitConverter.GetBytes(sValue);
        ptr.CopyTo(szBuffer, iStartLength);
        iStartLength += sizeof(UInt16);

        sValue = (UInt16)(IPAddress.HostToNetworkOrder((Int16)m_unDeskIndex));
        ptr = BitConverter.GetBytes(sValue);
        ptr.CopyTo(szBuffer, iStartLength);
        iStartLength += sizeof(UInt16);

        sValue = (UInt16)(IPAddress.HostToNetworkOrder((Int16)m_unDeskStation));
        ptr = BitConverter.GetBytes(sValue);
        ptr.CopyTo(szBuffer, iStartLength);
        iStartLength += sizeof(UInt16);

        // Returns the offset just past the last field, iStartLength + 12, so the caller can append
        // whatever follows.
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
