// Stand-in for the game server of 10905800 (animal and colour wheel): a plain round at the player's table: betting on
// the twelve animal-colour places and banker/tie/player (52, 53-56), the wheel's stop (57), the accounts (58).
using System;
using Game_10905800;

namespace Server
{
	public sealed class Game_10905800 : TableRound
	{
		/// Phase lengths in game seconds.
		public const int BetTime = 20, OpenTime = 20, AccountTime = 6;
		public static readonly int[] Chips = { 100, 1000, 10000, 100000, 1000000, 5000000 };
		/// What a winning place pays per unit bet: lion, panda, monkey, rabbit in red, green, yellow; then banker, tie, player.
		public static readonly byte[] Base = { 46, 40, 25, 23, 20, 12, 13, 11, 7, 8, 7, 4, 2, 8, 2 };
		const int Places = 15, Stations = 8;
		const byte Betting = 20, Opening = 21, Accounts = 22;

		public override uint GameId { get { return 10905800; } }

		sealed class WheelTable : Table
		{
			public byte State = Betting;
			public readonly long[] MyBets = new long[Places];
			public readonly RecordIterm[] Records = new RecordIterm[20];
			public int RecordCount;
			public byte Prize, ZXH;
			public Random Wheel;
		}

		protected override Table Open(Session s, int station)
		{
			return new WheelTable { Station = station, Wheel = new Random() };
		}

		protected override void OnData(Table table, uint main, uint assistant, byte[] data)
		{
			WheelTable t = (WheelTable)table;
			if (main == 150 && assistant == 1)
			{
				if (t.Next == null) { t.State = Betting; After(t, BetTime, Open); }
				Send(t, 2, Station(t));
			}
			else if (main == 180 && assistant == (uint)ASS_10905800_MSG_TYPE.ASS_GAME_USER_BET_REQ)
			{
				UserBetReq req = Read<UserBetReq>(data);
				Bet(t, req.nBetIndex, req.nMoney);
			}
			else if (main == 180 && assistant == (uint)ASS_10905800_MSG_TYPE.ASS_GAME_CONTINUE_BET_REQ)
			{
				UserContinueBetReq req = Read<UserContinueBetReq>(data);
				long all = 0;
				foreach (long b in req.MyBet) all += Math.Max(0, b);
				int r = Check(t, all);
				if (r == 0) for (int i = 0; i < Places; i++) t.MyBets[i] += Math.Max(0, req.MyBet[i]);
				Send(t, (uint)ASS_10905800_MSG_TYPE.ASS_GAME_CHANGE_BET, Change(t, r, -1, (int)all));
			}
			else if (main == 180 && assistant == (uint)ASS_10905800_MSG_TYPE.ASS_GAME_CANCEL_BET_REQ && t.State == Betting)
			{
				long all = 0;
				foreach (long b in t.MyBets) all += b;
				Array.Clear(t.MyBets, 0, Places);
				Send(t, (uint)ASS_10905800_MSG_TYPE.ASS_GAME_CHANGE_BET, Change(t, 0, -1, (int)-all));
			}
		}

		// The station record, and while betting the player's bets after it (as SetGameStation reads them).
		byte[] Station(WheelTable t)
		{
			GameStation m = new GameStation();
			m.bStation = t.State;
			m.iLeaveTime = (int)Math.Max(0, Left(t) * 1000);
			m.byBase = (byte[])Base.Clone();
			m.byColor = new byte[24];
			m.byAnimal = new byte[24];
			m.Chips = (int[])Chips.Clone();
			m.byRecordCount = (byte)t.RecordCount;
			m.stRecord = (RecordIterm[])t.Records.Clone();
			byte[] head = Pack(m);
			if (t.State != Betting) return head;
			byte[] bets = Pack(Change(t, 0, -1, 0));
			byte[] all = new byte[head.Length + bets.Length];
			head.CopyTo(all, 0);
			bets.CopyTo(all, head.Length);
			return all;
		}

		UserChangeBet Change(WheelTable t, int result, int type, int money)
		{
			UserChangeBet m = new UserChangeBet(0);
			m.nResult = result;
			m.nType = type;
			m.nDeskStation = t.Station;
			m.nUserChangMoney = money;
			m.nUserID = t.S.Account.Uin;
			Array.Copy(t.MyBets, m.MyBet, Places);
			Array.Copy(t.MyBets, m.TotalBet, Places);
			return m;
		}

		// 0 the bet is taken, 1 the player's money is short, 2 betting is closed.
		int Check(WheelTable t, long more)
		{
			if (t.State != Betting) return 2;
			long mine = 0;
			foreach (long b in t.MyBets) mine += b;
			return mine + more > t.S.Account.Money ? 1 : 0;
		}

		void Bet(WheelTable t, int place, int money)
		{
			if (place < 0 || place >= Places || money == 0 || t.MyBets[place] + money < 0) return;
			int r = Check(t, Math.Max(0, money));
			if (r == 0) t.MyBets[place] += money;
			Send(t, (uint)ASS_10905800_MSG_TYPE.ASS_GAME_CHANGE_BET, Change(t, r, place, r == 0 ? money : 0));
		}

		void Open(Table table)
		{
			WheelTable t = (WheelTable)table;
			t.State = Opening;
			t.Prize = (byte)t.Wheel.Next(12);
			t.ZXH = (byte)t.Wheel.Next(3);
			OpenPrise m = new OpenPrise();
			m.bStation = Opening;
			m.iLeaveTime = OpenTime * 1000;
			m.chZXHIndex = t.ZXH;
			m.chPriseIndex = t.Prize;
			m.chAnimalIndex = (byte)(t.Prize / 3);
			m.chColorIndex = (byte)(t.Prize % 3);
			m.nChunYuBase = 1;
			m.nAnimalLight = -1;
			m.nColorLight = -1;
			Send(t, (uint)ASS_10905800_MSG_TYPE.ASS_GAME_OPEN_PRISE, m);
			After(t, OpenTime, Account);
		}

		void Account(Table table)
		{
			WheelTable t = (WheelTable)table;
			t.State = Accounts;
			long net = Net(t.MyBets, t.Prize, t.ZXH);
			t.S.Account.Money += net;
			Array.Copy(t.Records, 1, t.Records, 0, t.Records.Length - 1);
			t.Records[t.Records.Length - 1] = new RecordIterm(t.Prize / 3, t.Prize % 3, t.ZXH, 0);
			t.RecordCount = Math.Min(t.RecordCount + 1, t.Records.Length);
			GameAccounts m = new GameAccounts();
			m.bStation = Accounts;
			m.iLeaveTime = AccountTime * 1000;
			m.chZXHIndex = t.ZXH;
			m.chPriseIndex = t.Prize;
			m.chAnimalIndex = (byte)(t.Prize / 3);
			m.chColorIndex = (byte)(t.Prize % 3);
			m.nChunYuBase = 1;
			m.nAnimalLight = -1;
			m.nColorLight = -1;
			m.nDeskStation = t.Station;
			m.nUserMoney = t.S.Account.Money;
			m.nUserWinMoney = (int)net;
			Send(t, (uint)ASS_10905800_MSG_TYPE.ASS_GAME_ACCOUNTS, m);
			After(t, AccountTime, Begin);
		}

		void Begin(Table table)
		{
			WheelTable t = (WheelTable)table;
			t.State = Betting;
			Array.Clear(t.MyBets, 0, Places);
			NoteUserBet m = new NoteUserBet();
			m.bStation = Betting;
			m.nLeave = BetTime * 1000;
			m.Base = (byte[])Base.Clone();
			m.Chips = (int[])Chips.Clone();
			m.byColor = new byte[24];
			m.byAnimal = new byte[24];
			Send(t, (uint)ASS_10905800_MSG_TYPE.ASS_GAME_NOTE_USERBET, m);
			After(t, BetTime, Open);
		}

		/// The player's win or loss: the animal-colour place of the prize (animal * 3 + colour) and the banker/tie/player
		/// place (12 + chZXHIndex) pay bet * Base; every other bet is lost.
		public static long Net(long[] bets, int prize, int zxh)
		{
			long net = 0;
			for (int i = 0; i < Places; i++)
				net += i == prize || i == 12 + zxh ? bets[i] * (Base[i] - 1) : -bets[i];
			return net;
		}
	}
}
