/*
 * Defines message parameter classes that implement IMsgPara. Each one reports its message type,
 * id, destination FE and byte length, and Encode or Decode walks a byte buffer from a start
 * offset. Both return the new offset, or -1 when the buffer is null or the offset lies outside
 * 0..Length. The two notify classes only decode: their Encode writes nothing, and Decode fills a
 * record from big-endian integers and length-prefixed strings converted by
 * CommonManager.ByteArrayToString. The four request classes only encode fixed-size bodies; their
 * Decode returns -1 or the unchanged offset. In each class GetLength equals the byte count of its
 * layout.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using LitJson;
using UnityEngine;

//
// Notify
//

/// <summary>
/// 通知客户端电邮消息
/// </summary>
public class CNotifyNotificationMsg : IMsgPara
{
    /// <summary>
    /// Set by Decode; GetLength reads its content length, so Decode has to run before GetLength.
    /// </summary>
    public TNotificationInfo m_NotificationInfo;
    /// <summary>
    /// 构造函数
    /// </summary>
    public CNotifyNotificationMsg()
    {

    }
    public static CNotifyNotificationMsg CreateNew()
    {
        CNotifyNotificationMsg cm = new CNotifyNotificationMsg();
        cm.Init();
        return cm;
    }
    ~CNotifyNotificationMsg()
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
        return Convert.ToInt32(ComDef.E_MSG_ID.MSG_ID_CS_NOTIFY_CLIENT_NOTIFICATION);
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
    /// <summary>
    /// 11 fixed bytes plus the content length; for example, a 10-byte text gives 4+4+1+2+10 = 21,
    /// the same count Decode consumes.
    /// </summary>
    public int GetLength()
    {
        int iResult = 0;
        iResult += sizeof(int);  // m_unId
        iResult += sizeof(int);// m_unTime
        iResult += sizeof(byte);// m_ucType
        iResult += sizeof(Int16);//  m_usLength
        iResult += 1 * (int)m_NotificationInfo.m_usLength; // m_szContent

        return iResult;
    }

    /// <summary>
    /// Writes nothing; a valid offset comes back unchanged.
    /// </summary>
    public int Encode(byte[] szBuffer, int iStartLength)
    {
        if ((null == szBuffer) || (0 > iStartLength) || (iStartLength > szBuffer.Length))
        {
            return -1;
        }

        return iStartLength;
    }

    public int Decode(byte[] szBuffer, int iStartLength)
    {
        if ((null == szBuffer) || (0 > iStartLength) || (iStartLength > szBuffer.Length))
        {
            return -1;
        }
        // The record is assigned only after every field is read, so a throw part-way leaves
        // m_NotificationInfo as it was.
        TNotificationInfo info = new TNotificationInfo();

        info.m_unId = System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
        iStartLength += sizeof(int);
        info.m_unTime = System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
        iStartLength += sizeof(int);
        info.m_ucType = szBuffer[iStartLength];
        iStartLength += sizeof(byte);
        // The 2-byte length is signed; a prefix of 0x8000 or more reads as negative, and the
        // allocation below throws.
        info.m_usLength = System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
        iStartLength += sizeof(Int16);
        Byte[] szString = new Byte[info.m_usLength];
        // Array.Copy throws if fewer than m_usLength bytes remain in the buffer.
        System.Array.Copy(szBuffer, iStartLength, szString, 0, szString.Length);
        iStartLength += sizeof(Byte) * szString.Length;
        info.m_szContent = CommonManager.ByteArrayToString(szString);

        m_NotificationInfo = info;
        return iStartLength;
    }
    public void Print()
    {

    }
}


/// <summary>
/// 通知客户端邮件消息
/// </summary>
public class CNotifyEmailMsgPara : IMsgPara
{
    /// <summary>
    /// Set by Decode; GetLength depends on its two length fields.
    /// </summary>
    public TUserEmailDetail m_MailInfo; //电邮
    /// <summary>
    /// 构造函数
    /// </summary>
    public CNotifyEmailMsgPara()
    {
    }
    public static CNotifyEmailMsgPara CreateNew()
    {
        CNotifyEmailMsgPara cm = new CNotifyEmailMsgPara();
        cm.Init();
        return cm;
    }
    ~CNotifyEmailMsgPara()
    {

    }

    public void Init()
    {

    }
    public Int16 GetMsgType()
    {
        return Convert.ToInt16(ComDef.E_MSG_TYPE.Request);
    }
    public Int32 GetMsgID()
    {
        return Convert.ToInt32(ComDef.E_MSG_ID.MSG_ID_CS_NOTIFY_CLIENT_EMAIL);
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
        // 13 fixed bytes plus title and content; for example, a 5-byte title and 20-byte content
        // give 4+4+1+2+5+2+20 = 38.
        iResult += (sizeof(int) * 2 + sizeof(byte) + sizeof(Int16) + sizeof(byte) * m_MailInfo.m_usTitleLength + sizeof(Int16) + sizeof(byte) * m_MailInfo.m_usContentLength);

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

    public int Decode(byte[] szBuffer, int iStartLength)
    {
        if ((null == szBuffer) || (0 > iStartLength) || (iStartLength > szBuffer.Length))
        {
            return -1;
        }

        // Reads id, time and status, then title and content, each as a 2-byte big-endian length
        // followed by that many bytes. The record is stored only after both strings are read.
        TUserEmailDetail temp = new TUserEmailDetail();
        temp.m_unEmailId = System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
        iStartLength += sizeof(int);
        temp.m_unTime = System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
        iStartLength += sizeof(int);
        temp.m_ucEmailStatus = szBuffer[iStartLength];
        iStartLength += sizeof(byte);
        temp.m_usTitleLength = System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
        iStartLength += sizeof(Int16);

        Byte[] szTitle = new Byte[temp.m_usTitleLength];
        System.Array.Copy(szBuffer, iStartLength, szTitle, 0, szTitle.Length);
        iStartLength += sizeof(Byte) * szTitle.Length;
        temp.m_szTitle = CommonManager.ByteArrayToString(szTitle);
        // The content length comes straight after the title bytes, so the title length fixes where
        // every later field is read.
        temp.m_usContentLength = System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
        iStartLength += sizeof(Int16);
        Byte[] szContent = new Byte[temp.m_usContentLength];
        System.Array.Copy(szBuffer, iStartLength, szContent, 0, szContent.Length);
        iStartLength += sizeof(Byte) * szContent.Length;
        temp.m_szContent = CommonManager.ByteArrayToString(szContent);

        m_MailInfo = temp;
        return iStartLength;
    }

    public void Print()
    {

    }
}


//
// Request
//

#region 绑定IOS账户
//CReqAccountChangesNotifyMsgPara Request
/// <summary>
/// 拥有相同UIN帐号的IOS设备通知绑定消息
/// </summary>
public class CReqAccountChangesNotifyMsgPara : IMsgPara
{
    /// <summary>
    /// Sent as 4 big-endian bytes; the cast to int keeps its bits.
    /// </summary>
    public uint m_unUin;
    /// <summary>
    /// Message id and destination are not fixed for this class. SetMsgID and SetDstFE must be
    /// called first, or GetMsgID and GetDstFE report the enums' zero values.
    /// </summary>
    private ComDef.E_MSG_ID m_MSG_ID;
    private ComDef.E_EntityFE m_EntityFE;
    /// <summary>
    /// 构造函数
    /// </summary>
    public CReqAccountChangesNotifyMsgPara()
    {

    }
    /// <summary>
    /// Init does nothing, so the message id and destination still need setting after this.
    /// </summary>
    public static CReqAccountChangesNotifyMsgPara CreateNew()
    {
        CReqAccountChangesNotifyMsgPara cm = new CReqAccountChangesNotifyMsgPara();
        cm.Init();
        return cm;
    }
    ~CReqAccountChangesNotifyMsgPara()
    {

    }

    public void Init()
    {

    }
    public Int16 GetMsgType()
    {
        return Convert.ToInt16(ComDef.E_MSG_TYPE.Request);
    }
    public Int32 GetMsgID()
    {
        return Convert.ToInt32(m_MSG_ID);
    }
    public Byte GetDstFE()
    {
        return Convert.ToByte(m_EntityFE);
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
        int iResult = 0;
        iResult += sizeof(uint);

        return iResult;
    }

    public int Encode(byte[] szBuffer, int iStartLength)
    {
        if ((null == szBuffer) || (0 > iStartLength) || (iStartLength > szBuffer.Length))
        {
            return -1;
        }

        byte[] Temp;
        Temp = System.BitConverter.GetBytes(System.Net.IPAddress.HostToNetworkOrder((int)m_unUin));
        Temp.CopyTo(szBuffer, iStartLength);
        iStartLength += sizeof(uint);

        return iStartLength;
    }
    /// <summary>
    /// Send-only: decoding always fails with -1.
    /// </summary>
    public int Decode(byte[] szBuffer, int iStartLength)
    {
        return -1;
    }

    public void Print()
    {

    }
}
#endregion 绑定IOS账户

#region RequestAddFriend
/// <summary>
/// 请求添加好友消息(Client)
/// </summary>
public class CReqAddFriendMsgPara : IMsgPara
{
    /// <summary>
    /// Encoded in this order: three 4-byte big-endian ints, then the type byte, 13 bytes in all.
    /// </summary>
    public int m_unSrcUIN;
    public int m_unDstUIN;
    public int m_unTime;
    public Byte m_ucType;
    private ComDef.E_MSG_ID m_MSG_ID;
    private ComDef.E_EntityFE m_EntityFE;
    /// <summary>
    /// 构造函数
    /// </summary>
    public CReqAddFriendMsgPara()
    {

    }
    public static CReqAddFriendMsgPara CreateNew()
    {
        CReqAddFriendMsgPara cm = new CReqAddFriendMsgPara();
        cm.Init();
        return cm;
    }
    ~CReqAddFriendMsgPara()
    {

    }

    public void Init()
    {

    }
    public Int16 GetMsgType()
    {
        return Convert.ToInt16(ComDef.E_MSG_TYPE.Request);
    }
    public Int32 GetMsgID()
    {
        return Convert.ToInt32(ComDef.E_MSG_ID.MSG_ID_CS_MAKE_FRIEND);
    }
    public Byte GetDstFE()
    {
        return Convert.ToByte(ComDef.E_EntityFE.FE_FRIEND_SERVER);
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
        iResult += sizeof(int);
        iResult += sizeof(int);
        iResult += sizeof(byte);

        return iResult;
    }
    public int Encode(byte[] szBuffer, int iStartLength)
    {
        if ((null == szBuffer) || (0 > iStartLength) || (iStartLength > szBuffer.Length))
        {
            return -1;
        }

        byte[] Temp;
        Temp = System.BitConverter.GetBytes(System.Net.IPAddress.HostToNetworkOrder(m_unSrcUIN));
        Temp.CopyTo(szBuffer, iStartLength);
        iStartLength += sizeof(int);
        Temp = System.BitConverter.GetBytes(System.Net.IPAddress.HostToNetworkOrder(m_unDstUIN));
        Temp.CopyTo(szBuffer, iStartLength);
        iStartLength += sizeof(int);
        Temp = System.BitConverter.GetBytes(System.Net.IPAddress.HostToNetworkOrder(m_unTime));
        Temp.CopyTo(szBuffer, iStartLength);
        iStartLength += sizeof(int);
        szBuffer[iStartLength] = m_ucType;
        iStartLength += sizeof(byte);
        return iStartLength;
    }

    /// <summary>
    /// Reads nothing; a valid offset comes back unchanged.
    /// </summary>
    public int Decode(byte[] szBuffer, int iStartLength)
    {
        if ((null == szBuffer) || (0 > iStartLength) || (iStartLength > szBuffer.Length))
        {
            return -1;
        }
        return iStartLength;
    }

    public void Print()
    {

    }
}
#endregion RequestAddFriend

#region 自动创建帐号，设置UN和Password

/// <summary>
/// 设置用户名和密码
/// </summary>
public class CReqAutoUserSetAccountInfo : IMsgPara
{
    //CS_AutoUserSetAccountInfo
    public byte[] m_szLoginName = new byte[64];
    /// <summary>
    /// Both buffers start zeroed; the caller fills the leading bytes, and the rest stays zero on
    /// the wire.
    /// </summary>
    public Byte[] m_szLoginPassword = new Byte[32];
    /// <summary>
    /// 构造函数
    /// </summary>
    public CReqAutoUserSetAccountInfo()
    {

    }
    public static CReqAutoUserSetAccountInfo CreateNew()
    {
        CReqAutoUserSetAccountInfo cm = new CReqAutoUserSetAccountInfo();
        cm.Init();
        return cm;
    }
    ~CReqAutoUserSetAccountInfo()
    {

    }

    public void Init()
    {

    }
    public Int16 GetMsgType()
    {
        return Convert.ToInt16(ComDef.E_MSG_TYPE.Request);
    }
    public Int32 GetMsgID()
    {
        return Convert.ToInt32(ComDef.E_MSG_ID.MSG_ID_CS_AUTO_USER_SET_USERNAME_PASSWD);
    }
    public Byte GetDstFE()
    {
        return Convert.ToByte(ComDef.E_EntityFE.FE_OPENLOGIN_SERVER);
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
        iResult += 64;    //char *login_name
        iResult += 32; //char *password;

        return iResult;
    }

    /// <summary>
    /// Copies each whole array but advances by the constants 64 and 32. Both arrays must keep those
    /// lengths for the offset to match the bytes written, and the result is offset + 96.
    /// </summary>
    public int Encode(byte[] szBuffer, int iStartLength)
    {
        if ((null == szBuffer) || (0 > iStartLength) || (iStartLength > szBuffer.Length))
        {
            return -1;
        }
        System.Array.Copy(m_szLoginName, 0, szBuffer, iStartLength, m_szLoginName.Length);
        iStartLength += 64;
        System.Array.Copy(m_szLoginPassword, 0, szBuffer, iStartLength, m_szLoginPassword.Length);
        iStartLength += 32;
        return iStartLength;
    }

    public int Decode(byte[] szBuffer, int iStartLength)
    {
        return -1;
    }

    public void Print()
    {

    }

}
#endregion 自动创建帐号

#region 补偿金


/// <summary>
/// 包含微博分享，平台分享，优惠活动分享，比赛分享的充值消息(Client)支付平台充值增加校验
/// </summary>
public class CReqCheckPaymentMsgPara : IMsgPara
{
    /// <summary>
    /// Encoded as four 4-byte big-endian ints in field order, 16 bytes in all, addressed to
    /// FE_USERDB.
    /// </summary>
    public int m_unSize;
    public int m_unUin;
    public int m_unOrderID;
    public int m_unAmount;
    private ComDef.E_MSG_ID m_MSG_ID;
    private ComDef.E_EntityFE m_EntityFE;
    /// <summary>
    /// 构造函数
    /// </summary>
    public CReqCheckPaymentMsgPara()
    {

    }
    public static CReqCheckPaymentMsgPara CreateNew()
    {
        CReqCheckPaymentMsgPara cm = new CReqCheckPaymentMsgPara();
        cm.Init();
        return cm;
    }
    ~CReqCheckPaymentMsgPara()
    {

    }

    public void Init()
    {

    }
    public Int16 GetMsgType()
    {
        return Convert.ToInt16(ComDef.E_MSG_TYPE.Request);
    }
    public Int32 GetMsgID()
    {
        return Convert.ToInt32(ComDef.E_MSG_ID.MSG_ID_CHANGE_PayMent);
    }
    public Byte GetDstFE()
    {
        return Convert.ToByte(ComDef.E_EntityFE.FE_USERDB);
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
        iResult += sizeof(int);
        iResult += sizeof(int);
        iResult += sizeof(int);

        return iResult;
    }

    public int Encode(byte[] szBuffer, int iStartLength)
    {
        if ((null == szBuffer) || (0 > iStartLength) || (iStartLength > szBuffer.Length))
        {
            return -1;
        }

        byte[] Temp;
        Temp = System.BitConverter.GetBytes(System.Net.IPAddress.HostToNetworkOrder(m_unSize));
        Temp.CopyTo(szBuffer, iStartLength);
        iStartLength += sizeof(int);
        Temp = System.BitConverter.GetBytes(System.Net.IPAddress.HostToNetworkOrder(m_unUin));
        Temp.CopyTo(szBuffer, iStartLength);
        iStartLength += sizeof(int);
        Temp = System.BitConverter.GetBytes(System.Net.IPAddress.HostToNetworkOrder(m_unOrderID));
        Temp.CopyTo(szBuffer, iStartLength);
        iStartLength += sizeof(int);
        Temp = System.BitConverter.GetBytes(System.Net.IPAddress.HostToNetworkOrder(m_unAmount));
        Temp.CopyTo(szBuffer, iStartLength);
        iStartLength += sizeof(int);

        return iStartLength;
    }

    /// <summary>
    /// Send-only: always -1.
    /// </summary>
    public int Decode(byte[] szBuffer, int iStartLength)
    {
        return -1;
    }

    public void Print()
    {

    }
}
#endregion
