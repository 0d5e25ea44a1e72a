/*
 * Reads a friend-request user record from a received byte buffer into m_ReqUserInfo. It also
 * reports the fixed message type, ID and destination that the message layer uses. GetLength and
 * Decode walk the same field order, so the size GetLength gives for a record equals how far Decode
 * advances over it. Changing one without the other breaks framing. Multi-byte integers are
 * big-endian on the wire and are converted to host order with IPAddress.NetworkToHostOrder.
 */
using System;
using System.Net;

public class CRspMakeSureFriend : IMsgPara
{
    /// <summary>
    ///  好友请求者信息
    /// </summary>
    public TUserInfo m_ReqUserInfo;
    
	#region IMsgPara 成员
    public CRspMakeSureFriend()
	{
	}

	/// <summary>
	/// 工厂方法
	/// </summary>
	/// <returns></returns>
	public static CRspMakeSureFriend CreateNew()
	{
		CRspMakeSureFriend oMsg = new CRspMakeSureFriend();
		oMsg.Init();
		return oMsg;
	}
	
	~CRspMakeSureFriend()
	{
	}

	public void Init()
	{
        
	}

    private ComDef.E_MSG_ID m_MSG_ID;
    private ComDef.E_EntityFE m_EntityFE;

	public short GetMsgType()
	{
        return Convert.ToInt16(ComDef.E_MSG_TYPE.Request);
	}

	public int GetMsgID()
	{
        return Convert.ToInt32(ComDef.E_MSG_ID.MSG_ID_CS_MAKE_SURE_FRIEND);
	}

	public byte GetDstFE()
	{
		return Convert.ToByte(ComDef.E_EntityFE.FE_FRIEND_SERVER);
	}
    
	/// <summary>
	/// 动态设置消息字段
	/// </summary>
	/// <param name="iMsgID"></param>
	public void SetMsgID(int mMSG_ID)
	{
        
	}

    /// <summary>
	/// 动态设置消息字段
	/// </summary>
	/// <param name="iMsgID"></param>
	public void SetDstFE(int mEntityFE)
	{
        
	}
	    
	/// <summary>
	/// The size is 28 fixed bytes plus the nickname and signature lengths held in m_ReqUserInfo, so
	/// it only means something once those length fields are set, usually by Decode. Example: a
	/// nickname of 6 and a signature of 10 give 28 + 6 + 10 = 44.
	/// </summary>
	public int GetLength()
	{

		int size = 0;
		size += sizeof(int);		// m_ReqUserInfo.m_unUIN
		size += sizeof(int);		// m_ReqUserInfo.m_unExperience
		size += sizeof(long);		// m_ReqUserInfo.m_unWalletMoney
		size += sizeof(byte);		// m_ReqUserInfo.m_ucSex
		size += sizeof(byte);		// m_ReqUserInfo.m_ucImageNo
		size += sizeof(byte);		// m_ReqUserInfo.m_ucNickLen
		size += sizeof(byte)*this.m_ReqUserInfo.m_ucNickLen;
		size += sizeof(byte);		// m_ReqUserInfo.m_ucSignatureLen
		size += sizeof(byte)*this.m_ReqUserInfo.m_ucSignatureLen;
		size += sizeof(int);		// m_ReqUserInfo.m_unVIPLevel
		size += sizeof(byte);		// m_ReqUserInfo.m_ucCertificateCellPhone
		size += sizeof(byte);		// m_ReqUserInfo.m_ucCertificate
		size += sizeof(byte);		// m_ReqUserInfo.m_ucOnlineStatus

		return size;	
	}
    
	public int Encode(byte[] szBuffer, int iStartLength)
	{
		if((szBuffer == null) || (iStartLength < 0) || (iStartLength > szBuffer.Length)) 
		{ 
			return -1;
		}

		return iStartLength;	
	}
			
	public int Decode(byte[] szBuffer, int iStartLength)
	{
		// The guard checks only the start offset. A buffer too short for the fields that follow
		// makes BitConverter or Array.Copy throw instead of returning -1.
		if((szBuffer == null) || (iStartLength < 0) || (iStartLength > szBuffer.Length)) 
		{ 
			return -1;
		}

		// Fields are filled into a fresh record that is assigned only at the end, so if a read
		// throws partway the previous m_ReqUserInfo is left as it was.
		TUserInfo temp_m_ReqUserInfo = new TUserInfo();
		temp_m_ReqUserInfo.m_unUIN = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
		iStartLength+=sizeof(int);
		temp_m_ReqUserInfo.m_unExperience = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
		iStartLength+=sizeof(int);
		temp_m_ReqUserInfo.m_unWalletMoney = IPAddress.NetworkToHostOrder(BitConverter.ToInt64(szBuffer, iStartLength));
		iStartLength+=sizeof(long);
		temp_m_ReqUserInfo.m_ucSex = szBuffer[iStartLength];
		iStartLength+=sizeof(byte);
		temp_m_ReqUserInfo.m_ucImageNo = szBuffer[iStartLength];
		iStartLength+=sizeof(byte);
		temp_m_ReqUserInfo.m_ucNickLen = szBuffer[iStartLength];
		iStartLength+=sizeof(byte);
        // Each string is a one-byte length followed by that many bytes, so nicknames and
        // signatures hold at most 255 bytes. A zero length gives an empty array, and the offset
        // then moves only past the length byte.
        byte[] tm_szNickName = new byte[temp_m_ReqUserInfo.m_ucNickLen];
        Array.Copy(szBuffer, iStartLength, tm_szNickName, 0, temp_m_ReqUserInfo.m_ucNickLen);
		temp_m_ReqUserInfo.m_szNickName = CommonManager.ByteArrayToString(tm_szNickName);
		iStartLength+=sizeof(byte)*temp_m_ReqUserInfo.m_ucNickLen;
		temp_m_ReqUserInfo.m_ucSignatureLen = szBuffer[iStartLength];
		iStartLength+=sizeof(byte);
        byte[] tm_szSignature = new byte[temp_m_ReqUserInfo.m_ucSignatureLen];
        Array.Copy(szBuffer, iStartLength, tm_szSignature, 0, temp_m_ReqUserInfo.m_ucSignatureLen);
		temp_m_ReqUserInfo.m_szSignature = CommonManager.ByteArrayToString(tm_szSignature);
		iStartLength+=sizeof(byte)*temp_m_ReqUserInfo.m_ucSignatureLen;
		temp_m_ReqUserInfo.m_unVIPLevel = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
		iStartLength+=sizeof(int);
		temp_m_ReqUserInfo.m_ucCertificateCellPhone = szBuffer[iStartLength];
		iStartLength+=sizeof(byte);
		temp_m_ReqUserInfo.m_ucCertificate = szBuffer[iStartLength];
		iStartLength+=sizeof(byte);
		temp_m_ReqUserInfo.m_ucOnlineStatus = szBuffer[iStartLength];
		iStartLength+=sizeof(byte);
		m_ReqUserInfo = temp_m_ReqUserInfo;

		// Returns the offset just past the online-status byte, so the caller can continue decoding
		// whatever follows in the buffer.
		return iStartLength;
	}

	public void Print()
	{
	}
	#endregion
}
