/*
 * Decodes the reply to an open-login request into a flat set of account, wallet, transfer-limit
 * and reconnect fields. Every field has a fixed size, so GetLength always returns 356 bytes and a
 * successful Decode always advances the offset by exactly that much. Integers arrive big-endian
 * and are converted with IPAddress.NetworkToHostOrder. The byte-array fields are copied raw
 * without any string conversion. The wire order is the one used in GetLength and Decode, not the
 * order in which the fields are declared, so both methods must be edited together when the layout
 * changes.
 */
using System;
using System.Net;

public class CRspOpenLoginMsgPara : IMsgPara
{
    /// <summary>
    /// 返回的结果
    /// </summary>
    public short m_sResultID;
    /// <summary>
    /// uin 号
    /// </summary>
    public int m_unUin;
    /// <summary>
    /// 经验值
    /// </summary>
    public int m_unExperience;
    /// <summary>
    /// 钱包余额
    /// </summary>
    public long m_unWalletMoney;
    /// <summary>
    /// 银行余额
    /// </summary>
    public long m_unBankMoney;
    /// <summary>
    /// 元宝数
    /// </summary>
    public long m_unYuanbao;
    /// <summary>
    /// 奖券数
    /// </summary>
    public int m_unJiangquan;
    /// <summary>
    /// 性别
    /// </summary>
    public byte m_ucSex;
    /// <summary>
    /// 头像号
    /// </summary>
    public int m_ucImageNo;
    /// <summary>
    /// 个性签名
    /// </summary>
    public byte[] m_szSignature = new byte[128];
    /// <summary>
    /// 昵称
    /// </summary>
    [MyType(64)]
    public byte[] m_szNickName = new byte[64];
    /// <summary>
    /// 帐号名
    /// </summary>
    public byte[] m_szAccountName = new byte[64];
    /// <summary>
    /// 绑定标志(0-未绑定 1-已绑定)
    /// </summary>
    public byte m_ucBindFlag;
    /// <summary>
    /// VIP 级别
    /// </summary>
    public int m_unVIPLevel;
    /// <summary>
    /// 用户类型标志
    /// </summary>
    public int m_unUserType;
    /// <summary>
    /// 手机验证标志(0-未验证 1-已验证)
    /// </summary>
    public byte m_ucCertificateCellPhone;
    /// <summary>
    /// 实名认证标志(0-未验证 1-已验证)
    /// </summary>
    public byte m_ucCertificate;
    /// <summary>
    /// 所属区域 ID 大区
    /// </summary>
    public ushort m_usAreaID;
    /// <summary>
    /// 所属渠道 ID 小区
    /// </summary>
    public ushort m_usAgentID;
    /// <summary>
    /// 转账功能开启标志(0-未开启 1-已开启, 2-强制开启,3-强制关闭)
    /// </summary>
    public int m_unTransFlag;
    /// <summary>
    /// 每笔转账最低允许额度
    /// </summary>
    public int m_unTransMin;
    /// <summary>
    /// 每笔转账最大允许额度
    /// </summary>
    public int m_unTransMax;
    /// <summary>
    /// 转账手续费率(一万分之N)
    /// </summary>
    public int m_unTransTax;
    /// <summary>
    /// 银行密码已设置标志(0-未设置 1-已设置)
    /// </summary>
    public byte m_ucSetBankPasswordFlag;
    /// <summary>
    /// 充值功能开启发标志(0-未开启 1-开启)
    /// </summary>
    public byte m_ucRechargeFlag;
    /// <summary>
    /// 用户断线有效游戏ID
    /// </summary>
    public ushort m_usGameID;
    /// <summary>
    /// 用户断线有效房间ID
    /// </summary>
    public ushort m_usRoomID;
    /// <summary>
    /// 用户断线有效桌ID
    /// </summary>
    public ushort m_usDeskIndex;
    /// <summary>
    /// 用户断线有效桌位ID
    /// </summary>
    public byte m_usDeskStation;
    /// <summary>
    /// 保进长度，初始化为0 
    /// </summary>
    public int m_unReserveLength;
    
	#region IMsgPara 成员
    public CRspOpenLoginMsgPara()
	{
	}

	/// <summary>
	/// 工厂方法
	/// </summary>
	/// <returns></returns>
	public static CRspOpenLoginMsgPara CreateNew()
	{
		CRspOpenLoginMsgPara oMsg = new CRspOpenLoginMsgPara();
		oMsg.Init();
		return oMsg;
	}
	
	~CRspOpenLoginMsgPara()
	{
	}

	public void Init()
	{

	}

	public short GetMsgType()
	{
        return Convert.ToInt16(ComDef.E_MSG_TYPE.Response);
	}

	public int GetMsgID()
	{
        return Convert.ToInt32(ComDef.E_MSG_ID.MSG_ID_CS_OPEN_LOGIN);
	}

	public byte GetDstFE()
	{
		return Convert.ToByte(ComDef.E_EntityFE.FE_OPENLOGIN_SERVER);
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
    /// 用户标志需要验证(0-用户验证失败 1-需要登录验证 2-强制不需要验证)
    /// </summary>
    [MyType(16)]
    public byte[] m_szLoginState = new byte[16];			// m_szLoginState

	public int GetLength()
	{

		// The sum traced out: 2 + 4 + 16 + 4 + 3×8 + 4 + 1 + 1 + 128 + 64 + 64 + 1 + 4 + 4 + 1 + 1
		// + 2 + 2 + 4×4 + 1 + 1 + 3×2 + 1 + 4 = 356. m_ucImageNo is an int field but counts as one
		// byte here, because it travels as a single byte.
		int size = 0;
		size += sizeof(short);		// m_sResultID
		size += sizeof(int);		// m_unUin
		size += 16;		// m_szLoginState
		size += sizeof(int);		// m_unExperience
		size += sizeof(long);		// m_unWalletMoney
		size += sizeof(long);		// m_unBankMoney
		size += sizeof(long);		// m_unYuanbao
		size += sizeof(int);		// m_unJiangquan
		size += sizeof(byte);		// m_ucSex
		size += sizeof(byte);		// m_ucImageNo
		size += 128;		// m_szSignature
		size += 64;		// m_szNickName
		size += 64;		// m_szAccountName
		size += sizeof(byte);		// m_ucBindFlag
		size += sizeof(int);		// m_unVIPLevel
		size += sizeof(int);		// m_unUserType
		size += sizeof(byte);		// m_ucCertificateCellPhone
		size += sizeof(byte);		// m_ucCertificate
		size += sizeof(ushort);		// m_usAreaID
		size += sizeof(ushort);		// m_usAgentID
		size += sizeof(int);		// m_unTransFlag
		size += sizeof(int);		// m_unTransMin
		size += sizeof(int);		// m_unTransMax
		size += sizeof(int);		// m_unTransTax
		size += sizeof(byte);		// m_ucSetBankPasswordFlag
		size += sizeof(byte);		// m_ucRechargeFlag
		size += sizeof(ushort);		// m_usGameID
		size += sizeof(ushort);		// m_usRoomID
		size += sizeof(ushort);		// m_usDeskIndex
		size += sizeof(byte);		// m_usDeskStation
		size += sizeof(int);		// m_unReserveLength

		return size;	
	}
    
	public int Encode(byte[] szBuffer, int iStartLength)
	{
		return -1;	
	}
			
	public int Decode(byte[] szBuffer, int iStartLength)
	{
		// Only the start offset is checked. A buffer with fewer than 356 bytes after that offset
		// makes a read throw, and the fields decoded so far are already overwritten.
		if((szBuffer == null) || (iStartLength < 0) || (iStartLength > szBuffer.Length)) 
		{ 
			return -1;
		}

		m_sResultID = IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
		iStartLength+=sizeof(short);
		m_unUin = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
		iStartLength+=sizeof(int);
        // The login state is a 16-byte block between the UIN and the experience value. It is
        // copied into the existing array, so any code holding a reference to m_szLoginState sees
        // the new bytes.
        Array.Copy(szBuffer, iStartLength, m_szLoginState, 0, 16);
		iStartLength+=16;
		m_unExperience = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
		iStartLength+=sizeof(int);
		m_unWalletMoney = IPAddress.NetworkToHostOrder(BitConverter.ToInt64(szBuffer, iStartLength));
		iStartLength+=sizeof(long);
		m_unBankMoney = IPAddress.NetworkToHostOrder(BitConverter.ToInt64(szBuffer, iStartLength));
		iStartLength+=sizeof(long);
		m_unYuanbao = IPAddress.NetworkToHostOrder(BitConverter.ToInt64(szBuffer, iStartLength));
		iStartLength+=sizeof(long);
		m_unJiangquan = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
		iStartLength+=sizeof(int);
		m_ucSex = szBuffer[iStartLength];
		iStartLength+=sizeof(byte);
		// A single byte is widened into the int field, so the image number is limited to 0–255 on
		// the wire.
		m_ucImageNo = szBuffer[iStartLength];
		iStartLength+=sizeof(byte);
        // The signature, nickname and account name are fixed blocks of 128, 64 and 64 bytes,
        // copied in place into the arrays allocated at construction. Short text keeps whatever
        // padding bytes the sender wrote.
        Array.Copy(szBuffer, iStartLength, m_szSignature, 0, 128);
		iStartLength+=128;
        Array.Copy(szBuffer, iStartLength, m_szNickName, 0, 64);
		iStartLength+=64;
        Array.Copy(szBuffer, iStartLength, m_szAccountName, 0, 64);
		iStartLength+=64;
		m_ucBindFlag = szBuffer[iStartLength];
		iStartLength+=sizeof(byte);
		m_unVIPLevel = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
		iStartLength+=sizeof(int);
		m_unUserType = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
		iStartLength+=sizeof(int);
		m_ucCertificateCellPhone = szBuffer[iStartLength];
		iStartLength+=sizeof(byte);
		m_ucCertificate = szBuffer[iStartLength];
		iStartLength+=sizeof(byte);
		// Unsigned 16-bit fields are read as short and then cast, which keeps the bit pattern.
		// Wire bytes FF FF give -1, which becomes 65535.
		m_usAreaID = (ushort)IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
		iStartLength+=sizeof(ushort);
		m_usAgentID = (ushort)IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
		iStartLength+=sizeof(ushort);
		m_unTransFlag = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
		iStartLength+=sizeof(int);
		m_unTransMin = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
		iStartLength+=sizeof(int);
		m_unTransMax = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
		iStartLength+=sizeof(int);
		m_unTransTax = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
		iStartLength+=sizeof(int);
		m_ucSetBankPasswordFlag = szBuffer[iStartLength];
		iStartLength+=sizeof(byte);
		m_ucRechargeFlag = szBuffer[iStartLength];
		iStartLength+=sizeof(byte);
		m_usGameID = (ushort)IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
		iStartLength+=sizeof(ushort);
		m_usRoomID = (ushort)IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
		iStartLength+=sizeof(ushort);
		m_usDeskIndex = (ushort)IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
		iStartLength+=sizeof(ushort);
		// The desk station is one byte here, unlike the two-byte station in the room enter and
		// leave messages.
		m_usDeskStation = szBuffer[iStartLength];
		iStartLength+=sizeof(byte);
		// The reserve length is read, but no bytes after it are consumed, so the returned offset
		// ends right after this field.
		m_unReserveLength = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
		iStartLength+=sizeof(int);

		// Returns iStartLength + 356 on success.
		return iStartLength;
	}

	public void Print()
	{
	}
	#endregion
}
