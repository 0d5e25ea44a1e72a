/*
 * Declares the wire-format structs, enums and delegates used by the Game_12101100 code. These
 * types carry no behaviour: each struct's field order, field types and array lengths are the
 * contract with whatever serializes it. Two array-sizing schemes appear. Some structs combine Pack
 * = 1 with MarshalAs ByValArray, so the interop marshaller lays each array inline at a fixed size.
 * Others take their lengths from MyType attributes and use the default layout.
 * MSG_S_REFRASH_VIP_INFO_RSP nests MSG_VIP_INFO_DATA_ITEM, so changing that item changes the
 * response's shape too.
 */
namespace Game_12101100
{
	using System;
	using System.Runtime.InteropServices;
	using UnityEngine;

	/// <summary>
	/// With Pack = 1 there is no padding, so Marshal.SizeOf gives 4 × 4 + 16 = 32 bytes. When the
	/// struct is marshalled out, szPropName must hold exactly 16 bytes, or the marshaller throws
	/// ArgumentException.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack=1)]
	public struct MSG_LEVEL_REWARDITEM
	{
		public int iLevel;
		public int iRewardType;
		public int iProID;
		public int iRewardCount;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=0x10)]
		public byte[] szPropName;
	}

	/// <summary>
	/// The lengths of szMsgContent (200) and szUserName (20) come from MyType rather than
	/// MarshalAs. Both arrays sit between int fields, so each later field's position depends on
	/// those counts and on the field order.
	/// </summary>
	public struct MSG_MAQ_MSG
	{
		public int iSortID;
		public int iShowType;
		public int iMaqShowRange;
		public int iGameID;
		public int iRoomID;
		[MyType(200)]
		public byte[] szMsgContent;
		public int iMaqType;
		[MyType(20)]
		public byte[] szUserName;
		public int iTalkShowStopTimes;
		public int iAreaID;
	}

	public struct MSG_MONEY_TRANS_CONFIG
	{
		public int iTransFlag;
		public int iTransMin;
		public int iTransTax;
	}

	public struct MSG_PROP_C_GETSAVED
	{
		public int dwUserID;
	}

	public struct MSG_PROP_SELL_PRO_REQ
	{
		public int iUserID;
		public int iProID;
	}

	public struct MSG_PROP_SELL_PRO_RSP
	{
		public int iUserID;
		public int iProID;
		public int iTotalSellMoney;
		public int iSellCount;
	}

	/// <summary>
	/// Five ints with no padding give a 20-byte payload.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack=1)]
	public struct MSG_PaoDian_Config
	{
		public int iEverySendTimes;
		public int iEverySendMoney;
		public int iTotalSendCount;
		public int iMoneyCondation;
		public int iLevelCondation;
	}

	/// <summary>
	/// Four ints with no padding give a 16-byte payload.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack=1)]
	public struct MSG_PaoDian_UserData
	{
		public int iCurAwardMoney;
		public int iTotalAwardMoney;
		public int iCurCount;
		public int iCurLeftTimes;
	}

	public struct MSG_S_OPEN_VIP_DIAMONDSPREE_RSP
	{
		public int iResult;
		public int iRewardMoney;
		public int iDeductionTrearsure;
	}

	public struct MSG_S_OPEN_VIP_GOLDSPREE_RSP
	{
		public int iResult;
		public int iVipLevel;
		public int iAmount;
	}

	public struct MSG_S_OPEN_VIP_RECIVESPREET_RSP
	{
		public int iResult;
		public int iVipLevel;
		public int iWeaponPropID;
		public int iWeaponPropNum;
		public int iShowPropID;
		public int iShowPropNum;
	}

	/// <summary>
	/// vipListData holds 15 MSG_VIP_INFO_DATA_ITEM entries. The four single-byte status fields sit
	/// between ints, so reordering or retyping any of them moves iCurUseCarLevel and the list
	/// behind it.
	/// </summary>
	public struct MSG_S_REFRASH_VIP_INFO_RSP
	{
		public int iUserID;
		public int iVipLevel;
		public int iLevelTreasure;
		public int iNexVipLevel;
		public int iNextLevelTreasure;
		public int iRechangeNum;
		public int iDiamondRewardMomey;
		public int iDiamondTrearsure;
		public byte ucGoldSpreeStatus;
		public byte ucDiamonSpreeStatus;
		public byte ucVipFace;
		public byte ucVipAnimation;
		public int iCurUseCarLevel;
		[MyType(15)]
		public MSG_VIP_INFO_DATA_ITEM[] vipListData;
	}

	public struct MSG_S_VIP_VIRTUAL_LIST_RSP
	{
		public int iAmount;
	}

	/// <summary>
	/// Both name buffers use length 0x3d (61), the same as in MSG_TRANS_MONEY_RES, so a name read
	/// from one struct fits the other unchanged. The amount is unsigned, while the response carries
	/// its tax as a signed int.
	/// </summary>
	public struct MSG_TRANS_MONEY
	{
		[MyType(0x3d)]
		public byte[] szDestName;
		public uint uMoney;
		[MyType(0x32)]
		public byte[] szMD5Pass;
		[MyType(0x32)]
		public byte[] szCertifyCode;
	}

	public struct MSG_TRANS_MONEY_RES
	{
		public int iUserID;
		public int iDestUserID;
		[MyType(0x3d)]
		public byte[] szSrcName;
		[MyType(0x3d)]
		public byte[] szDestName;
		public uint uMoney;
		public int iTranTax;
	}

	/// <summary>
	/// There is no Pack = 1 here, so default sequential layout aligns the int after the byte.
	/// Marshal.SizeOf reports 8 bytes, not the 5 bytes of the packed byte-then-int Accounttag in
	/// Game_12200100.
	/// </summary>
	public struct MSG_VIP_INFO_DATA_ITEM
	{
		public byte ucExpAddStatus;
		public int iCarUseLeftDays;
	}

	public struct MSG_WEB_EXCHANGE
	{
		public int iUserID;
		public int iCostExchangBill;
		public int iAddGold;
	}

	public struct Msg_LevelReq
	{
		public int iUserID;
	}

	/// <summary>
	/// Members are numbered implicitly from 0 in declaration order, so MUSIC_CARDCOLOR_LOSE is 23.
	/// Inserting or reordering a member shifts every later value.
	/// </summary>
	public enum MusicKind
	{
		MUSIC_POPUP,
		MUSIC_SELECT,
		MUSIC_INC,
		MUSIC_DEC,
		MUSIC_START,
		MUSIC_SPIN_1,
		MUSIC_SPIN_2,
		MUSIC_SPIN_3,
		MUSIC_STOP,
		MUSIC_CANCEL,
		MUSIC_FREESPIN_1,
		MUSIC_FREESPIN_2,
		MUSIC_FREESPIN_3,
		MUSIC_TRIGGER,
		MUSIC_WIN,
		MUSIC_BELL,
		MUSIC_POOL,
		MUSIC_PRIZE_1,
		MUSIC_PRIZE_2,
		MUSIC_PRIZE_3,
		MUSIC_PRIZE_4,
		MUSIC_CARDCOLOR_CLICK,
		MUSIC_CARDCOLOR_WIN,
		MUSIC_CARDCOLOR_LOSE
	}

	public delegate void Myevents(object obj);

	/// <summary>
	/// The type is qualified because both System and UnityEngine are imported and each declares
	/// Object. Myevents takes System.Object (the C# object keyword), while this delegate takes only
	/// Unity objects.
	/// </summary>
	public delegate void Myevents2(UnityEngine.Object obj);

	/// <summary>
	/// Holds three long amounts, with the array length given by MyType(3).
	/// </summary>
	public struct PoolInfo
	{
		[MyType(3)]
		public long[] Money;
	}

	public struct PRIVILEGE_ITERM
	{
		public int iVipLevel;
		public int iVipSpreed;
		public int iWeaponPropID;
		public int iShowPropID;
		public int iTreasure;
		public int iDiamondRewardMomey;
		public int iDiamondTrearsure;
		public int iAddExpVal;
		[MyType(120)]
		public byte[] szCarFunDesc;
	}

	public struct REWARD_GOLD_SPRESS_ITERM
	{
		public int iRewardType;
		public int iRewardAmount;
		public int iPropID;
		[MyType(0x10)]
		public byte[] szRewardDesc;
	}

	/// <summary>
	/// Every array is inline at its SizeConst length and Pack = 1 removes padding, so summing the
	/// fields gives 927 bytes. Examples: 0x7a is 122 bytes per name-like buffer, arrShowID is 40
	/// bytes and arrPerformaceInLevel is 80 bytes. The long fields dwBirthday and tmAvoidWar sit at
	/// unaligned offsets.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack=1)]
	public struct SUserInfo
	{
		public uint uiUserID;
		public int iImageNO;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=0x7a)]
		public byte[] szNickName;
		public uint uiAge;
		public byte bBoy;
		public long dwBirthday;
		public int StarTag;
		public int BornTag;
		public int BloodTag;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=0x40)]
		public byte[] szCountry;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=0x7a)]
		public byte[] szProvince;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=0x7a)]
		public byte[] szCity;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=0x7a)]
		public byte[] szGameSign;
		public int iLevel;
		public int iDeskNO;
		public int iDeskStation;
		public int iRoomID;
		public int iUserState;
		public int iMoney;
		public int iBank;
		public int iTreasure;
		public int iExchangeBill;
		public int iFlag;
		public int iWinCount;
		public int iLostCount;
		public int iDrawCount;
		public int iPoint;
		public int nMedalID;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=10)]
		public int[] arrShowID;
		public int iActiveVal;
		public int iSunshineVal;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=20)]
		public int[] arrPerformaceInLevel;
		public int iExpVal;
		public int iMaxExpVal;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=0x7a)]
		public byte[] szUserName;
		public long tmAvoidWar;
		public int iVipLevel;
		public int iVipFace;
		public int iVipAnimation;
		/// <summary>
		/// Although private, this field is still part of the sequential layout, so the marshaller
		/// reads and writes it as the final 4 bytes.
		/// </summary>
		private int iCurUseCarLevel;
	}

	/// <summary>
	/// The first seven members take implicit values 0 to 6. The explicit values then reuse 3, 4 and
	/// 5, so SMALLPOOL equals PRIZE_4, BIGPOOL equals PRIZE_5 and SUPPERPOOL equals PRIZE_6, and
	/// these pairs compare equal. No member has the value 6 apart from KONGQU, and MAX is 8.
	/// </summary>
	public enum SpriteAniObject
	{
		SPRIATE_ANIMATIONOBJECT_PRIZE_1,
		SPRIATE_ANIMATIONOBJECT_PRIZE_2,
		SPRIATE_ANIMATIONOBJECT_PRIZE_3,
		SPRIATE_ANIMATIONOBJECT_PRIZE_4,
		SPRIATE_ANIMATIONOBJECT_PRIZE_5,
		SPRIATE_ANIMATIONOBJECT_PRIZE_6,
		SPRIATE_ANIMATIONOBJECT_KONGQU,
		SPRIATE_ANIMATIONOBJECT_SMALLPOOL = 3,
		SPRIATE_ANIMATIONOBJECT_BIGPOOL = 4,
		SPRIATE_ANIMATIONOBJECT_SUPPERPOOL = 5,
		SPRIATE_ANIMATIONOBJECT_POOLTIP = 7,
		SPRIATE_ANIMATIONOBJECT_MAX = 8
	}

	internal struct StartAskResulttag
	{
		public byte mDeskStation;
		public byte mLineCount;
		public byte mState;
		public byte mAutoPlay;
		public int mNotePoint;
		public int mPoint;
		public int mWinPoint;
		[MyType(15)]
		public byte[] mAnimation;
		[MyType(125)]
		public byte[] mLineAniCount;
		[MyType(5*5)]
		public byte[] mPrizeLine;
		[MyType(5*5)]
		public byte[] mLineAniMoney;
		[MyType(5*5)]
		public byte[] mLineAniPoint;
		public byte mPrizeLineCount;
		public byte mExitTongQian;
		public byte mFreeGame;
		public byte mFreeGameCount;
		public byte mEdictState;
		public byte mEdictLineIndex;
		public byte mGetBigPool;
		public byte mGetMiddlePool;
		public byte mGetSmallPool;
		public int mWinMoney;
		public int mFreeWinMoney;
		public long mMoney;
		public int mWinPool;
		public int mMultipleStop;
	}

	/// <summary>
	/// The fields and order match StartAskResulttag. The difference is that mNotePoint, mWinPoint,
	/// mWinMoney, mFreeWinMoney and mWinPool widen from int to long, while mPoint and mMultipleStop
	/// stay int. Every offset after mLineCount's neighbours therefore shifts, and the two shapes
	/// cannot be read interchangeably.
	/// </summary>
	internal struct StartAskResulttag2
	{
		public byte mDeskStation;
		public byte mLineCount;
		public byte mState;
		public byte mAutoPlay;
		public long mNotePoint;
		public int mPoint;
		public long mWinPoint;
		[MyType(15)]
		public byte[] mAnimation;
		[MyType(125)]
		public byte[] mLineAniCount;
		[MyType(5*5)]
		public byte[] mPrizeLine;
		[MyType(5*5)]
		public byte[] mLineAniMoney;
		[MyType(5*5)]
		public byte[] mLineAniPoint;
		public byte mPrizeLineCount;
		public byte mExitTongQian;
		public byte mFreeGame;
		public byte mFreeGameCount;
		public byte mEdictState;
		public byte mEdictLineIndex;
		public byte mGetBigPool;
		public byte mGetMiddlePool;
		public byte mGetSmallPool;
		public long mWinMoney;
		public long mFreeWinMoney;
		public long mMoney;
		public long mWinPool;
		public int mMultipleStop;
	}

	public struct StartAsktag
	{
		public byte mDeskStation;
		public byte mLineCount;
		public byte mState;
		public byte mAutoPlay;
		public int mNotePoint;
		public int mPoint;
		public int mphone;
	}

	public struct TAG_PROP_BUY
	{
		public int dwUserID;
		public int nPropID;
		public int iPropPayMoney;
		public int nPropBuyCount;
		public int iPresentGold;
		public int nIPC;
	}

	/// <summary>
	/// The explicit values are not in declaration order. WATCH_SIT is 6 but DESK_AGREE is 5, and
	/// the states jump to 20 and 21. Code that tests ranges of these values must use the numbers,
	/// not the listing order.
	/// </summary>
	public enum USER_STATE
	{
		USER_NO_STATE,
		USER_LOOK_STATE,
		USER_SITTING,
		USER_ARGEE,
		USER_WATCH_GAME,
		USER_WATCH_SIT = 6,
		USER_DESK_AGREE = 5,
		USER_CUT_GAME = 20,
		USER_PLAY_GAME = 21
	}

	public struct UnReadEmailNotify
	{
		public int iUnReadCount;
		public int iFlag;
	}

	/// <summary>
	/// Three ints with no padding give a 12-byte payload.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack=1)]
	public struct UserCard
	{
		public int nUserID;
		public int nDeskStation;
		public int nCount;
	}

	public struct VIPVirtualPeople
	{
		public int iVipLevel;
		public int iPepoleNum;
	}
}
