/*
 * Declares the fixed-layout payloads for this game's betting rounds, including the note (bet) and
 * cancel requests, the per-state snapshots for the note, open-prize and account phases, and
 * statistics. The three state snapshots share an identical leading block of fields, so code that
 * reads that prefix works for each of them. Their tails differ, so each phase needs its own
 * struct.
 */
namespace Game_12200100
{
    using Game_12101100;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Pack = 1 keeps Tick right after the byte, with no padding, so the payload is 5 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct Accounttag
    {
        public byte iState;
        public int Tick;
    }

    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct CanSelectNotetag
    {
        [MyType(5)]
        public int[] Chip;
        [MyType(15)]
        public byte[] Base;
    }

    /// <summary>
    /// nDeskStation is a byte here, whereas ContinueNoteReq and ContinueNoteTag carry it as an int,
    /// so the two cannot share a reader.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct CancelAllNoteTag
    {
        public byte nDeskStation;
        public byte mIndex;
        [MyType(15)]
        public int[] NoteMoney;
    }

    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct ContinueNoteReq
    {
        public int nDeskStation;
    }

    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct ContinueNoteTag
    {
        public int nDeskStation;
        public int mState;
        [MyType(15)]
        public int[] AreaNoteMoney;
    }

    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct GameStateDataStatistics
    {
        [MyType(15)]
        public int[] AreaNotes;
        public int TotalNotes;
        [MyType(12)]
        public int[] mPrizePro;
        public int mTotalGames;
    }

    /// <summary>
    /// Matches GameStateData_OpenPrize up to PrizeSpecial but has no mSpecial array. PrizeSelect
    /// sits between WinMoney and mPrizePoint, so every field after PrizeSpecial has a different
    /// position than in the open-prize struct.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct GameStateData_Account
    {
        public byte bStation;
        public byte iVersion;
        public byte iVersion2;
        public byte bDeskStation;
        public int iLeftTick;
        public int iTick;
        public byte ShowHead;
        [MyType(15)]
        public int[] SelfAreaNotes;
        public int SelfTotalNotes;
        [MyType(5)]
        public int[] Chip;
        [MyType(15)]
        public byte[] Base;
        [MyType(20)]
        public int[] ResultList;
        public int ResultCount;
        public byte PrizeIndex;
        public byte PrizeZXH;
        public byte PrizeSpecial;
        public byte PrizeRoadIndex;
        public int WinMoney;
        public byte PrizeSelect;
        public int mPrizePoint;
    }

    /// <summary>
    /// This is the shared prefix: the account and open-prize snapshots start with these exact
    /// fields, in this order.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct GameStateData_Note
    {
        public byte bStation;
        public byte iVersion;
        public byte iVersion2;
        public byte bDeskStation;
        public int iLeftTick;
        public int iTick;
        public byte ShowHead;
        [MyType(15)]
        public int[] SelfAreaNotes;
        public int SelfTotalNotes;
        [MyType(5)]
        public int[] Chip;
        [MyType(15)]
        public byte[] Base;
        [MyType(20)]
        public int[] ResultList;
        public int ResultCount;
    }

    /// <summary>
    /// The four-byte mSpecial is inserted after PrizeSpecial, which moves PrizeRoadIndex, WinMoney
    /// and mPrizePoint relative to GameStateData_Account.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct GameStateData_OpenPrize
    {
        public byte bStation;
        public byte iVersion;
        public byte iVersion2;
        public byte bDeskStation;
        public int iLeftTick;
        public int iTick;
        public byte ShowHead;
        [MyType(15)]
        public int[] SelfAreaNotes;
        public int SelfTotalNotes;
        [MyType(5)]
        public int[] Chip;
        [MyType(15)]
        public byte[] Base;
        [MyType(20)]
        public int[] ResultList;
        public int ResultCount;
        public byte PrizeIndex;
        public byte PrizeZXH;
        public byte PrizeSpecial;
        [MyType(4)]
        public byte[] mSpecial;
        public byte PrizeRoadIndex;
        public int WinMoney;
        public int mPrizePoint;
    }

    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct GameStateData_Statistics
    {
        [MyType(15)]
        private int[] mPrizePro;
        private int mTotalGames;
    }
}
