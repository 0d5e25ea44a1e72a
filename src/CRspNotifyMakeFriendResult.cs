/*
 * Decodes a friend-request outcome notification: a 16-bit result code, a one-byte role, then the
 * other party's user record. GetLength sizes this layout from the current field values, and Decode
 * reads it from a byte buffer. Decode converts multi-byte integers from big-endian with
 * IPAddress.NetworkToHostOrder. The user record is laid out exactly as in the friend-request
 * message, so a change to that record format has to be made in both places.
 */
using System;
using System.Net;

public class CRspNotifyMakeFriendResult : IMsgPara
{
    /// <summary>
    /// 好友请求返回值(请参看服务器返回来的资料.....0表示操作成功,其他表明出错，非0值请参看《端友服务器技术规范.doc?
    /// </summary>
    public short m_sResultId;
    /// <summary>
    /// 你在回话中的角色
    /// </summary>
    public byte m_ucYourRole;
    /// <summary>
    /// 好友信息(表明你的好友信息)
    /// </summary>
    public TUserInfo m_stOppositeUserInfo;
    
	#region IMsgPara 成员
    public CRspNotifyMakeFriendResult()
	{
	}

	/// <summary>
	/// 工厂方法
	/// </summary>
	/// <returns></returns>
	public static CRspNotifyMakeFriendResult CreateNew()
	{
		CRspNotifyMakeFriendResult oMsg = new CRspNotifyMakeFriendResult();
		oMsg.Init();
		return oMsg;
	}
	
	~CRspNotifyMakeFriendResult()
	{
	}

	public void Init()
	{

	}

	public short GetMsgType()
	{
        return Convert.ToInt16(ComDef.E_MSG_TYPE.Notify);
	}

	public int GetMsgID()
	{
        return Convert.ToInt32(ComDef.E_MSG_ID.MSG_ID_CS_MAKE_FRIEND_NOTIFY);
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
	/// The size is three header bytes plus the 28 fixed bytes of the user record, plus the nickname
	/// and signature lengths. Example: a nickname of 4 and a signature of 0 give 3 + 28 + 4 + 0 =
	/// 35. The lengths come from m_stOppositeUserInfo, so call this after Decode or after setting
	/// them.
	/// </summary>
	public int GetLength()
	{

		int size = 0;
		size += sizeof(short);		// m_sResultId
		size += sizeof(byte);		// m_ucYourRole
		size += sizeof(int);		// m_stOppositeUserInfo.m_unUIN
		size += sizeof(int);		// m_stOppositeUserInfo.m_unExperience
		size += sizeof(long);		// m_stOppositeUserInfo.m_unWalletMoney
		size += sizeof(byte);		// m_stOppositeUserInfo.m_ucSex
		size += sizeof(byte);		// m_stOppositeUserInfo.m_ucImageNo
		size += sizeof(byte);		// m_stOppositeUserInfo.m_ucNickLen
		size += sizeof(byte)*this.m_stOppositeUserInfo.m_ucNickLen;
		size += sizeof(byte);		// m_stOppositeUserInfo.m_ucSignatureLen
		size += sizeof(byte)*this.m_stOppositeUserInfo.m_ucSignatureLen;
		size += sizeof(int);		// m_stOppositeUserInfo.m_unVIPLevel
		size += sizeof(byte);		// m_stOppositeUserInfo.m_ucCertificateCellPhone
		size += sizeof(byte);		// m_stOppositeUserInfo.m_ucCertificate
		size += sizeof(byte);		// m_stOppositeUserInfo.m_ucOnlineStatus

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
		// Only the starting offset is validated. Reading past the end of a short buffer throws
		// from BitConverter or Array.Copy rather than returning -1.
		if((szBuffer == null) || (iStartLength < 0) || (iStartLength > szBuffer.Length)) 
		{ 
			return -1;
		}

		// m_sResultId and m_ucYourRole are stored directly, so they have already changed if a
		// later read in this method throws. The user record, by contrast, is replaced only at the
		// end.
		m_sResultId = IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
		iStartLength+=sizeof(short);
		m_ucYourRole = szBuffer[iStartLength];
		iStartLength+=sizeof(byte);

		TUserInfo temp_m_stOppositeUserInfo = new TUserInfo();
		temp_m_stOppositeUserInfo.m_unUIN = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
		iStartLength+=sizeof(int);
		temp_m_stOppositeUserInfo.m_unExperience = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
		iStartLength+=sizeof(int);
		temp_m_stOppositeUserInfo.m_unWalletMoney = IPAddress.NetworkToHostOrder(BitConverter.ToInt64(szBuffer, iStartLength));
		iStartLength+=sizeof(long);
		temp_m_stOppositeUserInfo.m_ucSex = szBuffer[iStartLength];
		iStartLength+=sizeof(byte);
		temp_m_stOppositeUserInfo.m_ucImageNo = szBuffer[iStartLength];
		iStartLength+=sizeof(byte);
		temp_m_stOppositeUserInfo.m_ucNickLen = szBuffer[iStartLength];
		iStartLength+=sizeof(byte);
        // The nickname and the signature each take a one-byte length prefix followed by that many
        // raw bytes, which CommonManager.ByteArrayToString turns into a string. The offset moves
        // by exactly the prefix value, so the next field lines up.
        byte[] tm_szNickName = new byte[temp_m_stOppositeUserInfo.m_ucNickLen];
        Array.Copy(szBuffer, iStartLength, tm_szNickName, 0, temp_m_stOppositeUserInfo.m_ucNickLen);
		temp_m_stOppositeUserInfo.m_szNickName = CommonManager.ByteArrayToString(tm_szNickName);
		iStartLength+=sizeof(byte)*temp_m_stOppositeUserInfo.m_ucNickLen;
		temp_m_stOppositeUserInfo.m_ucSignatureLen = szBuffer[iStartLength];
		iStartLength+=sizeof(byte);
        byte[] tm_szSignature = new byte[temp_m_stOppositeUserInfo.m_ucSignatureLen];
        Array.Copy(szBuffer, iStartLength, tm_szSignature, 0, temp_m_stOppositeUserInfo.m_ucSignatureLen);
		temp_m_stOppositeUserInfo.m_szSignature = CommonManager.ByteArrayToString(tm_szSignature);
		iStartLength+=sizeof(byte)*temp_m_stOppositeUserInfo.m_ucSignatureLen;
		temp_m_stOppositeUserInfo.m_unVIPLevel = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
		iStartLength+=sizeof(int);
		temp_m_stOppositeUserInfo.m_ucCertificateCellPhone = szBuffer[iStartLength];
		iStartLength+=sizeof(byte);
		temp_m_stOppositeUserInfo.m_ucCertificate = szBuffer[iStartLength];
		iStartLength+=sizeof(byte);
		temp_m_stOppositeUserInfo.m_ucOnlineStatus = szBuffer[iStartLength];
		iStartLength+=sizeof(byte);
		m_stOppositeUserInfo = temp_m_stOppositeUserInfo;

		// Returns the offset after the online-status byte. With the 35-byte example above and a
		// start of 10, it is 45.
		return iStartLength;
	}

	public void Print()
	{
	}

	#endregion
}
