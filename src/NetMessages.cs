/*
 * Serializes a set of IMsgPara message parameter classes to and from big-endian byte buffers. Each
 * class reports a request or response type, a message ID and a destination entity, and gives its
 * wire size through GetLength. Encode and Decode start at a caller-supplied offset and return the
 * offset just past their last byte, or -1 for a null buffer or an out-of-range offset, so calls
 * can be chained across one buffer. Encode writes fields only in the password-change request and
 * the add-friend response, while the response classes fill their public fields through Decode. The
 * friend-delete and daily-lottery lengths depend on count fields that Decode sets.
 */
using System;
using System.Net;

/// <summary>
/// Request that lays out four fixed fields, 132 bytes in all: login name at offset 0, old password
/// at 64, new password at 96, and the 4-byte check time at 128.
/// </summary>
public class CReqUserChangeAccountPassword : IMsgPara {
	public int m_unCheckTime;
	/// <summary>
	/// Encode copies each array at its full length but advances by the constants 64 and 32, so the
	/// array lengths must stay 64, 32 and 32 for later fields to land where GetLength and the
	/// receiver expect them.
	/// </summary>
	public byte[] m_szLoginName = new byte[64];
	public byte[] m_szOldLoginPassword = new byte[32];
	public byte[] m_szNewLoginPassword = new byte[32];
	
	/// <summary>
	/// Init has no body, so CreateNew returns the same object a plain constructor call would give.
	/// </summary>
	public static CReqUserChangeAccountPassword CreateNew() {
		CReqUserChangeAccountPassword Item = new CReqUserChangeAccountPassword ();
		Item.Init ();
		return Item;
	}
	
	~CReqUserChangeAccountPassword(){
		
	}
		
	public void Init () {
	}
	
	public short GetMsgType ()
	{
		// Convert goes through the enum's underlying value and would throw OverflowException if
		// that value did not fit in a short.
		return Convert.ToInt16 (ComDef.E_MSG_TYPE.Request);
	}
	
	public int GetMsgID ()
	{
		return Convert.ToInt32 (ComDef.E_MSG_ID.MSG_ID_CS_USER_CHANGE_ACCOUNT_PASSWD);
	}
	
	public byte GetDstFE ()
	{
		return Convert.ToByte (ComDef.E_EntityFE.FE_OPENLOGIN_SERVER);
	}
	
	/// <summary>
	/// The body is empty, so the ID and destination always come from the fixed values in GetMsgID
	/// and GetDstFE.
	/// </summary>
	public void SetMsgID(int mMSG_ID){
		
	}
	
	public void SetDstFE(int mEntityFE){
		
	}
	
	/// <summary>
	/// 64 + 32 + 32 + 4 = 132, the exact number of bytes Encode writes, so this is the size to
	/// reserve past the start offset.
	/// </summary>
	public int GetLength ()
	{
		int iLength = 0;
		
		iLength += 64;
		iLength += 32;
		iLength += 32;
		iLength += 4;
		
		return iLength;
	}
	
	public int Encode (byte[]szBuffer, int iStartLength){
		
		// Any offset up to szBuffer.Length passes this check, so a buffer without 132 free bytes
		// makes Array.Copy or CopyTo throw instead of returning -1.
		if(szBuffer == null || iStartLength < 0 || iStartLength > szBuffer.Length) {
			return -1;
		}
				
		Array.Copy(m_szLoginName, 0, szBuffer, iStartLength, m_szLoginName.Length);
		iStartLength += 64;
		
		Array.Copy(m_szOldLoginPassword, 0, szBuffer, iStartLength, m_szOldLoginPassword.Length);
		iStartLength += 32;
		
		Array.Copy(m_szNewLoginPassword, 0, szBuffer, iStartLength, m_szNewLoginPassword.Length);
		iStartLength += 32;
		
		// On a little-endian host, HostToNetworkOrder reverses the bytes, so a check time of 1
		// goes out as 00 00 00 01, with the most significant byte first.
		byte[] szBytes = BitConverter.GetBytes(System.Net.IPAddress.HostToNetworkOrder(m_unCheckTime));
		szBytes.CopyTo(szBuffer, iStartLength);
		iStartLength += 4;
				
		// With a start offset of 10, the fields fill bytes 10 through 141, and 142 is returned for
		// the next writer.
		return iStartLength;	
	}
	
	public int Decode (byte[]szBuffer, int iStartLength){
		return -1;
	}
	
	public void Print ()
	{
	}	
}
	

/// <summary>
/// Add-friend response of 7 bytes: a 2-byte result, a 4-byte destination UIN and a 1-byte type, in
/// that order for both Encode and Decode.
/// </summary>
public class CRspAddFriendMsgPara : IMsgPara {

	public short				m_sResultId;
	public int					m_unDstUIN;
	public byte					m_ucType;

	private ComDef.E_MSG_ID				m_MSG_ID;
	private ComDef.E_EntityFE			m_EntityFE;

	public static CRspAddFriendMsgPara CreateNew() {
		CRspAddFriendMsgPara Item = new CRspAddFriendMsgPara();
		Item.Init();	
		return Item;
	}
	
	~CRspAddFriendMsgPara(){
		
	}
		
	public void Init () {
	}
	
	public short GetMsgType ()
	{
		return Convert.ToInt16 (ComDef.E_MSG_TYPE.Response);
	}
	
	public int GetMsgID ()
	{
		return Convert.ToInt32 (ComDef.E_MSG_ID.MSG_ID_CS_MAKE_FRIEND);
	}
	
	public byte GetDstFE ()
	{
		return Convert.ToByte (ComDef.E_EntityFE.FE_FRIEND_SERVER);
	}
	
	public void SetMsgID(int mMSG_ID){
	}
	
	public void SetDstFE(int mEntityFE){
	}
	
	public int GetLength ()
	{
		int iLength = 0;
		
		iLength += 2;
		iLength += 4;
		
		iLength += 1;
		
		return iLength;
	}

	public int Encode (byte[]szBuffer, int iStartLength){
		
		if(szBuffer == null || iStartLength < 0 || iStartLength > szBuffer.Length) {
			return -1;
		}
		
		// The short overload of HostToNetworkOrder yields 2 bytes, so a result of 1 is written as
		// 00 01 at iStartLength and iStartLength + 1.
		byte [] szBytes = BitConverter.GetBytes(System.Net.IPAddress.HostToNetworkOrder(m_sResultId));
		szBytes.CopyTo(szBuffer, iStartLength); 
		iStartLength += 2;
		
		szBytes = BitConverter.GetBytes(System.Net.IPAddress.HostToNetworkOrder(m_unDstUIN));
		szBytes.CopyTo(szBuffer, iStartLength); 
		iStartLength += 4;
		// A single byte has no byte order, so the type is stored directly at offset 6 from the
		// start.
		szBuffer[iStartLength] = m_ucType;
		iStartLength += 1;
		
		return iStartLength;	
	}
	
	public int Decode (byte[]szBuffer, int iStartLength){
		
		if(szBuffer == null || iStartLength < 0 || iStartLength > szBuffer.Length) {
			return -1;
		}
		
		// Decode reads in the same order Encode writes, so encoding and then decoding at the same
		// offset restores all three fields; BitConverter throws if fewer than 2 bytes remain at
		// the offset.
		m_sResultId = System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
		iStartLength += 2;
		
		m_unDstUIN = System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
		iStartLength += 4;
		m_ucType = szBuffer[iStartLength];
		iStartLength += 1;
		
		return iStartLength;

	}
	
	public void Print ()
	{
	}	
}	
	
/// <summary>
/// Response carrying only a 2-byte result code, which Decode reads from the start offset.
/// </summary>
public class CRspAutoUserSetAccountInfo : IMsgPara {
	
	public short				m_sResultId;
		
	public static CRspAutoUserSetAccountInfo CreateNew() {
		CRspAutoUserSetAccountInfo Item = new CRspAutoUserSetAccountInfo ();
		Item.Init ();
		return Item;
	}
	
	~CRspAutoUserSetAccountInfo(){
		
	}
		
	public void Init () {
	}
	
	public short GetMsgType ()
	{
		return Convert.ToInt16 (ComDef.E_MSG_TYPE.Response);
	}
	
	public int GetMsgID ()
	{
		return Convert.ToInt32 (ComDef.E_MSG_ID.MSG_ID_CS_AUTO_USER_SET_USERNAME_PASSWD);
	}
	
	public byte GetDstFE ()
	{
		return Convert.ToByte (ComDef.E_EntityFE.FE_OPENLOGIN_SERVER);
	}
	
	public void SetMsgID(int mMSG_ID){
		
	}
	
	public void SetDstFE(int mEntityFE){
		
	}
	
	public int GetLength ()
	{
		int iLength = 0;
		
		iLength += 2;
		
		return iLength;
	}

	public int Encode (byte[]szBuffer, int iStartLength){
		
		if(szBuffer == null || iStartLength < 0 || iStartLength > szBuffer.Length) {
			return -1;
		}
		
		// No bytes are written on either path, and -1 is returned whether or not the arguments
		// pass the check.
		return -1;	
	}
	
	public int Decode (byte[]szBuffer, int iStartLength){
		
		if(szBuffer == null || iStartLength < 0 || iStartLength > szBuffer.Length) {
			return -1;
		}						

		// From offset 0, the result occupies bytes 0 and 1, and 2 is returned.
		m_sResultId = System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
		iStartLength += 2;
		
		return iStartLength;

	}
	
	public void Print ()
	{
	}	
}	

/// <summary>
/// Payment-check response of 34 bytes: size 4, result 2, UIN 4, then three 8-byte balances.
/// </summary>
public class CRspCheckPaymentMsgPara : IMsgPara {
		
	public int m_unSize;
	public short m_sResult;
	public int m_unUin;
	public Int64 m_un64BankBalance;
	public Int64 m_un64TreasureBalance;
	public Int64 m_un64CoinBalance;
	
	public static CRspCheckPaymentMsgPara CreateNew() {
		CRspCheckPaymentMsgPara Item = new CRspCheckPaymentMsgPara();
		Item.Init();	
		return Item;
	}
	
	~CRspCheckPaymentMsgPara(){
		
	}
		
	public void Init () {
	}
	
	public short GetMsgType()
	{
		return Convert.ToInt16 (ComDef.E_MSG_TYPE.Response);
	}
	
	public int GetMsgID ()
	{
		return (int)ComDef.E_MSG_ID.MSG_ID_SAVE_MONEY;
	}
	
	public byte GetDstFE ()
	{
		return Convert.ToByte (ComDef.E_EntityFE.FE_MARKETSVR);
	}
	
	public void SetMsgID(int mMSG_ID){
		
	}
	
	public void SetDstFE(int mEntityFE){
		
	}
	
	public int GetLength ()
	{
		int iLength = 0;
		
		iLength += 4;
		iLength += 2;
		iLength += 4;
		iLength += 8;
		iLength += 8;
		iLength += 8;
		
		return iLength;
	}
		
	public int Encode (byte[]szBuffer, int iStartLength){
		
		return -1;	
	}
	
	public int Decode (byte[]szBuffer, int iStartLength){
		
		if(szBuffer == null || iStartLength < 0 || iStartLength > szBuffer.Length) {
		return -1;
		}
		// Fields that were read before a BitConverter exception keep their new values, so a failed
		// Decode can leave the object partly updated.
		m_unSize = System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
		iStartLength += 4;
		m_sResult = System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
		iStartLength += 2;
		m_unUin = System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
		iStartLength += 4;
		
		// The balances start at offset 10 from the start, at 10, 18 and 26, and Decode returns
		// start + 34.
		m_un64BankBalance = System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt64(szBuffer, iStartLength));
		iStartLength += 8;
		m_un64TreasureBalance = System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt64(szBuffer, iStartLength));
		iStartLength += 8;
		m_un64CoinBalance = System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt64(szBuffer, iStartLength));
		iStartLength += 8;
		
		return iStartLength;
	}
	
	public void Print ()
	{
	}	
}


/// <summary>
/// Response of 16 bytes: result, playing flag, a 4-byte UIN, then game, room, desk index and desk
/// station at 2 bytes each.
/// </summary>
public class CRspCheckUserPlayingMsgPara : IMsgPara {
	
	public short m_sResult;
	public ushort m_usIsPlaying;
	public uint m_unUin;
	public ushort m_unGameID;
	public ushort m_unRoomID;
	public ushort m_unDeskIndex;
	public ushort m_usDeskStation;

	
	public static CRspCheckUserPlayingMsgPara CreateNew() {
		CRspCheckUserPlayingMsgPara Item = new CRspCheckUserPlayingMsgPara();
		Item.Init();	
		return Item;
	}
	
	~CRspCheckUserPlayingMsgPara(){
		
	}
	
	public void Init () {
	}
	
	public short GetMsgType ()
	{
		return Convert.ToInt16 (ComDef.E_MSG_TYPE.Response);
	}
	
	public int GetMsgID ()
	{
		return -1;
	}
	
	public byte GetDstFE ()
	{
		return 0;
	}
	
	public void SetMsgID(int mMSG_ID){
		
	}
	
	public void SetDstFE(int mEntityFE){
		
	}
	
	public int GetLength()
	{
		int iLength = 0;
		
		iLength += 2;
		iLength += 2;
		iLength += 4;
		iLength += 2;
		iLength += 2;
		iLength += 2;
		iLength += 2;
		
		return iLength;
	}
		
	public int Encode (byte[]szBuffer, int iStartLength){
		
		return -1;	
	}
	
	public int Decode (byte[]szBuffer, int iStartLength){
		
		if(szBuffer == null || iStartLength < 0 || iStartLength > szBuffer.Length) {
		return -1;
		}
		
		m_sResult = System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
		iStartLength += 2;
		
		// Unsigned fields are read as signed and then cast, which keeps the bits, so wire bytes FF
		// FF become -1 as a short and 65535 as a ushort.
		m_usIsPlaying = (ushort)System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
		iStartLength += 2;
		
		m_unUin = (uint)System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
		iStartLength += 4;
		
		m_unGameID = (ushort)System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
		iStartLength += 2;
		
		m_unRoomID = (ushort)System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
		iStartLength += 2;
		
		m_unDeskIndex = (ushort)System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
		iStartLength += 2;
		
		m_usDeskStation = (ushort)System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
		iStartLength += 2;
		
		return iStartLength;

	}
	
	public void Print ()
	{
	}	
}

// 查询每日抽奖的返回
public class CRspDailyCJMsgPara : IMsgPara
    {
		/// <summary>
		/// Decode reads a 14-byte header (result 2, lottery result 4, award id 4, award count 4)
		/// and then award-count records of 80 bytes each: id 4, type 4, amount 8 and a 64-byte
		/// description.
		/// </summary>
		public short m_sResultId;
        /// <summary>
        /// 抽奖的结果
        /// </summary>
        public Int32 m_iLotteryResult;

        /// <summary>
        /// 抽奖奖励的ID
        /// </summary>
        public Int32 m_iAwardId;

        /// <summary>
        /// 奖品的数量
        /// </summary>
        public Int32 m_iAwardCount;

        /// <summary>
        /// 抽中的档次所包含的奖品
        /// </summary>
        public  TAwardInfo[] m_AwardList;

       /// <summary>
       /// m_iLotteryResult is decoded as a plain Int32, so a cast is needed to compare it against
       /// these values.
       /// </summary>
       public enum LotteryResult
       {
           E_LOTTERY_RESULT_NO_AWARD = 0,/*没中*/
           E_LOTTERY_RESULT_AWARD = 1,/*中奖*/
           E_LOTTERY_RESULT_HAS_EVER_LOTTERIED = 2,/*当天曾经抽过*/
       }

        /// <summary>
        /// Decode creates one instance for each 80-byte record and fills every field of it.
        /// </summary>
        public class TAwardInfo
        {
            /// <summary>
            /// 奖品ID
            /// </summary>
            public Int32 m_iAwardId;

            /// <summary>
            /// 奖品类型
            /// </summary>
            public Int32 m_iAwardType;

            /// <summary>
            /// 金额或数量
            /// </summary>
            public Int64 m_un64Amount;

            /// <summary>
            /// 奖品描述
            /// </summary>
            public byte[] m_szAwardDesc = new byte[64];

            public TAwardInfo()
            {
            }

            public static int GetLength()
            {
                int length = 0;
                length += 4; //m_iAwardId
                length += 4; //m_iAwardType
                length += 4;
                length += 64;
                return length;
            }
        }


		public static CRspDailyCJMsgPara CreateNew() {
														CRspDailyCJMsgPara Item = new CRspDailyCJMsgPara();
														Item.Init();	
														return Item;
                                                        }

    ~CRspDailyCJMsgPara(){
    }

    public void Init(){}

    public short GetMsgType()
    {
        return Convert.ToInt16(ComDef.E_MSG_TYPE.Response);
    }

    public int GetMsgID ()
	{
		return Convert.ToInt32(ComDef.E_MSG_ID.MSG_ID_SS_USER_QUERY_AWARD_INFO);
	}
	
	public byte GetDstFE ()
	{
		return Convert.ToByte(ComDef.E_EntityFE.FE_USERDB);
	}
	
	public void SetMsgID(int mMSG_ID) {}
	
	public void SetDstFE(int mEntityFE) {}
	
	/// <summary>
	/// The result depends on m_iAwardCount, so it reflects only the count that Decode (or a caller)
	/// last stored.
	/// </summary>
	public int GetLength ()
	{
		int iLength = 0;
		
		iLength += 2; //m_sResultId
		
		iLength += 4; //m_iLotteryResult
        iLength += 4; //m_iAwardId
        iLength += 4; //m_iAwardCount
        iLength += 4 * m_iAwardCount;//m_AwardList

        iLength += TAwardInfo.GetLength() * m_iAwardCount;
		
		return iLength;
	}
    public int Encode(Byte[] szBuffer, Int32 iStartLength)
    {
        if (szBuffer != null && iStartLength >= 0 && iStartLength > szBuffer.Length)
        {
			
        }
        return -1; 
    }

    public int Decode(Byte[] szBuffer, Int32 iStartLength)
    {
        if (szBuffer == null || iStartLength < 0 || iStartLength > szBuffer.Length)
        {
            return -1;
        }

        m_sResultId = IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
        iStartLength += 2;
        m_iLotteryResult = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
        iStartLength += 4;

        m_iAwardId = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer,  iStartLength));
        iStartLength += 4;

        // The count comes from the wire and is checked below before anything is allocated from it.
        m_iAwardCount = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
        iStartLength += 4;

        // The id (4), type (4), amount (8) and description (64) make up one 80-byte record on the
        // wire.
        const int iAwardSize = 4 + 4 + 8 + 64;
        // Rejects negative counts and counts larger than the records left in the buffer; for a
        // 200-byte buffer read from offset 0, 186 bytes remain after the header, 186 / 80 = 2, so
        // a count of 3 returns -1.
        if (m_iAwardCount < 0 || m_iAwardCount > (szBuffer.Length - iStartLength) / iAwardSize)
        {
            return -1;
        }

        // An existing array at least m_iAwardCount long is kept, so slots past the count can still
        // hold entries from an earlier Decode; read only the first m_iAwardCount.
        if (m_AwardList == null || m_AwardList.Length < m_iAwardCount)
        {
            m_AwardList = new TAwardInfo[m_iAwardCount];
        }
        for (int i = 0; i < m_iAwardCount; i++)
        {
            // A fresh TAwardInfo is used for each record, so no description bytes carry over from
            // an earlier decode.
            m_AwardList[i] = new TAwardInfo();
            m_AwardList[i].m_iAwardId = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
            iStartLength += 4;

            m_AwardList[i].m_iAwardType = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
            iStartLength += 4;

            m_AwardList[i].m_un64Amount = IPAddress.NetworkToHostOrder(BitConverter.ToInt64(szBuffer, iStartLength));
            iStartLength += 8;
            // Only 63 bytes are copied, so the last byte of the fresh 64-byte array stays zero,
            // yet the offset still moves on by the full 64 to reach the next record.
            Array.Copy(szBuffer, iStartLength, m_AwardList[i].m_szAwardDesc, 0, m_AwardList[i].m_szAwardDesc.Length - 1);
            iStartLength += m_AwardList[i].m_szAwardDesc.Length;
        }
        return iStartLength;

    }

    public void Print() {}
}

//设置抽奖的返回
public class CRspDailyCJResultMsgPara : IMsgPara
{
    /// <summary>
    /// Response carrying only a 2-byte result code for the lottery draw.
    /// </summary>
    public short m_sResultId;

    public static CRspDailyCJResultMsgPara CreateNew()
    {
        CRspDailyCJResultMsgPara Item = new CRspDailyCJResultMsgPara(); Item.Init(); return Item;
    } 

    ~CRspDailyCJResultMsgPara()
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
        return Convert.ToInt32(ComDef.E_MSG_ID.MSG_ID_SS_USER_DO_LOTTERY);
    }

    public byte GetDstFE()
    {
        return Convert.ToByte(ComDef.E_EntityFE.FE_USERDB);
    }

    public void SetMsgID(int mMSG_ID) { }

    public void SetDstFE(int mEntityFE) { }

    public int GetLength()
    {
        int iLength = 0;

        iLength += 2;

        return iLength;
    }

    public int Encode(Byte[] szBuffer, Int32 iStartLength)
    {
        if (szBuffer != null && iStartLength >= 0 && iStartLength > szBuffer.Length)
        {

        }
        return -1;
    }

    public int Decode(Byte[] szBuffer, Int32 iStartLength)
    {
        if (szBuffer == null || iStartLength < 0 || iStartLength > szBuffer.Length)
        {
            return -1;
        }

        // From offset 0, the result sits in bytes 0 and 1, and 2 is returned.
        m_sResultId = IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
        iStartLength += 2;
        return iStartLength;
    }
    public void Print() { }
}

/// <summary>
/// Friend-delete response: a 2-byte result, a 4-byte count, then that many 4-byte UINs.
/// </summary>
public class CRspDeleteFriendMsgPara : IMsgPara {
	
	public short sResultId;
	public int 		m_unDstUINCount;
	public int 		[]m_DstUINLIst;
		
	public static CRspDeleteFriendMsgPara CreateNew() {
		CRspDeleteFriendMsgPara Item = new CRspDeleteFriendMsgPara();
		Item.Init();	
		return Item;
	}
	
	~CRspDeleteFriendMsgPara(){
		
	}
	
	public void Init () {
	}
	
	public short GetMsgType ()
	{
		return Convert.ToInt16 (ComDef.E_MSG_TYPE.Response);
	}
	
	public int GetMsgID ()
	{
		return Convert.ToInt32(ComDef.E_MSG_ID.MSG_ID_CS_DELETE_FRIENDS);
	}
	
	public byte GetDstFE ()
	{
		return Convert.ToByte (ComDef.E_EntityFE.FE_FRIEND_SERVER);
	}
	
	public void SetMsgID(int mMSG_ID){
		
	}
	
	public void SetDstFE(int mEntityFE){
		
	}
	
	/// <summary>
	/// The length follows the count; with 3 UINs it is 2 + 4 + 12 = 18.
	/// </summary>
	public int GetLength ()
	{
		int iLength = 0;
		
		iLength += 2;
		iLength += 4;
		iLength += m_unDstUINCount * 4;
						
		return iLength;
	}

	public int Encode (byte[]szBuffer, int iStartLength){
		
		if(szBuffer == null || iStartLength < 0 || iStartLength > szBuffer.Length) {
			return -1;
		}
				
		return iStartLength;
	}
	
	public int Decode (byte[]szBuffer, int iStartLength){
		
		if(szBuffer == null || iStartLength < 0 || iStartLength > szBuffer.Length) {
			return -1;
		}
		
		sResultId = System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
		iStartLength += 2;
		
		m_unDstUINCount = System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
		iStartLength += 4;
		
		// Checks the count against the bytes left after the header; for a 20-byte buffer read from
		// offset 0, 14 bytes remain, so up to 3 UINs pass and 4 returns -1, with the result and
		// count already overwritten.
		if(m_unDstUINCount < 0 || m_unDstUINCount > (szBuffer.Length - iStartLength) / 4) {
			return -1;
		}
		
		// A new array is allocated on each decode, so its length always equals the decoded count.
		m_DstUINLIst = new int[m_unDstUINCount];
		for(int i = 0; i < m_unDstUINCount; i++)
		{
			m_DstUINLIst[i] = System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer , iStartLength));
            iStartLength += 4;
		}
		
		return iStartLength;

	}
	
	public void Print ()
	{
	}	
}

/// <summary>
/// Response with the same 16-byte layout and decode order as the playing-check response: result,
/// flag, UIN, game, room, desk index and desk station.
/// </summary>
public class CRspEnterGameMsgPara : IMsgPara {
	
	public short m_sResult;
	public ushort m_sFlag;
	public uint m_unUin;
	public ushort m_usGameID;
	public ushort m_usRoomID;
	public ushort m_usDeskIndex;
	public ushort m_usDeskStation;
	
	public static CRspEnterGameMsgPara CreateNew() {
		CRspEnterGameMsgPara Item = new CRspEnterGameMsgPara();
		Item.Init();	
		return Item;
	}
	
	~CRspEnterGameMsgPara(){
		
	}
	
	public void Init () {
	}
	
	public short GetMsgType ()
	{
		return Convert.ToInt16 (ComDef.E_MSG_TYPE.Response);
	}
	
	public int GetMsgID ()
	{
		return 1;
	}
	
	public byte GetDstFE ()
	{
		return 1;
	}
	
	public void SetMsgID(int mMSG_ID){
		
	}
	
	public void SetDstFE(int mEntityFE){
		
	}
	
	public int GetLength()
	{
		int iLength = 0;
		
		iLength += 2;
		iLength += 2;
		iLength += 4;
		iLength += 2;
		iLength += 2;
		iLength += 2;
		iLength += 2;
		
		return iLength;
	}
	
	public int Encode (byte[]szBuffer, int iStartLength){
		
		return -1;	
	}
	
	public int Decode (byte[]szBuffer, int iStartLength){
		
		if(szBuffer == null || iStartLength < 0 || iStartLength > szBuffer.Length) {
		return -1;
		}
		
		m_sResult = System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
		iStartLength += 2;
		
		// The flag is read as a signed 16-bit value and cast to ushort, keeping its bits
		// unchanged.
		m_sFlag = (ushort)System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
		iStartLength += 2;
		
		m_unUin = (uint)System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
		iStartLength += 4;
		
		m_usGameID = (ushort)System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
		iStartLength += 2;
		
		m_usRoomID = (ushort)System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
		iStartLength += 2;
		
		m_usDeskIndex = (ushort)System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
		iStartLength += 2;
		
		m_usDeskStation = (ushort)System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
		iStartLength += 2;
		
		return iStartLength;

	}
	
	public void Print ()
	{
	}	
}

/// <summary>
/// Money-exchange response of 42 bytes: size 4, result 2, UIN 4, then four 8-byte amounts ending
/// with the lucky-bomb value.
/// </summary>
public class CRspExchangeMoneyMsgPara : IMsgPara {
		
	public uint m_iSize;
	public short m_sResult;
	public uint m_iUin;
	public Int64 m_i64BankBalance;
	public Int64 m_i64TreasureBalance;
	public Int64 m_i64CoinBalance;
	public Int64 m_i64LuckyBomb;
	
	public static CRspExchangeMoneyMsgPara CreateNew() {
		CRspExchangeMoneyMsgPara Item = new CRspExchangeMoneyMsgPara();
		Item.Init();	
		return Item;
	}
	
	~CRspExchangeMoneyMsgPara(){
		
	}
		
	public void Init () {
	}
	
	public short GetMsgType()
	{
		return Convert.ToInt16 (ComDef.E_MSG_TYPE.Response);
	}
	
	public int GetMsgID ()
	{
		return (int)ComDef.E_MSG_ID.MSG_ID_CS_PAYMENT_EXCHANGE_MONEY_TYPE;
	}
	
	public byte GetDstFE ()
	{
		return Convert.ToByte (ComDef.E_EntityFE.FE_MARKETSVR);
	}
	
	public void SetMsgID(int mMSG_ID){
		
	}
	
	public void SetDstFE(int mEntityFE){
		
	}
	
	public int GetLength ()
	{
		int iLength = 0;
		
		iLength += 4;
		iLength += 2;
		iLength += 4;
		iLength += 8;
		iLength += 8;
		iLength += 8;
		iLength += 8;

		return iLength;
	}
		
	public int Encode (byte[]szBuffer, int iStartLength){
		
		return -1;	
	}
	
	public int Decode (byte[]szBuffer, int iStartLength){
		
		if(szBuffer == null || iStartLength < 0 || iStartLength > szBuffer.Length) {
		return -1;
		}
		// The size and UIN are read as signed 32-bit values and cast to uint, so wire bytes FF FF
		// FF FF give 4294967295.
		m_iSize = (uint)System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
		iStartLength += 4;
		m_sResult = System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
		iStartLength += 2;
		m_iUin = (uint)System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
		iStartLength += 4;
		
		m_i64BankBalance = System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt64(szBuffer, iStartLength));
		iStartLength += 8;
		m_i64TreasureBalance = System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt64(szBuffer, iStartLength));
		iStartLength += 8;
		m_i64CoinBalance = System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt64(szBuffer, iStartLength));
		iStartLength += 8;
		// The last 8-byte field ends 42 bytes past the start, which matches GetLength.
		m_i64LuckyBomb = System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt64(szBuffer, iStartLength));
		iStartLength += 8;
		
		return iStartLength;
	}
	
	public void Print ()
	{
	}	
}
	
/// <summary>
/// Response of 6 bytes: a 2-byte result followed by a 4-byte remaining time.
/// </summary>
public class CRspExperienceTimePara : IMsgPara
{
	public short m_sResultId;

    public uint m_LeftTime;

	public static CRspExperienceTimePara CreateNew() {
		CRspExperienceTimePara Item = new CRspExperienceTimePara();
		Item.Init();	
		return Item;
	}

	~CRspExperienceTimePara(){
	}
	
	public void Init () {}

    public short GetMsgType ()
	{
		return Convert.ToInt16(ComDef.E_MSG_TYPE.Response);
	}
	
	public int GetMsgID ()
	{
		return Convert.ToInt32(ComDef.E_MSG_ID.MSG_ID_SS_USER_QUERY_AWARD_INFO);
	}
	
	public byte GetDstFE ()
	{
		return Convert.ToByte(ComDef.E_EntityFE.FE_USERDB);
	}
	
	public void SetMsgID(int mMSG_ID) {}
	
	public void SetDstFE(int mEntityFE) {}
	
	public int GetLength ()
	{
		int iLength = 0;
		
		iLength += 2;//m_sResultId
        iLength += 4; //m_LeftTime
        return iLength;
	}

    public int Encode(Byte[] szBuffer, Int32 iStartLength)
    {
        return -1;
    }

    public int Decode(Byte[] szBuffer, Int32 iStartLength)
    {
		if(szBuffer == null || iStartLength < 0 || iStartLength > szBuffer.Length) {
			return -1;
		}
		
		m_sResultId = System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
		iStartLength += 2;
		// The time is cast from a signed read, so wire bytes 80 00 00 00 give 2147483648 rather
		// than a negative value.
		m_LeftTime=(uint)System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
		iStartLength += 4;
		return iStartLength;
    }

    public void Print() {}
}


/// <summary>
/// Chat-send response of 18 bytes: a 2-byte result followed by four 4-byte values (source UIN,
/// destination UIN, time and talk index).
/// </summary>
public class CRspFriendChatBackMsgPara : IMsgPara {
	
	public short 			m_sResultId;
	public int 		m_unSrcUIN;
	public int 		m_unDstUIN;
	public int 		m_unTime;
	public int 		m_unTalkIndex;
		
	public static CRspFriendChatBackMsgPara CreateNew() {
		CRspFriendChatBackMsgPara Item = new CRspFriendChatBackMsgPara();
		Item.Init();	
		return Item;
	}
	
	~CRspFriendChatBackMsgPara(){
		
	}
	
	public void Init () {
	}
	
	public short GetMsgType ()
	{
		return Convert.ToInt16 (ComDef.E_MSG_TYPE.Response);
	}
	
	public int GetMsgID ()
	{
		return Convert.ToInt32 (ComDef.E_MSG_ID.MSG_ID_SEND_CHAT_MSG);
	}
	
	public byte GetDstFE ()
	{
		return Convert.ToByte (ComDef.E_EntityFE.FE_TALK_SERVER);
	}
	
	public void SetMsgID(int mMSG_ID){
		
	}
	
	public void SetDstFE(int mEntityFE){
		
	}
	
	public int GetLength ()
	{
		int iLength = 0;
		
		iLength += 2;
		iLength += 4;
		iLength += 4;
		iLength += 4;
		iLength += 4;
		
		return iLength;
	}

	public int Encode (byte[]szBuffer, int iStartLength){
		return -1;
	}
	
	public int Decode (byte[]szBuffer, int iStartLength){
		
		if(szBuffer == null || iStartLength < 0 || iStartLength > szBuffer.Length) {
			return -1;
		}
		
		// From a start offset of 0, the source UIN is read at 2, the destination at 6, the time at
		// 10 and the talk index at 14, and 18 is returned.
		m_sResultId = System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt16(szBuffer, iStartLength));
		iStartLength += 2;
		
		m_unSrcUIN = System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
		iStartLength += 4;
		
		m_unDstUIN = System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
		iStartLength += 4;
		
		m_unTime = System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
		iStartLength += 4;
		
		m_unTalkIndex = System.Net.IPAddress.NetworkToHostOrder(BitConverter.ToInt32(szBuffer, iStartLength));
		iStartLength += 4;
		
		return iStartLength;

	}
	
	public void Print ()
	{
	}	
}
