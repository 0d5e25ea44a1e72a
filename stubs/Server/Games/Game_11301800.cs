// Stand-in for the game server of 11301800 (the Guan-Qin card duel): a plain round at the player's table: betting on
// Guan, tie or Qin (53 note state, 56), one card each (53 open prize), the accounts (53).
using System;
using Game_11301800;
using Info = Game_11301800.GameInfo;

namespace Server
{
	public sealed class Game_11301800 : TableRound
	{
		/// Phase lengths in game seconds.
		public const int NoteTime = 15, OpenTime = 12, AccountTime = 5;
		public static readonly int[] Chips = { 100, 1000, 10000, 100000, 1000000 };
		/// The limits: the whole table, one player, the least bet, the Guan-Qin difference, the tie.
		public const int TotalLimit = 10000000, SelfLimit = 5000000, LowerLimit = 100, Interval = 5000000, PeaceInterval = 1000000;
		/// What a winning area returns per unit bet: Guan (0), tie (1), Qin (2).
		public static readonly int[] Odds = { 2, 9, 2 };
		const uint Note = 1, OpenPrize = 2, Account = 3;
		// The client reads the station record (the int layout) as GameInfo too (the long layout, 379 bytes).
		const int GameInfoLength = 379;

		public override uint GameId { get { return 11301800; } }

		sealed class DuelTable : Table
		{
			public bool Betting;
			public readonly long[] MyBets = new long[3];
			public readonly byte[] Record = Records();
			public byte CurIndex, Stage;
			public byte Guan, Qin, Prize;
			public Random Shoe;
		}

		static byte[] Records() { byte[] r = new byte[66]; for (int i = 0; i < r.Length; i++) r[i] = 0xff; return r; }

		protected override Table Open(Session s, int station)
		{
			return new DuelTable { Station = station, Shoe = new Random() };
		}

		protected override void OnData(Table table, uint main, uint assistant, byte[] data)
		{
			DuelTable t = (DuelTable)table;
			if (main == 150 && assistant == 1)
			{
				if (t.Next == null) { t.Betting = true; After(t, NoteTime, Open); }
				byte[] station = Pack(Station(t));
				Array.Resize(ref station, Math.Max(station.Length, GameInfoLength));
				Send(t, (uint)ASS_GAME_MSG_TYPE.ASS_GM_GAME_STATION, station);
				Send(t, (uint)ASS_GAME_MSG_TYPE.ASS_GAMEINFO, GameInfo(t));
			}
			else if (main == 180 && assistant == (uint)ASS_GAME_MSG_TYPE.ASS_PLAYER_NOTE)
				Bet(t, Read<NoteMoneyData>(data));
		}

		GameStateData_Note Station(DuelTable t)
		{
			GameStateData_Note m = new GameStateData_Note(0);
			m.mPrizRecord = (byte[])t.Record.Clone();
			m.mCurIndex = t.CurIndex;
			m.NoteMoneyKind = (int[])Chips.Clone();
			m.TotalNoteLimit = TotalLimit; m.SelfNoteLimit = SelfLimit; m.NoteMoney_LowerLimit = LowerLimit;
			m.LimitInterval = Interval; m.LimitInterval_Peace = PeaceInterval;
			m.GameStageCount = t.Stage;
			m.LinkPrizeHistory = new BYTE_2[19];
			m.bStation = Note;
			m.bDeskStation = (byte)t.Station;
			m.Tick = (int)Math.Max(0, Left(t) * 1000);
			Array.Copy(t.MyBets, m.NoteMoney, 3);
			Array.Copy(t.MyBets, m.AreaNotes, 3);
			m.PlayAniTick = -1;
			m.mHideNote = 1;
			return m;
		}

		Info GameInfo(DuelTable t)
		{
			Info m = new Info(0);
			m.mPrizRecord = (byte[])t.Record.Clone();
			m.mCurIndex = t.CurIndex;
			for (int i = 0; i < 5; i++) m.NoteMoneyKind[i] = Chips[i];
			m.TotalNoteLimit = TotalLimit; m.SelfNoteLimit = SelfLimit; m.NoteMoney_LowerLimit = LowerLimit;
			m.LimitInterval = Interval; m.LimitInterval_Peace = PeaceInterval;
			m.GameStageCount = t.Stage;
			return m;
		}

		// A bet of the chosen chip on Guan (0), tie (1) or Qin (2) while betting is open: ErrorCode 1 when the money is
		// short, 2 over the player's limit, 6 over the tie's limit.
		void Bet(DuelTable t, NoteMoneyData bet)
		{
			if (!t.Betting || bet.AreaIndex < 0 || bet.AreaIndex > 2 || bet.NoteKind < 0 || bet.NoteKind >= Chips.Length) return;
			long money = Chips[bet.NoteKind], mine = t.MyBets[0] + t.MyBets[1] + t.MyBets[2];
			NoteResult m = new NoteResult { nDeskStation = t.Station, AreaIndex = bet.AreaIndex, NoteKind = bet.NoteKind, NoteMoney = money, mHideNote = 1 };
			if (mine + money > t.S.Account.Money) m.ErrorCode = (uint)BET_ERROR.ERROR_MONEY_NOTENOUGH;
			else if (mine + money > SelfLimit) m.ErrorCode = (uint)BET_ERROR.ERROR_NOTELIMIT_SELF;
			else if (bet.AreaIndex == 1 && t.MyBets[1] + money > PeaceInterval) m.ErrorCode = (uint)BET_ERROR.ERROR_NOTELIMIT_HE;
			else t.MyBets[bet.AreaIndex] += money;
			Send(t, (uint)ASS_GAME_MSG_TYPE.ASS_PLAYER_NOTE, m);
		}

		void Open(Table table)
		{
			DuelTable t = (DuelTable)table;
			t.Betting = false;
			t.Guan = Card(t.Shoe);
			do t.Qin = Card(t.Shoe); while (t.Qin == t.Guan);
			t.Prize = (byte)Prize(t.Guan, t.Qin);
			Send(t, (uint)ASS_GAME_MSG_TYPE.ASS_GAMESTATE_UPDATE,
				new GameStateUpdate_OpenPrize { iState = OpenPrize, Tick = OpenTime * 1000, bGGCard = t.Guan, bQQCard = t.Qin, bPrizeIndex = t.Prize });
			After(t, OpenTime, Accounts);
		}

		void Accounts(Table table)
		{
			DuelTable t = (DuelTable)table;
			long back = Return(t.MyBets, t.Prize), all = t.MyBets[0] + t.MyBets[1] + t.MyBets[2];
			t.S.Account.Money += back - all;
			t.Record[t.CurIndex] = t.Prize;
			t.CurIndex = (byte)((t.CurIndex + 1) % t.Record.Length);
			GameStateUpdate_Account m = new GameStateUpdate_Account(0);
			m.iState = Account;
			m.Tick = AccountTime * 1000;
			m.WinMoney = back - all;
			m.NoteMoney = back;
			for (int i = 0; i < 3; i++) m.mWin[i] = i == t.Prize ? t.MyBets[i] * Odds[i] : 0;
			m.PrizeIndex = t.Prize;
			m.StateStageCount = ++t.Stage;
			Array.Clear(t.MyBets, 0, 3);
			Send(t, (uint)ASS_GAME_MSG_TYPE.ASS_GAMESTATE_UPDATE, m);
			After(t, AccountTime, Begin);
		}

		void Begin(Table table)
		{
			DuelTable t = (DuelTable)table;
			t.Betting = true;
			Send(t, (uint)ASS_GAME_MSG_TYPE.ASS_GAMESTATE_UPDATE, new GameStateUpdate_Note { iState = Note, Tick = NoteTime * 1000, PlayAniTick = -1 });
			After(t, NoteTime, Open);
		}

		// ---- the rule: a card is suit << 4 | (rank - 1), rank 2 .. 14 (the ace, which counts lowest) ----

		static byte Card(Random shoe) { return (byte)(shoe.Next(4) << 4 | shoe.Next(13) + 1); }

		/// A card's count: the ace 1, else its rank.
		public static int Count(byte card) { int r = (card & 0x0f) + 1; return r == 14 ? 1 : r; }

		/// 0 Guan's card is higher, 2 Qin's, 1 a tie.
		public static int Prize(byte guan, byte qin) { int g = Count(guan), q = Count(qin); return g > q ? 0 : q > g ? 2 : 1; }

		/// What the bets bring back: the winning area returns bet * Odds; on a tie Guan and Qin bets are lost.
		public static long Return(long[] bets, int prize) { return bets[prize] * Odds[prize]; }
	}
}
