// Stand-in for the game server of 11000800 (shark animal wheel): a plain round at the player's table: betting on the
// twelve areas (53 note state, 56, 58 repeat, 59 cancel), the lamp the wheel stops on (53 open prize), the accounts (53).
using System;
using Game_11000800;

namespace Server
{
	public sealed class Game_11000800 : TableRound
	{
		/// Phase lengths in game seconds.
		public const int NoteTime = 20, OpenTime = 20, AccountTime = 5;
		public static readonly int[] Chips = { 100, 500, 1000, 15000, 20000 };
		/// What an area pays per unit bet: birds, gold shark, silver shark, beasts, the four birds, the four beasts.
		public static readonly byte[] Base = { 2, 24, 24, 2, 4, 8, 8, 12, 12, 8, 8, 4 };
		/// The area of each of the 28 lamps (the client's viewIndex).
		public static readonly int[] LampArea = { 1, 8, 8, 8, 2, 9, 9, 1, 10, 10, 2, 11, 11, 11, 1, 4, 4, 4, 2, 5, 5, 1, 6, 6, 2, 7, 7, 7 };
		const int Areas = 12, NoteLimit = 1000000;
		const uint Note = (uint)GameState.STATE_NOTE, OpenPrize = (uint)GameState.STATE_OPENPRIZE, Account = (uint)GameState.STATE_ACCONT;

		public override uint GameId { get { return 11000800; } }

		sealed class SharkTable : Table
		{
			public readonly int[] MyBets = new int[Areas], PreBets = new int[Areas];
			public readonly byte[] Records = Empty();
			public int CurRecord = -1, Lamp, Games;
			public bool Betting;
			public readonly int[] Prizes = new int[Areas];
			public Random Wheel;
		}

		static byte[] Empty() { byte[] r = new byte[18]; for (int i = 0; i < r.Length; i++) r[i] = 255; return r; }

		protected override Table Open(Session s, int station)
		{
			return new SharkTable { Station = station, Wheel = new Random() };
		}

		protected override void OnData(Table table, uint main, uint assistant, byte[] data)
		{
			SharkTable t = (SharkTable)table;
			if (main == 150 && assistant == 1)
			{
				if (t.Next == null) { t.Betting = true; After(t, NoteTime, Open); }
				Send(t, (uint)ASS_GAME_MSG_TYPE.ASS_GM_GAME_STATION, Station(t));
				Send(t, (uint)ASS_GAME_MSG_TYPE.ASS_GM_GAME_STATISTICS, Statistics(t));
			}
			else if (main == 180 && assistant == (uint)ASS_GAME_MSG_TYPE.ASS_PLAYER_NOTE)
				Bet(t, Read<NoteMoneyData>(data));
			else if (main == 180 && assistant == (uint)ASS_GAME_MSG_TYPE.ASS_PLAYER_CONTINUE_NOTE)
				Repeat(t);
			else if (main == 180 && assistant == (uint)ASS_GAME_MSG_TYPE.ASS_PLAYER_CANCEL_NOTE)
				Cancel(t);
		}

		GameStateData_Note Station(SharkTable t)
		{
			GameStateData_Note m = new GameStateData_Note();
			m.iCanSelectNotes = (int[])Chips.Clone();
			m.iNotePoint = (byte[])Base.Clone();
			m.bStation = Note;
			m.bDeskStation = (byte)t.Station;
			m.iLeftTick = (int)Math.Max(0, Left(t) * 1000);
			m.iTick = NoteTime * 1000;
			m.SelfAreaNotes = (int[])t.MyBets.Clone();
			m.AreaNotes = (int[])t.MyBets.Clone();
			foreach (int b in t.MyBets) { m.SelfTotalNotes += b; m.TotalNotes += b; }
			m.PreNote = (int[])t.PreBets.Clone();
			m.mRecordData = (byte[])t.Records.Clone();
			m.mCurRecordIndex = t.CurRecord;
			m.mNoteLimit = NoteLimit;
			m.mHandselData = new int[20];
			return m;
		}

		GameStateDataStatistics Statistics(SharkTable t)
		{
			GameStateDataStatistics m = new GameStateDataStatistics();
			m.AreaNotes = (int[])t.MyBets.Clone();
			m.mPrizePro = (int[])t.Prizes.Clone();
			m.mTotalGames = t.Games;
			return m;
		}

		static int Sum(int[] a) { int s = 0; foreach (int v in a) s += v; return s; }

		// A bet is taken while betting is open, on a real area, within the area limit and the player's money:
		// else NoteMoney comes back -1 (over the limit) or 0 (not enough money).
		void Bet(SharkTable t, NoteMoneyData bet)
		{
			if (!t.Betting || bet.AreaIndex < 0 || bet.AreaIndex >= Areas || bet.NoteMoney == 0) return;
			NoteMoneyData m = bet;
			m.nDeskStation = t.Station;
			if (t.MyBets[bet.AreaIndex] + bet.NoteMoney > NoteLimit) m.NoteMoney = -1;
			else if (Sum(t.MyBets) + bet.NoteMoney > t.S.Account.Money) m.NoteMoney = 0;
			else if (t.MyBets[bet.AreaIndex] + bet.NoteMoney < 0) return;
			else t.MyBets[bet.AreaIndex] += bet.NoteMoney;
			Send(t, (uint)ASS_GAME_MSG_TYPE.ASS_PLAYER_NOTE, m);
		}

		void Repeat(SharkTable t)
		{
			if (!t.Betting || Sum(t.PreBets) == 0 || Sum(t.MyBets) + Sum(t.PreBets) > t.S.Account.Money) return;
			ContinueNotetag m = new ContinueNotetag { nDeskStation = t.Station, AreaNoteMoney = (int[])t.PreBets.Clone() };
			for (int i = 0; i < Areas; i++) t.MyBets[i] += t.PreBets[i];
			Send(t, (uint)ASS_GAME_MSG_TYPE.ASS_PLAYER_CONTINUE_NOTE, m);
		}

		void Cancel(SharkTable t)
		{
			if (!t.Betting) return;
			CancelNotetag m = new CancelNotetag { nDeskStation = t.Station, NoteMoney = new int[Areas] };
			for (int i = 0; i < Areas; i++) { m.NoteMoney[i] = -t.MyBets[i]; t.MyBets[i] = 0; }
			Send(t, (uint)ASS_GAME_MSG_TYPE.ASS_PLAYER_CANCEL_NOTE, m);
		}

		void Open(Table table)
		{
			SharkTable t = (SharkTable)table;
			t.Betting = false;
			t.Lamp = t.Wheel.Next(LampArea.Length);
			int back = Return(t.MyBets, t.Lamp);
			GameStateUpdate_OpenPrize m = new GameStateUpdate_OpenPrize();
			m.iState = OpenPrize;
			m.Tick = OpenTime * 1000;
			m.PrizeIndex = new[] { t.Lamp, -1 };
			m.StartIndex = t.CurRecord < 0 ? 0 : t.Records[t.CurRecord];
			m.WinLoseMoney = back;
			Send(t, (uint)ASS_GAME_MSG_TYPE.ASS_GAMESTATE_UPDATE, m);
			After(t, OpenTime, Accounts);
		}

		void Accounts(Table table)
		{
			SharkTable t = (SharkTable)table;
			t.S.Account.Money += Return(t.MyBets, t.Lamp) - Sum(t.MyBets);
			t.CurRecord = (t.CurRecord + 1) % t.Records.Length;
			t.Records[t.CurRecord] = (byte)t.Lamp;
			t.Prizes[LampArea[t.Lamp]]++;
			t.Games++;
			if (Sum(t.MyBets) > 0) Array.Copy(t.MyBets, t.PreBets, Areas);
			Array.Clear(t.MyBets, 0, Areas);
			Send(t, (uint)ASS_GAME_MSG_TYPE.ASS_GAMESTATE_UPDATE, new Accounttag { iState = Account, Tick = AccountTime * 1000 });
			After(t, AccountTime, Begin);
		}

		void Begin(Table table)
		{
			SharkTable t = (SharkTable)table;
			t.Betting = true;
			GameStateUpdate_Note m = new GameStateUpdate_Note();
			m.iState = Note;
			m.Tick = NoteTime * 1000;
			m.BasePoint = (byte[])Base.Clone();
			m.RecordData = (byte[])t.Records.Clone();
			m.mCurRecord = t.CurRecord;
			m.mNoteLimit = NoteLimit;
			m.mHandselData = new int[20];
			Send(t, (uint)ASS_GAME_MSG_TYPE.ASS_GAMESTATE_UPDATE, m);
			After(t, NoteTime, Open);
		}

		/// What the bets bring back when the wheel stops on the lamp: the lamp's area pays bet * Base, and a bird or a
		/// beast also pays the birds (0) or beasts (3) area; the sharks pay only themselves.
		public static int Return(int[] bets, int lamp)
		{
			int area = LampArea[lamp];
			int back = bets[area] * Base[area];
			if (area >= 4 && area < 8) back += bets[0] * Base[0];
			if (area >= 8) back += bets[3] * Base[3];
			return back;
		}
	}
}
