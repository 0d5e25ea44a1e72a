/*
 * Carries the player's own account profile as a fixed 324-byte big-endian block and converts it to
 * and from a byte buffer. The constructor zeroes every scalar field and allocates text buffers of
 * 64, 64 and 128 bytes. Init adds nothing, so CreateNew gives the same zeroed state. Encode and
 * Decode walk the fields in the same order and widths that GetLength adds up. Both start at the
 * given offset and return the offset after the last field, or -1 when the buffer is null or the
 * offset lies outside it.
 */
using UnityEngine;
using System;
using System.Net;
using ComDef;
 
/// <summary>
/// 返回自己的个人资料
/// </summary>
public class CRspGetUserInfoMsgPara : IMsgPara
{
    //这里简化个人信息查询，自己的帐户信息得从这里转换
    public Int16 sResultID; //0成功
    public UInt32 uUIN;                                    // 帐号
    public Int32 iExperience;      // 经验
    public Int32 iMoney;           // 身上金币
    public Int32 iBank;            // 银行金币
    public UInt32 uAge;                                // 年龄
    public Int32 iSex;                                 // 性别
    public UInt32 uBirthday;                          // 生日
    public Int32 iConstellation;  // 星座
    public Int32 iShengxiao;      // 生肖
    public Int32 iBloodType;      // 血型
    public Int32 iImageNo;         // 图像号
    /// <summary>
    /// The three text fields are kept as raw bytes, and no text conversion happens in this class.
    /// </summary>
    public byte[] szLoginID = new byte[64];                       // 登录ID
    public byte[] szNickName = new byte[64];                      // 昵称
    public byte[] szSignature = new byte[128];                     // 个性签名
    public Int32 iFascination;     // 魅力
    public Int32 iMasterPower;     // 管理权限
    /// <summary>
    /// A single byte on the wire, copied as is by Encode and Decode.
    /// </summary>
    public byte bNeedCertificateCellPhone;   
    public byte bNeedCertificate;           // 是否需要实名认证
    public UInt32 uAreaID;                     // 地域ID，是通过IP进行查找所得出；
    public UInt32 uAgentID;                         // 代理商 ID；
    public UInt32 uReserve;                         // 用户获赠金币，该操作结果并不完全保真，只具备近似值，非常重要的信息最好从特定的服务器读写，防止因为缓存数据导致的获赠金币重复领取；

    public CRspGetUserInfoMsgPara()
    {
        sResultID = 0;
        uUIN = 0;
        iExperience = 0;
        iMoney = 0;
        iBank = 0;
        uAge = 0;
        iSex = 0;
        uBirthday = 0;
        iConstellation = 0;
        iShengxiao = 0;
        iBloodType = 0;
        iImageNo = 0;
        szLoginID.Initialize();
        szNickName.Initialize();
        szSignature.Initialize();
        iFascination = 0;
        iMasterPower = 0;
        bNeedCertificateCellPhone = 0;
        bNeedCertificate = 0;
        uAreaID = 0;
        uAgentID = 0;
        uReserve = 0;
    }

    //创建一个对象
    public static CRspGetUserInfoMsgPara CreateNew()
    {
        CRspGetUserInfoMsgPara pObj = new CRspGetUserInfoMsgPara();
        pObj.Init();

        return pObj;
    }

    //析构
    ~CRspGetUserInfoMsgPara()
    {
    }

    //初始化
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
        return Convert.ToInt32(E_MSG_ID.MSG_ID_SC_USER_INFO);
    }

    //获取FE
    public byte GetDstFE()
    {
        return Convert.ToByte(E_EntityFE.FE_OPENLOGIN_SERVER);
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
        // Adds up to 324: the result takes 2, eleven 4-byte fields take 44, the three text blocks
        // take 256, two 4-byte fields take 8, two flag bytes take 2 and three 4-byte fields take
        // 12.
        int length = 0;

        //fill value
        { length += 2; }     
        { length += sizeof(UInt32); }     //UInt32 unsigned int
        { length += sizeof(UInt32); }      
        { length += sizeof(UInt32); }     
        { length += sizeof(UInt32); }     
        { length += sizeof(UInt32); }     
        { length += sizeof(UInt32); }     
        { length += sizeof(UInt32); }    
        { length += sizeof(UInt32); }    
        { length += sizeof(UInt32); }    
        { length += sizeof(UInt32); }     
        { length += sizeof(UInt32); }
        { length += 64; }          // 64
        { length += 64; }         // 64
        { length += 128; }         // 128
        { length += sizeof(UInt32); }     
        { length += sizeof(UInt32); }      
        { length += sizeof(byte); }
        { length += sizeof(byte); }      
        { length += sizeof(UInt32); }      
        { length += sizeof(UInt32); }    // UInt32 unsigned int
        { length += sizeof(UInt32); }      

        return length;
    }

    //组包
    public int Encode(byte[] szBuffer, int iStartLength)
    {
        // At least 324 bytes must be available from iStartLength on; this check rejects only a
        // null buffer or an offset past the end, and a buffer that is too short throws from
        // CopyTo.
        if (szBuffer == null || iStartLength < 0 || iStartLength > szBuffer.Length)
        {
            return -1;
        }

        //fill value
        byte[] tmpBytes = BitConverter.GetBytes(IPAddress.HostToNetworkOrder(sResultID));
       	tmpBytes.CopyTo(szBuffer, iStartLength); iStartLength += 2;
        // Unsigned values are cast to int only to reach the 32-bit overload: a uUIN of 4294967295
        // becomes -1, is written as FF FF FF FF, and Decode casts it back to 4294967295.
        tmpBytes = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((int)uUIN));
       	tmpBytes.CopyTo(szBuffer, iStartLength); iStartLength += 4;
        tmpBytes = BitConverter.GetBytes(IPAddress.HostToNetworkOrder(iExperience));
       	tmpBytes.CopyTo(szBuffer, iStartLength); iStartLength += 4;
        tmpBytes = BitConverter.GetBytes(IPAddress.HostToNetworkOrder(iMoney));
       	tmpBytes.CopyTo(szBuffer, iStartLength); iStartLength += 4;
        tmpBytes = BitConverter.GetBytes(IPAddress.HostToNetworkOrder(iBank));
       	tmpBytes.CopyTo(szBuffer, iStartLength); iStartLength += 4;
        tmpBytes = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((int)uAge));
       	tmpBytes.CopyTo(szBuffer, iStartLength); iStartLength += 4;
        tmpBytes = BitConverter.GetBytes(IPAddress.HostToNetworkOrder(iSex));
       	tmpBytes.CopyTo(szBuffer, iStartLength); iStartLength += 4;
        tmpBytes = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((int)uBirthday));
       	tmpBytes.CopyTo(szBuffer, iStartLength); iStartLength += 4;
        tmpBytes = BitConverter.GetBytes(IPAddress.HostToNetworkOrder(iConstellation));
       	tmpBytes.CopyTo(szBuffer, iStartLength); iStartLength += 4;
        tmpBytes = BitConverter.GetBytes(IPAddress.HostToNetworkOrder(iShengxiao));
       	tmpBytes.CopyTo(szBuffer, iStartLength); iStartLength += 4;
        tmpBytes = BitConverter.GetBytes(IPAddress.HostToNetworkOrder(iBloodType));
       	tmpBytes.CopyTo(szBuffer, iStartLength); iStartLength += 4;
        tmpBytes = BitConverter.GetBytes(IPAddress.HostToNetworkOrder(iImageNo));
       	tmpBytes.CopyTo(szBuffer, iStartLength); iStartLength += 4;
       	// The copy length is the array's own length while the offset advances by the fixed 64, so
       	// these arrays must stay 64, 64 and 128 bytes long; a longer array would spill into the
       	// next field.
       	System.Array.Copy(szLoginID, 0, szBuffer, iStartLength, szLoginID.Length); 
        iStartLength += 64;
        System.Array.Copy(szNickName, 0, szBuffer, iStartLength, szNickName.Length); 
        iStartLength += 64;
        System.Array.Copy(szSignature, 0, szBuffer, iStartLength, szSignature.Length); 
        iStartLength += 128;
        tmpBytes = BitConverter.GetBytes(IPAddress.HostToNetworkOrder(iFascination));
       	tmpBytes.CopyTo(szBuffer, iStartLength); iStartLength += 4;
        tmpBytes = BitConverter.GetBytes(IPAddress.HostToNetworkOrder(iMasterPower));
       	tmpBytes.CopyTo(szBuffer, iStartLength); iStartLength += 4;
        // The two flag bytes need no byte-order conversion, which applies only to multi-byte
        // fields.
        szBuffer[iStartLength] = bNeedCertificateCellPhone; iStartLength += 1;
        szBuffer[iStartLength] = bNeedCertificate; iStartLength += 1;
        tmpBytes = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((int)uAreaID));
       	tmpBytes.CopyTo(szBuffer, iStartLength); iStartLength += 4;
        tmpBytes = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((int)uAgentID));
       	tmpBytes.CopyTo(szBuffer, iStartLength); iStartLength += 4;
        tmpBytes = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((int)uReserve));
       	tmpBytes.CopyTo(szBuffer, iStartLength); iStartLength += 4;
        // From iStartLength 0 this returns 324, equal to GetLength().
        return iStartLength;
    }

    //解包
    public int Decode(byte[] szBuffer, int iStartLength)
    {
        // Reading past the end of a short buffer throws from BitConverter or Array.Copy rather
        // than returning -1.
        if (szBuffer == null || iStartLength < 0 || iStartLength > szBuffer.Length)
        {
            return -1;
        }

        //fill value
        sResultID = IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength)); iStartLength += 2;
        uUIN = (UInt32)IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength)); iStartLength += 4;
        iExperience = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength)); iStartLength += 4;
        iMoney = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength)); iStartLength += 4;
        iBank = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength)); iStartLength += 4;
        uAge = (UInt32)IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength)); iStartLength += 4;
        iSex = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength)); iStartLength += 4;
        uBirthday = (UInt32)IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength)); iStartLength += 4;
        iConstellation = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength)); iStartLength += 4;
        iShengxiao = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength)); iStartLength += 4;
        iBloodType = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength)); iStartLength += 4;
        iImageNo = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength)); iStartLength += 4;
        // Copies 63 bytes of each 64-byte field and 127 of the signature, then skips the full
        // width, so the last byte of each array keeps its previous value, which is zero unless
        // something wrote it.
        System.Array.Copy(szBuffer, iStartLength, szLoginID, 0, 63); 
        iStartLength += 64;
        System.Array.Copy(szBuffer, iStartLength, szNickName, 0, 63); 
        iStartLength += 64;
        System.Array.Copy(szBuffer, iStartLength, szSignature, 0, 127); 
        iStartLength += 128;
        iFascination = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength)); iStartLength += 4;
        iMasterPower = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength)); iStartLength += 4;
        bNeedCertificateCellPhone = szBuffer[iStartLength]; iStartLength += 1;
        bNeedCertificate = szBuffer[iStartLength]; iStartLength += 1;
        // The value is swapped as a 32-bit int and cast back, and the offset moves on by 4
        // bytes.
        uAreaID = (UInt32)IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength)); iStartLength += 4;
        uAgentID = (UInt32)IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength)); iStartLength += 4;
        uReserve = (UInt32)IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength)); iStartLength += 4;

        // A decode starting at offset 0 ends at 324, matching GetLength and Encode.
        return iStartLength;
    }

    //debug
    public void Print()
    {
    }
    #endregion
}
