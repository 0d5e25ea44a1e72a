/*
 * Builds the binary request body that carries login details and device information to the
 * open-login server entity. Fixed-size fields come first: the integers go in network byte order,
 * and the name, nickname and password go as raw byte arrays. Five device and location strings
 * follow, each as a one-byte length and then its bytes, and a 32-bit value closes the body.
 * GetLength adds up the same fields in the same order, counting each string by its length byte.
 * Encode returns the offset just past the last field.
 */
using System;
using System.Collections.Generic;
using System.Net;

class CReqOpenLoginMsgPara : IMsgPara
{
    /// <summary>
    /// Capacity, in bytes, of each device or location string buffer declared below.
    /// </summary>
    public const byte MAX_DEVICE_OS_TYPE_TYPE_LEN = 64;
    public const byte MAX_DEVICE_OS_VERSION_LEN = 64;
    public const byte MAX_DEVICE_MODEL_LEN = 64;
    public const byte MAX_COUNTRY_NAME_LEN = 64;
    public const byte MAX_PROVINCE_NAME_LEN = 64;

    public int m_unType;
    public int m_unTime;

    /// <summary>
    /// Fixed-width fields. Each array is copied whole, so the wire always carries 64, 64 and 32
    /// bytes however much text they hold, and unused bytes are zero from allocation.
    /// </summary>
    public byte[] m_szLoginName = new byte[64];
    public byte[] m_szNickName = new byte[64];
    public byte[] m_szLoginPasswd = new byte[32];

    public ushort m_unAreaID;
    public ushort m_unAgentID;
    public ushort m_usChannelID;

    public int m_unCheckTime;

    /// <summary>
    /// Length prefix for the buffer that follows. Encode writes this byte, then moves the offset by
    /// exactly this many bytes, so it decides where the next field starts. The four pairs below
    /// work the same way.
    /// </summary>
    public byte m_ucDeviceOSTypeLen;
    public byte[] m_szDeviceOSType = new byte[MAX_DEVICE_OS_TYPE_TYPE_LEN];

    public byte m_ucDeviceOSVersionLen;
    public byte[] m_szDeviceOSVersion = new byte[MAX_DEVICE_OS_VERSION_LEN];

    public byte m_ucDeviceModelLen;
    public byte[] m_szDeviceModel = new byte[MAX_DEVICE_MODEL_LEN];

    public byte m_ucCountryLen;
    public byte[] m_szCountry = new byte[MAX_COUNTRY_NAME_LEN];

    public byte m_ucProvienceLen;
    public byte[] m_szProvience = new byte[MAX_PROVINCE_NAME_LEN];

    /// <summary>
    /// Cast to Int32 before byte-order conversion, which keeps the bit pattern, so 0xFFFFFFFF still
    /// goes out as FF FF FF FF.
    /// </summary>
    public uint m_unReserveLength;

    /// <summary>
    /// Constructs an instance and runs Init on it before returning it.
    /// </summary>
    public static CReqOpenLoginMsgPara CreateNew()
    {
        CReqOpenLoginMsgPara msg = new CReqOpenLoginMsgPara();
        msg.Init();
        return msg;
    }

    public CReqOpenLoginMsgPara()
    {
    }

    ~CReqOpenLoginMsgPara()
    {
    }
    public void Init()
    {

    }

    public short GetMsgType()
    {
        return Convert.ToInt16(ComDef.E_MSG_TYPE.Request);
    }

    public int GetMsgID()
    {
        return Convert.ToInt32(ComDef.E_MSG_ID.MSG_ID_SC_USER_INFO);
    }

    /// <summary>
    /// The destination entity is a constant, and SetDstFE below leaves it unchanged.
    /// </summary>
    public byte GetDstFE()
    {
        return Convert.ToByte(ComDef.E_EntityFE.FE_OPENLOGIN_SERVER);
    }

    public void SetMsgID(int mMSG_ID)
    {

    }

    public void SetDstFE(int mEntityFE)
    {

    }

    /// <summary>
    /// Counts bytes the way Encode moves its offset: 4+4+2+2+2 for the integers, 64+64+32 for the
    /// fixed arrays, 4 for the check time, then one length byte plus the stated length for each of
    /// the five strings, and 4 at the end. With all five lengths zero that is 187 bytes; with an OS
    /// type length of 7 and a model length of 5 it is 199.
    /// </summary>
    public int GetLength()
    {
        int length = 0;
        length += sizeof(int); // m_unType;
        length += sizeof(int); //m_unTime
        length += sizeof(ushort); // m_unAreaID;
        length += sizeof(ushort); // m_unAgentID;
        length += sizeof(ushort); // m_usChannelID;
        length += 64; // m_szLoginName
        length += 64; // m_szNickName
        length += 32; // m_szLoginPasswd
        length += sizeof(int); // m_unCheckTime;
        length += sizeof(byte);
        length += sizeof(byte) * m_ucDeviceOSTypeLen;
        length += sizeof(byte);
        length += sizeof(byte) * m_ucDeviceOSVersionLen;
        length += sizeof(byte);
        length += sizeof(byte) * m_ucDeviceModelLen;
        length += sizeof(byte);
        length += sizeof(byte) * m_ucCountryLen;
        length += sizeof(byte);
        length += sizeof(byte) * m_ucProvienceLen;
        length += sizeof(uint);
        return length;

    }

    /// <summary>
    /// Writes the body at iStartLength and returns the offset just past it, or -1 when the buffer
    /// is null or the start lies outside it. Only the start is checked, so if the buffer has no
    /// room for the rest, the copy calls throw instead of returning -1.
    /// </summary>
    public int Encode(byte[] szBuffer, int iStartLength)
    {
        if (szBuffer == null || iStartLength < 0 || iStartLength > szBuffer.Length)
        {
            return -1;
        }
        byte[] szTemp;
        // Each integer is put into big-endian order before BitConverter turns it into bytes, so
        // the wire layout does not depend on the host's endianness.
        szTemp = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((Int32)m_unType));
        szTemp.CopyTo(szBuffer, iStartLength);
        iStartLength = iStartLength + sizeof(Int32);

        szTemp = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((Int32)m_unTime));
        szTemp.CopyTo(szBuffer, iStartLength);
        iStartLength = iStartLength + sizeof(Int32);

        // The ushort fields are cast to short only to select the 16-bit HostToNetworkOrder
        // overload. The bits are kept, so an area ID of 40000 goes out as 9C 40.
        szTemp = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((short)m_unAreaID));
        szTemp.CopyTo(szBuffer, iStartLength);
        iStartLength = iStartLength + sizeof(ushort);

        szTemp = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((short)m_unAgentID));
        szTemp.CopyTo(szBuffer, iStartLength);
        iStartLength = iStartLength + sizeof(ushort);

        szTemp = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((short)m_usChannelID));
        szTemp.CopyTo(szBuffer, iStartLength);
        iStartLength = iStartLength + sizeof(ushort);

        // The three fixed arrays are copied in full, and the offset moves by the same constant
        // widths that GetLength counts.
        Array.Copy(m_szLoginName, 0, szBuffer, iStartLength, m_szLoginName.Length);
        iStartLength = iStartLength + 64;

        Array.Copy(m_szNickName, 0, szBuffer, iStartLength, m_szNickName.Length);
        iStartLength = iStartLength + 64;

        Array.Copy(m_szLoginPasswd, 0, szBuffer, iStartLength, m_szLoginPasswd.Length);
        iStartLength = iStartLength + 32;

        szTemp = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((Int32)m_unCheckTime));
        szTemp.CopyTo(szBuffer, iStartLength);
        iStartLength = iStartLength + sizeof(Int32);

        szBuffer[iStartLength] = m_ucDeviceOSTypeLen;
        iStartLength = iStartLength + sizeof(byte);
        // The whole 64-byte buffer is copied, but the offset advances only by the length byte.
        // With m_ucDeviceOSTypeLen = 7, the next length byte lands 7 bytes later, and the copied
        // bytes beyond that point are overwritten by the fields that follow.
        Array.Copy(m_szDeviceOSType, 0, szBuffer, iStartLength, m_szDeviceOSType.Length);
        iStartLength = iStartLength + (sizeof(byte) * m_ucDeviceOSTypeLen);

        szBuffer[iStartLength] = m_ucDeviceOSVersionLen;
        iStartLength = iStartLength + sizeof(byte);
        Array.Copy(m_szDeviceOSVersion, 0, szBuffer, iStartLength, m_szDeviceOSVersion.Length);
        iStartLength = iStartLength + (sizeof(byte) * m_ucDeviceOSVersionLen);

        szBuffer[iStartLength] = m_ucDeviceModelLen;
        iStartLength = iStartLength + sizeof(byte);
        Array.Copy(m_szDeviceModel, 0, szBuffer, iStartLength, m_szDeviceModel.Length);
        iStartLength = iStartLength + (sizeof(byte) * m_ucDeviceModelLen);

        szBuffer[iStartLength] = m_ucCountryLen;
        iStartLength = iStartLength + sizeof(byte);
        Array.Copy(m_szCountry, 0, szBuffer, iStartLength, m_szCountry.Length);
        iStartLength = iStartLength + (sizeof(byte) * m_ucCountryLen);

        szBuffer[iStartLength] = m_ucProvienceLen;
        iStartLength = iStartLength + sizeof(byte);
        Array.Copy(m_szProvience, 0, szBuffer, iStartLength, m_szProvience.Length);
        iStartLength = iStartLength + (sizeof(byte) * m_ucProvienceLen);

        // The trailing reserve value. After it, the returned offset equals the start plus
        // GetLength().
        szTemp = BitConverter.GetBytes(IPAddress.HostToNetworkOrder((Int32)m_unReserveLength));
        szTemp.CopyTo(szBuffer, iStartLength);
        iStartLength = iStartLength + sizeof(Int32);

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
