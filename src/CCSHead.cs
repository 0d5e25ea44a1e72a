/*
 * Builds and parses the fixed client-server header at the front of each message. Its wire order is
 * a 2-byte total length, version, 4-byte time, region and agent ids, 4-byte user id, a flag byte,
 * a 16-byte login-state block, then a length-prefixed machine-code block. Callers set fields
 * through Init, InitUniqueIdentifier and SetSZLoginState before Encode, and GetLength reports how
 * many bytes Encode takes. On receipt, DecodeTotalLength reads the leading length, and Decode
 * continues from the offset it returns. Multi-byte values travel big-endian.
 */
using System;
using LitJson;
using UnityEngine;
using System.Net;

/// <summary>
/// CS消息头
/// </summary>
public class CCSHead
{
    public CCSHead()
    {
    }

    /// <summary>
    /// Returns a bare instance without calling Init, so region, agent and time stay zero until Init
    /// runs.
    /// </summary>
    public static CCSHead CreateNew()
    {
        CCSHead temp = new CCSHead();
        return temp;
    }

    /// <summary>
    /// Sets the fields that do not change per message: the fixed time value, region and agent ids
    /// from ConfigInfo narrowed to 16 bits, and a zero machine-code length, so Encode and GetLength
    /// leave out the machine-code bytes until InitUniqueIdentifier runs.
    /// </summary>
    public void Init()
    {
        m_iMsgTime = -1430462721; //机器生成消息时间戳 无效;服务器无需判断
        m_usRegionID = (ushort)ConfigInfo.AreaID;
        m_usAgentID = (ushort)ConfigInfo.WBFlag;
        m_byMIDLength = 0; //机器码长度
    }

    /// <summary>
    /// Loads the device identifier into m_szMID and records its byte count. The converted bytes
    /// must fit the 64-byte buffer, or CopyTo throws.
    /// </summary>
    public void InitUniqueIdentifier()
    {
        string strDeviceUniqueIdentifier = SystemInfo.deviceUniqueIdentifier;
        // An auto-login session whose device id passes the special iOS check uses the value saved
        // under Key_DeviceUniqueIdentifier in PlayerPrefs instead. The default there is an empty
        // string.
        if (GlobleConst.IsSpecialIOSAccount(strDeviceUniqueIdentifier)
            && GameManager.Instance.mLoginInfo.LoginType == E_ACCOUNT_TYPE.E_ACCOUNT_TYPE_AUTO)
        {
            strDeviceUniqueIdentifier = UnityEngine.PlayerPrefs.GetString("Key_DeviceUniqueIdentifier", string.Empty);
        }
        Debug.Log("机器码 == "+strDeviceUniqueIdentifier);
        byte[] szUniqueIdentifier = CommonManager.StringToByteArray(strDeviceUniqueIdentifier);
        szUniqueIdentifier.CopyTo(m_szMID,0);
        m_byMIDLength = (byte)szUniqueIdentifier.Length;
    }

    /// <summary>
    /// Zeroes only the length. The old bytes stay in m_szMID, but Encode and GetLength no longer
    /// include them.
    /// </summary>
    public void DisInitUniqueIndentifier()
    {
        m_byMIDLength = 0;
    }

    /// <summary>
    /// 34 fixed bytes plus the machine-code bytes; for example, m_byMIDLength 20 gives
    /// 2+2+4+2+2+4+1+16+1+20 = 54.
    /// </summary>
    public int GetLength()
    {
        int iResult = 0;
        iResult += sizeof(short);       // m_shTotalLength
        iResult += sizeof(short);       // m_shVersion
        iResult += sizeof(int);         // m_iMsgTime
        iResult += sizeof(short);       // m_usRegionID
        iResult += sizeof(short);       // m_usAgentID
        iResult += sizeof(int);         // m_uiUin
        iResult += sizeof(byte);        // m_byBodyFlag
        iResult += MAX_LOGINSTATE_LENGTH;  //  LoginState buffer
        iResult += sizeof(byte);        // m_byMIDLength
        iResult += sizeof(byte) * m_byMIDLength; // m_szMID

        return iResult;
    }

    /// <summary>
    /// Writes the header at iStartLength and returns the offset just past it, or -1 for a null
    /// buffer or an offset outside 0..Length. Free space is not checked past the start offset, so
    /// the buffer must hold GetLength() bytes from there or a copy throws.
    /// </summary>
    public int Encode(byte[] szBuffer, int iStartLength)
    {
        if ((null == szBuffer) || (0 > iStartLength) || (iStartLength > szBuffer.Length))
        {
            return -1;
        }

        //消息总长
        byte[] szTempBytes;
        // GetBytes emits host byte order, so converting with HostToNetworkOrder first gives
        // big-endian bytes on any host.
        szTempBytes = System.BitConverter.GetBytes(System.Net.IPAddress.HostToNetworkOrder(m_shTotalLength));
        szTempBytes.CopyTo(szBuffer, iStartLength);
        iStartLength += sizeof(short);

        //消息版本
        szTempBytes = System.BitConverter.GetBytes(System.Net.IPAddress.HostToNetworkOrder(m_shVersion));
        szTempBytes.CopyTo(szBuffer, iStartLength);
        iStartLength += sizeof(short);

        //服务器时间
        szTempBytes = System.BitConverter.GetBytes(System.Net.IPAddress.HostToNetworkOrder(m_iMsgTime));
        szTempBytes.CopyTo(szBuffer, iStartLength);
        iStartLength += sizeof(int);

        // The cast to short picks the 16-bit overload, so exactly two bytes are written; ids above
        // 32767 keep the same bit pattern.
        szTempBytes = System.BitConverter.GetBytes(System.Net.IPAddress.HostToNetworkOrder((short)m_usRegionID));
        szTempBytes.CopyTo(szBuffer, iStartLength);
        iStartLength += sizeof(short);

        szTempBytes = System.BitConverter.GetBytes(System.Net.IPAddress.HostToNetworkOrder((short)m_usAgentID));
        szTempBytes.CopyTo(szBuffer, iStartLength);
        iStartLength += sizeof(short);

        // The cast to int picks the 4-byte overload; the bits of the unsigned id are written
        // unchanged.
        szTempBytes = System.BitConverter.GetBytes(System.Net.IPAddress.HostToNetworkOrder((int)m_uiUin));
        szTempBytes.CopyTo(szBuffer, iStartLength);
        iStartLength += sizeof(uint);

        szBuffer[iStartLength] = m_byBodyFlag;
        iStartLength += sizeof(byte);

        string ls = PlayerPrefs.GetString("loginstate");

        // Always copies 16 bytes, so m_szLoginState must hold at least that many after
        // SetSZLoginState replaces it.
        System.Array.Copy(m_szLoginState, 0, szBuffer, iStartLength, MAX_LOGINSTATE_LENGTH);
        iStartLength += MAX_LOGINSTATE_LENGTH;

        szBuffer[iStartLength] = m_byMIDLength;
        iStartLength += sizeof(byte);


        // Machine-code bytes are copied only for lengths 1 to 63; the length byte above is written
        // in every case.
        if ((0 < m_byMIDLength) && (MAX_MID_SIZE > m_byMIDLength))
        {
            System.Array.Copy(m_szMID, 0, szBuffer, iStartLength, m_byMIDLength);
            iStartLength += sizeof(byte) * m_byMIDLength;

        }

        return iStartLength;
    }
    /// <summary>
    /// Replaces the login-state array with CommonManager.GetLoginState(); Encode then copies its
    /// first 16 bytes.
    /// </summary>
    public void SetSZLoginState()
    {
        m_szLoginState = CommonManager.GetLoginState();
    }

    /// <summary>
    /// 获取总长度值
    /// </summary>
    /// <param name="szBuffer"></param>
    /// <param name="iStartLength"></param>
    /// <returns>取得总长度后的buffer总长度或者-1</returns>
    public int DecodeTotalLength(byte[] szBuffer, int iStartLength)
    {
        if ((null == szBuffer) || (0 > iStartLength) || (iStartLength > szBuffer.Length))
        {
            return -1;
        }

        //消息总长
        m_shTotalLength = System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
        iStartLength += sizeof(short);

        // A negative length, meaning a leading byte of 0x80 or higher, fails with -1 even though
        // the offset was already advanced.
        if (0 > m_shTotalLength)
        {
            return -1;
        }
        return iStartLength;
    }

    /// <summary>
    /// 解析不包含总长度，剩余长度的值
    /// </summary>
    /// <param name="szBuffer"></param>
    /// <param name="sLeftLength"></param>
    /// <returns></returns>
    public int Decode(byte[] szBuffer, int sLeftLength)
    {
        // Expects the offset just past the total length, as returned by DecodeTotalLength. Every
        // value is read into a local, so the object's fields keep their values. The method only
        // checks the machine-code length and returns the offset after the header, or -1.
        if ((null == szBuffer) || (0 > sLeftLength) || (sLeftLength > szBuffer.Length))
        {
            return -1;
        }

        //	short m_shVersion;
        short m_shVersion = System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, sLeftLength));
        sLeftLength += sizeof(short);

        //	short m_shDataBodyLength;			// 数据体长度
        short m_shDataBodyLength = System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, sLeftLength));
        sLeftLength += sizeof(short);

        //	int m_iMsgTime; 
        int m_iMsgTime = System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, sLeftLength));
        sLeftLength += sizeof(int);

        //	unsigned short m_usRegionID;
        ushort m_usRegionID = (ushort)System.Net.IPAddress.NetworkToHostOrder((int)BitConverter.ToUInt16(szBuffer, sLeftLength));
        sLeftLength += sizeof(short);

        // unsigned short m_usAgentID;		// 代理商编号
        ushort m_usAgentID = (ushort)System.Net.IPAddress.NetworkToHostOrder((int)BitConverter.ToUInt16(szBuffer, sLeftLength));
        sLeftLength += sizeof(short);

        // unsigned int m_uiUin;			// 玩家ID
        uint m_uiUin = (uint)System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, sLeftLength));
        sLeftLength += sizeof(int);

        // unsigned char m_byBodyFlag;		// 保留, 目前填0
        byte m_byBodyFlag = szBuffer[sLeftLength];
        sLeftLength += sizeof(byte);

        // The 16 login-state bytes are skipped without being read.
        sLeftLength += MAX_LOGINSTATE_LENGTH;  //  LoginState buffer

        // unsigned char m_byMIDLength;	//机器码
        byte m_byMIDLength = szBuffer[sLeftLength];
        sLeftLength += sizeof(byte);

        byte[] m_szMID = new byte[MAX_MID_SIZE];
        m_szMID.Initialize();


        // A machine-code length of 64 or more fails with -1; lengths 0 to 63 advance past that
        // many bytes.
        if ((0 <= m_byMIDLength) && (MAX_MID_SIZE > m_byMIDLength))
        {
            System.Array.Copy(szBuffer, sLeftLength, m_szMID, 0, m_byMIDLength);
            sLeftLength += sizeof(byte) * m_byMIDLength;
        }
        else
        {
            return -1;
        }

        return sLeftLength;

    }

    /// <summary>
    /// 消息总长
    /// </summary>
    public const short CSHEADBASELENGTH = 16; //固定长度为16位或者76位

    /// <summary>
    /// Fields are declared in wire order; GetLength and Encode walk them in this same order.
    /// </summary>
    public short m_shTotalLength;
    public short m_shVersion;
    public int m_iMsgTime;
    public ushort m_usRegionID;
    public ushort m_usAgentID;
    public uint m_uiUin;
    public byte m_byBodyFlag;//保留，目前填0
    public const int MAX_LOGINSTATE_LENGTH = 16;
    /// <summary>
    /// Always 16 bytes on the wire, whatever its content.
    /// </summary>
    public byte[] m_szLoginState = new byte[MAX_LOGINSTATE_LENGTH];      //特殊的用户信息串，只用于client和DP login之间的验证。主要目的是防止DP插入广告
    /// <summary>
    /// Number of valid bytes at the start of m_szMID; 0 means no machine code is sent.
    /// </summary>
    public byte m_byMIDLength;
    public const int MAX_MID_SIZE = 64;
    public byte[] m_szMID = new byte[MAX_MID_SIZE]; //机器码

};
