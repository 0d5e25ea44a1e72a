// Stand-in for the game server of 12205500 (five-suit betting): the player's table runs free (54), betting on diamonds,
// clubs, hearts, spades and king (151 → 51, clear 152 → 52, repeat 154 → 60), a card drawn (56) and the settlement (57);
// the jackpot pool (58) and its fall to a player (59).
using System;
using System.Collections.Generic;
using Game_12205500;

namespace Server
{
	public sealed class Game_12205500 : TableRound
	{
		/// Phase lengths in game seconds (the game clock moves by heartbeats, so a phase may end up to 5 seconds early:
		/// the settlement's countdown, whose end rolls the bank to the new money, is shown 5 seconds shorter).
		public const int FreeTime = 3, BetTime = 15, OpenTime = 6, AccountTime = 10;
		/// The chip values of the chip button (server units), an area's cap, the rounds of a series.
		public static readonly int[] Chips = { 100, 1000, 10000, 50000, 100000 };
		public const long AreaCap = 1000000;
		public const int Series = 100;
		/// What a unit bet on the area of the card's suit returns, in tenths: diamonds, clubs, hearts, spades, king.
		public static readonly int[] Odds = { 38, 38, 38, 38, 200 };
		const int Areas = (int)WXHH_WIN_TYPE.Max, Kinds = (int)WXHH_CommonVar.NOTE_MONEY_COUNT;
		/// The jackpot (彩金) of all tables: the pool starts at PoolSeed and takes PoolCut percent of each round's bets. It
		/// falls when it has passed a mark drawn at random up to PoolRange above the seed: at the settlement of the first
		/// round then with bets of at least PoolMinBet, all of it to that player; then it starts again from the seed.
		public const long PoolSeed = 10000, PoolRange = 1000, PoolMinBet = 10000;
		public const int PoolCut = 1;
		long pool = PoolSeed, mark;
		readonly Random poolDraw = new Random();

		public override uint GameId { get { return 12205500; } }

		public Game_12205500() { mark = Mark(); }

		sealed class SuitTable : Table
		{
			public GameState State = GameState.STATE_FREE;
			/// Chips on the areas by chip kind (area * Kinds + kind), as the client's bet grid.
			public readonly int[] Grid = new int[Areas * Kinds];
			public int Round;
			public byte Card;
			public readonly int[] WinCount = new int[Areas];
			public readonly List<byte> Records = new List<byte>();
			public Random Deck;
		}

		protected override Table Open(Session s, int station)
		{
			return new SuitTable { Station = station, Deck = new Random() };
		}

		protected override void OnData(Table table, uint main, uint assistant, byte[] data)
		{
			SuitTable t = (SuitTable)table;
			if (main == 150 && assistant == 1)
			{
				Send(t, (uint)ASS_GAME_TYPE.SUB_S_GAME_SCENE, Scene(t));
				if (t.Next == null) After(t, FreeTime, Begin);
			}
			else if (main != 180) return;
			else if (assistant == (uint)ASS_GAME_TYPE.CMD_C_PLAYER_BET)
				Bet(t, Read<CMD_C_Player_Bet>(data));
			else if (assistant == (uint)ASS_GAME_TYPE.CMD_C_PLAYER_CLEAR_BET)
				Clear(t);
			else if (assistant == (uint)ASS_GAME_TYPE.CMD_C_PLAYER_CONTINUE_BET)
				Repeat(t, Read<CMD_C_Player_Continue_Bet>(data));
			else if (assistant == (uint)ASS_GAME_TYPE.CMD_C_PLAYER_EXIT)
				Close(t);
		}

		static T New<T>() where T : struct
		{
			return DataParse.BytesToStruct<T>(new byte[DataParse.GetStructLength<T>()]);
		}

		SUB_S_GAME_SCENE Scene(SuitTable t)
		{
			SUB_S_GAME_SCENE m = New<SUB_S_GAME_SCENE>();
			m.byState = (byte)t.State;
			m.byDeskStation = (byte)t.Station;
			m.n64PlayerMoney = t.S.Account.Money;
			m.bPlayerInThisGame = 1;
			t.Records.CopyTo(m.byGameResultRecords);
			long[] bets = AreaBets(t.Grid);
			Array.Copy(bets, m.n64AreaTotalBet, Areas);
			Array.Copy(bets, m.n64PlayerAreaBet, Areas);
			Array.Copy(Odds, m.nAreaOdds, Areas);
			Array.Copy(Chips, m.nBetNum, Kinds);
			Array.Copy(t.WinCount, m.nAreaWinCount, Areas);
			m.nMax64AreaBet = AreaCap;
			m.nGameStageCount = Series;
			m.nGameCount = t.Round;
			m.nRemainTimeSec = (int)Left(t);
			m.nFreeTime = FreeTime;
			m.nBetTime = BetTime;
			m.nOpenPrizeTime = OpenTime;
			m.nAccountTime = AccountTime;
			m.n64LotterySum = pool;
			return m;
		}

		/// The amount on each area of a bet grid (area * Kinds + chip kind → count).
		public static long[] AreaBets(int[] grid)
		{
			long[] bets = new long[Areas];
			for (int a = 0; a < Areas; a++)
				for (int k = 0; k < Kinds; k++) bets[a] += (long)grid[a * Kinds + k] * Chips[k];
			return bets;
		}

		static long Sum(long[] bets)
		{
			long all = 0;
			foreach (long b in bets) all += b;
			return all;
		}

		// 0 taken, 1 the money is short, 2 over the area's cap (as the client reads nErrorCode).
		int Check(SuitTable t, int[] more)
		{
			long[] now = AreaBets(t.Grid), add = AreaBets(more);
			if (Sum(now) + Sum(add) > t.S.Account.Money) return 1;
			for (int a = 0; a < Areas; a++) if (now[a] + add[a] > AreaCap) return 2;
			return 0;
		}

		void Bet(SuitTable t, CMD_C_Player_Bet req)
		{
			if (t.State != GameState.STATE_BET || req.nAreaIndex < 0 || req.nAreaIndex >= Areas || req.nBetMoneyIndex < 0 || req.nBetMoneyIndex >= Kinds) return;
			int[] one = new int[Areas * Kinds];
			one[req.nAreaIndex * Kinds + req.nBetMoneyIndex] = 1;
			CMD_S_Player_Bet_Result m = New<CMD_S_Player_Bet_Result>();
			m.nDeskStation = t.Station;
			m.nAreaIndex = req.nAreaIndex;
			m.nBetMoneyIndex = req.nBetMoneyIndex;
			m.nErrorCode = Check(t, one);
			m.n64AreaBetMax = AreaCap;
			if (m.nErrorCode == 0) t.Grid[req.nAreaIndex * Kinds + req.nBetMoneyIndex]++;
			long[] bets = AreaBets(t.Grid);
			Array.Copy(bets, m.n64PlayerAreaBet, Areas);
			Array.Copy(bets, m.n64AreaTotalBet, Areas);
			Send(t, (uint)ASS_GAME_TYPE.CMD_S_PLAYER_BET_RESULT, m);
		}

		void Clear(SuitTable t)
		{
			CMD_S_Player_Clear_Bet_Result m = New<CMD_S_Player_Clear_Bet_Result>();
			if (t.State == GameState.STATE_BET) Array.Clear(t.Grid, 0, t.Grid.Length);
			else m.byResultCode = 1;
			long[] bets = AreaBets(t.Grid);
			Array.Copy(bets, m.n64PlayerAreaBet, Areas);
			Array.Copy(bets, m.n64AreaTotalBet, Areas);
			Send(t, (uint)ASS_GAME_TYPE.CMD_S_PLAYER_CLEAR_BET_RESULT, m);
		}

		// The last round's grid (the client's nBetData) once more on top of this round's bets; the reply's grid is the whole.
		void Repeat(SuitTable t, CMD_C_Player_Continue_Bet req)
		{
			CMD_S_Player_Continue_Bet m = New<CMD_S_Player_Continue_Bet>();
			int[] more = new int[Areas * Kinds];
			for (int i = 0; i < more.Length && i < req.nBetData.Length; i++) more[i] = Math.Max(0, req.nBetData[i]);
			m.nErrorCode = t.State != GameState.STATE_BET ? 4 : Check(t, more);
			if (m.nErrorCode == 0) for (int i = 0; i < more.Length; i++) t.Grid[i] += more[i];
			long[] bets = AreaBets(t.Grid);
			Array.Copy(bets, m.n64PlayerAreaBet, Areas);
			Array.Copy(bets, m.n64AreaTotalBet, Areas);
			Array.Copy(t.Grid, m.nBetData, t.Grid.Length);
			Send(t, (uint)ASS_GAME_TYPE.CMD_S_PLAYER_CONTINUE_BET, m);
		}

		void Begin(Table table)
		{
			SuitTable t = (SuitTable)table;
			t.State = GameState.STATE_BET;
			Array.Clear(t.Grid, 0, t.Grid.Length);
			CMD_S_State_Update_Bet m = new CMD_S_State_Update_Bet();
			m.byState = (byte)t.State;
			m.nTime = BetTime;
			m.nGameStageCount = Series;
			m.nGameCount = t.Round;
			Send(t, (uint)ASS_GAME_TYPE.CMD_S_STATE_UPDATE_BET, m);
			After(t, BetTime, Open);
		}

		void Open(Table table)
		{
			SuitTable t = (SuitTable)table;
			t.State = GameState.STATE_OPEN_PRIZE;
			t.Card = Draw(t.Deck);
			t.WinCount[Area(t.Card)]++;
			CMD_S_State_Update_OpenPrize m = New<CMD_S_State_Update_OpenPrize>();
			m.byState = (byte)t.State;
			m.nTime = OpenTime;
			m.byResultCard = t.Card;
			m.nResultIndex = Area(t.Card);
			Array.Copy(t.WinCount, m.nAreaWinCount, Areas);
			Send(t, (uint)ASS_GAME_TYPE.CMD_S_STATE_UPDATE_OPENPRIZE, m);
			pool += Sum(AreaBets(t.Grid)) * PoolCut / 100;
			Send(t, (uint)ASS_GAME_TYPE.CMD_S_LOTTERY_POOL_UPDATE, new CMD_S_Lottery_Pool_Update { n64LotterySum = pool });
			After(t, OpenTime, Account);
		}

		void Account(Table table)
		{
			SuitTable t = (SuitTable)table;
			t.State = GameState.STATE_ACCONT;
			long[] bets = AreaBets(t.Grid);
			long[] wins = Returns(bets, t.Card);
			long total = Sum(wins), jackpot = 0;
			if (pool >= mark && Sum(bets) >= PoolMinBet)
			{
				jackpot = pool;
				pool = PoolSeed;
				mark = Mark();
			}
			t.S.Account.Money += total - Sum(bets) + jackpot;
			if (t.Records.Count == (int)WXHH_CommonVar.HISTORY_RECORD_COUNT) t.Records.RemoveAt(0);
			t.Records.Add(t.Card);
			CMD_S_State_Update_Account m = New<CMD_S_State_Update_Account>();
			m.byState = (byte)t.State;
			m.nTime = AccountTime - 5;
			m.nPrizeIndex = Area(t.Card);
			m.n64PlayerAreaBet = bets;
			m.n64PlayerAreaWin = wins;
			m.n64PlayerTotalWin = total;
			m.n64PlayerMoney = t.S.Account.Money;
			Send(t, (uint)ASS_GAME_TYPE.CMD_S_STATE_UPDATE_ACCOUNT, m);
			if (jackpot > 0)
			{
				Send(t, (uint)ASS_GAME_TYPE.CMD_S_PLAYER_WIN_LOTTERY, new CMD_S_Player_Win_Lottery { n64PlayerWinLotteryNum = jackpot, n64PlayerMoney = t.S.Account.Money });
				Send(t, (uint)ASS_GAME_TYPE.CMD_S_LOTTERY_POOL_UPDATE, new CMD_S_Lottery_Pool_Update { n64LotterySum = pool });
			}
			After(t, AccountTime, Free);
		}

		void Free(Table table)
		{
			SuitTable t = (SuitTable)table;
			t.State = GameState.STATE_FREE;
			if (++t.Round == Series)
			{
				t.Round = 0;
				Array.Clear(t.WinCount, 0, Areas);
				t.Records.Clear();
			}
			CMD_S_State_Update_Free m = new CMD_S_State_Update_Free();
			m.byState = (byte)t.State;
			m.nTime = FreeTime;
			Send(t, (uint)ASS_GAME_TYPE.CMD_S_STATE_UPDATE_FREE, m);
			After(t, FreeTime, Begin);
		}

		// Where the pool falls next: above the seed, up to PoolRange.
		long Mark()
		{
			return PoolSeed + 1 + poolDraw.Next((int)PoolRange);
		}

		/// A card of the 54: suit (the area: diamonds 0, clubs 1, hearts 2, spades 3) * 16 + rank 1..13, or a king 0x40, 0x41.
		public static byte Draw(Random deck)
		{
			int n = deck.Next(54);
			return n >= 52 ? (byte)(0x40 + n - 52) : (byte)(n / 13 * 16 + n % 13 + 1);
		}

		/// The area a card wins.
		public static int Area(byte card)
		{
			return card >> 4;
		}

		/// What each area's bet returns for the card: the card's area pays its odds (tenths), the others nothing.
		public static long[] Returns(long[] bets, byte card)
		{
			long[] wins = new long[Areas];
			wins[Area(card)] = bets[Area(card)] * Odds[Area(card)] / 10;
			return wins;
		}
	}
}
