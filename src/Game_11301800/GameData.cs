/*
 * Declares the fixed layouts that DataParse reads and writes. Each struct's public fields are
 * packed back to back in declaration order, and a MyType(n) attribute gives an array field its
 * element count, since the byte stream holds no lengths. Constructors take an unused int only so
 * they can allocate the arrays at those counts, which keeps encoded sizes matching what
 * GetStructLength and BytesToStruct expect; default instances leave the arrays null. Several
 * structs repeat the same leading fields with different integer widths, so they cannot stand in
 * for one another on the wire.
 */
using System;
using UnityEngine;

namespace Game_11301800
{
	public struct AccountTag
	{
		[MyType(180)]
		public int[] WinLoseMoney;

		[MyType(180)]
		public int[] iTax;

		public int iKind;

		/// <summary>
		/// this() zeroes iKind first, as a struct constructor must assign every field before it
		/// returns.
		/// </summary>
		public AccountTag(int a) : this()
		{
			this.WinLoseMoney = new int[180];
			this.iTax = new int[180];
		}
	}
	public struct BYTE_19
	{
		[MyType(19)]
		public byte[] data;

		/// <summary>
		/// Assigns the struct's only field, so no this() call is needed; BYTE_19 is one of the
		/// three element types BytesToStruct can decode inside arrays, 19 bytes each.
		/// </summary>
		public BYTE_19(int a)
		{
			this.data = new byte[19];
		}
	}
	public struct BYTE_20
	{
		[MyType(20)]
		public byte[] data;

		/// <summary>
		/// The constructor is private, so other code gets instances by default or by decoding; Init
		/// then needs data to be non-null.
		/// </summary>
		private BYTE_20(int a)
		{
			this.data = new byte[20];
		}

		public void Init()
		{
			// Zeroes the existing buffer in place rather than replacing it.
			Array.Clear(this.data, 0, this.data.Length);
		}
	}
	public struct BYTE_2
	{
		[MyType(2)]
		public byte[] data;

		private BYTE_2(int a)
		{
			this.data = new byte[2];
		}

		public void Init()
		{
			Array.Clear(this.data, 0, this.data.Length);
		}

		/// <summary>
		/// Writes both bytes directly, so data must already hold at least two elements.
		/// </summary>
		public void Init(byte chType, byte chNum)
		{
			this.data[0] = chType;
			this.data[1] = chNum;
		}
	}
	public struct GameInfo
	{
		/// <summary>
		/// GameInfo widens GameStation_Head's int fields to long, so NoteMoneyKind here takes 5 × 8
		/// = 40 bytes where the head takes 20.
		/// </summary>
		[MyType(66)]
		public byte[] mPrizRecord;

		public byte mCurIndex;

		[MyType(5)]
		public long[] NoteMoneyKind;

		public long TotalNoteLimit;

		public long SelfNoteLimit;

		public long NoteMoney_LowerLimit;

		public long LimitInterval;

		public long LimitInterval_Peace;

		public long LongNote;

		public long HuNote;

		public long PeaceNote;

		public int GameStageCount;

		public int GameCount;

		/// <summary>
		/// Nineteen BYTE_2 elements of two bytes each give 38 bytes, decoded through the BYTE_2
		/// branch of BytesToStruct.
		/// </summary>
		[MyType(19)]
		public BYTE_2[] LinkPrizeHistory;

		public byte CurLinkPrizeHistory;

		[MyType(3)]
		public long[] mWin;

		[MyType(3)]
		public long[] mNote;

		[MyType(3)]
		public long[] mNoteCount;

		[MyType(3)]
		public long[] mWinNoteCount;

		[MyType(3)]
		public long[] mBigWins;

		public long mBigWin;

		[MyType(3)]
		public byte[] mPrizeCount;

		[MyType(30)]
		public byte[] mHePrizeIndex;

		public GameInfo(int a) : this()
		{
			this.mPrizRecord = new byte[66];
			this.NoteMoneyKind = new long[5];
			this.LinkPrizeHistory = new BYTE_2[19];
			this.mWin = new long[3];
			this.mNote = new long[3];
			this.mNoteCount = new long[3];
			this.mWinNoteCount = new long[3];
			this.mBigWins = new long[3];
			this.mPrizeCount = new byte[3];
			this.mHePrizeIndex = new byte[30];
		}
	}
	/// <summary>
	/// Packed size is 274 bytes: 66 + 1 + 20 + ten ints (40) + 38 + 1 + five int[3] arrays (60) + 4
	/// + 3 + 30 + bStation 4 + three bytes + Tick 4.
	/// </summary>
	public struct GameStation_Head
	{
		[MyType(66)]
		public byte[] mPrizRecord;

		public byte mCurIndex;

		[MyType(5)]
		public int[] NoteMoneyKind;

		public int TotalNoteLimit;

		public int SelfNoteLimit;

		public int NoteMoney_LowerLimit;

		public int LimitInterval;

		public int LimitInterval_Peace;

		public int LongNote;

		public int HuNote;

		public int PeaceNote;

		public int GameStageCount;

		public int GameCount;

		[MyType(19)]
		public BYTE_2[] LinkPrizeHistory;

		public byte CurLinkPrizeHistory;

		[MyType(3)]
		public int[] mWin;

		[MyType(3)]
		public int[] mNote;

		[MyType(3)]
		public int[] mNoteCount;

		[MyType(3)]
		public int[] mWinNoteCount;

		[MyType(3)]
		public int[] mBigWins;

		public int mBigWin;

		[MyType(3)]
		public byte[] mPrizeCount;

		[MyType(30)]
		public byte[] mHePrizeIndex;

		public uint bStation;

		public byte iVersion;

		public byte iVersion2;

		public byte bDeskStation;

		public int Tick;

		public GameStation_Head(int a) : this()
		{
			this.mPrizRecord = new byte[66];
			this.NoteMoneyKind = new int[5];
			this.LinkPrizeHistory = new BYTE_2[19];
			this.mWin = new int[3];
			this.mNote = new int[3];
			this.mNoteCount = new int[3];
			this.mWinNoteCount = new int[3];
			this.mBigWins = new int[3];
			this.mPrizeCount = new byte[3];
			this.mHePrizeIndex = new byte[30];
		}
	}
	public struct SelfNoteDatatag
	{
		[MyType(3)]
		public int[] NoteMoney;

		public SelfNoteDatatag(int a)
		{
			this.NoteMoney = new int[3];
		}
	}
	/// <summary>
	/// Differs from AccountTag only by case; GetStructLength's cache keys on the case-sensitive
	/// Name, so each gets its own entry. Its packed size is 4 + 4 + 12 = 20 bytes.
	/// </summary>
	public struct Accounttag
	{
		public int WinMoney;

		public int NoteMoney;

		[MyType(3)]
		public int[] mWin;

		public Accounttag(int a) : this()
		{
			this.mWin = new int[3];
		}
	}
	/// <summary>
	/// Repeats every GameStation_Head field in the same order and types, then appends NoteMoney,
	/// AreaNotes, PlayAniTick, bControlPrize and mHideNote, so the first 274 bytes of this layout
	/// decode as a GameStation_Head.
	/// </summary>
	public struct GameStateData_Note
	{
		[MyType(66)]
		public byte[] mPrizRecord;

		public byte mCurIndex;

		[MyType(5)]
		public int[] NoteMoneyKind;

		public int TotalNoteLimit;

		public int SelfNoteLimit;

		public int NoteMoney_LowerLimit;

		public int LimitInterval;

		public int LimitInterval_Peace;

		public int LongNote;

		public int HuNote;

		public int PeaceNote;

		public int GameStageCount;

		public int GameCount;

		[MyType(19)]
		public BYTE_2[] LinkPrizeHistory;

		public byte CurLinkPrizeHistory;

		[MyType(3)]
		public int[] mWin;

		[MyType(3)]
		public int[] mNote;

		[MyType(3)]
		public int[] mNoteCount;

		[MyType(3)]
		public int[] mWinNoteCount;

		[MyType(3)]
		public int[] mBigWins;

		public int mBigWin;

		[MyType(3)]
		public byte[] mPrizeCount;

		[MyType(30)]
		public byte[] mHePrizeIndex;

		public uint bStation;

		public byte iVersion;

		public byte iVersion2;

		public byte bDeskStation;

		public int Tick;

		[MyType(3)]
		public long[] NoteMoney;

		[MyType(3)]
		public long[] AreaNotes;

		public int PlayAniTick;

		public byte bControlPrize;

		public byte mHideNote;

		public GameStateData_Note(int a) : this()
		{
			this.NoteMoney = new long[3];
			this.mPrizRecord = new byte[66];
			this.NoteMoneyKind = new int[5];
			this.LinkPrizeHistory = new BYTE_2[19];
			this.mWin = new int[3];
			this.mNote = new int[3];
			this.mNoteCount = new int[3];
			this.mWinNoteCount = new int[3];
			this.mBigWins = new int[3];
			this.mPrizeCount = new byte[3];
			this.mHePrizeIndex = new byte[30];
			this.AreaNotes = new long[3];
		}
	}
	public struct GameStateUpdate_Account
	{
		public uint iState;

		public int Tick;

		public long WinMoney;

		public long NoteMoney;

		[MyType(3)]
		public long[] mWin;

		public uint PrizeIndex;

		public uint StateStageCount;

		public GameStateUpdate_Account(int a) : this()
		{
			this.mWin = new long[3];
		}
	}
	public struct UserNoteInfotag
	{
		public int mUserCount;

		/// <summary>
		/// Fixed at one element by MyType(1), and the constructor allocates a single slot to match.
		/// </summary>
		[MyType(1)]
		public UserNoteInfo[] mInf;

		public UserNoteInfotag(int a) : this()
		{
			this.mInf = new UserNoteInfo[1];
		}
	}
	/// <summary>
	/// These arrays carry no MyType attributes, so only the constructor sizes them at three; Init
	/// clears them in place and needs a constructed instance.
	/// </summary>
	public struct UserBets
	{
		public long[] TotalBets;

		public long[] MyBets;

		public long[] LimitBets;

		public UserBets(int a)
		{
			this.TotalBets = new long[3];
			this.MyBets = new long[3];
			this.LimitBets = new long[3];
		}

		public void Init()
		{
			Array.Clear(this.TotalBets, 0, this.TotalBets.Length);
			Array.Clear(this.MyBets, 0, this.MyBets.Length);
			Array.Clear(this.LimitBets, 0, this.LimitBets.Length);
		}
	}
	public struct Statistics
	{
		[MyType(3)]
		public long[] mBet;

		[MyType(3)]
		public long[] nBetTime;

		[MyType(3)]
		public long[] nWinTime;

		[MyType(3)]
		public long[] nHighWins;

		[MyType(3)]
		public long[] nAllWins;

		[MyType(3)]
		public int[] nPrizeCount;

		public long nHighWin;

		[MyType(30)]
		public int[] nHePrizeIndex;

		public Statistics(int a) : this()
		{
			this.mBet = new long[3];
			this.nBetTime = new long[3];
			this.nWinTime = new long[3];
			this.nHighWins = new long[3];
			this.nAllWins = new long[3];
			this.nPrizeCount = new int[3];
			this.nHePrizeIndex = new int[30];
		}

		/// <summary>
		/// Clears every array in place and resets nHighWin, keeping the same array references so
		/// any holder of them sees the zeros.
		/// </summary>
		public void Reset()
		{
			Array.Clear(this.mBet, 0, this.mBet.Length);
			Array.Clear(this.nBetTime, 0, this.nBetTime.Length);
			Array.Clear(this.nWinTime, 0, this.nWinTime.Length);
			Array.Clear(this.nHighWins, 0, this.nHighWins.Length);
			Array.Clear(this.nAllWins, 0, this.nAllWins.Length);
			Array.Clear(this.nPrizeCount, 0, this.nPrizeCount.Length);
			this.nHighWin = 0L;
			Array.Clear(this.nHePrizeIndex, 0, this.nHePrizeIndex.Length);
		}
	}
}
