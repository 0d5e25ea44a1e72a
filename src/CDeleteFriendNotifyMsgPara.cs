/*
 * Parameter block for a notify message whose body is a single 4-byte big-endian user id, which
 * Decode reads into m_unOppositeUIN. Message type, id and destination are fixed constants, so
 * SetMsgID and SetDstFE have no effect, and Encode writes nothing.
 */
using System;
using System.Net;

/// <summary>
/// Client发的CS删除好友协议通知消息
/// </summary>
public class CDeleteFriendNotifyMsgPara : IMsgPara
{
    /// <summary>
    /// Filled only by Decode.
    /// </summary>
    public int m_unOppositeUIN;
    /// <summary>
    /// 构造函数
    /// </summary>
    public CDeleteFriendNotifyMsgPara()
    {

    }
    public static CDeleteFriendNotifyMsgPara CreateNew()
    {
        CDeleteFriendNotifyMsgPara cm = new CDeleteFriendNotifyMsgPara();
        cm.Init();
        return cm;
    }
    ~CDeleteFriendNotifyMsgPara()
    {

    }

    public void Init()
    {

    }
    public Int16 GetMsgType()
    {
        return Convert.ToInt16(ComDef.E_MSG_TYPE.Notify);
    }
    public Int32 GetMsgID()
    {
        return Convert.ToInt32(ComDef.E_MSG_ID.MSG_ID_CS_DELETE_FRIEND_NOTIFY);
    }
    public Byte GetDstFE()
    {
        return Convert.ToByte(ComDef.E_EntityFE.FE_BROADCAST_SVR);
    }

    public void SetMsgID(int mMSG_ID)
    {
    }

    public void SetDstFE(int mEntityFE)
    {
    }
    public int GetLength()
    {
        int iResult = 0;
        iResult += sizeof(int);

        return iResult;
    }

    public int Encode(byte[] szBuffer, int iStartLength)
    {
        if ((null == szBuffer) || (0 > iStartLength) || (iStartLength > szBuffer.Length))
        {
            return -1;
        }

        return iStartLength;
    }

    /// <summary>
    /// Returns the offset four bytes further on; for example, bytes 00 00 01 02 at the offset give
    /// 258.
    /// </summary>
    public int Decode(byte[] szBuffer, int iStartLength)
    {
        if ((null == szBuffer) || (0 > iStartLength) || (iStartLength > szBuffer.Length))
        {
            return -1;
        }
        m_unOppositeUIN = System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
        iStartLength += sizeof(int);
        return iStartLength;
    }
    public void Print()
    {

    }
};
