// Stand-in for the game server of 12101100 (reel slot): the room's settings, pay table and jackpot pools (GameInfo), a spin
// of five reels of three icons paid on 25 lines, the dragon wild (56 → 76): edicts on three reels or more win ten free games,
// coins on three reels or more a jackpot pool (75), which grow from the bets (60), as the game's tips tell; the double-up guess
// of the win (62 → 62/63), the player leaving (66).
using System;
using System.Collections.Generic;
using System.Reflection;
using Game_12101100;

namespace Server
{
	using GameInfo = Game_12101100.GameInfo;

	/// Named Round_12101100, not Game_12101100, so that the class does not hide the game's namespace Game_12101100
	/// from the other files of namespace Server.
	public sealed class Round_12101100 : TableRound
	{
		public const int Reels = 5, Rows = 3, LineCount = 25;
		/// The chips a line bet is made of (server units), the chip and the points per line the player starts with.
		public static readonly int[] Chips = { 1, 10, 100, 1000, 10000 };
		public const int StartChip = 10, StartPoints = 1;
		/// Icon kinds a reel shows (AnimationKind): 0..9 paid on lines, the dragon standing in for any of them, the coin and
		/// the edict counted on any row of a reel; how often each is drawn, and in free games (fewer edicts, so that free games
		/// seldom win more).
		public const int Dragon = 9, Coin = 10, Edict = 11;
		public static readonly int[] Weights = { 14, 14, 12, 12, 10, 10, 8, 8, 6, 8, 14, 14 }, FreeWeights = { 14, 14, 12, 12, 10, 10, 8, 8, 6, 8, 14, 4 };
		/// The free games that edicts on 3 reels or more win (again in free games); they are played at the stake that won them.
		public const int FreeGames = 10;
		/// The jackpot pools (big, middle, small: coins on 5, 4, 3 reels), shared by every table: what each starts from
		/// and keeps at least, and the part of each paid stake each grows by (1 in PoolParts). A pool won pays its amount
		/// times the points per line over 10 times the lines over 25.
		public static readonly long[] PoolSeeds = { 1000000, 100000, 10000 };
		public static readonly int[] PoolParts = { 100, 50, 25 };
		public const int MaxPoints = 10;
		static readonly long[] Pools = (long[])PoolSeeds.Clone();
		/// What a line pays per point and chip: kind * 4 + (count - 2) for 2..5 like icons from the first reel
		/// (the client reads it as GameInfo.mPoint).
		public static readonly int[] Pays =
		{
			0, 5, 10, 25,  0, 5, 10, 30,  0, 5, 15, 35,  0, 10, 20, 40,  0, 10, 25, 50,
			0, 15, 40, 100,  0, 20, 50, 150,  0, 25, 75, 200,  2, 30, 100, 300,  2, 40, 150, 1000,
			0, 0, 0, 0,  0, 0, 0, 0,
		};
		/// The row of each reel a line runs through (0 top).
		public static readonly int[][] Lines =
		{
			new[] { 1, 1, 1, 1, 1 }, new[] { 0, 0, 0, 0, 0 }, new[] { 2, 2, 2, 2, 2 }, new[] { 0, 1, 2, 1, 0 }, new[] { 2, 1, 0, 1, 2 },
			new[] { 1, 0, 0, 0, 1 }, new[] { 1, 2, 2, 2, 1 }, new[] { 0, 0, 1, 2, 2 }, new[] { 2, 2, 1, 0, 0 }, new[] { 1, 2, 1, 0, 1 },
			new[] { 1, 0, 1, 2, 1 }, new[] { 0, 1, 1, 1, 0 }, new[] { 2, 1, 1, 1, 2 }, new[] { 0, 1, 0, 1, 0 }, new[] { 2, 1, 2, 1, 2 },
			new[] { 1, 1, 0, 1, 1 }, new[] { 1, 1, 2, 1, 1 }, new[] { 0, 0, 2, 0, 0 }, new[] { 2, 2, 0, 2, 2 }, new[] { 0, 2, 2, 2, 0 },
			new[] { 2, 0, 0, 0, 2 }, new[] { 1, 0, 2, 0, 1 }, new[] { 1, 2, 0, 2, 1 }, new[] { 0, 2, 0, 2, 0 }, new[] { 2, 0, 2, 0, 2 },
		};
		/// The guess: 0 small (card rank 0..5), 1 big (8..13), 2 even (6, 7) pays 6 times, 3 takes the win.
		public const byte Small = 0, Big = 1, Even = 2, Take = 3;

		public override uint GameId { get { return 12101100; } }

		sealed class SlotTable : Table
		{
			/// The last spin's win, which the guess may double or lose (at the end of free games their whole win).
			public long Win;
			/// Free games left, what they have won so far and the stake that won them.
			public int FreeLeft;
			public long FreeWin;
			public StartAsktag FreeAsk;
			public readonly Random Draw = new Random();
		}

		/// One line's win: the line, the kind, how many like icons from the first reel, the multiplier; or the coins or edicts
		/// of a spin (Line 0, Pay 0). Lit: the row + 1 of its icon on each reel, 0 for none.
		public struct LineWin
		{
			public int Line, Kind, Count, Pay;
			public byte[] Lit;
		}

		protected override Table Open(Session s, int station)
		{
			return new SlotTable { Station = station };
		}

		protected override void OnData(Table table, uint main, uint assistant, byte[] data)
		{
			SlotTable t = (SlotTable)table;
			if (main == 150 && assistant == 1)
				Send(t, (uint)ASS_MSG_TYPE.ASS_GM_GAME_STATION, Info(t));
			else if (main != 180) return;
			else if (assistant == (uint)ASS_MSG_TYPE.ASS_PLAYER_ASK)
				Spin(t, Read<StartAsktag>(data));
			else if (assistant == (uint)ASS_MSG_TYPE.ASS_GUESSCARDCOLOR)
				Guess(t, Read<GuessColorCard>(data).mSelectColor);
			else if (assistant == (uint)ASS_MSG_TYPE.ASS_PLAYER_LEFT)
				Close(t);
		}

		GameInfo Info(SlotTable t)
		{
			GameInfo m = DataParse.BytesToStruct<GameInfo>(new byte[DataParse.GetStructLength<GameInfo>()]);
			m.mLineCount = LineCount;
			m.mBaseChouma = StartChip;
			m.mNotePoint = StartPoints;
			m.mMoney = t.S.Account.Money;
			m.mRollWinMoneyTime = 1;
			m.mRollMoneyTime = 2;
			lock (Pools) m.mPoolMoney = (long[])Pools.Clone();
			Array.Copy(Pays, m.mPoint, Pays.Length);
			m.mInitPrize = Icons(t.Draw, Weights);
			Array.Copy(Chips, m.NoteMoney, Chips.Length);
			return m;
		}

		// A spin: cost = points per line * lines * chip (a free game costs nothing and plays the stake that won it); the
		// icons (row by row), the lines won, then the edicts and the coins, the money after; the jackpot won (75), the pools (60).
		void Spin(SlotTable t, StartAsktag ask)
		{
			bool free = t.FreeLeft > 0;
			if (free) ask = t.FreeAsk;
			long cost = free ? 0 : (long)ask.mPoint * ask.mLineCount * ask.mNotePoint;
			object m = New("StartAskResulttag2");
			Set(m, "mDeskStation", ask.mDeskStation);
			Set(m, "mLineCount", ask.mLineCount);
			Set(m, "mAutoPlay", ask.mAutoPlay);
			Set(m, "mPoint", ask.mPoint);
			if (ask.mLineCount < 1 || ask.mLineCount > LineCount || ask.mPoint < 1 || Array.IndexOf(Chips, ask.mNotePoint) < 0 || cost > t.S.Account.Money)
			{
				Set(m, "mState", (byte)1);
				Set(m, "mMoney", t.S.Account.Money);
				Send(t, (uint)ASS_MSG_TYPE.ASS_PLAYER_ASK_64, DataParse.StructToBytes(m));
				return;
			}
			byte[] icons = Icons(t.Draw, free ? FreeWeights : Weights);
			List<LineWin> wins = Wins(icons, ask.mLineCount);
			long points = 0;
			foreach (LineWin w in wins) points += w.Pay;
			if (wins.Count > LineCount - 2) wins.RemoveRange(LineCount - 2, wins.Count - (LineCount - 2));
			LineWin edicts = Scatter(icons, Edict), coins = Scatter(icons, Coin);
			int freeWon = edicts.Count >= 3 ? FreeGames : 0, pool = Reels - coins.Count;
			int edictLine = freeWon > 0 ? wins.Count : 255;
			if (freeWon > 0) wins.Add(edicts);
			// The coin round (1, 3 in free games) shows the coins last.
			if (pool < 3) wins.Add(coins);
			byte state;
			if (free)
			{
				t.FreeLeft += freeWon - 1;
				state = (byte)(t.FreeLeft == 0 ? 4 : pool < 3 ? 3 : 2);
			}
			else
			{
				t.FreeLeft = freeWon;
				t.FreeAsk = ask;
				t.FreeWin = 0;
				state = (byte)(pool < 3 ? 1 : 0);
			}
			long poolWin = 0;
			lock (Pools)
			{
				for (int i = 0; i < Pools.Length; i++) Pools[i] += cost / PoolParts[i];
				if (pool < 3)
				{
					poolWin = Pools[pool] * ask.mPoint * ask.mLineCount / (MaxPoints * LineCount);
					Pools[pool] = Math.Max(PoolSeeds[pool], Pools[pool] - poolWin);
				}
			}
			byte[] rows = new byte[125], lines = new byte[25], aniPoints = new byte[25];
			for (int i = 0; i < wins.Count; i++)
			{
				lines[i] = (byte)wins[i].Line;
				aniPoints[i] = (byte)(wins[i].Kind + 16 * wins[i].Count);
				Array.Copy(wins[i].Lit, 0, rows, i * 5, Reels);
			}
			long win = points * ask.mPoint * ask.mNotePoint;
			if (free) t.FreeWin += win + poolWin;
			t.Win = !free ? win : state == 4 ? t.FreeWin : 0;
			t.S.Account.Money += win + poolWin - cost;
			Set(m, "mNotePoint", cost);
			Set(m, "mWinPoint", points);
			Set(m, "mAnimation", icons);
			Set(m, "mLineAniCount", rows);
			Set(m, "mPrizeLine", lines);
			Set(m, "mLineAniPoint", aniPoints);
			Set(m, "mPrizeLineCount", (byte)wins.Count);
			Set(m, "mFreeGame", state);
			Set(m, "mFreeGameCount", (byte)t.FreeLeft);
			Set(m, "mEdictState", (byte)(freeWon > 0 ? 1 : 0));
			Set(m, "mEdictLineIndex", (byte)edictLine);
			Set(m, "mGetBigPool", (byte)(pool == 0 ? 1 : 0));
			Set(m, "mGetMiddlePool", (byte)(pool == 1 ? 1 : 0));
			Set(m, "mGetSmallPool", (byte)(pool == 2 ? 1 : 0));
			Set(m, "mWinMoney", win);
			Set(m, "mFreeWinMoney", free ? t.FreeWin : 0);
			Set(m, "mMoney", t.S.Account.Money);
			Set(m, "mWinPool", poolWin);
			Send(t, (uint)ASS_MSG_TYPE.ASS_PLAYER_ASK_64, DataParse.StructToBytes(m));
			if (poolWin > 0)
			{
				CMD_S_Player_Win_Lottery lottery = new CMD_S_Player_Win_Lottery();
				lottery.nLotteryType = pool + 1;
				lottery.nLotteryNum = (int)poolWin;
				Send(t, (uint)ASS_MSG_TYPE.ASS_USER_WIN_LOTTERY, lottery);
			}
			PoolInfo pools = new PoolInfo();
			lock (Pools) pools.Money = (long[])Pools.Clone();
			Send(t, (uint)ASS_MSG_TYPE.ASS_UPDATE_POOL, pools);
		}

		/// Icons drawn by the weights, row by row.
		static byte[] Icons(Random draw, int[] weights)
		{
			byte[] icons = new byte[Reels * Rows];
			for (int i = 0; i < icons.Length; i++) icons[i] = (byte)Weighted(draw, weights);
			return icons;
		}

		/// The lines won among the first lineCount: like icons on the line from the first reel, dragons standing in for the
		/// first other kind on it (or paid as dragons where that pays more), paid by Pays.
		public static List<LineWin> Wins(byte[] icons, int lineCount)
		{
			List<LineWin> wins = new List<LineWin>();
			for (int line = 0; line < lineCount && line < Lines.Length; line++)
			{
				int dragons = 0;
				while (dragons < Reels && Icon(icons, line, dragons) == Dragon) dragons++;
				int kind = Dragon, count = dragons;
				int pay = count >= 2 ? Pays[Dragon * 4 + count - 2] : 0;
				if (dragons < Reels && Icon(icons, line, dragons) < Coin)
				{
					int other = Icon(icons, line, dragons), run = dragons + 1;
					while (run < Reels && (Icon(icons, line, run) == other || Icon(icons, line, run) == Dragon)) run++;
					if (run >= 2 && Pays[other * 4 + run - 2] > pay)
					{
						kind = other;
						count = run;
						pay = Pays[other * 4 + run - 2];
					}
				}
				if (pay == 0) continue;
				byte[] rows = new byte[Reels];
				for (int reel = 0; reel < count; reel++) rows[reel] = (byte)(Lines[line][reel] + 1);
				wins.Add(new LineWin { Line = line, Kind = kind, Count = count, Pay = pay, Lit = rows });
			}
			return wins;
		}

		static int Icon(byte[] icons, int line, int reel)
		{
			return icons[Lines[line][reel] * Reels + reel];
		}

		/// The reels that show the kind on any row (Count), the top row of it on each.
		public static LineWin Scatter(byte[] icons, int kind)
		{
			LineWin w = new LineWin { Kind = kind, Lit = new byte[Reels] };
			for (int reel = 0; reel < Reels; reel++)
				for (int row = Rows - 1; row >= 0; row--)
					if (icons[row * Reels + reel] == kind) w.Lit[reel] = (byte)(row + 1);
			foreach (byte r in w.Lit) if (r > 0) w.Count++;
			return w;
		}

		// The double-up of the last win: a card is drawn (suit * 16 + rank 0..13); a right guess adds to the win, a
		// wrong one loses it; Take keeps it.
		void Guess(SlotTable t, byte choice)
		{
			if (t.Win <= 0 || choice > Take)
			{
				GuessColorError e = new GuessColorError();
				e.mState = 1;
				Send(t, (uint)ASS_MSG_TYPE.ASS_GUESSCARDCOLOR_ERROR, e);
				return;
			}
			GuessColorCard m = new GuessColorCard();
			m.mSelectColor = choice;
			if (choice == Take)
			{
				m.mState = 3;
				m.mWinMoney2 = t.Win;
				t.Win = 0;
			}
			else
			{
				int rank = t.Draw.Next(14);
				m.mCard = (byte)(t.Draw.Next(4) * 16 + rank);
				long gain = GuessGain(choice, rank, t.Win);
				if (gain > 0)
				{
					m.mWinMoney = (int)gain;
					m.mWinMoney2 = gain;
					t.Win += gain;
					t.S.Account.Money += gain;
				}
				else
				{
					m.mState = 2;
					t.S.Account.Money -= t.Win;
					t.Win = 0;
				}
			}
			m.mMoney = t.S.Account.Money;
			Send(t, (uint)ASS_MSG_TYPE.ASS_GUESSCARDCOLOR, m);
		}

		/// What a guess adds to the win (0: lost).
		public static long GuessGain(byte choice, int rank, long win)
		{
			if (choice == Small) return rank <= 5 ? win : 0;
			if (choice == Big) return rank >= 8 ? win : 0;
			return rank == 6 || rank == 7 ? win * 5 : 0;
		}

		// StartAskResulttag2 is internal to the game: made and filled by its field names.
		static object New(string name)
		{
			Type type = typeof(GameInfo).Assembly.GetType("Game_12101100." + name);
			return DataParse.BytesToStruct(new byte[DataParse.GetStructLength(type)], type);
		}

		static void Set(object m, string field, object value)
		{
			FieldInfo f = m.GetType().GetField(field);
			f.SetValue(m, Convert.ChangeType(value, f.FieldType));
		}
	}
}
